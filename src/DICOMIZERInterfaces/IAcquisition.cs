using System.Windows.Forms;
using DICOMCommon;

namespace DICOMIZERInterfaces
{
    /// <summary>
    /// The acquisition programs the images screen can drive: a built-in camera, a scanner, or a
    /// custom external program (EXAP).
    /// </summary>
    public enum ExapType
    {
        NONE, CustomExap, BuiltInCamera, BuiltInScanner, GenericScan
    }

    public delegate void OnAcquisitionProcessStart(bool StartedOK, string ErrorMessage);
    public delegate void OnAcquisitionProcessEnd(bool FilesAcquired, ExapType type);
    public delegate void OnFileAcquisitionStart();
    public delegate void OnFileAcquisitionError(string ErrorMessage);
    public delegate void OnFileAcquisitionEnd(string PathToAcquiredFile);

    /// <summary>
    /// A source of acquired image files: it writes each file into OutputFolder and reports
    /// through the handlers.
    /// </summary>
    public interface IAcquisition
    {
        OnAcquisitionProcessStart OnAcquisitionProcessStartHandler { get; set; }
        OnAcquisitionProcessEnd OnAcquisitionProcessEndHandler { get; set; }
        OnFileAcquisitionStart OnFileAcquisitionStartHandler { get; set; }
        OnFileAcquisitionError OnFileAcquisitionErrorHandler { get; set; }
        OnFileAcquisitionEnd OnFileAcquisitionEndHandler { get; set; }

        string PathToExternalExecutable { get; set; }
        string InputFolder { get; set; }
        ProcedureInfo InputPatientInfo { get; set; }
        string OutputFolder { get; set; }
        PictureBox VideoStreamOutput { get; set; }

        bool IsCamera { get; }
        int CameraResolutionX { get; }
        int CameraResolutionY { get; }
        string SourceName { get; }
        short SourcesCount { get; }

        string GetSourceName(short index);
        bool SetImageSource(int index, out string error);
        void StartAcquisitionProcess();
        void EndAcquisitionProcess();
        void AcquireFile();
        void RemoveImage();
        void RemoveAllImages();
        void SetCounter(int counter);
        void ToggleScnnerUI(bool show);
        void ResizeVideoWindow(int x, int y, int width, int height);
    }
}
