/*
 * Creates and drives CircleMeasurement objects: a drawing start builds one at the mouse, each drag
 * moves its outer point by the mouse delta, and saved graphic annotations are rebuilt as read-only
 * circles.
 */
using System.Collections.Generic;
using System.Drawing;
using DICOMViewerDAL;
using System.Linq;

namespace DrawingToolsLibrary
{
    public class CircleTool : UIToolBase, UIToolInterface
    {
        #region Constructor

        public CircleTool(MeasurementCommonInfo pMCI, AnalysisFunction iAnalysisFunction) : base(pMCI, iAnalysisFunction)
        {
            // Starts as an empty measurement list typed to the shared measurement interface.
            _Measurements = new List<CircleMeasurement>().OfType<UIMeasurementInterface>().ToList();
        }
        #endregion
        #region Public Functions

        protected override void OnDrawingStart(Point MousePosition)
        {
            CircleMeasurement cur_ls = new CircleMeasurement(MousePosition, this, MCI, myCurrentData);
            // Remembered so OnDrawing can compute the shift between successive mouse positions.
            _mousePosition = MousePosition;
            _Measurements.Add(cur_ls);
        }
        protected override void OnDrawing(Point newMousePosition)
        {
            // Drawing always acts on the newest measurement in the list.
            CircleMeasurement cur_ln = _Measurements[_Measurements.Count - 1] as CircleMeasurement;
            var mouse_shifts = cur_ln.CalculateShifts(_mousePosition, newMousePosition);
            var ShiftX = mouse_shifts.X;
            var ShiftY = mouse_shifts.Y;
            // Only the outer point follows the mouse while drawing, and UpdateLines(false) redraws
            // the oval without labels or crosses.
            cur_ln.Outer.UpdatePoints(ShiftX, ShiftY);
            cur_ln.UpdateLines(false);

            _mousePosition = newMousePosition;
        }
        public override void Calculate()
        {
            return;
        }
        public override void AddReadOnly(BasicAnnotation ann, string gspsPath, string filePath = "", string sopInstanceUID = "", int frameNum = -1)
        {
            // Annotations that are not graphic objects are ignored without calling the base.
            if (!(ann is GraphicObjectAnnotation grAnn))
            {
                return;
            }
            base.AddReadOnly(ann, gspsPath, filePath, sopInstanceUID, frameNum);
            CircleMeasurement cur_ls = new CircleMeasurement(grAnn._GraphicData, MCI, myCurrentData, this, gspsPath);

            _Measurements.Add(cur_ls);

            return;
        }
        #endregion
    }
}
