/*
 * Anonymizes DICOM files in place through the rzdcxLib COM objects. Each file is opened, its
 * patient identifiers are replaced, identifying tags are emptied or removed, and its UIDs are
 * remapped before it is saved over the original. Replacements come from one static dictionary
 * keyed by a type name plus the original value, so the same original patient ID, accession number,
 * name or UID maps to the same new value in every file this process handles, which keeps studies
 * and series linked. AnonymizeDICOMFiles drives the batch, and per file CreateOrFindGuidValues
 * must fill the three static replacement fields before AnonymizeDICOM reads them. AnonymizeDICOM
 * then runs a fixed order: save the patient attributes to keep, empty tags, write replacements,
 * add de-identification markers, remap UIDs (walking nested sequences recursively), and remove
 * tags last.
 */
using rzdcxLib;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

namespace DICOMCommon
{
    /// <summary>
    /// Every member is static, so all callers share the UID map and the per-file replacement
    /// fields.
    /// </summary>
    public class Anonymizer
    {
        /// <summary>
        /// Maps "&lt;type name&gt;_&lt;original value&gt;" to its replacement, both for the short
        /// hex values and for generated UIDs. It is never cleared, so mappings last for the life of
        /// the process and carry over between calls to AnonymizeDICOMFiles; an original study UID
        /// seen in two separate batches gets the same new UID both times.
        /// </summary>
        static Dictionary<string, string> UID = new Dictionary<string, string>();
        /// <summary>
        /// The one generator CreateOrFindUID asks for a new UID whenever a key has no mapping yet.
        /// </summary>
        static DCXUID uidGen = new DCXUID();

        /// <summary>
        /// Together with PERSONAL_GROUP_END this bounds the half-open range [0x100000, 0x110000)
        /// that SetGroup0010TagsEmpty tests; a tag number lies in it exactly when its high 16 bits
        /// are 0x0010, e.g. 0x00100020 is inside and 0x00110000 is not.
        /// </summary>
        private static decimal PERSONAL_GROUP_START = 1048576;//0x100000
        private static decimal PERSONAL_GROUP_END = 1114112;//0x110000
        /// <summary>
        /// Numbering starts at 1, so Female is 2, Other 3 and NotSet 4.
        /// </summary>
        public enum PatientSex
        {
            Male = 1,
            Female,
            Other,
            NotSet
        }

        /// <summary>
        /// Replacement accession number, patient ID and patient name for the object being
        /// processed; CreateOrFindGuidValues sets all three and AnonymizeDICOM writes them, so they
        /// must be refreshed for each object before AnonymizeDICOM runs.
        /// </summary>
        static string newAccNum;
        static string newPatId;
        static string newPatName;

        /// <summary>
        /// to anonimize files
        /// </summary>
        /// <param name="filesToAnonymize"></param>
        /// <param name="RemovePrivateTags">True to remove the private tags</param>
        public static void AnonymizeDICOMFiles(List<string> filesToAnonymize, bool RemovePrivateTags)
        {
            // One DCXOBJ is reused for every file: openFile loads the next file into it and
            // saveFile writes it back to the same path, so each original is overwritten. An empty
            // list does nothing; a null list throws from foreach into the catch below.
            DCXOBJ obj = null;
            // The try wraps the whole loop. The first file that throws ends the batch, files
            // before it stay saved, and the error goes to standard error and is rethrown.
            try
            {
                obj = new DCXOBJ();
                int i = 1;
                foreach (string curFile in filesToAnonymize)
                {
                    obj.openFile(curFile);
                    // Replacements are resolved before AnonymizeDICOM, which empties the patient
                    // group and then writes these static fields.
                    CreateOrFindGuidValues(obj);
                    AnonymizeDICOM(obj, RemovePrivateTags);
                    obj.saveFile(curFile);
                    i++;
                }
            }
            catch (Exception ex)
            {
                System.Console.Error.WriteLine(ex.Message);
                System.Console.Error.WriteLine(ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Reads the original accession number, patient ID and patient name and stores replacements
        /// of 9, 15 and 7 hex characters. A missing or empty tag yields "", which SetTagValue later
        /// writes only into an element that already exists.
        /// </summary>
        static void CreateOrFindGuidValues(DCXOBJ obj)
        {
            newAccNum = CreateOrFindGuidValue(DICOM_TAGS_ENUM.AccessionNumber, 9, GetTagValue(obj, DICOM_TAGS_ENUM.AccessionNumber));
            newPatId = CreateOrFindGuidValue(DICOM_TAGS_ENUM.patientID, 15, GetTagValue(obj, DICOM_TAGS_ENUM.patientID));
            newPatName = CreateOrFindGuidValue(DICOM_TAGS_ENUM.PatientsName, 7, GetTagValue(obj, DICOM_TAGS_ENUM.PatientsName)); ;
        }

        #region UID

        /// <summary>
        /// Returns the first lengthOfsubstring characters of a new GUID in "N" format (32 lowercase
        /// hex digits, no dashes), remembered under the enum name plus the original value. For
        /// patient ID "12345" the key is like "patientID_12345": the first call stores a new
        /// 15-character string and every later call with that ID returns it. Empty input returns ""
        /// and stores nothing; a length above 32 would make Substring throw.
        /// </summary>
        static string CreateOrFindGuidValue(DICOM_TAGS_ENUM dICOM_TAGS_ENUM, int lengthOfsubstring, string oldValue)
        {
            if (oldValue == "")
            {
                return "";
            }
            string newUid;
            string key = dICOM_TAGS_ENUM.ToString() + "_" + oldValue;
            //return the uid value if exist
            if (UID.TryGetValue(key, out newUid))
            {
                return newUid;
            }
            newUid = Guid.NewGuid().ToString("N").Substring(0, lengthOfsubstring);
            UID.Add(key, newUid);
            return newUid;
        }

        /// <summary>
        /// Same lookup-or-create scheme as CreateOrFindGuidValue, but the new value comes from
        /// uidGen.CreateUID and the key uses the UID_TYPE name, e.g. "UID_TYPE_INSTANCE_1.2.3". The
        /// key ignores which tag the UID came from, so one original UID found as a SOP Instance
        /// UID, a referenced SOP instance UID or a media storage instance UID in any file maps to
        /// one new UID, keeping cross-references intact. Empty input returns "" and is not stored.
        /// </summary>
        static string CreateOrFindUID(UID_TYPE type, string inUid)
        {
            if (inUid == "")
            {
                return "";
            }

            //create the value if not exist
            string newUid;
            string key = type.ToString() + "_" + inUid;
            //return the uid value if exist
            if (UID.TryGetValue(key, out newUid))
            {
                return newUid;
            }
            newUid = uidGen.CreateUID(type);
            UID.Add(key, newUid);
            return newUid;
        }

        /// <summary>
        /// Remaps the four frame-of-reference UID tags that GetElement finds on obj, each through
        /// SetSingleReferencedUID.
        /// </summary>
        static void SetAllReferencedValues(DCXOBJ obj)
        {
            SetSingleReferencedUID(obj, DICOM_TAGS_ENUM.FrameOfReferenceUID);
            SetSingleReferencedUID(obj, DICOM_TAGS_ENUM.ReferencedFrameOfReferenceUID);
            SetSingleReferencedUID(obj, DICOM_TAGS_ENUM.SynchronizationFrameOfReferenceUID);
            SetSingleReferencedUID(obj, DICOM_TAGS_ENUM.RelatedFrameOfReferenceUID);
        }

        /// <summary>
        /// Scans the top-level elements with an iterator and returns the value of the first whose
        /// tag matches, or "" when none matches or its value is null. Unlike GetTagValue it catches
        /// no exceptions.
        /// </summary>
        private static string GetMainLevelUID(DCXOBJ obj, DICOM_TAGS_ENUM tag)
        {
            DCXELMIterator iter = obj.iterator();
            DCXELM curElem = null;
            for (; !iter.AtEnd(); iter.Next())
            {
                curElem = iter.Get();
                if (curElem.Tag == (int)tag)
                {
                    return (curElem.Value != null ? curElem.Value.ToString() : "");
                }
            }
            return "";
        }

        /// <summary>
        /// Starts the recursive element walk at the top level of obj.
        /// </summary>
        static void AnonymizeAllSeriesUIDAndSOPInstanceUID(DCXOBJ obj, bool RemovePrivateTags)
        {
            DCXELMIterator elIt = obj.iterator();
            AnonymizeIterator(elIt, obj, RemovePrivateTags);
        }

        /// <summary>
        /// Walks one element list and edits it in place through its owner obj: unknown tags are
        /// treated as private, sequences recurse through AnonymizeSequence, and series and SOP
        /// instance UIDs are remapped. Each element is handled inside its own try, so an element
        /// that throws is skipped and the walk goes on with the next one.
        /// </summary>
        private static void AnonymizeIterator(DCXELMIterator elIt, DCXOBJ obj, bool RemovePrivateTags)
        {
            DCXELM curEl = null;
            while (!elIt.AtEnd())
            {
                curEl = elIt.Get();
                try
                {
                    // A tag with no named member in DICOM_TAGS_ENUM formats as its number, so its
                    // name starts with a digit; those are the tags treated as private here.
                    DICOM_TAGS_ENUM curTag = (DICOM_TAGS_ENUM)curEl.Tag;
                    if (Char.IsDigit(curTag.ToString()[0]))
                    {
                        //personal tags
                        if (RemovePrivateTags) obj.RemoveElement(curEl.Tag);
                        // Advances here because continue skips the shared Next at the bottom of
                        // the loop; without it the loop would stay on this element forever.
                        elIt.Next();
                        continue;
                    }

                    // Sequence elements are rebuilt by AnonymizeSequence, which inserts the new
                    // element itself, so they skip the insertElement below.
                    if (curEl.ValueRepresentation == VR_CODE.VR_CODE_SQ)
                    {
                        AnonymizeSequence(curEl, obj, RemovePrivateTags);
                    }
                    else
                    {
                        // The series UID uses the series type, so every file of one series gets
                        // the same new series UID.
                        if (curTag == DICOM_TAGS_ENUM.seriesInstanceUID)
                        {
                            curEl.Value = CreateOrFindUID(UID_TYPE.UID_TYPE_SERIES, curEl.Value.ToString());
                        }
                        // SOP instance UIDs and the references to them share the instance type, so
                        // a reference to another file's SOP Instance UID becomes that file's new
                        // UID, whichever of the two files is processed first.
                        if (curTag == DICOM_TAGS_ENUM.sopInstanceUID
                            || curTag == DICOM_TAGS_ENUM.ReferencedSOPInstanceUID
                            || curTag == DICOM_TAGS_ENUM.ReferencedSOPInstanceUIDInFile)
                        {
                            curEl.Value = CreateOrFindUID(UID_TYPE.UID_TYPE_INSTANCE, curEl.Value.ToString());
                        }
                        // Writes the element back into obj whether or not its value changed.
                        obj.insertElement(curEl);
                    }
                }
                catch (Exception ex)
                {
                    //ignore issues in parameters
                    //continue to next 
                }
                elIt.Next();
            }
        }

        /// <summary>
        /// Rebuilds a sequence element. Each item is walked recursively with the item itself as
        /// owner and collected into a fresh DCXOBJIterator; a new element with the original tag
        /// then takes that iterator as its value and is inserted into the parent obj. Sequences
        /// nested in items go through this same path, so any depth is handled.
        /// </summary>
        private static void AnonymizeSequence(DCXELM elSeq, DCXOBJ obj, bool RemovePrivateTags)
        {
            DCXOBJIterator objIt = new DCXOBJIterator();
            DCXOBJIterator seqIt = elSeq.Value as DCXOBJIterator;
            // The as cast gives null when the value isn't an item iterator, and such an element is
            // left as it is.
            if (seqIt == null)
                return;


            DCXOBJ curObj = null;
            for (; !seqIt.AtEnd(); seqIt.Next())
            {
                curObj = seqIt.Get();
                DCXELMIterator elIt = curObj.iterator();
                AnonymizeIterator(elIt, curObj, RemovePrivateTags);
                objIt.Insert(curObj);
                // The per-item element iterator goes to DCXFunctions.ReleaseComObject only after
                // the item has been copied into objIt.
                if (elIt != null) DICOMCommon.DCXFunctions.ReleaseComObject(elIt);
            }

            var newSeqEl = new DCXELM();
            newSeqEl.Init(elSeq.Tag);
            newSeqEl.Value = objIt;
            obj.insertElement(newSeqEl);
        }

        /// <summary>
        /// Reads one tag and, when it has a value, replaces it with the instance-type mapping of
        /// that value; an empty or missing tag is left alone. The instance type is shared with SOP
        /// UIDs, so one original string maps to one new UID wherever it appears.
        /// </summary>
        private static void SetSingleReferencedUID(DCXOBJ obj, DICOM_TAGS_ENUM tag)
        {
            string oldUid = GetTagValue(obj, tag);
            if (oldUid != "")
            {
                SetTagValue(obj, tag, CreateOrFindUID(UID_TYPE.UID_TYPE_INSTANCE, oldUid));
            }
        }

        #endregion

        /// <summary>
        /// Sex, size, weight and age are read first because EmptyTagsByStandard clears every group
        /// 0010 element, which in DICOM includes these, and they are written back afterwards. The
        /// replacement name, ID and accession number come from the static fields, which
        /// CreateOrFindGuidValues must have set for this object.
        /// </summary>
        public static void AnonymizeDICOM(DCXOBJ obj, bool RemovePrivateTags)
        {
            string PatientsSex = GetTagValue(obj, DICOM_TAGS_ENUM.PatientsSex);
            string PatientsSize = GetTagValue(obj, DICOM_TAGS_ENUM.PatientsSize);
            string PatientsWeight = GetTagValue(obj, DICOM_TAGS_ENUM.PatientsWeight);
            string PatientsAge = GetTagValue(obj, DICOM_TAGS_ENUM.PatientsAge);

            double newAge = 0;
            // With no age value, the age is derived from a yyyyMMdd birth date as days since birth
            // divided by 365.25; a birth date 14,610 days ago gives 14610 / 365.25 = 40.0.
            // "NotValid" marks a missing or unparsable birth date and means no age is written.
            if (PatientsAge == "")
            {
                string birthDate = GetTagValue(obj, DICOM_TAGS_ENUM.PatientsBirthDate);
                if (birthDate != "")
                {
                    try
                    {
                        // ParseExact with the invariant culture accepts only the 8-digit form, so
                        // anything else throws and sets "NotValid".
                        DateTime bd = DateTime.ParseExact(birthDate, "yyyyMMdd", CultureInfo.InvariantCulture);
                        TimeSpan diff = DateTime.Now.Subtract(bd);
                        newAge = diff.TotalDays / 365.25;
                    }
                    catch (Exception ex)
                    {
                        PatientsAge = "NotValid";//not valid birthDate value - so if we don't have age value we need to remove the birthday value
                    }
                }
                else
                {
                    PatientsAge = "NotValid";//no birthDate value - so if we don't have age value we need to remove the birthday value
                }
            }

            //remove sensitive data
            //different between de-identification profiles
            EmptyTagsByStandard(obj);

            // These replace only elements that already exist; a file without an accession number
            // stays without one, and an empty original gives an empty value.
            SetTagValue(obj, DICOM_TAGS_ENUM.AccessionNumber, newAccNum);
            SetTagValue(obj, DICOM_TAGS_ENUM.PatientsName, newPatName);
            SetTagValue(obj, DICOM_TAGS_ENUM.patientID, newPatId);
            // Restores the values saved before the patient group was cleared; a tag that was
            // missing stays missing because CreateIfNeed is false.
            SetTagValue(obj, DICOM_TAGS_ENUM.PatientsSize, PatientsSize);
            SetTagValue(obj, DICOM_TAGS_ENUM.PatientsWeight, PatientsWeight);
            SetTagValue(obj, DICOM_TAGS_ENUM.PatientsSex, PatientsSex);
            // For an empty age the derived value is created even if the tag was absent; ToString()
            // uses the current culture, so 40.46 may come out as "40,46" on some machines. A
            // non-empty original age is written back unchanged, and "NotValid" writes nothing.
            if (PatientsAge == "")
            {
                //add patient age tag
                SetTagValue(obj, DICOM_TAGS_ENUM.PatientsAge, Math.Round(newAge, 2).ToString(), true);
            }
            else if (PatientsAge != "NotValid")
            {
                SetTagValue(obj, DICOM_TAGS_ENUM.PatientsAge, PatientsAge);
            }

            // Every output file gets these markers: the identity-removed flag is created when
            // absent, and the fixed code sequence is inserted.
            SetTagValue(obj, DICOM_TAGS_ENUM.PatientIdentifyRemoved, "YES", true);
            CreateDeIdentificationMethodCodeSequence(obj);

            //create a new study instance UID
            SetTagValue(obj, DICOM_TAGS_ENUM.studyInstanceUID, CreateOrFindUID(UID_TYPE.UID_TYPE_STUDY, GetTagValue(obj, DICOM_TAGS_ENUM.studyInstanceUID)));
            // Frame-of-reference UIDs use the instance type, so they share one map with the SOP
            // instance UIDs.
            SetAllReferencedValues(obj);

            // Walks all elements including sequence items; private tags are removed here only when
            // RemovePrivateTags is true.
            AnonymizeAllSeriesUIDAndSOPInstanceUID(obj, RemovePrivateTags);

            // Runs after the walk; MediaStorageSOPInstanceUID uses the same instance-type key as
            // the SOP Instance UID, so both get the same new value when they held the same
            // original.
            SetAdditionalUIDsByStandard(obj);

            // Removal comes last, so tags that were emptied or remapped above are still dropped if
            // they are on the removal list.
            RemoveTagsByStandard(obj);
        }

        /// <summary>
        /// Remaps further UID tags, all but the last two with the other type. Missing tags give ""
        /// and are not created, and existing empty ones stay empty. StorageMediaFileSetUID and
        /// InstanceCreatorUID were emptied by EmptyTagsByStandard before this runs, so here they
        /// read as "" and stay empty.
        /// </summary>
        private static void SetAdditionalUIDsByStandard(DCXOBJ obj)
        {
            SetTagValue(obj, DICOM_TAGS_ENUM.ConcatenationUID, CreateOrFindUID(UID_TYPE.UID_TYPE_OTHER, GetTagValue(obj, DICOM_TAGS_ENUM.ConcatenationUID)));
            SetTagValue(obj, DICOM_TAGS_ENUM.CodeSetExtensionCreatorUID, CreateOrFindUID(UID_TYPE.UID_TYPE_OTHER, GetTagValue(obj, DICOM_TAGS_ENUM.CodeSetExtensionCreatorUID)));
            SetTagValue(obj, DICOM_TAGS_ENUM.CreatorVersionUID, CreateOrFindUID(UID_TYPE.UID_TYPE_OTHER, GetTagValue(obj, DICOM_TAGS_ENUM.CreatorVersionUID)));
            SetTagValue(obj, DICOM_TAGS_ENUM.DeviceUID, CreateOrFindUID(UID_TYPE.UID_TYPE_OTHER, GetTagValue(obj, DICOM_TAGS_ENUM.DeviceUID)));
            SetTagValue(obj, DICOM_TAGS_ENUM.DimensionOrganizationUID, CreateOrFindUID(UID_TYPE.UID_TYPE_OTHER, GetTagValue(obj, DICOM_TAGS_ENUM.DimensionOrganizationUID)));
            SetTagValue(obj, DICOM_TAGS_ENUM.DoseReferenceUID, CreateOrFindUID(UID_TYPE.UID_TYPE_OTHER, GetTagValue(obj, DICOM_TAGS_ENUM.DoseReferenceUID)));
            SetTagValue(obj, DICOM_TAGS_ENUM.FiducialUID, CreateOrFindUID(UID_TYPE.UID_TYPE_OTHER, GetTagValue(obj, DICOM_TAGS_ENUM.FiducialUID)));
            SetTagValue(obj, DICOM_TAGS_ENUM.InstanceCreatorUID, CreateOrFindUID(UID_TYPE.UID_TYPE_OTHER, GetTagValue(obj, DICOM_TAGS_ENUM.InstanceCreatorUID)));
            SetTagValue(obj, DICOM_TAGS_ENUM.IrradiationEventUID, CreateOrFindUID(UID_TYPE.UID_TYPE_OTHER, GetTagValue(obj, DICOM_TAGS_ENUM.IrradiationEventUID)));
            SetTagValue(obj, DICOM_TAGS_ENUM.RETIRED_LargePaletteColorLookupTableUID, CreateOrFindUID(UID_TYPE.UID_TYPE_OTHER, GetTagValue(obj, DICOM_TAGS_ENUM.RETIRED_LargePaletteColorLookupTableUID)));
            SetTagValue(obj, DICOM_TAGS_ENUM.PaletteColorLookupTableUID, CreateOrFindUID(UID_TYPE.UID_TYPE_OTHER, GetTagValue(obj, DICOM_TAGS_ENUM.PaletteColorLookupTableUID)));
            SetTagValue(obj, DICOM_TAGS_ENUM.ReferencedGeneralPurposeScheduledProcedureStepTransactionUID, CreateOrFindUID(UID_TYPE.UID_TYPE_OTHER, GetTagValue(obj, DICOM_TAGS_ENUM.ReferencedGeneralPurposeScheduledProcedureStepTransactionUID)));
            SetTagValue(obj, DICOM_TAGS_ENUM.StorageMediaFileSetUID, CreateOrFindUID(UID_TYPE.UID_TYPE_OTHER, GetTagValue(obj, DICOM_TAGS_ENUM.StorageMediaFileSetUID)));
            SetTagValue(obj, DICOM_TAGS_ENUM.RETIRED_TemplateExtensionCreatorUID, CreateOrFindUID(UID_TYPE.UID_TYPE_OTHER, GetTagValue(obj, DICOM_TAGS_ENUM.RETIRED_TemplateExtensionCreatorUID)));
            SetTagValue(obj, DICOM_TAGS_ENUM.RETIRED_TemplateExtensionOrganizationUID, CreateOrFindUID(UID_TYPE.UID_TYPE_OTHER, GetTagValue(obj, DICOM_TAGS_ENUM.RETIRED_TemplateExtensionOrganizationUID)));
            SetTagValue(obj, DICOM_TAGS_ENUM.transactionUID, CreateOrFindUID(UID_TYPE.UID_TYPE_OTHER, GetTagValue(obj, DICOM_TAGS_ENUM.transactionUID)));
            SetTagValue(obj, DICOM_TAGS_ENUM.UID, CreateOrFindUID(UID_TYPE.UID_TYPE_OTHER, GetTagValue(obj, DICOM_TAGS_ENUM.UID)));
            SetTagValue(obj, DICOM_TAGS_ENUM.RequestedSOPInstanceUID, CreateOrFindUID(UID_TYPE.UID_TYPE_INSTANCE, GetTagValue(obj, DICOM_TAGS_ENUM.RequestedSOPInstanceUID)));
            //media storage instance UID
            SetTagValue(obj, DICOM_TAGS_ENUM.MediaStorageSOPInstanceUID, CreateOrFindUID(UID_TYPE.UID_TYPE_INSTANCE, GetTagValue(obj, DICOM_TAGS_ENUM.MediaStorageSOPInstanceUID)));
        }

        /// <summary>
        /// Blanks the listed tags and all of group 0010 where they exist; SetTagEmpty creates no
        /// missing tag. Some of these, such as InstitutionalDepartmentName and PhysiciansOfRecord,
        /// are also on the removal list and end up removed in the last step.
        /// </summary>
        private static void EmptyTagsByStandard(DCXOBJ obj)
        {
            SetTagEmpty(obj, DICOM_TAGS_ENUM.InstitutionName);
            SetTagEmpty(obj, DICOM_TAGS_ENUM.ReferringPhysiciansName);
            SetTagEmpty(obj, DICOM_TAGS_ENUM.ReferringPhysiciansAddress);
            SetTagEmpty(obj, DICOM_TAGS_ENUM.ReferringPhysiciansTelephoneNumbers);
            SetTagEmpty(obj, DICOM_TAGS_ENUM.StationName);
            SetTagEmpty(obj, DICOM_TAGS_ENUM.InstitutionalDepartmentName);
            SetTagEmpty(obj, DICOM_TAGS_ENUM.PhysiciansOfRecord);
            SetTagEmpty(obj, DICOM_TAGS_ENUM.PerformingPhysiciansName);
            SetTagEmpty(obj, DICOM_TAGS_ENUM.NameOfPhysiciansReadingStudy);
            SetTagEmpty(obj, DICOM_TAGS_ENUM.OperatorsName);
            SetTagEmpty(obj, DICOM_TAGS_ENUM.DeviceSerialNumber);
            SetTagEmpty(obj, DICOM_TAGS_ENUM.StorageMediaFileSetUID);
            // Clears patient name, ID and every other group 0010 element; AnonymizeDICOM
            // afterwards writes the replacements and the saved sex, size, weight and age.
            SetGroup0010TagsEmpty(obj);
            SetTagEmpty(obj, DICOM_TAGS_ENUM.InstanceCreatorUID);
            SetTagEmpty(obj, DICOM_TAGS_ENUM.StudyDescription);
            SetTagEmpty(obj, DICOM_TAGS_ENUM.SeriesDescription);
            SetTagEmpty(obj, DICOM_TAGS_ENUM.DerivationDescription);
            SetTagEmpty(obj, DICOM_TAGS_ENUM.ProtocolName);
            SetTagEmpty(obj, DICOM_TAGS_ENUM.StudyID);
            SetTagEmpty(obj, DICOM_TAGS_ENUM.ContentCreatorsName);
            SetTagEmpty(obj, DICOM_TAGS_ENUM.ContentDate);
            SetTagEmpty(obj, DICOM_TAGS_ENUM.ContentTime);
            SetTagEmpty(obj, DICOM_TAGS_ENUM.ContrastBolusAgent);
            SetTagEmpty(obj, DICOM_TAGS_ENUM.RequestedProcedureDescription);
            SetTagEmpty(obj, DICOM_TAGS_ENUM.StartAcquisitionDateTime);
            SetTagEmpty(obj, DICOM_TAGS_ENUM.StudyDate);
            SetTagEmpty(obj, DICOM_TAGS_ENUM.StudyTime);
        }

        /// <summary>
        /// Deletes each listed element that GetElement finds on obj. Each call is independent, so a
        /// tag listed twice finds nothing the second time, and a tag the object lacks costs only a
        /// lookup.
        /// </summary>
        private static void RemoveTagsByStandard(DCXOBJ obj)
        {
            RemoveTags(obj, DICOM_TAGS_ENUM.AcquisitionContextSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.AcquisitionDate);
            RemoveTags(obj, DICOM_TAGS_ENUM.AcquisitionDatetime);
            RemoveTags(obj, DICOM_TAGS_ENUM.AcquisitionProtocolDescription);
            RemoveTags(obj, DICOM_TAGS_ENUM.AcquisitionDeviceProcessingDescription);
            RemoveTags(obj, DICOM_TAGS_ENUM.ActualHumanPerformersSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.AdditionalPatientHistory);
            RemoveTags(obj, DICOM_TAGS_ENUM.AdmissionID);
            RemoveTags(obj, DICOM_TAGS_ENUM.AdmittingDate);
            RemoveTags(obj, DICOM_TAGS_ENUM.AdmittingDiagnosesCodeSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.AdmittingDiagnosesDescription);
            RemoveTags(obj, DICOM_TAGS_ENUM.AdmittingDate);
            RemoveTags(obj, DICOM_TAGS_ENUM.AdmittingTime);
            RemoveTags(obj, DICOM_TAGS_ENUM.AffectedSopInstanceUID);
            RemoveTags(obj, DICOM_TAGS_ENUM.ContrastAllergies);
            RemoveTags(obj, DICOM_TAGS_ENUM.AuthorObserverSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.BranchOfService);
            RemoveTags(obj, DICOM_TAGS_ENUM.CassetteID);
            RemoveTags(obj, DICOM_TAGS_ENUM.CommentsOnThePerformedProcedureStep);
            RemoveTags(obj, DICOM_TAGS_ENUM.ConfidentialityConstraintOnPatientDataDescription);
            RemoveTags(obj, DICOM_TAGS_ENUM.ContentCreatorsIdentificationSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.ContentSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.ContributionDescription);
            RemoveTags(obj, DICOM_TAGS_ENUM.CountryOfResidence);
            RemoveTags(obj, DICOM_TAGS_ENUM.CurrentPatientLocation);
            RemoveTags(obj, DICOM_TAGS_ENUM.CurveData);
            RemoveTags(obj, DICOM_TAGS_ENUM.CurveDate);
            RemoveTags(obj, DICOM_TAGS_ENUM.CurveTime);
            RemoveTags(obj, DICOM_TAGS_ENUM.CustodialOrganizationSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.DataSetTrailingPadding);
            RemoveTags(obj, DICOM_TAGS_ENUM.DerivationDescription);
            RemoveTags(obj, DICOM_TAGS_ENUM.DetectorID);
            RemoveTags(obj, DICOM_TAGS_ENUM.DigitalSignatureUID);
            RemoveTags(obj, DICOM_TAGS_ENUM.DigitalSignaturesSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.DischargeDiagnosisDescription);
            RemoveTags(obj, DICOM_TAGS_ENUM.DistributionAddress);
            RemoveTags(obj, DICOM_TAGS_ENUM.DistributionName);
            RemoveTags(obj, DICOM_TAGS_ENUM.EndAcquisitionDateTime);
            RemoveTags(obj, DICOM_TAGS_ENUM.EthnicGroup);
            RemoveTags(obj, DICOM_TAGS_ENUM.ExpectedCompletionDateAndTime);
            RemoveTags(obj, DICOM_TAGS_ENUM.FillerOrderNumberImagingServiceRequest);
            RemoveTags(obj, DICOM_TAGS_ENUM.FrameComments);
            RemoveTags(obj, DICOM_TAGS_ENUM.GantryID);
            RemoveTags(obj, DICOM_TAGS_ENUM.GeneratorID);
            RemoveTags(obj, DICOM_TAGS_ENUM.HumanPerformersName);
            RemoveTags(obj, DICOM_TAGS_ENUM.HumanPerformersOrganization);
            RemoveTags(obj, DICOM_TAGS_ENUM.IconImageSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.ACR_NEMA_IdentifyingComments);
            RemoveTags(obj, DICOM_TAGS_ENUM.ImageComments);
            RemoveTags(obj, DICOM_TAGS_ENUM.ImagingServiceRequestComments);
            RemoveTags(obj, DICOM_TAGS_ENUM.Impressions);
            RemoveTags(obj, DICOM_TAGS_ENUM.InstitutionAddress);
            RemoveTags(obj, DICOM_TAGS_ENUM.InstitutionCodeSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.InstitutionalDepartmentName);
            RemoveTags(obj, DICOM_TAGS_ENUM.ACR_NEMA_InsurancePlanIdentification);
            RemoveTags(obj, DICOM_TAGS_ENUM.IntendedRecipientsOfResultsIdentificationSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.InterpretationApproverSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.InterpretationAuthor);
            RemoveTags(obj, DICOM_TAGS_ENUM.InterpretationRecorder);
            RemoveTags(obj, DICOM_TAGS_ENUM.InterpretationDiagnosisDescription);
            RemoveTags(obj, DICOM_TAGS_ENUM.InterpretationIDIssuer);
            RemoveTags(obj, DICOM_TAGS_ENUM.InterpretationText);
            RemoveTags(obj, DICOM_TAGS_ENUM.InterpretationTranscriber);
            RemoveTags(obj, DICOM_TAGS_ENUM.IssuerOfAdmissionID);
            RemoveTags(obj, DICOM_TAGS_ENUM.LastMenstrualDate);
            RemoveTags(obj, DICOM_TAGS_ENUM.MAC);
            RemoveTags(obj, DICOM_TAGS_ENUM.MedicalAlerts);
            RemoveTags(obj, DICOM_TAGS_ENUM.MedicalRecordLocator);
            RemoveTags(obj, DICOM_TAGS_ENUM.MilitaryRank);
            RemoveTags(obj, DICOM_TAGS_ENUM.ModifiedAttributesSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.ACR_NEMA_ModifiedImageDescription);
            RemoveTags(obj, DICOM_TAGS_ENUM.ACR_NEMA_ModifyingDeviceID);
            RemoveTags(obj, DICOM_TAGS_ENUM.ACR_NEMA_ModifyingDeviceManufacturer);
            RemoveTags(obj, DICOM_TAGS_ENUM.NameOfPhysiciansReadingStudy);
            RemoveTags(obj, DICOM_TAGS_ENUM.NamesOfIntendedRecipientsOfResults);
            RemoveTags(obj, DICOM_TAGS_ENUM.Occupation);
            RemoveTags(obj, DICOM_TAGS_ENUM.OperatorIdentificationSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.OriginalAttributesSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.OrderCallbackPhoneNumber);
            RemoveTags(obj, DICOM_TAGS_ENUM.OrderEnteredBy);
            RemoveTags(obj, DICOM_TAGS_ENUM.OrderEnterersLocation);
            RemoveTags(obj, DICOM_TAGS_ENUM.OtherPatientIDs);
            RemoveTags(obj, DICOM_TAGS_ENUM.OtherPatientIDsSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.OtherPatientNames);
            RemoveTags(obj, DICOM_TAGS_ENUM.OverlayData);
            RemoveTags(obj, DICOM_TAGS_ENUM.OverlayDate);
            RemoveTags(obj, DICOM_TAGS_ENUM.OverlayTime);
            RemoveTags(obj, DICOM_TAGS_ENUM.ACR_NEMA_OverlayComments);
            RemoveTags(obj, DICOM_TAGS_ENUM.ParticipantSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.PatientState);
            RemoveTags(obj, DICOM_TAGS_ENUM.PatientsInstitutionResidence);
            RemoveTags(obj, DICOM_TAGS_ENUM.PatientTransportArrangements);
            RemoveTags(obj, DICOM_TAGS_ENUM.PerformedLocation);
            RemoveTags(obj, DICOM_TAGS_ENUM.PerformedProcedureStepDescription);
            RemoveTags(obj, DICOM_TAGS_ENUM.PerformedProcedureStepEndDate);
            RemoveTags(obj, DICOM_TAGS_ENUM.PerformedProcedureStepEndTime);
            RemoveTags(obj, DICOM_TAGS_ENUM.PerformedProcedureStepStartDate);
            RemoveTags(obj, DICOM_TAGS_ENUM.PerformedProcedureStepStartTime);
            RemoveTags(obj, DICOM_TAGS_ENUM.PerformedProcedureStepID);
            RemoveTags(obj, DICOM_TAGS_ENUM.PerformedStationAETitle);
            RemoveTags(obj, DICOM_TAGS_ENUM.PerformedStationGeographicLocationCodeSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.PerformedStationName);
            RemoveTags(obj, DICOM_TAGS_ENUM.PerformedStationNameCodeSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.PerformingPhysicianIdentificationSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.PersonsAddress);
            RemoveTags(obj, DICOM_TAGS_ENUM.PersonName);
            RemoveTags(obj, DICOM_TAGS_ENUM.PersonsTelephoneNumbers);
            RemoveTags(obj, DICOM_TAGS_ENUM.PhysicianApprovingInterpretation);
            RemoveTags(obj, DICOM_TAGS_ENUM.PhysiciansReadingStudyIdentificationSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.PhysiciansOfRecord);
            RemoveTags(obj, DICOM_TAGS_ENUM.PhysiciansOfRecordIdentificationSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.PlacerOrderNumberImagingServiceRequest);
            RemoveTags(obj, DICOM_TAGS_ENUM.PlateID);
            RemoveTags(obj, DICOM_TAGS_ENUM.PreMedication);
            RemoveTags(obj, DICOM_TAGS_ENUM.PregnancyStatus);
            RemoveTags(obj, DICOM_TAGS_ENUM.RETIRED_ReasonForTheImagingServiceRequest);
            RemoveTags(obj, DICOM_TAGS_ENUM.ReasonForStudy);
            RemoveTags(obj, DICOM_TAGS_ENUM.ReferencedDigitalSignatureSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.ReferencedPatientAliasSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.ReferencedPatientSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.ReferencedPerformedProcedureStepSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.ReferencedSOPInstanceMACSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.ReferencedStudySequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.ReferringPhysiciansAddress);
            RemoveTags(obj, DICOM_TAGS_ENUM.ReferringPhysicianIdentificationSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.ReferringPhysiciansTelephoneNumbers);
            RemoveTags(obj, DICOM_TAGS_ENUM.RegionOfResidence);
            RemoveTags(obj, DICOM_TAGS_ENUM.RequestAttributesSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.RequestedContrastAgent);
            RemoveTags(obj, DICOM_TAGS_ENUM.RequestedProcedureComments);
            RemoveTags(obj, DICOM_TAGS_ENUM.RequestedProcedureID);
            RemoveTags(obj, DICOM_TAGS_ENUM.RequestedProcedureLocation);
            RemoveTags(obj, DICOM_TAGS_ENUM.RequestingPhysician);
            RemoveTags(obj, DICOM_TAGS_ENUM.RequestingService);
            RemoveTags(obj, DICOM_TAGS_ENUM.ResponsibleOrganization);
            RemoveTags(obj, DICOM_TAGS_ENUM.ResponsiblePerson);
            RemoveTags(obj, DICOM_TAGS_ENUM.ResultsComments);
            RemoveTags(obj, DICOM_TAGS_ENUM.ResultsDistributionListSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.ResultsIDIssuer);
            RemoveTags(obj, DICOM_TAGS_ENUM.ReviewerName);
            RemoveTags(obj, DICOM_TAGS_ENUM.ScheduledHumanPerformersSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.ScheduledPatientInstitutionResidence);
            RemoveTags(obj, DICOM_TAGS_ENUM.ScheduledPerformingPhysiciansName);
            RemoveTags(obj, DICOM_TAGS_ENUM.ScheduledPerformingPhysicianIdentificationSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.ScheduledProcedureStepDescription);
            RemoveTags(obj, DICOM_TAGS_ENUM.ScheduledProcedureStepEndDate);
            RemoveTags(obj, DICOM_TAGS_ENUM.ScheduledProcedureStepEndTime);
            RemoveTags(obj, DICOM_TAGS_ENUM.ScheduledProcedureStepLocation);
            RemoveTags(obj, DICOM_TAGS_ENUM.ScheduledProcedureStepStartDate);
            RemoveTags(obj, DICOM_TAGS_ENUM.ScheduledProcedureStepStartTime);
            RemoveTags(obj, DICOM_TAGS_ENUM.ScheduledProcedureStepStartDateAndTime);
            RemoveTags(obj, DICOM_TAGS_ENUM.ScheduledProcedureStepModificationDateAndTime);
            RemoveTags(obj, DICOM_TAGS_ENUM.ScheduledStationAETitle);
            RemoveTags(obj, DICOM_TAGS_ENUM.ScheduledStationGeographicLocationCodeSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.ScheduledStationName);
            RemoveTags(obj, DICOM_TAGS_ENUM.ScheduledStationNameCodeSequence);
            RemoveTags(obj, DICOM_TAGS_ENUM.ScheduledStudyLocation);
            RemoveTags(obj, DICOM_TAGS_ENUM.ScheduledStudyLocationAETitles);
            RemoveTags(obj, DICOM_TAGS_ENUM.SeriesDate);
            RemoveTags(obj, DICOM_TAGS_ENUM.SeriesTime);
            RemoveTags(obj, DICOM_TAGS_ENUM.ServiceEpisodeDescription);
            RemoveTags(obj, DICOM_TAGS_ENUM.ServiceEpisodeID);
            RemoveTags(obj, DICOM_TAGS_ENUM.SmokingStatus);
            RemoveTags(obj, DICOM_TAGS_ENUM.SourceSerialNumber);
            RemoveTags(obj, DICOM_TAGS_ENUM.SpecialNeeds);
            RemoveTags(obj, DICOM_TAGS_ENUM.StudyComments);
            RemoveTags(obj, DICOM_TAGS_ENUM.StudyIDIssuer);
            RemoveTags(obj, DICOM_TAGS_ENUM.ACR_NEMA_TextComments);
            RemoveTags(obj, DICOM_TAGS_ENUM.TextString);
            RemoveTags(obj, DICOM_TAGS_ENUM.TimezoneOffsetFromUTC);
            RemoveTags(obj, DICOM_TAGS_ENUM.TopicAuthor);
            RemoveTags(obj, DICOM_TAGS_ENUM.TopicKeyWords);
            RemoveTags(obj, DICOM_TAGS_ENUM.TopicSubject);
            RemoveTags(obj, DICOM_TAGS_ENUM.TopicTitle);
            RemoveTags(obj, DICOM_TAGS_ENUM.VerifyingOrganization);
            RemoveTags(obj, DICOM_TAGS_ENUM.VerifyingObserverName);
            RemoveTags(obj, DICOM_TAGS_ENUM.VisitComments);
        }

        /// <summary>
        /// Builds a one-item sequence whose item holds a code value, the coding scheme designator
        /// "DCM" and a code meaning, then inserts it into obj. The values are fixed, so every
        /// processed file gets the same content.
        /// </summary>
        private static void CreateDeIdentificationMethodCodeSequence(DCXOBJ obj)
        {
            DCXOBJIterator objIt = new DCXOBJIterator();
            DCXOBJ curObj = new DCXOBJ();
            DCXELM el = new DCXELM();
            el.Init((int)DICOM_TAGS_ENUM.CodeValue);
            el.Value = "113100";
            curObj.insertElement(el);
            el = new DCXELM();
            el.Init((int)DICOM_TAGS_ENUM.codingSchemedDesignator);
            el.Value = "DCM";
            curObj.insertElement(el);
            el = new DCXELM();
            el.Init((int)DICOM_TAGS_ENUM.codeMeaning);
            el.Value = "Basic Application Confidentiality Profile";
            curObj.insertElement(el);
            objIt.Insert(curObj);


            DCXELM seqEl = new DCXELM();
            seqEl.Init(0x00120064);//de-identification method code sequence
            seqEl.Value = objIt;
            obj.insertElement(seqEl);

        }

        /// <summary>
        /// Removes the tag only when GetElement returns it; a COMException from either call is
        /// caught, so one failing tag doesn't stop the rest of the removal list.
        /// </summary>
        private static void RemoveTags(DCXOBJ obj, DICOM_TAGS_ENUM tag)
        {
            try
            {
                DCXELM el = obj.GetElement((int)tag);
                if (el != null)
                {
                    //remove the value
                    obj.RemoveElement((int)tag);
                }
            }
            catch (COMException ex)
            {
            }
        }

        /// <summary>
        /// Iterates the top-level elements and empties each whose tag lies in
        /// [PERSONAL_GROUP_START, PERSONAL_GROUP_END). Tag 0x00101010 (1,052,688) is inside,
        /// 0x00080020 is not. The write goes through SetTagValue, which looks the element up again
        /// by tag.
        /// </summary>
        private static void SetGroup0010TagsEmpty(DCXOBJ obj)
        {
            DCXELMIterator iter = obj.iterator();
            // A null iterator leaves the object unchanged.
            if (iter == null)
                return;

            for (; !iter.AtEnd(); iter.Next())
            {
                DCXELM curElem = iter.Get();
                if (curElem.Tag >= PERSONAL_GROUP_START && curElem.Tag < PERSONAL_GROUP_END)
                {
                    SetTagEmpty(obj, (DICOM_TAGS_ENUM)curElem.Tag);
                }
            }
        }

        /// <summary>
        /// Sets an existing element to the empty string; a missing tag is not created.
        /// </summary>
        private static void SetTagEmpty(DCXOBJ obj, DICOM_TAGS_ENUM tag)
        {
            SetTagValue(obj, tag, "");
        }

        /// <summary>
        /// Replaces the value of an existing element and reinserts it; for a missing tag it creates
        /// one only when CreateIfNeed is true, otherwise nothing happens. A COMException from the
        /// library is caught here, so callers get no sign that a write failed.
        /// </summary>
        private static void SetTagValue(DCXOBJ obj, DICOM_TAGS_ENUM tag, string Value, bool CreateIfNeed = false)
        {
            try
            {
                DCXELM el = obj.GetElement((int)tag);
                if (el != null)
                {
                    el.Value = Value;
                    obj.insertElement(el);
                }
                else
                {
                    if (CreateIfNeed)
                    {
                        el = new DCXELM();
                        el.Init((int)tag);
                        el.Value = Value;
                        obj.insertElement(el);
                    }
                }
            }

            catch (COMException ex)
            { }
        }

        /// <summary>
        /// Returns the element's value as a string, or "" when the element is missing, its value is
        /// null or any exception occurs, so callers can't tell an absent tag from an empty one. The
        /// callers above treat "" as nothing to replace.
        /// </summary>
        private static string GetTagValue(DCXOBJ obj, DICOM_TAGS_ENUM tag)
        {
            try
            {
                DCXELM el = obj.GetElement((int)tag);
                if (el != null)
                {
                    if (el.Value != null)
                        return el.Value.ToString();
                }
            }
            catch (Exception ex)
            {
                return "";
            }
            return "";
        }
    }
}
