/*
 * Declares enums for image actions, tools, cine, annotation positions and ECG display, plus three
 * delegates for running actions and scrolling.
 */
using DICOMViewerDAL;

namespace DICOMViewLibrary
{
    public enum ImageActions
    {
        /// <summary>
        /// Values run from 0 to 22 in declaration order, so StartCurve is 22 and inserting a member
        /// shifts every later value; None is fixed at 1001 and does not move.
        /// </summary>
        ToggleAnnotations=0,StartContrast,StartZoom,
        ZoomIn2, ZoomOut2,OneToOne,FitToScreen,StartPan,StartScroll,ResetDisplayParams,
        StartCine,StartDistance,StartOpticalDensity,FlipHorizontally,FlipVertically,Rotate90,RotateMinus90,
        StartAngle,StartText,StartEllipse,StartCircle,StartLinear,StartCurve, None = 1001
    }
    public enum UserTools
    {
        /// <summary>
        /// These five members are the values IUserToolInterface.GetMyType returns as its UserTools
        /// type.
        /// </summary>
        Contrast, Zoom, Pan, Scroll, Cine
    }

    public enum LoopMode
    {
        StartOver, ReverseOrder
    }

    public enum AnnotationPosition
    {
        LeftUp, LeftCenter, LeftDown,
        CenterUp, CenterCenter, CenterDown,
        RightUp, RightCenter, RightDown
    }

    public enum CineAction
    {
        Next, Previous
    }

    public enum ECGColorSet
    {
        Red_Black, Blue_Black, Green_Black, Gray_Green
    }

    public enum ECGGainType
    {
        Gain40, Gain20, Gain10, Gain5
    }

    public enum ECGGridType
    {
        None, OneMillimeters, FiveMillimeters
    }

    public enum ECGLeadType
    {
        Regular, ThreeXFour, ThreeXFourPlusOne, ThreeXFourPlusThree, SixXTwo, Median
    }

    public delegate void ExecuteImageAction(ImageActions pAction);
    public delegate void UpdateImageByConfig();
    public delegate void ScrollImage(bool Next);
}
