/*
 * Maps a CalculationType value to a newly constructed ICalculation implementation, so callers can
 * choose a measurement algorithm by enum without naming concrete classes. Each call builds a fresh
 * object, and no state is kept between calls.
 */
namespace DICOMViewerDAL
{
    public static class CalculatorFactory
    {
        #region functions

        /// <summary>
        /// Returns null for any CalculationType value that has no case below, so a caller must
        /// check the result before using it.
        /// </summary>
        public static ICalculation CreateCalculator(CalculationType cType)
        {
            // Starting at null is what makes an unmatched value fall out of the switch and come
            // back as null.
            ICalculation aCalculator = null;
            switch (cType)
            {
                case CalculationType.CalibratedDistance:
                    aCalculator = new CalibratedDistanceCalculation();
                    break;
                case CalculationType.US2DDistance:
                    aCalculator = new US2DDistanceCalculation();
                    break;
                case CalculationType.NonCalibratedDistance:
                    aCalculator = new NonCalibratedDistanceCalculation();
                    break;
                case CalculationType.HounsfieldDensity:
                    aCalculator = new HounsfieldDensityCalculation();
                    break;
                case CalculationType.OpticalDensity:
                    aCalculator = new OpticalDensityCalculation();
                    break;
                case CalculationType.UnspecifiedDensity:
                    aCalculator = new UnspecifiedDensityCalculation();
                    break;
                case CalculationType.Angle:
                    aCalculator = new AngleCalculation();
                    break;
                // TextRect is served by RectangleCalculation, the one case whose class name does
                // not mirror the enum member.
                case CalculationType.TextRect:
                    aCalculator = new RectangleCalculation();
                    break;
                case CalculationType.CalibratedEllipse:
                    aCalculator = new CalibratedEllipseCalculation();
                    break;
                case CalculationType.NonCalibratedEllipse:
                    aCalculator = new NonCalibratedEllipseCalculation();
                    break;
                case CalculationType.CalibratedCircle:
                    aCalculator = new CalibratedCircleCalculation();
                    break;
                case CalculationType.NonCalibratedCircle:
                    aCalculator = new NonCalibratedCircleCalculation();
                    break;
            }
            return aCalculator;
        }

        #endregion functions
    }
}
