/*
 * Groups DICOM objects that share one set of identifying values: patient, study, series, image
 * size, image type and orientation. The caller fills these as strings and adds objects through
 * AddDICOMObject. SortDICOMObjects then orders the group by the last component of Image Position
 * (Patient), so GetByIndex walks the objects in that order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using rzdcxLib;

namespace DICOMCommon
{
    public class DICOMBin
    {
        private List<DCXOBJ> _DICOMObjects;

        private String _PatientName;
        private String _PatientID;
        private String _StudyInstanceUID;
        private String _SeriesInstanceUID;
        private String _Columns;
        private String _Rows;
        private String _ImageType;
        private String _ImageOrientationPatient;

        /// <summary>
        /// The count of objects added to this bin; the string properties have no effect on it.
        /// </summary>
        public int Files_Count { get { return _DICOMObjects.Count; } }

        public String Patient_Name { get { return _PatientName; } set { _PatientName = value; } }

        public String Patient_ID { get { return _PatientID; } set { _PatientID = value; } }
        
        public String Study_Instance_UID { get { return _StudyInstanceUID; } set { _StudyInstanceUID = value; } }

        public String Series_Instance_UID { get { return _SeriesInstanceUID; } set { _SeriesInstanceUID = value; } }

        public String Columns { get { return _Columns; } set { _Columns = value; } }

        public String Rows { get { return _Rows; } set { _Rows = value; } }

        public String Image_Type { get { return _ImageType; } set { _ImageType = value; } }

        public String Image_Orientation_Patient { get { return _ImageOrientationPatient; } set { _ImageOrientationPatient = value; } }


        public DICOMBin()
        {
            _DICOMObjects = new List<DCXOBJ>();
        }

        public DCXOBJ GetByIndex(int Idx)
        {
            // An index outside 0 to Files_Count-1 throws ArgumentOutOfRangeException.
            return _DICOMObjects[Idx];
        }

        public void AddDICOMObject(DCXOBJ newObj)
        {
            _DICOMObjects.Add(newObj);
        }

        private static int CompareDICOMObjectsByImagePositionPatientZvalue(DCXOBJ x, DCXOBJ y)
        {
            return GetImagePositionPatientZvalue(x).CompareTo(GetImagePositionPatientZvalue(y));
        }

        /// <summary>
        /// The z value is the text after the last backslash, parsed with invariant culture. For
        /// example, "-120.5\88.0\42.25" gives 42.25.
        /// </summary>
        public static double GetImagePositionPatientZvalue(DCXOBJ obj)
        {
            DCXELM ipp = obj.GetElement((int)DICOM_TAGS_ENUM.ImagePositionPatient);
            // A missing element, a missing value or text that does not parse all give 0, so those
            // objects sort among any real zero positions.
            if(ipp == null || ipp.Value == null)
            {
                return 0;
            }
            String value = ipp.Value.ToString();
            int idx = value.LastIndexOf("\\");
            if(idx >= 0)
            {
                value = value.Substring(idx + 1);
            }
            double realvalue = 0;
            double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out realvalue);
            return realvalue;

        }

        public void SortDICOMObjects()
        {
            // List.Sort is not stable, so objects with equal z values may end up in any relative
            // order.
            this._DICOMObjects.Sort(CompareDICOMObjectsByImagePositionPatientZvalue);
        }

    }
}
