/*
 * Tracks the destination layout built during a folder rebuild: a patient holds its studies and a
 * study holds its series. Each level numbers new children by their order of first appearance, so
 * names take the form PTnnn, STnnn and SEnnn. Each series hands out sequential image file names,
 * and every lookup adds a missing key, so it never returns null.
 */
using System.Collections.Generic;
using System.IO;

namespace DICOMCommon
{
    public class PatientDest
    {
        public string PatientID;
        public string PatientFolder;
        public string PatientPath;
        public List<StudyDest> Studies;

        public PatientDest(int Count,string pPatientID, string DestFolder)
        {
            Studies = new List<StudyDest>();
            PatientID = pPatientID;
            // The number is padded to three digits: count 7 gives PT007, and counts of 1000 or
            // more print in full, as in PT1000.
            PatientFolder = "PT" + Count.ToString("000");
            PatientPath = Path.Combine(DestFolder, PatientFolder);
        }

        /// <summary>
        /// Matches by study UID and appends a new study numbered from the list size when the UID is
        /// not found. The path is built under DestFldr, which the caller passes as this patient's
        /// path.
        /// </summary>
        public StudyDest FindStudyInDestList(string ToFind, string DestFldr)
        {
            for (int a = 0; a < Studies.Count; a++)
            {
                if (Studies[a].StudyID == ToFind) { return Studies[a]; }
            }

            Studies.Add(new StudyDest(Studies.Count + 1, ToFind, DestFldr));
            return Studies[Studies.Count - 1];


        }
    }
    public class StudyDest
    {
        public string StudyID;
        public string StudyFolder;
        public string StudyPath;
        public List<SeriesDest> Series;
        public StudyDest(int Count, string pStudyID, string DestFolder)
        {
            Series = new List<SeriesDest>();

            StudyID = pStudyID;
            StudyFolder = "ST" + Count.ToString("000");
            StudyPath = Path.Combine(DestFolder, StudyFolder);
        }
        
        /// <summary>
        /// Matches by series UID in the same way; a new series is numbered from the current list
        /// size plus one.
        /// </summary>
        public SeriesDest FindSeriesInDestList(string ToFind, string DestFldr)
        {
            for (int a = 0; a < Series.Count; a++)
            {
                if (Series[a].SeriesID == ToFind) { return Series[a]; }
            }

            Series.Add(new SeriesDest(Series.Count + 1, ToFind, DestFldr));
            return Series[Series.Count - 1];


        }
    }
    public class SeriesDest
    {
        public string SeriesID;
        public string SeriesFolder;
        public string SeriesPath;
        private int ImgCounter;

        public SeriesDest(int Count,string pSeriesID, string DestFolder)
        {
            ImgCounter = 0;
            SeriesID = pSeriesID;
            SeriesFolder = "SE" + Count.ToString("000");
            SeriesPath = Path.Combine(DestFolder, SeriesFolder);
        }
        /// <summary>
        /// Increments before formatting, so the first call returns IMG00001, and counts above 99999
        /// print with more digits.
        /// </summary>
        public string GetNextImageName()
        {
            ImgCounter++;
            return "IMG" + ImgCounter.ToString("00000");
        }
    }
}
