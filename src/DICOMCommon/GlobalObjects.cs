/*
 * Holds process-wide static state: paths, mode flags, license flags, move/download state and the
 * list of folders queued for cleanup. OnStart prepares the local archive database, the shared
 * folder and the contrast presets, so it must run after specialPaths is set. IsFromCD switches the
 * flags to a viewer-only, no-database mode for a marked DICOMDIR. Finishing and
 * DeleteOldTakenImages empty the working folders and remove the folders themselves, except for
 * those whose path names EXTRACTED_PDF, ACTIONS or EDITED. The two grant helpers open files and
 * folders to the Authenticated Users group on Windows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Management;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using System.Security.AccessControl;
using System.Security.Principal;
using rzdcxLib;


namespace DICOMCommon
{
    public static class GlobalObjects
    {
        /// <summary>
        /// Every path property and method here reads this object, so it must be assigned before any
        /// of them is used.
        /// </summary>
        public static SpecialPaths specialPaths;
        public static bool UseVFS { get { return false; } }
        public static string PathToLogs { get { return specialPaths.Logs; } }
        public static string PathToSnapShots;
        public static bool IsSnapShotVersion = false;
        public static bool IsStartFromQueryVersion = false;
        public static bool DataBaseAvailable = true;
        public static bool ViewerOnly = false;
        public static bool FromCDViewer = false;
        public static bool HasLicense = false;
        public static bool IsTrial = false;
        public static bool CorporateMode = false;
        public static DicomQueryEntry StartQueryParameters = null;
        public static LOG_LEVEL LogLevel;
        // for MOVE/Background Download
        public static DicomMove _dicomMove;
        public static Task _moveTask;
        public static bool UseListener = false;
        /// <summary>
        /// Finishing appends folders here and nothing in this class clears the list, so folders
        /// from an earlier call are processed again if they still exist.
        /// </summary>
        public static List<string> TakenImageFolders = new List<string>();
        public static IProcedure CurrentProcedure = null;
        // for MOVE/Background Download
        public static DicomQueryEntry MoveQuery = null;
        public static string MoveDestinationFolder = "";
        internal static bool WasListenerShutDownByOtherUser = false;

        /// <summary>
        /// Each step runs only when its target is missing, so calling this again leaves existing
        /// files untouched.
        /// </summary>
        public static void OnStart()
        {
            if (!Directory.Exists(specialPaths.LocalArchiveDBFolder))
            {
                Directory.CreateDirectory(specialPaths.LocalArchiveDBFolder);
            }

            if (!File.Exists(specialPaths.LocalArchiveDBFile))
            {
                // The seed database is taken from the working directory first, and from the
                // subfolder copy only when the first is absent.
                if (File.Exists("MODALIZERDB.db"))
                {
                    File.Copy("MODALIZERDB.db", specialPaths.LocalArchiveDBFile);
                }
                else
                {
                    File.Copy($"MODALIZERPLUS\\MODALIZERDB.db", specialPaths.LocalArchiveDBFile);
                }

                // Access for other users is granted only outside user mode, and only when the
                // database was just copied.
                if (!specialPaths.UserMode)
                {
                    GrantFileAccesToOtherUsers(specialPaths.LocalArchiveDBFile);
                }
            }
            if (!Directory.Exists(specialPaths.ExapSharedFolder))
            {
                Directory.CreateDirectory(specialPaths.ExapSharedFolder);
            }

            // The presets file is seeded from the installation directory once; later edits to the
            // copy are kept.
            if (!File.Exists(specialPaths.ContrastPresetsXML))
                File.Copy(Path.Combine(specialPaths.InstallationDirectory, "ContrastPresets.xml"), specialPaths.ContrastPresetsXML);
        }
        internal static void GrantDirAccesToOtherUsers(string dirPath)
        {
            // Access control lists are Windows' own; Mono has none elsewhere.
            if (Directory.Exists(dirPath) && Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // The rule is added to the rules already on the directory rather than replacing
                // them. With InheritOnly it applies to the subfolders and files beneath the
                // directory, not to the directory itself.
                DirectorySecurity ds = Directory.GetAccessControl(dirPath);

                // Get the Authenticated Users group using its well-known SID
                SecurityIdentifier sid = new SecurityIdentifier(
                    WellKnownSidType.AuthenticatedUserSid, null);

                // Create an access rule for the Authenticated Users group
                FileSystemAccessRule rule = new FileSystemAccessRule(
                    sid,
                    FileSystemRights.ReadData | FileSystemRights.WriteData | FileSystemRights.AppendData |
                     FileSystemRights.ReadExtendedAttributes | FileSystemRights.WriteExtendedAttributes | FileSystemRights.DeleteSubdirectoriesAndFiles | FileSystemRights.ReadAttributes
                     | FileSystemRights.WriteAttributes | FileSystemRights.Delete | FileSystemRights.ReadPermissions,
                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                    PropagationFlags.InheritOnly,
                    AccessControlType.Allow);

                // Add the new rule to the directory security settings
                ds.AddAccessRule(rule);

                // Apply the updated security settings to the directory
                Directory.SetAccessControl(dirPath, ds);
            }
        }
        internal static void GrantFileAccesToOtherUsers(string filePath)
        {
            // Unlike the directory rule, this one has no inheritance flags and no
            // DeleteSubdirectoriesAndFiles right, since it covers a single file.
            if (File.Exists(filePath) && Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                FileSecurity fs = File.GetAccessControl(filePath);

                // Get the Authenticated Users group using its well-known SID
                SecurityIdentifier sid = new SecurityIdentifier(
                    WellKnownSidType.AuthenticatedUserSid,
                    null);

                // Create an access rule for the Authenticated Users group
                FileSystemAccessRule rule = new FileSystemAccessRule(
                    sid,
                    FileSystemRights.ReadData | FileSystemRights.WriteData | FileSystemRights.AppendData |
                     FileSystemRights.ReadExtendedAttributes | FileSystemRights.WriteExtendedAttributes
                     | FileSystemRights.ReadAttributes
                     | FileSystemRights.WriteAttributes | FileSystemRights.Delete | FileSystemRights.ReadPermissions,
                    AccessControlType.Allow);

                // Add the new rule to the file security settings
                fs.AddAccessRule(rule);

                // Apply the updated security settings to the file
                File.SetAccessControl(filePath, fs);
            }
        }
        public static void IsFromCD(string PathToView)
        {
            // The reset covers only ViewerOnly; FromCDViewer and DataBaseAvailable keep their
            // earlier values when the path does not match.
            ViewerOnly = false;
            // Only a path containing DICOMDIR is opened. Any failure while reading it is caught
            // below and leaves ViewerOnly false.
            if (PathToView.Contains("DICOMDIR"))
            {
                DCXOBJClass dcxObj = new DCXOBJClass();
                try
                {
                    if (File.Exists(PathToView))
                    {
                        dcxObj.openFile(PathToView);
                        if (dcxObj.FileMetaInfoExists)
                        {
                            var fileSetIdElement = dcxObj.GetElement((int)DICOM_TAGS_ENUM.FileSetID);
                            // The File-set ID is upper-cased before the search, so the marker
                            // matches in any letter case.
                            if (fileSetIdElement != null && fileSetIdElement.Value != null && fileSetIdElement.Value.ToString().ToUpper().Contains("MODALIZERPLUS"))
                            {
                                ViewerOnly = true;
                                FromCDViewer = true;
                                DataBaseAvailable = false;
                            }
                        }
                    }
                }
                catch (Exception e2)
                {
                }
            }
        }
        /// <summary>
        /// Candidate folders depend on imagesOnly: with true, only the taken-images folder, the
        /// shared folder and sharedFolder are checked; with false, the edited, extracted-PDF and
        /// video folders are checked as well.
        /// </summary>
        public static void Finishing(string sharedFolder, bool imagesOnly = false)
        {
            try
            {
                string[] dirs;
                if (imagesOnly)
                {
                    dirs = new string[] { specialPaths.TakenImages, specialPaths.ExapSharedFolder, sharedFolder };
                }
                else
                {
                    dirs = new string[] { specialPaths.TakenImages, specialPaths.Edited, specialPaths.ExtrctedPDFs,
                                            specialPaths.Videos, specialPaths.ExapSharedFolder, sharedFolder };
                }
                foreach (var dir in dirs)
                {
                    // Null, empty or blank entries are skipped. For example, an empty sharedFolder
                    // adds nothing.
                    if (dir != null && dir.Trim().Length > 0)
                    {
                        if (Directory.Exists(dir))
                        {
                            // A folder is queued only if it contains at least one file at any
                            // depth, so an empty folder tree is left in place.
                            if (Directory.EnumerateFiles(dir, "*", SearchOption.AllDirectories).Any())
                                TakenImageFolders.Add(dir);
                        }
                    }
                }
                if (TakenImageFolders.Count > 0)
                {
                    // A full collection and a wait for pending finalizers run once before any file
                    // is deleted.
                    GC.GetTotalMemory(true);
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                    foreach (string f in TakenImageFolders)
                    {
                        if (!Directory.Exists(f))
                            continue;

                        string[] files = Directory.GetFiles(f, "*.*", SearchOption.AllDirectories);
                        // Each file is deleted on its own and failures are ignored, so one locked
                        // file does not stop the rest of the cleanup.
                        foreach (string file in files)
                        {
                            try
                            {
                                File.Delete(file);
                            }
                            catch (Exception e4)
                            {
                                string exX = e4.Message;
                            }
                        }

                        // Only folders whose path contains EDITED also have their subfolders
                        // removed; the folder itself stays under the rule below.
                        if (f.Contains("EDITED"))
                        {
                            string[] subdirs = Directory.GetDirectories(f, "*.*", SearchOption.AllDirectories);
                            foreach (string d in subdirs)
                            {
                                try
                                {
                                    Directory.Delete(d, true);
                                }
                                catch (Exception e3)
                                {
                                    string exDEL = e3.Message;
                                }
                            }
                        }

                        // A folder whose path contains none of the three kept names is removed
                        // along with anything left in it. For example, a taken-images folder is
                        // deleted, while an EXTRACTED_PDF folder is only emptied.
                        if (!f.Contains("EXTRACTED_PDF") && !f.Contains("ACTIONS") && !f.Contains("EDITED"))
                        {
                            try
                            {

                                Directory.Delete(f, true);
                            }
                            catch (Exception e2)
                            { }
                        }

                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Runs the same file cleanup as Finishing over a fixed folder set. It has no garbage
        /// collection step, no subfolder pass for EDITED and no outer catch, so errors from folder
        /// listing reach the caller.
        /// </summary>
        public static void DeleteOldTakenImages()
        {
            List<string> foldersToClean = new List<string>();
            foldersToClean.Add(specialPaths.ExtrctedPDFs);
            foldersToClean.Add(specialPaths.Actions);
            foldersToClean.Add(specialPaths.Edited);

            // Only the top-level subfolders of the taken-images root are queued, so the root
            // itself is never deleted here, though they are.
            string takenImagesRoot = specialPaths.TakenImages;
            if (Directory.Exists(takenImagesRoot))
            {
                string[] dirs = Directory.GetDirectories(takenImagesRoot, "*.*", SearchOption.TopDirectoryOnly);
                foreach (var d in dirs)
                {
                    foldersToClean.Add(d);
                }
            }

            if (foldersToClean.Count > 0)
            {
                foreach (string f in foldersToClean)
                {
                    if (!Directory.Exists(f))
                        continue;

                    // File deletion errors are swallowed one file at a time, as in Finishing.
                    string[] files = Directory.GetFiles(f, "*.*", SearchOption.AllDirectories);
                    foreach (string file in files)
                    {
                        try
                        {
                            File.Delete(file);
                        }
                        catch (Exception e4)
                        {
                            string exX = e4.Message;
                        }
                    }

                    // The extracted-PDF, actions and edited folders are only emptied, while each
                    // taken-images subfolder is removed entirely.
                    if (!f.Contains("EXTRACTED_PDF") && !f.Contains("ACTIONS") && !f.Contains("EDITED"))
                    {
                        try
                        {

                            Directory.Delete(f, true);
                        }
                        catch (Exception e2)
                        { }
                    }

                }
            }
        }
    }
}
