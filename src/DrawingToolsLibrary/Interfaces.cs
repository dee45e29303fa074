/*
 * Defines the contracts between the drawing tools: containers that hold shapes, figures built from
 * shapes, a handler that creates figures, and per-measurement and per-tool interfaces. A
 * UIToolInterface gets the image through SetFileInfo and mouse positions through MouseDown,
 * MouseMove and MouseUp. Its press and release calls return Measurement objects, and it exposes
 * the selected, entered and last measurements as UIMeasurementInterface instances.
 */
using DICOMViewerDAL;
using System.Collections.Generic;
using System.Drawing;

namespace DrawingToolsLibrary
{
    public interface IContainer
    {
        void AddChild(IShape child);
        void RemoveChild(IShape child);
        void ClearAll();
        /// <summary>
        /// This property is read-only, so a container's GDIHandler cannot be replaced through this
        /// interface.
        /// </summary>
        GDIHandler gdi { get; }
    }

    public interface IFigureBase
    {
        List<IShape> Shapes { get; }
        ShapeInfo FigureShapeInfo { get; set; }
        void Delete(IContainer fromContainer);
        void SetVisibility(bool Visible);
        IShape CreateLine(Point startPoint, Point endPoint, Color clr, bool IsDash, double LineWidth);
        IShape CreateRectangle(Point CenterPoint, Color clr, int RectSize);
    }

    public interface IGraphicHandler
    {
        IContainer iContainer { get; }
        /// <summary>
        /// Each Create method takes a listToAdd argument along with the figure's settings;
        /// CreateOval's dashed flag defaults to false.
        /// </summary>
        LineFigure CreateLine(Point StartPoint, Point EndPoint, List<IShape> listToAdd, ShapeInfo pShapeInfo, Color clr, bool IsDash, double LineWidth);
        CrossFigure CreateCross(Point CenterPoint, List<IShape> listToAdd, ShapeInfo pShapeInfo, Color clr);
        SquareFigure CreateSquare(Point CenterPoint, Color clr, List<IShape> listToAdd, ShapeInfo pShapeInfo, int RectSize);
        LabelFigure CreateLabel(Color clr, List<IShape> listToAdd);
        OvalFigure CreateOval(Point CenterPoint, Color clr, List<IShape> listToAdd, ShapeInfo pShapeInfo, int width, int height, bool dashed = false);
        void ClearAll();
    }

    public interface IShape
    {
        object Tag { get; set; }
        /// <summary>
        /// These members have setters only, so handlers and flags can only be assigned; += and -=
        /// will not compile against them because those operators need a getter.
        /// </summary>
        bool Enabled { set; }
        ToolsMouseEventHandler MouseDown { set; }
        ToolsMouseEventHandler MouseEnter { set; }
        ToolsMouseEventHandler MouseLeave { set; }
        ToolsMouseEventHandler MouseMove { set; }
        ToolsMouseEventHandler MouseUp { set; }
        void SetColor(Color clr);
        Point GetPoint();
        void SetCursorHand(bool IsHand);
        void SetVisibility(bool IsVisible);
    }

    public interface UIMeasurementInterface
    {
        void Stop();
        void Start();
        void ResetScale(double Factor);
        void UpdateShapes(Point oldMousePosition, Point newMousePosition);
        /// <summary>
        /// The IsLastClick result comes back through an out parameter rather than a return value.
        /// </summary>
        void OnDrawingClick(Point MousePosition, int ClicksNumber, double Zoom, out bool IsLastClick);
        void OnMovingStart();
        void SetShapesColor(Color clr);
        void Calculate(bool AddPoints, double Zoom, bool FromMouseUp);
        void RemoveAllShapes();
        void SetVisibility(bool IsVisible);
        Rectangle GetRectangle();
        int DrawingClicksAmount { get; }
        int FrameIndex { get; }
        string FilePath { get; }
        bool InteractiveCalculation { get; set; }
        string GSPSPath { get; }
        bool ReadOnly { get; }
        Measurement GetMeasurement();
        void RemoveLabels();
    }

    public interface UIToolInterface
    {
        /// <summary>
        /// exclude defaults to null in both Start and Stop, so callers can omit it.
        /// </summary>
        void Start(UIMeasurementInterface exclude = null);
        void Stop(UIMeasurementInterface exclude = null);
        void RefreshStudyMeasurements(Study st);
        void RemoveMeasurementsFromMemory(Study st);
        /// <summary>
        /// Receives in one call the image, a float Relation, a USRegionView list, a start point and
        /// a double zoom.
        /// </summary>
        void SetFileInfo(ImageFile img, float Relation, List<USRegionView> _USRegions, Point startPnt, double pCurrentImageZoom);
        void SetFrame(int pFrameNo);
        /// <summary>
        /// MouseDown and MouseUp return a Measurement, while MouseMove returns nothing.
        /// </summary>
        Measurement MouseDown(Point MousePosition);
        Measurement MouseUp(Point MousePosition);
        void MouseMove(Point MousePosition);
        void UpdateScaleFlipRotate();
        void ClearAll();
        void HideAll();
        void DeleteHiglightedMeasurement();
        void Calculate();
        bool DeleteMeasurementFromView(Measurement mes);
        AnalysisFunction GetAnalysisFunction();
        UIMeasurementInterface GetLastMeasurement();
        void InterruptDrawing();
        void DisplayFrameGraphics(int pFrameIndex);
        /// <summary>
        /// When omitted, frameNum defaults to -1 and the two string parameters take their declared
        /// defaults.
        /// </summary>
        void AddReadOnly(BasicAnnotation ann, string gspsPath, string filePath = "", string sopInstanceUID = "", int frameNum = -1);
        OnMouseUp OnMouseUpHandler { get; set; }
        UIMeasurementInterface SelectedMeasurement { get; set; }
        UIMeasurementInterface EnteredMeasurement { get; set; }
        bool IsLastClick { get; set; }
        bool IsFirstClick { get; set; }
        bool IsUpFromMoving { get; set; }
        float CurrentZoom { get; }
        /// <summary>
        /// IsDrawing and IsMoving are read-only, unlike the click flags above, which callers can
        /// set.
        /// </summary>
        bool IsDrawing { get; }
        bool IsMoving { get; }
        bool CalculateOnMove { get; set; }
    }
}
