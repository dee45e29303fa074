/*
 * Fills a text template with patient and study values and writes the result into an output folder.
 */
using DICOMIZER;
using System;

namespace DICOMCommon
{
    public class TemplateBuilder
    {
        /// <summary>
        /// Reads the whole template into memory, replaces each $Name$ token with the matching
        /// ProcedureInfo value, and returns the full path of the written file. An existing file
        /// with the same name is overwritten.
        /// </summary>
        public static string ReplaceParametersAndSave(string TemplatePath, ProcedureInfo proc, string OutFolder, string OutFileName, bool AddOutFolderToTaken)
        {
            string retVal = System.IO.File.ReadAllText(TemplatePath);

            // String.Replace matches exactly and case-sensitively, so $patientname$ stays
            // untouched; a null value removes its token instead of inserting text.
            retVal = retVal.Replace("$PatientName$", proc.PatientInfo.Patient_Name).
                Replace("$PatientID$", proc.PatientInfo.Patient_ID).
                Replace("$PatientSex$", proc.PatientInfo.PatientSex).
                Replace("$PatientBirthdate$", proc.PatientInfo.PatientBirthDate);

            retVal = retVal.Replace("$StudyInstanceUID$", proc.StudyInstanceUID).
                Replace("$StudyId$", proc.StudyId).
                Replace("$StudyDate$", proc.StudyDate).
                Replace("$AccessionNumber$", proc.AccNo).
                Replace("$StudyTime$", proc.StudyTime).
                Replace("$Modality$", proc.Modality);

            retVal = retVal.Replace("$RequestedProcedureDescription$", proc.RequestedProcedureDescription).
                Replace("$ScheduledProcedureStepDescription$", proc.ScheduledProcedureStepDescription).
                Replace("$StationName$", proc.StationName).Replace("$ReferringPhysiciansName$", proc.ReferringPhysiciansName);
            
            // The folder is added to TakenImageFolders only when this call creates it; a folder
            // that already exists is never registered here.
            if (!System.IO.Directory.Exists(OutFolder))
            {
                System.IO.Directory.CreateDirectory(OutFolder);

                if (AddOutFolderToTaken)
                {
                    GlobalObjects.TakenImageFolders.Add(OutFolder);
                }
            }

            string outFile = System.IO.Path.Combine(OutFolder, OutFileName);

            System.IO.File.WriteAllText(outFile, retVal);

            return outFile;
        }
    }
}
