/*
 * Sends Modality Performed Procedure Step messages for one procedure over DICOM networking. The
 * constructor copies patient and procedure data, then Create sends an N-CREATE with status IN
 * PROGRESS and stores the SOP Instance UID that the peer returns. Set later sends an N-SET to that
 * UID, with either COMPLETED or DISCONTINUED content. SendMPPS is the usual entry point: it runs
 * Create for IN_PROGRESS, and otherwise runs Set only after a UID has been stored. Instances
 * passed with a final state build up in _MPPSRelationshipModule, which only the COMPLETED request
 * reads.
 */
using rzdcxLib;
using System;
using System.Collections.Generic;
using System.Linq;

using System.IO;

namespace DICOMCommon
{
    ////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Class which performs MPPS operations.
    /// Performed Procedure Step Workflow SOP Class
    /// </summary>
    public class MPPS
    {
        public enum PPSState { IN_PROGRESS, COMPLETED, DICOUNTINUED };
        //-------------------------------------------------------------------------------------
        private DicomSecurity _DicomSecurity;
        /// <summary>
        /// Stays empty until MPPS_Create returns a UID. SendMPPS uses the empty value to skip
        /// N-SETs, and Set sends this UID as the target instance.
        /// </summary>
        private string _SOPInstanceUID;
        private NetConnectionInfo _NetConnectionInfo = null;
        private string _PatientName;
        private string _PatientID;
        private string _PatientSex;
        private string _PatientBirthdate;
        private string _PatientLocation;
        private string _Modality;
        private string _StudyUID;
        private string _AccessionNumber;
        private string _RequestedProcedureID;
        private string _RequestedProcedureDescription;
        private string _ScheduledProcedureStepID;
        private string _ScheduledProcedureStepDescription;
        private string _StationName;
        /// <summary>
        /// Passed as the InsertElement flag for the free-text values: names, descriptions and
        /// station name. Coded values always pass false.
        /// </summary>
        private bool _UseUnicode = false;
        /// <summary>
        /// True only after Create returned without throwing. The constructor resets it, and a
        /// failed Create sets it back to false.
        /// </summary>
        public bool IsValid { get; set; } = false;

        /// <summary>
        /// Collects series and instance references from SortInstances. Nothing in this class clears
        /// it, so repeated SendMPPS calls with instances add to the same set.
        /// </summary>
        MPPSRelationshipModule _MPPSRelationshipModule = new MPPSRelationshipModule();

        public MPPS(NetConnectionInfo ConnInfo, ProcedureInfo procInfo, DicomSecurity pDicomSecurity, bool inUseUnicode)
        {
            _UseUnicode = inUseUnicode;
            _DicomSecurity = pDicomSecurity;
            _NetConnectionInfo = ConnInfo;
            _PatientName = procInfo.PatientInfo.Patient_Name;
            _PatientID = procInfo.PatientInfo.Patient_ID;
            _PatientSex = procInfo.PatientInfo.PatientSex;
            _PatientBirthdate = procInfo.PatientInfo.PatientBirthDate;

            // An empty StudyInstanceUID gets a newly generated study UID. A null value is not
            // equal to string.Empty, so null passes through unchanged.
            _StudyUID = _StudyUID = procInfo.StudyInstanceUID != string.Empty ? procInfo.StudyInstanceUID : new DCXUID().CreateUID(UID_TYPE.UID_TYPE_STUDY);

            _Modality = procInfo.Modality;
            _AccessionNumber = procInfo.AccNo;
            _RequestedProcedureID = procInfo.RequestedProcedureID;
            _RequestedProcedureDescription = procInfo.RequestedProcedureDescription;
            _ScheduledProcedureStepID = procInfo.ScheduledProcedureStepID;
            _ScheduledProcedureStepDescription = procInfo.ScheduledProcedureStepDescription;

            _SOPInstanceUID = string.Empty;

            _StationName = procInfo.StationName;
            _PatientLocation = procInfo.PatientLocation;

            IsValid = false;
        }

        /// <summary>
        /// Inserts common values which are used by Modality PPS N-SET and Series Create or Set N-SETs
        /// 
        /// </summary>
        /// <param name="series_item"></param>
        public static void InsertCommonValuesForNSetSeries(DCXOBJ series_item)
        {
            // These fields are sent with empty values, apart from the fixed protocol name. The
            // static method is also used for the series item in the DISCONTINUED request.
            DCXFunctions.InsertElement(series_item, DICOM_TAGS_ENUM.PerformingPhysiciansName, false, ""); // Staff defined name may come from local site
            DCXFunctions.InsertElement(series_item, DICOM_TAGS_ENUM.ProtocolName, false, "MODALIZERPLUS"); // Scan protocol may be edited locally at the modality
            DCXFunctions.InsertElement(series_item, DICOM_TAGS_ENUM.OperatorsName, false, ""); // Staff defined name may come from local site
            DCXFunctions.InsertElement(series_item, DICOM_TAGS_ENUM.SeriesDescription, false, ""); // Text determined locally at site
            DCXFunctions.InsertElement(series_item, DICOM_TAGS_ENUM.RetrieveAETitle, false, ""); // Retrieve AE determined by site
        }

        public static void InsertCommonValuesForNSetPPS(DCXOBJ output)
        {
            // End date and time both take the moment of the call, so the step ends when the N-SET
            // is built. The code sequences are sent empty.
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.PerformedProcedureStepEndDate, DateTime.Now); // Date may be of current time or specific time
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.PerformedProcedureStepEndTime, DateTime.Now); // Time of current instance to the minute
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.PerformedProcedureTypeDescription, false, ""); // Additional text for nth PPS for the same procedure or user entered text can appear here
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.ProcedureCodeSequence, false, ""); // Site defined procedure names
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.PerformedProtocolCodeSequence, false, ""); // Site defined procedures which will be executed

        }

        //---------------------------------------------------------------------------------
        /// <summary>
        /// Simplest case of operation, advised for first definition of the interface.
        /// </summary>
        public void SendMPPS(PPSState ToSend, List<BaseMedia> instances)
        {
            // IN_PROGRESS always triggers a new N-CREATE and ignores the instances.
            if (ToSend == PPSState.IN_PROGRESS)
            {
                Create();
                return;
            }

            // An empty UID means Create never succeeded, so COMPLETED or DISCONTINUED requests are
            // dropped without any message.
            if (_SOPInstanceUID != string.Empty)
            {
                // Instances are registered even when the final state is DISCONTINUED, but only
                // BuildNSetCOMPLETEDObject sends them.
                if (instances != null)
                    SortInstances(instances);
                Set(ToSend);
            }
        }

        private void SortInstances(List<BaseMedia> instances)
        {
            foreach (BaseMedia item in instances)
            {
                RelationshipSeries seriesItem = _MPPSRelationshipModule.AddInstance(item.SeriesInstanceUID, item.SOPInstanceUID, item.SOPClassUID);
                // A null series result skips the tag assignment. Video items go under
                // ReferencedImageSequence, and every other media type goes under
                // ReferencedNonImageCompositeSOPInstanceSequence.
                if (seriesItem != null)
                    seriesItem.MySequenceTag = (item.Type == MediaTypes.Video) ? DICOM_TAGS_ENUM.ReferencedImageSequence : DICOM_TAGS_ENUM.ReferencedNonImageCompositeSOPInstanceSequence;
            }
        }

        public void Cancel()
        {
            // Unlike SendMPPS, this goes straight to Set and does not check _SOPInstanceUID, so it
            // should follow a successful Create.
            Set(PPSState.DICOUNTINUED);
        }
        /// <summary>
        /// Creates a MPPS IN PROGRESS object and keeps the SOP Instance UID returned for it.
        /// </summary>
        public void Create()
        {
            // Each call gets its own DCXAPP logging session, which writes to a fixed file under
            // GlobalObjects.PathToLogs.
            DCXAPP dcxlib = new DCXAPP();
            string loggerFilePath = System.IO.Path.Combine(GlobalObjects.PathToLogs, @"LastMPPSCreate.log");
            dcxlib.LogLevel = GlobalObjects.LogLevel;
            dcxlib.StartLogging(loggerFilePath);
            try
            {
                dcxlib.ConnectionTimeout = _NetConnectionInfo.Timeout;
                DCXOBJ pRequestObject = BuildNCreateObject();

                DCXREQ myRequest = new DCXREQ();

                if (_NetConnectionInfo.UseTLS)
                {
                    // With TLS on, the client security context is built for the called AE, host
                    // and port before the association opens.
                    myRequest.SecurityContext = _DicomSecurity.GetClientSecurityContext(SecurityType.MWLClient, _NetConnectionInfo.CalledETitle, _NetConnectionInfo.Host, _NetConnectionInfo.Port.ToString());
                }
                // The returned UID becomes the N-SET target. If this call throws, the catch leaves
                // _SOPInstanceUID unchanged and IsValid false.
                _SOPInstanceUID = myRequest.MPPS_Create(_NetConnectionInfo.CallingAETitle, _NetConnectionInfo.CalledETitle, _NetConnectionInfo.Host, _NetConnectionInfo.Port, pRequestObject);
                IsValid = true;

            }
            catch (Exception)
            {
                IsValid = false;
            }
            finally
            {
                // The finally block runs on success and on failure, so the log is always flushed
                // and closed.
                dcxlib.FlushLog();
                dcxlib.StopLogging();
            }
        }

        /// <summary>
        /// Marks a MPPS with a status I.E. COMPLETED or DISCONTINUED.
        /// </summary>
        /// <param name="ToSend">The state to send.</param>
        public void Set(PPSState ToSend)
        {
            // Set has no try/catch, so connection or N-SET errors reach the caller, and
            // StopLogging is not reached in that case.
            DCXAPP dcxlib = new DCXAPP();
            string loggerFilePath = System.IO.Path.Combine(GlobalObjects.PathToLogs, @"LastMPPSCreate.log");
            dcxlib.LogLevel = GlobalObjects.LogLevel;
            dcxlib.StartLogging(loggerFilePath);
            dcxlib.ConnectionTimeout = _NetConnectionInfo.Timeout;

            // Only COMPLETED picks the completed builder. Any other state, including IN_PROGRESS
            // passed directly, sends the DISCONTINUED content.
            DCXOBJ pRequestObject = (ToSend == PPSState.COMPLETED) ? BuildNSetCOMPLETEDObject() : BuildNSetDISCONTINUEDObject();

            DCXREQ myRequest = new DCXREQ();

            if (_NetConnectionInfo.UseTLS)
            {
                myRequest.SecurityContext = _DicomSecurity.GetClientSecurityContext(SecurityType.MWLClient, _NetConnectionInfo.CalledETitle, _NetConnectionInfo.Host, _NetConnectionInfo.Port.ToString());
            }
            myRequest.MPPS_Set(_NetConnectionInfo.CallingAETitle, _NetConnectionInfo.CalledETitle, _NetConnectionInfo.Host, _NetConnectionInfo.Port, pRequestObject, _SOPInstanceUID);
        }
        //---------------------------------------------------------------------------------
        private DCXOBJ BuildNCreateObject()
        {
            // The study-level attributes go into output, which becomes the only item of
            // ScheduledStepAttributesSequence inside the returned object ppsStep1.
            DCXOBJ output = new rzdcxLib.DCXOBJ();
            DCXELM dcxelm = new rzdcxLib.DCXELM();
            DCXUID dxcuid = new rzdcxLib.DCXUID();


            // Study Add Element
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.studyInstanceUID, false, _StudyUID);
            // Study Add Element
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.ReferencedStudySequence, false, "");
            //Study Add Element
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.AccessionNumber, false, _AccessionNumber);
            //Study Add Element
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.RequestedProcedureID, false, _RequestedProcedureID);
            
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.RequestedProcedureDescription, _UseUnicode, _RequestedProcedureDescription);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.ScheduledProcedureStepID, false, _ScheduledProcedureStepID);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.ScheduledProcedureStepDescription, _UseUnicode, _ScheduledProcedureStepDescription);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.ScheduledProtocolCodeSequence, false,"");

            // study DCM_ScheduledStepAttributesSequence
            DCXOBJIterator iter = new DCXOBJIterator();
            iter.Insert(output);
            dcxelm.Init((int)DICOM_TAGS_ENUM.ScheduledStepAttributesSequence);
            dcxelm.Value = iter;

            DCXOBJ ppsStep1 = new DCXOBJ();
            ppsStep1.insertElement(dcxelm);


            // Step Add Elements 
            DCXFunctions.InsertElement(ppsStep1, DICOM_TAGS_ENUM.PatientsName, _UseUnicode, _PatientName);
            DCXFunctions.InsertElement(ppsStep1, DICOM_TAGS_ENUM.patientID, _UseUnicode, _PatientID);
            DCXFunctions.InsertElement(ppsStep1, DICOM_TAGS_ENUM.PatientsBirthDate, false, _PatientBirthdate);
            DCXFunctions.InsertElement(ppsStep1, DICOM_TAGS_ENUM.PatientsSex, false, _PatientSex);
            DCXFunctions.InsertElement(ppsStep1, DICOM_TAGS_ENUM.ReferencedPatientSequence, false, "");
            // The step ID is formatted from the local time of the call, so each Create produces a
            // time-based ID.
            DCXFunctions.InsertElement(ppsStep1, DICOM_TAGS_ENUM.PerformedProcedureStepID, false, DateTime.Now.ToString("yyyyMMddhhmmssttt"));
            DCXFunctions.InsertElement(ppsStep1, DICOM_TAGS_ENUM.PerformedStationAETitle, false, _NetConnectionInfo.CallingAETitle);
            DCXFunctions.InsertElement(ppsStep1, DICOM_TAGS_ENUM.PerformedStationName, _UseUnicode, _StationName);
            DCXFunctions.InsertElement(ppsStep1, DICOM_TAGS_ENUM.PerformedLocation, false, "");
            // The status is fixed to IN PROGRESS here. The end date and time stay empty until an
            // N-SET fills them.
            DCXFunctions.InsertElement(ppsStep1, DICOM_TAGS_ENUM.PerformedProcedureStepStatus, false, "IN PROGRESS");
            DCXFunctions.InsertElement(ppsStep1, DICOM_TAGS_ENUM.PerformedProcedureStepDescription, false, "");
            DCXFunctions.InsertElement(ppsStep1, DICOM_TAGS_ENUM.PerformedProcedureStepStartDate, DateTime.Now);
            DCXFunctions.InsertElement(ppsStep1, DICOM_TAGS_ENUM.PerformedProcedureStepStartTime, DateTime.Now);
            DCXFunctions.InsertElement(ppsStep1, DICOM_TAGS_ENUM.PerformedProcedureTypeDescription, false, "");
            DCXFunctions.InsertElement(ppsStep1, DICOM_TAGS_ENUM.ProcedureCodeSequence, false, "");
            DCXFunctions.InsertElement(ppsStep1, DICOM_TAGS_ENUM.PerformedProcedureStepEndDate, false, "");
            DCXFunctions.InsertElement(ppsStep1, DICOM_TAGS_ENUM.PerformedProcedureStepEndTime, false, "");
            DCXFunctions.InsertElement(ppsStep1, DICOM_TAGS_ENUM.Modality, false, _Modality);
            DCXFunctions.InsertElement(ppsStep1, DICOM_TAGS_ENUM.StudyID, false, "");
            DCXFunctions.InsertElement(ppsStep1, DICOM_TAGS_ENUM.PerformedProtocolCodeSequence, false, "");
            // PerformedSeriesSequence starts empty. Series are supplied later in the N-SET.
            DCXFunctions.InsertElement(ppsStep1, DICOM_TAGS_ENUM.PerformedSeriesSequence, false, "");

            return ppsStep1;
        }


        //----------------------------------------------------------------------
        private DCXOBJ BuildNSetCOMPLETEDObject()
        {
            DCXOBJ output = new rzdcxLib.DCXOBJ();

            // The scheduled step description is reused as the performed step description.
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.PerformedProcedureStepDescription, _UseUnicode, _ScheduledProcedureStepDescription);
            // Apart from the description, all content in the COMPLETED request comes from ToDICOM,
            // built from the instances gathered by SortInstances.
            _MPPSRelationshipModule.ToDICOM(output);

            return output;
        }
        private DCXOBJ BuildNSetDISCONTINUEDObject()
        {
            DCXOBJ output = new rzdcxLib.DCXOBJ();
            DCXELM dcxelm = new rzdcxLib.DCXELM();

            // The status is set explicitly, and InsertCommonValuesForNSetPPS then adds the end
            // date and time.
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.PerformedProcedureStepStatus, false, "DISCONTINUED");
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.PerformedProcedureStepDescription, _UseUnicode, _ScheduledProcedureStepDescription);
            InsertCommonValuesForNSetPPS(output);

            DCXOBJIterator iter = new DCXOBJIterator();

            // Step Add DCM_PerformedSeriesSequence

            DCXOBJ series1 = new DCXOBJ();
            // Exactly one performed series is reported, with a newly generated series UID. It does
            // not reference any gathered instances.
            DCXFunctions.InsertElement(series1, DICOM_TAGS_ENUM.seriesInstanceUID, false, new DCXUID().CreateUID(UID_TYPE.UID_TYPE_SERIES));
            InsertCommonValuesForNSetSeries(series1);
            iter.Insert(series1);

            dcxelm.Init((int)DICOM_TAGS_ENUM.PerformedSeriesSequence);
            dcxelm.Value = iter;
            output.insertElement(dcxelm);

            return output;
        }
      
    }
}
