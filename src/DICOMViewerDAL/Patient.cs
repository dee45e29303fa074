/*
 * Holds the identifying fields of one patient and fetches that patient's studies from the
 * DICOMFilesCollection. The placeholder flag set at construction flows up to Study.isPlaceHolder
 * and GenericDICOM.isPlaceHolder.
 */
using System.Collections.Generic;

namespace DICOMViewerDAL
{
    public class Patient
    {
        public string PatientID;
        public string PatientName;
        public string PatientSex;
        public string PatientBirthDate;

        public bool isPlaceHolder { get; private set; } = false;

        private DICOMFilesCollection _DAL = null;

        public Patient(DICOMFilesCollection DAL)
        {
            PatientID = string.Empty;
            PatientName = string.Empty;
            PatientSex = string.Empty;
            PatientBirthDate = string.Empty;
            _DAL = DAL;
        }

        //ctor for patient placeholder
        public Patient(string pPatientID, string pPatientName, string pPatientSex, string pPatientBirthDate, DICOMFilesCollection DAL, bool is_place_holder=false)
        {
            PatientID = pPatientID;
            PatientName = pPatientName;
            PatientSex = pPatientSex;
            PatientBirthDate = pPatientBirthDate;
            _DAL = DAL;
            // is_place_holder defaults to false, so only callers that pass true create a
            // placeholder.
            isPlaceHolder = is_place_holder;
        }


        public string GetDisplayText()
        {
            return DICOMFilesCollection.BuildPatientDisplayString(PatientID, PatientName, PatientBirthDate, PatientSex);
        }

        /// <summary>
        /// Compares ID, name, birth date and sex by string equality. The DAL and the placeholder
        /// flag are ignored, so a placeholder equals a real patient with the same fields. toPat
        /// must not be null.
        /// </summary>
        public bool EqualTo(Patient toPat)
        {
            return PatientID == toPat.PatientID &&
                    PatientName == toPat.PatientName &&
                    PatientBirthDate == toPat.PatientBirthDate &&
                    PatientSex == toPat.PatientSex;
        }

        public List<Study> GetStudies()
        {
            return _DAL.GetStudiesByPatient(this);
        }
    }
}
