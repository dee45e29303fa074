/*
 * Models one study under a patient: its identifying fields, the presentation modules tied to it,
 * and measurements that can be written out as a new GSPS file. Images and series are fetched from
 * the DICOMFilesCollection on each call rather than stored. SaveMeasurementsAsPresentationModule
 * uses GetImages for the displayed area, the patient and study fields for the header, and
 * SeriesCount for the new series number, so PatientInfo and Measurements should be filled before
 * it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Data;
using rzdcxLib;

namespace DICOMViewerDAL
{
    public class Study : IGenericDICOMCollection
    {
        public Patient PatientInfo;
        public string StudyID;
        public string StudyInstanceUID;
        public string StudyDateTime;
        public string AccessionNumber;
        public string StudyTime;
        public string StudyDescription;
        public string InstitutionName;
        public string SourceFolder { get; set; }
        public StudySources StudySource;
        public bool IsCTorMR;

        /// <summary>
        /// A study is a placeholder exactly when its patient is one; a null patient means it is
        /// not.
        /// </summary>
        public bool isPlaceHolder => PatientInfo != null && PatientInfo.isPlaceHolder;

        public DICOMCommon.ServerInfo SourceServer = null;
        public bool IsLocalArchivePath = false;
        /// <summary>
        /// Last series number handed out. Each save increments it first, so the first saved module
        /// gets series number 2.
        /// </summary>
        public int SeriesCount = 1;
        /// <summary>
        /// Presentation modules that belong to this study, unique by FilePath; LoadMyPresentations
        /// fills it.
        /// </summary>
        public List<DICOMPresentationModule> DICOMPresentationModules = new List<DICOMPresentationModule>();

        /// <summary>
        /// Measurements that SaveMeasurementsAsPresentationModule turns into presentation content,
        /// in list order.
        /// </summary>
        public List<Measurement> Measurements = new List<Measurement>();

        private DICOMFilesCollection _DAL = null;

        public Study(DICOMFilesCollection DAL)
        {
            PatientInfo = null;
            StudyID = string.Empty;
            StudyInstanceUID = string.Empty;
            StudyDateTime = string.Empty;
            AccessionNumber = string.Empty;
            StudyTime = string.Empty;
            StudyDescription = string.Empty;
            InstitutionName = string.Empty;
            // The empty constructor treats the study as CT or MR by default.
            IsCTorMR = true;

            _DAL = DAL;
        }

        public Study(Patient pPatientInfo,
                     string pStudyID,
                     string pStudyInstanceUID,
                     string pStudyDateTime,
                     string pAccessionNumber,
                     string pStudyTime,
                     string pStudyDescription,
                     string pInstitutionName,
                     bool pIsCTorMR,
                     DICOMFilesCollection DAL)
        {
            PatientInfo = pPatientInfo;
            StudyID = pStudyID;
            StudyInstanceUID = pStudyInstanceUID;
            StudyDateTime = pStudyDateTime;
            AccessionNumber = pAccessionNumber;
            StudyTime = pStudyTime;
            // Gives the time a fractional part when it has none: "101530" becomes "101530.000",
            // while "101530.5" is kept as is. A null pStudyTime throws here.
            if (!StudyTime.Contains(".")) { StudyTime += ".000"; }
            StudyDescription = pStudyDescription;
            InstitutionName = pInstitutionName;
            IsCTorMR = pIsCTorMR;

            _DAL = DAL;
        }

        public void LoadMyPresentations(List<DICOMPresentationModule> DICOMPresentationModules)
        {
            // The parameter shadows the field, so the field is reached through this. A module is
            // added only if it matches this patient ID and study UID and no module with the same
            // FilePath is already held, so repeated loads add no duplicates. PatientInfo must be
            // set.
            foreach (DICOMPresentationModule qdpm in DICOMPresentationModules)
            {
                if (qdpm.IsMyStudy(PatientInfo.PatientID, StudyInstanceUID) &&
                    !PresentationModuleFound(qdpm))
                    this.DICOMPresentationModules.Add(qdpm);
            }
        }

        /// <summary>
        /// Linear search by FilePath over the modules already attached.
        /// </summary>
        bool PresentationModuleFound(DICOMPresentationModule toCheck)
        {
            foreach (DICOMPresentationModule qpm in DICOMPresentationModules)
            {
                if (qpm.FilePath == toCheck.FilePath)
                    return true;
            }

            return false;
        }

        private string CheckForGSPSSeries(out string SeriesNum)
        {
            SeriesNum = "";
            string studyDesc = "";
            string[] imgArr = GetImages().Select(img => img.FilePath).ToArray();
            if (imgArr.Length != 0)
            {
                foreach(string imagePath in imgArr)
                {
                    if (imagePath.Contains("GSPS_"))
                    {
                        DCXOBJ dcx = new DCXOBJ();
                        dcx.openFile(imagePath);
                        DCXELMIterator iter = dcx.iterator();
                        DCXELM elem = null;
                        bool descFound = false;
                        bool seriesNumFound = false;

                        while (!iter.AtEnd())
                        {
                            elem = iter.Get();

                            if (elem.ValueRepresentation == VR_CODE.VR_CODE_SQ)
                            {
                            }
                            else
                            {
                                if (elem.Tag == 0x20000E)
                                {
                                    studyDesc = elem.Value.ToString();
                                    descFound = true;
                                }
                                if (elem.Tag == 0x200011)
                                {
                                    SeriesNum = elem.Value.ToString();
                                    seriesNumFound = true;
                                }
                                if (seriesNumFound && descFound)
                                {
                                    break;
                                }
                            }

                            iter.Next();
                        }
                        if (iter != null) DICOMCommon.DCXFunctions.ReleaseComObject(iter);
                        break;
                    }
                }
            }
            return studyDesc;
        }


        public string SaveMeasurementsAsPresentationModule(string savePath, bool NeedToBuildFileName, bool UseInicode, bool createSeriesFolder = false)
        {
            string seriesFolder = _DAL.OpenedFolder;

            DICOMPresentationModule qGSPS = new DICOMPresentationModule(UseInicode, "ISO_IR_192");

            // The displayed area spans the largest column count and the largest row count among
            // the images, each taken separately. Images of 512x600 and 1024x512 give 1024 by 600;
            // with no images the area is 0 by 0.
            float maxWidth = 0;
            float maxHeigth = 0;
            foreach (ImageFile img in GetImages())
            {
                if (img.Columns > maxWidth) maxWidth = img.Columns;
                if (img.Rows > maxHeigth) maxHeigth = img.Rows;
            }
            qGSPS.AddDisplaydArea(new System.Drawing.PointF(0, 0), new System.Drawing.PointF(maxWidth, maxHeigth));

            DCXOBJ gspsDcx = new DCXOBJ();

            qGSPS.StudyInstanceUID = StudyInstanceUID;
            qGSPS.StudyID = StudyID;
            qGSPS.StudyDate = StudyDateTime;
            qGSPS.StudyTime = StudyTime;
            qGSPS.AccessionNumber = AccessionNumber;

            qGSPS.PatientID = PatientInfo.PatientID;
            qGSPS.PatientBirthDate = PatientInfo.PatientBirthDate;
            qGSPS.PatientName = PatientInfo.PatientName;
            qGSPS.PatientSex = PatientInfo.PatientSex;

            DCXUID SeriesUID = new DCXUID();
            qGSPS.SeriesInstanceUID = SeriesUID.CreateUID(UID_TYPE.UID_TYPE_SERIES);

            // Pre-increment: with SeriesCount at 1 the module gets "2", and the next save gets
            // "3".
            qGSPS.SeriesNumber = (++this.SeriesCount).ToString();

            foreach (Measurement msr in Measurements)
            {
                msr.CreateMyPresentation(qGSPS);
            }

            // Builds the DICOM object only after every measurement has added its content to qGSPS.
            qGSPS.ToDICOM(gspsDcx);

            // An empty savePath falls back to the study's SourceFolder.
            string saveFilePath = savePath != "" ? savePath : SourceFolder;

            // Local archive studies, or callers that ask for it, get a subfolder named after the
            // new series UID, created if absent.
            if (IsLocalArchivePath || createSeriesFolder)
            {
                saveFilePath = System.IO.Path.Combine(saveFilePath, qGSPS.SeriesInstanceUID);
                if (!System.IO.Directory.Exists(saveFilePath))
                {
                    System.IO.Directory.CreateDirectory(saveFilePath);
                }
            }

            // Without this step saveFilePath is used as the file name itself. The name is read
            // from element 0x80018 of gspsDcx, so this must come after ToDICOM has filled that
            // object.
            if (NeedToBuildFileName)
            {
                string fileName = DICOMCommon.DCXFunctions.GetElementValueAsString(gspsDcx, 0x80018, "");

                saveFilePath = System.IO.Path.Combine(saveFilePath, $"GSPS_{fileName}.dcm");
            }

            gspsDcx.saveFile(saveFilePath);

            // Returns the full path that was written.
            return saveFilePath;
        }

        public List<ImageFile> GetImages()
        {
            return _DAL.GetImagesByStudy(this);
        }

        public string GetDisplayText()
        {
            return DICOMFilesCollection.BuildStudyDisplayString(StudyDateTime, StudyTime, AccessionNumber, StudyDescription);
        }

        public bool EqualTo(Study toSt)
        {
            // Equal when the patients match and both StudyID and StudyInstanceUID agree.
            // PatientInfo must be non-null on both sides.
            return PatientInfo.EqualTo(toSt.PatientInfo) &&
                    this.StudyID == toSt.StudyID &&
                    this.StudyInstanceUID == toSt.StudyInstanceUID;
        }

        public List<IThumbnail> GetChildren()
        {
            // OfType keeps only series that implement IThumbnail; any others are dropped.
            return _DAL.GetSeriesByStudy(this).OfType<IThumbnail>().ToList();
        }
    }
}
