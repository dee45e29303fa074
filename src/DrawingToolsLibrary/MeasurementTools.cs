/*
 * Implements a three-point angle measurement drawn over an image, and the tool that creates it.
 * AngleTool starts a measurement on the first click and moves its peak point, then its end point,
 * as the mouse moves. AngleMeasurement adds the second line and the crosses on clicks two and
 * three. Once it is placed, a mouse-down on a line or cross records the selected part, and
 * UpdateShapes drags that part or all three points. Calculate hands the three points to the
 * current analysis function and shows the result in a label near the peak, while every redraw goes
 * through the throttled UpdateLines.
 */
using DICOMCommon;
using DICOMViewerDAL;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Timers;

namespace DrawingToolsLibrary
{
    public class AngleMeasurement : UIMeasurementBase, UIMeasurementInterface
    {
        public const int MAX_DRAWING = 1;
        public const int START_DRAWING = 2;
        public const int END_DRAWING = 3;
        /// <summary>
        /// Set by the two MouseDownHandler overloads and read by UpdateShapes to decide which
        /// points a drag moves; a new mouse-down that matches no known part leaves the previous
        /// choice in place.
        /// </summary>
        private DrawingToolsLibrary.SelectedAnglePart _selectedAnglePart;
        private MeasurementPoint _startPoint;
        private MeasurementPoint _peakPoint;
        private MeasurementPoint _endPoint;
        /// <summary>
        /// The crosses stay null until they are created: the start cross in the mouse constructor,
        /// the peak cross on click two and the end cross on click three. The read-only constructor
        /// never creates any, so UpdateLines checks each one for null.
        /// </summary>
        private CrossGraphic _crossStart;
        private CrossGraphic _crossPeak;
        private CrossGraphic _crossEnd;
        private LineGraphic _firstLine;
        /// <summary>
        /// Null until the second drawing click, which is why UpdateLines tests it before use.
        /// </summary>
        private LineGraphic _secondLine;
        private LabelGraphic _ValueText;
        public MeasurementPoint StartPoint
        {
            get
            {
                return this._startPoint;
            }
            set
            {
                this._startPoint = value;
            }
        }
        public MeasurementPoint PeakPoint
        {
            get
            {
                return this._peakPoint;
            }
            set
            {
                this._peakPoint = value;
            }
        }
        /// <summary>
        /// Read-only and null until the second drawing click; AngleTool.OnDrawing moves it only
        /// while the click counter is 2.
        /// </summary>
        public MeasurementPoint EndPoint
        {
            get
            {
                return this._endPoint;
            }
        }
        
        /// <summary>
        /// Begins an interactive drawing: the start and peak both sit at the click position, so the
        /// first line has zero length until AngleTool.OnDrawing moves the peak. The end point,
        /// second line and the remaining crosses are added later by OnDrawingClick.
        /// </summary>
        public AngleMeasurement(Point MousePosition, AngleTool pLineTool, MeasurementCommonInfo MCI, ToolCurrentData pCurrentData) : base(MCI, pCurrentData)
        {
            this._DrawingClicksAmount = 3;
            this._mesTool = pLineTool;
            this._startPoint = new MeasurementPoint(MousePosition, this.MCI.iImageManipulator);
            this._Points.Add(this._startPoint);
            this._peakPoint = new MeasurementPoint(MousePosition, this.MCI.iImageManipulator);
            this._Points.Add(this._peakPoint);
            this._firstLine = this.MCI.GDI.AddLine(this._graphic_objects, MousePosition, MousePosition, Color.YellowGreen, Color.Orange, StaticRepository.LineWidth, true, true);
            this._firstLine._control.Enabled = false;
            this._crossStart = this.MCI.GDI.AddCross(this._graphic_objects, MousePosition, StaticRepository.CrossSize, Color.YellowGreen, Color.Orange, StaticRepository.LineWidth, GraphicPart.Start, -1);
            this._ValueText = this.MCI.GDI.AddLabel(this._graphic_objects, new Point(this._peakPoint.RealPoint.X + 5, this._peakPoint.RealPoint.Y - 20), Size.Empty, "", Color.Cyan, StaticRepository.LineWidth,false);
            this.InteractiveCalculation = true;
        }
        
        /// <summary>
        /// Rebuilds a stored measurement. The label position reads _peakPoint, so that point must
        /// already be assigned when the base constructor returns.
        /// </summary>
        public AngleMeasurement(Measurement mes, AngleTool pLineTool, MeasurementCommonInfo MCI, double Zoom, ToolCurrentData pCurrentData) : base(MCI, mes, pLineTool, Zoom, pCurrentData)
        {
            this._DrawingClicksAmount = 3;
            this._ValueText = this.MCI.GDI.AddLabel(this._graphic_objects, new Point(this._peakPoint.RealPoint.X + 5, this._peakPoint.RealPoint.Y - 20), Size.Empty, "", Color.Cyan, StaticRepository.LineWidth,false);
            this.InteractiveCalculation = true;
            this._ValueText.Visible = true;
            this.UpdateLines(true);
        }

        /// <summary>
        /// Builds a display-only angle from annotation points, which must hold at least three
        /// entries in start, peak, end order. No crosses are created and the lines use a different
        /// colour from the editable ones. UpdateLines(false) then draws the lines and the label
        /// only.
        /// </summary>
        public AngleMeasurement(PointF[] points, MeasurementCommonInfo mci, ToolCurrentData currentData, UIToolInterface pTool, string gspsPath) : base(mci, currentData)
        {
            this._mesTool = pTool;
            this.InteractiveCalculation = true;
            this.GSPSPath = gspsPath;
            this._startPoint = new MeasurementPoint(points[0], MCI.iImageManipulator);
            this._peakPoint = new MeasurementPoint(points[1], MCI.iImageManipulator);
            this._endPoint = new MeasurementPoint(points[2], MCI.iImageManipulator);
            _Points.Add(_startPoint);
            _Points.Add(_peakPoint);
            _Points.Add(_endPoint);
            this._firstLine = MCI.GDI.AddLine(this._graphic_objects, _startPoint.RealPoint, _peakPoint.RealPoint, Color.OrangeRed, Color.Orange, StaticRepository.LineWidth, false, false);
            this._secondLine = MCI.GDI.AddLine(this._graphic_objects, _peakPoint.RealPoint, _endPoint.RealPoint, Color.OrangeRed, Color.Orange, StaticRepository.LineWidth, false, false);
            this._ValueText = MCI.GDI.AddLabel(this._graphic_objects, new Point(_peakPoint.RealPoint.X + 5, _peakPoint.RealPoint.Y - 20), Size.Empty, "", Color.Cyan, StaticRepository.LineWidth, false);
            this.UpdateLines(false);
        }

        /// <summary>
        /// Places the value label 5 px right of and 10 px above the peak by default. Once the end
        /// exists and the peak lies left of both arms, the label moves left by about 10 px per
        /// character of the display text. Example: peak (100,200), start x 150, end x 180, text
        /// length 5 gives (50,190). If the peak is left of the start but not of the end, the label
        /// is instead raised to 20 px above the peak.
        /// </summary>
        private Point GetLabelPosition()
        {
            int newX = _peakPoint.RealPoint.X + 5;
            int newY = _peakPoint.RealPoint.Y - 10;
            if (_endPoint != null)
            {
                if (_peakPoint.RealPoint.X < _startPoint.RealPoint.X)
                {
                    if (_peakPoint.RealPoint.X < _endPoint.RealPoint.X)
                    {
                        newX = _peakPoint.RealPoint.X - _DBMeasurement.DisplayString.Length * 10;
                    }
                    else newY = _peakPoint.RealPoint.Y - 20;
                }
            }
            return new Point(newX, newY);
        }

        /// <summary>
        /// Takes the three points in stored order and creates both lines and all three crosses in
        /// one step. Fewer than three stored points leaves every graphic unset.
        /// </summary>
        protected override void BuildFiguresFromDB(Measurement mes)
        {
            if (_Points != null && _Points.Count > 2)
            {
                _startPoint = _Points[0];
                _peakPoint = _Points[1];
                _endPoint = _Points[2];

                this._firstLine = this.MCI.GDI.AddLine(this._graphic_objects, _startPoint.RealPoint, _peakPoint.RealPoint, Color.YellowGreen, Color.Orange, StaticRepository.LineWidth, true, false);
                this._firstLine._control.Enabled = true;
                this._secondLine = this.MCI.GDI.AddLine(this._graphic_objects, _peakPoint.RealPoint, _endPoint.RealPoint, Color.YellowGreen, Color.Orange, StaticRepository.LineWidth, true, true);
                this._secondLine._control.Enabled = true;
                this._crossStart = this.MCI.GDI.AddCross(this._graphic_objects, _startPoint.RealPoint, StaticRepository.CrossSize, Color.YellowGreen, Color.Orange, StaticRepository.LineWidth, GraphicPart.Start, -1);
                this._crossPeak = this.MCI.GDI.AddCross(this._graphic_objects, _peakPoint.RealPoint, StaticRepository.CrossSize, Color.YellowGreen, Color.Orange, StaticRepository.LineWidth, GraphicPart.Peak, -1);
                this._crossEnd = this.MCI.GDI.AddCross(this._graphic_objects, _endPoint.RealPoint, StaticRepository.CrossSize, Color.YellowGreen, Color.Orange, StaticRepository.LineWidth, GraphicPart.End, -1);
            }
        }

        /// <summary>
        /// The base call transforms the points, then lines and crosses are moved to match. Like
        /// every UpdateLines call, this redraw is skipped if it falls within 75 ms of the last one.
        /// </summary>
        public override void ResetScale(double Factor)
        {
            base.ResetScale(Factor);
            this.UpdateLines(true);
        }

        public override void SetFlipRotate()
        {
            base.SetFlipRotate();
            this.UpdateLines(true);
        }

        /// <summary>
        /// Asks the graphics layer to remove every LabelGraphic held in this measurement's graphic
        /// objects.
        /// </summary>
        public override void RemoveLabels()
        {
            foreach (var l in this._graphic_objects.Where(o => o is LabelGraphic))
            {
                this.MCI.GDI.RemoveGraphicObject(l);
            }
        }

        public override void Shift(double ShiftX, double ShiftY)
        {
            base.Shift(ShiftX, ShiftY);
            this.UpdateLines(true);
        }

        public override void Zoom(double Zoom)
        {
            base.Zoom(Zoom);
            this.UpdateLines(true);
        }
        
        /// <summary>
        /// Converts the mouse delta to a shift through CalculateShifts and applies it only to the
        /// selected point. Dragging a line moves all three points, which translates the angle
        /// without changing its value.
        /// </summary>
        public override void UpdateShapes(Point oldMousePosition, Point newMousePosition)
        {
            PointF shiftPoint = this.CalculateShifts(oldMousePosition, newMousePosition);
            double shiftX = shiftPoint.X;
            double shiftY = shiftPoint.Y;
            bool isUpdated = true;
            switch (_selectedAnglePart)
            {
                case DrawingToolsLibrary.SelectedAnglePart.StartPoint:
                    this._startPoint.UpdatePoints(shiftX, shiftY);
                    break;
                case DrawingToolsLibrary.SelectedAnglePart.PeakPoint:
                    this._peakPoint.UpdatePoints(shiftX, shiftY);
                    break;
                case DrawingToolsLibrary.SelectedAnglePart.AllShapes:
                    this._startPoint.UpdatePoints(shiftX, shiftY);
                    this._endPoint.UpdatePoints(shiftX, shiftY);
                    this._peakPoint.UpdatePoints(shiftX, shiftY);
                    break;
                case DrawingToolsLibrary.SelectedAnglePart.EndPoint:
                    this._endPoint.UpdatePoints(shiftX, shiftY);
                    break;
            }
            if(isUpdated)this.UpdateLines(true);
        }

        /// <summary>
        /// Redraws at most once per 75 ms; a call inside that window is dropped entirely, so
        /// callers that must show the final position first reset last_draw_time to
        /// DateTime.MinValue. Lines and label are always updated. Crosses are updated only when
        /// AllLines is true and the measurement is not read-only.
        /// </summary>
        public void UpdateLines(bool AllLines)
        {
            if ((DateTime.Now - last_draw_time).TotalMilliseconds >= 75)
            {
                last_draw_time = DateTime.Now;
                _firstLine.UpdateLine(_startPoint.RealPoint, _peakPoint.RealPoint);
                if (_secondLine != null) _secondLine.UpdateLine(_peakPoint.RealPoint, _endPoint.RealPoint);
                _ValueText.UpdatePosition(this.GetLabelPosition());
                this.MCI.GDI.Update();
                // Callers that pass false while the mouse moves get the cheaper redraw without the
                // crosses.
                if (!AllLines || this.ReadOnly) return;
                if (_crossStart != null) _crossStart.UpdatePosition(_startPoint.RealPoint);
                if (_crossPeak != null) _crossPeak.UpdatePosition(_peakPoint.RealPoint);
                if (_crossEnd != null) _crossEnd.UpdatePosition(_endPoint.RealPoint);
                this.MCI.GDI.Update();
            }
        }

        /// <summary>
        /// Click 2 fixes the peak where it is and creates the end point at the mouse, along with
        /// the second line and the peak cross. Click 3 adds the end cross and turns on both lines'
        /// controls so they can be picked. The throttle is reset so that this redraw is never
        /// skipped.
        /// </summary>
        public override void OnDrawingClick(Point MousePosition, int ClicksNumber, double Zoom, out bool IsLastClick)
        {
            if (ClicksNumber == 2)
            {
                _endPoint = new MeasurementPoint(MousePosition, MCI.iImageManipulator);
                this._Points.Add(_endPoint);
                this._secondLine = this.MCI.GDI.AddLine(this._graphic_objects, _peakPoint.RealPoint, _endPoint.RealPoint, Color.YellowGreen, Color.Orange, StaticRepository.LineWidth, true, true);
                this._secondLine._control.Enabled = false;
                this._crossPeak = this.MCI.GDI.AddCross(this._graphic_objects, _peakPoint.RealPoint, StaticRepository.CrossSize, Color.YellowGreen, Color.Orange, StaticRepository.LineWidth, GraphicPart.Peak, -1);
            }
            else if (ClicksNumber == 3)
            {
                this._crossEnd = this.MCI.GDI.AddCross(this._graphic_objects, _endPoint.RealPoint, StaticRepository.CrossSize, Color.YellowGreen, Color.Orange, StaticRepository.LineWidth, GraphicPart.End, -1);
                this._firstLine._control.Enabled = true;
                this._secondLine._control.Enabled = true;
            }
            this.last_draw_time = DateTime.MinValue;
            this.UpdateLines(true);
            base.OnDrawingClick(MousePosition, ClicksNumber, Zoom, out IsLastClick);
        }
        
        /// <summary>
        /// Maps the name of the control under the mouse to the part that a later drag will move;
        /// either line selects the whole shape.
        /// </summary>
        protected override void MouseDownHandler(string senderDesc)
        {
            base.MouseDownHandler(senderDesc);
            switch (senderDesc)
            {
                case "First line":
                case "Second line":
                    this._selectedAnglePart = DrawingToolsLibrary.SelectedAnglePart.AllShapes;
                    break;
                case "Start":
                    this._selectedAnglePart = DrawingToolsLibrary.SelectedAnglePart.StartPoint;
                    break;
                case "Peak":
                    this._selectedAnglePart = DrawingToolsLibrary.SelectedAnglePart.PeakPoint;
                    break;
                case "End":
                    this._selectedAnglePart = DrawingToolsLibrary.SelectedAnglePart.EndPoint;
                    break;
            }
        }

        /// <summary>
        /// Does the same job as the string overload for crosses identified by GraphicPart; index is
        /// passed only to the base handler.
        /// </summary>
        protected override void MouseDownHandler(GraphicPart graphicPart, int index = -1)
        {
            base.MouseDownHandler(graphicPart, index);
            switch (graphicPart)
            {
                case GraphicPart.Start:
                    this._selectedAnglePart = DrawingToolsLibrary.SelectedAnglePart.StartPoint;
                    break;
                case GraphicPart.Peak:
                    this._selectedAnglePart = DrawingToolsLibrary.SelectedAnglePart.PeakPoint;
                    break;
                case GraphicPart.End:
                    this._selectedAnglePart = DrawingToolsLibrary.SelectedAnglePart.EndPoint;
                    break;
                case GraphicPart.AllShape:
                    this._selectedAnglePart = DrawingToolsLibrary.SelectedAnglePart.AllShapes;
                    break;
            }
        }
       
        /// <summary>
        /// Does nothing until the end point exists, so an unfinished angle is never measured. With
        /// AddPoints false, the first three stored points are overwritten and must therefore
        /// already exist. Each coordinate is OriginalPoint divided by ScaleDownFactor, so X 256
        /// with a factor of 0.5 is stored as 512.
        /// </summary>
        public override void Calculate(bool AddPoints, double Zoom, bool FromMouseUp)
        {
            if (_endPoint == null) return;
            BeforeSave(AddPoints, Zoom);
            if (FromMouseUp)
            {
                this.last_draw_time = DateTime.MinValue;
                this.UpdateLines(true);
            }
            if (!AddPoints)
            {
                this._DBMeasurement.Points[0].X = this._startPoint.OriginalPoint.X / this.MCI.iImageManipulator.ScaleDownFactor;
                this._DBMeasurement.Points[0].Y = this._startPoint.OriginalPoint.Y / this.MCI.iImageManipulator.ScaleDownFactor;
                this._DBMeasurement.Points[1].X = this._peakPoint.OriginalPoint.X / this.MCI.iImageManipulator.ScaleDownFactor;
                this._DBMeasurement.Points[1].Y = this._peakPoint.OriginalPoint.Y / this.MCI.iImageManipulator.ScaleDownFactor;
                this._DBMeasurement.Points[2].X = this._endPoint.OriginalPoint.X / this.MCI.iImageManipulator.ScaleDownFactor;
                this._DBMeasurement.Points[2].Y = this._endPoint.OriginalPoint.Y / this.MCI.iImageManipulator.ScaleDownFactor;
            }
            // The analysis function receives OriginalPoint values without the ScaleDownFactor
            // division applied to the stored points.
            PointF startPoint = new PointF((float)this._startPoint.OriginalPoint.X, (float)this._startPoint.OriginalPoint.Y);
            PointF peakPoint = new PointF((float)this._peakPoint.OriginalPoint.X, (float)this._peakPoint.OriginalPoint.Y);
            PointF endPoint = new PointF((float)this._endPoint.OriginalPoint.X, (float)this._endPoint.OriginalPoint.Y);
            DICOMViewerDAL.CalculationResult result = this.myCurrentData.myAnalysisFunction.Calculate(startPoint, peakPoint, endPoint);
            // The value is stored under the result's specification id, and the label then shows
            // the measurement's resulting display text.
            this._DBMeasurement.AddValue((int)result.spec.MeasurementSpecID, result.Value);
            _ValueText.UpdateText(_DBMeasurement.DisplayString);
        }
    }

    public class AngleTool : UIToolBase, UIToolInterface
    {
        public AngleTool(MeasurementCommonInfo MCI, DICOMViewerDAL.AnalysisFunction pAnalysisFunction) : base(MCI, pAnalysisFunction)
        {
            // Starts with an empty list typed as UIMeasurementInterface so that the base tool can
            // hold AngleMeasurement instances through the interface.
            _Measurements = new List<AngleMeasurement>().OfType<UIMeasurementInterface>().ToList();
        }

        protected override void OnDrawingStart(Point MousePosition)
        {
            AngleMeasurement newMeasurement = new AngleMeasurement(MousePosition, this, MCI, myCurrentData);
            this._Measurements.Add(newMeasurement);
        }
        
        /// <summary>
        /// Always works on the last measurement in the list, which OnDrawingStart added. After the
        /// first click the peak follows the mouse, and after the second the end does. The shift is
        /// relative to the previous mouse position, so _mousePosition is stored at the end for the
        /// next move.
        /// </summary>
        protected override void OnDrawing(Point newMousePosition)
        {
            AngleMeasurement currentAngle = this._Measurements[this._Measurements.Count - 1] as AngleMeasurement;
            PointF shiftPoint = currentAngle.CalculateShifts(this._mousePosition, newMousePosition);
            double shiftX = shiftPoint.X;
            double shiftY = shiftPoint.Y;
            if (this._DrawingClicksCounter == 1)
            {
                currentAngle.PeakPoint.UpdatePoints(shiftX, shiftY);
            }
            else if (this._DrawingClicksCounter == 2)
            {
                currentAngle.EndPoint.UpdatePoints(shiftX, shiftY);
            }
            // Passing false skips the crosses while the mouse moves.
            currentAngle.UpdateLines(false);
            this._mousePosition = newMousePosition;
        }

        public override void Calculate()
        {
        }
        
        /// <summary>
        /// Recreates a stored measurement at the tool's current zoom.
        /// </summary>
        protected override void AddMeasurement(DICOMViewerDAL.Measurement mes)
        {
            AngleMeasurement newMeasurement = new AngleMeasurement(mes, this, MCI, (double)CurrentZoom, myCurrentData);
            this._Measurements.Add(newMeasurement);
        }

        /// <summary>
        /// Only GraphicObjectAnnotation is handled; any other annotation is ignored, including the
        /// base call. Its graphic data must hold the start, peak and end points in that order.
        /// </summary>
        public override void AddReadOnly(BasicAnnotation ann, string gspsPath, string filePath = "", string sopInstanceUID = "", int frameNum = -1)
        {
            if (ann is GraphicObjectAnnotation)
            {
            base.AddReadOnly(ann, gspsPath, filePath, sopInstanceUID, frameNum);
            AngleMeasurement newMeasurement = new AngleMeasurement(((ann as GraphicObjectAnnotation)._GraphicData), MCI, myCurrentData, this, gspsPath);
            this._Measurements.Add(newMeasurement);
            }
        }
    }

}
