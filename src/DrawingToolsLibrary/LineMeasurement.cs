/*
 * Models a two-point line annotation on an image viewer. It keeps start and end MeasurementPoints,
 * a line graphic, crosses at the ends and a value label, and redraws them when the points move or
 * the view is shifted, zoomed, rescaled, flipped or rotated. A line can be built three ways:
 * interactively from a mouse press, from a stored database measurement, or as a read-only
 * annotation from a point array. When built interactively, the end point follows the mouse until
 * the second click adds the end cross. Calculate writes the points back to the stored record and
 * shows the analysis result in the label.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace DrawingToolsLibrary
{
    public class LineMeasurement : UIMeasurementBase, UIMeasurementInterface
    {
        /// <summary>
        /// Which part the next drag moves; the mouse-down handlers set it and UpdateShapes reads
        /// it.
        /// </summary>
        SelectedLinePart _selectedLinePart;
        MeasurementPoint _startPoint;
        /// <summary>
        /// StartPoint and EndPoint are the same objects held in _Points, so when the base class
        /// moves _Points these move too.
        /// </summary>
        public MeasurementPoint StartPoint {
            get { return _startPoint; }
            set { _startPoint = value; } 
        }
        MeasurementPoint _endPoint;
        public MeasurementPoint EndPoint { get { return _endPoint; } }

        private CrossGraphic _crossStart;
        private CrossGraphic _crossEnd;

        private LineGraphic _line;

        private LabelGraphic _ValueText;

        //to Create a new Line
        public LineMeasurement(Point MousePosition, LineTool pLineTool, MeasurementCommonInfo MCI, ToolCurrentData pCurrentData)
            : base(MCI, pCurrentData)
        {
            // Two clicks finish a line: the press that creates it and the click that fixes the end
            // point.
            _DrawingClicksAmount = 2;
            _mesTool = pLineTool;
            _startPoint = new MeasurementPoint(MousePosition, this.MCI.iImageManipulator);
            _Points.Add(_startPoint);
            // Both points start at the press position, so the line begins with zero length and the
            // tool then drags the end point.
            _endPoint = new MeasurementPoint(MousePosition, this.MCI.iImageManipulator);
            _Points.Add(_endPoint);
            _line = this.MCI.GDI.AddLine(_graphic_objects, StartPoint.RealPoint, EndPoint.RealPoint
                , Color.YellowGreen, Color.Orange, StaticRepository.LineWidth, true, true);
            // The line stays disabled while drawing, so it does not react to the mouse until the
            // second click enables it.
            _line._control.Enabled = false;
            // Only the start cross exists here; OnDrawingClick adds the end cross at the second
            // click, which is why redraws during drawing use UpdateLines(false).
            _crossStart = this.MCI.GDI.AddCross(_graphic_objects, _startPoint.RealPoint, StaticRepository.CrossSize
                                                                , Color.YellowGreen, Color.Orange, StaticRepository.LineWidth, GraphicPart.Start, -1);
            // The label sits 5 pixels right of and 20 above the end point, so an end at (100, 100)
            // puts it at (105, 80). Its text stays empty until Calculate fills it.
            _ValueText = this.MCI.GDI.AddLabel(_graphic_objects, new Point(_endPoint.RealPoint.X + 5, _endPoint.RealPoint.Y - 20), Size.Empty, ""
                                                    , Color.Cyan, StaticRepository.LineWidth, false);
            InteractiveCalculation = true;
        }
        //to load from DB (Get & show)
        public LineMeasurement(DICOMViewerDAL.Measurement mes, LineTool pLineTool, MeasurementCommonInfo MCI, double Zoom, ToolCurrentData pCurrentData)
            : base(MCI, mes, pLineTool, Zoom, pCurrentData)
        {
            _DrawingClicksAmount = 2;
            // The base constructor has already filled the points through BuildFiguresFromDB, so
            // _endPoint is set by the time this label is placed.
            _ValueText = this.MCI.GDI.AddLabel(_graphic_objects, new Point(_endPoint.RealPoint.X + 5, _endPoint.RealPoint.Y - 20), Size.Empty, ""
                                                    , Color.Cyan, StaticRepository.LineWidth, false);
            InteractiveCalculation = true;
            _ValueText.Visible = true;
            UpdateLines(true);
        }

        /// <summary>
        /// called from tool.AddReadOnly() to draw graphic on Viewer 
        /// </summary>
        /// <param name="points"></param>
        /// <param name="mci"></param>
        /// <param name="currentData"></param>
        /// <param name="pTool"></param>
        /// <param name="gspsPath"></param>
        public LineMeasurement(PointF[] points, MeasurementCommonInfo mci, ToolCurrentData currentData, UIToolInterface pTool, string gspsPath) : base(mci, currentData)
        {
            _mesTool = pTool;
            InteractiveCalculation = true;
            GSPSPath = gspsPath;

            // Only the first two entries of points are read, so the array needs at least two.
            _startPoint = new MeasurementPoint(points[0], MCI.iImageManipulator);
            _endPoint = new MeasurementPoint(points[1], MCI.iImageManipulator);
            _Points.Add(_startPoint);
            _Points.Add(_endPoint);
            // This line has its own colors and flags and no end crosses, so the redraw below
            // passes false to skip the crosses.
            _line = MCI.GDI.AddLine(_graphic_objects, _startPoint.RealPoint, _endPoint.RealPoint, Color.OrangeRed, Color.Orange, StaticRepository.LineWidth, false, false);
            
            _ValueText = MCI.GDI.AddLabel(_graphic_objects, new Point(_endPoint.RealPoint.X + 5, _endPoint.RealPoint.Y - 20), Size.Empty, ""
                                                   , Color.Cyan, StaticRepository.LineWidth, false);

            UpdateLines(false);
        }

        protected override void BuildFiguresFromDB(DICOMViewerDAL.Measurement mes)
        {
            // With fewer than two stored points, no figure is built.
            if (_Points != null && _Points.Count > 1)
            {
                _startPoint = _Points[0];
                _endPoint = _Points[1];
                _line = MCI.GDI.AddLine(_graphic_objects, _startPoint.RealPoint, _endPoint.RealPoint, Color.YellowGreen, Color.Orange, StaticRepository.LineWidth, false, true);
                _line._control.Enabled = false;
                _crossStart = MCI.GDI.AddCross(_graphic_objects, _startPoint.RealPoint, StaticRepository.CrossSize
                                                                    , Color.YellowGreen, Color.Orange, StaticRepository.LineWidth, GraphicPart.Start, -1);

                _crossEnd = MCI.GDI.AddCross(_graphic_objects, _endPoint.RealPoint, StaticRepository.CrossSize
                                                                , Color.YellowGreen, Color.Orange, StaticRepository.LineWidth, GraphicPart.End, -1);
            }
        }

        public override void ResetScale(double Factor)
        {

            // The base class moves the points; the redraw afterwards places the graphics on their
            // new positions.
            base.ResetScale(Factor);
            UpdateLines(true);
        }

        #region Operations of Flip and Rotate
        public override void SetFlipRotate()
        {
            base.SetFlipRotate();
            UpdateLines(true);
        }
        #endregion


        #region Overrided Base Class's methods
        public override void RemoveLabels()
        {
           
            // Only label graphics are removed; the line and crosses stay.
            foreach (BaseGraphicObject gr in this._graphic_objects.Where(o => o is LabelGraphic))
            {
                this.MCI.GDI.RemoveGraphicObject(gr);
            }
        }
        #endregion
        #region Zoom and Shift (for multiframe)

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

        #endregion

        #region Implementation of UIMeasurementInterface
        public override void UpdateShapes(Point oldMousePosition, Point newMousePosition)
        {
            bool UpdateLine = true;
            // The mouse delta becomes point shifts. Start or End moves one point, while Middle
            // moves both, so the line is translated without changing its length.
            PointF shifts = CalculateShifts(oldMousePosition, newMousePosition);
            double shiftX = shifts.X;
            double shiftY = shifts.Y;
            switch (_selectedLinePart)
            {
                case SelectedLinePart.Start:
                    _startPoint.UpdatePoints(shiftX, shiftY);
                    break;
                case SelectedLinePart.Middle:
                    _startPoint.UpdatePoints(shiftX, shiftY);
                    _endPoint.UpdatePoints(shiftX, shiftY);
                    break;
                case SelectedLinePart.End:
                    _endPoint.UpdatePoints(shiftX, shiftY);
                    break;
            }
            if (UpdateLine)
                UpdateLines(true);
        }

        
        public void UpdateLines(bool AllLines)
        {
            // Redraws at most once every 75 ms: calls at 0, 30 and 80 ms draw only at 0 and 80.
            // Callers that must draw at once first set last_draw_time to DateTime.MinValue.
            if ((DateTime.Now - last_draw_time).TotalMilliseconds >= 75)
            {
                last_draw_time = DateTime.Now;
                _line.UpdateLine(_startPoint.RealPoint, _endPoint.RealPoint);
                _ValueText.UpdatePosition(new Point(_endPoint.RealPoint.X + 5, _endPoint.RealPoint.Y - 20));
                MCI.GDI.Update();
                // When AllLines is false or the annotation is read-only, only the line and label
                // move; read-only lines built from a point array have no crosses.
                if (!AllLines || this.ReadOnly)
                {
                    return;
                }
                //If it was not read only annotation then cross's positions have to be updated
                _crossStart.UpdatePosition(_startPoint.RealPoint);
                _crossEnd.UpdatePosition(_endPoint.RealPoint);
                
                MCI.GDI.Update();
            }
        }

        public override void OnDrawingClick(Point MousePosition, int ClicksNumber, double Zoom, out bool IsLastClick)
        {
            // The second click fixes the end point: it adds the end cross, resets the throttle so
            // the redraw is not skipped, and enables the line for mouse use.
            if (ClicksNumber == 2)
            {
                _crossEnd = MCI.GDI.AddCross(_graphic_objects, _endPoint.RealPoint, StaticRepository.CrossSize
                                                    , Color.YellowGreen, Color.Orange, StaticRepository.LineWidth, GraphicPart.End, -1);
                last_draw_time = DateTime.MinValue;
                UpdateLines(true);
                _line._control.Enabled = true;
            }
            base.OnDrawingClick(MousePosition, ClicksNumber, Zoom, out IsLastClick); 
        }
        #endregion

        protected override void MouseDownHandler(string senderDesc)
        {
            base.MouseDownHandler(senderDesc);
            {
                // A "Main line" sender drags the whole line, "Start" drags the start point, and
                // any other text drags the end point.
                if (senderDesc == "Main line")
                {
                    _selectedLinePart = SelectedLinePart.Middle;
                }
                else if (senderDesc == "Start")
                {
                    _selectedLinePart = SelectedLinePart.Start;
                }
                else
                {
                    _selectedLinePart = SelectedLinePart.End;
                }
            }
        }

        protected override void MouseDownHandler(GraphicPart graphicPart, int index = -1)
        {
            base.MouseDownHandler(graphicPart, index);
            // A GraphicPart other than Start, End or AllShape leaves the previous selection in
            // place.
            switch (graphicPart)
            {
                case GraphicPart.Start:
                    _selectedLinePart = SelectedLinePart.Start;
                    break;
                case GraphicPart.End:
                    _selectedLinePart = SelectedLinePart.End;
                    break;
                case GraphicPart.AllShape:
                    _selectedLinePart = SelectedLinePart.Middle;
                    break;                
            }   
        }

        public override void Calculate(bool AddPoints, double Zoom, bool FromMouseUp)
        {
            BeforeSave(AddPoints, Zoom);
            // A mouse-up forces a full redraw past the throttle, so the final position is shown.
            if (FromMouseUp)
            {
                last_draw_time = DateTime.MinValue;
                UpdateLines(true);
            }
            if (!AddPoints)
            {
                // Stored coordinates are divided by ScaleDownFactor, so an original X of 200 with
                // a factor of 2 is saved as 100.
                this._DBMeasurement.Points[0].X = _startPoint.OriginalPoint.X / MCI.iImageManipulator.ScaleDownFactor;
                this._DBMeasurement.Points[0].Y = _startPoint.OriginalPoint.Y / MCI.iImageManipulator.ScaleDownFactor;
                this._DBMeasurement.Points[1].X = _endPoint.OriginalPoint.X / MCI.iImageManipulator.ScaleDownFactor;
                this._DBMeasurement.Points[1].Y = _endPoint.OriginalPoint.Y / MCI.iImageManipulator.ScaleDownFactor;
            }
            // The analysis function gets the undivided original coordinates. Its result is stored
            // under its spec ID, and the record's display string becomes the label text.
            PointF startF = new PointF((float)_startPoint.OriginalPoint.X, (float)_startPoint.OriginalPoint.Y);
            PointF endF = new PointF((float)_endPoint.OriginalPoint.X, (float)_endPoint.OriginalPoint.Y);
            DICOMViewerDAL.CalculationResult res = myCurrentData.myAnalysisFunction.Calculate(startF, endF, 0);
            _DBMeasurement.AddValue((Int32)res.spec.MeasurementSpecID, res.Value);
            _ValueText.UpdateText(_DBMeasurement.DisplayString);
        }
    }
}
