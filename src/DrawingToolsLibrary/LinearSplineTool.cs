/*
 * Creates linear spline measurements on a mouse press and drags the newest one's trailing point as
 * the mouse moves. On Finish it marks the last click and lets the measurement drop its trailing
 * point. Read-only graphic annotations are rebuilt from their point data. The spline being drawn
 * is the last entry in _Measurements.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace DrawingToolsLibrary
{
    public class LinearSplineTool:UIToolBase
    {
        
        public LinearSplineTool(MeasurementCommonInfo pMCI,  DICOMViewerDAL.AnalysisFunction iAnalysisFunction):base(pMCI, iAnalysisFunction)
        {
            _Measurements = new List<LinearSplineMeasurement>().OfType<UIMeasurementInterface>().ToList();
        }
        protected override void OnDrawingStart(Point MousePosition)
        {
            LinearSplineMeasurement linearSpline = new LinearSplineMeasurement(MousePosition, this, MCI, myCurrentData);
            _Measurements.Add(linearSpline);
            base.OnDrawingStart(MousePosition);

        }
        protected override void OnDrawing(Point newMousePosition)
        {
            // _mousePosition holds the previous mouse position; the shift from it to the new
            // position moves the trailing point, and only the polyline is redrawn.
            LinearSplineMeasurement mes = (LinearSplineMeasurement)_Measurements[_Measurements.Count - 1];
            PointF shifts = mes.CalculateShifts(_mousePosition, newMousePosition);
            mes._last.UpdatePoints(shifts.X, shifts.Y);
            mes.UpdateLines(false);
            _mousePosition = newMousePosition;
            base.OnDrawing(newMousePosition);
        }
        public void Finish() 
        {
            this.IsLastClick = true;
            LinearSplineMeasurement mes = (LinearSplineMeasurement)_Measurements[_Measurements.Count - 1];
            mes.Finish();
        }
        public override void AddReadOnly(DICOMViewerDAL.BasicAnnotation ann, string gspsPath, string filePath = "", string sopInstanceUID = "", int frameNum = -1)
        {
            // Other annotation types are ignored.
            if (ann is DICOMViewerDAL.GraphicObjectAnnotation)
            {
                 base.AddReadOnly(ann, gspsPath, filePath, sopInstanceUID, frameNum);
                LinearSplineMeasurement linearSplineMeasurement = new LinearSplineMeasurement((ann as DICOMViewerDAL.GraphicObjectAnnotation)._GraphicData, MCI, myCurrentData, this, gspsPath);
                _Measurements.Add(linearSplineMeasurement);
            }
           
        }
    }
}
