/*
 * Summarizes one patient across the bins of grouped DICOM files: the distinct study and series
 * UIDs seen and a running image count. It is created from the patient's first bin, and later bins
 * are merged by calling the two lookups and adding to NumberOfImages. The study and series counts
 * are the lengths of those lists.
 */
using System.Collections.Generic;

namespace DICOMCommon
{
    public class PatientFolderInfo
    {
        List<string> _ListOfStudies;
        List<string> _ListOfSeries;


        public List<string> ListOfStudies { get => _ListOfStudies; set => _ListOfStudies = value; }
        public List<string> ListOfSeries { get => _ListOfSeries; set => _ListOfSeries = value; }
        public string Patient_Name { get => _PatientName; set => _PatientName = value; }
        public string Patient_ID { get => _PatientID; set => _PatientID = value; }
        public int NumberOfStudies { get => _ListOfStudies.Count; }
        public int NumberOfSeries { get => _ListOfSeries.Count; }
        public int NumberOfImages { get => _NumberOfImages; set => _NumberOfImages = value; }

        string _PatientName, _PatientID;
        int _NumberOfImages;
        public PatientFolderInfo(DICOMBin bin)
        {
            _PatientName = bin.Patient_Name;
            _PatientID = bin.Patient_ID;
            _NumberOfImages = bin.Files_Count;

            _ListOfStudies = new List<string>();
            _ListOfStudies.Add(bin.Study_Instance_UID);
            _ListOfSeries = new List<string>();
            _ListOfSeries.Add(bin.Series_Instance_UID);

        }

        /// <summary>
        /// Returns true when the UID is already listed. Otherwise it adds the UID and returns
        /// false, so each UID is stored only once.
        /// </summary>
        public bool FindStudyInList(string StudyUID)
        {
            foreach (string st in _ListOfStudies)
            {
                if (st == StudyUID) return true;
            }
            _ListOfStudies.Add(StudyUID);
            return false; // was added
        }
        /// <summary>
        /// Works like FindStudyInList but on the list of series UIDs.
        /// </summary>
        public bool FindSeriesInList(string SeriesUID)
        {
            foreach (string se in _ListOfSeries)
            {
                if (se == SeriesUID) return true;
            }
            _ListOfSeries.Add(SeriesUID);
            return false; // was added
        }

    }
}
