/*
 * Pairs a calculated value with the measurement spec it belongs to.
 */
namespace DICOMViewerDAL
{
    public class CalculationResult
    {
        public double Value;
        public DBMeasurementSpec spec;
    }
   
}
