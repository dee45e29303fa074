/*
 * Implements a circle measurement defined by two points, a center and a point on the
 * circumference, whose distance is the radius. Interactive drawing takes two clicks: the first
 * places both points at the mouse, mouse moves then drag the outer point through CircleTool, and
 * the second click adds the outer cross. Every geometry change (drag, shift, zoom, flip, rescale)
 * ends in UpdateLines, which skips redrawing inside a 75 ms window. Calculate stores both points
 * in original image coordinates, asks the analysis function for a two-point value and an area, and
 * shows both in labels. A second constructor rebuilds a circle from saved annotation points with
 * only the oval drawn.
 */
using DICOMViewerDAL;
using System.Linq;
using System;
using System.Drawing;

namespace DrawingToolsLibrary
{
    public class CircleMeasurement : UIMeasurementBase, UIMeasurementInterface
    {
        #region Private Members

        /// <summary>
        /// Which part the mouse grabbed; UpdateShapes uses it to decide whether to move both points
        /// or only the outer one.
        /// </summary>
        private SelectedOvalPart _selectedCirclePart;
        private MeasurementPoint _center;
        public MeasurementPoint Center { get { return _center; } }

        private MeasurementPoint _outer;
        public MeasurementPoint Outer { get => _outer; }

        /// <summary>
        /// Rounded Euclidean distance between the two points in screen coordinates; for center
        /// (10,10) and outer (13,14), dx=3 and dy=4 give 5.
        /// </summary>
        private int radius
        {
            get
            {
                double dx = _outer.RealPoint.X - _center.RealPoint.X;
                double dy = _outer.RealPoint.Y - _center.RealPoint.Y;
                return (int)(Math.Round(Math.Sqrt((dx * dx) + (dy * dy)), 0));
            }
        }

        private OvalGraphic _circle;
        private CrossGraphic _center_cross;
        private CrossGraphic _outer_cross;
        private LabelGraphic _diameter_label;
        private LabelGraphic _area_label;
        #endregion

        #region Ctor
        public CircleMeasurement(Point MousePosition, CircleTool pCircleTool, MeasurementCommonInfo MCI, ToolCurrentData pCurrentData) : base(MCI, pCurrentData)
        {
            // Two clicks finish the drawing: the first starts it and the second fixes the outer
            // point.
            _DrawingClicksAmount = 2;
            _mesTool = pCircleTool;
            // Both points start at the click position, so the radius and the initial oval size are
            // 0 until the outer point is dragged.
            _center = new MeasurementPoint(MousePosition, MCI.iImageManipulator);
            _outer = new MeasurementPoint(MousePosition, MCI.iImageManipulator);

            _Points.Add(_center);
            _Points.Add(_outer);

            _circle = MCI.GDI.AddOval(_graphic_objects, _center.RealPoint, 2 * radius, 2 * radius, 0, Color.YellowGreen, Color.Orange, StaticRepository.LineWidth, true);
            // Only the center cross exists during drawing; the circumference cross is added in
            // OnDrawingClick on the second click.
            _center_cross = MCI.GDI.AddCross(_graphic_objects, _center.RealPoint, StaticRepository.CrossSize, Color.YellowGreen, Color.Orange, StaticRepository.LineWidth, GraphicPart.Center);
            _diameter_label = MCI.GDI.AddLabel(_graphic_objects, _center.RealPoint, Size.Empty, "", Color.Cyan, StaticRepository.LineWidth, false);
            _area_label = MCI.GDI.AddLabel(_graphic_objects, _center.RealPoint, Size.Empty, "", Color.Cyan, StaticRepository.LineWidth, false);
        }

        public CircleMeasurement(PointF[] points, MeasurementCommonInfo mci, ToolCurrentData currentData, UIToolInterface pTool, string gspsPath) : base(mci, currentData)
        {
            _mesTool = pTool;
            InteractiveCalculation = true;
            GSPSPath = gspsPath;
            // points[0] is taken as the center and points[1] as the circumference point, so at
            // least two entries are needed.
            _center = new MeasurementPoint(points[0], mci.iImageManipulator);
            _outer = new MeasurementPoint(points[1], mci.iImageManipulator);

            _Points.Add(_center);
            _Points.Add(_outer);

            // Only the oval is drawn for a loaded annotation; this constructor creates no crosses
            // or labels.
            _circle = MCI.GDI.AddOval(_graphic_objects, _center.RealPoint, 2 * radius, 2 * radius, 0, Color.OrangeRed, Color.Orange, StaticRepository.LineWidth, false);

            UpdateLines(true);
        }
        #endregion

        #region Functions
        public void UpdateLines(bool AllLines)
        {
            // Drops the call when less than 75 ms have passed since last_draw_time, limiting how
            // often the circle is redrawn.
            var ts = DateTime.Now - last_draw_time;

            if (ts.TotalMilliseconds < 75) return;

            _circle.UpdatePosition(_center.RealPoint);
            // The oval size is the diameter, twice the rounded radius.
            _circle.UpdateSize(radius * 2);
            MCI.GDI.Update();

            // Labels and crosses move only for a full update of an editable circle; CircleTool's
            // drag calls pass false and redraw the oval alone.
            if (!(AllLines && !ReadOnly)) return;
            UpdateLabels();
            _center_cross.UpdatePosition(_center.RealPoint);
            _outer_cross.UpdatePosition(_outer.RealPoint);
            MCI.GDI.Update();
        }

        private void UpdateLabels()
        {
            // Labels sit 15 px right of and below their anchor: the diameter label by the outer
            // point, the area label by the center.
            _diameter_label.UpdatePosition(new Point(_outer.RealPoint.X + 15, _outer.RealPoint.Y + 15));
            _area_label.UpdatePosition(new Point(_center.RealPoint.X + 15, _center.RealPoint.Y + 15));
        }

        /// <summary>
        /// Bounding square of the circle; with center (10,10) and radius 5 it is X=5, Y=5, width
        /// and height 10.
        /// </summary>
        public override Rectangle GetRectangle()
        {
            int X = _center.RealPoint.X - radius;
            int Y = _center.RealPoint.Y - radius;

            return new Rectangle(X, Y, 2 * radius, 2 * radius);
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Each view change below lets the base class move the points, then redraws everything with
        /// UpdateLines(true).
        /// </summary>
        public override void ResetScale(double Factor)
        {
            base.ResetScale(Factor);
            UpdateLines(true);
        }
        public override void SetFlipRotate()
        {
            base.SetFlipRotate();
            UpdateLines(true);
        }
        public override void Shift(double ShiftX, double ShiftY)
        {
            base.Shift(ShiftX, ShiftY); UpdateLines(true);
        }
        public override void Zoom(double Zoom)
        {
            base.Zoom(Zoom);
            UpdateLines(true);
        }
        public override void UpdateShapes(Point oldMousePosition, Point newMousePosition)
        {
            // The base CalculateShifts turns the mouse movement into a shift in point space.
            var shifts = CalculateShifts(oldMousePosition, newMousePosition);
            var ShiftX = shifts.X;
            var ShiftY = shifts.Y;

            SelectedOvalPart iPart = _selectedCirclePart;
            switch (iPart)
            {
                // Grabbing the center or the whole shape translates the circle and keeps its
                // radius.
                case SelectedOvalPart.AllShapes:
                    _center.UpdatePoints(ShiftX, ShiftY);
                    _outer.UpdatePoints(ShiftX, ShiftY);
                    break;
                // Any edge handle moves only the outer point, which resizes the circle around a
                // fixed center.
                case SelectedOvalPart.Left:
                case SelectedOvalPart.Right:
                case SelectedOvalPart.Top:
                case SelectedOvalPart.Bottom:
                    _outer.UpdatePoints(ShiftX, ShiftY); break;
                default:
                    break;
            }
            UpdateLines(true);
        }
        public override void OnDrawingClick(System.Drawing.Point MousePosition, int ClicksNumber, double Zoom, out bool IsLastClick)
        {
            // The second click completes the circle, so the circumference cross is created now at
            // the outer point's position.
            if (ClicksNumber == 2)
            {
                _outer_cross = MCI.GDI.AddCross(_graphic_objects, _outer.RealPoint, StaticRepository.CrossSize, Color.YellowGreen, Color.Orange, StaticRepository.LineWidth, GraphicPart.Circumference);
                UpdateLines(true);
            }
            base.OnDrawingClick(MousePosition, ClicksNumber, Zoom, out IsLastClick);
        }
        protected override void MouseDownHandler(string senderDesc)
        {
            base.MouseDownHandler(senderDesc);
            // A sender whose description contains Center moves the whole circle; any other sender
            // resizes it.
            if (senderDesc.Contains("Center"))
                _selectedCirclePart = SelectedOvalPart.AllShapes;
            else
                _selectedCirclePart = SelectedOvalPart.Left;
        }
        protected override void MouseDownHandler(GraphicPart graphicPart, int not_in_use = -1)
        {
            base.MouseDownHandler(graphicPart);
            // Parts not listed here keep the previous selection.
            switch (graphicPart)
            {
                case GraphicPart.AllShape:
                case GraphicPart.Center:
                    _selectedCirclePart = SelectedOvalPart.AllShapes; break;
                case GraphicPart.Left:
                case GraphicPart.Circumference:
                    _selectedCirclePart = SelectedOvalPart.Left; break;
                case GraphicPart.Right:
                    _selectedCirclePart = SelectedOvalPart.Right; break;
                case GraphicPart.Top:
                    _selectedCirclePart = SelectedOvalPart.Top; break;
                case GraphicPart.Bottom:
                    _selectedCirclePart = SelectedOvalPart.Bottom; break;
            }
        }
        public override void Calculate(bool AddPoints, double Zoom, bool FromMouseUp)
        {
            BeforeSave(AddPoints, Zoom);

            // When existing points are updated rather than added, the stored points are
            // overwritten with original-image coordinates divided by ScaleDownFactor; index 0 is
            // the center, 1 the outer point.
            if (!AddPoints)
            {
                _DBMeasurement.Points[0].X = _center.OriginalPoint.X / MCI.iImageManipulator.ScaleDownFactor;
                _DBMeasurement.Points[0].Y = _center.OriginalPoint.Y / MCI.iImageManipulator.ScaleDownFactor;
                _DBMeasurement.Points[1].X = _outer.OriginalPoint.X / MCI.iImageManipulator.ScaleDownFactor;
                _DBMeasurement.Points[1].Y = _outer.OriginalPoint.Y / MCI.iImageManipulator.ScaleDownFactor;
            }
            PointF pOuter = new PointF((float)_outer.OriginalPoint.X, (float)_outer.OriginalPoint.Y);
            PointF pCenter = new PointF((float)_center.OriginalPoint.X, (float)_center.OriginalPoint.Y);

            // The analysis function receives the outer point first and the center second, both in
            // original coordinates; the two values are added in this order, and the labels then
            // show display strings 0 and 1.
            CalculationResult resultRadius = myCurrentData.myAnalysisFunction.Calculate(pOuter, pCenter, 0);
            CalculationResult resultArea = myCurrentData.myAnalysisFunction.CalculateArea(pOuter, pCenter);
            _DBMeasurement.AddValue((int)resultRadius.spec.MeasurementSpecID, resultRadius.Value);
            _DBMeasurement.AddValue((int)resultArea.spec.MeasurementSpecID, resultArea.Value);
            _diameter_label.UpdateText(_DBMeasurement.GetDisplayString(0, true));
            _area_label.UpdateText(_DBMeasurement.GetDisplayString(1, true));

            // The base calculation runs last, after both values are stored and the labels updated.
            base.Calculate(AddPoints, Zoom, FromMouseUp);
        }
        #endregion
    }
}
