/*
 * Implements a spline measurement built from up to 50 clicked points, each with its own indexed
 * cross, joined by one curve graphic. While drawing there is always a trailing point that follows
 * the mouse; each click pins it and appends a new trailing point, and Finish removes that trailing
 * point. A stored index picks which single point a drag moves. UpdateLines redraws the curve and
 * crosses at most once per 75 ms unless last_draw_time is reset to MinValue, as Finish and
 * mouse-up calculations do. Calculate writes every point back in original image coordinates.
 */
using DICOMViewerDAL;
using System.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DrawingToolsLibrary
{
    public class CubicSplineMeasurement : UIMeasurementBase
    {
        private int MAX_POINTS
        {
            get { return 50; }
        }
        internal int numOfPoints
        {
            get => _Points.Count;
        }
        internal MeasurementPoint _last
        {
            // Last point in the list, or null when it is empty; during drawing this is the point
            // following the mouse.
            get { if (numOfPoints > 0)                     
                    return _Points[numOfPoints - 1];                    
                else
                    return null;
            }
        }

        private CrossGraphic _last_cross
        {
            // Cross matching _last; relies on _crosses staying index-aligned with _Points.
            get { if (numOfPoints > 0) return _crosses[numOfPoints - 1];
                else
                    return null;
            }
        }

        private List<CrossGraphic> _crosses = null;

        private CurveGraphic _curve;

        private MeasurementPoint _first;
        private CrossGraphic _first_cross;
        /// <summary>
        /// Index into _Points of the point a drag moves; -1 when no index could be read.
        /// </summary>
        internal int selected_part_index;

        public CubicSplineMeasurement(Point MousePosition, CubicSplineTool pCubicInterpolationTool, MeasurementCommonInfo MCI, ToolCurrentData pCurrentData) : base(MCI, pCurrentData)
        {
            _mesTool = pCubicInterpolationTool;
            // The click limit starts at the maximum; Finish lowers it to the actual point count.
            _DrawingClicksAmount = MAX_POINTS;
            _crosses = new List<CrossGraphic>();

            _first = new MeasurementPoint(MousePosition, MCI.iImageManipulator);
            _Points.Add(_first);
            // The first cross gets part index 0, matching its position in _Points.
            _first_cross = MCI.GDI.AddCross(_graphic_objects, _first.RealPoint, StaticRepository.CrossSize, Color.YellowGreen, Color.Orange, StaticRepository.LineWidth, GraphicPart.Point, 0);
            _crosses.Add(_first_cross);
            _curve = MCI.GDI.AddCurve(_graphic_objects, _Points.Select(p => p.RealPoint).ToArray(), Color.YellowGreen, Color.Orange, StaticRepository.LineWidth, true);
        }
        public CubicSplineMeasurement(PointF[] points, MeasurementCommonInfo mci, ToolCurrentData currentData, UIToolInterface pTool, string gspsPath) : base(mci, currentData)
        {
            _mesTool = pTool;
            InteractiveCalculation = true;
            GSPSPath = gspsPath;
            _crosses = new List<CrossGraphic>();

            foreach (var point in points)
            {
                var MP = new MeasurementPoint(point, mci.iImageManipulator);
                _Points.Add(MP);
                // numOfPoints - 1 after the Add is the new point's index, so each cross carries
                // the index of its point.
                var cross = MCI.GDI.AddCross(_graphic_objects, MP.RealPoint, StaticRepository.CrossSize, Color.OrangeRed, Color.Orange, StaticRepository.LineWidth, GraphicPart.Point, numOfPoints - 1);
                _crosses.Add(cross);
            }
            _curve = MCI.GDI.AddCurve(_graphic_objects, _Points.Select(p => p.RealPoint).ToArray(), Color.OrangeRed, Color.Orange, StaticRepository.LineWidth, false);
        }

        public override void OnDrawingClick(System.Drawing.Point MousePosition, int ClicksNumber, double Zoom, out bool IsLastClick)
        {
            // Pins the current trailing point's cross at the click position before a new trailing
            // point is appended.
            _last_cross.UpdatePosition(MousePosition);
            // No new point is added once the count reaches 50 or the click limit.
            if (numOfPoints < MAX_POINTS && numOfPoints < DrawingClicksAmount)
            {
                AddMeasurementPoint(MousePosition);
            }
            base.OnDrawingClick(MousePosition, ClicksNumber, Zoom, out IsLastClick);
        }

        internal void AddMeasurementPoint(System.Drawing.Point newMousePosition)
        {
            MeasurementPoint MP = new MeasurementPoint(newMousePosition, MCI.iImageManipulator);
            _Points.Add(MP);
            var cross = MCI.GDI.AddCross(_graphic_objects, MP.RealPoint, StaticRepository.CrossSize, Color.YellowGreen, Color.Orange, StaticRepository.LineWidth, GraphicPart.Point, numOfPoints - 1);
            _crosses.Add(cross);
            // Controlled graphics are disabled while points are still being added; Finish enables
            // them again.
            foreach (var curr in _controlled_graphics)
                curr._control.Enabled = false;
            UpdateLines(false);
        }
        internal void UpdateCurve()
        {
            _curve.UpdatePoints(_Points.Select(p => p.RealPoint).ToArray());
            MCI.GDI.Update();
            return;
        }

        public override void UpdateShapes(Point oldMousePosition, Point newMousePosition)
        {
            var shifts = CalculateShifts(oldMousePosition, newMousePosition);
            var ShiftX = shifts.X;
            var ShiftY = shifts.Y;
            // Only the selected point moves; the other points keep their positions.
            _Points[selected_part_index].UpdatePoints(ShiftX, ShiftY);

            UpdateLines(true);

            base.UpdateShapes(oldMousePosition, newMousePosition);
        }

        internal void UpdateLines(bool updateAll)
        {
            var ts = DateTime.Now - last_draw_time;

            // Returns without drawing when less than 75 ms have passed since the last draw;
            // otherwise the time is recorded before drawing.
            if (ts.TotalMilliseconds < 75) 
                return;

            last_draw_time = DateTime.Now;
            UpdateCurve();
            // A partial update redraws only the curve and leaves the crosses where they are.
            if (!updateAll) return;
            _last_cross.UpdatePosition(_last.RealPoint);
            // Walks consecutive pairs so each cross is moved to its point; a pair is skipped when
            // any of its four entries is null.
            for (int i = 0; i < numOfPoints - 1; i++)
            {
                var currPoint = _Points[i];
                var currCross = _crosses[i];
                var nextPoint = _Points[i + 1];
                var nextCross = _crosses[i + 1];
                if (currPoint != null && nextPoint != null && currCross != null && nextCross != null)
                {
                    currCross.UpdatePosition(currPoint.RealPoint);
                    nextCross.UpdatePosition(nextPoint.RealPoint);
                }
            }
            MCI.GDI.Update();
        }

        internal void Finish()
        {
            // Fixes the click limit at the current count, trailing point included, before the base
            // ends the drawing.
            _DrawingClicksAmount = numOfPoints;
            DrawingEndHandling(MCI.iImageManipulator.EffectiveZoom);

            // Drops the trailing mouse-following point; resetting last_draw_time then makes the
            // next UpdateLines bypass the 75 ms throttle.
            RemoveLast();
            last_draw_time = DateTime.MinValue;
            UpdateLines(true);

            foreach (var curr in _controlled_graphics)
                curr._control.Enabled = true;
        }

        private void RemoveLast()
        {
            // Removes the trailing cross from the display and from both lists, plus the last
            // stored point, keeping all of them index-aligned.
            MCI.GDI.RemoveGraphicObject(_last_cross);
            _crosses.Remove(_last_cross);
            _Points.Remove(_last);
            _DBMeasurement.Points.RemoveAt(_DBMeasurement.Points.Count - 1);
        }

        protected override void MouseDownHandler(string senderDesc)
        {
            var tmpIndex = -1;
            // The number after the last underscore is read as a 1-based index, so a description
            // ending in _3 selects 2; TryParse writes 0 on failure, so an unparsable suffix, like
            // a 0 or negative one, gives -1.
            Int32.TryParse(senderDesc.Split('_').Last(), out tmpIndex);
            if (tmpIndex >= 0)
                selected_part_index = tmpIndex - 1;
            else
                selected_part_index = -1;
            base.MouseDownHandler(senderDesc);
        }
        protected override void MouseDownHandler(GraphicPart graphicPart, int index)
        {
            // Graphic parts carry the 0-based index given when their cross was created, so it is
            // used as is.
            selected_part_index = index;
            base.MouseDownHandler(graphicPart, index);
        }
        public override void Calculate(bool AddPoints, double Zoom, bool FromMouseUp)
        {
            BeforeSave(AddPoints, Zoom);
            // After a mouse-up the throttle is bypassed so the final positions are drawn in full.
            if (FromMouseUp)
            {
                last_draw_time = DateTime.MinValue;
                UpdateLines(true);
            }
            if (!AddPoints)
            {
                // Each stored point i is overwritten with point i in original-image coordinates
                // divided by ScaleDownFactor; the stored list must hold at least numOfPoints
                // entries.
                for (int i = 0; i < numOfPoints; i++)
                {
                    _DBMeasurement.Points[i].X = _Points[i].OriginalPoint.X / MCI.iImageManipulator.ScaleDownFactor;
                    _DBMeasurement.Points[i].Y = _Points[i].OriginalPoint.Y / MCI.iImageManipulator.ScaleDownFactor;
                }
            }
        }

        #region Public Functions
        /// <summary>
        /// View changes let the base move the points, then redraw the curve and all crosses.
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

        public override void Zoom(double Zoom)
        {
            base.Zoom(Zoom);
            UpdateLines(true);
        }
        #endregion
    }
}
