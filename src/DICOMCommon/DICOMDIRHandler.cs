/*
 * Reorganizes a tree of DICOM files into numbered patient, study and series folders, summarizes
 * the grouped files per patient, writes a DICOMDIR index and copies a viewer's files next to the
 * output. BuildBins has a DICOMBinsCollection group the source files and then folds its bins into
 * PatientFolderInfo entries matched by patient name. RebuildFolder walks the source tree
 * recursively and reads each file's patient ID, study UID and main-level series UID. It then
 * copies or moves the file into PTnnn/STnnn/SEnnn folders through PatientDest, StudyDest and
 * SeriesDest objects. One list of these objects is shared by the whole walk, so numbering carries
 * on across subfolders. The optional Progress object is passed to the bin collection and gets a
 * maximum and a running count for each folder in the rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using rzdcxLib;

namespace DICOMCommon
{
    public class DICOMDIRHandler
    {
        /// <summary>
        /// Holds two optional callbacks, one for a progress maximum and one for the current value;
        /// each setter does nothing when its callback is null.
        /// </summary>
        public class Progress
        {
            public ProgresBarUpdater _prBr_cb = null;
            public ProgresBarInit _prBr_init = null;

            public delegate void ProgresBarInit(int max);
            public delegate void ProgresBarUpdater(int newVal);

            public Progress(ProgresBarInit setMax, ProgresBarUpdater setVal)
            {
                _prBr_init = setMax;
                _prBr_cb = setVal;
            }
            public void setVal(int val)
            {
                if (_prBr_cb != null) _prBr_cb(val);
            }
            public void setMax(int val)
            {
                if (_prBr_init != null) _prBr_init(val);
            }

        }

        /// <summary>
        /// Groups of source files filled by BuildBins; cleared and refilled on each call.
        /// </summary>
        DICOMBinsCollection _bins;
        /// <summary>
        /// Per-patient summary rebuilt by each BuildBins call and exposed through
        /// PatientFolderInfoList.
        /// </summary>
        List<PatientFolderInfo> _PatientFolderInfoList;
        Progress _progress;
        public Progress GetProgress() { return _progress; }

        public List<PatientFolderInfo> PatientFolderInfoList { get { return _PatientFolderInfoList; } }
        public DICOMDIRHandler(Progress p = null)
        {
            _progress = p;
            _bins = new DICOMBinsCollection();
            _PatientFolderInfoList = new List<PatientFolderInfo>();
        }
        /// <summary>
        /// Builds a list of Patient-Study-series
        /// (the list has all info for DICOMDIR CR)
        /// </summary>
        /// <param name="SrcFolder">source folder of arrangement with name (PT000,PT001,PT002...) or free mixed files of dicoms</param>
        public void BuildBins(string SrcFolder)
        {
            // Both collections are cleared first, so a second call replaces the earlier result and
            // does not add to it.
            _bins.Clear();
            _bins.HandleFolder(SrcFolder, _progress);

            _PatientFolderInfoList.Clear();
            PatientFolderInfo ptFoldr = null;

            foreach (DICOMBin bin in _bins.Bins)
            {
                // Patients are matched by name here, while RebuildFolder matches them by patient
                // ID.
                ptFoldr = FindPatientInList(bin.Patient_Name);
                if (ptFoldr == null)
                {
                    ptFoldr = new PatientFolderInfo(bin);
                    _PatientFolderInfoList.Add(ptFoldr);
                }
                else
                {
                    // Both calls add the UID only when it is not yet listed, so studies and series
                    // are counted once while the image count adds up over every bin of that
                    // patient.
                    ptFoldr.FindStudyInList(bin.Study_Instance_UID);
                    ptFoldr.FindSeriesInList(bin.Series_Instance_UID);
                    ptFoldr.NumberOfImages += bin.Files_Count;
                }
            }

        }

        private PatientFolderInfo FindPatientInList(string PatName)
        {
            foreach (PatientFolderInfo ptInfo in _PatientFolderInfoList)
                if (ptInfo.Patient_Name == PatName) return ptInfo;

            return null;
        }
        /// <summary>
        /// Files are copied when the folders differ and moved when they are the same. After a move,
        /// subfolders of the source left with no files anywhere beneath them are deleted.
        /// </summary>
        public void RebuildFolder(string SrcFldr, string DestFldr)
        {
            List<PatientDest> ListOfPatients = new List<PatientDest>();

            RenameFiles(SrcFldr, DestFldr, ListOfPatients, SrcFldr == DestFldr ? false : true);
            if (SrcFldr == DestFldr)
            {
                DeleteEmptyFolders(SrcFldr);
            }

        }
        /// <summary>
        /// Handles the files of one folder and then recurses into each subfolder. The
        /// ListOfPatients passed in is shared by every level, so a patient ID met again in another
        /// folder reuses its PT folder and its study, series and image counters.
        /// </summary>
        private void RenameFiles(string SrcFldr, string DestFldr, List<PatientDest> ListOfPatients, bool CopyFiles)
        {

            string[] FilesList = Directory.GetFiles(SrcFldr);
            // The maximum is set again for every folder, and ProgCounter is local, so the count
            // restarts at 1 in each folder. For example, a folder with 40 files reports up to 40,
            // and then a subfolder with 5 files reports 1 to 5.
            _progress.setMax(FilesList.Length);
            DCXOBJ obj = null;
            DCXELM elm = null;
            PatientDest pt = null;
            StudyDest st = null;
            SeriesDest se = null;
            int ProgCounter = 0;

            foreach (string file in FilesList)
            {
                // Any path containing DICOMDIR is skipped, so an existing index is neither copied
                // nor moved.
                if (file.Contains("DICOMDIR")) continue;
                try
                {
                    obj = new DCXOBJClass();
                    obj.openFile(file);
                    try
                    {
                        elm = obj.getElementByTag((uint)DICOM_TAGS_ENUM.patientID);
                        pt = FindPatientInDestList(ListOfPatients, elm.Value.ToString(), DestFldr);
                        // A folder is created the first time its level is needed; if a later step
                        // fails, the created folders stay even though the file was skipped.
                        if (!Directory.Exists(pt.PatientPath))
                        {
                            Directory.CreateDirectory(pt.PatientPath);
                        }
                        try
                        {
                            elm = obj.getElementByTag((uint)DICOM_TAGS_ENUM.studyInstanceUID);
                            st = pt.FindStudyInDestList(elm.Value.ToString(), pt.PatientPath);

                            if (!Directory.Exists(st.StudyPath))
                            {
                                Directory.CreateDirectory(st.StudyPath);
                            }

                            try
                            {
                                // The series instance UID is taken from the main level of the
                                // file only, so that series UIDs nested in sequences are ignored.
                                string SeriesInstanceUID = GetMainLevelSeriesInstanceUID(obj);

                                se = st.FindSeriesInDestList(SeriesInstanceUID, st.StudyPath);
                                if (!Directory.Exists(se.SeriesPath))
                                {
                                    Directory.CreateDirectory(se.SeriesPath);
                                }

                                // The name comes from the series' own counter, so the first file
                                // of a series becomes IMG00001, the second IMG00002, and so on. A
                                // copy overwrites an existing target, but a move throws an
                                // IOException if the target exists, and that ends the whole
                                // rebuild.
                                if (CopyFiles)
                                {
                                    File.Copy(file, Path.Combine(se.SeriesPath, se.GetNextImageName()), true);
                                }
                                else
                                {
                                    File.Move(file, Path.Combine(se.SeriesPath, se.GetNextImageName()));
                                }
                                if (_progress._prBr_cb != null)
                                {
                                    _progress.setVal(++ProgCounter);
                                }

                            }
                            catch (Exception ex2) when (!(ex2 is IOException))
                            {

                            }

                        }
                        catch (Exception ex1) when (!(ex1 is IOException))
                        {
                        }

                    }
                    catch (Exception ex) when (!(ex is IOException))
                    {
                        throw new Exception("Patient ID doesn't exist in DICOM files!!!");
                    }
                }
                catch (Exception ex) when (!(ex is IOException))
                {
                    // Only the patient-ID failure and an IOException, such as a failed copy or
                    // move to the output, are passed on. Any other error, such as a file that
                    // cannot be opened as DICOM, skips just that file.
                    if (ex.Message == "Patient ID doesn't exist in DICOM files!!!")
                    {
                        throw new Exception("Patient ID doesn't exist in DICOM files!!!");
                    }

                }


            }

            // Subfolders are read only after this folder's files are done, so the walk goes
            // depth-first, with a folder's own files before its children.
            string[] ContainedFldrs = Directory.GetDirectories(SrcFldr);
            foreach (string fldr in ContainedFldrs)
            {
                RenameFiles(fldr, DestFldr, ListOfPatients, CopyFiles);
            }

        }

        /// <summary>
        /// Walks only the top-level elements of the object and returns the value of the first one
        /// whose tag is the series instance UID. It returns an empty string when no such element is
        /// found.
        /// </summary>
        private string GetMainLevelSeriesInstanceUID(DCXOBJ obj)
        {
            DCXELMIterator it = obj.iterator();
            DCXELM elm = null;

            for (; !it.AtEnd(); it.Next())
            {
                elm = it.Get();
                if (elm.Tag == (uint)DICOM_TAGS_ENUM.seriesInstanceUID)
                {
                    return elm.Value.ToString();
                }
            }
            return "";
        }
        /// <summary>
        /// Linear search by patient ID. A new ID is appended with its position plus one as its
        /// number, so the third distinct ID gets folder PT003.
        /// </summary>
        private PatientDest FindPatientInDestList(List<PatientDest> ListToScan, string ToFind, string DestFldr)
        {
            for (int a = 0; a < ListToScan.Count; a++)
            {
                if (ListToScan[a].PatientID == ToFind) { return ListToScan[a]; }
            }
            ListToScan.Add(new PatientDest(ListToScan.Count + 1, ToFind, DestFldr));
            return ListToScan[ListToScan.Count - 1];
        }
        /// <summary>
        /// Looks only at the direct subfolders of SrcFldr. A subfolder is deleted with all its
        /// contents when no file exists anywhere beneath it, so trees made only of empty folders go
        /// too.
        /// </summary>
        private void DeleteEmptyFolders(string SrcFldr)
        {
            DirectoryInfo[] PathList = new DirectoryInfo(SrcFldr).GetDirectories();
            foreach (DirectoryInfo Fldr in PathList)
            {
                if (Fldr.GetFiles("*.*", SearchOption.AllDirectories).Length == 0)
                    Fldr.Delete(true);
            }
        }

        /// <summary>
        /// Scans the whole folder and writes a DICOMDIR for it with the general-purpose application
        /// profile.
        /// </summary>
        static public void CreateDICOMDIR(string SourceFolder)
        {
            DCXDICOMDIR DICOMDIR = new DCXDICOMDIRClass();

            // Remark: the following method need about 5-20 seconds to accomplish its job.
            DICOMDIR.ScanAndCreate(SourceFolder, APPLICATION_PROFILE.AP_GENERAL_PURPOSE, "RZ MODALIZERPLUS", false);
        }
        /// <summary>
        /// Paths relative to the viewer's source folder; entries with a Resources prefix keep that
        /// subfolder at the destination.
        /// </summary>
        static private string[] ViewerFiles = new string[] {
            @"Resources\ECGLogo.png",
            @"Resources\GSPSLogo.png",
            @"Resources\no-image-small.gif",
            @"Resources\no-image.gif",
            @"Resources\PDFLarge.png",
            @"Resources\PDFLogo.png",
            @"Resources\SRLogo.png",
            @"Resources\TextLogo.png",
            @"Resources\VideoLogo.png",
            @"AxInterop.WMPLib.dll",
            @"ContrastPresets.xml",
            @"DICOMIZERInterfaces.dll",
            @"ECGConversion.dll",
            @"Interop.WMPLib.dll",
            @"Microsoft.VisualBasic.PowerPacks.Vs.dll",
            @"Microsoft.VisualBasic.PowerPacks.Vs.xml",
            @"MODALIZERPLUS.exe",
            @"MODALIZERPLUS.exe.config",
            @"MODALIZERPLUS.exe.manifest",
            @"MP7.ico",
            @"Native.USRegions.manifest",
            @"openjp2.dll",
            @"rzdcx.dll",
            @"rzdcx.tlb",
            @"RZDCXECGPlugin.dll",
            @"SQLite.Interop.dll",
            @"System.Data.SQLite.dll",
            @"System.Data.SQLite.EF6.dll",
            @"System.Data.SQLite.Linq.dll",
            @"USRegions.dll",
            @"wmp.dll",
            "System.Formats.Asn1.dll",
            "System.memory.dll",
            "System.Runtime.CompilerServices.Unsafe.dll",
            "HRZSDK.license" };
        /// <summary>
        /// Copies the listed viewer files into a fixed subfolder of DestDir and puts
        /// DicomViewer.exe directly in DestDir. Listed files that are missing are skipped quietly,
        /// but any copy failure is reported as a locked file. The 64-bit SQLite interop DLL and the
        /// viewer executable must exist, or an exception is thrown after the list has already been
        /// copied.
        /// </summary>
        static public void CopyViewerToDestination(string SrcDir, string DestDir)
        {
            string NewViwlrDirName = Path.Combine(DestDir, "MODALIZERPLUS");
            if (!Directory.Exists(NewViwlrDirName)) Directory.CreateDirectory(NewViwlrDirName);

            foreach (string flName in ViewerFiles)
            {
                try
                {
                    // For a name with no directory part, this combines to the viewer folder
                    // itself, which already exists.
                    string dir = Path.Combine(NewViwlrDirName, Path.GetDirectoryName(flName));
                    if (dir != null && dir != "" && dir != @".\")
                    {
                        //Check the direcory first
                        if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
                    }
                    string fromFile = Path.Combine(SrcDir, flName);
                    string toFile = Path.Combine(NewViwlrDirName, flName);
                    //Copy the File
                    if (File.Exists(fromFile))
                        File.Copy(fromFile, toFile, true);

                }
                catch (Exception ex) { throw new Exception("File " + flName + " is locked and can not be copied"); }
            }

            // This runs after the list, which also contains SQLite.Interop.dll, so the 64-bit copy
            // overwrites the top-level one at the destination.
            string FromSQLiteDll = Path.Combine(SrcDir, @"x64\SQLite.Interop.dll");
            string toSQLiteDll = Path.Combine(NewViwlrDirName, Path.GetFileName(FromSQLiteDll));
            if (File.Exists(FromSQLiteDll))
                File.Copy(FromSQLiteDll, toSQLiteDll , true);
            else
                throw new Exception("File SQLite.Interop.dll is missing and can not be copied");

            string FromDksplrExe = Path.Combine(SrcDir, @"DicomViewer.exe");
            string toDksplrExe = Path.Combine(DestDir, @"DicomViewer.exe");
            if (File.Exists(FromDksplrExe))
                File.Copy(FromDksplrExe, toDksplrExe, true);
            else
                throw new Exception("File DicomViewer.exe is missing and can not be copied");

        }
        /// <summary>
        /// Copies every top-level file of SrcDir and of its Resources subfolder instead of a fixed
        /// list. Files whose path contains .log or EXAP are left out, and the top-level SQLite
        /// interop DLL is left out when the 64-bit one exists. A missing Resources folder in the
        /// source throws before any viewer file is copied.
        /// </summary>
        static public void _CopyViewerToDestination(string SrcDir, string DestDir)
        {
            // The path ends with a separator because later targets are built by adding a bare file
            // name to it.
            string NewViwlrDirName = DestDir + Path.DirectorySeparatorChar + @"MODALIZERPLUS" + Path.DirectorySeparatorChar;

            if (!Directory.Exists(NewViwlrDirName))
            {
                Directory.CreateDirectory(NewViwlrDirName);
            }

            // copy the Resources subfolder
            string ResourcesFolder = Path.Combine(NewViwlrDirName, "Resources");
            if (!Directory.Exists(ResourcesFolder))
            {
                Directory.CreateDirectory(ResourcesFolder);
            }
            string[] ResourceFiles = Directory.GetFiles(Path.Combine(SrcDir, "Resources"), "*.*", SearchOption.TopDirectoryOnly);
            foreach (string ResourceFile in ResourceFiles)
            {
                File.Copy(ResourceFile, Path.Combine(ResourcesFolder, Path.GetFileName(ResourceFile)), true);
            }

            // copy the 64-bit SQLite support DLL
            string FromSQLiteDll = Path.Combine(SrcDir, @"x64\SQLite.Interop.dll");
            string toSQLiteDll = Path.Combine(NewViwlrDirName, Path.GetFileName(FromSQLiteDll));
            if (File.Exists(FromSQLiteDll))
            {
                File.Copy(FromSQLiteDll, toSQLiteDll, true);
            }

            string[] viewerFiles = Directory.GetFiles(SrcDir, "*.*", SearchOption.TopDirectoryOnly);

            foreach (string vwrFl in viewerFiles)
            {
                try
                {
                    // Remark: log files are skipped since the 
                    // viewer is constantly writing them. The top-level SQLite.Interop.dll is
                    // skipped when the 64-bit one was copied above.
                    if (!vwrFl.Contains(".log") && !vwrFl.Contains("EXAP") && !(File.Exists(FromSQLiteDll) && Path.GetFileName(vwrFl) == "SQLite.Interop.dll"))
                    {
                        // The test is on the full path and is case-sensitive; a matching
                        // executable goes to DestDir rather than the viewer subfolder.
                        if (vwrFl.Contains("DICOMViewer.exe"))
                        {
                            if (!vwrFl.Contains(".config"))
                            {
                                //copy only with no config the viewer itself
                                File.Copy(vwrFl, DestDir + Path.DirectorySeparatorChar + new FileInfo(vwrFl).Name, true);
                            }

                        }
                        else
                        {


                            File.Copy(vwrFl, NewViwlrDirName + new FileInfo(vwrFl).Name, true);

                        }

                    }
                }
                catch (System.Exception excpt)
                {
                    // Any copy failure here stops the loop, so files later in the listing are not
                    // copied.
                    throw (new Exception("File " + vwrFl + "  is locked and can not be copied"));
                }

            }


        }
    }
}
