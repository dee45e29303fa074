/*
 * Groups a tool enum ID with the measurement specs it provides. Neither constructor assigns
 * PointsNum or Name, so they stay -1 and empty unless set through their properties.
 */
using System.Collections.Generic;

namespace DICOMViewerDAL
{
    public class DBMeasurementTool
    {
        private MeasurementTools _ID;
        public MeasurementTools ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private int _PointsNum = -1;
        public int PointsNum
        {
            get { return _PointsNum; }
            set { _PointsNum = value; }
        }

        private string _Name = "";
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private List<DBMeasurementSpec> _Specs;
        public List<DBMeasurementSpec> Specs
        {
            get { return _Specs; }
            set { _Specs = value; }
        }

        public DBMeasurementTool(MeasurementTools ToolId, DBMeasurementSpec spec)
        {
            _ID = ToolId;
            // Each constructor creates its own list, so Specs is non-null after construction. A
            // null spec is still added, as a null entry.
            _Specs = new List<DBMeasurementSpec>();
            _Specs.Add(spec);
        }

        public DBMeasurementTool(MeasurementTools ToolId, List<DBMeasurementSpec> specs)
        {
            _ID = ToolId;
            // The specs are copied into a new list, so later changes to the caller's list do not
            // reach this tool, although the spec objects themselves are shared. A null list makes
            // AddRange throw.
            _Specs = new List<DBMeasurementSpec>();
            _Specs.AddRange(specs);
        }
    }
}
