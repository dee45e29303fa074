using System;
using System.Collections.Generic;

namespace DICOMViewerDAL
{
    /// <summary>
    /// One opening (files, folder, DICOMDIR or local archive) in the history, with the items it
    /// opened. The study details shown come from the first item added.
    /// </summary>
    public class HistorySet
    {
        #region location        

        private int _SetId;

        public int SetId
        {
            get { return _SetId; }
            set { _SetId = value; }
        }

        private HistoryActionType _From;

        public HistoryActionType ActionType
        {
            get { return _From; }
            set { _From = value; }
        }

        private List<HistoryItem> _Items = new List<HistoryItem>();

        public List<HistoryItem> Items
        {
            get { return _Items; }
        }

        private List<string> _Paths = new List<string>();

        private DateTime _OpenDate;

        public DateTime OpenDate
        {
            get { return _OpenDate; }
            set { _OpenDate = value; }
        }

        private string _openedPath;

        /// <summary>
        /// Could store a folder or a zip file
        /// </summary>
        public string Path
        {
            get { return _openedPath; }
            set { _openedPath = value; }
        }

        #endregion

        #region study info

        /// <summary>
        /// The patiend Name 
        /// </summary>
        private string _PatientName;

        public string PatientName
        {
            get { return _PatientName; }
            set { _PatientName = value; }
        }
        /// <summary>
        /// the ID of the patient
        /// </summary>
        private string _PatientId;

        public string PatientId
        {
            get { return _PatientId; }
            set { _PatientId = value; }
        }
        /// <summary>
        /// the patient's sex
        /// </summary>
        private string _PatientSex;

        public string PatientSex
        {
            get { return _PatientSex; }
            set { _PatientSex = value; }
        }
        /// <summary>
        /// the patient's birth date
        /// </summary>
        private string _PatientDOB;

        public string PatientDOB
        {
            get { return _PatientDOB; }
            set { _PatientDOB = value; }
        }
        /// <summary>
        /// DICOM AccessionNumber
        /// </summary> 
        private string _AccessionNumber;

        public string AccessionNumber
        {
            get { return _AccessionNumber; }
            set { _AccessionNumber = value; }
        }
        /// <summary>
        /// The study date of the opened study
        /// </summary>
        private string _StudyDate;

        public string StudyDate
        {
            get { return _StudyDate; }
            set { _StudyDate = value; }
        }

        /// <summary>
        /// Amount of files that would be opened
        /// </summary>
        public int FilesCounter
        {
            // Counts the stored item paths, even when GetItemPaths hands back just the one opened
            // path.
            get { return _Paths.Count; }
        }
        #endregion study info


        /// <summary>
        /// Creates a new entry
        /// </summary>
        /// <param name="setId">The set's id in the history store</param>
        /// <param name="source">Where the study was opened from</param>
        /// <param name="openDate">Opening time</param>
        /// <param name="openPath">Folder or zip path</param>
        public HistorySet(int setId, HistoryActionType source, DateTime openDate, string openPath)
        {
            _SetId = setId;
            _From = source;
            _OpenDate = openDate;
            _openedPath = openPath;
        }

        /// <summary>
        /// Adds an opened item and its path; the first item gives the study details.
        /// </summary>
        public void AddItem(HistoryItem item)
        {
            if (_Items.Count == 0)
            {
                _AccessionNumber = item.AccessionNumber;
                _PatientId = item.Patient_ID;
                _PatientName = item.Patient_Name;
                _PatientSex = item.Patient_Sex;
                _PatientDOB = item.Patient_Birth_Date;
                _StudyDate = item.Study_Date;
            }
            _Items.Add(item);
            _Paths.Add(item.Path);
        }

        /// <summary>
        /// Today ignores FromDate and ToDate. Any other period compares calendar days only, so both
        /// ends are inclusive.
        /// </summary>
        public bool SuitForPeriod(HistoryPeriod period, DateTime FromDate, DateTime ToDate)
        {
            if (period == HistoryPeriod.Today)
                return OpenDate.Date == DateTime.Now.Date;
            else
                return OpenDate.Date >= FromDate.Date && OpenDate.Date <= ToDate.Date;
        }

        /// <summary>
        /// For Folder and LocalArchive sources, this returns a new one-item list holding only the
        /// opened folder or archive path, so it is reopened as a whole. Other sources return the
        /// stored list itself, so changing it also changes FilesCounter.
        /// </summary>
        public List<string> GetItemPaths()
        {
            if (_From == HistoryActionType.Folder || _From == HistoryActionType.LocalArchive)
            {
                List<string> res = new List<string>();
                res.Add(_openedPath);
                return res;
            }
            else
                return _Paths;
        }

        public string GetInfoString()
        {
            string openDateStr = _OpenDate.ToShortDateString();
            string openPathStr = _openedPath;
            // The open date is shown only when at least one file was recorded. With none, the line
            // reads "0 files" plus any path part.
            if (FilesCounter > 0)
                openDateStr = ", opened " + openDateStr;
            else
                openDateStr = "";
            // Only an exactly empty path drops the ", from" part. For example, three files from a
            // zip give "3 files, opened <date>, from <zip path>".
            if (openPathStr != "")
                openPathStr = ", from " + openPathStr;
            return "Patient Name - "
                + PatientName + "   Patient Id - "
                + PatientId + "\r\n"
                + "Patient Sex - "
                + PatientSex + "   Patient Birthdate - "
                + PatientDOB + "   Accession Number - "
                + AccessionNumber + "   Study date - "
                + StudyDate + "\r\n" +
                FilesCounter.ToString() + " files" + openDateStr +
                openPathStr;
        }
    }
}
