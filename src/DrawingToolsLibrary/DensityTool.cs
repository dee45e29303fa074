/*
 * Creates DensityMeasurement objects for new clicks, stored measurements and saved graphic
 * annotations, and forwards the start of a move to the selected measurement.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DICOMViewerDAL;

namespace DrawingToolsLibrary
{
    public class DensityTool : UIToolBase, UIToolInterface
    {

        #region Constructor
        public DensityTool(MeasurementCommonInfo MCI, AnalysisFunction pAnalysisFunction) : base(MCI, pAnalysisFunction)
        {
            _Measurements = new List<DensityMeasurement>().OfType<UIMeasurementInterface>().ToList();
        }

        protected override void OnDrawingStart(Point MousePosition)
        {
            DensityMeasurement cur_Den = new DensityMeasurement(MousePosition, this, MCI, myCurrentData);
            _Measurements.Add(cur_Den);
        }
        #endregion

        #region Overrides

        public override void Calculate()
        {
            return;
        }
        protected override void OnMovingStart()
        {
            base.OnMovingStart();
            // After the base prepares the move, the selected measurement is notified as well.
            _selectedMes.OnMovingStart();
        }
        protected override void AddMeasurement(Measurement mes)
        {
            // Rebuilds a stored measurement at the current zoom.
            DensityMeasurement cur_Mes = new DensityMeasurement(mes, this, MCI, CurrentZoom, myCurrentData);
            _Measurements.Add(cur_Mes);
        }
        public override void AddReadOnly(BasicAnnotation ann, string gspsPath, string filePath = "", string sopInstanceUID = "", int frameNum = -1)
        {
            // Annotations that are not graphic objects are ignored without calling the base.
            if (!(ann is GraphicObjectAnnotation grAnn))
            {
                return;
            }
            base.AddReadOnly(ann, gspsPath, filePath, sopInstanceUID, frameNum);
            // Only the first graphic point is used.
            DensityMeasurement cur_ls = new DensityMeasurement(grAnn._GraphicData[0], MCI, myCurrentData, this, gspsPath);

            _Measurements.Add(cur_ls);

            return;
        }
        #endregion
    }
}
