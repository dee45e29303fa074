/*
 * Models an ellipse measurement as four axis endpoints plus a center: left and right mark the
 * major axis, top and bottom the minor axis. Each is a MeasurementPoint with a screen position
 * (RealPoint) and an image position (OriginalPoint). Dragging an endpoint moves it, puts the
 * center at the midpoint of that axis, and rebuilds the other axis perpendicular to it; dragging
 * the center or the body moves all five points. UpdateLines refreshes the oval, crosses and labels
 * from the points. Calculate turns the image positions into major, minor and area values shown in
 * the labels. The four side crosses are created only on the second drawing click.
 */
using System;
using System.Drawing;

namespace DrawingToolsLibrary
{
    public class EllipseMeasurement : UIMeasurementBase, UIMeasurementInterface
    {
        /// <summary>
        /// Set by either MouseDownHandler overload; UpdateShapes reads it to decide which points a
        /// drag moves.
        /// </summary>
        SelectedOvalPart _selectedEllipsePart;

        #region Measurement Points
        MeasurementPoint _center;
        public MeasurementPoint Center { get { return _center; } }
        MeasurementPoint _left;
        public MeasurementPoint Left { get { return _left; } }
        MeasurementPoint _right;
        public MeasurementPoint Right { get { return _right; } }
        MeasurementPoint _top;
        public MeasurementPoint Top { get { return _top; } }
        MeasurementPoint _bottom;
        public MeasurementPoint Bottom { get { return _bottom; } }
        /// <summary>
        /// Screen length of the left-right axis, rounded to whole pixels: Left (0,0) and Right
        /// (30,40) give 50.
        /// </summary>
        int width { get { double dx = (Right.RealPoint.X - Left.RealPoint.X), dy = (Right.RealPoint.Y - Left.RealPoint.Y); return (int)Math.Round(Math.Sqrt(dx * dx + dy * dy), 0); } }
        /// <summary>
        /// Screen length of the top-bottom axis, computed the same way.
        /// </summary>
        int height { get { double dx = (Bottom.RealPoint.X - Top.RealPoint.X), dy = (Bottom.RealPoint.Y - Top.RealPoint.Y); return (int)Math.Round(Math.Sqrt(dx * dx + dy * dy), 0); } }
        /// <summary>
        /// Angle of the left-right axis from horizontal. Because Atan takes the slope, the result
        /// stays within -90..90 degrees and swapping left and right gives the same tilt. dx 30 and
        /// dy 40 give about 0.927 rad.
        /// </summary>
        double rl_tilt_rad { get { double dx = (Right.RealPoint.X - Left.RealPoint.X), dy = (Right.RealPoint.Y - Left.RealPoint.Y); return Math.Atan(dy / dx); } }
        /// <summary>
        /// Converts to whole degrees for OvalGraphic: 0.927 rad becomes 53.
        /// </summary>
        int tilt_ang { get { return (int)Math.Round(rl_tilt_rad * 180 / Math.PI, 0); } }
        /// <summary>
        /// Angle measured from bottom to top; used to rebuild the left-right axis when top or
        /// bottom is dragged.
        /// </summary>
        double tb_tilt_rad { get { double dx = (Top.RealPoint.X - Bottom.RealPoint.X), dy = (Top.RealPoint.Y - Bottom.RealPoint.Y); return Math.Atan(dy / dx); } }
        #endregion

        #region Graphics
        OvalGraphic _ellipse;
        CrossGraphic _center_cross;
        CrossGraphic _left_cross;
        CrossGraphic _right_cross;
        CrossGraphic _top_cross;
        CrossGraphic _botttom_cross;
        LabelGraphic _major_label;
        LabelGraphic _minor_label;
        LabelGraphic _area_label;
        #endregion

        #region Constructors
        public EllipseMeasurement(System.Drawing.Point MousePosition, EllipseTool pEllipseTool2, MeasurementCommonInfo MCI, ToolCurrentData pCurrentData)
            : base(MCI, pCurrentData)
        {
            // Two clicks finish the drawing, and the second click creates the side crosses in
            // OnDrawingClick.
            _DrawingClicksAmount = 2;
            _mesTool = pEllipseTool2;
            // All five points start at the click, so width and height stay 0 until the first drag.
            _center = new MeasurementPoint(MousePosition, MCI.iImageManipulator);
            _left = new MeasurementPoint(MousePosition, MCI.iImageManipulator);
            _right = new MeasurementPoint(MousePosition, MCI.iImageManipulator);
            _top = new MeasurementPoint(MousePosition, MCI.iImageManipulator);
            _bottom = new MeasurementPoint(MousePosition, MCI.iImageManipulator);
            _Points.Add(_left);
            _Points.Add(_right);
            _Points.Add(_top);
            _Points.Add(_bottom);
            _Points.Add(_center);

            // All points coincide here, so the center stays where it is.
            CalculateCenter();
            // Drawn with tilt 0; UpdateEllipse applies the real tilt on the next refresh.
            _ellipse = MCI.GDI.AddOval(_graphic_objects, Center.RealPoint, width, height, 0,
                Color.YellowGreen, Color.Orange, StaticRepository.LineWidth, true);
            _center_cross = MCI.GDI.AddCross(_graphic_objects, _center.RealPoint, StaticRepository.CrossSize, Color.YellowGreen, Color.Orange,
                StaticRepository.LineWidth, GraphicPart.Center);
            // The labels start empty and get their text in Calculate.
            _major_label = MCI.GDI.AddLabel(_graphic_objects, new Point(_right.RealPoint.X + 10, _right.RealPoint.Y - 20), Size.Empty,
                "", Color.Cyan, StaticRepository.LineWidth,false);
            _minor_label = MCI.GDI.AddLabel(_graphic_objects, new Point(_bottom.RealPoint.X + 20, _bottom.RealPoint.Y - 10), Size.Empty,
                "", Color.Cyan, StaticRepository.LineWidth, false);
            _area_label = MCI.GDI.AddLabel(_graphic_objects, new Point(_center.RealPoint.X + 15, _center.RealPoint.Y + 15), Size.Empty,
                "", Color.Cyan, StaticRepository.LineWidth, false);
        }

        /// <summary>
        /// Moves the center to the midpoint of one axis: left-right by default, top-bottom for Top
        /// or Bottom. Math.Round rounds halves to even, so Left.X 10 and Right.X 31 give 20.5,
        /// which becomes 20. The center is moved by a shift from its current screen position, as
        /// every point in this class is changed, rather than being assigned directly.
        /// </summary>
        private void CalculateCenter(SelectedOvalPart updateMode = SelectedOvalPart.Left)
        {
            int centerX_ = 0;
            int centerY_ = 0;
            switch (updateMode)
            {
                // From gravity center
                case SelectedOvalPart.Left:
                case SelectedOvalPart.Right:
                    centerX_ = (int)Math.Round((Right.RealPoint.X + Left.RealPoint.X) / 2d, 0);
                    centerY_ = (int)Math.Round((Right.RealPoint.Y + Left.RealPoint.Y) / 2d, 0);
                    break;

                // From bottom/top relations
                case SelectedOvalPart.Top:
                case SelectedOvalPart.Bottom:
                    centerX_ = (int)Math.Round((Top.RealPoint.X + Bottom.RealPoint.X) / 2d, 0);
                    centerY_ = (int)Math.Round((Top.RealPoint.Y + Bottom.RealPoint.Y) / 2d, 0);
                    break;
            }

            Point newPoint = new Point(centerX_, centerY_);
            PointF shifts = CalculateShifts(_center.RealPoint, newPoint);
            _center.UpdatePoints(shifts.X, shifts.Y);
        }

        //used in read only mode -- not for measuring
        public EllipseMeasurement(PointF[] points, MeasurementCommonInfo mci, ToolCurrentData currentData, UIToolInterface pTool, string gspsPath) :
            base(mci, currentData)
        {
            _mesTool = pTool;
            InteractiveCalculation = true;
            GSPSPath = gspsPath;
            // The points arrive as left, right, top, bottom; Calculate stores them back in that
            // same order.
            _left = new MeasurementPoint(points[0], mci.iImageManipulator);
            _right = new MeasurementPoint(points[1], mci.iImageManipulator);
            _top = new MeasurementPoint(points[2], mci.iImageManipulator);
            _bottom = new MeasurementPoint(points[3], mci.iImageManipulator);
            // The starting center takes the left-right X average and the top-bottom Y average.
            // CalculateCenter then moves it to the left-right midpoint.
            _center = new MeasurementPoint(new PointF((points[1].X + points[0].X) / 2, (points[3].Y + points[2].Y) / 2), mci.iImageManipulator);
            CalculateCenter();
            _Points.Add(_left);
            _Points.Add(_right);
            _Points.Add(_top);
            _Points.Add(_bottom);
            _Points.Add(_center);
            // Only the oval is created here, with the stored tilt; no crosses or labels are added.
            _ellipse = MCI.GDI.AddOval(_graphic_objects, _center.RealPoint, width, height, tilt_ang,
                Color.OrangeRed, Color.Orange, StaticRepository.LineWidth, false);
            UpdateLines(true);
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// Always refreshes the oval. Crosses and labels are refreshed only when AllLines is true
        /// and the measurement is not read-only. Callers pass false while the side crosses do not
        /// exist yet.
        /// </summary>
        public void UpdateLines(bool AllLines)
        {
            // Redraws at most once per 75 ms unless last_draw_time was reset. A call that arrives
            // sooner is dropped, not deferred.
            if ((DateTime.Now - last_draw_time).TotalMilliseconds < 75) return;
            last_draw_time = DateTime.Now;
            UpdateEllipse();
            if (!AllLines || ReadOnly) return;
            _center_cross.UpdatePosition(_center.RealPoint);
            _top_cross.UpdatePosition(_top.RealPoint);
            _botttom_cross.UpdatePosition(_bottom.RealPoint);
            _left_cross.UpdatePosition(_left.RealPoint);
            _right_cross.UpdatePosition(_right.RealPoint);
            UpdateLabels();
            MCI.GDI.Update();
        }

        void UpdateEllipse()
        {
            _ellipse.UpdatePosition(Center.RealPoint);
            _ellipse.UpdateSize(width, height, tilt_ang);
            MCI.GDI.Update();
        }

        void UpdateLabels()
        {
            // Each label follows one point at a fixed pixel offset: major at right, minor at
            // bottom, area at center.
            _major_label.UpdatePosition(new Point(_right.RealPoint.X + 10, _right.RealPoint.Y - 20));
            _minor_label.UpdatePosition(new Point(_bottom.RealPoint.X - 20, _bottom.RealPoint.Y + 10));
            _area_label.UpdatePosition(new Point(_center.RealPoint.X - 20, _center.RealPoint.Y + 10));
        }

        /// <summary>
        /// The base call moves the points for the new view, so all graphics are redrawn from them
        /// afterwards. The three overrides below follow the same pattern.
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
            base.Shift(ShiftX, ShiftY);
            UpdateLines(true);
        }

        public override void Zoom(double Zoom)
        {
            base.Zoom(Zoom);
            UpdateLines(true);
        }

        public override void UpdateShapes(System.Drawing.Point oldMousePosition, System.Drawing.Point newMousePosition)
        {
            // The mouse delta becomes a shift. For an endpoint drag, that endpoint plus the shift,
            // rounded, is handed to UpdateSinglePoint, which rebuilds the rest of the shape around
            // it.
            PointF shifts = CalculateShifts(oldMousePosition, newMousePosition);
            double shiftX = shifts.X;
            double shiftY = shifts.Y;
            switch (_selectedEllipsePart)
            {
                case SelectedOvalPart.Top:
                    {
                        Point movedPoint = new Point((int)Math.Round(Top.RealPoint.X + shiftX, 0), (int)Math.Round(Top.RealPoint.Y + shiftY, 0));
                        UpdateSinglePoint(movedPoint, SelectedOvalPart.Top);
                        break;
                    }
                case SelectedOvalPart.Bottom:
                    {
                        Point movedPoint = new Point((int)Math.Round(Bottom.RealPoint.X + shiftX, 0), (int)Math.Round(Bottom.RealPoint.Y + shiftY, 0));
                        UpdateSinglePoint(movedPoint, SelectedOvalPart.Bottom);
                        break;
                    }
                case SelectedOvalPart.Left:
                    {
                        Point movedPoint = new Point((int)Math.Round(Left.RealPoint.X + shiftX, 0), (int)Math.Round(Left.RealPoint.Y + shiftY, 0));
                        UpdateSinglePoint(movedPoint, SelectedOvalPart.Left);
                        break;
                    }
                case SelectedOvalPart.Right:
                    {
                        Point movedPoint = new Point((int)Math.Round(Right.RealPoint.X + shiftX, 0), (int)Math.Round(Right.RealPoint.Y + shiftY, 0));
                        UpdateSinglePoint(movedPoint, SelectedOvalPart.Right);
                        break;
                    }
                // Moving the body translates all five points by the same shift, so size and tilt
                // do not change.
                case SelectedOvalPart.AllShapes:
                    {
                        _center.UpdatePoints(shiftX, shiftY);
                        _top.UpdatePoints(shiftX, shiftY);
                        _bottom.UpdatePoints(shiftX, shiftY);
                        _left.UpdatePoints(shiftX, shiftY);
                        _right.UpdatePoints(shiftX, shiftY);
                        break;
                    }
            }
            UpdateLines(true);
        }

        public override void OnDrawingClick(System.Drawing.Point MousePosition, int ClicksNumber, double Zoom, out bool IsLastClick)
        {
            // The second click ends drawing. The four side crosses are created now, and only from
            // here on can UpdateLines(true) reach them.
            if (ClicksNumber == 2)
            {
                _left_cross = MCI.GDI.AddCross(_graphic_objects, _left.RealPoint, StaticRepository.CrossSize, Color.YellowGreen, Color.Orange,
                StaticRepository.LineWidth, GraphicPart.Left);
                _right_cross = MCI.GDI.AddCross(_graphic_objects, _right.RealPoint, StaticRepository.CrossSize, Color.YellowGreen, Color.Orange,
                    StaticRepository.LineWidth, GraphicPart.Right);
                _top_cross = MCI.GDI.AddCross(_graphic_objects, _top.RealPoint, StaticRepository.CrossSize, Color.YellowGreen, Color.Orange,
                    StaticRepository.LineWidth, GraphicPart.Top);
                _botttom_cross = MCI.GDI.AddCross(_graphic_objects, _bottom.RealPoint, StaticRepository.CrossSize, Color.YellowGreen, Color.Orange,
                    StaticRepository.LineWidth, GraphicPart.Bottom);
                UpdateLines(true);
            }
            base.OnDrawingClick(MousePosition, ClicksNumber, Zoom, out IsLastClick);
        }
        /// <summary>
        /// Matches by substring in this order, so a description containing both Top and Left
        /// selects Top. Anything without a part name selects the whole shape.
        /// </summary>
        protected override void MouseDownHandler(string senderDesc)
        {
            base.MouseDownHandler(senderDesc);
            if (senderDesc.Contains("Top"))
                _selectedEllipsePart = SelectedOvalPart.Top;
            else if (senderDesc.Contains("Bottom"))
                _selectedEllipsePart = SelectedOvalPart.Bottom;
            else if (senderDesc.Contains("Left"))
                _selectedEllipsePart = SelectedOvalPart.Left;
            else if (senderDesc.Contains("Right"))
                _selectedEllipsePart = SelectedOvalPart.Right;
            else
                _selectedEllipsePart = SelectedOvalPart.AllShapes;
        }

        /// <summary>
        /// Center and AllShape both move the whole shape; any other part leaves the current
        /// selection unchanged.
        /// </summary>
        protected override void MouseDownHandler(GraphicPart graphicPart, int not_in_use = -1)
        {
            switch (graphicPart)
            {
                case GraphicPart.AllShape:
                case GraphicPart.Center:
                    _selectedEllipsePart = SelectedOvalPart.AllShapes;
                    break;
                case GraphicPart.Left:
                    _selectedEllipsePart = SelectedOvalPart.Left;
                    break;
                case GraphicPart.Right:
                    _selectedEllipsePart = SelectedOvalPart.Right;
                    break;
                case GraphicPart.Top:
                    _selectedEllipsePart = SelectedOvalPart.Top;
                    break;
                case GraphicPart.Bottom:
                    _selectedEllipsePart = SelectedOvalPart.Bottom;
                    break;
            }
        }
        #endregion

        #region Math Functions
        /// <summary>
        /// BeforeSave runs first. When AddPoints is false, the five stored points are overwritten
        /// in the order left, right, top, bottom, center, with image coordinates divided by
        /// ScaleDownFactor.
        /// </summary>
        public override void Calculate(bool AddPoints, double Zoom, bool FromMouseUp)
        {
            BeforeSave(AddPoints, Zoom);
            if (!AddPoints)
            {
                _DBMeasurement.Points[0].X = _left.OriginalPoint.X / MCI.iImageManipulator.ScaleDownFactor;
                _DBMeasurement.Points[0].Y = _left.OriginalPoint.Y / MCI.iImageManipulator.ScaleDownFactor;
                _DBMeasurement.Points[1].X = _right.OriginalPoint.X / MCI.iImageManipulator.ScaleDownFactor;
                _DBMeasurement.Points[1].Y = _right.OriginalPoint.Y / MCI.iImageManipulator.ScaleDownFactor;
                _DBMeasurement.Points[2].X = _top.OriginalPoint.X / MCI.iImageManipulator.ScaleDownFactor;
                _DBMeasurement.Points[2].Y = _top.OriginalPoint.Y / MCI.iImageManipulator.ScaleDownFactor;
                _DBMeasurement.Points[3].X = _bottom.OriginalPoint.X / MCI.iImageManipulator.ScaleDownFactor;
                _DBMeasurement.Points[3].Y = _bottom.OriginalPoint.Y / MCI.iImageManipulator.ScaleDownFactor;
                _DBMeasurement.Points[4].X = _center.OriginalPoint.X / MCI.iImageManipulator.ScaleDownFactor;
                _DBMeasurement.Points[4].Y = _center.OriginalPoint.Y / MCI.iImageManipulator.ScaleDownFactor;
            }

            // The measurements use image coordinates (OriginalPoint), not the screen coordinates
            // used for drawing.
            PointF P1_Major = new PointF((float)_left.OriginalPoint.X, (float)_left.OriginalPoint.Y);
            PointF P2_Major = new PointF((float)_right.OriginalPoint.X, (float)_right.OriginalPoint.Y);
            PointF P1_Minor = new PointF((float)_top.OriginalPoint.X, (float)_top.OriginalPoint.Y);
            PointF P2_Minor = new PointF((float)_bottom.OriginalPoint.X, (float)_bottom.OriginalPoint.Y);
            // Passes 0 for the major axis and 1 for the minor axis; the area uses both endpoint
            // pairs.
            DICOMViewerDAL.CalculationResult aRes_Major = myCurrentData.myAnalysisFunction.Calculate(P1_Major, P2_Major, 0);
            DICOMViewerDAL.CalculationResult aRes_Minor = myCurrentData.myAnalysisFunction.Calculate(P1_Minor, P2_Minor, 1);
            DICOMViewerDAL.CalculationResult aRes_Area = myCurrentData.myAnalysisFunction.CalculateArea(P1_Major, P2_Major, P1_Minor, P2_Minor);
            _DBMeasurement.AddValue((int)aRes_Major.spec.MeasurementSpecID, aRes_Major.Value);
            _DBMeasurement.AddValue((int)aRes_Minor.spec.MeasurementSpecID, aRes_Minor.Value);
            _DBMeasurement.AddValue((int)aRes_Area.spec.MeasurementSpecID, aRes_Area.Value);
            _major_label.UpdateText(_DBMeasurement.GetDisplayString(0, true));
            _minor_label.UpdateText(_DBMeasurement.GetDisplayString(1, true));
            _area_label.UpdateText(_DBMeasurement.GetDisplayString(2, true));
            if (FromMouseUp)
            {
                // Clearing the time defeats the 75 ms throttle, so the position after mouse up is
                // always drawn. All lines are drawn only if the side crosses already exist.
                last_draw_time = DateTime.MinValue;
                UpdateLines(_left_cross != null);
            }
            base.Calculate(AddPoints, Zoom, FromMouseUp);
        }

        /// <summary>
        /// Moves the dragged endpoint to pnt and sets the center to the midpoint of that axis. It
        /// then places the other axis perpendicular through the center, with length distance. With
        /// generateSize, used while drawing, that length is half the dragged axis, so a 100 pixel
        /// major axis gets a 50 pixel minor axis. Otherwise the other axis keeps its current
        /// length.
        /// </summary>
        internal void UpdateSinglePoint(Point pnt, SelectedOvalPart updateMode, bool generateSize = false)
        {
            ClearShiftRemainders();
            double distance = 0;// in case of generation of ellipse
            switch (updateMode)
            {
                case SelectedOvalPart.Left:
                    PointF shiftLeft = CalculateShifts(Left.RealPoint, pnt);
                    Left.UpdatePoints(shiftLeft.X, shiftLeft.Y);
                    // width / 2 is integer division: width 101 gives 50.
                    distance = generateSize ? width / 2 : height;
                    break;
                case SelectedOvalPart.Right:
                    PointF shiftRight = CalculateShifts(Right.RealPoint, pnt);
                    Right.UpdatePoints(shiftRight.X, shiftRight.Y);
                    distance = generateSize ? width / 2 : height;
                    break;
                case SelectedOvalPart.Top:
                    PointF shiftTop = CalculateShifts(Top.RealPoint, pnt);
                    Top.UpdatePoints(shiftTop.X, shiftTop.Y);
                    distance = generateSize ? height / 2 : width;
                    break;
                case SelectedOvalPart.Bottom:
                    PointF shiftBottom = CalculateShifts(Bottom.RealPoint, pnt);
                    Bottom.UpdatePoints(shiftBottom.X, shiftBottom.Y);
                    distance = generateSize ? height / 2 : width;
                    break;
            }
            CalculateCenter(updateMode);
            switch (updateMode)
            {
                case SelectedOvalPart.Left:
                case SelectedOvalPart.Right:
                    {
                        // Top and bottom are placed distance/2 from the center along the
                        // perpendicular. With center (100,100), tilt 0 and distance 40, Top is
                        // (100,80) and Bottom is (100,120), since screen Y grows downward.
                        Point pozTop = new Point((int)Math.Round((Center.RealPoint.X + distance / 2 * Math.Sin(rl_tilt_rad)), 0), (int)Math.Round((Center.RealPoint.Y - distance / 2 * Math.Cos(rl_tilt_rad)), 0));
                        PointF shiftTop = CalculateShifts(Top.RealPoint, pozTop);
                        Top.UpdatePoints(shiftTop.X, shiftTop.Y);
                        Point pozBottom = new Point((int)Math.Round((Center.RealPoint.X - distance / 2 * Math.Sin(rl_tilt_rad)), 0), (int)Math.Round((Center.RealPoint.Y + distance / 2 * Math.Cos(rl_tilt_rad)), 0));
                        PointF shiftBottom = CalculateShifts(Bottom.RealPoint, pozBottom);
                        Bottom.UpdatePoints(shiftBottom.X, shiftBottom.Y);
                        break;
                    }
                case SelectedOvalPart.Top:
                case SelectedOvalPart.Bottom:
                    {
                        // Left and right are placed the same way around the top-bottom axis, using
                        // tb_tilt_rad.
                        Point pozLeft = new Point((int)Math.Round((Center.RealPoint.X - distance / 2 * Math.Sin(tb_tilt_rad)), 0), (int)Math.Round((Center.RealPoint.Y + distance / 2 * Math.Cos(tb_tilt_rad)), 0));
                        PointF shiftLeft = CalculateShifts(Left.RealPoint, pozLeft);
                        Left.UpdatePoints(shiftLeft.X, shiftLeft.Y);
                        Point pozRight = new Point((int)Math.Round((Center.RealPoint.X + distance / 2 * Math.Sin(tb_tilt_rad)), 0), (int)Math.Round((Center.RealPoint.Y - distance / 2 * Math.Cos(tb_tilt_rad)), 0));
                        PointF shiftRight = CalculateShifts(Right.RealPoint, pozRight);
                        Right.UpdatePoints(shiftRight.X, shiftRight.Y);
                        break;
                    }
            }
        }

        /// <summary>
        /// Returns the axis-aligned bounding box of the tilted ellipse. With a and b as the half
        /// axes, the half extents are sqrt(a²cos²+b²sin²) and sqrt(a²sin²+b²cos²). width*width/4 is
        /// integer division before conversion. Width 100, height 50 and tilt 0 give a 100x50 box
        /// centered on the center.
        /// </summary>
        public override Rectangle GetRectangle()
        {
            double sin_tilt = Math.Sin(rl_tilt_rad);
            double cos_tilt = Math.Cos(rl_tilt_rad);
            double dx = Math.Sqrt(width * width / 4 * cos_tilt * cos_tilt + height * height / 4 * sin_tilt * sin_tilt);
            double dy = Math.Sqrt(width * width / 4 * sin_tilt * sin_tilt + height * height / 4 * cos_tilt * cos_tilt);
            return new Rectangle((int)Math.Round(Center.RealPoint.X - dx, 0), (int)Math.Round(Center.RealPoint.Y - dy, 0), (int)Math.Round(2 * dx, 0), (int)Math.Round(2 * dy, 0));
        }
        #endregion
    }
}
