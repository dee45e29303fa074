using System.Drawing;
#pragma warning disable CA1416
namespace DICOMViewerDAL
{
    public class HounsfieldDensityCalculation : DensityCalculation, ICalculation
    {
        public HounsfieldDensityCalculation()
        {
            MyType = CalculationType.HounsfieldDensity;
        }
        /// <summary>
        /// Returns true if the calculation is available
        /// </summary>
        public override bool IsAvailable 
        {
            get
            {
                if (Source.IsJPEG) return false;
                // Both rescale factors and a CT source are required, and an empty Rescale Type is
                // taken as HU. JPEG sources are never offered.
                return Source.RescaleIntercept != "" && Source.RescaleSlope!="" && Source.IsCT && (Source.RescaleType=="" || Source.RescaleType == "HU");
            }
        }
        /// <summary>
        /// Returns density value at a given single image point according to the density calculation's type
        /// </summary>
        /// <param name="imagePoint"></param>
        /// <returns></returns>
        public override double Calculate(PointF imagePoint)
        {
            double data = GetPixelData(imagePoint);
            // HU = stored * slope + intercept. For example, stored 1024 with slope 1 and intercept
            // -1024 gives 0.
            return data * Source.RescaleSlopeValue + Source.RescaleInterceptValue;
        }
    }
}
