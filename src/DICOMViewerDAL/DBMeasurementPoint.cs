/*
 * Holds one X/Y coordinate of a measurement. ID and MeasurementID start at -1 and keep that value
 * until other code assigns them.
 */
namespace DICOMViewerDAL
{
    public class DBMeasurementPoint
    {
        private long _ID = -1;
        public long ID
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

        private double _X;
        public double X
        {
            get { return _X; }
            set { _X = value; }
        }

        private double _Y;
        public double Y
        {
            get { return _Y; }
            set { _Y = value; }
        }

        public DBMeasurementPoint(double x, double y)
        {
            _X = x;
            _Y = y;
            // ID is set through its property to the same -1 as the field default, so a newly built
            // point always carries that marker.
            ID = -1;
        }
    }
}
