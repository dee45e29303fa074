/*
 * Starts the imaging application, checks its licence, and brings up the start window or hands
 * control to an instance already running for the same user. Main sets up the special paths, reads
 * and repairs the configuration, and parses the command line into either paths to open or snapshot
 * and query options. It then starts the licence check and the database checks on background
 * threads before running the StartForm. The static fields are shared state: config must be loaded
 * by Main before GetLocalArchivePath, LoadCertificates or CleanLocalArchive run, and the
 * background licence task waits until _startForm is assigned.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Management;

using DICOMCommon;

using QuanoLia;
using rzdcxLib;

namespace DICOMIZER
{
    static class Program
    {
        private const int SW_RESTORE = 9;
        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("User32.dll")]
        public static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string strClassName, string strWindowName);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern Int32 GetWindowThreadProcessId(IntPtr hWnd, out int ProcessId);

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern uint RegisterWindowMessage(string lpString);

        /// <summary>
        /// Filled in by the background licence task for non-corporate installs, so it stays null
        /// until that task has run.
        /// </summary>
        public static QuanoLia.License _license = null;
        /// <summary>
        /// Loaded in Main; every helper here that reads settings depends on it being set first.
        /// </summary>
        public static MODALIZERPlus.ConfigurationHandler config = null;
        public static HistoryHandler _HistoryHandler;
        /// <summary>
        /// Written on the UI thread in Main and polled by the background licence task, which calls
        /// ShowButtons only once it is non-null.
        /// </summary>
        private static StartForm _startForm;
        internal static rzdcxLib.DCXAPP _app;

        public static string RZDCXVersion = "";
        public static string RZDCXProjectVersion = "";
        public static DicomSecurity _DicomSecurity = new DicomSecurity();
        /// <summary>
        /// Stays empty unless opening the history database or cleaning the local archive throws;
        /// InitialCheckings cleans the archive only while it is still empty.
        /// </summary>
        public static string CompactFailMessage = "";

        /// <summary>
        /// Uses the configured LocalStoragePath, or the default archive folder when that setting is
        /// empty, and creates the folder if it is missing. Access for other users is granted only
        /// when the configuration is not user-level. A failure is shown to the user, but the path
        /// is still returned, so callers may receive a folder that does not exist.
        /// </summary>
        public static string GetLocalArchivePath()
        {
            string StoragePath = config.GetStringValue("LocalStoragePath");
            if (StoragePath == string.Empty)
                StoragePath = GlobalObjects.specialPaths.DefaultLocalArchiveStorageDir;
            try
            {
                if (!System.IO.Directory.Exists(StoragePath))
                {
                    System.IO.Directory.CreateDirectory(StoragePath);
                    if (System.IO.Directory.Exists(StoragePath) && !config.IsUserLevel)
                        GlobalObjects.GrantDirAccesToOtherUsers(StoragePath);
                }
            }
            catch (Exception Ex)
            {
                MessageForm MF = new MessageForm("Invalid local storage folder!!!\r\n" + Ex.Message, MessageType.Error, MessageButtons.OK);
                MF.ShowDialog();
            }
            return StoragePath;
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // The path object has to be published before anything else runs, because the config
            // loading and GlobalObjects.OnStart below read from it.
            DICOMCommon.SpecialPaths s = new DICOMCommon.SpecialPaths("DALVONEX", "MODALIZER_PLUS_v7", "MODALIZERPLUS");
            s.OnUserModeChanged = userModeChanged;
            GlobalObjects.specialPaths = s;

            // Relative paths used later resolve against the installation folder instead of
            // wherever the program was launched from.
            System.IO.Directory.SetCurrentDirectory(GlobalObjects.specialPaths.InstallationDirectory);

            if (args != null && args.Length > 0)
            {
                // Only the first argument is checked for help; the help window closes the program
                // with exit code 0 before any DICOM or config work is done.
                if (args[0].ToLower() == "-help" || args[0].ToLower() == "-h")
                {
                    CommandLineHelpForm _helpForm = new CommandLineHelpForm();
                    _helpForm.ShowDialog();
                    return 0;
                }
            }
            try
            {
                rzdcxLib.DCXAPP app = new rzdcxLib.DCXAPP();
                app.StartLogging("@X26MP");
                RZDCXVersion = app.Version;
                RZDCXProjectVersion = app.ProjectVersion;

                List<string> appPathToLoad = new List<string>();

                string ErrorMessage;
                // This first parse runs before OnStart and the config load. It only sets global
                // flags such as FromCDViewer and the snapshot and query options, and its path list
                // is discarded. Argument errors are reported later, by the second parse.
                if (args != null && args.Length > 0)
                    ParseParameters(args, out ErrorMessage);

                // OnStart is skipped when the program was started from a CD viewer, which the
                // parse above detects from the first argument.
                if (!GlobalObjects.FromCDViewer)
                    GlobalObjects.OnStart();

                string r = "";

                // The constructor reports failure through r instead of throwing; any non-empty
                // text ends startup with exit code -3.
                config = new MODALIZERPlus.ConfigurationHandler(Application.ExecutablePath, out r);
                if (r != "")
                {
                    MessageForm MF = new MessageForm(r, MessageType.Error, MessageButtons.OK);
                    MF.ShowDialog();
                    return -3;
                }
                config.SelectUserMode();
                // Setting UserMode can fire the userModeChanged callback registered at startup,
                // which runs OnStart again under the new mode.
                GlobalObjects.specialPaths.UserMode = config.IsUserLevel;
                // An AE title setting that is present but blank is filled with the machine name. A
                // missing key is left alone.
                if (config.IsKeyExists("LocalAEEdit"))
                    if (config.GetStringValue("LocalAEEdit").Trim() == "")
                    config.ResetOneSettingValue("LocalAEEdit", Environment.MachineName);
                if (config.IsKeyExists("MWLocalAEEdit"))
                    if (config.GetStringValue("MWLocalAEEdit").Trim() == "")
                        config.ResetOneSettingValue("MWLocalAEEdit", Environment.MachineName);

                // The listener folder is reset to the default retrieve folder when the key is
                // missing or empty.
                bool ResetPath = true;
                if (config.IsKeyExists("ListenerStoragePath"))
                {
                    ResetPath = config.GetStringValue("ListenerStoragePath") == "";
                }
                if (ResetPath)
                {
                    config.ResetOneSettingValue("ListenerStoragePath", GlobalObjects.specialPaths.DefaultRetrieve);
                }

                // The setting is stored as an integer and cast to LOG_LEVEL. When the key is
                // missing, INFO is used and written back so that it is saved below.
                if (config.IsKeyExists("LogLevel"))
                {
                    GlobalObjects.LogLevel = (rzdcxLib.LOG_LEVEL)config.GetIntegerValue("LogLevel");
                }
                else
                {
                    GlobalObjects.LogLevel = rzdcxLib.LOG_LEVEL.LOG_LEVEL_INFO;
                    config.ResetOneSettingValue("LogLevel", ((int)rzdcxLib.LOG_LEVEL.LOG_LEVEL_INFO).ToString());
                }

                // Errors from saving are ignored so that a settings file that cannot be written
                // does not stop startup.
                try
                {
                    config.Save();
                }
                catch { }
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                appPathToLoad = new List<string>();

                // The snapshot folder defaults to the shared folder and can be overridden by a
                // non-empty SharedFolder setting. The second parse below can then override it
                // again with the folder given after -O, which is why it runs after this step.
                GlobalObjects.PathToSnapShots = GlobalObjects.specialPaths.ExapSharedFolder;
                if (config.IsKeyExists("SharedFolder"))
                {
                    string tss = config.GetStringValue("SharedFolder");
                    if (tss != "")
                        GlobalObjects.PathToSnapShots = tss;
                }

                if (args != null && args.Length > 0)
                {
                    // Uninstall mode deletes the configured local and listener storage folders
                    // through UnInstallCleaner. It returns -1 if the user cancels and 0 otherwise,
                    // and no window is shown.
                    if (args[0].ToLower() == "-uninstall" || args[0].ToLower() == "-u")
                    {
                        UnInstallCleaner unInst = new UnInstallCleaner();
                        unInst.allLocations.Add(config.GetStringValue("LocalStoragePath"));
                        unInst.allLocations.Add(config.GetStringValue("ListenerStoragePath"));

                        unInst.Clean();
                        return unInst.Canceled ? -1 : 0;
                    }
                    else
                    {
                        string errMsg = "";
                        appPathToLoad = ParseParameters(args, out errMsg);

                        // ParseParameters signals fatal argument errors by returning a single
                        // "Invalid key" or "Invalid path" entry. These map to exit codes -1 and
                        // -2. Missing files in path mode only produce a warning, and startup
                        // continues.
                        if (appPathToLoad.Count > 0 && appPathToLoad[0].Contains("Invalid"))
                        {
                            MessageForm MF = new MessageForm(errMsg, MessageType.Error, MessageButtons.OK);
                            MF.ShowDialog();
                            return (appPathToLoad[0] == "Invalid key") ? -1 : -2;
                        }

                        if (errMsg.Trim().Length > 0)
                        {
                            MessageForm MF = new MessageForm(errMsg, MessageType.Error, MessageButtons.OK);
                            MF.ShowDialog();
                        }
                    }
                }

                // The list from GetProcessesByName includes this process, so a length above one
                // means at least one other copy exists.
                Process[] localProcesses = Process.GetProcessesByName("MODALIZERPLUS");
                if (localProcesses.Length > 1
                    && isAnyProcessOnSameUser(localProcesses)
                    )
                {
                    // Without arguments the other instance is brought forward and this one exits.
                    // With arguments this copy keeps running as a viewer only.
                    if (args == null || args.Length == 0)
                    {
                        ShowAnotherInstance(localProcesses);
                        return 0;
                    }
                    else
                        GlobalObjects.ViewerOnly = true;
                }



                LicenseCertificate lc = new LicenseCertificate();
                GlobalObjects.CorporateMode = lc.IsCorporate;
                // A corporate certificate is checked on the spot: a failed check ends startup with
                // exit code -3 before any window opens.
                if (lc.IsCorporate)
                {
                    if (lc.IsExeValid && lc.IsValid)
                    {
                        GlobalObjects.HasLicense = true;
                        GlobalObjects.IsTrial = false;
                    }
                    else
                    {
                        GlobalObjects.HasLicense = false;
                        MessageForm MF = new MessageForm("You don't have a valid license to run MODALIZER+. Please contact your IT department support.", MessageType.Warning, MessageButtons.OK);
                        MF.ShowDialog();
                        return -3;
                    }
                }
                else
                {
                    // The non-corporate licence check runs off the UI thread. ShowButtons is
                    // called once _startForm is assigned.
                    Task.Factory.StartNewBackground(() =>
                    {
                        _license = new QuanoLia.License();
                        GlobalObjects.HasLicense = _license.Check();
                        GlobalObjects.IsTrial = (_license.SerialNo == "");

                        while (_startForm == null)
                            Thread.Sleep(10);
                        if (_startForm != null)
                            _startForm.ShowButtons();
                    });
                }

                // History database setup and archive cleanup run in the background, so the start
                // window opens without waiting for them.
                Task.Factory.StartNewBackground(() => InitialCheckings());

                // A null argument to StartForm means nothing is opened at startup. This is also
                // the case in option mode, where ParseParameters returns an empty list.
                if ((args == null) || (args.Length == 0) || (appPathToLoad == null) || (appPathToLoad.Count == 0) || (appPathToLoad.All(p => p == null || p.Trim().Length == 0)))
                {
                    _startForm = new StartForm(null);
                }
                else
                {
                    if (appPathToLoad.Count > 0)
                    {
                        _startForm = new StartForm(appPathToLoad.ToArray());
                    }
                }
                Application.Run(_startForm);

                // Runs only after the start form has closed, to hand the shared folder to
                // GlobalObjects.Finishing, clean the archive and save user settings.
                Finishing();
            }
            catch (Exception Ex)
            {
                // Any exception during startup or while the form runs is shown with its stack
                // trace and turned into exit code -3.
                MessageForm MF = new MessageForm(Ex.Message + "\r\n" + Ex.StackTrace, MessageType.Error, MessageButtons.OK);
                MF.ShowDialog();
                return -3;
            }
            return 0;
        }

        /// <summary>
        /// True when a process in the list, other than this one, has the same owner string.
        /// Processes whose owner cannot be read all return "NO OWNER", so they compare as the same
        /// user.
        /// </summary>
        internal static bool isAnyProcessOnSameUser(Process[] localProcesses)
        {
            int currProcessID = Process.GetCurrentProcess().Id;

            string processOwner = GetProcessOwner(currProcessID);

            foreach (Process p in localProcesses)
            {
                if (p.Id == currProcessID)
                    continue;

                if (GetProcessOwner(p.Id) == processOwner)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Gets the processes with the same name as this application and checks whether any of them
        /// belongs to a different owner.
        /// </summary>
        internal static bool isAnyProcessOnOtherUser()
        {
            Process[] localProcesses = Process.GetProcessesByName("MODALIZERPLUS");
            return isAnyProcessOnOtherUser(localProcesses);
        }
        internal static bool isAnyProcessOnOtherUser(Process[] localProcesses)
        {
            int currProcessID = Process.GetCurrentProcess().Id;

            string processOwner = GetProcessOwner(currProcessID);

            foreach (Process p in localProcesses)
            {
                if (p.Id == currProcessID)
                    continue;

                if (GetProcessOwner(p.Id) != processOwner)
                    return true;
            }
            return false;
        }

        public static string GetProcessOwner(int processId)
        {
            string query = "Select * From Win32_Process Where ProcessID = " + processId;
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
            ManagementObjectCollection processList = searcher.Get();

            foreach (ManagementObject obj in processList)
            {
                string[] argList = new string[] { string.Empty, string.Empty };
                int returnVal = Convert.ToInt32(obj.InvokeMethod("GetOwner", argList));
                if (returnVal == 0)
                {
                    // return DOMAIN\user
                    return argList[1] + "\\" + argList[0];
                }
            }

            return "NO OWNER";
        }

        /// <summary>
        /// Called when SpecialPaths changes its user mode, so that the start-up globals are rebuilt
        /// for the new mode unless the program runs from a CD viewer.
        /// </summary>
        private static void userModeChanged(bool newMode)
        {
            if (!GlobalObjects.FromCDViewer)
                GlobalObjects.OnStart();
        }

        /// <summary>
        /// Registers TLS settings with the shared DicomSecurity object. Listener security is set
        /// only when the UseTLS key exists and is true. Client security is set for each remote
        /// storage server and each worklist server whose UseTLS flag is on. The default server
        /// index is read into the same variable twice and is not used.
        /// </summary>
        internal static void LoadCertificates()
        {
            if (config.IsKeyExists("UseTLS"))
                if (config.GetBooleanValue("UseTLS"))
                    _DicomSecurity.SetListenerSecurity(config.GetStringValue("CertSignature"),
                                                    config.GetIntegerValue("VerificationMethod"),
                                                    config.GetStringValue("PathToClientCertificates"),
                                                    config.GetBooleanValue("MutualAuthentication"),
                                                    (rzdcxLib.DCXSEC_CERT_STORE)config.GetIntegerValue("CertificatesStore"));

            int defaultServerIndex = -1;
            List<ServerInfo> serverList = config.LoadRemoteServers(out defaultServerIndex);
            foreach (ServerInfo oneServer in serverList)
            {
                if (oneServer.UseTLS)
                    _DicomSecurity.SetClientSecurity(SecurityType.StorageClient,
                                                    oneServer.TargetAE,
                                                    oneServer.TargetHostName,
                                                    oneServer.TargetPort.ToString(),
                                                    oneServer.ClientThumbprint,
                                                    oneServer.VerificationMethod,
                                                    oneServer.RemoteCertificate,
                                                    oneServer.CertificatesStore);
            }

            List<MWLServerInfo> mwlServerList = config.LoadMWLServers(out defaultServerIndex);
            foreach (MWLServerInfo oneServer in mwlServerList)
            {
                if (oneServer.UseTLS)
                    _DicomSecurity.SetClientSecurity(SecurityType.MWLClient,
                                                    oneServer.TargetAE,
                                                    oneServer.TargetHostName,
                                                    oneServer.TargetPort.ToString(),
                                                    oneServer.ClientThumbprint,
                                                    oneServer.VerificationMethod,
                                                    oneServer.RemoteCertificate,
                                                    oneServer.CertificatesStore);
            }
        }

        /// <summary>
        /// Handles two forms of argument. If the first argument starts with '-', only -O, -Q and
        /// name=value entries are accepted, and the method returns an empty list. Otherwise every
        /// argument is treated as a file or folder to open; existing ones are returned and the
        /// missing ones are listed in ErrorMessage. Both snapshot and query flags are cleared
        /// first, so a later call starts clean.
        /// </summary>
        private static List<string> ParseParameters(string[] args, out string ErrorMessage)
        {
            ErrorMessage = "";
            List<string> appPathToLoad = new List<string>();
            GlobalObjects.IsSnapShotVersion = false;
            GlobalObjects.IsStartFromQueryVersion = false;
            if (args[0].Trim()[0] == '-')
            {
                // valid options are -O and -Q
                for (int i = 0; i < args.Length; i++)
                {
                    // An entry that starts with '-' and contains '=' passes this check, so
                    // "-PatientID=5" is accepted; ParseOneQueryParameter strips the dash later.
                    if ((args[i].Trim()[0] == '-') && (!args[i].Contains("=")) && (args[i].ToUpper() != "-O") && (args[i].ToUpper() != "-Q"))
                    {
                        ErrorMessage = "Argument '" + args[i] + "' is not valid.";
                        return new List<string> { "Invalid key" };
                    }
                }

                int idxO, idxQ;
                idxO = -1;
                idxQ = -1;
                // If -O or -Q appears more than once, the last occurrence wins.
                for (int i = 0; i < args.Length; i++)
                {
                    if (args[i].ToUpper() == "-O")
                    {
                        idxO = i;
                    }
                    if (args[i].ToUpper() == "-Q")
                    {
                        idxQ = i;
                    }
                }
                // -O uses the next argument as the snapshot folder, which must already exist. A
                // trailing -O with nothing after it still turns on snapshot mode.
                if (idxO != -1 && idxO < args.Length - 1)
                {
                    if (System.IO.Directory.Exists(args[idxO + 1]))
                        GlobalObjects.PathToSnapShots = args[idxO + 1];
                    else
                    {
                        ErrorMessage = "Folder '" + args[idxO + 1] + "' doesn't exist.";
                        return new List<string> { "Invalid path" };
                    }
                }

                GlobalObjects.IsSnapShotVersion = (idxO != -1);
                GlobalObjects.IsStartFromQueryVersion = idxQ != -1;

                if (GlobalObjects.IsStartFromQueryVersion)
                {
                    ErrorMessage = BuildQueryParameters(args, idxO, idxQ);
                    if (ErrorMessage != "")
                        return new List<string> { "Invalid key" };
                }
            }
            else
            {
                // In path mode the first argument is also checked to see whether the program was
                // started from a CD.
                GlobalObjects.IsFromCD(args[0]);

                foreach (string aPath in args)
                {
                    if ((System.IO.File.Exists(aPath)) || (System.IO.Directory.Exists(aPath)))
                    {
                        appPathToLoad.Add(aPath);
                    }
                    else
                    {
                        ErrorMessage += "Could not find the file or directory '" + aPath + "'\r\n";
                    }
                }
            }
            return appPathToLoad;
        }

        /// <summary>
        /// Reads query entries from just after -Q up to -O or the end of the arguments, and stops
        /// at the first invalid entry. For "-Q PatientID=12 -O C:\snap", idxQ is 0 and idxO is 2,
        /// so only "PatientID=12" is parsed. A -Q with nothing after it returns "" and leaves
        /// StartQueryParameters untouched.
        /// </summary>
        private static string BuildQueryParameters(string[] args, int idxO, int idxQ)
        {
            if (idxQ < (args.Length - 1))
            {
                GlobalObjects.StartQueryParameters = new DicomQueryEntry();
                for (int i = idxQ + 1; i < args.Length; i++)
                {
                    if (i == idxO)
                        break;
                    string result = ParseOneQueryParameter(args[i]);
                    if (result != "")
                        return result;
                }
            }
            return "";
        }

        /// <summary>
        /// Splits on '=' and removes empty parts. The name is lower-cased and has dashes removed,
        /// then it is matched against the supported query fields. "PatientID=" leaves one part, so
        /// it is skipped silently. In "A=B=C" only "B" is kept as the value. A name that is not
        /// supported returns an error message.
        /// </summary>
        private static string ParseOneQueryParameter(string QueryParam)
        {
            if (QueryParam.Contains("="))
            {
                string[] parLine = QueryParam.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                if (parLine.Length > 1)
                {
                    string tValue = parLine[1].Trim();
                    string tName = parLine[0].Replace("-", "").ToLower();
                    switch (tName)
                    {
                        case "patientname":
                            GlobalObjects.StartQueryParameters.PatientName = tValue;
                            break;
                        case "patientid":
                            GlobalObjects.StartQueryParameters.PatientID = tValue;
                            break;
                        case "patientbirthdate":
                            GlobalObjects.StartQueryParameters.PatientBirthDate = tValue;
                            break;
                        case "patientsex":
                            GlobalObjects.StartQueryParameters.PatientSex = tValue;
                            break;
                        case "accessionnumber":
                            GlobalObjects.StartQueryParameters.AccessionNumber = tValue;
                            break;
                        case "studydate":
                            GlobalObjects.StartQueryParameters.StudyDate = tValue;
                            break;
                        case "modalitiesinstudy":
                            GlobalObjects.StartQueryParameters.ModalitiesInStudy = tValue;
                            break;
                        default:
                            return "Query parameter '" + parLine[0] + "' is not allowed.\r\nStart MODALIZER+ with '-help' argument to see all available parameters";
                    }
                }
            }
            else
            {
                return "Query parameter line '" + QueryParam + "' doesn't contain '='.\r\nValid format is 'TagName=Tagvalue'";
            }
            return "";
        }

        private static void Finishing()
        {
            string SharedFolder = config.GetStringValue("SharedFolder");
            GlobalObjects.Finishing(SharedFolder);

            CleanLocalArchive();
            try { MODALIZERPlus.Properties.Settings.Default.Save(); }
            catch { }
        }

        /// <summary>
        /// Runs on a background thread. If creating or initialising the history database fails, the
        /// error and the database path are stored and the database is marked as unavailable. In
        /// that case the archive cleanup is skipped.
        /// </summary>
        private static void InitialCheckings()
        {
            GlobalObjects.DeleteOldTakenImages();
            try
            {
                _HistoryHandler = new HistoryHandler();
                _HistoryHandler.OnCreation();
            }
            catch (Exception Ex)
            {
                CompactFailMessage = Ex.Message + "\r\nDB Path:" + GlobalObjects.specialPaths.LocalArchiveDBFile;
                DICOMCommon.GlobalObjects.DataBaseAvailable = false;
            }

            if (CompactFailMessage == "")
            {
                CleanLocalArchive();
            }
        }

        /// <summary>
        /// Cleans the archive database only when the UseLocalArchive key exists and is true. This
        /// is called both at startup and on exit. A failure is recorded in CompactFailMessage and
        /// marks the database as unavailable instead of throwing.
        /// </summary>
        internal static void CleanLocalArchive()
        {
            try
            {
                bool UseLocalArchive = (config.IsKeyExists("UseLocalArchive") && config.GetBooleanValue("UseLocalArchive"));
                if (UseLocalArchive)
                {
                    DAL dal = new DAL();
                    dal.CleanUp();
                }
            }
            catch (Exception Ex)
            {
                CompactFailMessage = Ex.Message;
                DICOMCommon.GlobalObjects.DataBaseAvailable = false;
            }
        }

        /// <summary>
        /// Looks only at other processes owned by the same user. It remembers the first one that
        /// has a main window and stops at the first one that has none. A process without a main
        /// window gets the registered message on each of its top-level windows. Otherwise the
        /// remembered window is restored and brought to the foreground.
        /// </summary>
        private static void ShowAnotherInstance(Process[] localByName)
        {
            Process currProcess = Process.GetCurrentProcess();
            string processOwner = GetProcessOwner(currProcess.Id);
            Process p;
            IntPtr processHWND = IntPtr.Zero;
            int processID = -1;

            for (int i = 0; i < localByName.Length; i++)
            {
                p = localByName[i];
                if (p.Id == currProcess.Id)
                    continue;

                if (GetProcessOwner(p.Id) != processOwner)
                    continue;

                IntPtr hnd = p.MainWindowHandle;
                if (hnd != IntPtr.Zero)
                {
                    if (processHWND == IntPtr.Zero)
                        processHWND = hnd;
                }
                else
                {
                    processID = p.Id;
                    break;
                }
            }

            if (processID != -1)
            {
                // RegisterWindowMessage returns the same id for the same string in every process,
                // so the other instance can recognise this message.
                uint WM_SHOWME = RegisterWindowMessage("OpenFromTray");

                IntPtr hWnd = IntPtr.Zero;
                Int32 searchedProcessID = 0;
                // Calling FindWindowEx with a null parent and the previous handle steps through
                // all top-level windows one at a time. The loop ends when it returns a zero
                // handle.
                do
                {
                    hWnd = FindWindowEx(IntPtr.Zero, hWnd, null, null);
                    Int32 threadID = GetWindowThreadProcessId(hWnd, out searchedProcessID);
                    if (searchedProcessID == processID)
                    {
                        SendMessage(hWnd, (int)WM_SHOWME, 0, 0);
                    }
                } while (hWnd != IntPtr.Zero);
            }
            else
            {
                if (processHWND != IntPtr.Zero)
                {
                    ShowWindow(processHWND, SW_RESTORE);
                    SetForegroundWindow(processHWND);
                }
            }
        }
    }
}
