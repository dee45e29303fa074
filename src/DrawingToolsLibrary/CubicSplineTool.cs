/*
 * Creates and drives CubicSplineMeasurement objects: a drawing start builds one at the mouse, each
 * drag moves its trailing point, Finish ends the newest spline, and saved graphic annotations
 * become read-only splines.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DICOMViewerDAL;

namespace DrawingToolsLibrary
{
    public class CubicSplineTool : UIToolBase
    {
        public CubicSplineTool(MeasurementCommonInfo pMCI, AnalysisFunction iAnalysisFunction) : base(pMCI, iAnalysisFunction)
        {
            _Measurements = new List<CubicSplineMeasurement>().OfType<UIMeasurementInterface>().ToList();
        }
        protected override void OnDrawingStart(Point MousePosition)
        {

            CubicSplineMeasurement cur_l = new CubicSplineMeasurement(MousePosition, this, MCI, myCurrentData);
            _Measurements.Add(cur_l);
            base.OnDrawingStart(MousePosition);
        }
        protected override void OnDrawing(Point newMousePosition)
        {
            // Drag always acts on the newest measurement, moving its trailing point by the mouse
            // delta and redrawing only the curve.
            CubicSplineMeasurement cur_l = _Measurements[_Measurements.Count - 1] as CubicSplineMeasurement;
            var mouse_shifts = cur_l.CalculateShifts(_mousePosition, newMousePosition);
            var ShiftX = mouse_shifts.X;
            var ShiftY = mouse_shifts.Y;
            cur_l._last.UpdatePoints(ShiftX, ShiftY);
            cur_l.UpdateLines(false);

            // Stored so the next move is measured from this position.
            _mousePosition = newMousePosition;
            base.OnDrawing(newMousePosition);
        }
        public void Finish()
        {
            // Marks drawing as complete before the newest spline drops its trailing point and
            // re-enables its controls.
            IsLastClick = true;

            CubicSplineMeasurement cur_cs = (CubicSplineMeasurement)_Measurements[_Measurements.Count - 1];
            cur_cs.Finish();
        }

        public override void AddReadOnly(BasicAnnotation ann, string gspsPath, string filePath = "", string sopInstanceUID = "", int frameNum = -1)
        {
            // Other annotation types are ignored; every graphic point becomes a spline point, in
            // order.
            if (ann is GraphicObjectAnnotation grAnn)
            {
                base.AddReadOnly(ann, gspsPath, filePath, sopInstanceUID, frameNum);
                CubicSplineMeasurement cur_ls = new CubicSplineMeasurement(grAnn._GraphicData, MCI, myCurrentData, this, gspsPath);

                _Measurements.Add(cur_ls);
            }
            return;
        }
    }
}
