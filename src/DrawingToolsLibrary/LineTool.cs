/*
 * Creates and tracks line measurements for the viewer. A mouse press starts a new LineMeasurement
 * and mouse moves drag its end point. Stored measurements and read-only graphic annotations are
 * rebuilt through the other LineMeasurement constructors. The line being drawn is the last entry
 * in _Measurements.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace DrawingToolsLibrary
{
    public class LineTool : UIToolBase, UIToolInterface
    {
        
        public LineTool(MeasurementCommonInfo MCI, DICOMViewerDAL.AnalysisFunction pAnalysisFunction)
            : base(MCI, pAnalysisFunction)
        {
            // Starts as an empty list typed as the measurement interface.
            _Measurements = new List<LineMeasurement>().OfType<UIMeasurementInterface>().ToList();
            
        }
        protected override void OnDrawingStart(Point MousePosition) 
        {
            LineMeasurement line = new LineMeasurement(MousePosition, this, MCI, myCurrentData);
            _Measurements.Add(line);
        }
        protected override void OnDrawing(Point newMousePosition)
        {
            LineMeasurement line = (LineMeasurement)_Measurements[_Measurements.Count - 1];
            PointF shifts = line.CalculateShifts(_mousePosition, newMousePosition);
            double shiftX = shifts.X;
            double shiftY = shifts.Y;
            // The end point moves by the shift between the last seen and the current mouse
            // position. Only the line and label are redrawn, since the end cross does not exist
            // yet.
            line.EndPoint.UpdatePoints(shiftX, shiftY);
            line.UpdateLines(false);
            _mousePosition = newMousePosition;
        }
        public override void Calculate()
        {
        }
        protected override void AddMeasurement(DICOMViewerDAL.Measurement mes)// Override to load Measurements from DB
        {
            LineMeasurement line = new LineMeasurement(mes, this, MCI, (double)CurrentZoom, myCurrentData);
            _Measurements.Add(line);
        }
        public override void AddReadOnly(DICOMViewerDAL.BasicAnnotation ann, string gspsPath, string filePath = "", string sopInstanceUID = "", int frameNum = -1)
        {
            // Other annotation types are ignored.
            if (ann is DICOMViewerDAL.GraphicObjectAnnotation)
            {
                base.AddReadOnly(ann, gspsPath, filePath, sopInstanceUID, frameNum);
                LineMeasurement line = new LineMeasurement((ann as DICOMViewerDAL.GraphicObjectAnnotation)._GraphicData, MCI, myCurrentData, this, gspsPath);
                _Measurements.Add(line);
            }
        }
    }
}
