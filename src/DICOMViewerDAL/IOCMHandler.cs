/*
 * Writes a study's tag edits back to DICOM files and can also build a key object that lists the
 * affected instances. SaveIOCMObjects opens each image and can move it into a regenerated series,
 * with new series and instance UIDs, a series number and a reference back to its source. It then
 * loads the image into an XML structure, applies the edit list and saves only the files that
 * received at least one edit. The UID and reference helpers below serve only that new-series step.
 * The shared DICOMStructure state is cleared at the start of every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;
using System.Xml;
using DICOMCommon;

namespace DICOMViewerDAL
{
    public class IOCMHandler
    {
        /// <summary>
        /// Returns the path of each file written, with the key object's path last if one was
        /// created. seriesList maps an original series UID to its generated UID, and seriesNumList
        /// maps that generated UID to its number. With SeriesCount 3, the first image of series A
        /// gets number 4 and a new UID, and every later image of A reuses both.
        /// </summary>
        public static List<string> SaveIOCMObjects(Study currentStudy, TagEditRecordCollection edits,
            string pathToSave, bool CreateNewSeries, bool CreateSeriesSubFolder, bool SaveInOriginalPath, bool createKO)
        {
            DICOMStructure.ClearStructures();

            Dictionary<string, string> seriesList = new Dictionary<string, string>();
            Dictionary<string, int> seriesNumList = new Dictionary<string, int>();

            List<string> savedFiles = new List<string>();

            string newPath;
            string charset = "";
            // The key-object builder exists only when createKO is true, and both later uses check
            // the flag and null together.
            rzdcxLib.DCXKIN koList = (createKO == false) ? null : new rzdcxLib.DCXKIN();

            foreach (string fileName in currentStudy.GetImages().Select(img => img.FilePath))
            {
                newPath = "";
                rzdcxLib.DCXOBJ obj = new rzdcxLib.DCXOBJ();
                obj.openFile(fileName);
                // These UIDs are read before any replacement, so the edit list is matched against
                // the original study, series and instance UIDs.
                string StudyUID = DCXFunctions.GetElementValueAsString(obj, (int)rzdcxLib.DICOM_TAGS_ENUM.studyInstanceUID);
                string SeriesUID = DCXFunctions.GetElementValueAsString(obj, (int)rzdcxLib.DICOM_TAGS_ENUM.seriesInstanceUID);
                string SOP_UID = DCXFunctions.GetElementValueAsString(obj, (int)rzdcxLib.DICOM_TAGS_ENUM.sopInstanceUID);
                string SOPClassUID = DCXFunctions.GetElementValueAsString(obj, (int)rzdcxLib.DICOM_TAGS_ENUM.sopClassUID);                
                string actualSeriesUID = SeriesUID;
                string actualSopUID = SOP_UID;
                if (CreateNewSeries == true)
                {
                    //create series logic
                    if (seriesList.Keys.Contains(SeriesUID))
                    {
                        actualSeriesUID = seriesList[SeriesUID];
                        int SeriesNumber = seriesNumList[actualSeriesUID];
                        InsertNewUIDValues(obj, SeriesNumber, actualSeriesUID, out actualSopUID);
                    }
                    else
                    {
                        // This increments the count on the caller's study object, so the next
                        // series generated for the same study gets the following number.
                        currentStudy.SeriesCount++;
                        int SeriesNumber = currentStudy.SeriesCount;
                        InsertNewUIDValues(obj, SeriesNumber, out actualSeriesUID, out actualSopUID);
                        seriesList.Add(SeriesUID, actualSeriesUID);
                        seriesNumList.Add(actualSeriesUID, SeriesNumber);
                    }
                    // Records the original instance and class in the object's referenced instance
                    // sequence, linking the new instance back to its source.
                    AddReferenceSequenceToDICOM(obj, SOP_UID, SOPClassUID);
                }

                XmlDocument newObj = DICOMStructure.LoadStructure(obj, fileName, false);
                int numEditsThatApplied = edits.ApplyEditList(newObj, StudyUID, SeriesUID, SOP_UID);
                // Files where no edit applied are neither saved nor listed, even if new UIDs were
                // already inserted into obj.
                if (numEditsThatApplied > 0)
                {
                    if (SaveInOriginalPath == false )
                    {
                        if (CreateSeriesSubFolder == true)
                        {
                            // Each series gets its own subfolder, named by its series UID, which
                            // is the generated one when CreateNewSeries is set.
                            newPath = Path.Combine(pathToSave, actualSeriesUID);
                            if (Directory.Exists(newPath) == false)
                                Directory.CreateDirectory(newPath);
                        }
                        else
                            newPath = pathToSave;

                        if (Directory.Exists(newPath) == false)
                            Directory.CreateDirectory(newPath);

                        // Files are named by the SOP instance UID, which is the newly generated
                        // one when CreateNewSeries is set.
                        newPath = Path.Combine(newPath, actualSopUID + ".dcm");
                    }
                    else
                        newPath = fileName;

                    //save the structure
                    DICOMStructure.SaveStructure(newObj, fileName, newPath);
                    savedFiles.Add(newPath);
                    //Create IOCM object
                    if (createKO == true && koList != null)
                    {
                        // The key object list is given the instance read from fileName.
                        koList.AddFromFile(fileName);
                        // Only the first non-empty character set found among the saved files is
                        // kept, to be stamped onto the key object later.
                        if (charset == null || charset.Trim().Length == 0)
                        {
                            string[] charsets = DICOMCommon.DICOMStructure.GetCharacterSetsFromStructure(newObj);
                            if (charsets != null && charsets.Length > 0)
                            {
                                charset = charsets[0];
                            }
                        }


                    }

                }
            }

            rzdcxLib.DCXOBJ koObject;
            if (createKO == true && koList != null)
            {
                if (CreateSeriesSubFolder == true)
                {
                    // The key object's folder and file name come from the series and instance UIDs
                    // held in the builder's object.
                    newPath = Path.Combine(pathToSave, koList.Object.getElementByTag((int)rzdcxLib.DICOM_TAGS_ENUM.seriesInstanceUID).Value.ToString());
                    if (Directory.Exists(newPath) == false)
                        Directory.CreateDirectory(newPath);
                }
                else
                    newPath = pathToSave;

                newPath = Path.Combine(newPath, koList.Object.getElementByTag((int)rzdcxLib.DICOM_TAGS_ENUM.sopInstanceUID).Value.ToString() + ".dcm");
                // Specific Character Set is inserted only when one was found; otherwise the key
                // object is saved as built.
                if (charset != null && charset.Trim().Length > 0)
                {
                    koObject =  koList.Object;
                    DCXFunctions.InsertElement(koObject, rzdcxLib.DICOM_TAGS_ENUM.SpecificCharacterSet, charset);
                    koObject.saveFile(newPath);
                }
                else
                    koList.Object.saveFile(newPath);

                savedFiles.Add(newPath);
            }


            return savedFiles;
        }


        /// <summary>
        /// Generates a new series UID, then hands off to the other overload, which creates the
        /// instance UID and writes the elements.
        /// </summary>
        private static void InsertNewUIDValues(rzdcxLib.DCXOBJ obj, int NewSeriesNumber, out string newSeriesUID, out string newSopInstanceUID)
        {
            rzdcxLib.DCXUID pUID = new rzdcxLib.DCXUID();
            newSeriesUID = pUID.CreateUID(rzdcxLib.UID_TYPE.UID_TYPE_SERIES);
            InsertNewUIDValues(obj, NewSeriesNumber, newSeriesUID, out newSopInstanceUID);
        }

        /// <summary>
        /// Always generates a fresh SOP instance UID, then writes the given series UID, a fixed
        /// series description, the new instance UID and the series number into obj.
        /// </summary>
        private static void InsertNewUIDValues(rzdcxLib.DCXOBJ obj, int NewSeriesNumber, string newSeriesUID, out string newSopInstanceUID)
        {
            rzdcxLib.DCXUID pUID = new rzdcxLib.DCXUID();
            newSopInstanceUID = pUID.CreateUID(rzdcxLib.UID_TYPE.UID_TYPE_INSTANCE);

            DCXFunctions.InsertElement(obj, rzdcxLib.DICOM_TAGS_ENUM.seriesInstanceUID, false, newSeriesUID);
            DCXFunctions.InsertElement(obj, rzdcxLib.DICOM_TAGS_ENUM.SeriesDescription, false, "Generated by MODALIZERPLUS");
            DCXFunctions.InsertElement(obj, rzdcxLib.DICOM_TAGS_ENUM.sopInstanceUID, false, newSopInstanceUID);
            DCXFunctions.InsertElement(obj, rzdcxLib.DICOM_TAGS_ENUM.SeriesNumber, NewSeriesNumber);
        }

        /// <summary>
        /// Adds one item, holding a SOP class UID and an instance UID, to obj's referenced instance
        /// sequence. The item is appended to an existing sequence if one is found, otherwise to a
        /// new one.
        /// </summary>
        private static void AddReferenceSequenceToDICOM(rzdcxLib.DCXOBJ obj, string SopInstanceUID, string sopClass)
        {
            //find current reference instance sequence, if we find one
            rzdcxLib.DCXELMIterator iter = obj.iterator();
            rzdcxLib.DCXELM elem = null;
            bool foundRefSeq = false;
            // Scans for a sequence element with the referenced instance sequence tag; after the
            // break, elem still holds the match.
            for (; !iter.AtEnd(); iter.Next())
            {
                elem = iter.Get();
                //only worried about sequences
                if (elem.ValueRepresentation == rzdcxLib.VR_CODE.VR_CODE_SQ)
                {
                    //see if this is the sequence we are worried about if we are creating IOCM stuff
                    if (elem.Tag == (int)rzdcxLib.DICOM_TAGS_ENUM.ReferencedInstanceSequence)
                    {
                        foundRefSeq = true;
                        break;
                    }
                }
            }

            // The iterator is released as a COM object once scanning ends, while elem is still
            // used below.
            if( iter != null )
                DICOMCommon.DCXFunctions.ReleaseComObject(iter);

            //need to add instance UID to SOP Class Reference Sequence
            rzdcxLib.DCXOBJ item = new rzdcxLib.DCXOBJ();
            DICOMCommon.DCXFunctions.InsertElement(item, rzdcxLib.DICOM_TAGS_ENUM.ReferencedSOPClassUID, false, sopClass);
            DICOMCommon.DCXFunctions.InsertElement(item, rzdcxLib.DICOM_TAGS_ENUM.ReferencedSOPInstanceUID, false, SopInstanceUID);

            rzdcxLib.DCXOBJIterator itObj;
            if (foundRefSeq == true)
            {
                // The existing sequence value is reused as the item iterator, so earlier
                // references are kept.
                itObj = elem.Value as rzdcxLib.DCXOBJIterator;
            }
            else
            {
                itObj = new rzdcxLib.DCXOBJIterator();
            }
            itObj.Insert(item);

            // Writes the sequence, now including the new item, back into obj.
            DICOMCommon.DCXFunctions.InsertElement(obj, rzdcxLib.DICOM_TAGS_ENUM.ReferencedInstanceSequence, itObj);

        }

    }
}
