using System.Drawing;
#pragma warning disable CA1416
namespace DICOMViewerDAL
{
    public class OpticalDensityCalculation : DensityCalculation, ICalculation
    {
        public OpticalDensityCalculation()
        {
            MyType = CalculationType.OpticalDensity;
        }
        /// <summary>
        /// Returns true if the calculation is available
        /// </summary>
        public override bool IsAvailable 
        {
            get
            {
                // Always false, so LoadCurrentDICOMObject never fills the buffers for this
                // measure.
                return false;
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
            // The rescaled value is divided by 1000, so 1500 after slope and intercept gives an
            // optical density of 1.5.
            return (data * Source.RescaleSlopeValue + Source.RescaleInterceptValue)/1000;
        }
    }
}
