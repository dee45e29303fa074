/*
 * Tool that creates ellipse measurements. A press starts a new measurement at the mouse. Each move
 * while drawing drags its left endpoint, keeping the minor axis at half the major axis. Read-only
 * ellipses are built from stored annotation graphic data.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DICOMViewerDAL;

namespace DrawingToolsLibrary
{
    public class EllipseTool : UIToolBase, UIToolInterface
    {
        public EllipseTool(MeasurementCommonInfo pMCI, AnalysisFunction iAnalysisFunction) : base(pMCI, iAnalysisFunction)
        {
            // Starts as an empty list typed to the measurement interface.
            _Measurements = (new List<EllipseMeasurement>()).OfType<UIMeasurementInterface>().ToList();
        }

        protected override void OnDrawingStart(Point MousePosition)
        {
            EllipseMeasurement measurement = new EllipseMeasurement(MousePosition,this, MCI, myCurrentData);
            _mousePosition = MousePosition;
            _Measurements.Add(measurement);
        }

        protected override void OnDrawing(Point newMousePosition)
        {
            // Always edits the most recently added measurement, which is the one created in
            // OnDrawingStart.
            var measurement = _Measurements[_Measurements.Count - 1] as EllipseMeasurement;
            PointF shifts = measurement.CalculateShifts(_mousePosition, newMousePosition);
            double shiftX = shifts.X;
            double shiftY = shifts.Y;
            // The right endpoint stays at the starting click, so the major axis runs from there to
            // the cursor.
            measurement.UpdateSinglePoint(newMousePosition, SelectedOvalPart.Left, true);
            // Only the oval is refreshed, because the side crosses do not exist until the second
            // click.
            measurement.UpdateLines(false);
            _mousePosition = newMousePosition;
        }

        public override void Calculate()
        {

        }

        public override void AddReadOnly(BasicAnnotation ann, string gspsPath, string filePath = "", string sopInstanceUID = "", int frameNum = -1)
        {
            // Any other annotation type is ignored.
            if (ann is GraphicObjectAnnotation)
            {
                base.AddReadOnly(ann, gspsPath, filePath, sopInstanceUID, frameNum);
                EllipseMeasurement el = new EllipseMeasurement((ann as GraphicObjectAnnotation)._GraphicData, MCI, myCurrentData, this, gspsPath);
                _Measurements.Add(el);
            }
        }
    }
}
