/*
 * Holds the patient and study attributes of one procedure and writes them into a DICOM object.
 * ProcedureInfo owns a PatientInfo, and its ToDICOM writes the patient elements first, then the
 * current patient location, then the study elements, through DICOMFileWriter and DCXFunctions.
 * Text fields start as empty strings, so unset text properties read as "" rather than null. A new
 * ProcedureInfo also gets a fresh study instance UID, the current date and time, and fixed
 * defaults for modality, study ID, description and series number.
 */
using System;

namespace DICOMCommon
{
    /// <summary>
    /// Patient attributes as they are written to DICOM; OutputPath and Converted are plain values
    /// for callers and play no part in the methods below.
    /// </summary>
    public class PatientInfo:IDicomizable
    {
        private string _PatientName;
        private string _PatientID;
        private string _PatientSex;
        private string _PatientBirthDate;
        public string OutputPath { get; set; }
        public bool Converted { get; set; }

        public string Patient_Name
        {
            get { return _PatientName; }
            set { _PatientName = value; }

        }
        public string Patient_ID
        {
            get { return _PatientID; }
            set { _PatientID = value; }

        }

        public string PatientSex
        {
            get { return _PatientSex; }
            set { _PatientSex = value; }
        }

        public string PatientBirthDate
        {
            get { return _PatientBirthDate; }
            set { _PatientBirthDate = value; }
        }
        /// <summary>
        /// All four patient attributes start as "", so the display methods and ToDICOM see null
        /// only if a caller assigns one.
        /// </summary>
        public PatientInfo()
        {
            _PatientName = string.Empty;
            _PatientID = string.Empty;
            _PatientSex = string.Empty;
            _PatientBirthDate = string.Empty;
        }

        /// <summary>
        /// An ID of "&lt;null&gt;" is shown blank: name DOE^JANE with ID "&lt;null&gt;" gives " |
        /// Patient name: DOE^JANE, ID: ". The name gets no such check and is shown as stored.
        /// </summary>
        public string GetValueForCaption()
        {
                return " | Patient name: " + _PatientName + ", ID: " + (_PatientID == "<null>" ? string.Empty : _PatientID);
        }

        /// <summary>
        /// Same "&lt;null&gt;" rule as the caption, with a wider leading indent and dashes instead
        /// of colons.
        /// </summary>
        public string GetValueForImageFormLabel()
        {
                return "      Patient name - " + _PatientName + ", ID - " + (_PatientID == "<null>" ? string.Empty : _PatientID); 
        }

        /// <summary>
        /// DICOMFileWriter reads the properties of this object to build the patient elements.
        /// </summary>
        public void ToDICOM(rzdcxLib.DCXOBJ output)
        {
            DICOMFileWriter.InsertPatientsElements(output, this);
        }
    }
    /// <summary>
    /// Study-level attributes of one procedure, together with the patient it belongs to.
    /// </summary>
    public class ProcedureInfo:IDicomizable
    {
        private string _StudyOutputPath = string.Empty;
        private string _AccNo = string.Empty;
        private string _StudyInstanceUID = string.Empty;
        private string _Modality = string.Empty;
        private string _patientLocation = string.Empty;
        private string _StudyDate = string.Empty;
        private string _StudyTime = string.Empty;
        private string _InstitutionName = string.Empty;
        private string _BodyPartExamined = string.Empty;
        private string _RequestedProcedureID = string.Empty;
        private string _RequestedProcedureDescription = string.Empty;
        private string _ScheduledProcedureStepID = string.Empty;
        private string _ScheduledProcedureStepDescription = string.Empty;
        private string _StationName = string.Empty;
        private string _ReferringPhysiciansName = string.Empty;
        /// <summary>
        /// Starts at 0 here, but the constructor sets it to 1, so a new instance reports series 1.
        /// </summary>
        private int _SeriesNum = 0;
        private string _StudyId = string.Empty;
        private PatientInfo _PatientInfo;
        /// <summary>
        /// Stays null until a caller picks a destination server.
        /// </summary>
        private ServerInfo _PreferredDestination = null;
        /// <summary>
        /// A new procedure counts one series and one image until a caller changes these.
        /// </summary>
        private int _NumOfSeries = 1;
        private int _NumOfImages = 1;

        public string OutputPath
        {
            get { return _StudyOutputPath; }
            set { _StudyOutputPath = value; }

        }

        public bool Converted { get; set; }
        public bool CommitAvailable { get; set; }
        public PatientInfo PatientInfo
        {
            get { return _PatientInfo; }
            set { _PatientInfo = value; }
        }        
        public string AccNo
        {
            get { return _AccNo; }
            set { _AccNo = value; }
        }

        public string StudyInstanceUID
        {
            get { return _StudyInstanceUID; }
            set { _StudyInstanceUID = value; }
        }

        public string Modality
        {
            get { return _Modality; }
            set { _Modality = value; }
        }
        public string PatientLocation
        {
            get { return _patientLocation; }
            set { _patientLocation = value; }
        }
        public string StudyDate
        {
            get { return _StudyDate; }
            set { _StudyDate = value; }

        }

        public string StudyTime
        {
            get { return _StudyTime; }
            set { _StudyTime = value; }

        }


        public string InstitutionName
        {
            get { return _InstitutionName; }
            set { _InstitutionName = value; }

        }


        public string BodyPartExamined
        {
            get { return _BodyPartExamined; }
            set { _BodyPartExamined = value; }

        }


        public string RequestedProcedureID
        {
            get { return _RequestedProcedureID; }
            set { _RequestedProcedureID = value; }

        }

        public string RequestedProcedureDescription
        {
            get { return _RequestedProcedureDescription; }
            set { _RequestedProcedureDescription = value; }

        }


        public string ScheduledProcedureStepID
        {
            get { return _ScheduledProcedureStepID; }
            set { _ScheduledProcedureStepID = value; }

        }

        public string ScheduledProcedureStepDescription
        {
            get { return _ScheduledProcedureStepDescription; }
            set { _ScheduledProcedureStepDescription = value; }

        }


        public string StationName
        {
            get { return _StationName; }
            set { _StationName = value; }

        }

        public string ReferringPhysiciansName
        {
            get { return _ReferringPhysiciansName; }
            set { _ReferringPhysiciansName = value; }

        }

        public int SeriesNumber
        {
            get { return _SeriesNum; }
            set { _SeriesNum = value; }

        }

        public string StudyId
        {
            get { return _StudyId; }
            set { _StudyId = value; }

        }

        public ServerInfo PreferredDestination
        {
            get { return _PreferredDestination; }
            set { _PreferredDestination = value; }
        }

        public int NumOfSeries
        {
            get { return _NumOfSeries; }
            set { _NumOfSeries = value; }
        }

        public int NumOfImages
        {
            get { return _NumOfImages; }
            set { _NumOfImages = value; }
        }

        public ProcedureInfo()
        {
            _PatientInfo = new PatientInfo();
            _SeriesNum = 1;
            _Modality = "OT";
            // Each instance asks the library for its own study instance UID, so two procedures
            // created one after another are different studies unless the UID is overwritten.
            _StudyInstanceUID = (new rzdcxLib.DCXUID()).CreateUID(rzdcxLib.UID_TYPE.UID_TYPE_STUDY);
            _StudyId = "1";
            _RequestedProcedureDescription = "DICOMIZED Images";
            // Date and time use the DICOM DA and TM forms: the date is eight digits, year, month,
            // day, and a time of 14:05:09.123 gives "140509.123".
            _StudyDate = DateTime.Now.Date.ToString("yyyyMMdd");
            _StudyTime = DateTime.Now.ToString("HHmmss.fff");
        }
      
        public void ToDICOM(rzdcxLib.DCXOBJ output)
        {
            // Patient elements go in first, then CurrentPatientLocation, then the study elements;
            // PatientInfo must not be null here, or this line throws.
            PatientInfo.ToDICOM(output);
            DCXFunctions.InsertElement(output, rzdcxLib.DICOM_TAGS_ENUM.CurrentPatientLocation, PatientLocation);
            DICOMFileWriter.InsertStudyElements(output, this);
        }
    }
}
