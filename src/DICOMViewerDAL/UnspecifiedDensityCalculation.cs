using System;
using System.Drawing;
#pragma warning disable CA1416
namespace DICOMViewerDAL
{
    public class UnspecifiedDensityCalculation : DensityCalculation, ICalculation
    {
        public UnspecifiedDensityCalculation()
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
                // Always false, so the file is never loaded for this measure.
                return false;
            }
        }
        /// <summary>
        /// Returns random optical density value at a given single image point according to the density calculation's type
        /// </summary>
        /// <param name="imagePoint"></param>
        /// <returns></returns>
        public override double Calculate(PointF imagePoint)
        {
            // Ignores the point and the pixel data and returns a value from 0.00 to 1.00 rounded
            // to two places, e.g. 0.37.
            return Math.Round(_random.NextDouble(),2);
        }
    }
}
