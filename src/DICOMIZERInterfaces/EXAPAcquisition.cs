using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DICOMCommon;

namespace DICOMIZERInterfaces
{
    /// <summary>
    /// Runs an external acquisition program (EXAP) and waits for it to end. The patient data goes
    /// to the program as PatientData.xml in InputFolder, filled from the template; the program
    /// writes its files into OutputFolder. The end is reported through
    /// OnAcquisitionProcessEndHandler, with whether OutputFolder holds any file.
    /// </summary>
    public class EXAPAcquisition : IAcquisition
    {
        private readonly string _TemplatePath;
        private readonly ExapType _Type;
        private Process _Process;

        public OnAcquisitionProcessStart OnAcquisitionProcessStartHandler { get; set; }
        public OnAcquisitionProcessEnd OnAcquisitionProcessEndHandler { get; set; }
        public OnFileAcquisitionStart OnFileAcquisitionStartHandler { get; set; }
        public OnFileAcquisitionError OnFileAcquisitionErrorHandler { get; set; }
        public OnFileAcquisitionEnd OnFileAcquisitionEndHandler { get; set; }

        public string PathToExternalExecutable { get; set; }
        public string InputFolder { get; set; }
        public ProcedureInfo InputPatientInfo { get; set; }
        public string OutputFolder { get; set; }
        public PictureBox VideoStreamOutput { get; set; }

        /// <summary>
        /// An external program is never a camera streaming into this program.
        /// </summary>
        public bool IsCamera { get { return false; } }
        public int CameraResolutionX { get { return 0; } }
        public int CameraResolutionY { get { return 0; } }
        public string SourceName { get { return "Unknown"; } }
        public short SourcesCount { get { return 0; } }

        public EXAPAcquisition(string templatePath, ExapType type)
        {
            _TemplatePath = templatePath;
            _Type = type;
        }

        public string GetSourceName(short index)
        {
            return "Unknown";
        }

        public bool SetImageSource(int index, out string error)
        {
            error = "An external acquisition program has no image sources";
            return false;
        }

        /// <summary>
        /// Writes the patient data and starts the program with the input and output folders as
        /// its arguments. A program that cannot start throws. The end is reported on the thread
        /// that started the program (the page's), as the page fills its lists in the handler.
        /// A bare file name is the program's own folder's, as Windows starts it; Mono looks only
        /// in PATH.
        /// </summary>
        public void StartAcquisitionProcess()
        {
            WritePatientData();
            string exe = PathToExternalExecutable, beside = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), exe);
            if (Path.GetFileName(exe) == exe && File.Exists(beside))
                exe = beside;
            SynchronizationContext starter = SynchronizationContext.Current ?? new SynchronizationContext();
            _Process = new Process();
            _Process.StartInfo = new ProcessStartInfo(exe, "\"" + InputFolder + "\" \"" + OutputFolder + "\"");
            _Process.StartInfo.UseShellExecute = false;
            _Process.EnableRaisingEvents = true;
            _Process.Exited += (s, e) =>
            {
                bool filesAcquired = Directory.Exists(OutputFolder) && Directory.GetFiles(OutputFolder, "*.*", SearchOption.AllDirectories).Length > 0;
                starter.Post(_ => OnAcquisitionProcessEndHandler?.Invoke(filesAcquired, _Type), null);
            };
            _Process.Start();
            OnAcquisitionProcessStartHandler?.Invoke(true, "");
        }

        /// <summary>
        /// Ends the program when it still runs.
        /// </summary>
        public void EndAcquisitionProcess()
        {
            if (_Process != null && !_Process.HasExited)
                _Process.Kill();
        }

        public void AcquireFile()
        {
        }

        public void RemoveImage()
        {
        }

        public void RemoveAllImages()
        {
        }

        public void SetCounter(int counter)
        {
        }

        public void ToggleScnnerUI(bool show)
        {
        }

        public void ResizeVideoWindow(int x, int y, int width, int height)
        {
        }

        /// <summary>
        /// Each element of the template named after a text property of the procedure or its
        /// patient (Patient_Name, Patient_ID, AccNo, StudyInstanceUID...) gets that value.
        /// </summary>
        private void WritePatientData()
        {
            if (InputPatientInfo == null || !File.Exists(_TemplatePath) || !Directory.Exists(InputFolder))
                return;
            XmlDocument doc = new XmlDocument();
            doc.Load(_TemplatePath);
            foreach (object source in new object[] { InputPatientInfo, InputPatientInfo.PatientInfo })
            {
                if (source == null)
                    continue;
                foreach (var prop in source.GetType().GetProperties())
                {
                    if (prop.PropertyType != typeof(string) || prop.GetIndexParameters().Length > 0)
                        continue;
                    foreach (XmlNode node in doc.GetElementsByTagName(prop.Name))
                        node.InnerText = (string)prop.GetValue(source) ?? "";
                }
            }
            doc.Save(Path.Combine(InputFolder, "PatientData.xml"));
        }
    }
}
