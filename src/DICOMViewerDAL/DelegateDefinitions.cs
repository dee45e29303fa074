/*
 * Declares the viewer-loading callbacks, each of which receives a ViewerInfo. It also declares the
 * enums for calculations, measurements, history, study sources, tag edits and viewer actions.
 */
namespace DICOMViewerDAL
{
    public delegate void AddFirstImage(ViewerInfo info);
    public delegate void AddImage(ViewerInfo info);
    public delegate void AddInactiveFile(ViewerInfo info);
    public delegate void AddSequence(ViewerInfo info);
    public delegate void AddSequenceFrame(ViewerInfo info);
    public delegate void AddSeries(ViewerInfo info);
    /// <summary>
    /// ReadFile is the only delegate here that takes a ViewerAction as well as the ViewerInfo.
    /// </summary>
    public delegate void ReadFile(ViewerInfo info, ViewerAction action);
    public delegate void SelectChild(ViewerInfo info);
    public delegate void SelectSeries(ViewerInfo info);
    public delegate void SelectStudy(ViewerInfo info);
    public delegate void dSetParFormNextButton(bool isVisible, bool isConvert, bool isEdit, bool isMeasurements);

    public enum CalculationType
    {
        CalibratedDistance, NonCalibratedDistance, US2DDistance,
        HounsfieldDensity, OpticalDensity, UnspecifiedDensity,
        Angle, TextRect,
        CalibratedEllipse, NonCalibratedEllipse,
        CalibratedCircle, NonCalibratedCircle
    }

    public enum GraphicObjectType
    {
        /// <summary>
        /// Point is 0 and the rest follow, so Polyline is 1 and Text is 5; unknown sits outside
        /// that run at -1.
        /// </summary>
        unknown = -1, Point = 0, Polyline, Circle, Ellipse, Interpolated, Text
    }

    public enum HistoryActionType
    {
        File, Files, Folder, DICOMDIR, LocalArchive
    }

    public enum HistoryPeriod
    {
        Today, LastWeek, LastMonth, All, Older
    }

    public enum MeasurementSpecs
    {
        /// <summary>
        /// CM_SQUARED and PIXELS_SQUARED are the only area units in this list.
        /// </summary>
        MM, PIXELS, HOUNSFIELD, OPTICAL_DENSITY, UNSPECIFIED_DENSITY, DEG, POINTS, CM_SQUARED, PIXELS_SQUARED
    }

    public enum MeasurementTools
    {
        Distance, Density, Angle, Text, Ellipse, Circle, LinearSpline, CurvedSpline
    }

    public enum StudySources
    {
        FileSystem, LocalArchive, QueryRetrive
    }

    public enum TagEditLevel
    {
        /// <summary>
        /// Levels run from instance to study, so InstanceLevel is 0 and StudyLevel is 2.
        /// </summary>
        InstanceLevel, SeriesLevel, StudyLevel
    }

    public enum TagEditType
    {
        NewTag, EditTag, DeleteTag
    }

    public enum ViewerAction
    {
        /// <summary>
        /// This is the value passed alongside the ViewerInfo to IViewerObserver.Update and
        /// IViewerSubject.NotifyObservers.
        /// </summary>
        StartLoad, ReadFile, LoadFirstImage, AddSeries, AddImage, AddSequence, AddSequenceFrame,
        AddFileToInactiveStudy, SelectStudy, SelectSeries, SelectChild
    }
}
