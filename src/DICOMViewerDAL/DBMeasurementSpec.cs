/*
 * Describes one measurement specification: a spec enum ID, the tool enum it belongs to, a display
 * name and a units string. It is either built from IDs and units or copied field by field from
 * another spec.
 */
namespace DICOMViewerDAL
{
    public class DBMeasurementSpec
    {
        private MeasurementSpecs _MeasurementSpecID;
        public MeasurementSpecs MeasurementSpecID
        {
            get { return _MeasurementSpecID; }
            set { _MeasurementSpecID = value; }
        }

        private MeasurementTools _MeasurementToolID;
        public MeasurementTools MeasurementToolID
        {
            get { return _MeasurementToolID; }
            set { _MeasurementToolID = value; }
        }

        private string _Name = "";
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Units = "";
        public string Units
        {
            get { return _Units; }
            set { _Units = value; }
        }

        /// <summary>
        /// All four values are copied. Reassigning Name or Units on the copy leaves the source
        /// unchanged, and a null source throws NullReferenceException.
        /// </summary>
        public DBMeasurementSpec(DBMeasurementSpec fromDBMeasurementSpec)
        {
            _MeasurementSpecID = fromDBMeasurementSpec.MeasurementSpecID;
            _MeasurementToolID = fromDBMeasurementSpec._MeasurementToolID;
            _Name = fromDBMeasurementSpec.Name;
            _Units = fromDBMeasurementSpec.Units;
        }

        public DBMeasurementSpec(MeasurementSpecs id, MeasurementTools toolId, string pUnits)
        {
            _MeasurementSpecID = id;
            _MeasurementToolID = toolId;
            // The name is derived from the tool's enum text plus a suffix, so a tool whose
            // ToString gives "T" yields "T tool". Callers cannot pass their own name here.
            _Name = toolId.ToString() + " tool";
            _Units = pUnits;
        }
    }
}
