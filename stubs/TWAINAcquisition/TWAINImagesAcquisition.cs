// Stand-in for the TWAIN acquisition plug-in (TWAINAcquisition.dll) that ImagesForm loads by
// reflection and drives through DICOMIZERInterfaces.IAcquisition. It has two sources: a camera named
// as the DirectShowLib stand-in's device, "Stand-in camera", whose live picture is a generated frame
// painted into VideoStreamOutput, and a scanner, "Stand-in scanner", without preview. Taking an
// image writes the source's generated picture as a JPEG into OutputFolder, named with the counter
// that SetCounter sets, and reports it through the file start and end handlers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DICOMCommon;
using DICOMIZERInterfaces;

namespace TWAINAcquisition
{
    public class TWAINImagesAcquisition : IAcquisition
    {
        static readonly string[] Sources = { "Stand-in camera", "Stand-in scanner" };
        readonly List<string> written = new List<string>();
        readonly Timer live = new Timer { Interval = 100 };
        int source = -1, counter, frame;
        bool showUI;
        Size window = new Size(640, 480);

        public TWAINImagesAcquisition()
        {
            live.Tick += (s, e) => { frame++; PaintLive(); };
        }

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

        public bool IsCamera { get { return source == 0; } }
        public int CameraResolutionX { get { return 640; } }
        public int CameraResolutionY { get { return 480; } }
        /// <summary>"Unknown" until a source is chosen.</summary>
        public string SourceName { get { return source < 0 ? "Unknown" : Sources[source]; } }
        public short SourcesCount { get { return (short)Sources.Length; } }

        public string GetSourceName(short index)
        {
            return Sources[index];
        }

        /// <summary>Chooses the source; the camera's live picture runs until EndAcquisitionProcess.</summary>
        public bool SetImageSource(int index, out string error)
        {
            error = "";
            if (index < 0 || index >= Sources.Length)
                return false;
            source = index;
            live.Enabled = IsCamera;
            PaintLive();
            return true;
        }

        public void StartAcquisitionProcess()
        {
            OnAcquisitionProcessStartHandler?.Invoke(true, "");
        }

        public void EndAcquisitionProcess()
        {
            live.Stop();
        }

        /// <summary>
        /// Writes the picture of the chosen source into OutputFolder; with the scanner's own window
        /// on (ToggleScnnerUI), the scan is asked for first.
        /// </summary>
        public void AcquireFile()
        {
            if (source < 0)
            {
                OnFileAcquisitionErrorHandler?.Invoke("No image source is chosen");
                return;
            }
            if (!IsCamera && showUI && MessageBox.Show("Scan a page?", SourceName, MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;
            OnFileAcquisitionStartHandler?.Invoke();
            Directory.CreateDirectory(OutputFolder);
            string file = Path.Combine(OutputFolder, (IsCamera ? "Camera" : "Scan") + (++counter).ToString("D4") + ".jpg");
            using (Bitmap picture = Picture(CameraResolutionX, CameraResolutionY))
                picture.Save(file, ImageFormat.Jpeg);
            written.Add(file);
            OnFileAcquisitionEndHandler?.Invoke(file);
        }

        /// <summary>Deletes the file written last.</summary>
        public void RemoveImage()
        {
            if (written.Count == 0)
                return;
            File.Delete(written[written.Count - 1]);
            written.RemoveAt(written.Count - 1);
        }

        public void RemoveAllImages()
        {
            written.ForEach(File.Delete);
            written.Clear();
        }

        public void SetCounter(int counter)
        {
            this.counter = counter;
        }

        public void ToggleScnnerUI(bool show)
        {
            showUI = show;
        }

        public void ResizeVideoWindow(int x, int y, int width, int height)
        {
            window = new Size(width, height);
            PaintLive();
        }

        void PaintLive()
        {
            if (!IsCamera || VideoStreamOutput == null || window.Width <= 0 || window.Height <= 0)
                return;
            Image old = VideoStreamOutput.Image;
            VideoStreamOutput.Image = Picture(window.Width, window.Height);
            old?.Dispose();
        }

        /// <summary>
        /// The camera's scene: a disc moving over a dark background, with the time; the scanner's
        /// page: lines of text on white.
        /// </summary>
        Bitmap Picture(int width, int height)
        {
            Bitmap picture = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(picture))
            using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(6, height / 24f)))
            {
                g.Clear(IsCamera ? Color.FromArgb(30, 50, 80) : Color.White);
                Brush ink = IsCamera ? Brushes.White : Brushes.Black;
                if (IsCamera)
                    g.FillEllipse(Brushes.Orange, frame * width / 50 % width, height / 3, height / 3, height / 3);
                else
                    for (int y = height / 5; y < height * 9 / 10; y += height / 12)
                        g.FillRectangle(Brushes.Gray, width / 10, y, width * 8 / 10, height / 40);
                g.DrawString(SourceName + "  " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), font, ink, width / 20f, height / 20f);
            }
            return picture;
        }
    }
}
