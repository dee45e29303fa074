/*
 * Records one entry in a history of opened items: its kind (ActionType), its path, when it was
 * opened, a set id, and the patient, study, series and instance identifiers of a file. The row
 * constructor builds a new entry from a DICOM_FILESRow, stamping the current local time and an
 * action id of -1 and turning missing identifiers into empty strings. The second constructor
 * stores every value exactly as passed, including an existing action id and open date.
 * GetInfoString turns an entry into display text, and SuitForPeriod decides whether it falls in a
 * chosen date range.
 */
using System;

namespace DICOMViewerDAL
{
    public class HistoryItem
    {
        #region members

        /// <summary>
        /// Set to -1 by the row constructor; the other constructor takes the caller's id unchanged.
        /// </summary>
        private int _ActionId;

        private int _SetId;

        private HistoryActionType _ActionType;

        /// <summary>
        /// Local time from DateTime.Now in the row constructor; SuitForPeriod uses only its date
        /// part.
        /// </summary>
        private DateTime _OpenDate;

        private string _PatientName;

        private string _PatientID;

        private string _PatientSex;

        private string _PatientBirthDate;

        private string _StudyInstanceUID;

        private string _StudyID;

        /// <summary>
        /// Filled from the row's StudyDateTime column and kept as text; nothing here parses it.
        /// </summary>
        private string _StudyDate;

        private string _AccessionNumber;

        private string _Modality;

        private string _SeriesNumber;

        private string _SeriesInstanceUID;

        private string _InstanceNumber;

        private string _SOPClassUID;

        private string _SOPInstanceUID;

        private string _Path;

        #endregion members

        #region properties

        public int ActionId
        {
            get { return _ActionId; }
            set { _ActionId = value; }
        }

        public int SetId
        {
            get { return _SetId; }
            set { _SetId = value; }
        }

        public HistoryActionType ActionType
        {
            get { return _ActionType; }
            set { _ActionType = value; }
        }

        public DateTime OpenDate
        {
            get { return _OpenDate; }
            set { _OpenDate = value; }
        }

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

        public string Patient_Sex
        {
            get { return _PatientSex; }
            set { _PatientSex = value; }
        }

        public string Patient_Birth_Date
        {
            get { return _PatientBirthDate; }
            set { _PatientBirthDate = value; }
        }

        public string Study_Instance_UID
        {
            get { return _StudyInstanceUID; }
            set { _StudyInstanceUID = value; }
        }

        public string StudyID
        {
            get { return _StudyID; }
            set { _StudyID = value; }
        }

        public string Study_Date
        {
            get { return _StudyDate; }
            set { _StudyDate = value; }
        }

        public string AccessionNumber
        {
            get { return _AccessionNumber; }
            set { _AccessionNumber = value; }
        }

        public string Modality
        {
            get { return _Modality; }
            set { _Modality = value; }
        }

        public string SeriesNumber
        {
            get { return _SeriesNumber; }
            set { _SeriesNumber = value; }
        }

        public string SeriesInstanceUID
        {
            get { return _SeriesInstanceUID; }
            set { _SeriesInstanceUID = value; }
        }

        public string InstanceNumber
        {
            get { return _InstanceNumber; }
            set { _InstanceNumber = value; }
        }

        public string SOPClassUID
        {
            get { return _SOPClassUID; }
            set { _SOPClassUID = value; }
        }

        public string SOPInstanceUID
        {
            get { return _SOPInstanceUID; }
            set { _SOPInstanceUID = value; }
        }

        public string Path
        {
            get { return _Path; }
            set { _Path = value; }
        }

        #endregion properties

        #region c'tor

        /// <summary>
        /// Every identifier is copied with null replaced by an empty string, so GetInfoString never
        /// prints null for them; FilePath is copied without that guard.
        /// </summary>
        public HistoryItem(DICOMViewerDS.DICOM_FILESRow row, HistoryActionType type, int setId)
        {
            _ActionId = -1;
            _ActionType = type;
            _OpenDate = DateTime.Now;
            _Path = row.FilePath;
            _SetId = setId;

            _PatientName = row.PatientName != null ? row.PatientName : "";
            _PatientID = row.PatientID != null ? row.PatientID : "";
            _PatientSex = row.PatientSex != null ? row.PatientSex : "";
            _PatientBirthDate = row.PatientBirthDate != null ? row.PatientBirthDate : "";

            _StudyInstanceUID = row.StudyInstanceUID != null ? row.StudyInstanceUID : "";
            _StudyID = row.StudyID != null ? row.StudyID : "";
            _StudyDate = row.StudyDateTime != null ? row.StudyDateTime : "";
            _AccessionNumber = row.AccessionNumber != null ? row.AccessionNumber : "";
            _Modality = row.Modality != null ? row.Modality : "";

            _SeriesNumber = row.SeriesNumber != null ? row.SeriesNumber : "";
            _SeriesInstanceUID = row.SeriesInstanceUID != null ? row.SeriesInstanceUID : "";

            _SOPClassUID = row.SopClassUID != null ? row.SopClassUID : "";
            _SOPInstanceUID = row.SopInstanceUID != null ? row.SopInstanceUID : "";
            _InstanceNumber = row.InstanceNumber != null ? row.InstanceNumber : "";
            
        }

        /// <summary>
        /// Stores every argument as given, nulls included, unlike the row constructor. Note the
        /// order: pPatientID comes before pPatientName, the reverse of the field order, so swapped
        /// arguments still compile.
        /// </summary>
        public HistoryItem(int pActionId, HistoryActionType pType, DateTime pOpenDate, string pPath, int setId,
                string pPatientID, string pPatientName, string pPatientSex, string pPatientBirthDate,
                string pStudyInstanceUID, string pStudyID, string pStudyDate, string pAccessionNumber, string pModality,
                string pSeriesNumber, string pSeriesInstanceUID, string pSopClassUID, string pSopInstanceUID, string pInstanceNumber)
        {
            _ActionId = pActionId;
            _ActionType = pType;
            _OpenDate = pOpenDate;
            _Path = pPath;
            _SetId = setId;

            _PatientName = pPatientName;
            _PatientID = pPatientID;
            _PatientSex = pPatientSex;
            _PatientBirthDate = pPatientBirthDate;

            _StudyInstanceUID = pStudyInstanceUID;
            _StudyID = pStudyID;
            _StudyDate = pStudyDate;
            _AccessionNumber = pAccessionNumber;
            _Modality = pModality;

            _SeriesNumber = pSeriesNumber;
            _SeriesInstanceUID = pSeriesInstanceUID;

            _SOPClassUID = pSopClassUID;
            _SOPInstanceUID = pSopInstanceUID;
            _InstanceNumber = pInstanceNumber;
        }

        #endregion c'tor

        #region functions

        /// <summary>
        /// A File entry gives three lines joined by \r\n: the path, then patient name, id, study
        /// date and instance number, then the open time. Any other ActionType gives two lines,
        /// labelled Folder for HistoryActionType.Folder and DICOMDIR for every other value.
        /// OpenDate goes through DateTime.ToString, so its format follows the current culture.
        /// </summary>
        public string GetInfoString()
        {
            if (ActionType == HistoryActionType.File)
                return "File: " + Path + "\r\nName - " + this.Patient_Name + "   Id - " + Patient_ID + "   Study date: " + Study_Date + "   Instance number: " + _InstanceNumber+ "\r\nOpened: " + OpenDate.ToString();
            else
                return(ActionType == HistoryActionType.Folder ? "Folder: " : "DICOMDIR: ") + Path + "\r\nOpened: " + OpenDate.ToString();
        }

        /// <summary>
        /// Today compares the open date with today's date and ignores FromDate and ToDate. Any
        /// other period is an inclusive range on dates only: an entry opened at 15:30 on day D
        /// matches From = D 18:00 and To = D 08:00, because all times are dropped. If FromDate
        /// falls after ToDate, nothing matches.
        /// </summary>
        public bool SuitForPeriod(HistoryPeriod period, DateTime FromDate, DateTime ToDate)
        {
            if (period == HistoryPeriod.Today)
                return OpenDate.Date == DateTime.Now.Date;
            else
                return OpenDate.Date >= FromDate.Date && OpenDate.Date <= ToDate.Date;
        }

        #endregion functions
    }
}
