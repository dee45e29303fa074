/*
 * Stores one numeric result of a measurement, keyed by a spec ID. ID and MeasurementID stay -1
 * until code outside the constructor sets them.
 */
namespace DICOMViewerDAL
{
    public class DBMeasurementValue
    {
        private int _ID = -1;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private int _MeasurementID = -1;
        public int MeasurementID
        {
            get { return _MeasurementID; }
            set { _MeasurementID = value; }
        }

        private int _MeasurementSpecID = -1;
        public int MeasurementSpecID
        {
            get { return _MeasurementSpecID; }
            set { _MeasurementSpecID = value; }
        }

        private double _Value;
        public double Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public DBMeasurementValue(int SpecID, double value)
        {
            // Goes through the property and sets the same -1 as the field default.
            ID = -1;
            _MeasurementSpecID = SpecID;
            _Value = value;
        }
    }
}
