/*
 * Loads DICOM files, folders and DICOMDIR indexes into an in-memory table with one row per file,
 * and answers the viewer's patient, study, series, sequence and image queries by filtering and
 * sorting that table. LoadFiles and LoadDirectory pass paths to ReadFilesToDataSet, which parses
 * each file with AddFile. When parsing fails, AddNonDIOCM converts supported image, video, PDF or
 * text files to DICOM under a placeholder patient and study. Loaded rows are grouped into Study
 * objects, reported to ViewerHandler observers and, for DICOM files, logged as HistoryItems tagged
 * with SetId. Presentation modules found while parsing are shared and attached to studies after
 * each load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using rzdcxLib;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Runtime.Remoting.Messaging;
using DICOMCommon;

namespace DICOMViewerDAL
{
    /// <summary>
    /// One instance owns the loaded-file table, the non-DICOM placeholders and the observer
    /// handler, so every load and query made through it works on the same data; a second instance
    /// starts with an empty table and its own placeholder study.
    /// </summary>
    public class DICOMFilesCollection
    {

        #region DCX variables
        /// <summary>
        /// Shared by all instances: it is keyed by the registry path built from a MIME type and
        /// holds the registered extension, or an empty string when none was found. Each MIME type
        /// therefore reaches the registry once per process, and misses are cached too.
        /// </summary>
        private static Dictionary<string, string> MimeTypeToExtension = new Dictionary<string, string>();
        /// <summary>
        /// Holds one row per parsed file, including the converted copies of non-DICOM files; every
        /// query method filters this table, and AddFile scans it to return the existing row instead
        /// of parsing the same path twice.
        /// </summary>
        private DICOMViewerDS.DICOM_FILESDataTable tblFiles = new DICOMViewerDS.DICOM_FILESDataTable();
        /// <summary>
        /// Filled by the ultrasound region handler when Functions.USRegionsAvailable is set, with
        /// rows keyed by the file row's FileID; the whole table is handed to every ImageFile built
        /// here.
        /// </summary>
        private DICOMViewerDS.US_REGIONSDataTable tblRegions = new DICOMViewerDS.US_REGIONSDataTable();
        /// <summary>
        /// Gains an entry for each parsed file whose Modality is PR and is never cleared in this
        /// class, so it spans all loads made by this instance; studies receive it through
        /// LoadMyPresentations after each load and in GetStudiesByPatient.
        /// </summary>
        private List<DICOMPresentationModule> _DICOMPresentationModules = new List<DICOMPresentationModule>();
        #endregion

        #region General variables
        /// <summary>
        /// Copied into each HistoryItem created during a load, so callers set it before calling
        /// LoadFiles or LoadDirectory for the items of that load to carry the right set.
        /// </summary>
        private int _setId = 0;
        /// <summary>
        /// Public and not readonly, so an assignment anywhere changes CT detection in
        /// ReadFilesToDataSet, IsStudyCTMR and ExtractOpticalDensityInfo, which all compare the
        /// row's SOP class against this value.
        /// </summary>
        public static string CTSOPClass = "1.2.840.10008.5.1.4.1.1.2";
        public static string MRSOPClass = "1.2.840.10008.5.1.4.1.1.4";
        /// <summary>
        /// Overwritten on every LoadFiles and LoadDirectory call, including the nested ones made
        /// for a DICOMDIR or a subfolder, so after a load it holds the last folder visited.
        /// </summary>
        private string _OpenedFolder;
        /// <summary>
        /// Optional and may be null; it is invoked with true as its first argument after a
        /// non-DICOM file is converted and with false after ClearNonDICOMs.
        /// </summary>
        private dSetParFormNextButton setParFormNextButton;
        #endregion

        #region Non DICOM stuff
        /// <summary>
        /// The placeholder patient, study and five series are created once in the constructor;
        /// every converted non-DICOM file is written into this study and into the series chosen for
        /// its type.
        /// </summary>
        private Patient nonDICOMPatient = null;
        /// <summary>
        /// placeholder for the non-DICOM study.
        /// </summary>
        private Study nonDICOMStudy = null;
        /// <summary>
        /// Lists the five placeholder series in series-number order; ClearNonDICOMs empties the
        /// list while the individual series fields keep their objects.
        /// </summary>
        private List<Series> nonDICOMSerList = new List<Series>();
        private Series nonDICOMImagesSeries = null;
        private Series nonDICOMPDFSeries = null;
        private Series nonDICOMJ2KSeries = null;
        private Series nonDICOMVideoSeries = null;
        private Series nonDICOMSRSeries = null;
        /// <summary>
        /// Per-type counters that SelectNonDICOMSeries reads and advances; the old value plus one
        /// goes to the converter as the file's number within its series, so the first converted
        /// image gets 1 and the second 2.
        /// </summary>
        private int nonDICOMImagesCount = 0;
        private int nonDICOMPDFCount = 0;
        private int nonDICOMJ2KCount = 0;
        private int nonDICOMVideoCount = 0;
        private int nonDICOMSRCount = 0;
        /// <summary>
        /// Maps each original non-DICOM path to the .dcm file converted from it, so loading the
        /// same path again reuses the converted file, and ConvertedPathToMediaPath can map a
        /// converted path back to the original.
        /// </summary>
        private Dictionary<string, string> _nonDICOMPathsDictionaty = new Dictionary<string, string>();
        #endregion

        #region Properties
        public string OpenedFolder
        {
            get { return _OpenedFolder; }
        }
        /// <summary>
        /// The history set (IHistoryInterface.AddSet) that the items of the next load belong to.
        /// </summary>
        public int SetId
        {
            get { return _setId; }
            set { _setId = value; }
        }
        public List<DICOMPresentationModule> DICOMPresentationModules
        {
            get { return _DICOMPresentationModules; }
        }
        private int nonDICOMSeriesCount
        {
            get { return nonDICOMSerList.Count; }
        }
        public ViewerHandler ViewerInteractionsHandler
        {
            get { return _ViewerHandler; }
        }
        public IReadOnlyDictionary<string, string> NonDICOMFilesDictionary
        {
            get { return _nonDICOMPathsDictionaty; }
        }
        public string[] NonDICOMPaths
        {
            // Builds a new array on each call, so callers get a snapshot that later conversions do
            // not change.
            get { return _nonDICOMPathsDictionaty.Keys.ToArray(); }
        }
        public Study NonDICOMStudy
        {
            get { return nonDICOMStudy; }
        }
        public string NonDICOMStudyUID
        {
            get { return nonDICOMStudy?.StudyInstanceUID; }
        }
        #endregion


        #region Constructors

        /// <summary>
        /// Builds the placeholders before any load, so ReadFilesToDataSet can compare each row's
        /// study UID with the placeholder study's UID. The ViewerHandler is created only here, so
        /// observers can subscribe before the first load and stay attached for the life of the
        /// instance.
        /// </summary>
        public DICOMFilesCollection(dSetParFormNextButton cbSetParFormNextButton = null)
        {
            _fillPatientID = Guid.NewGuid().ToString();
            _ViewerHandler = new ViewerHandler();
            CreateNonDICOMPlaceHolders();
            setParFormNextButton = cbSetParFormNextButton;
        }

        #endregion

        #region Non-DICOM stuff
        private void CreateNonDICOMPlaceHolders()
        {
            // One UID generator serves the study and all five series and is released at the end;
            // every instance of this class therefore gets its own fresh placeholder study and
            // series UIDs.
            DCXUID dcxUID = new DCXUID();

            // The final true marks this patient as the non-DICOM placeholder; ReadFilesToDataSet
            // passes the same flag when a row's study UID equals this study's UID.
            nonDICOMPatient = new Patient("NON-DICOM", "NON^DICOM", "O", DateTime.Today.ToString("yyyyMMdd"), this, true);

            // The study time comes from TimeOfDay with the hhmmss TimeSpan format, which takes the
            // hours component, so a time of 14:30:15 gives 143015.
            nonDICOMStudy = new Study(nonDICOMPatient, "1"
                , dcxUID.CreateUID(rzdcxLib.UID_TYPE.UID_TYPE_STUDY)
                , DateTime.Today.ToString("yyyyMMdd"), "NON-DICOM"
                , System.DateTime.Now.TimeOfDay.ToString("hhmmss"), "", "", false, this);

            // Series numbers and indexes 1 to 5 are fixed per content type. AddNonDIOCM parses
            // SeriesNumber back to an int for the converter, so these numbers must stay numeric
            // strings.
            nonDICOMImagesSeries = new Series(nonDICOMStudy, "1"
                , dcxUID.CreateUID(rzdcxLib.UID_TYPE.UID_TYPE_SERIES)
                , "OT", "Attached Images", 1, this);
            nonDICOMSerList.Add(nonDICOMImagesSeries);

            nonDICOMJ2KSeries = new Series(nonDICOMStudy, "2"
                , dcxUID.CreateUID(rzdcxLib.UID_TYPE.UID_TYPE_SERIES)
                , "OT", "Attached Jpeg2000 Images", 2, this);
            nonDICOMSerList.Add(nonDICOMJ2KSeries);

            nonDICOMVideoSeries = new Series(nonDICOMStudy, "3"
                , dcxUID.CreateUID(rzdcxLib.UID_TYPE.UID_TYPE_SERIES)
                , "OT", "Attached Videos", 3, this);
            nonDICOMSerList.Add(nonDICOMVideoSeries);

            nonDICOMPDFSeries = new Series(nonDICOMStudy, "4"
                , dcxUID.CreateUID(rzdcxLib.UID_TYPE.UID_TYPE_SERIES)
                , "OT", "Attached PDF Documents", 4, this);
            nonDICOMSerList.Add(nonDICOMPDFSeries);

            nonDICOMSRSeries = new Series(nonDICOMStudy, "5"
                , dcxUID.CreateUID(rzdcxLib.UID_TYPE.UID_TYPE_SERIES)
                , "OT", "Structured Reports", 5, this);
            nonDICOMSerList.Add(nonDICOMSRSeries);

            DICOMCommon.DCXFunctions.ReleaseComObject(dcxUID);
        }
        #endregion

        #region Text files as dump of a DICOM object
        /// <summary>
        /// Opens the source with the DCX library and writes its text dump to DestinationPath; a
        /// failure to open or write propagates to the caller.
        /// </summary>
        public void SaveFileAsText(string DestinationPath, string SourcePath)
        {
            DCXOBJ objImg = new DCXOBJ();
            objImg.openFile(SourcePath);
            objImg.Dump(DestinationPath);
        }
        /// <summary>
        /// Reuses one DCX object for every file and names each dump after the source file name with
        /// .txt appended, so IMG001.dcm produces IMG001.dcm.txt inside DestinationFolder.
        /// </summary>
        public void SaveFilesAsText(string DestinationFolder, List<ImageFile> files)
        {
            DCXOBJ objImg = new DCXOBJ();
            foreach (ImageFile file in files)
            {
                objImg.openFile(file.FilePath);
                objImg.Dump(Path.Combine(DestinationFolder, new FileInfo(file.FilePath).Name + ".txt"));
            }
        }
        #endregion

        #region Add file (New standard for loading AddFile method modularity, 01/10/17)
        /// <summary>
        /// Adds a file to an already existing parsed study
        /// </summary>
        /// <param name="NewFilePath">Path of the added file</param>
        /// <param name="studyInfo">Parameter to save the identification info about the new file in</param>
        /// <returns>Series that the new file was loaded to</returns>
        public Series AddFileToStudy(string NewFilePath, Study studyInfo)
        {
            //Parse the new incoming file and add it to the out table
            DICOMViewerDS.DICOM_FILESRow dr = AddFile(NewFilePath);
            // AddFile returns null when the file cannot be parsed, and indexing a null row throws,
            // so the caller must pass a readable DICOM file. The new Series takes its number, UID,
            // modality and description from the file's row. Its index is SeriesCount - 1, the
            // value GetSeriesByStudy stores; with SeriesCount 4 the index is 3.
            return new Series(studyInfo, dr["SeriesNumber"].ToString(), dr["SeriesInstanceUID"].ToString()
                , dr["Modality"].ToString(), dr["SeriesDescription"].ToString(), studyInfo.SeriesCount - 1, this);
        }
        #endregion

        #region Load files and directories (New standard for loading files and directories modularity, 01/10/17)

        private string _fillPatientID;
        /// <summary>
        /// Result list shared by one whole load. It is reset only when Start is true and is passed
        /// by ref into ReadFilesToDataSet. Nested LoadFiles and LoadDirectory calls return the same
        /// list, so every recursive step of a load adds to it.
        /// </summary>
        private List<Study> res;
        private ViewerHandler _ViewerHandler;

        /// <summary>
        /// Opens individual files - also those appearing in the DICOMDIR
        /// </summary>
        /// <param name="Start">true when called for the first time from any extending class (i.e. also true from LoadDirectory through LoadDICOMDIR method)</param>
        /// <param name="Files">Array containing the paths of the files to open</param>
        /// <returns>List of studies built from the files on the table of files, representing the studies in the loaded files</returns>
        public List<Study> LoadFiles(bool Start, string[] Files, ref List<HistoryItem> loadedItems)
        {
            // Only the outermost call clears the results and raises StartLoad; recursive calls
            // pass false, so studies from a DICOMDIR expansion land in the same list that the
            // caller receives.
            if (Start)
            {
                res = new List<Study>();
                if (_ViewerHandler != null)
                {
                    _ViewerHandler.NotifyObservers(null, ViewerAction.StartLoad);
                }
            }
            // Files[0] decides the folder, so an empty array throws here; when files come from
            // several folders, OpenedFolder and the DICOMDIR check use only the first file's
            // folder.
            string FilesFolder = new FileInfo(Files[0]).DirectoryName;
            string DDIR = Path.Combine(FilesFolder, "DICOMDIR");
            _OpenedFolder = FilesFolder;
            // A DICOMDIR is expanded only when it is the single file selected. If it lists no
            // usable files, the folder is scanned with CheckDICOMDIR false, so LoadDirectory does
            // not find the same DICOMDIR and come back here.
            if (Files.Length == 1 && Files[0] == DDIR)
            {
                List<string> paths = LoadDICOMDIR(DDIR, FilesFolder);
                if (paths.Count > 0)
                {
                    return LoadFiles(false, paths.ToArray(), ref loadedItems);
                }
                else
                {
                    return LoadDirectory(false, FilesFolder, false, ref loadedItems);
                }
            }
            else
            {
                // count starts at 1 and FilesCounter at 0 here, while LoadDirectory starts both at
                // 1; ReadFilesToDataSet uses count to pace garbage collection and tests
                // FilesCounter when a nested folder returns its studies.
                int count = 1;
                int FilesCounter = 0;
                ReadFilesToDataSet("", Files, ref res, ref loadedItems, ref FilesCounter, ref count);
                // Runs after every file has been parsed, so each study sees the presentation
                // modules from all files of this load, whatever their order in the array.
                for (int sIdx = res.Count - 1; sIdx >= 0; sIdx--)
                    res[sIdx].LoadMyPresentations(_DICOMPresentationModules);

                return res;
            }
        }
        /// <summary>
        /// Reads DICOM files into the DataSet
        /// </summary>
        /// <param name="Folder"></param>
        private void ReadFilesToDataSet(string Folder, string[] listOfFiles, ref List<Study> res, ref List<HistoryItem> loadedItems, ref int FilesCounter, ref int count)
        {
            // Folder is empty when called from LoadFiles and holds the scanned folder when called
            // from LoadDirectory. It sets each new study's SourceFolder and, when non-empty, stops
            // directory entries from being expanded again.
            string PrStudyUID = "";
            int PrSeriesNumber = 1;
            foreach (string file in listOfFiles)
            {
                // count is shared with the caller by ref. Starting from 1 it reaches 10 just
                // before the tenth entry, so a full collection runs before the 10th, 20th, 30th
                // entry and so on, then counting restarts from 0.
                if (count == 10)
                {
                    GC.Collect();
                    count = 0;
                }

                FileInfo fileInfo = new FileInfo(file);
                // Entries that are not existing files, and any file named DICOMDIR, go to the
                // folder branch below; a DICOMDIR found while scanning a folder is therefore
                // neither parsed nor expanded here.
                if (File.Exists(file) && fileInfo.Name != "DICOMDIR")
                {
                    bool isNonDCMAdded = false;
                    // AddFile returns the existing row for a path already loaded, so a repeated
                    // path is not parsed again but is still grouped, reported to observers,
                    // counted and added to the history list.
                    DICOMViewerDS.DICOM_FILESRow tmpRow = AddFile(file);
                    if (tmpRow == null)
                    {
                        //if DICOM didn't succeed try adding as non DICOM
                        tmpRow = AddNonDIOCM(file);
                        isNonDCMAdded = true;
                    }
                    if (tmpRow != null)
                    {
                        // Only rows parsed directly as DICOM are recorded in the history list;
                        // converted non-DICOM files are left out.
                        if (!isNonDCMAdded)
                            loadedItems.Add(new HistoryItem(tmpRow, HistoryActionType.File, _setId));
                        // Studies are matched by UID within this load's result list, so files of
                        // one study spread across several folders end up in one Study. The first
                        // file seen for a study supplies its patient and study fields.
                        Study st = IsStudyInTheList(res, tmpRow.StudyInstanceUID);
                        if (st == null)
                        {
                            // The patient is flagged as non-DICOM only when the row belongs to the
                            // placeholder study created in the constructor.
                            st = new Study(new Patient(tmpRow.PatientID, tmpRow.PatientName, tmpRow.PatientSex, tmpRow.PatientBirthDate, this, tmpRow.StudyInstanceUID == nonDICOMStudy.StudyInstanceUID),
                                tmpRow.StudyID, tmpRow.StudyInstanceUID, tmpRow.StudyDateTime, tmpRow.AccessionNumber,
                                tmpRow.StudyTime, tmpRow.StudyDescription, tmpRow.InstitutionName, IsStudyCTMR(tmpRow), this);
                            // When loading a folder, every study takes the scanned folder as its
                            // source, even if its files sit in subfolders; when loading single
                            // files, the folder of the first file of the study is used.
                            if (Folder != "") st.SourceFolder = Folder; else st.SourceFolder = fileInfo.DirectoryName;
                            res.Add(st);
                        }

                        string SOPClass = tmpRow.SopClassUID;
                        if (PrStudyUID != tmpRow.SeriesInstanceUID)
                        {
                            PrStudyUID = tmpRow.SeriesInstanceUID;
                            PrSeriesNumber = 1;
                        }
                        // CT/MR images detection
                        bool showCTICon = ((SOPClass == CTSOPClass || SOPClass == MRSOPClass || tmpRow.Modality == "CT") || tmpRow.Modality == "MR");
                        if (_ViewerHandler != null)
                        {
                            string patientDisplayStr = BuildPatientDisplayString(tmpRow.PatientID, tmpRow.PatientName, tmpRow.PatientBirthDate, tmpRow.PatientSex);
                            string studyDisplayStr = BuildStudyDisplayString(tmpRow.StudyDateTime, tmpRow.StudyTime, tmpRow.AccessionNumber, tmpRow.StudyDescription);
                            string SpatialInfo = "";
                            // For CT and MR rows, observers receive the frame of reference UID,
                            // image type and orientation joined by asterisks, such as
                            // U*ORIGINAL\PRIMARY*1\0\0\0\1\0; other rows get an empty string.
                            // These are the same three values that GetSequencesThumbnailsBySeries
                            // groups on.
                            if (showCTICon) SpatialInfo = (tmpRow.FrameOfReferenceUID + "*" + tmpRow.ImageType + "*" + tmpRow.ImageOrientationPatient);
                            ViewerInfo vi = new ViewerInfo(tmpRow.PatientID, patientDisplayStr, tmpRow.StudyInstanceUID, studyDisplayStr,
                                tmpRow.SeriesInstanceUID, tmpRow.SopInstanceUID, showCTICon, SpatialInfo, tmpRow.SeriesNumber, tmpRow.Modality);
                            // Gives observers the Study object this file was grouped into, so they
                            // can reach it without another lookup.
                            vi.AdditionalInfo = st;
                            _ViewerHandler.NotifyObservers(vi, ViewerAction.ReadFile);
                        }

                        FilesCounter++;
                        PrSeriesNumber++;
                    }
                }
                else //if it's a folder - insert the files in it
                {
                    // A directory is expanded only at the top level of LoadFiles, with DICOMDIR
                    // checking on. The nested LoadDirectory adds to the shared res field, the same
                    // list this method holds by ref; when FilesCounter is 1 at that point, the
                    // returned list is assigned to res. A null return, meaning an empty or
                    // unreadable folder, changes nothing.
                    if (Directory.Exists(file) && Folder == "")
                    {
                        List<Study> studies = LoadDirectory(false, file, true, ref loadedItems);
                        if (studies != null)
                        {
                            if (FilesCounter == 1)
                            {
                                res = studies;
                            }
                            FilesCounter++;
                        }
                    }
                }
                count++;
            }

        }

        /// <summary>
        /// Returns the row for the converted DICOM copy of a non-DICOM file, converting it first
        /// when needed. It returns null when the file is missing or of an unsupported type, when a
        /// video has no usable size, or when conversion, saving or parsing fails.
        /// </summary>
        private DICOMViewerDS.DICOM_FILESRow AddNonDIOCM(string file)
        {
            //set the nonDICOM file type to the series in it's index position and add it's info into the table
            if (_nonDICOMPathsDictionaty.Keys.Contains(file) && _nonDICOMPathsDictionaty[file] != null)
                return AddFile(_nonDICOMPathsDictionaty[file]);
            //if it doesn't exist in the paths dictionary - add it
            else
            {
                //make sure it is a non-DICOM file
                if (file != null && file != "" && File.Exists(file))
                {
                    DCXOBJ nonDICOMObject = null;
                    try
                    {
                        // The extension is upper-cased with its dot removed, so scan.Jpg gives
                        // JPG, which is the form SelectNonDICOMSeries and the DCXFunctions type
                        // checks receive.
                        string ext = Path.GetExtension(file).ToUpper().Trim(new char[] { '.' });

                        int fileCount = 0;
                        // fileCount is the series counter before it was advanced, so the counter
                        // moves forward even when the conversion below fails or returns null.
                        Series series = SelectNonDICOMSeries(ext, out fileCount);

                        if (series != null)
                        {
                            // A video must report no error text and a non-zero width and height
                            // before it is converted; other file types pass the default, empty
                            // properties.
                            ENCAPSULATED_VIDEO_PROPS videoProps = default(ENCAPSULATED_VIDEO_PROPS);
                            if (DCXFunctions.IsFileVideo(ext))
                            {
                                string videoError = "";
                                videoProps = DCXFunctions.GetVideoPropsFromFile(file, out videoError);
                                if (videoError != "" || videoProps.width == 0 || videoProps.Height == 0)
                                    return null;
                            }
                            //convert the file to DICOM and save it to the temporary dir as a DICOM file
                            string fileName = null;
                            string dateTimeNow = DateTime.Today.ToString("yyyyMMdd");
                            string timeTimeNow = System.DateTime.Now.TimeOfDay.ToString("hhmmss");
                            // The patient ID, study UID, study ID and series values all come from
                            // the placeholders built in CreateNonDICOMPlaceHolders. Every
                            // converted file therefore shares one patient and study and lands in
                            // its type's series, numbered from 1 by fileCount + 1.
                            nonDICOMObject = DICOMFileWriter.ConvertNonDicom(file
                                , null
                                , nonDICOMPatient.PatientID
                                , null
                                , null
                                , nonDICOMStudy.StudyInstanceUID
                                , null
                                , null
                                , nonDICOMStudy.StudyID
                                , null
                                , int.Parse(series.SeriesNumber)
                                , series.SeriesInstanceUID
                                , series.SeriesDescription
                                , dateTimeNow
                                , timeTimeNow
                                , videoProps
                                , fileCount + 1, out fileName);
                            if (nonDICOMObject != null)
                            {
                                // Converted files are written to a NOT-DICOM folder under the
                                // TakenImages special path, which is created on first use, under
                                // the file name chosen by the converter with .dcm appended.
                                string tempNonDICOMDir = Path.Combine(GlobalObjects.specialPaths.TakenImages, "NOT-DICOM");
                                if (!Directory.Exists(tempNonDICOMDir))
                                    Directory.CreateDirectory(tempNonDICOMDir);
                                string newPath = Path.Combine(tempNonDICOMDir, fileName + ".dcm");
                                // A throw from saving leaves no mapping in the dictionary and ends
                                // in the catch below, which returns null.
                                nonDICOMObject.saveFile(newPath);
                                DICOMViewerDS.DICOM_FILESRow result = AddFile(newPath);
                                _nonDICOMPathsDictionaty.Add(file, newPath);
                                // Tells the optional callback that at least one converted
                                // non-DICOM file is now held; the first argument is always true
                                // here, since an entry was just added.
                                setParFormNextButton?.Invoke(_nonDICOMPathsDictionaty.Count > 0, true, false, false);
                                return result;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        //not supported file type - return null
                        return null;
                    }
                    finally
                    {
                        // Runs on every path out of the try, including the early return for an
                        // unreadable video and the return of the parsed row.
                        if (nonDICOMObject != null)
                            DICOMCommon.DCXFunctions.ReleaseComObject(nonDICOMObject);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Checks categories in a fixed order: images, JPEG 2000, video, PDF, then TXT. An
        /// extension accepted by more than one DCXFunctions check goes to the first that accepts
        /// it. Unknown extensions return null and leave every counter unchanged.
        /// </summary>
        private Series SelectNonDICOMSeries(string ext, out int fileCount)
        {
            fileCount = 0;

            if (DCXFunctions.IsFileImage(ext))
            {
                // Post-increment hands out the old value: the first image gets 0 and the counter
                // becomes 1.
                fileCount = nonDICOMImagesCount++;
                return nonDICOMImagesSeries;
            }
            else if (DCXFunctions.IsFileJ2kImage(ext))
            {
                fileCount = nonDICOMJ2KCount++;
                return nonDICOMJ2KSeries;
            }
            else if (DCXFunctions.IsFileVideo(ext))
            {
                fileCount = nonDICOMVideoCount++;
                return nonDICOMVideoSeries;
            }
            else if (ext == "PDF")
            {
                fileCount = nonDICOMPDFCount++;
                return nonDICOMPDFSeries;
            }
            else if (ext == "TXT")
            {
                fileCount = nonDICOMSRCount++;
                return nonDICOMSRSeries;
            }
            else
                return null;
        }

        #region partition to display strings
        /// <summary>
        /// An eight-digit year-month-day birth date is shown as a short date in the current
        /// culture, while any other text, including an empty one, fails ParseExact and is shown as
        /// is. A PatientID of &lt;null&gt; is shown empty, giving NAME | ID:  | Birth Date: ... |
        /// Sex: M.
        /// </summary>
        public static string BuildPatientDisplayString(string PatientID, string PatientName, string PatientBirthDate, string PatientSex)
        {
            string convPatientBirthDate = PatientBirthDate;
            try
            {
                convPatientBirthDate = DateTime.ParseExact(PatientBirthDate, "yyyyMMdd", CultureInfo.InvariantCulture).ToShortDateString();
            }
            catch (Exception)
            {
            }
            return (PatientName + " | ID: " + (PatientID == "<null>" ? string.Empty : PatientID) + " | Birth Date: " +
                convPatientBirthDate + " | Sex: " + PatientSex);
        }
        /// <summary>
        /// The study date is converted like the birth date above. The study time is tried with six
        /// fraction digits, then with three: 143015.250 is shown as the long time form of 14:30:15,
        /// while 143015 with no fraction, or with one, two, four or five digits, fails both formats
        /// and is shown raw.
        /// </summary>
        public static string BuildStudyDisplayString(string StudyDateTime, string StudyTime, string AccessionNumber, string StudyDescription)
        {
            string convStudyDateTime = StudyDateTime;
            try
            {
                convStudyDateTime = DateTime.ParseExact(StudyDateTime, "yyyyMMdd", CultureInfo.InvariantCulture).ToShortDateString();
            }
            catch (Exception)
            {
            }
            string convStudyTime = StudyTime;
            try
            {
                convStudyTime = DateTime.ParseExact(StudyTime, "HHmmss.ffffff", CultureInfo.InvariantCulture).ToLongTimeString();
            }
            catch (Exception)
            {
                try
                {
                    convStudyTime = DateTime.ParseExact(StudyTime, "HHmmss.fff", CultureInfo.InvariantCulture).ToLongTimeString();
                }
                catch (Exception)
                {
                }
            }
            return ("Accession number: " + AccessionNumber + " | Study date: " + convStudyDateTime +
                " | Study time: " + convStudyTime + " | Study description: " + StudyDescription);
        }
        #endregion

        /// <summary>
        /// Opens an indexed folder
        /// </summary>
        /// <param name="Start">true when called for the first time from any extending class</param>
        /// <param name="Folder">Path of the folder</param>
        /// <param name="CheckDICOMDIR">if the folder contains a DICOMDIR, then perform automatic directory indexing</param>
        /// <returns>List of studies</returns>
        public List<Study> LoadDirectory(bool Start, string Folder, bool CheckDICOMDIR, ref List<HistoryItem> loadedItems)
        {
            // As in LoadFiles, only a call with Start true clears the shared results and raises
            // StartLoad; the nested calls below pass false.
            if (Start) //the first time we enter here
            {
                res = new List<Study>();
                if (_ViewerHandler != null)
                {
                    _ViewerHandler.NotifyObservers(null, ViewerAction.StartLoad);
                }
            }

            _OpenedFolder = Folder;
            string tmp = Path.Combine(Folder, "DICOMDIR");

            // With CheckDICOMDIR true and a DICOMDIR present, only the files it lists are loaded.
            // An empty list falls back to a full scan with checking off, which keeps the call from
            // coming back into this branch.
            if (CheckDICOMDIR && File.Exists(tmp))
            {
                List<string> paths = LoadDICOMDIR(tmp, Folder);
                if (paths.Count > 0)
                {
                    return LoadFiles(false, paths.ToArray(), ref loadedItems);
                }
                else
                {
                    return LoadDirectory(false, Folder, false, ref loadedItems);
                }
            }
            else //open all the files in the folder
            {
                string[] Files;

                try
                {
                    // Searches every subfolder. An empty folder or one that cannot be listed
                    // returns null rather than an empty list, so callers test for null.
                    Files = Directory.GetFiles(Folder, "*.*", System.IO.SearchOption.AllDirectories); //Get the files in the selected folder
                    if (Files.Length == 0)
                    {
                        return null;
                    }
                }
                catch (Exception) // Was a bad dir
                {
                    return null;
                }

                // Both counters start at 1 here. count paces GC.Collect in ReadFilesToDataSet;
                // FilesCounter matters only for directory entries, which ReadFilesToDataSet does
                // not expand when Folder is set.
                int count = 1;
                int FilesCounter = 1;
                List<string> lstFiles = Files.ToList<string>();
                // The file list is sorted by full path only when the top folder has subfolders,
                // which groups files by folder; otherwise the order returned by GetFiles is kept.
                if (Directory.GetDirectories(Folder, "*.*").Length > 0)
                    lstFiles.Sort();
                ReadFilesToDataSet(Folder, lstFiles.ToArray(), ref res, ref loadedItems, ref FilesCounter, ref count);

                // res is the shared list, so with Start false it may already hold studies from
                // earlier steps; null is returned only when the list is still empty.
                if (res.Count == 0)
                {
                    return null;
                }
                else
                {
                    for (int sIdx = res.Count - 1; sIdx >= 0; sIdx--)
                        res[sIdx].LoadMyPresentations(_DICOMPresentationModules);

                    return res;
                }
            }
        }
        #endregion

        /// <summary>
        /// Searches from the end and returns the first study whose UID matches exactly, or null
        /// when none does.
        /// </summary>
        private Study IsStudyInTheList(List<Study> studies, string StudyUID)
        {
            for (int i = studies.Count - 1; i >= 0; i--)
                if (studies[i].StudyInstanceUID == StudyUID)
                    return studies[i];
            return null;
        }

        /// <summary>
        /// Given a DICOMDIR file path, create a List of all the file paths referenced through this DICOMDIR.
        /// </summary>
        /// <param name="DDIR">Path to DICOMDIR file, assumed to exist </param>
        /// <param name="Folder">Folder path to resolve relative paths in the DICOMDIR </param>
        /// <returns>A List<String> of paths</returns>
        public List<string> LoadDICOMDIR(string DDIR, string Folder)
        {
            // Walks the DICOMDIR tree from patient to study to series to leaf records, querying
            // each level's iterator with the keys read from the level above. Each leaf's
            // referenced file is resolved against Folder and collected in directory order, without
            // duplicates.
            List<string> ret = new List<string>();
            DCXDICOMDIR objDDIR = new DCXDICOMDIR();
            objDDIR.Init(DDIR);
            DCXOBJIterator StudyItr = null;
            DCXOBJ StudyObj = null;
            DCXOBJIterator SeriesItr = null;
            DCXOBJ SeriesObj = null;
            DCXOBJIterator ImageItr = null;
            DCXOBJ ImageObj = null;
            DCXOBJ PatientObj = null;

            DCXOBJIterator PatientItr = objDDIR.getPatientIterator();
            while (!PatientItr.AtEnd())
            {
                PatientObj = PatientItr.Get();
                string patientName = DCXFunctions.GetElementValueAsString(PatientObj, (int)TAGS.SpecificCharacterSet, "");
                string patientID = DCXFunctions.GetElementValueAsString(PatientObj, (int)TAGS.PatientID, patientName);
                StudyItr = objDDIR.getStudyIterator(patientID);
                while (!StudyItr.AtEnd())
                {
                    StudyObj = StudyItr.Get();
                    string studyInstanceUID = DCXFunctions.GetElementValueAsString(StudyObj, (int)TAGS.StudyInstanceUID, "");
                    SeriesItr = objDDIR.getSeriesIterator(patientID, studyInstanceUID);
                    while (!SeriesItr.AtEnd())
                    {
                        SeriesObj = SeriesItr.Get();
                        string seriesInstanceUID = DCXFunctions.GetElementValueAsString(SeriesObj, (int)TAGS.SeriesInstanceUID, "");
                        ImageItr = objDDIR.getSeriesLeafIterator(patientID, studyInstanceUID, seriesInstanceUID);
                        while (!ImageItr.AtEnd())
                        {
                            ImageObj = ImageItr.Get();
                            // Leaf records with an empty or blank file reference produce no path.
                            string filepath = DCXFunctions.GetElementValueAsString(ImageObj, (int)TAGS.ReferencedFileID, "");
                            if (filepath.Trim() != "")
                            {
                                // Check if file is DCM and make sure the extension is capitalized
                                string path = Folder + Path.DirectorySeparatorChar + filepath;
                                // Normalises a trailing DCM in any case to .DCM, so IMG01.dcm
                                // becomes IMG01.DCM; because the duplicate check runs after this
                                // step, the same file listed with different case yields a single
                                // path.
                                if (path.Substring(path.Length - 3, 3).ToUpper() == "DCM")
                                {
                                    path = path.Substring(0, path.Length - 3).TrimEnd('.') + ".DCM";
                                }
                                // References that resolve outside Folder are dropped, and a path
                                // already collected is not added a second time.
                                if (IsPathInsideFolder(path, Folder) && !ret.Contains(path))
                                    ret.Add(path);
                            }

                            ImageItr.Next();
                        }
                        SeriesItr.Next();
                    }
                    StudyItr.Next();
                }
                PatientItr.Next();
            }
            if (PatientItr != null) DICOMCommon.DCXFunctions.ReleaseComObject(PatientItr);
            if (PatientObj != null) DICOMCommon.DCXFunctions.ReleaseComObject(PatientObj);
            if (ImageItr != null) DICOMCommon.DCXFunctions.ReleaseComObject(ImageItr);
            if (ImageObj != null) DICOMCommon.DCXFunctions.ReleaseComObject(ImageObj);
            if (SeriesItr != null) DICOMCommon.DCXFunctions.ReleaseComObject(SeriesItr);
            if (SeriesObj != null) DICOMCommon.DCXFunctions.ReleaseComObject(SeriesObj);
            if (StudyItr != null) DICOMCommon.DCXFunctions.ReleaseComObject(StudyItr);
            if (StudyObj != null) DICOMCommon.DCXFunctions.ReleaseComObject(StudyObj);
            if (objDDIR != null) DICOMCommon.DCXFunctions.ReleaseComObject(objDDIR);
            return ret;
        }

        /// <summary>
        /// Compares full paths case-insensitively, with a separator appended to the base so that
        /// C:\cd2\a.dcm does not count as inside C:\cd. A reference such as ..\x.dcm under C:\cd
        /// resolves to C:\x.dcm and is rejected. Any exception from GetFullPath, such as one caused
        /// by invalid characters, counts as outside.
        /// </summary>
        private static bool IsPathInsideFolder(string path, string folder)
        {
            try
            {
                string baseFull = Path.GetFullPath(folder + Path.DirectorySeparatorChar);
                if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    baseFull += Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(path);
                return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Gets a List of the patients in the dataset
        /// </summary>
        /// <returns></returns>
        public List<Patient> GetPatients()
        {
            // Sorts the whole table by name and keeps distinct ID, name, sex and birth-date
            // combinations. The loop below walks them from the end, so patients come out in
            // reverse name order. The table's DefaultView stays sorted by name afterwards.
            List<Patient> res = new List<Patient>();
            tblFiles.DefaultView.Sort = "PatientName";
            DataTable tblTemp = tblFiles.DefaultView.ToTable(true, "PatientID", "PatientName", "PatientSex", "PatientBirthDate");
            if (tblTemp != null)
            {
                DataRow dr;
                for (int i = tblTemp.Rows.Count - 1; i >= 0; i--)
                {
                    dr = tblTemp.Rows[i];
                    res.Add(new Patient(dr["PatientID"].ToString(), dr["PatientName"].ToString(), dr["PatientSex"].ToString(), dr["PatientBirthDate"].ToString(), this, false));
                }
            }
            return res;
        }
        /// <summary>
        /// Get a List of studies in the dataset that reside under a specific patient 
        /// </summary>
        /// <param name="patInfo">The patient we wish to get his studies</param>
        /// <returns>A list of Study items</returns>
        public List<Study> GetStudiesByPatient(Patient patInfo)
        {
            List<Study> res = new List<Study>();
            try
            {
                // Only PatientID has its quotes doubled. AddFile replaces quotes in PatientName
                // with backticks, and sex and birth date are inserted as they are. Matching uses
                // all four fields, so rows with one ID but a different name or birth date form a
                // different patient.
                string filter = "(PatientID = '" + patInfo.PatientID.Replace("'", "''") + "') AND (PatientName = '" + patInfo.PatientName +
                                           "') AND (PatientSex = '" + patInfo.PatientSex + "') AND (PatientBirthDate = '" + patInfo.PatientBirthDate + "')";
                DataView dv = new DataView(tblFiles, filter, "StudyDateTime DESC", DataViewRowState.CurrentRows);

                // Distinct study UIDs come out in StudyDateTime descending order; that column
                // holds the raw date string, so this is a text sort, which matches date order for
                // eight-digit dates.
                DataTable tblTemp = dv.ToTable(true, "StudyInstanceUID");
                if (tblTemp != null)
                {
                    DataRow dr;
                    for (int i = 0; i < tblTemp.Rows.Count; i++)
                    {
                        dr = tblTemp.Rows[i];

                        // The first matching row of each study supplies the study's fields and its
                        // SourceFolder, taken from the directory of that row's file.
                        DataRow[] rows = tblFiles.Select(filter + " AND (StudyInstanceUID = '" + dr["StudyInstanceUID"].ToString() + "')");
                        DataRow tmpRow = rows[0];
                        res.Add(new Study(patInfo, tmpRow["StudyID"].ToString(), tmpRow["StudyInstanceUID"].ToString(), tmpRow["StudyDateTime"].ToString(),
                            tmpRow["AccessionNumber"].ToString(), tmpRow["StudyTime"].ToString(), tmpRow["StudyDescription"].ToString(), tmpRow["InstitutionName"].ToString(),
                            IsStudyCTMR(rows[0] as DICOMViewerDS.DICOM_FILESRow), this));
                        res[res.Count - 1].SourceFolder = new FileInfo(tmpRow["FilePath"].ToString()).DirectoryName;
                        res[res.Count - 1].LoadMyPresentations(_DICOMPresentationModules);
                    }
                }
            }
            catch { }
            return res;
        }
        /// <summary>
        /// Fills in the series info (SeriesCount) for a study and return a List of series under this study
        /// </summary>
        /// <param name="studyInfo">Study we're interested in</param>
        /// <returns>List of Series relevant to the given study</returns>
        public List<Series> GetSeriesByStudy(Study studyInfo)
        {
            List<Series> res = new List<Series>();
            try
            {
                string filter = "(PatientID = '" + studyInfo.PatientInfo.PatientID.Replace("'", "''") + "') AND (StudyInstanceUID = '" + studyInfo.StudyInstanceUID + "')";
                DataView dv = new DataView(tblFiles, filter, "SeriesNumber", DataViewRowState.CurrentRows);

                // Each distinct combination of UID, number, modality and description becomes one
                // Series, so one UID with two descriptions gives two entries. SeriesNumber is
                // sorted as stored text, so 10 comes before 2.
                DataTable tblTemp = dv.ToTable(true, "SeriesInstanceUID", "SeriesNumber", "Modality", "SeriesDescription");
                if (tblTemp != null)
                {
                    // MaxSerNum tracks the highest numeric series number. For numbers 3, 7 and X
                    // it goes 3, 7, then 8, because a non-numeric or empty value adds one instead.
                    // It becomes the study's SeriesCount.
                    int MaxSerNum = 0;
                    string CurSerNumStr;

                    // A 0-based position in the returned list, following the sort order, and
                    // independent of the DICOM series number.
                    int realSeriesNumber = 0;

                    for (int i = 0; i < tblTemp.Rows.Count; i++)
                    {
                        DataRow dr = tblTemp.Rows[i];
                        CurSerNumStr = dr["SeriesNumber"].ToString();
                        try
                        {
                            int CurSerNumInt = Convert.ToInt32(CurSerNumStr);
                            if (CurSerNumInt > MaxSerNum) MaxSerNum = CurSerNumInt;
                        }
                        catch (Exception)
                        {
                            MaxSerNum++;
                        }

                        res.Add(new Series(studyInfo
                            , CurSerNumStr
                            , dr["SeriesInstanceUID"].ToString()
                            , dr["Modality"].ToString()
                            , dr["SeriesDescription"].ToString()
                            , realSeriesNumber
                            , this));
                        // Runs after every row, so a study whose only series number is 0 still
                        // reports a SeriesCount of 1.
                        if (MaxSerNum == 0) MaxSerNum = 1;
                        realSeriesNumber++;
                    }
                    studyInfo.SeriesCount = MaxSerNum;
                }
            }
            catch { }
            return res;
        }
        /// <summary>
        /// Returns a List of sequences in a given series
        /// </summary>
        /// <param name="seriesInfo">Series we're interested in</param>
        /// <returns>List of sequences</returns>
        public List<Sequence> GetSequencesThumbnailsBySeries(Series seriesInfo)
        {
            List<Sequence> res = new List<Sequence>();
            try
            {
                string filter = "(PatientID = '" + seriesInfo.StudyInfo.PatientInfo.PatientID.Replace("'", "''") + "') AND (StudyInstanceUID = '"
                    + seriesInfo.StudyInfo.StudyInstanceUID + "') AND (SeriesInstanceUID = '" + seriesInfo.SeriesInstanceUID + "')";
                // Each distinct combination of image type, frame of reference and orientation in
                // the series becomes one Sequence, numbered from 0 in sort order.
                // GetImagesBySequence later filters on these same three values.
                DataView dv = new DataView(tblFiles, filter, "ImageType, FrameOfReferenceUID, ImageOrientationPatient", DataViewRowState.CurrentRows);

                DataTable tblTemp = dv.ToTable(true, "ImageType", "FrameOfReferenceUID", "ImageOrientationPatient");
                if (tblTemp != null)
                {
                    int CurSeqNum = 0;
                    for (int i = 0; i < tblTemp.Rows.Count; i++)
                    {
                        DataRow dr = tblTemp.Rows[i];
                        res.Add(new Sequence(seriesInfo
                            , dr["ImageType"].ToString()
                            , dr["FrameOfReferenceUID"].ToString()
                            , dr["ImageOrientationPatient"].ToString()
                            , CurSeqNum, this));
                        CurSeqNum++;
                    }
                }
            }
            catch { }
            return res;
        }
        /// <summary>
        /// Combines an eight-digit date with a time of six digits plus up to six fraction digits;
        /// time 143015.25 matches HHmmss.ff and adds 14:30:15.25 to the date. An unparsable time is
        /// ignored and the date alone is kept; an unparsable date throws and ends as null. With no
        /// date and a non-zero time, the result is that time on DateTime.MinValue's day; a result
        /// equal to MinValue becomes null.
        /// </summary>
        private DateTime? ParseAcquisitionTime(string dateString, string timeString)
        {
            var result = default(DateTime);
            try
            {
                if (dateString != null && dateString.ToString() != "")
                    result = DateTime.ParseExact(dateString.ToString(), "yyyyMMdd",
                    CultureInfo.InvariantCulture);
                if (timeString != null && timeString.ToString() != "")
                {
                    var formats1 = new[] { "HHmmss", "HHmmss.f", "HHmmss.ff", "HHmmss.fff",
                    "HHmmss.ffff", "HHmmss.fffff", "HHmmss.ffffff"};
                    var imagetime = default(DateTime);
                    if (DateTime.TryParseExact(timeString.ToString(), formats1, CultureInfo.InvariantCulture,
                        DateTimeStyles.None, out imagetime))
                        result = result.AddTicks(imagetime.TimeOfDay.Ticks);
                }
            }
            catch
            {
                result = DateTime.MinValue;
            }

            return (result == DateTime.MinValue) ? default(DateTime?) : result;
        }
        /// <summary>
        /// Turns the rows matching FilterRow into ImageFile objects, in the order chosen by
        /// SortImages. The given Sequence becomes each image's parent and supplies its presentation
        /// modules; with no Sequence, both are null.
        /// </summary>
        private List<ImageFile> BuildImageListByTableData(string FilterRow, Sequence seq)
        {
            List<ImageFile> res = new List<ImageFile>();
            try
            {
                DataView dv = null;

                // The view starts sorted by acquisition date and time, which SortImages replaces
                // with a position, slice-location or instance-number sort when every row supports
                // one.
                dv = new DataView(tblFiles, FilterRow, "AcquisitionDate,AcquisitionTime", DataViewRowState.CurrentRows);
                // Sort the images based on previous results
                SortImages(dv);

                DataTable tblTemp = dv.ToTable();
                if (tblTemp != null && tblTemp.Rows.Count > 0)
                {
                    string CFilePath;
                    for (int i = 0; i < tblTemp.Rows.Count; i++)
                    {
                        DataRow dr = tblTemp.Rows[i];
                        CFilePath = dr["FilePath"].ToString();
                        // A file path appears only once in the result, even if several rows match
                        // it.
                        if (!IsImageInList(res, CFilePath))
                        {
                            List<DICOMPresentationModule> CurDPM = null;
                            if (seq != null)
                                CurDPM = seq.StudyInfo.DICOMPresentationModules;
                            // The table columns are read as strings, so the date and time parsing
                            // lives in ParseAcquisitionTime; a null result leaves the image
                            // without an acquisition time.
                            var acquisitionTime = this.ParseAcquisitionTime(dr["AcquisitionDate"]?.ToString(),
                                dr["AcquisitionTime"]?.ToString());
                            // Convert.ToInt32 and Convert.ToBoolean throw on DBNull, so a row
                            // missing any of these values ends the loop through the catch below,
                            // and the images built so far are returned.
                            res.Add(new ImageFile(seq
                                          , CFilePath
                                          , Convert.ToInt32(dr["NumberOfFrames"])
                                          , Convert.ToInt32(dr["Columns"])
                                          , Convert.ToInt32(dr["Rows"])
                                          , GetRepresentativeFrameNumber(dr)
                                          , dr["ImageOrientationPatient"].ToString()
                                          , Convert.ToBoolean(dr["BlackAndWhite"])
                                          , Convert.ToBoolean(dr["IsJPEG"])
                                          , Convert.ToBoolean(dr["IsPDF"])
                                          , Convert.ToInt32(dr["FrameRate"])
                                          , dr["FrameImage"] as byte[]
                                          , Convert.ToBoolean(dr["IsVideo"])
                                          , Convert.ToBoolean(dr["IsSR"])
                                          , GetPixelSpacing(dr)
                                          , Convert.ToBoolean(dr["IsCT"])
                                          , Convert.ToBoolean(dr["IsECG"])
                                          , Convert.ToBoolean(dr["IsGSPS"])
                                          , Convert.ToBoolean(dr["IsError"])
                                          , dr["RescaleIntercept"].ToString()
                                          , dr["RescaleSlope"].ToString()
                                          , dr["RescaleType"].ToString()
                                          , Convert.ToInt32(dr["FileID"]), tblRegions
                                          , dr["SeriesInstanceUID"].ToString()
                                          , dr["SopInstanceUID"].ToString()
                                          , dr["SopClassUID"].ToString()
                                          , CurDPM, null
                                          , acquisitionTime));
                        }
                    }
                }
            }
            catch
            {
            }
            return res;
        }
        /// <summary>
        /// Gets all the ImageFiles in a given study
        /// </summary>
        /// <param name="st">Study object</param>
        /// <returns>A list of ImageFile objects</returns>
        public List<ImageFile> GetImagesByStudy(Study st)
        {
            // Passes no Sequence, so images from a whole study get no parent sequence and no
            // presentation modules from this method.
            string filter = "(PatientID = '" + st.PatientInfo.PatientID.Replace("'", "''") + "') AND (StudyInstanceUID = '" + st.StudyInstanceUID + "')";
            return BuildImageListByTableData(filter, null);
        }

        /// <summary>
        /// Removes a specific study from the collection
        /// </summary>
        /// <param name="pStudyInstanceUID">UID of the study to be removed</param>
        public void RemoveStudy(string pStudyInstanceUID)
        {
            //search and delete the study rows
            for (int i = tblFiles.Rows.Count - 1; i >= 0; i--)
            {
                // Iterating backwards keeps indexes valid: Delete removes a row still in the Added
                // state from Rows at once, while a row already accepted is only marked deleted
                // until AcceptChanges below.
                if ((tblFiles.Rows[i] as DICOMViewerDS.DICOM_FILESRow).StudyInstanceUID == pStudyInstanceUID)
                {
                    tblFiles.Rows[i].Delete();
                }

            }
            // Removes the rows marked deleted and marks the rest unchanged, so a later Delete in
            // this loop behaves the same way for every row.
            tblFiles.AcceptChanges();
        }

        /// <summary>
        /// Gets all the ImageFiles in a given Series
        /// </summary>
        /// <param name="ser">Series info object</param>
        /// <returns>List of ImageFile objects</returns>
        public List<ImageFile> GetImagesBySeries(Series ser)
        {
            string filter = "(PatientID = '" + ser.StudyInfo.PatientInfo.PatientID.Replace("'", "''") + "') AND (StudyInstanceUID = '" + ser.StudyInfo.StudyInstanceUID + "') AND (SeriesInstanceUID = '" + ser.SeriesInstanceUID + "')";
            return BuildImageListByTableData(filter, null);
        }

        /// <summary>
        /// Returns a List of ImageFiles for a given GSPS item
        /// </summary>
        /// <param name="dpm"></param>
        /// <returns></returns>
        public List<ImageFile> GetImagesByGSPS(DICOMPresentationModule dpm)
        {
            // Builds a new Patient and Study from the presentation module's own fields, so the
            // returned images hang off these new objects rather than off studies from the load.
            List<ImageFile> lstRes = new List<ImageFile>();
            Patient pat = new Patient(dpm.PatientID, dpm.PatientName, dpm.PatientSex, dpm.PatientBirthDate, this, false);
            Study st = new Study(pat, dpm.StudyID, dpm.StudyInstanceUID, dpm.StudyDate, dpm.AccessionNumber, dpm.StudyTime, "", "", false, this);

            int cSerIdx = 0;
            // Annotation sets take precedence; displayed areas are read only when there are no
            // annotation sets at all. Each entry with referenced images gets its own Series with
            // the next cSerIdx.
            if (dpm.GraphicAnnotationModule.AnnotationSets.Count > 0)
            {
                foreach (AnnotationSet item in dpm.GraphicAnnotationModule.AnnotationSets)
                {
                    if (item.ReferencedImages != null)
                    {
                        // The series number is fixed at 1 and modality and description are empty,
                        // so only the UID and cSerIdx tell these series apart.
                        Series ser = new Series(st, "1", item.ReferencedImages.SeriesInstanceUID, "", "", cSerIdx, this);
                        foreach (DICOMCommon.RelationshipSOPInstance SOPInstance in item.ReferencedImages.MyInstances)
                        {
                            ReadGSPSImages(dpm, st, cSerIdx, ser, item.ReferencedImages.SeriesInstanceUID, SOPInstance.SOPInstanceUID, SOPInstance.ReferencedFrameNumber, lstRes);
                        }
                        cSerIdx++;
                    }
                }
            }
            else
            {
                if (dpm.GraphicAnnotationModule.DisplayedAreas.Count > 0)
                {
                    foreach (DisplayedArea item in dpm.GraphicAnnotationModule.DisplayedAreas)
                    {
                        if (item.ReferencedImages != null)
                        {
                            Series ser = new Series(st, "1", item.ReferencedImages.SeriesInstanceUID, "", "", cSerIdx, this);
                            foreach (DICOMCommon.RelationshipSOPInstance SOPInstance in item.ReferencedImages.MyInstances)
                            {
                                ReadGSPSImages(dpm, st, cSerIdx, ser, item.ReferencedImages.SeriesInstanceUID, SOPInstance.SOPInstanceUID, SOPInstance.ReferencedFrameNumber, lstRes);
                            }
                            cSerIdx++;
                        }
                    }
                }
            }

            // When neither source produced an image, every instance of every referenced series is
            // read with frame 0, continuing cSerIdx from where the loops above stopped.
            if (lstRes.Count == 0) //RecommendedDisplayedFrame not found
            {
                foreach (DICOMCommon.RelationshipSeries refSer in dpm.ReferencedSeriesModule.MySeries)
                {
                    Series ser = new Series(st, "1", refSer.SeriesInstanceUID, "", "", cSerIdx, this);
                    foreach (DICOMCommon.RelationshipSOPInstance SOPInstance in refSer.MyInstances)
                    {
                        ReadGSPSImages(dpm, st, cSerIdx, ser, refSer.SeriesInstanceUID, SOPInstance.SOPInstanceUID, "0", lstRes);
                    }
                    cSerIdx++;
                }
            }

            return lstRes;
        }

        /// <summary>
        /// Adds the ImageFiles referenced by a given GSPS item to the result list
        /// </summary>
        /// <param name="dpm"></param>
        private void ReadGSPSImages(DICOMPresentationModule dpm, Study st, int SerIdx, Series ser, string ReferencedSeries, string ReferencedSopUID, string ReferencedFrameNumber, List<ImageFile> res)
        {
            // Matches the exact referenced instance within the module's own patient, study and
            // series; an instance not loaded into the table adds nothing to the result.
            string filter = "(PatientID = '" + dpm.PatientID.Replace("'", "''") + "') AND (StudyInstanceUID = '" + dpm.StudyInstanceUID +
                            "') AND (SeriesInstanceUID = '" + ReferencedSeries + "') AND (SopInstanceUID = '" + ReferencedSopUID + "')";


            List<ImageFile> lstImgFiles = BuildImageListByTableData(filter, null);

            foreach (ImageFile imgFile in lstImgFiles)
            {
                // Replaces the parent set by BuildImageListByTableData with the Series built for
                // this presentation module.
                imgFile.ParentInfo = ser;
                try
                {
                    // Uses the first value of a backslash-separated frame list, converted to
                    // 0-based, so 3\5 gives 2. A value that does not convert leaves the frame
                    // number from the table row unchanged.
                    imgFile.RepresentativeFrameNumber = Convert.ToInt32(ReferencedFrameNumber.Split('\\')[0]) - 1;
                }
                catch { }

                // Each image keeps only this presentation module, not the study's full list, and
                // carries the module's path and references in its GSPSInfo.
                imgFile.MyGSPSInfo = new GSPSInfo(dpm.FilePath, dpm.FirstReferencedSeries, ReferencedSopUID, ReferencedFrameNumber);
                imgFile.MyDICOMPresentationModules = new List<DICOMPresentationModule>();
                imgFile.MyDICOMPresentationModules.Add(dpm);

                res.Add(imgFile);
            }
        }

        /// <summary>
        /// Gets all the images inside a given Sequence
        /// </summary>
        /// <param name="seq">Requested sequence</param>
        /// <returns>List of images</returns>
        public List<ImageFile> GetImagesBySequence(Sequence seq)
        {
            // Each clause leaves its closing quote and bracket to the next one, and the final "')"
            // closes the last. An empty image type, frame of reference or orientation is left out,
            // so it matches any value; with only a frame of reference U set, the filter ends in
            // (SeriesInstanceUID = 'S') AND (FrameOfReferenceUID = 'U').
            string filter = "(PatientID = '" + seq.SeriesInfo.StudyInfo.PatientInfo.PatientID.Replace("'", "''") +
                            "') AND (StudyInstanceUID = '" + seq.SeriesInfo.StudyInfo.StudyInstanceUID +
                            "') AND (SeriesInstanceUID = '" + seq.SeriesInfo.SeriesInstanceUID;
            if (seq.ImageType != string.Empty)
            {
                filter = filter + "') AND (ImageType = '" + seq.ImageType;
            }
            if (seq.FrameOfReferenceUID != string.Empty)
            {
                filter = filter + "') AND (FrameOfReferenceUID = '" + seq.FrameOfReferenceUID;
            }
            if (seq.ImageOrientationPatient != string.Empty)
            {
                filter = filter + "') AND (ImageOrientationPatient = '" + seq.ImageOrientationPatient;
            }
            filter += "')";

            return BuildImageListByTableData(filter, seq);
        }

        /// <summary>
        /// Get the paths and info about all the images and other non-image files inside a series 
        /// </summary>
        /// <param name="seriesInfo">Requested series</param>
        /// <returns>List of ImageThumbnails</returns>
        public List<ImageThumbnail> GetImagesThumbnailsBySeries(Series seriesInfo)
        {
            List<ImageThumbnail> res = new List<ImageThumbnail>();
            try
            {
                DataView dv = null;

                string filter = "(PatientID = '" + seriesInfo.StudyInfo.PatientInfo.PatientID.Replace("'", "''") +
                                "') AND (StudyInstanceUID = '" + seriesInfo.StudyInfo.StudyInstanceUID +
                                "') AND (SeriesInstanceUID = '" + seriesInfo.SeriesInstanceUID + "')";
                // Uses the same filter and the same sort as GetImagesBySeries, so a thumbnail's
                // idx matches that image's position in GetImagesBySeries's result as long as no
                // file path repeats within the series.
                dv = new DataView(tblFiles, filter, "AcquisitionDate,AcquisitionTime", DataViewRowState.CurrentRows);

                // Sort the images based on previous results
                SortImages(dv);

                DataTable tblTemp = dv.ToTable();
                if (tblTemp != null && tblTemp.Rows.Count > 0)
                {
                    int idx = 0;
                    for (int i = 0; i < tblTemp.Rows.Count; i++)
                    {
                        DataRow dr = tblTemp.Rows[i];
                        res.Add(new ImageThumbnail(seriesInfo
                                                , idx
                                                , dr["FilePath"].ToString()
                                                , dr["SopInstanceUID"].ToString()
                                                , dr["InstanceNumber"].ToString()
                                                , dr["ImageComments"].ToString()
                                                , this));
                        idx++;
                    }
                }
            }
            catch
            {
            }
            return res;
        }

        /// <summary>
        /// Get all the info of the files in a given thumbnail (a file path can be relevant to more than one sequence)
        /// </summary>
        /// <param name="FileInfo">A thumbnail</param>
        /// <returns>Returns a List of relevant ImageFiles</returns>
        public List<ImageFile> GetOneImage(ImageThumbnail FileInfo)
        {
            List<ImageFile> res = new List<ImageFile>();
            try
            {
                // Quotes in the path are doubled for the filter. Only the first matching row is
                // used, with representative frame 0, and the thumbnail itself becomes the image's
                // parent.
                string filter = "FilePath = '" + FileInfo.FilePath.Replace("'", "''") + "'";
                DataView dv = new DataView(tblFiles, filter, "", DataViewRowState.CurrentRows);

                DataTable tblTemp = dv.ToTable();
                if (tblTemp != null && tblTemp.Rows.Count > 0)
                {
                    // PixelSpacing is read with ToString here, which turns DBNull into an empty
                    // string, just as GetPixelSpacing does.
                    DataRow dr = tblTemp.Rows[0];
                    var acquisitionTime = this.ParseAcquisitionTime(dr["AcquisitionDate"]?.ToString(),
                    dr["AcquisitionTime"]?.ToString());
                    res.Add(new ImageFile(FileInfo
                                          , FileInfo.FilePath
                                          , Convert.ToInt32(dr["NumberOfFrames"])
                                          , Convert.ToInt32(dr["Columns"])
                                          , Convert.ToInt32(dr["Rows"])
                                          , 0
                                          , dr["ImageOrientationPatient"].ToString()
                                          , Convert.ToBoolean(dr["BlackAndWhite"])
                                          , Convert.ToBoolean(dr["IsJPEG"])
                                          , Convert.ToBoolean(dr["IsPDF"])
                                          , Convert.ToInt32(dr["FrameRate"])
                                          , dr["FrameImage"] as byte[]
                                          , Convert.ToBoolean(dr["IsVideo"])
                                          , Convert.ToBoolean(dr["IsSR"])
                                          , dr["PixelSpacing"].ToString()
                                          , Convert.ToBoolean(dr["IsCT"])
                                          , Convert.ToBoolean(dr["IsECG"])
                                          , Convert.ToBoolean(dr["IsGSPS"])
                                          , Convert.ToBoolean(dr["IsError"])
                                          , dr["RescaleIntercept"].ToString()
                                          , dr["RescaleSlope"].ToString()
                                          , dr["RescaleType"].ToString()
                                          , Convert.ToInt32(dr["FileID"])
                                          , tblRegions
                                          , dr["SeriesInstanceUID"].ToString()
                                          , dr["SopInstanceUID"].ToString()
                                          , dr["SopClassUID"].ToString()
                        , FileInfo.SeriesInfo.StudyInfo.DICOMPresentationModules, null
                                          , acquisitionTime));
                }

            }
            catch
            {
            }
            return res;
        }

        /// <summary>
        /// Compares paths exactly and case-sensitively, searching from the end.
        /// </summary>
        private bool IsImageInList(List<ImageFile> imgs, string FilePath)
        {
            for (int i = imgs.Count - 1; i >= 0; i--)
            {
                if (imgs[i].FilePath == FilePath)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Parses one file into a new table row, or returns the row already holding this exact
        /// path. Any exception during parsing returns null, which ReadFilesToDataSet treats as a
        /// cue to try the file as non-DICOM. unsafe is needed for pinning the JPEG frame buffer.
        /// </summary>
        private unsafe DICOMViewerDS.DICOM_FILESRow AddFile(string FilePath)
        {
            //check if exists
            for (int i = tblFiles.Rows.Count - 1; i >= 0; i--)
                if ((tblFiles.Rows[i] as DICOMViewerDS.DICOM_FILESRow).FilePath == FilePath)
                {
                    // The path comparison is exact, so the same file reached through a different
                    // spelling or case of its path is parsed again as a separate row.
                    return tblFiles.Rows[i] as DICOMViewerDS.DICOM_FILESRow;
                }

            // The DCX object is released in the finally below on every return path, including the
            // one for a row already in the table.
            DCXOBJ objImg = new DCXOBJ();          //____Here starts the actual parsing of the file____
            try
            {
                if (System.IO.File.Exists(FilePath))
                {
                    try
                    {
                        objImg.openFile(FilePath);
                    }
                    catch (COMException)
                    {
                        objImg.getElementByTag((int)TAGS.SOPClassUID);
                    }
                }

                // The character set read here is passed to the reads of the patient ID and name,
                // study description, institution and image comments; other fields are read without
                // it.
                string CHARSET = DCXFunctions.GetElementValueAsString(objImg, (int)TAGS.SpecificCharacterSet, "");

                bool IsGSPSFound = false;
                // A presentation state file is kept both as a parsed module in the shared list and
                // as a table row with IsGSPS set.
                if (DCXFunctions.GetElementValueAsString(objImg, (int)TAGS.Modality, "") == "PR")
                {
                    var newPM = new DICOMPresentationModule(CHARSET != null, "ISO_IR_192");
                    newPM.FromDICOM(objImg);
                    newPM.FilePath = FilePath;
                    _DICOMPresentationModules.Add(newPM);
                    IsGSPSFound = true;
                }

                DICOMViewerDS.DICOM_FILESRow newRow = tblFiles.NewDICOM_FILESRow();
                newRow.FilePath = FilePath;
                newRow.IsError = false;

                newRow.PatientID = DCXFunctions.GetElementValueAsString(objImg, (int)TAGS.PatientID, CHARSET);
                // With quotes replaced by backticks, patient names can be inserted into the
                // single-quoted filters in GetStudiesByPatient without escaping.
                newRow.PatientName = DCXFunctions.GetElementValueAsString(objImg, (int)TAGS.PatientName, CHARSET).Replace("'", "`");
                newRow.PatientBirthDate = DCXFunctions.GetElementValueAsString(objImg, (int)TAGS.PatientBirthDate);
                newRow.PatientSex = DCXFunctions.GetElementValueAsString(objImg, (int)TAGS.PatientSex);


                newRow.StudyID = DCXFunctions.GetElementValueAsString(objImg, (int)TAGS.StudyID);
                newRow.StudyInstanceUID = DCXFunctions.GetElementValueAsString(objImg, (int)TAGS.StudyInstanceUID);
                // A file without a study UID gets a random GUID, so it forms a study of its own,
                // and it is flagged as an error. Before AddFile returns, the flag prefixes NO
                // UIDs!!! to the study description.
                if (newRow.StudyInstanceUID == string.Empty)
                {
                    newRow.StudyInstanceUID = Guid.NewGuid().ToString();
                    newRow.IsError = true;
                }

                // Set to empty strings first, so a file lacking these elements stores an empty
                // string; ExtractIdentificationsFromMainLevel and ParseSortingFields fill them
                // when the elements exist.
                newRow.InstanceNumber = "";
                newRow.SeriesNumber = "";
                ExtractIdentificationsFromMainLevel(objImg, newRow);


                newRow.StudyDateTime = DCXFunctions.GetElementValueAsString(objImg, (int)TAGS.StudyDate);
                newRow.AccessionNumber = DCXFunctions.GetElementValueAsString(objImg, (int)TAGS.AccessionNumber);
                newRow.Modality = DCXFunctions.GetElementValueAsString(objImg, (int)TAGS.Modality);
                newRow.StudyTime = DCXFunctions.GetElementValueAsString(objImg, (int)TAGS.StudyTime);
                newRow.StudyDescription = DCXFunctions.GetElementValueAsString(objImg, (int)TAGS.StudyDescription, CHARSET);
                newRow.InstitutionName = DCXFunctions.GetElementValueAsString(objImg, (int)TAGS.InstitutionName, CHARSET);

                // Acquisition time is for sorting
                newRow.AcquisitionDate = DCXFunctions.GetElementValueAsString(objImg, (int)TAGS.AcquisitionDate, "");
                newRow.AcquisitionTime = DCXFunctions.GetElementValueAsString(objImg, (int)TAGS.AcquisitionTime, "");

                //Slice location is for sorting
                newRow.SliceLocation = DCXFunctions.GetElementValueAsString(objImg, (int)TAGS.SliceLocation, "");

                // Orientation patient is necessary for reconstructions
                newRow.ImageOrientationPatient = DCXFunctions.GetElementValueAsString(objImg, (int)TAGS.ImageOrientationPatient, "");
                // Sometimes the system returns 1.0 and .0 instead of 1 and 0; only whole values are shortened
                newRow.ImageOrientationPatient = System.Text.RegularExpressions.Regex.Replace(newRow.ImageOrientationPatient, @"(?<![\d.])([01])\.0+(?!\d)", "$1");
                // True only for the exact strings MONOCHROME1 and MONOCHROME2; any other or
                // missing value marks the image as colour.
                newRow.BlackAndWhite = IsImageBlackAndWhite(DCXFunctions.GetElementValueAsString(objImg, (int)TAGS.PhotometricInterpretation));

                newRow.ImageType = DCXFunctions.GetElementValueAsString(objImg, (int)TAGS.ImageType, "");
                newRow.ImageComments = DCXFunctions.GetElementValueAsString(objImg, (int)TAGS.ImageComments, CHARSET);
                newRow.FrameOfReferenceUID = DCXFunctions.GetElementValueAsString(objImg, (int)TAGS.FrameOfReferenceUID);

                //std, taken from bug fix from 19/06/17
                newRow.AcquisitionDate = DCXFunctions.GetElementValueAsString(objImg, (int)TAGS.InstanceCreationDate, "");
                newRow.AcquisitionTime = DCXFunctions.GetElementValueAsString(objImg, (int)TAGS.InstanceCreationTime, "");

                // Identify if the file is an ECG
                newRow.IsECG = IsImageECG(objImg);
                newRow.IsGSPS = IsGSPSFound;
                // Identify if the file is a PDF document
                newRow.IsPDF = IsImagePDF(objImg);
                // Identify if the file contains asf video
                newRow.IsVideo = IsImageVideo(objImg);
                // Identify if the file contains Structural Report
                newRow.IsSR = IsImageSR(objImg);
                // Identify if the file is JPEG
                newRow.IsJPEG = IsImageJPEG(objImg);
                // Extract the Pixel spacing
                newRow.PixelSpacing = DCXFunctions.GetElementValueAsString(objImg, (int)TAGS.PixelSpacing, "");
                // Some non-JPEG data is needed to be extracted if the file is JPEG (Number of frames, Frame rate) 
                // even before extracting the JPEG image
                if (newRow.IsJPEG)
                {

                    try
                    {
                        // GetRepresentativeFrameNumber maps a DBNull column in the row to frame 0.
                        int repFrNum = GetRepresentativeFrameNumber(newRow);
                        // The frame's compressed length sizes the buffer. fixed pins the array, so
                        // the address passed to the COM call as an integer stays valid while the
                        // library copies the frame into it.
                        int imgCompLen = (int)objImg.GetEncapsulatedFrameLength(repFrNum);
                        byte[] RawBytes = new byte[imgCompLen];
                        fixed (byte* imgCompData = RawBytes)
                        {
                            ulong imgCompDataPointer = (ulong)imgCompData;
                            objImg.GetEncapsulatedFrameData(
                                repFrNum, imgCompDataPointer, imgCompLen);
                            MemoryStream stream = new MemoryStream(RawBytes);
                            // Building the bitmap checks that the bytes decode. If they do not,
                            // the catch clears IsJPEG and only the header data is kept. Mono's
                            // GDI+ fails only when the bitmap is first used, hence its Size.
                            System.Drawing.Size tmpImg = new System.Drawing.Bitmap(stream, false).Size;
                            // Only bytes that decoded into a bitmap are stored;
                            // BuildImageListByTableData and GetOneImage later hand them to
                            // ImageFile.
                            newRow.FrameImage = RawBytes;
                        }
                    }
                    catch (Exception)
                    {
                        newRow.IsJPEG = false; //Failed to build an image, fail back to load the DICOM info
                    }
                }
                // Sorting parsing
                ParseSortingFields(objImg, newRow);
                ExtractNumberOfFrames(objImg, newRow);
                // Extract RescaleIntercept, RescaleSlope and the type of the densitometry for grayscale-supporting images
                ExtractOpticalDensityInfo(objImg, newRow);

                // The regions are read after the row joins the table and are keyed by its FileID.
                tblFiles.Rows.Add(newRow);
                if (Functions.USRegionsAvailable)
                    Functions.USRegionsHandler.ReadRegionsToTable(tblRegions, objImg, newRow.FileID);
                // The marker is added after the row is in the table, so StudyDescription in the
                // table reads, for example, NO UIDs!!!  Chest.
                if (newRow.IsError) newRow.StudyDescription = "NO UIDs!!!  " + newRow.StudyDescription;

                return newRow;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                if (objImg != null) DICOMCommon.DCXFunctions.ReleaseComObject(objImg);
            }
        }
        /// <summary>
        /// Walks only top-level elements and skips sequence elements, so UIDs and numbers nested
        /// inside sequences never override the file's own. An empty Series or SOP Instance UID
        /// element is replaced by a GUID and flags the row; an absent element leaves the field as
        /// the empty string set at the start.
        /// </summary>
        private void ExtractIdentificationsFromMainLevel(DCXOBJ dicomObject, DICOMViewerDS.DICOM_FILESRow newRow)
        {
            // Nullify the SopClassUID and SeriesInstanceUID
            newRow.SopClassUID = "";
            newRow.SopInstanceUID = "";
            newRow.SeriesInstanceUID = "";
            // Gain access to the root level elements,
            // then iterate them, and read the requested data
            DCXELMIterator ItImg = dicomObject.iterator();
            DCXELM ElemImg = null;
            while (!ItImg.AtEnd())
            {
                ElemImg = ItImg.Get();

                if (ElemImg.ValueRepresentation == VR_CODE.VR_CODE_SQ)
                {
                    ItImg.Next();
                    continue;
                }
                switch (ElemImg.Tag)
                {
                    case (int)TAGS.SeriesInstanceUID:
                        if (ElemImg.Value != null)
                            newRow.SeriesInstanceUID = ElemImg.Value.ToString();
                        if (newRow.SeriesInstanceUID == string.Empty)
                        {
                            newRow.SeriesInstanceUID = Guid.NewGuid().ToString();
                            newRow.IsError = true;
                        }
                        break;
                    case (int)TAGS.SeriesNumber:
                        if (ElemImg.Value != null)
                            newRow.SeriesNumber = ElemImg.Value.ToString();
                        break;
                    case (int)TAGS.SeriesDescription:
                        if (ElemImg.Value != null)
                            newRow.SeriesDescription = ElemImg.Value.ToString();
                        break;
                    case (int)TAGS.SOPInstanceUID:
                        if (ElemImg.Value != null)
                            newRow.SopInstanceUID = ElemImg.Value.ToString();
                        if (newRow.SopInstanceUID == string.Empty)
                        {
                            newRow.SopInstanceUID = Guid.NewGuid().ToString();
                            newRow.IsError = true;
                        }
                        break;
                    case (int)TAGS.InstanceNumber:
                        if (ElemImg.Value != null)
                            newRow.InstanceNumber = ElemImg.Value.ToString();
                        break;
                    case (int)TAGS.SOPClassUID:
                        if (ElemImg.Value != null)
                            newRow.SopClassUID = ElemImg.Value.ToString();
                        break;
                }
                ItImg.Next();
            }
            DICOMCommon.DCXFunctions.ReleaseComObject(ItImg);
        }
        /// <summary>
        /// Reads a value by numeric tag from the file meta information and accepts two fixed UIDs;
        /// a file without meta information is never treated as JPEG.
        /// </summary>
        private bool IsImageJPEG(DCXOBJ ObjImg)
        {
            bool ret = false;
            if (ObjImg.FileMetaInfoExists)
            {
                string tsuid = DICOMCommon.DCXFunctions.GetElementValueAsString(ObjImg.FileMetaInfo, 131088);
                ret = (tsuid == "1.2.840.10008.1.2.4.50" || tsuid == "1.2.840.10008.1.2.4.51");
            }
            return ret;
        }
        /// <summary>
        /// A file with one fixed SOP class UID counts as PDF when the extension registered for its
        /// MIME type under HKEY_CLASSES_ROOT contains PDF in any case, such as .pdf. Any exception,
        /// for example from a missing element or a null value, gives false.
        /// </summary>
        private bool IsImagePDF(DCXOBJ ObjImg)
        {
            try
            {
                DCXELM element = ObjImg.getElementByTag((int)TAGS.SOPClassUID);
                if (element.Value.ToString() == "1.2.840.10008.5.1.4.1.1.104.1")
                {
                    element = ObjImg.getElementByTag((int)TAGS.MIMETypeOfEncapsulatedDocument);
                    string mimeType = element.Value.ToString();
                    string strConType = string.Format("MIME\\Database\\Content Type\\{0}", mimeType);
                    string ext;
                    // The cache also stores empty results, so a MIME type with no registry entry
                    // is not looked up again in this process.
                    if (!MimeTypeToExtension.TryGetValue(strConType, out ext))
                    {
                        var key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(strConType, false);
                        var value = key?.GetValue("Extension", null);
                        ext = (value != null) ? value.ToString() : string.Empty;
                        MimeTypeToExtension[strConType] = ext;
                    }
                    if (ext.ToUpper().Contains("PDF"))
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }
        /// <summary>
        /// Same check as IsImageJPEG, against a list of nine fixed UIDs; a file without meta
        /// information is never treated as video.
        /// </summary>
        private bool IsImageVideo(DCXOBJ ObjImg)
        {
            bool ret = false;
            if (ObjImg.FileMetaInfoExists)
            {
                string tsuid = DICOMCommon.DCXFunctions.GetElementValueAsString(ObjImg.FileMetaInfo, 131088);
                ret = (tsuid == "1.2.840.10008.1.2.4.100" || tsuid == "1.2.840.10008.1.2.4.101" ||
                      tsuid == "1.2.840.10008.1.2.4.102" || tsuid == "1.2.840.10008.1.2.4.103" ||
                      tsuid == "1.2.840.10008.1.2.4.104" ||
                      tsuid == "1.2.840.10008.1.2.4.105" || tsuid == "1.2.840.10008.1.2.4.106" ||
                      tsuid == "1.2.840.10008.1.2.4.107" || tsuid == "1.2.840.10008.1.2.4.108");
            }
            return ret;
        }
        /// <summary>
        /// True when the SOP class UID is one of three fixed values; a missing element or a null
        /// value throws inside the try and yields false.
        /// </summary>
        private bool IsImageECG(DCXOBJ ObjImg)
        {
            try
            {
                DCXELM element = ObjImg.getElementByTag((int)TAGS.SOPClassUID);
                if (element.Value.ToString() == "1.2.840.10008.5.1.4.1.1.9.1.1" ||
                    element.Value.ToString() == "1.2.840.10008.5.1.4.1.1.9.1.2" ||
                    element.Value.ToString() == "1.2.840.10008.5.1.4.1.1.9.1.3")
                {
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }
        /// <summary>
        /// True for three fixed SOP class UIDs; as in IsImageECG, a missing element or a null value
        /// yields false.
        /// </summary>
        private bool IsImageSR(DCXOBJ ObjImg)
        {
            try
            {
                DCXELM element = ObjImg.getElementByTag((int)TAGS.SOPClassUID);
                if (element.Value.ToString() == "1.2.840.10008.5.1.4.1.1.88.11" ||
                    element.Value.ToString() == "1.2.840.10008.5.1.4.1.1.88.22" ||
                    element.Value.ToString() == "1.2.840.10008.5.1.4.1.1.88.33")
                {
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }
        private bool IsImageBlackAndWhite(string PhotometricInterpretation)
        {
            return (PhotometricInterpretation == "MONOCHROME1" || PhotometricInterpretation == "MONOCHROME2");
        }
        /// <summary>
        /// IsCT is set only by the CT SOP class, not by Modality. For CT, when intercept and slope
        /// are both present and the rescale type is neither empty nor HU after upper-casing and
        /// trimming, all three values are cleared; " hu " is kept as HU, while OD clears them.
        /// Other files keep the values as read.
        /// </summary>
        private void ExtractOpticalDensityInfo(DCXOBJ ObjImg, DICOMViewerDS.DICOM_FILESRow newRow)
        {
            newRow.IsCT = false;
            string ri = DCXFunctions.GetElementValueAsString(ObjImg, (int)TAGS.RescaleIntercept, "");
            string rs = DCXFunctions.GetElementValueAsString(ObjImg, (int)TAGS.RescaleSlope, "");
            //Make sure the fields are clean
            string rt = DCXFunctions.GetElementValueAsString(ObjImg, (int)TAGS.RescaleType, "").ToUpper().Trim();

            if (newRow.SopClassUID == CTSOPClass)
            {
                newRow.IsCT = true;
                if (ri != "" && rs != "")
                {
                    if (rt != "" && rt != "HU")
                    {
                        newRow.RescaleIntercept = "";
                        newRow.RescaleSlope = "";
                        newRow.RescaleType = "";
                        return;
                    }
                }
            }
            newRow.RescaleIntercept = ri;
            newRow.RescaleSlope = rs;
            newRow.RescaleType = rt;
        }

        //Parsing of "SAP" values
        private void ExtractNumberOfFrames(DCXOBJ ObjImg, DICOMViewerDS.DICOM_FILESRow newRow)
        {
            // TryParse sets NumOfFrames to 0 on failure, so a missing or negative value, like the
            // 0 it yields, is stored as 1 frame; 12 is stored as 12.
            int NumOfFrames = 1;
            int.TryParse(DCXFunctions.GetElementValueAsString(ObjImg, (int)TAGS.NumberOfFrames, ""), out NumOfFrames);
            newRow.NumberOfFrames = NumOfFrames > 0 ? NumOfFrames : 1;

            int FrameRate = 1;
            // Only whole numbers parse, so 30 is kept, while a missing value or a fractional one
            // such as 29.97 falls back to 25.
            if ((int.TryParse(DCXFunctions.GetElementValueAsString(ObjImg, (int)TAGS.RecommendedDisplayFrameRate, ""), out FrameRate)))
            {
                newRow.FrameRate = FrameRate;
            }
            else
            {
                newRow.FrameRate = 25;
            }


            // TryParse overwrites the starting value, so missing or non-numeric Columns and Rows
            // are stored as 0, and 512 as 512.
            int tmpColumns = 1024; //arbitrary value in case we won't have one
            if ((int.TryParse(DCXFunctions.GetElementValueAsString(ObjImg, (int)TAGS.Columns, ""), out tmpColumns)))
            {
                newRow.Columns = tmpColumns;
            }
            else
            {
                newRow.Columns = 0;
            }
            int tmpRows = 768; //arbitrary value in case we won't have one
            if ((int.TryParse(DCXFunctions.GetElementValueAsString(ObjImg, (int)TAGS.Rows, ""), out tmpRows)))
            {
                newRow.Rows = tmpRows;
            }
            else
            {
                newRow.Rows = 0;
            }
        }
        /// <summary>
        /// Stores the text and numeric forms of the sort keys: slice location, instance number,
        /// representative frame and the three patient-position coordinates. The numeric slice
        /// location and instance number are set only when their text is present, and SortImages
        /// sorts on them only when every row in the view has that text.
        /// </summary>
        private void ParseSortingFields(DCXOBJ ObjImg, DICOMViewerDS.DICOM_FILESRow newRow)
        {
            newRow.SliceLocation = DCXFunctions.GetElementValueAsString(ObjImg, (int)TAGS.SliceLocation, "");
            if (newRow.SliceLocation != string.Empty)
            {
                double slice = 0;
                // Parsed with the invariant culture, so 12.5 reads the same in any locale;
                // unparsable text becomes 0.
                double.TryParse(newRow.SliceLocation, NumberStyles.Float, CultureInfo.InvariantCulture, out slice);
                newRow.SliceLocationDbl = slice;
            }
            newRow.InstanceNumber = DCXFunctions.GetElementValueAsString(ObjImg, (int)TAGS.InstanceNumber, "");
            if (newRow.InstanceNumber != string.Empty)
            {
                int instcount = 0;
                int.TryParse(newRow.InstanceNumber, out instcount);
                newRow.InstanceNumberInt = instcount;
            }
            newRow.RepresentativeFrameNumber = 0;
            string RepFrameNum = DCXFunctions.GetElementValueAsString(ObjImg, (int)TAGS.RepresentativeFrameNumber);
            if (RepFrameNum != string.Empty)
            {
                int instcount = 0;
                int.TryParse(RepFrameNum, out instcount);
                newRow.RepresentativeFrameNumber = instcount;
            }

            // Splits on backslashes, so -12.5\30\-100 gives X -12.5, Y 30 and Z -100. Fewer than
            // three parts, such as 1\2, sets all three to 0, and an unparsable part becomes 0.
            string slicelocation = DCXFunctions.GetElementValueAsString(ObjImg, (int)TAGS.ImagePositionPatient, "");
            newRow.ImagePositionPatient = slicelocation;
            string[] slices = slicelocation.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
            if (slices.Length < 3)
            {
                newRow.ImagePositionPatientX = 0;
                newRow.ImagePositionPatientY = 0;
                newRow.ImagePositionPatientZ = 0;
            }
            else
            {
                double d = 0.0d;
                double.TryParse(slices[0], NumberStyles.Float, CultureInfo.InvariantCulture, out d);
                newRow.ImagePositionPatientX = d;
                d = 0.0d;
                double.TryParse(slices[1], NumberStyles.Float, CultureInfo.InvariantCulture, out d);
                newRow.ImagePositionPatientY = d;
                d = 0.0d;
                double.TryParse(slices[2], NumberStyles.Float, CultureInfo.InvariantCulture, out d);
                newRow.ImagePositionPatientZ = d;
            }
        }
        /// <summary>
        /// True when the SOP class is the CT or MR class, or when Modality is exactly CT or MR.
        /// </summary>
        private bool IsStudyCTMR(DICOMViewerDS.DICOM_FILESRow tmpRow)
        {
            string SOPClass = tmpRow.SopClassUID;
            return ((SOPClass == CTSOPClass || SOPClass == MRSOPClass || tmpRow.Modality == "CT") || tmpRow.Modality == "MR");
        }
        /// <summary>
        /// Returns 0 for DBNull or null; any other value goes through Convert.ToInt32, which throws
        /// if it is not a number.
        /// </summary>
        private int GetRepresentativeFrameNumber(DataRow dr)
        {
            int tmpInt = 0;
            if (!(dr["RepresentativeFrameNumber"] is System.DBNull) && dr["RepresentativeFrameNumber"] != null)
            {
                tmpInt = Convert.ToInt32(dr["RepresentativeFrameNumber"]);
            }
            return tmpInt;
        }
        private string GetPixelSpacing(DataRow dr)
        {
            string tmpString = string.Empty;
            if (!(dr["PixelSpacing"] is System.DBNull) && dr["PixelSpacing"] != null)
            {
                return dr["PixelSpacing"].ToString();
            }
            return tmpString;
        }
        /// <summary>
        /// Each fallback is tried only when the one before it is ruled out. Z position needs
        /// ImagePositionPatient in every row, slice location needs SliceLocation in every row, and
        /// instance number needs InstanceNumber in every row. If none applies, the acquisition date
        /// and time order is kept; any exception leaves whatever sort was set last.
        /// </summary>
        private void SortImages(DataView imgsView)
        {
            try
            {
                //First priority is number of frames, then try headers by slice location, position patient Z, or instance number
                if (imgsView != null && imgsView.Count > 0)
                {
                    // A single row with a blank value rules out that key for the whole view; with
                    // ten slices where one lacks a position, the view falls back to slice
                    // location.
                    bool CanSortByPosition = true, CanSortBySliceLocation = true, CanSortByInstanceNumber = true;
                    DICOMViewerDS.DICOM_FILESRow tmpRow;
                    for (int i = imgsView.Count - 1; i >= 0; i--)
                    {

                        tmpRow = imgsView[i].Row as DICOMViewerDS.DICOM_FILESRow;
                        if (tmpRow.ImagePositionPatient.Trim() == string.Empty)
                        {
                            CanSortByPosition = false;
                            break;
                        }
                    }
                    if (!CanSortByPosition)
                    {
                        for (int i = imgsView.Count - 1; i >= 0; i--)
                        {
                            tmpRow = imgsView[i].Row as DICOMViewerDS.DICOM_FILESRow;
                            if (tmpRow.SliceLocation.Trim() == string.Empty)
                            {
                                CanSortBySliceLocation = false;
                                break;
                            }
                        }
                    }
                    if (!CanSortByPosition && !CanSortBySliceLocation)
                    {
                        for (int i = imgsView.Count - 1; i >= 0; i--)
                        {
                            tmpRow = imgsView[i].Row as DICOMViewerDS.DICOM_FILESRow;
                            if (tmpRow.InstanceNumber.Trim() == string.Empty)
                            {
                                CanSortByInstanceNumber = false;
                                break;
                            }
                        }
                    }
                    // Every sort is ascending on one column, so with positions available the
                    // images are ordered by their Z coordinate alone.
                    if (CanSortByPosition)
                    {
                        imgsView.Sort = "ImagePositionPatientZ";
                    }
                    else
                    {
                        if (CanSortBySliceLocation)
                        {
                            imgsView.Sort = "SliceLocationDbl";
                        }
                        else
                        {
                            if (CanSortByInstanceNumber)
                            {
                                imgsView.Sort = "InstanceNumberInt";
                            };
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Clears the path mapping and the placeholder series list and notifies the callback with
        /// false. The series objects, their counters and the placeholder study stay in place, and
        /// converted rows stay in the table.
        /// </summary>
        public void ClearNonDICOMs()
        {
            _nonDICOMPathsDictionaty.Clear();
            nonDICOMSerList.Clear();
            setParFormNextButton?.Invoke(false, true, false, false);
        }
        /// <summary>
        /// Reverse lookup from a converted .dcm path to the original non-DICOM path; it returns
        /// null when the path is not a converted copy.
        /// </summary>
        public string ConvertedPathToMediaPath(string convertedPath)
        {
            if (NonDICOMFilesDictionary.Values.Contains(convertedPath))
                return NonDICOMFilesDictionary.Where(ent => ent.Value == convertedPath).First().Key;
            return null;
        }
        /// <summary>
        /// Delegates to the shared tag edit table; this collection keeps no edit state of its own.
        /// </summary>
        public bool IsStudyEdited(Study st)
        {
            return TagEditRecordCollection.TagEditTable.IsStudyEdited(st);
        }
        /// <summary>
        /// Returns the path of the first row with this SOP instance UID, or an empty string when no
        /// row matches or the filter cannot be evaluated.
        /// </summary>
        public string GetPathForInstance(string sopInstanceUID)
        {
            try
            {
                DataRow[] rows = tblFiles.Select("sopInstanceUID = '" + sopInstanceUID + "'");
                return (rows[0] as DICOMViewerDS.DICOM_FILESRow).FilePath;
            }
            catch
            {
                return "";
            }
        }
    }
}
