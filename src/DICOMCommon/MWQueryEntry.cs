/*
 * Models one Modality Worklist result and also builds the query dataset sent to the worklist. The
 * dataset constructor reads patient and request attributes, then reads the first scheduled
 * procedure step. Dates and times get display versions next to their raw originals. Compare and
 * GetValueByFieldName let a caller sort entries by a field named as a string. CreateQueryObject
 * turns an MWQuery into matching keys and empty return keys.
 */
using rzdcxLib;
using System;
using System.Globalization;

namespace DICOMCommon
{
    ////////////////////////////////////////////////////////////////////////////////
    ///<summary>
    ///Represents a MWLQuery entry.
    ///</summary>
    public class MWQueryEntry
    {
        public string PatientName { get; set; }    // DCM_PatientsName
        public string FirstName { get; set; }    // DCM_PatientsName.First_Name
        public string LastName { get; set; }    // DCM_PatientsName.Last_Name
        public string PatientID { get; set; }  // DCM_PatientId
        /// <summary>
        /// After the dataset constructor this holds the date as a current-culture short date when
        /// parsing succeeds; OriginalPatientBirthDate keeps the raw value.
        /// </summary>
        public string PatientBirthDate { get; set; }   // DCM_PatientsBirthDate (YYYYMMDD)
        public string OriginalPatientBirthDate { get; set; }   // DCM_PatientsBirthDate (YYYYMMDD)
        public string PatientSex { get; set; }   // DCM_PatientsSex (M, F, O)
        public string AccessionNumber { get; set; }    // DCM_AccessionNumber
        public string StudyUID { get; set; }   // DCM_StudyInstanceUID
        public string RequestedProcedureID { get; set; }   // DCM_RequestedProcedureID
        public string RequestedProcedureDescription { get; set; }  // DCM_RequestedProcedureDescription
        public string ReferringPhysiciansName { get; set; }    // DCM_ReferringPhysiciansName
        public string ScheduledProcedureStepID { get; set; }   // DCM_ScheduledProcedureStepID
        public string ScheduledProcedureStepDescription { get; set; }  // DCM_ScheduledProcedureStepDescription

        public string StationName { get; set; }    // DCM_ScheduledProcedureStepSequence.Scheduled_Station_AE_Title
        /// <summary>
        /// The dataset constructor does not fill DateRange through TargetAE; only the copy
        /// constructor copies them.
        /// </summary>
        public string DateRange { get; set; }
        public string TimeRange { get; set; }
        public bool IsToday { get; set; }
        public bool ThisAE { get; set; }
        public string TargetAE { get; set; }
        public string Modality { get; set; }   // DCM_ScheduledProcedureStepSequence.Modality
        /// <summary>
        /// After the dataset constructor this holds the display form of the date, while
        /// OriginalProcedureStartDate keeps the raw value.
        /// </summary>
        public string ProcedureStartDate { get; set; } // DCM_ScheduledProcedureStepStartDate
        public string ProcedureStartTime { get; set; } // DCM_ScheduledProcedureStepStartTime

        public string OriginalProcedureStartDate { get; set; } // DCM_ScheduledProcedureStepStartDate
        public string OriginalProcedureStartTime { get; set; } // DCM_ScheduledProcedureStepStartTime
        public string PatientLocation { get; set; }    // DCM_CurrentPatientLocation
        public MWQueryEntry()
        {

        }

        /// <summary>
        /// ScheduledProcedureStepID and ScheduledProcedureStepDescription are not copied, so the
        /// copy leaves them null.
        /// </summary>
        public MWQueryEntry(MWQueryEntry fromQE)
        {
            this.StationName = fromQE.StationName;
            this.DateRange = fromQE.DateRange;
            this.TimeRange = fromQE.TimeRange;
            this.IsToday = fromQE.IsToday;
            this.ThisAE = fromQE.ThisAE;
            this.TargetAE = fromQE.TargetAE;
            this.Modality = fromQE.Modality;
            this.ProcedureStartDate = fromQE.ProcedureStartDate;
            this.ProcedureStartTime = fromQE.ProcedureStartTime;
            this.OriginalProcedureStartDate = fromQE.OriginalProcedureStartDate;
            this.OriginalProcedureStartTime = fromQE.OriginalProcedureStartTime;
            this.PatientID = fromQE.PatientID;
            this.PatientName = fromQE.PatientName;
            this.FirstName = fromQE.FirstName;
            this.LastName = fromQE.LastName;
            this.PatientBirthDate = fromQE.PatientBirthDate;
            this.OriginalPatientBirthDate = fromQE.OriginalPatientBirthDate;
            this.PatientSex = fromQE.PatientSex;
            this.AccessionNumber = fromQE.AccessionNumber;
            this.StudyUID = fromQE.StudyUID;
            this.RequestedProcedureID = fromQE.RequestedProcedureID;
            this.RequestedProcedureDescription = fromQE.RequestedProcedureDescription;
            this.ReferringPhysiciansName = fromQE.ReferringPhysiciansName;
            this.PatientLocation = fromQE.PatientLocation;
        }

        public int Compare(MWQueryEntry toCompare, string byField, string Order)
        {
            string firstValue = GetValueByFieldName(byField);
            string toCompareValue = toCompare.GetValueByFieldName(byField);
            // Only the exact string "ASC" sorts ascending; any other Order reverses the arguments.
            // For values "A" and "B", ASC returns a negative number, and any other order returns a
            // positive one.
            if (Order == "ASC")
            {
                return string.Compare(firstValue, toCompareValue);
            }
            else
            {
                return string.Compare(toCompareValue, firstValue);
            }
        }

        public string GetValueByFieldName(string byField)
        {
            // Names outside these cases, StudyUID for example, return "". Two entries compared on
            // such a field are therefore always equal.
            switch (byField)
            {
                case "PatientID": return this.PatientID;
                case "PatientName": return this.PatientName;
                case "FirstName": return this.FirstName;
                case "LastName": return this.LastName;
                case "PatientBirthDate": return this.PatientBirthDate;
                case "PatientSex": return this.PatientSex;
                case "AccessionNumber": return this.AccessionNumber;
                case "StationName": return this.StationName;
                case "Modality": return this.Modality;
                case "ReferringPhysiciansName": return this.ReferringPhysiciansName;
                case "RequestedProcedureDescription": return this.RequestedProcedureDescription;
                case "ProcedureStartDate": return this.ProcedureStartDate;
                case "ProcedureStartTime": return this.ProcedureStartTime;
                case "ScheduledProcedureStepDescription": return this.ScheduledProcedureStepDescription;
            }
            return "";
        }

        public MWQueryEntry(DCXOBJ study)
        {
            // The dataset's character set is read first and passed when reading the free-text
            // fields: ID, name, descriptions and referring physician.
            string defaultDICOMCharacterSet = DCXFunctions.GetElementValueAsString(study, (int)DICOM_TAGS_ENUM.SpecificCharacterSet, "");
            this.PatientID = DCXFunctions.GetElementValueAsString(study, (int)DICOM_TAGS_ENUM.patientID, defaultDICOMCharacterSet);
            this.PatientName = DCXFunctions.GetElementValueAsString(study, (int)DICOM_TAGS_ENUM.PatientsName, defaultDICOMCharacterSet);
            this.LastName = this.PatientName;
            this.FirstName = "";
            // A name like "DOE^JOHN" gives LastName "DOE" and FirstName "JOHN". A name with no
            // caret stays whole in LastName, and FirstName stays "".
            string[] splitNames = this.PatientName.Split('^');
            if (splitNames.Length > 1)
            {
                this.LastName = splitNames[0];
                this.FirstName = splitNames[1];
            }

            this.PatientBirthDate = DCXFunctions.GetElementValueAsString(study, (int)DICOM_TAGS_ENUM.PatientsBirthDate, "");
            this.OriginalPatientBirthDate = this.PatientBirthDate;
            try
            {
                // ParseExact uses the current culture here. For example, "19800102" becomes that
                // culture's short date. Any value that does not fit yyyyMMdd keeps its raw text.
                this.PatientBirthDate = DateTime.ParseExact(this.PatientBirthDate, "yyyyMMdd", null).ToShortDateString();
            }
            catch (Exception) { }
            this.PatientSex = DCXFunctions.GetElementValueAsString(study, (int)DICOM_TAGS_ENUM.PatientsSex, "");
            this.AccessionNumber = DCXFunctions.GetElementValueAsString(study, (int)DICOM_TAGS_ENUM.AccessionNumber, "");
            this.StudyUID =  DCXFunctions.GetElementValueAsString(study, (int)DICOM_TAGS_ENUM.studyInstanceUID, "");
            this.RequestedProcedureID = DCXFunctions.GetElementValueAsString(study, (int)DICOM_TAGS_ENUM.RequestedProcedureID, "");
            this.RequestedProcedureDescription = DCXFunctions.GetElementValueAsString(study, (int)DICOM_TAGS_ENUM.RequestedProcedureDescription, defaultDICOMCharacterSet);
            this.ReferringPhysiciansName = DCXFunctions.GetElementValueAsString(study, (int)DICOM_TAGS_ENUM.ReferringPhysiciansName, defaultDICOMCharacterSet);
            this.PatientLocation = DCXFunctions.GetElementValueAsString(study, (int)DICOM_TAGS_ENUM.CurrentPatientLocation, "");
            try
            {
                // Any exception while reading the step sequence is swallowed, and the step fields
                // keep whatever was set before the failure.
                ParseProcedureStep(study);
            }
            catch (Exception){}
        }

        private void ParseProcedureStep(DCXOBJ study)
        {
            string defaultDICOMCharacterSet = DCXFunctions.GetElementValueAsString(study, (int)DICOM_TAGS_ENUM.SpecificCharacterSet, "");
            // Only the first item is read, because the loop ends with a break after one pass. An
            // empty sequence leaves every step field unset.
            DCXOBJIterator iter = study.getElementByTag((int)DICOM_TAGS_ENUM.ScheduledProcedureStepSequence).Value as DCXOBJIterator;
            while (!iter.AtEnd())
            {
                DCXOBJ ss = iter.Get();

                this.ScheduledProcedureStepID = DCXFunctions.GetElementValueAsString(ss, (int)DICOM_TAGS_ENUM.ScheduledProcedureStepID, "");
                this.ScheduledProcedureStepDescription = DCXFunctions.GetElementValueAsString(ss, (int)DICOM_TAGS_ENUM.ScheduledProcedureStepDescription, defaultDICOMCharacterSet);
                this.Modality = DCXFunctions.GetElementValueAsString(ss, (int)DICOM_TAGS_ENUM.Modality, "");
                this.StationName = DCXFunctions.GetElementValueAsString(ss, (int)DICOM_TAGS_ENUM.ScheduledStationAETitle, "");

                string tempDate = DCXFunctions.GetElementValueAsString(ss, (int)DICOM_TAGS_ENUM.ScheduledProcedureStepStartDate, "");
                // An empty date leaves both ProcedureStartDate and OriginalProcedureStartDate
                // unset. Otherwise yyyyMMdd is tried, then yyyy-MM-dd, and the raw text is kept if
                // both fail.
                if (tempDate != "")
                {
                    this.OriginalProcedureStartDate = tempDate;
                    try
                    {
                        tempDate = DateTime.ParseExact(tempDate, "yyyyMMdd", null).ToShortDateString();
                    }
                    catch (Exception)
                    {
                        try
                        {
                            tempDate = DateTime.ParseExact(tempDate, "yyyy-MM-dd", null).ToShortDateString();
                        }
                        catch (Exception) { }
                    }
                    this.ProcedureStartDate = tempDate;
                }
                string tempTime = DCXFunctions.GetElementValueAsString(ss, (int)DICOM_TAGS_ENUM.ScheduledProcedureStepStartTime, "");
                if (tempTime != "")
                {
                    this.OriginalProcedureStartTime = tempTime;
                    // Times are parsed with the invariant culture, but ToLongTimeString formats
                    // them with the current culture.
                    IFormatProvider intProv = CultureInfo.InvariantCulture;
                    try
                    {
                        // Supports "180500", "180500.055", "180500.055630"
                        tempTime = DateTime.ParseExact(tempTime, "HHmmss.ffffff", intProv).ToLongTimeString();
                    }
                    catch(Exception)
                    {
                        try
                        {
                            // Each failed pattern falls through to a shorter one. If none matches,
                            // ProcedureStartTime keeps the raw value.
                            tempTime = DateTime.ParseExact(tempTime, "HHmmss.fff", intProv).ToLongTimeString();
                        }
                        catch (Exception)
                        {
                            try
                            {
                                tempTime = DateTime.ParseExact(tempTime, "HHmmss", intProv).ToLongTimeString();
                            }
                            catch (Exception) { }
                        }                   
                    }                                    
                    this.ProcedureStartTime = tempTime;
                }
                break;
            }
        }

        public static DCXOBJ CreateQueryObject(MWQuery qr)
        {
            DCXELM dcxelm = new DCXELM();
            DCXOBJ output = new DCXOBJ();

            // ISO_IR 192 declares UTF-8 and ISO_IR 100 declares Latin alphabet 1, to match the
            // flag used for the text keys below.
            if (qr.UseUnicode) DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.SpecificCharacterSet, false, "ISO_IR 192");
            else DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.SpecificCharacterSet, false, "ISO_IR 100");
            // With AdvancedFilter off, each filter key is sent empty, which matches any value and
            // asks the server to return it.
            if (qr.AdvancedFilter) DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.patientID, qr.UseUnicode, qr.PatientID);
            else DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.patientID, false, "");
            if (qr.AdvancedFilter) DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.PatientsName, qr.UseUnicode, qr.PatientName);
            else DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.PatientsName, false, "");

            // These keys never filter. They are sent empty so that the response carries them.
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.PatientsBirthDate, false, "");
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.PatientsSex, false, "");
            if (qr.AdvancedFilter) DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.Occupation, qr.UseUnicode, qr.Occupation);
            else DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.Occupation, false, "");

            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.studyInstanceUID, false, "");
            if (qr.AdvancedFilter) DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.AccessionNumber, false, qr.AccessionNumber);
            else DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.AccessionNumber, false, "");
            if (qr.AdvancedFilter) DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.RequestedProcedureID, false, qr.RequestedProcedureID);
            else DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.RequestedProcedureID, false, "");
            if (qr.AdvancedFilter) DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.CurrentPatientLocation, false, qr.PatientLocation);
            else DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.CurrentPatientLocation, false, "");
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.ReferringPhysiciansName, false, "");
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.RequestedProcedureDescription, false, "");
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.ScheduledProcedureStepID, false, "");
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.ScheduledProcedureStepDescription, false, "");
            
            return output;
        }
    }
}
