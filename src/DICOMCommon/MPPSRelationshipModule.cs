/*
 * Specializes the relationship module for an MPPS completion message. The base module is built
 * around the Performed Series Sequence tag. Each series item is an MPPSSeries, which adds the
 * shared N-SET series values. The module level adds a COMPLETED step status and the shared N-SET
 * procedure values.
 */
using rzdcxLib;

namespace DICOMCommon
{
    public class MPPSRelationshipModule : RelationshipModule
    {
        public MPPSRelationshipModule() : base(DICOM_TAGS_ENUM.PerformedSeriesSequence) { }

        // virtual methods
        override protected RelationshipSeries GetNewSeries(string pSeriesInstanceUID)
        {
            return new MPPSSeries(pSeriesInstanceUID);
        }

        override protected RelationshipSeries GetNewSeries(DCXOBJ obj)
        {
            return null;
        }
        override protected void InsertAdditionalModuleLevelTags(DCXOBJ output)
        {
            DCXFunctions.InsertElement(output, rzdcxLib.DICOM_TAGS_ENUM.PerformedProcedureStepStatus, false, "COMPLETED");
            MPPS.InsertCommonValuesForNSetPPS(output);
        }
    }

    public class MPPSSeries : RelationshipSeries
    {
        public MPPSSeries(string pSeriesInstanceUID) : base(pSeriesInstanceUID){}

        protected override void InsertAdditionalSeriesLevelTags(DCXOBJ series_item)
        {
            MPPS.InsertCommonValuesForNSetSeries(series_item);
        }
    }
}
