/*
 * Models an open polyline of up to 50 points, with a cross for each point. While drawing, each
 * click fixes the trailing point and appends a new one that follows the mouse. Finish drops that
 * trailing point and enables the controlled graphics for mouse use. _Points and _crosses are kept
 * in parallel, so index i in one matches index i in the other, and each cross's index argument is
 * its position. Calculate writes every point back to the stored record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace DrawingToolsLibrary
{
    public class LinearSplineMeasurement : UIMeasurementBase
    {
        List<CrossGraphic> _crosses;
        PolyLineGraphic _polyGraphic;
        MeasurementPoint _first;
        CrossGraphic _first_cross;
        /// <summary>
        /// Index into _Points of the point the next drag moves; the mouse-down handlers set it.
        /// </summary>
        internal int selected_part_index;

        private int MAX_POINTS { get { return 50; } }
        private int numOfPoints { get { return _Points.Count; } }
        /// <summary>
        /// The last point in _Points, or null when there are none; while drawing, it is the point
        /// that follows the mouse.
        /// </summary>
        internal MeasurementPoint _last
        {
            get
            {
                if (numOfPoints > 0)
                    return _Points[numOfPoints - 1];
                else
                    return null;
            }
        }
        /// <summary>
        /// Relies on _crosses holding one entry per point.
        /// </summary>
        private CrossGraphic _last_cross
        {
            get
            {
                if (numOfPoints > 0)
                    return _crosses[numOfPoints - 1];
                else
                    return null;
            }
        }

        public LinearSplineMeasurement(Point MousePosition, LinearSplineTool pLinearSplineTool
                            , MeasurementCommonInfo MCI, ToolCurrentData pCurrentData): base(MCI, pCurrentData)
        {

            this._mesTool = pLinearSplineTool;
            _DrawingClicksAmount = MAX_POINTS;
            _crosses = new List<CrossGraphic>();
            // Created from the still-empty point list; the points added next appear on the next
            // redraw.
            _polyGraphic = this.MCI.GDI.AddPolyLine(_graphic_objects, _Points.Select(p => p.RealPoint).ToArray()
                , Color.YellowGreen, Color.Orange, StaticRepository.LineWidth, true);
            _first = new MeasurementPoint(MousePosition, this.MCI.iImageManipulator);
            _Points.Add(_first);
            _first_cross = this.MCI.GDI.AddCross(_graphic_objects, _first.RealPoint, StaticRepository.CrossSize
                , Color.YellowGreen, Color.Orange, StaticRepository.LineWidth, GraphicPart.Point, 0);
            _crosses.Add(_first_cross);
        
        }
        public LinearSplineMeasurement(PointF[] points, MeasurementCommonInfo mci, ToolCurrentData currentData, UIToolInterface pTool, string gspsPath):base(mci, currentData)
        {
            _mesTool = pTool;
            InteractiveCalculation = true;
            GSPSPath = gspsPath;
            _crosses = new List<CrossGraphic>();
            _polyGraphic = MCI.GDI.AddPolyLine(_graphic_objects, _Points.Select(p => p.RealPoint).ToArray(), Color.OrangeRed, Color.Orange, StaticRepository.LineWidth, false);
            // Each cross gets its point's index, so the third point added gets index 2.
            foreach (PointF pf in points)
            {
                MeasurementPoint p = new MeasurementPoint(pf, mci.iImageManipulator);
                _Points.Add(p);
                CrossGraphic cross = MCI.GDI.AddCross(_graphic_objects, p.RealPoint, StaticRepository.CrossSize
                                                        , Color.OrangeRed, Color.Orange, StaticRepository.LineWidth, GraphicPart.Point, numOfPoints - 1);
                _crosses.Add(cross);
            }
            UpdateLines(true);
        }
        public override void OnDrawingClick(Point MousePosition, int ClicksNumber, double Zoom, out bool IsLastClick)
        {
            // The trailing cross snaps to the click position, then a new point is appended while
            // the count is below 50 and below the click limit.
            _last_cross.UpdatePosition(MousePosition);
            if (numOfPoints < MAX_POINTS)
                if (numOfPoints < DrawingClicksAmount)
                AddMeasurementPoint(MousePosition);
            base.OnDrawingClick(MousePosition, ClicksNumber, Zoom, out IsLastClick);
        }

        internal void AddMeasurementPoint(Point newMousePosition)
        {
            MeasurementPoint last = _last;
            MeasurementPoint newSplinePoint = new MeasurementPoint(newMousePosition, MCI.iImageManipulator);
            _Points.Add(newSplinePoint);
            CrossGraphic newCross = MCI.GDI.AddCross(_graphic_objects, newSplinePoint.RealPoint, StaticRepository.CrossSize
                                                                , Color.YellowGreen, Color.Orange, StaticRepository.LineWidth, GraphicPart.Point, numOfPoints - 1);
            _crosses.Add(newCross);
            // Controlled graphics stay disabled while drawing; Finish enables them again.
            foreach (BaseGraphicObject graph in _controlled_graphics)
                graph._control.Enabled = false;
        }

        public override void UpdateShapes(Point oldMousePosition, Point newMousePosition)
        {
            PointF shifts = CalculateShifts(oldMousePosition, newMousePosition);
            // Only the point chosen at the last mouse-down moves.
            _Points[selected_part_index].UpdatePoints(shifts.X, shifts.Y);
            UpdateLines(true);
            base.UpdateShapes(oldMousePosition, newMousePosition);
        }

        internal void UpdateLines (bool updateAll)
        {
            // The polyline is redrawn at most every 75 ms; setting last_draw_time to
            // DateTime.MinValue forces the next call through.
            if ((DateTime.Now - last_draw_time).TotalMilliseconds >= 75)
            {
                last_draw_time = DateTime.Now;
                UpdatePolyLine();
                if (!updateAll)
                {
                    return;
                }
                // Each pair of neighbouring points repositions both of its crosses, so inner
                // crosses are set twice; any null entry skips that pair.
                for (int i = 0; i < numOfPoints - 1; i++)
                {
                    MeasurementPoint mp1 = _Points[i];
                    CrossGraphic cross1 = _crosses[i];
                    MeasurementPoint mp2 =  _Points[i + 1];
                    CrossGraphic cross2 = _crosses[i + 1];
                    if (mp1 != null && mp2 != null && cross1 != null && cross2 != null)
                    {
                        cross1.UpdatePosition(mp1.RealPoint);
                        cross2.UpdatePosition(mp2.RealPoint);
                    }
                }
                MCI.GDI.Update();
            }
        }

        private void UpdatePolyLine()
        {
            _polyGraphic.UpdatePoints(_Points.Select(p => p.RealPoint).ToArray());
            MCI.GDI.Update();
        }

        internal void Finish()
        {
            // The clicks amount is fixed to the current count, so the drawing counts as complete
            // before end handling runs.
            _DrawingClicksAmount = numOfPoints;
            this.DrawingEndHandling((double)MCI.iImageManipulator.EffectiveZoom);
            // The trailing point that followed the mouse is dropped together with its cross and
            // the last stored point, so a spline holding five points after the last click keeps
            // four.
            RemoveLast();
            last_draw_time = DateTime.MinValue;
            UpdateLines(true);
            foreach (BaseGraphicObject graph in _controlled_graphics)
                graph._control.Enabled = true;
        }

        private void RemoveLast() {
            MCI.GDI.RemoveGraphicObject(_last_cross);
            _crosses.Remove(_last_cross);
            _Points.Remove(_last);
            _DBMeasurement.Points.RemoveAt(_DBMeasurement.Points.Count - 1);
        }

        protected override void MouseDownHandler(string senderDesc)
        {
            int index = -1;
            // The number after the last underscore selects the point, so a description ending in
            // "_3" gives 2. Without a number, TryParse leaves index at 0, which gives -1.
            int.TryParse(senderDesc.Split(new char[] { '_' }).Last(), out index);
            if (index >= 0)
                selected_part_index = index - 1; //because with labels there is a problem of incremental indexes in senderDesc
            else
                selected_part_index = -1;
            base.MouseDownHandler(senderDesc);
        }

        protected override void MouseDownHandler(GraphicPart graphicPart, int index)
        {
            this.selected_part_index = index;
            base.MouseDownHandler(graphicPart, index);
        }

        public override void Calculate(bool AddPoints, double Zoom, bool FromMouseUp)
        {
            BeforeSave(AddPoints, Zoom);
            if (FromMouseUp)
            {
                last_draw_time = DateTime.MinValue;
                UpdateLines(true);
            }
            if (!AddPoints)
            {
               // Every point is divided by ScaleDownFactor when written; the stored record needs
               // at least as many points as _Points.
               for ( int i = 0; i < numOfPoints; i++)
                {
                    _DBMeasurement.Points[i].X = _Points[i].OriginalPoint.X / MCI.iImageManipulator.ScaleDownFactor;
                    _DBMeasurement.Points[i].Y = _Points[i].OriginalPoint.Y / MCI.iImageManipulator.ScaleDownFactor;
                }
            }
        }
      

        public override void ResetScale(double Factor)
        {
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

        #region Zoom and Shift (for multiframe)
       
        public override void Zoom(double Zoom)
        {
            base.Zoom(Zoom);
            UpdateLines(true);
        }
        #endregion
    }
}
