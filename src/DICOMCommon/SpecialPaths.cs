/*
 * Builds every folder and file location the application uses from a company name, a product short
 * name and a user-mode flag, and starts creating the main folders as soon as an instance is
 * constructed. Each path property is recomputed on every read, so changing UserMode at once moves
 * the mode-dependent paths between the shared CommonApplicationData tree and the per-user AppData
 * or Documents trees. A change of mode is announced through the OnUserModeChanged delegate field.
 * Paths not tied to the mode always stay under the per-user folders.
 */
using DICOMIZER;
using System;
using System.IO;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DICOMCommon
{
    public class SpecialPaths
    {
        private string CompanyName;
        private string ProductName;
        private string ProductShortName;

        private bool _user_mode;

        /// <summary>
        /// Private so no instance can exist without the names the paths are built from.
        /// </summary>
        private SpecialPaths() { }

        public SpecialPaths(string companyName, string productName, string productShortName, bool userMode = false)
        {
            // The callback field is still null at this point, so setting the mode here never
            // raises OnUserModeChanged.
            UserMode = userMode;
            CompanyName = companyName;
            ProductName = productName;
            ProductShortName = productShortName;

            // Each folder creation is handed to Task.Factory.StartNewBackground and the returned
            // tasks are not awaited, so callers must not assume the folders exist when the
            // constructor returns. The lambdas read UserMode when they run, so a mode change made
            // before they start decides which folders get created.
            Task.Factory.StartNewBackground(() => Directory.CreateDirectory(CommonProgramData));
            Task.Factory.StartNewBackground(() => Directory.CreateDirectory(PerUserProgramData));
            Task.Factory.StartNewBackground(() => Directory.CreateDirectory(LocalArchiveDBFolder));
            // Creation and the access grant run in one task, so permissions are only changed after
            // the folder exists.
            Task.Factory.StartNewBackground(() =>
            {
                Directory.CreateDirectory(DefaultLocalArchiveStorageDir);
                GlobalObjects.GrantDirAccesToOtherUsers(DefaultLocalArchiveStorageDir);
            });
            Task.Factory.StartNewBackground(() => Directory.CreateDirectory(DefaultRetrieve));
        }

        public bool UserMode
        {
            get { return _user_mode; }
            // Only code in the same assembly can switch modes; the callback fires only on a real
            // change, so setting true twice raises it once.
            internal set
            {
                if (_user_mode != value)
                {
                    _user_mode = value;
                    if (OnUserModeChanged != null)
                        OnUserModeChanged(value);
                }
            }
        }

        public delegate void onUserModeChangedDelegate(bool newMode);

        /// <summary>
        /// A public field rather than an event, so assigning to it replaces any handler already
        /// attached.
        /// </summary>
        public onUserModeChangedDelegate OnUserModeChanged = null;

        /// <summary>
        /// Derived from Application.ExecutablePath, so this is the folder holding the running
        /// executable.
        /// </summary>
        public string InstallationDirectory { get { return Path.GetDirectoryName(Executable); } }

        public string Executable { get { return Application.ExecutablePath; } }


        // This is folder for common ProgramData
        private string CommonProgramDataRoot
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            }
        }

        public string CommonProgramData
        {
            get
            {
                return Path.Combine(CommonProgramDataRoot, CompanyName, ProductShortName);
            }
        }


        // This is folder for per user ProgramData
        private string PerUserProgramDataRoot
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            }
        }

        public string PerUserProgramData
        {
            get
            {
                return Path.Combine(PerUserProgramDataRoot, CompanyName, ProductShortName);
            }
        }

        // This is folder where user documents resides
        private string PerUserDocumentsRoot
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
        }

        public string PerUserDocuments
        {
            get
            {
                return Path.Combine(PerUserDocumentsRoot, ProductShortName);
            }
        }

        #region Specific dirs
        /// <summary>
        /// With UserMode false this is CommonApplicationData\companyName\productShortName; with
        /// UserMode true the same two names sit under the roaming AppData folder.
        /// </summary>
        public string LocalArchiveDBFolder
        {
            get
            {
                return UserMode ? PerUserProgramData : CommonProgramData;
            }
        }

        private string LocalArchiveDBFileName { get { return "MODALIZERDB.DB"; } }

        public string LocalArchiveDBFile
        {
            get
            {
                return Path.Combine(LocalArchiveDBFolder, LocalArchiveDBFileName);
            }
        }

        /// <summary>
        /// Points at the database file shipped next to the executable, as opposed to the working
        /// copy in LocalArchiveDBFolder.
        /// </summary>
        public string LocalArchiveCleanDBFile
        {
            get
            {
                return Path.Combine(InstallationDirectory, LocalArchiveDBFileName);
            }
        }

        /// <summary>
        /// Same file name, looked up one level deeper in a subfolder named after the product short
        /// name.
        /// </summary>
        public string LocalArchiveCleanDBFile_alternative
        {
            get
            {
                return Path.Combine(InstallationDirectory, ProductShortName, LocalArchiveDBFileName);
            }
        }

        /// <summary>
        /// In user mode the storage goes under Documents, not under AppData as the database does,
        /// so the two can end up on different trees.
        /// </summary>
        public string DefaultLocalArchiveStorageDir
        {
            get
            {
                return Path.Combine(UserMode ? PerUserDocuments : CommonProgramData, "LocalStorage");
            }
        }

        

        /// <summary>
        /// The file name is the executable's name with ".config" appended, for example app.exe
        /// becomes app.exe.config.
        /// </summary>
        public string ConfigurationFilePerUser { get { return Path.Combine(PerUserProgramData, Path.GetFileName(Application.ExecutablePath) + ".config"); } }

        public string ConfigurationFileCommon { get { return Path.Combine(CommonProgramData, Path.GetFileName(Application.ExecutablePath) + ".config"); } }

        public string _WorkDir { get { return PerUserProgramData; } }

        /// <summary>
        /// Unlike the other properties, reading this one creates the folder when it is missing, so
        /// every read may touch the disk.
        /// </summary>
        public string Logs
        {
            get
            {
                string retVal = Path.Combine(PerUserDocuments, "LOGS");
                if (!Directory.Exists(retVal))
                    Directory.CreateDirectory(retVal);
                return retVal;
            }
        }

        /// <summary>
        /// Follows UserMode like the database folder: per-user AppData in user mode, the common
        /// tree otherwise.
        /// </summary>
        public string TakenImages
        {
            get
            {
                return Path.Combine(UserMode ? PerUserProgramData : CommonProgramData, "TAKEN_IMAGES");
            }
        }

        public string ExtrctedPDFs
        {
            get
            {
                return Path.Combine(PerUserDocuments, "EXTRACTED_PDF");
            }
        }

        public string Edited
        {
            get
            {
                return Path.Combine(PerUserDocuments, "EDITED");
            }
        }

        public string Actions
        {
            get
            {
                return Path.Combine(PerUserDocuments, "ACTIONS");
            }
        }

        /// <summary>
        /// Uses the same mode split as DefaultLocalArchiveStorageDir: Documents in user mode, the
        /// common tree otherwise.
        /// </summary>
        public string ExapSharedFolder
        {
            get
            {
                return Path.Combine(UserMode ? PerUserDocuments : CommonProgramData, "EXAP");
            }
        }

        public string ContrastPresetsXML
        {
            get
            {
                return Path.Combine(UserMode ? PerUserProgramData : CommonProgramData, "ContrastPresets.xml");
            }
        }

        /// <summary>
        /// Not mode-dependent, so retrieved files always land under the user's Documents folder.
        /// </summary>
        public string DefaultRetrieve
        {
            get
            {
                return Path.Combine(PerUserDocuments, "RETRIEVE");
            }
        }

        public string Videos
        {
            get
            {
                return Path.Combine(PerUserDocuments, "VIDEOS");
            }
        }

        #endregion



    }
}
