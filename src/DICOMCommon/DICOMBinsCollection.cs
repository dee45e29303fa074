using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using rzdcxLib;
using System.Runtime.InteropServices;

namespace DICOMCommon
{
    /// <summary>
    /// Compare is used as an equality test, not an ordering: 1 means all eight identifying fields
    /// match, 0 means any differs.
    /// </summary>
    public class DICOMBinsCollection : Comparer<DICOMBin>
    {
        private List<DICOMBin> _Bins;

        public List<DICOMBin> Bins
        {
            get
            {
                return _Bins;
            }
        }

        public DICOMBinsCollection()
        {
            _Bins = new List<DICOMBin>();
        }

        override public int Compare(DICOMBin x, DICOMBin y)
        {

            // String == is ordinal and case-sensitive. Two null fields count as equal, so partly
            // read bins can still match each other.
            if ((x.Patient_Name == y.Patient_Name)&&
                (x.Patient_ID == y.Patient_ID)&&
                (x.Study_Instance_UID == y.Study_Instance_UID)&&
                (x.Series_Instance_UID == y.Series_Instance_UID)&&
                (x.Columns == y.Columns)&&
                (x.Rows == y.Rows)&&
                (x.Image_Type == y.Image_Type)&&
                (x.Image_Orientation_Patient == y.Image_Orientation_Patient))
            {
                return 1;
            }
            else
                return 0;
        }

        public void Clear()
        {
            this._Bins.Clear();
        }

        /// <summary>
        /// Recursively goes over inputFolder, and handles files inside it to identify 
        /// DICOM images, and to store them in seperate _Bins
        /// </summary>
        /// <param name="InputFolder"></param>
        public void HandleFolder(String InputFolder, DICOMDIRHandler.Progress p)
        {
            //Finds all DICOM files, and tries to add them to the existing bins
            //Otherwise, creates new bin with this Dicom image and adds it to
            //the _bins
            string[] filenames = Directory.GetFiles(InputFolder);
            // Each recursive call resets the maximum and its own counter, so progress covers only
            // the current folder.
            p.setMax(filenames.Length);
            DICOMBin tbin = null;
            DCXOBJ tobj = null;
            bool bSawOtherFile = false;
            int c = 0;
            foreach (String filename in filenames)
            {
                // Counted before the DICOMDIR skip so the bar still reaches its maximum.
                p.setVal(++c);
                //skip dicomdir
                if (Path.GetFileName(filename) == "DICOMDIR")
                {
                    continue;
                }
                // Any exception while reading or binning a file skips that file silently.
                try
                {
                    // A fresh COM object is created for every file, so each bin holds its own
                    // opened objects.
                    tobj = new DCXOBJ();
                    try
                    {
                        tobj.openFile(filename);
                    }
                    catch (Exception)
                    {
                        //check if it sends out error because it is not a DICOM
                        tobj.getElementByTag((int)DICOM_TAGS_ENUM.SOPClassUID);
                    }

                    // Built from this file alone. It becomes a new bin only if no existing bin
                    // matches, and is discarded otherwise.
                    tbin = GetInfoFromDICOMObject(tobj);

                    bSawOtherFile = false;
                    foreach (var bin in this._Bins)
                    {
                        // The first matching bin in list order takes the object. The scan is
                        // linear over all bins for every file.
                        if (this.Compare(bin, tbin) == 1)
                        {
                            bin.AddDICOMObject(tobj);
                            bSawOtherFile = true;
                            break;
                        }
                    }

                    if (!bSawOtherFile)
                    {
                        tbin.AddDICOMObject(tobj);
                        this._Bins.Add(tbin);
                    }
                }
                catch (Exception) { }
            }

            // Subfolders are visited after this folder's files, depth first, and all feed the same
            // bin list.
            string[] folders = Directory.GetDirectories(InputFolder);
            foreach (String folder in folders)
            {
                HandleFolder(folder, p);
            }            
        }

        /// <summary>
        /// Builds a bin description from the identifying elements of a DICOM object.
        /// Doesn't throw; elements that could not be read stay unset.
        /// </summary>
        /// <param name="obj">The DICOM object</param>
        /// <returns>A new bin holding the object's identifying values</returns>
        private DICOMBin GetInfoFromDICOMObject(DCXOBJ obj)
        {
            DICOMBin tmpbin = new DICOMBin();

            try
            {
                // The Specific Character Set decodes the name and ID.
                string charset = DCXFunctions.GetElementValueAsString(obj, DICOM_TAGS_ENUM.SpecificCharacterSet, "");
                tmpbin.Patient_Name = DCXFunctions.GetElementValueAsString(obj, DICOM_TAGS_ENUM.PatientsName, charset);
                tmpbin.Patient_ID = DCXFunctions.GetElementValueAsString(obj, DICOM_TAGS_ENUM.patientID, charset);
                tmpbin.Study_Instance_UID = DCXFunctions.GetElementValueAsString(obj, DICOM_TAGS_ENUM.studyInstanceUID, "");
                tmpbin.Series_Instance_UID = DCXFunctions.GetElementValueAsString(obj, DICOM_TAGS_ENUM.SeriesInstanceUID, "");
                tmpbin.Columns = DCXFunctions.GetElementValueAsString(obj, DICOM_TAGS_ENUM.Columns, "");
                tmpbin.Rows = DCXFunctions.GetElementValueAsString(obj, DICOM_TAGS_ENUM.Rows, "");
                tmpbin.Image_Type = DCXFunctions.GetElementValueAsString(obj, DICOM_TAGS_ENUM.ImageType, "");
                tmpbin.Image_Orientation_Patient = DCXFunctions.GetElementValueAsString(obj, DICOM_TAGS_ENUM.ImageOrientationPatient, "");
            }
            catch (Exception)
            {
                // Fields not read before the exception stay null.
                return tmpbin;
            }
            return tmpbin;
        }

    }
}
