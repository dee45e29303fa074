/*
 * Gathers the images, PDFs and videos for the current procedure and the case report in one wizard
 * step run by StartForm. Files come from a camera or scanner handler loaded from
 * TWAINAcquisition.dll by reflection, from external EXAP programs, from the open-file dialog, from
 * drag-and-drop, or as files handed to the constructor. Each file is added to
 * GlobalObjects.CurrentProcedure and shown both as a grid row and as a thumbnail, and the two
 * views share one index. Load builds the views, the media player and the handlers, and Shown
 * starts acquisition. Next stores the report and opens the convert form, while Back ends
 * acquisition and clears the container. ImagesPath is this form's own folder, and every copy,
 * capture and formatted report is written there.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DICOMCommon;
using DICOMIZERInterfaces;
using MODALIZERPlus;
using MODALIZERPlus.Properties;
using DICOMViewerDAL;


namespace DICOMIZER
{
    public partial class ImagesForm : Form, IWizardForm
    {
        #region Vars

        /// <summary>
        /// Backing field for ImagesPath. Assign through the property so that the folder gets
        /// created and registered.
        /// </summary>
        private String _ImagesPath;
        /// <summary>
        /// The setter creates the folder and records it in GlobalObjects.TakenImageFolders. The
        /// Contains check keeps a path from being listed twice when the same folder is assigned
        /// again.
        /// </summary>
        private String ImagesPath
        {
            get { return _ImagesPath; }
            set
            {
                _ImagesPath = value;
                // Directory.CreateDirectory also creates any missing parent folders, so a fresh
                // TakenImages root works too.
                if (!Directory.Exists(value))
                    Directory.CreateDirectory(value);
                if (!GlobalObjects.TakenImageFolders.Contains(value))
                    GlobalObjects.TakenImageFolders.Add(value);
            }
        }
        /// <summary>
        /// Starts true so the parent's Next button stays enabled while no video is waiting for its
        /// properties to be read.
        /// </summary>
        private bool _VideosReady = true;
        /// <summary>
        /// Each write is forwarded to the parent's Next button. Background video probes set this
        /// property, so the call goes through DoUiStuff to reach the UI thread.
        /// </summary>
        private bool VideosReady
        {
            get
            {
                // The getter returns the last value written and does not recheck any pending video
                // probes.
                return _VideosReady;
            }
            set
            {
                _VideosReady = value;
                DoUiStuff(new Action(() => _parForm.SetNextButtonEnableState(_VideosReady)));
            }
        }
        /// <summary>
        /// Counts images delivered by the interactive handler. FileAcquisitionEnd increments it,
        /// and each newly created handler receives it through SetCounter so that its numbering
        /// continues.
        /// </summary>
        private int _TakenImagesCounter;
        /// <summary>
        /// Set as soon as CreateInteractiveAcquisitionHandler runs, even when loading fails.
        /// chbNotCamera_CheckedChanged uses it to choose between creating a handler and reusing the
        /// existing one.
        /// </summary>
        private bool _AcquisitionInitialized = false;
        /// <summary>
        /// True only while a handler has loaded and its start attempt has not failed. Every call on
        /// _AcquisitionHandler in this form is guarded by it, except in the EXAP paths.
        /// </summary>
        private bool _HasAcquisition = false;
        /// <summary>
        /// Holds either the reflected interactive handler or an EXAPAcquisition. ExecuteEXAP and
        /// CreateInteractiveAcquisitionHandler each overwrite it, so whichever ran last owns the
        /// field.
        /// </summary>
        private IAcquisition _AcquisitionHandler = null;
        private StartForm _parForm = null;
        /// <summary>
        /// Tracks whether the upper camera/report area of scMain is expanded.
        /// ToggleImageSourcePanel writes it, and the resize, splitter and save code read it.
        /// </summary>
        private bool _AdvancedExpanded;
        /// <summary>
        /// The modal wait form shown while an external editor works on a formatted report.
        /// AddFormattedReportToList closes it once a new PDF has been added.
        /// </summary>
        private ReportEditWaitingForm _ReportEditWaitingForm = null;

        /// <summary>
        /// Set by ImagesForm_KeyDown for every Space press and cleared by any other key. While it
        /// is true, DeleteFile returns without deleting. DeleteFileFromThumbnail clears it first,
        /// so a delete the user has confirmed always goes through.
        /// </summary>
        private bool _SpacePressed;
        /// <summary>
        /// Result of WebCamInteraction.CheckCodec, taken at Load. The record button can be enabled
        /// only when this is true.
        /// </summary>
        private bool _HasCodec;
        /// <summary>
        /// Path of the .mpg file being recorded. btnCaptureVideo_Click sets it when recording
        /// starts and adds that file to the list when recording stops.
        /// </summary>
        private String CapturingPath;
        /// <summary>
        /// Stays null when the ActiveX player cannot be created. In that case video files are
        /// refused by AddFileToList and left out of the open-file filter.
        /// </summary>
        private AxWMPLib.AxWindowsMediaPlayer mediaPlayer;

        private List<FileThumbnailControl> _Thumbnails = null;
        private SolidBrush _BlackBrush = new SolidBrush(Color.Black);
        private bool KeepFilenameInComments;

        /// <summary>
        /// Paths passed to the constructor. At Load each one is copied into ImagesPath and added
        /// with its original path.
        /// </summary>
        private string[] _filesToAttach;
        /// <summary>
        /// Measurements keyed by the original paths in _filesToAttach. A matching list becomes a
        /// deferred presentation builder on that file's media.
        /// </summary>
        private Dictionary<String, List<DICOMViewerDAL.Measurement>> _measurements;
        /// <summary>
        /// Maps each video whose properties are still being probed to its thumbnail. The value
        /// stays null until the thumbnail exists, so a failed probe can find and remove the right
        /// control.
        /// </summary>
        private Dictionary<DICOMCommon.VideoMedia, FileThumbnailControl> videoThumbDict = new Dictionary<DICOMCommon.VideoMedia, FileThumbnailControl>();
        /// <summary>
        /// Next number for copied file names. It belongs to this form instance and starts at 0, so
        /// the first copy is DroppedFile0.
        /// </summary>
        private int droppedFileCounter = 0;


        #endregion

        #region Image Form

        /// <summary>
        /// ImagesPath is assigned first so that the session folder exists before anything writes to
        /// it. The folder name comes from the current time.
        /// </summary>
        public ImagesForm(StartForm parForm , String[] filesToAttach = null, Dictionary<String, List<DICOMViewerDAL.Measurement>> measurements = null)
        {
            // Every form instance gets its own timestamped subfolder under the TakenImages root.
            ImagesPath = Path.Combine(GlobalObjects.specialPaths.TakenImages, DateTime.Now.ToString("yyyyMMddhhmmssttt"));
            _TakenImagesCounter = 0;
            _parForm = parForm;
            _Thumbnails = new List<FileThumbnailControl>();

            //set a double buffered form to avoid flicker
            this.DoubleBuffered = true;

            // UserPaint, OptimizedDoubleBuffer and AllPaintingInWmPaint together make the form
            // paint each frame in one buffered pass.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            // Every control used below is created here, so no statement that touches a control may
            // move above this call.
            InitializeComponent();

            _AdvancedExpanded = false;
            // The form starts collapsed: the splitter is locked at 1 px until
            // ToggleImageSourcePanel expands the upper area.
            scMain.IsSplitterFixed = true;
            scMain.SplitterWidth = 1;
            _filesToAttach = filesToAttach;
            _measurements = measurements;
            // Mono does not move a hidden anchored control when its parent is resized and, once it
            // is shown, keeps it there: the image bar's right-anchored buttons (take image, record,
            // the EXAP buttons) are laid out visible here, and take that distance to the bar's
            // right edge again whenever they are shown.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                foreach (Control button in pnlImageInfo.Controls)
                    if (button.Anchor == (AnchorStyles.Bottom | AnchorStyles.Right))
                    {
                        // The right gap is measured once from the designer layout. btnTakeImage
                        // has Left 834 and Width 48, giving Right 882, and the bar is 886 wide, so
                        // right is 4. If the bar later measures 1000, showing the button sets Left
                        // to 1000 - 4 - 48 = 948.
                        int right = pnlImageInfo.ClientSize.Width - button.Right;
                        button.VisibleChanged += (s, e) => { if (button.Visible) button.Left = pnlImageInfo.ClientSize.Width - right - button.Width; };
                    }
            // Both buttons stay hidden at first. Acquisition callbacks and SwitchToVideoStream
            // show btnTakeImage later, and pbEXAP is shown only when the UseEXAP setting is on.
            btnTakeImage.Visible = false;
            pbEXAP.Visible = false;
        }

        /// <summary>
        /// Called from Load. It applies StartForm's double-buffering helper to the picture boxes,
        /// labels and panels that repaint during resize and video preview.
        /// </summary>
        private void SetDoubleBuff()
        {
            StartForm.SetDoubleBurrefingOnControl(pbCaption);
            StartForm.SetDoubleBurrefingOnControl(this.pbDisplayImage);
            StartForm.SetDoubleBurrefingOnControl(this.pbVideo);
            StartForm.SetDoubleBurrefingOnControl(this.pbViewMode);
            StartForm.SetDoubleBurrefingOnControl(this.lblScreenTitle);
            StartForm.SetDoubleBurrefingOnControl(this.lblTitle);
            StartForm.SetDoubleBurrefingOnControl(lblAdvancedCaption);
            StartForm.SetDoubleBurrefingOnControl(lblPatientData);
            StartForm.SetDoubleBurrefingOnControl(pbDisplayImage);
            StartForm.SetDoubleBurrefingOnControl(pb_EXAPCapture);
            StartForm.SetDoubleBurrefingOnControl(pbScanner);
            StartForm.SetDoubleBurrefingOnControl(pbEXAP);
            
            StartForm.SetDoubleBurrefingOnControl(pnlDumbLine);
            StartForm.SetDoubleBurrefingOnControl(pnlDumbLine1);
            StartForm.SetDoubleBurrefingOnControl(pnlFiles);
            StartForm.SetDoubleBurrefingOnControl(pnlLine);
            StartForm.SetDoubleBurrefingOnControl(pnlAdvanced);
            StartForm.SetDoubleBurrefingOnControl(pnlAdvOptions);
            StartForm.SetDoubleBurrefingOnControl(pnlFilesThumbnail);
            StartForm.SetDoubleBurrefingOnControl(pnlVideo);
            StartForm.SetDoubleBurrefingOnControl(pnlDumbLine1);
            StartForm.SetDoubleBurrefingOnControl(pnlFileButtons);
            StartForm.SetDoubleBurrefingOnControl(pnlFormattedReport);
            StartForm.SetDoubleBurrefingOnControl(pnlImageInfo);
            StartForm.SetDoubleBurrefingOnControl(pnlProcData);
            StartForm.SetDoubleBurrefingOnControl(txtDummy);
            StartForm.SetDoubleBurrefingOnControl(txtReport);


        }

        /// <summary>
        /// Creates the embedded player only once. If any step throws, the partly built control is
        /// disposed and the field is reset to null, and the rest of the form reads that as no video
        /// support.
        /// </summary>
        private void CreateMediaPlayer()
        {
            if (mediaPlayer == null)
            {
                try
                {
                    mediaPlayer = new AxWMPLib.AxWindowsMediaPlayer();
                    // The player is added to pnlAdvOptions, the area that also holds the live
                    // video and the image preview. It stays hidden until a video is previewed.
                    pnlAdvOptions.Controls.Add(mediaPlayer);
                    mediaPlayer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    mediaPlayer.Enabled = true;
                    mediaPlayer.Location = new Point(0, 3);
                    mediaPlayer.Name = "mediaPlayer";
                    mediaPlayer.Size = new Size(703, 474);
                    mediaPlayer.TabIndex = 93;
                    mediaPlayer.Visible = false;
                    // Clicking the playing video returns to the live stream, the same as clicking
                    // an image preview.
                    mediaPlayer.ClickEvent += new AxWMPLib._WMPOCXEvents_ClickEventHandler(mediaPlayer_ClickEvent);
                }
                catch (Exception)
                {
                    if (mediaPlayer != null)
                        mediaPlayer.Dispose();
                    mediaPlayer = null;
                }
            }
        }
        
        #endregion

        #region Management

        /// <summary>
        /// Called from Load after the media player exists. The custom EXAP is launched at once when
        /// UseEXAP is on. The interactive handler and the built-in EXAP buttons are set up only
        /// when the "don't use camera" box is clear.
        /// </summary>
        private void StartAllAcquisitionHandlers()
        {
            // check for External Aquistion Process app
            if (Program.config.GetBooleanValue("UseEXAP"))
            {
                // ExecuteEXAP stores an EXAPAcquisition in _AcquisitionHandler. When the checkbox
                // is clear, CreateInteractiveAcquisitionHandler runs next and replaces that field.
                ExecuteEXAP(ExapType.CustomExap);
                pbEXAP.Visible = true;
            }

            // check, and initialize twain-handler
            if (!chbNotCamera.Checked)
            {
                CreateInteractiveAcquisitionHandler();
                // Passing true reports a missing built-in executable to the user. Each button
                // appears only when its file is present.
                if (CheckEXAP(ExapType.BuiltInCamera, true))
                    pb_EXAPCapture.Visible = true;
                if (CheckEXAP(ExapType.BuiltInScanner, true))
                    pbScanner.Visible = true;
            }
            else
            {
                // With the camera disabled, the capture and source controls stay hidden and no
                // handler is created.
                btnTakeImage.Visible = false;
                cbxSource.Visible = false;
                btnCaptureVideo.Visible = false;                
            }
        }

        /// <summary>
        /// True for any text that is not blank after trimming. The designer's placeholder text
        /// counts as well until txtReport_Enter clears it.
        /// </summary>
        public bool hasReportText
        {
            get
            {
                return txtReport.Text.Trim().Length > 0;
            }
        }

        #endregion

        #region EXAP

        /// <summary>
        /// Resolves the executable through GetExapPath and checks that the file exists. An error
        /// dialog is shown only when showMessage is true, which lets the quiet callers probe
        /// silently.
        /// </summary>
        private bool CheckEXAP(ExapType exap, bool showMessage = false)
        {
            string pathToEXEFile = GetExapPath(exap);
            if (File.Exists(pathToEXEFile))
                return true;
            else
            {
                if (showMessage)
                {
                    MessageForm mf = new MessageForm("Cannot find " + pathToEXEFile + "\r\nYour installation may be corrupt", MessageType.Error, MessageButtons.OK);
                    mf.ShowDialog(this);
                }
                return false;
            }
        }

        /// <summary>
        /// Resolves the executable and the input folder, checks both, then builds and starts an
        /// EXAPAcquisition whose completion callback is LoadEXAPFiles. Either failure restores the
        /// parent window, shows an error and calls Back, which leaves this step.
        /// </summary>
        private void ExecuteEXAP(ExapType exap, bool minimize = true)
        {
            string pathToEXEFile = GetExapPath(exap);
            string sharedFolder = "";
            if (exap == ExapType.CustomExap)
            {
                // The custom EXAP reads its input from a configured shared folder. A null or blank
                // setting falls back to the default folder below.
                sharedFolder = Program.config.GetStringValue("SharedFolder");
                if (sharedFolder == null || sharedFolder.Trim() == "")
                {
                    sharedFolder = GlobalObjects.specialPaths.ExapSharedFolder;
                    // The fallback is written to the config on a background task, and Save is
                    // marshalled back to the UI thread through DoUiStuff.
                    Task.Factory.StartNewBackground(() =>
                    {
                        Program.config.ResetOneSettingValue("SharedFolder", sharedFolder);
                        DoUiStuff(() => Program.config.Save());
                    });

                    // The default folder is created here so that the existence check below passes
                    // on the first run.
                    if (!Directory.Exists(sharedFolder))
                        Directory.CreateDirectory(sharedFolder);
                }
            }
            else
                sharedFolder = ImagesPath;

            string missingitems = "";
            
            // The executable is checked before the folder, so at most one missing item appears in
            // the message.
            if (!File.Exists(pathToEXEFile))
                missingitems = "EXAP executable file doesn't exist!!! \r\nPlease check your configuration\r\nmissing: " + pathToEXEFile;
            else if (!Directory.Exists(sharedFolder))
                missingitems = "Shared folder doesn't exist!!! \r\nPlease check your configuration\r\nmissing: " + sharedFolder;

            if (missingitems != "")
            {
                // The parent window state is restored before the error dialog appears and before
                // Back leaves the step.
                _parForm.RestoreState();
                MessageForm mf = new MessageForm(missingitems, MessageType.Error, MessageButtons.OK);
                mf.ShowDialog(this);                
                Back();
                return;
            }

            // The patient-data template is read from the application folder. The handler receives
            // the procedure info below and writes its results to ImagesPath.
            _AcquisitionHandler = new EXAPAcquisition(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "PatientDataTemplate.xml"), exap);
            // When the external program finishes, LoadEXAPFiles rescans ImagesPath and adds
            // whatever the program produced.
            _AcquisitionHandler.OnAcquisitionProcessEndHandler = new OnAcquisitionProcessEnd(LoadEXAPFiles);
            _AcquisitionHandler.PathToExternalExecutable = pathToEXEFile;
            _AcquisitionHandler.InputFolder = sharedFolder;
            _AcquisitionHandler.InputPatientInfo = GlobalObjects.CurrentProcedure.GetProcedureInfo();
            _AcquisitionHandler.OutputFolder = ImagesPath;
            // pbEXAP passes true and minimizes the parent. The built-in camera and scanner pass
            // false, which only stores the window state so RestoreState can bring it back.
            if (minimize)
                _parForm.SetMinimized();
            else
                _parForm.StoreWindowState();
            try
            {
                // A start failure is handled like a missing item: the user sees the exception
                // text, the parent window is restored and Back is called.
                _AcquisitionHandler.StartAcquisitionProcess();
            }
            catch (Exception ex)
            {
                MessageForm mf = new MessageForm("EXAP can not be started!!! Please check your configuration\r\n" + ex.Message, MessageType.Error, MessageButtons.OK);
                mf.ShowDialog(this);
                _parForm.RestoreState();
                Back();
                return;
            }

        }

        /// <summary>
        /// Built-in executables live next to the application under names taken from the resources.
        /// CustomExap reads the EXAPApplication setting. GenericScan and any value not listed map
        /// to the simple built-in EXAP.
        /// </summary>
        private static string GetExapPath(ExapType exap)
        {
            string pathToEXEFile;
            switch (exap)
            {
                case ExapType.BuiltInCamera:
                    pathToEXEFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Resources.BuiltInCameraEXAPPath);
                    break;
                case ExapType.BuiltInScanner:
                    pathToEXEFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Resources.BuiltInScannerEXAPPath);
                    break;
                case ExapType.CustomExap:
                    // If the setting is missing, the null path makes CheckEXAP return false and
                    // makes the File.Exists check in ExecuteEXAP report the executable as missing.
                    pathToEXEFile = Program.config.GetStringValue("EXAPApplication");
                    break;
                case ExapType.GenericScan:
                default:
                    pathToEXEFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Resources.BuiltInSimpleEXAPPath);
                    break;
            }
            return pathToEXEFile;
        }

        /// <summary>
        /// Rescans all of ImagesPath, including subfolders. Files already in the procedure are
        /// rejected by AddFileToList's duplicate check, so repeated runs add only new files.
        /// FromCapture is true, so each new file gets the "Image taken by" comment.
        /// </summary>
        private void LoadEXAPFiles(bool FilesAcquired, ExapType type = ExapType.NONE)
        {            
            string[] filesToLoad = Directory.GetFiles(ImagesPath, "*.*", SearchOption.AllDirectories);
            foreach (string FilePath in filesToLoad)
            {
                AddFileToList(FilePath, false, true);
            }

            // AutoGenerateColumns must be off before binding. Otherwise the grid would add its own
            // columns next to the designer columns that bind through DataPropertyName.
            dgvImages.AutoGenerateColumns = false;
            dgvImages.DataSource = GlobalObjects.CurrentProcedure.GetAllTakenFiles();
            // Binding selects the first row, and clearing it keeps any row from looking previewed.
            if (dgvImages.Rows.Count > 0)
                dgvImages.Rows[0].Selected = false;
            // Undoes the SetMinimized or StoreWindowState call made when the external program was
            // launched.
            _parForm.RestoreState();
        }
        #endregion

        #region Acquisition States

        /// <summary>
        /// Loads TWAINAcquisition.dll from the application folder, builds
        /// TWAINAcquisition.TWAINImagesAcquisition through reflection and wires its callbacks,
        /// output folder and video target. Any exception leaves the handler null and
        /// _HasAcquisition false. Without a handler, the panel layout follows the saved expand
        /// setting.
        /// </summary>
        private void CreateInteractiveAcquisitionHandler()
        {
            // Set before loading, so a failed load is not retried when the camera checkbox is
            // toggled again.
            _AcquisitionInitialized = true;

            //try create twain acquisition handler
            String AppDir = (new FileInfo(Application.ExecutablePath)).DirectoryName;
            String DllName = Path.Combine(AppDir, "TWAINAcquisition.dll");
            if (File.Exists(DllName))
            {
                try
                {
                    //create instance of the twain handle
                    Assembly ReferedAssembly = Assembly.LoadFile(DllName);
                    // Loads the assembly into the current domain by name so that the type can be
                    // found from it.
                    AppDomain.CurrentDomain.Load(ReferedAssembly.GetName());
                    Type Type_ = ReferedAssembly.GetType("TWAINAcquisition.TWAINImagesAcquisition");
                    // Uses the first declared constructor with no arguments. A type whose first
                    // constructor needs parameters throws, and the catch below handles it.
                    ConstructorInfo Constructor = Type_.GetConstructors()[0];
                    // The as-cast yields null for a type that does not implement IAcquisition. The
                    // hookup that follows then throws and falls into the same catch.
                    _AcquisitionHandler = Constructor.Invoke(new object[0]) as IAcquisition;

                    //hook controls to the aquisition handler
                    _AcquisitionHandler.OnAcquisitionProcessStartHandler = new OnAcquisitionProcessStart(AcquisitionProcessStart);
                    _AcquisitionHandler.OnFileAcquisitionStartHandler = new OnFileAcquisitionStart(OnTakeImageStart);
                    _AcquisitionHandler.OnFileAcquisitionErrorHandler = new OnFileAcquisitionError(FileAcquisitionError);
                    _AcquisitionHandler.OnFileAcquisitionEndHandler = new OnFileAcquisitionEnd(FileAcquisitionEnd);
                    _AcquisitionHandler.OutputFolder = ImagesPath;
                    // Live frames are drawn into pbVideo, which SetVideoLocation later sizes and
                    // centers.
                    _AcquisitionHandler.VideoStreamOutput = pbVideo;

                    bool Show = Program.config.GetBooleanValue("showScannerUI");
                    // The showScannerUI setting decides whether the device's own dialog appears.
                    // btnTakeImage_Click applies it again before each scanner capture.
                    _AcquisitionHandler.ToggleScnnerUI(Show);
                    _AcquisitionHandler.SetCounter(_TakenImagesCounter);

                    _HasAcquisition = true;
                }
                catch (Exception exTake)
                {
                    // The message is kept only in a local variable, so load failures stay silent.
                    string x = exTake.Message;
                    _AcquisitionHandler = null;
                    _HasAcquisition = false;
                }
            }
            else _AcquisitionHandler = null;

            // With no handler, the upper area still follows the saved preference: it expands to
            // show the report box, or collapses to 30 px so only the caption shows.
            if (!_HasAcquisition)
            {
                if (Settings.Default.IsImageDeviceExpanded)
                {
                    ToggleImageSourcePanel(true);
                }
                else
                {
                    scMain.SplitterDistance = 30;
                }
            }            
        }

        //acquisition handler states
        private void AcquisitionProcessStart(bool StartedOK,string ErrorMessage)
        {
            // Called by the handler once its start attempt finishes. The checkbox, source list,
            // video area and capture buttons all become visible only if StartedOK is true.
            _HasAcquisition = StartedOK;
            chbNotCamera.Visible = StartedOK;
            cbxSource.Visible = StartedOK;
            pbVideo.Visible = StartedOK;
            pnlVideo.Visible = StartedOK;
            btnTakeImage.Visible = StartedOK;
            btnCaptureVideo.Visible = StartedOK;

            if (!StartedOK)
            {
                // A failed start shows a dialog only when the handler supplied a non-empty
                // message.
                if (ErrorMessage!=null && ErrorMessage!="")
                {
                    MessageForm mf = new MessageForm(ErrorMessage, MessageType.Error, MessageButtons.OK);
                    mf.ShowDialog(this);            
                }                
                btnTakeImage.Visible = false;
                cbxSource.Visible = false;
                btnCaptureVideo.Visible = false;
            }
            else
            {
                // After a successful start with the area saved as expanded, the area either
                // expands, which also picks a device, or, if it is already expanded, the device
                // list is filled or the source is reselected.
                if (Settings.Default.IsImageDeviceExpanded)
                {
                    if (!_AdvancedExpanded)
                        ToggleImageSourcePanel(true);
                    else
                        LoadDevicesIfNeed();
                }
                else
                {
                    scMain.SplitterDistance = 30;
                }
            }
        }
        /// <summary>
        /// Completion callback for one acquired file. The file is added with a grid reload and
        /// shown as a preview, and the timer then returns to the live stream.
        /// </summary>
        private void FileAcquisitionEnd(string PathToAcquiredFile)
        {
            _TakenImagesCounter++;
            AddFileToList(PathToAcquiredFile, true, true);
            SwitchToFilePreview(PathToAcquiredFile, false);
            // tmrDisplayImage runs at 1000 ms, so a new capture stays on screen for about one
            // second before tmrDisplayImage_Tick switches back and stops the timer.
            tmrDisplayImage.Start();
            btnTakeImage.Enabled = true;
        }
        /// <summary>
        /// Handler error callback. The message gets a fixed prefix and is shown modally.
        /// </summary>
        private void FileAcquisitionError(string ErrorMessage)
        {
            MessageForm mf = new MessageForm("Take image failed!!!\r\n" + ErrorMessage, MessageType.Error, MessageButtons.OK);
            mf.ShowDialog(this);
        }

        #endregion
                
        #region IWizardForm

        /// <summary>
        /// Leaves this step. The parent first gets a chance to stop it. Then recording and
        /// acquisition end, the container is cleared and GlobalObjects.Finishing runs with the
        /// configured shared folder.
        /// </summary>
        public void Back()
        {
            bool shouldClearTheContainer = false;
            if (_parForm != null)
            {
                // If the parent's check returns true, Back returns at once and leaves acquisition
                // running.
                if (_parForm.CheckForCancelDISCONTINUED(false))
                    return;

                shouldClearTheContainer = true;
            }

            // Disposes the preview image and stops any recording in progress before the handler
            // shuts down.
            StopCapturingOnExit();
            if (_HasAcquisition)
                _AcquisitionHandler.EndAcquisitionProcess();

            if (_parForm != null)
            {
                _parForm.ClearContainer(false);
            }
            // Finishing runs only when a parent exists, that is, only after the parent's check has
            // let Back continue.
            if (shouldClearTheContainer)
            {                
                string tmp = Program.config.GetStringValue("SharedFolder");
                GlobalObjects.Finishing(tmp, true);
            }
        }

        /// <summary>
        /// Goes forward only when there is at least one file or a real report. It then saves the
        /// report, the template choice and the splitter positions, ends acquisition, closes any
        /// preview, deletes the .rtf working copies and asks the parent for the convert form.
        /// </summary>
        public void Next()
        {
            StopCapturingOnExit();
            // Commits any grid edit still pending before files are counted.
            dgvImages.EndEdit();
            // The placeholder is matched without regard to case, so untouched placeholder text
            // counts as no report.
            if (GlobalObjects.CurrentProcedure.GetAllTakenFiles().Count == 0 && (txtReport.Text.Trim() == String.Empty || txtReport.Text.ToLower().Contains("write here to add text report to the case")))
            {
                MessageForm mf = new MessageForm("Add files to convert or fill report", MessageType.Warning, MessageButtons.OK);
                mf.ShowDialog(this);
                return;
            }

            if (txtReport.Text.Trim() != String.Empty && !txtReport.Text.ToLower().Contains("write here to add text report to the case"))
            {
                // The trimmed report is stored on the procedure, and the UseUnicode setting
                // decides its text encoding.
                GlobalObjects.CurrentProcedure.AddReport(txtReport.Text.Trim(), Program.config.GetBooleanValue("UseUnicode"));
            }

            // Save Template
            Settings.Default.LastFormattedReportIndex = cbReports.SelectedIndex;
            // Splitter positions are saved only while the area is expanded. See SaveSplitters.
            SaveSplitters();

            if (_HasAcquisition)
                _AcquisitionHandler.EndAcquisitionProcess();

            //set video preview to normal screen upon form ends
            if (pbDisplayImage.Visible || (mediaPlayer != null && mediaPlayer.Visible))
            {
                // Returns to the live view so that the step reopens without a stale image or video
                // preview.
                SwitchToVideoStream();
            }

            if (_parForm != null)
            {      

                // Try to remove temporary files before convert
                if (Directory.Exists(ImagesPath))
                {
                    // CreateFormattedReport writes .rtf working files into ImagesPath. Only the
                    // top level is cleared, and a file still held open by the editor is skipped
                    // silently. Added PDFs stay.
                    String[] currentfiles = Directory.GetFiles(ImagesPath, "*.rtf", SearchOption.TopDirectoryOnly);
                    foreach (var currentfile in currentfiles)
                    {
                        try { File.Delete(currentfile); }
                        catch (Exception) { }
                    }
                }

                // The convert form takes over from here. File conversion reads
                // GlobalObjects.CurrentProcedure.
                _parForm.OpenConvertForm();
            }
        }

        /// <summary>
        /// Tells the wizard to show Cancel and builds the caption from a fixed prefix plus the
        /// patient's caption text.
        /// </summary>
        public String GetMainCaption(ref bool ShowCancel)
        {            
            ShowCancel = true;
            return "MODALIZER+ | Acquisition" + GlobalObjects.CurrentProcedure.GetProcedureInfo().PatientInfo.GetValueForCaption();
        }

        #endregion

        //code for convert-form
        #region Camera / Waiting

        public void PauseCamera()
        {
            // Stops a camera handler so that video recording or an external EXAP can start.
            // Scanner handlers keep running.
            if (_HasAcquisition && _AcquisitionHandler.IsCamera)
            {
                _AcquisitionHandler.EndAcquisitionProcess();
            }
        }

        public void RestoreCamera()
        {
            if (_HasAcquisition && _AcquisitionHandler.IsCamera)
            {
                // Reselects the source on a background task that marshals straight back to the UI
                // thread. The UI part runs once the current UI work is done.
                Task.Factory.StartNewBackground(() => DoUiStuff(() => SetImageSource()));          
            }
        }

        #endregion

        #region video switcher

        /// <summary>
        /// The common way back to the live view, used by Escape, the preview click, the timer and
        /// the media player click. It clears the preview state and the edit button's tag, then
        /// removes the selection from both file views.
        /// </summary>
        private void SwitchToVideoStream()
        {            
            pbDisplayImage.Visible = false;
            lblImageInfo.Text = "";
            // With the tag cleared, EditCommentFromThumbnail stops updating the label for a file
            // that is no longer shown.
            lblImageInfo.Tag = "";
            btnEditComment.Visible = false;
            btnEditComment.Tag = null;
            if (mediaPlayer != null)
            {
                mediaPlayer.Ctlcontrols.stop();
                mediaPlayer.Visible = false;
            }
            if (_HasAcquisition)
            {
                // Only cameras show pbVideo. A scanner source shows the scanner background image
                // set in SetImageSource.
                if (_AcquisitionHandler.IsCamera)
                {
                    pbVideo.Visible = true;
                }
                btnTakeImage.Visible = true;
                btnCaptureVideo.Visible = true;
            }
            if (dgvImages.SelectedRows != null && dgvImages.SelectedRows.Count > 0)
            {
                dgvImages.Rows[dgvImages.SelectedRows[0].Index].Selected = false;
            }
            // Each control in the panel is cast to FileThumbnailControl, so nothing else may be
            // added to pnlFilesThumbnail.
            for (int i = 0; i < pnlFilesThumbnail.Controls.Count; i++)
            {
                (pnlFilesThumbnail.Controls[i] as FileThumbnailControl).Selected = false;
            }
        }

        /// <summary>
        /// Shows a still image in pbDisplayImage, centered over the live view. A JPEG 2000 file
        /// gets a generated preview bearing the J2K logo, not a direct decode.
        /// </summary>
        private void SwitchToFilePreview(string PathToFile, bool isJ2K = false)
        {            
            if (pbDisplayImage.Image != null)
            {
                // A Bitmap loaded from a path keeps its file open until it is disposed, so the
                // previous image is released before a new one is loaded.
                pbDisplayImage.Image.Dispose();
            }

            pbDisplayImage.Image = (!isJ2K) ? new Bitmap(PathToFile) : Jpeg2000Media.PreviewJ2K(PathToFile, Resources.J2KLOGO);
            // Sizes and centers the preview for the new image's pixel size. See
            // SetDisplayImagePBLocation.
            SetDisplayImagePBLocation(pbDisplayImage.Image.Width, pbDisplayImage.Image.Height);
            pbDisplayImage.Visible = true;
            pbDisplayImage.BringToFront();

            if (_HasAcquisition)
            {
                pbVideo.Visible = false;
                btnTakeImage.Visible = false;
                btnCaptureVideo.Visible = false;
            }
        }

        /// <summary>
        /// Entry point for previews from the grid or the thumbnails. It fills the info label, tags
        /// the edit button with the file and sends each media type to its viewer. Exceptions are
        /// caught and dropped, so a file that cannot be read leaves the view unchanged.
        /// </summary>
        private void SwitchToFilePreview(FileMedia FileInf)
        {
            try
            {
                lblImageInfo.Text = FileInf.Comment;
                lblImageInfo.Tag = FileInf.Path;
                btnEditComment.Visible = true;
                btnEditComment.Tag = FileInf;
                if (FileInf.Type == MediaTypes.Video)
                {
                    if (mediaPlayer != null)
                    {
                        VideoMedia vm = FileInf as VideoMedia;
                        // Only videos with 1:1 pixel aspect play in the embedded player. For other
                        // videos just the label and edit button change.
                        if (vm.VIDEO_PROPS.PixelAspectRatioX == 1 && vm.VIDEO_PROPS.PixelAspectRatioY == 1)
                        {
                            // The player fills the panel, so the centering below works out to 0,
                            // 0.
                            mediaPlayer.Width = pnlAdvOptions.Width;
                            mediaPlayer.Height = pnlAdvOptions.Height;
                            mediaPlayer.Left = (pnlAdvOptions.Width - mediaPlayer.Width)/2;
                            mediaPlayer.Top = (pnlAdvOptions.Height - mediaPlayer.Height)/2;
                            mediaPlayer.URL = vm.Path;
                            mediaPlayer.Ctlcontrols.play();

                            mediaPlayer.Visible = true;
                            mediaPlayer.BringToFront();
                            if (_HasAcquisition)
                            {
                                pbVideo.Visible = false;
                                btnTakeImage.Visible = false;
                                btnCaptureVideo.Visible = false;
                            }
                        }
                    }
                    else
                    {
                        // Without an embedded player, the file opens in the system's default
                        // program. WaitForExit blocks the UI thread until that program closes.
                        Process pr1 = Process.Start(FileInf.Path);
                        SwitchToVideoStream();
                        pr1.WaitForExit();
                    }
                }
                else SwitchToFilePreview(FileInf.Path, FileInf.Type == MediaTypes.Jpeg2000);
            }
            catch (Exception exF)
            {
                String x = exF.Message;
            }
        }

        /// <summary>
        /// Called by the handler just before a capture, so that the live view shows instead of an
        /// old preview.
        /// </summary>
        private void OnTakeImageStart()
        {
            if (pbDisplayImage.Visible || (mediaPlayer != null && mediaPlayer.Visible))
            {
                SwitchToVideoStream();
            }
        }

        #endregion

        #region Expand/Collapse

        /// <summary>
        /// Switches the handler to the source at the combo's index. A non-empty error is shown as a
        /// warning. On success the video area is set up for a camera or shows the scanner image,
        /// and the source name is saved for LoadDevicesIfNeed to find next time.
        /// </summary>
        private void SetImageSource()
        {
            string error;
            bool RetVal = _AcquisitionHandler.SetImageSource(cbxSource.SelectedIndex, out error);
            if (error != "")
            {
                MessageForm mf = new MessageForm(error, MessageType.Warning, MessageButtons.OK);
                mf.ShowDialog(this);
            }
            if (RetVal)
            {
                if (_AcquisitionHandler.IsCamera)
                {
                    // pbVideo starts at the camera's native resolution, and SetVideoLocation then
                    // scales it to fit the panel.
                    pbVideo.Width = _AcquisitionHandler.CameraResolutionX;
                    pbVideo.Height = _AcquisitionHandler.CameraResolutionY;
                    pbVideo.Visible = true;
                    pnlVideo.BackgroundImage = null;
                }
                else
                {
                    pbVideo.Visible = false;
                    pnlVideo.BackgroundImage = Resources.Scanner;
                }
                SetVideoLocation();
                Settings.Default.LastImagesDevice = _AcquisitionHandler.SourceName;
            }
        }

        /// <summary>
        /// Images larger than the panel in either dimension get a box the size of the whole panel,
        /// and Zoom mode letterboxes them. Smaller images keep their pixel size. A 400×300 image in
        /// an 886×398 panel is placed at (243, 49).
        /// </summary>
        private void SetDisplayImagePBLocation(int SrcWidth, int SrcHeight)
        {
            //set display size
            if (SrcWidth > pnlAdvOptions.Width || SrcHeight > pnlAdvOptions.Height)
            {
                pbDisplayImage.Width = pnlAdvOptions.Width;
                pbDisplayImage.Height = pnlAdvOptions.Height;
            }
            else
            {
                pbDisplayImage.Width = SrcWidth;
                pbDisplayImage.Height = SrcHeight;
            }
            //set location (centered)
            pbDisplayImage.Left = (pnlAdvOptions.Width - pbDisplayImage.Width) / 2;
            pbDisplayImage.Top = (pnlAdvOptions.Height - pbDisplayImage.Height) / 2;
        }

        /// <summary>
        /// Stretches pnlVideo over the panel, then scales pbVideo to fit while keeping the camera's
        /// aspect ratio and centers it. Only cameras are resized. The handler is then told the new
        /// window size, and any error from it is ignored.
        /// </summary>
        private void SetVideoLocation()
        {
            pnlVideo.Width = pnlAdvOptions.Width;
            pnlVideo.Height = pnlAdvOptions.Height;

            if (!_HasAcquisition || !_AcquisitionHandler.IsCamera)
                return;

            int Width = _AcquisitionHandler.CameraResolutionX;
            int Height = _AcquisitionHandler.CameraResolutionY;
            if (Width > pnlAdvOptions.Width || Height > pnlAdvOptions.Height)
            {
                float aspectRatio = (float)Width / (float)Height;
                float TargetRatio = (float)pnlAdvOptions.Width / (float)pnlAdvOptions.Height;
                // For a 1280×720 camera (aspect about 1.78) in an 886×398 panel (about 2.23), the
                // panel is wider, so height limits: 398 high by (int)(398*1.78) = 707 wide, placed
                // at left 89, top 0.
                if (TargetRatio < aspectRatio)
                {
                    pbVideo.Width = pnlAdvOptions.Width;
                    pbVideo.Height = (int)(pbVideo.Width / aspectRatio);
                }
                else
                {
                    pbVideo.Height = pnlAdvOptions.Height;
                    pbVideo.Width = (int)(pbVideo.Height * aspectRatio);
                }
            }
            else
            {
                pbVideo.Width = Width;
                pbVideo.Height = Height;
            }

            pbVideo.Left = (pnlVideo.Width - pbVideo.Width) / 2;
            pbVideo.Top = (pnlVideo.Height - pbVideo.Height) / 2;
            try
            {
                // The handler's video window is positioned relative to pbVideo, so its origin is
                // always 0, 0.
                _AcquisitionHandler.ResizeVideoWindow(0, 0,
                                                      pbVideo.Width,
                                                      pbVideo.Height);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// When the handler has no source yet (its name is "Unknown"), the combo is filled with
        /// source names, skipping duplicates. The saved last device is selected if it is present,
        /// and the first entry otherwise. With a known source, that source is applied again.
        /// </summary>
        private void LoadDevicesIfNeed()
        {
            if (_AcquisitionHandler.SourceName == "Unknown")
            {
                for (short d = 0; d < _AcquisitionHandler.SourcesCount; d++)
                {
                    string CurSourceName = _AcquisitionHandler.GetSourceName(d);
                    if (cbxSource.Items.IndexOf(CurSourceName) < 0)
                        cbxSource.Items.Add(CurSourceName);
                }

                bool selected = false;
                // if no device selected from combobox - select the last device
                string last = Settings.Default.LastImagesDevice;
                if (last != null && last != "")
                    for (short d = 0; d < _AcquisitionHandler.SourcesCount; d++)
                        if (_AcquisitionHandler.GetSourceName(d) == last)
                        {
                            selected = true;
                            // Setting SelectedIndex to its current value raises no
                            // SelectedIndexChanged, so in that case the handler is called directly
                            // to apply the source.
                            if (cbxSource.SelectedIndex != d)
                                cbxSource.SelectedIndex = d;
                            else
                                cbxSource_SelectedIndexChanged(null, null);
                            break;
                        }

                // if we didn't find last - select the first device
                if (!selected)
                {
                    // Falls back to the first listed source. Setting the index raises
                    // cbxSource_SelectedIndexChanged, which applies it.
                    cbxSource.SelectedIndex = 0;
                }
            }
            else
            {
                SetImageSource();
            }
        }

        /// <summary>
        /// A null argument toggles the area and a value forces that state. Expanding unlocks the
        /// splitter, starts the camera when its panel is shown, and sets splitter positions from
        /// settings or defaults. Collapsing ends acquisition and locks the splitter at 30 px. The
        /// result is saved in settings.
        /// </summary>
        private void ToggleImageSourcePanel(bool? expand = null)
        {
            if (expand.HasValue)
                _AdvancedExpanded = expand.Value;
            else
                _AdvancedExpanded = !_AdvancedExpanded;

            if (_AdvancedExpanded)
            {
                scMain.IsSplitterFixed = false;
                scMain.SplitterWidth = 5;
                lblAdvancedCaption.Image = Resources.Collapse;
                if (!scCameraReport.Panel1Collapsed && !chbNotCamera.Checked)
                {
                    if (_HasAcquisition)
                    {
                        try
                        {
                            // A known source is reapplied asynchronously, through a background hop
                            // that comes back via DoUiStuff, so the caption click finishes first.
                            if (_AcquisitionHandler.SourceName != "Unknown")
                            {
                                Task.Factory.StartNewBackground(() => DoUiStuff(() => SetImageSource()));
                            }
                            else
                            {
                                LoadDevicesIfNeed();
                            }
                            cbxSource.Visible = true;
                            // The source list can be used only when there is more than one source
                            // to choose from.
                            cbxSource.Enabled = _AcquisitionHandler.SourcesCount > 1;
                        }
                        catch (Exception)
                        {
                            // Any handler error here turns acquisition off for the rest of this
                            // form's life.
                            _HasAcquisition = false;
                        }
                    }

                    // Saved positions above 25 win. Otherwise a camera's height plus the caption
                    // decides, so a 480-line camera with the 49 px caption gives 480 + 49 + 5 =
                    // 534.
                    if (Settings.Default.HSplitterPos > 25)
                    {
                        scMain.SplitterDistance = Settings.Default.HSplitterPos;
                    }
                    else
                    {
                        if (_HasAcquisition)
                        {
                            scMain.SplitterDistance = _AcquisitionHandler.CameraResolutionY + lblAdvancedCaption.Height + 5;
                        }
                        else
                        {
                            scMain.SplitterDistance = 485;
                        }
                    }

                    if (Settings.Default.VSplitterPos > 25)
                    {
                        // Keeps the saved position between 1 and the form width minus 400, so at
                        // least 400 px stay for the report. For a 1333 px form and a saved 1000,
                        // the distance becomes min(933, 1000) = 933.
                        scCameraReport.SplitterDistance = Math.Min(Math.Max(1, this.Width - 400), Settings.Default.VSplitterPos);
                    }
                    else
                    {
                        if (_HasAcquisition)
                        {
                            // Without a saved position, the camera side is as wide as the camera's
                            // horizontal resolution plus 5.
                            scCameraReport.SplitterDistance = _AcquisitionHandler.CameraResolutionX + 5;
                        }
                        else
                        {
                            scCameraReport.SplitterDistance = 645;
                        }
                    }
                    SetVideoLocation();
                    if (_HasAcquisition)
                    {
                        btnTakeImage.Focus();
                    }
                }
                else
                {
                    // With the camera panel collapsed or disabled, the split goes at three
                    // quarters of the form height, so 862 gives 3 * (862 / 4) = 645.
                    scMain.SplitterDistance = 3 * (this.Height / 4);
                }
            }
            else
            {
                // A handler the checkbox has already disabled is not ended a second time.
                if (_HasAcquisition && !chbNotCamera.Checked)
                    _AcquisitionHandler.EndAcquisitionProcess();
                cbxSource.Visible = false;
                lblAdvancedCaption.Image = Resources.Expand;
                scMain.SplitterDistance = 30;
                scMain.IsSplitterFixed = true;
                scMain.SplitterWidth = 1;
            }
            // Load, AcquisitionProcessStart and CreateInteractiveAcquisitionHandler read this
            // saved state the next time the form opens.
            Settings.Default.IsImageDeviceExpanded = _AdvancedExpanded;
            this.Refresh();
        }
        #endregion

        #region Files Functions

        /// <summary>
        /// Switches to the grid when the saved preference is the list. Otherwise the designer
        /// default, thumbnails, stays. The panel's background image goes away in both cases,
        /// because it is only shown while the list is empty.
        /// </summary>
        private void SetFilesViewMode()
        {
            if (!Settings.Default.IsThumbnails)
            {
                pnlFilesThumbnail.Visible = false;
                dgvImages.Visible = true;
                pbViewMode.Image = Resources.Thumbnails;
                tt.SetToolTip(pbViewMode, "Show files as thumbnails");
            }
            pnlFilesThumbnail.BackgroundImage = null;
        }

        /// <summary>
        /// Builds a DICOM object carrying a presentation state that references one image and draws
        /// each measurement into it. It returns null when the form received no measurements. The
        /// character set passed is the DICOM term ISO_IR_192, which is UTF-8.
        /// </summary>
        private rzdcxLib.DCXOBJ CreateGSPS(List<DICOMViewerDAL.Measurement> measurements, string accNum, string patBD, string patID, string patName, string patSex, string serUID, string serNum, string sopUID, string stDate, string stTime, string stID, string stUID, string refSOPClassUID, string refSeriesInstanceUID, string refSOPInstanceUID)
        {
            if (_measurements == null) return null;

            rzdcxLib.DCXOBJ dcm = new rzdcxLib.DCXOBJ();
            bool useUnicode = Convert.ToBoolean(ConfigurationManager.AppSettings["UseUnicode"]);
            DICOMPresentationModule pres = new DICOMPresentationModule(useUnicode, "ISO_IR_192")
            {
                AccessionNumber = accNum,
                PatientBirthDate = patBD,
                PatientID = patID,
                PatientName = patName,
                PatientSex = patSex,
                SeriesInstanceUID = serUID,
                SeriesNumber = serNum,
                SopInstanceUID = sopUID,
                StudyDate = stDate,
                StudyTime = stTime,
                StudyID = stID,
                StudyInstanceUID = stUID,
            };
            pres.AddReferencedImage(refSeriesInstanceUID, refSOPInstanceUID, refSOPClassUID);

            foreach (DICOMViewerDAL.Measurement measurement in measurements)
            {
                // Each measurement is changed in place to point at the referenced image, and
                // FrameNo is set to 0 before it draws itself into the module.
                measurement.SOPInstanceUID = refSOPInstanceUID;
                measurement.SeriesUID = refSeriesInstanceUID;
                measurement.StudyUID = stUID;
                measurement.PatientID = patID;
                measurement.FrameNo = 0;
                measurement.CreateMyPresentation(pres);
            }
            // Writes the finished presentation module into the empty DICOM object built above.
            pres.ToDICOM(dcm);

            return dcm;
        }

        /// <summary>
        /// Add File To Thumbnails List And Main List
        /// </summary>
        /// <param name="FilePath"></param>
        /// <param name="ReloadGrid"></param>
        /// <returns></returns>
        private bool AddFileToList(String FilePath, Boolean ReloadGrid, Boolean FromCapture=false, String OriginalPath="", List<DICOMViewerDAL.Measurement> measurements = null)
        {
            // The count taken before the add shows whether this is the first file, which triggers
            // SetFilesViewMode below.
            int filesCountBefore = GlobalObjects.CurrentProcedure.GetAllTakenFiles().Count;
            // Duplicates are matched on the stored path or the original path. A warning appears
            // only for user-chosen files, those with a non-empty OriginalPath, and the method
            // returns false.
            if (GlobalObjects.CurrentProcedure.GetMediaByFilePath(FilePath, OriginalPath) != null)
            {
                if (OriginalPath!="")
                {
                    MessageForm mf = new MessageForm("The file '"+ OriginalPath + "' was already selected for conversion and will not be added again.", MessageType.Warning, MessageButtons.OK);
                    DialogResult dr = mf.ShowDialog(this);
                }
                return false;
            }
            bool Added = false;

            FileInfo fileInfo = new FileInfo(FilePath);
            String Ext = fileInfo.Extension.ToUpper();
            // Empty files, extensions DCXFunctions cannot convert, and videos when there is no
            // embedded player are all refused without a message.
            if (!(fileInfo.Length > 0)) return false;
            if (!DCXFunctions.IsFileConvertable(Ext)) return false;
            bool isVideo = DCXFunctions.IsFileVideo(Ext);
            if (mediaPlayer == null & isVideo)
            {
                return false;
            }
            //create instance and add
            BaseMedia newF = MediaFactory.CreateFromFile(FilePath, Program.config.GetBooleanValue("UseUnicode"), OriginalPath, Program.config.GetBooleanValue("KeepFnameInComment"));
            
            // Captured files get a comment naming the current source, and it is also stored as the
            // default so that it can be restored later.
            if (FromCapture)
            {
                newF.Comment = "Image taken by " + cbxSource.Text;
                newF.DefaultComment = newF.Comment;
            }
            if (measurements != null)
            {
                bool useUnicode = Program.config.GetBooleanValue("UseUnicode");
                // The measurements are not converted now. The delegate keeps them and runs later,
                // when study, series and instance identifiers are supplied, and builds the
                // presentation state the same way CreateGSPS does.
                newF.setPresentationModule = new dSetPresentationModule(
                    (String accNum, String patBD, String patID, String patName, String patSex, String serUID, String serNum, String sopUID, String stDate, String stTime, String stID, String stUID, String refSOPClassUID, String refSeriesInstanceUID, String refSOPInstanceUID) =>
                        {
                            rzdcxLib.DCXOBJ dcm = new rzdcxLib.DCXOBJ();
                            DICOMPresentationModule pres = new DICOMPresentationModule(useUnicode, "ISO_IR_192")
                            {
                                AccessionNumber = accNum,
                                PatientBirthDate = patBD,
                                PatientID = patID,
                                PatientName = patName,
                                PatientSex = patSex,
                                SeriesInstanceUID = serUID,
                                SeriesNumber = serNum,
                                SopInstanceUID = sopUID,
                                StudyDate = stDate,
                                StudyTime = stTime,
                                StudyID = stID,
                                StudyInstanceUID = stUID,
                            };
                            pres.AddReferencedImage(refSeriesInstanceUID, refSOPInstanceUID, refSOPClassUID);
                            foreach (DICOMViewerDAL.Measurement measurement in measurements)
                            {
                                measurement.SOPInstanceUID = refSOPInstanceUID;
                                measurement.SeriesUID = refSeriesInstanceUID;
                                measurement.StudyUID = stUID;
                                measurement.PatientID = patID;
                                measurement.FrameNo = 0;
                                measurement.CreateMyPresentation(pres);
                            }
                            pres.ToDICOM(dcm);

                            return dcm;
                        });

            }

            Added = true;
            if (newF.Type == MediaTypes.Video)
            {
                // Each new video disables Next until its properties have been probed.
                VideosReady = false;
                // The dictionary slot is added empty and filled once the thumbnail is created
                // below, which may happen after the probe has started.
                videoThumbDict.Add(newF as VideoMedia, null);
                Task.Factory.StartNewBackground(() =>
                {
                    string lastError;

                    // Reading the video properties can take time, so it runs on a background task.
                    rzdcxLib.ENCAPSULATED_VIDEO_PROPS ev = DCXFunctions.GetVideoPropsFromFile(FilePath, out lastError);
                    // An error text or a zero width or height counts as a failed probe.
                    if (lastError != "" || ev.width == 0 || ev.Height == 0)
                    {
                        DoUiStuff(() =>
                            {
                                MessageForm mf = new MessageForm(
                                    "Video properties can not be extracted from the file " + FilePath +
                                    ". " + ((lastError == "") ? "" : "\r\nFurther info: " + lastError), MessageType.Error,
                                    MessageButtons.OK);
                                // The error dialog runs on the UI thread through DoUiStuff. Invoke
                                // waits, so the dictionary entry is removed only after the
                                // thumbnail cleanup has finished.
                                DialogResult dr = mf.ShowDialog(this);
                                FileThumbnailControl ftcLinked = videoThumbDict[newF as VideoMedia];
                                if (ftcLinked == null) // if ftc not set, maybe it's too fast, and we shuold give a chance for buildr to finish...
                                {
                                    Thread.Sleep(10);
                                    ftcLinked = videoThumbDict[newF as VideoMedia];
                                }
                                // Removing the thumbnail without a prompt also removes the media
                                // from the procedure through DeleteFile.
                                if (ftcLinked != null)
                                    DeleteFileFromThumbnail(ftcLinked, false);
                            });
                        videoThumbDict.Remove(newF as VideoMedia);
                    }
                    (newF as VideoMedia).VIDEO_PROPS = ev;
                    // Runs after a failed probe too, so Next is enabled again either way.
                    VideosReady = true;
                });
            }
            // The media is appended to the procedure, and the thumbnail added below lands at the
            // same index, which keeps grid rows and thumbnails in step.
            GlobalObjects.CurrentProcedure.AddMedia(newF);

            //add a thumbnail to the file list panel
            FileThumbnailControl ftc = new FileThumbnailControl(newF as FileMedia, new DeleteFileFromList(DeleteFileFromThumbnail),
                                                new DisplayFile(DisplayFileFromThumbnail),
                                                new EditComment(EditCommentFromThumbnail));
            if (newF is VideoMedia)
            {
                // The key is missing if the probe has already failed and removed the entry, and
                // then no link is stored.
                if (videoThumbDict.Keys.Contains(newF as VideoMedia))
                    videoThumbDict[newF as VideoMedia] = ftc;
            }
            pnlFilesThumbnail.Controls.Add(ftc); 
            if (filesCountBefore == 0)
            {
                SetFilesViewMode();
            }

            // Setting DataSource to null first makes the grid rebuild from the same list instance.
            // Row 0 exists because the count was checked.
            if (ReloadGrid)
            {
                List<FileMedia> files = GlobalObjects.CurrentProcedure.GetAllTakenFiles();
                if (files != null && files.Count > 0)
                {
                    dgvImages.DataSource = null;
                    dgvImages.AutoGenerateColumns = false;
                    dgvImages.DataSource = files;
                    dgvImages.Rows[0].Selected = false;
                }
            }
            return Added;
        }

        /// <summary>
        /// Delete File From Panel and List
        /// </summary>
        /// <param name="fromControl"></param>
        private void DeleteFileFromThumbnail(FileThumbnailControl fromControl)
        {
            // The thumbnail's delete callback. It always asks the user to confirm.
            DeleteFileFromThumbnail(fromControl,true);
        }
        /// <summary>
        /// Asks for confirmation when needed, with wording that depends on whether the file is in
        /// the taken-images folder, where copies and captures are removed for good. It then finds
        /// the thumbnail's index and calls DeleteFile with it.
        /// </summary>
        private void DeleteFileFromThumbnail(FileThumbnailControl fromControl, bool ShowMessage)
        {
            if (ShowMessage)
            {
                MessageForm mf;
                // Forward slashes are turned into backslashes, so paths written either way match
                // the case-sensitive folder test.
                if (fromControl.FileInfo.Path.Replace('/', '\\').Contains("MODALIZERPLUS\\TAKEN_IMAGES"))
                {
                    mf = new MessageForm("This file will be permanently deleted", MessageType.Information, MessageButtons.OKCancel);
                    mf.Title = "Delete file?";
                }
                else
                {
                    mf = new MessageForm("Click 'OK' to remove this file from the study", MessageType.Information, MessageButtons.OKCancel);
                    mf.Title = "Remove file?";
                }
                mf.ShowDialog(this);
                if (mf.SelectedMessageAction == MessageAction.Cancel)
                    return;
            }
            // Clearing the Space flag lets the confirmed delete pass DeleteFile's guard.
            _SpacePressed = false;
            for (int i = 0; i < pnlFilesThumbnail.Controls.Count; i++)
            {
                if (pnlFilesThumbnail.Controls[i] == fromControl)
                {
                    DeleteFile(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Clears every thumbnail's selection and previews the clicked one by its index. Focus then
        /// moves to txtDummy, because ImagesForm_KeyDown skips arrow navigation while the report
        /// box has focus.
        /// </summary>
        private void DisplayFileFromThumbnail(FileThumbnailControl fromControl)
        {
            for (int i = 0; i < pnlFilesThumbnail.Controls.Count; i++)
            {
                (pnlFilesThumbnail.Controls[i] as FileThumbnailControl).Selected = false;
                if ((pnlFilesThumbnail.Controls[i] as FileThumbnailControl) == fromControl)
                {
                    ShowImage(i);
                }
            }
            txtDummy.Focus();
        }

        /// <summary>
        /// The dialog edits the comment through the thumbnail control. If that file is the one
        /// being previewed (lblImageInfo.Tag holds its path), the label is refreshed.
        /// </summary>
        private void EditCommentFromThumbnail(FileThumbnailControl fromControl)
        {
            EditImageCommentForm fcf = new EditImageCommentForm(fromControl);
            fcf.ShowDialog();
            if (lblImageInfo.Tag != null && lblImageInfo.Tag.ToString() == fromControl.FileInfo.Path)
                lblImageInfo.Text = fromControl.FileInfo.Comment;
        }

        #endregion
        
        #region controls handlers

        /// <summary>
        /// The filter offers videos only when the embedded player exists. Each selected file is
        /// copied into ImagesPath and added with its original path, so selecting the same file
        /// again is caught as a duplicate.
        /// </summary>
        private void btnSelectFiles_Click(object sender, EventArgs e)
        {
            if(mediaPlayer==null)
            {
                ofd.Filter = "All Image Files (jpg,bmp,png,tif,jp2)|*.jpg;*.jpeg;*.bmp;*.png;*.tif;*tiff;*.jp2;*.j2k|PDF Documents (pdf)|*.pdf";
            }
            else
            {
                ofd.Filter = "All Image Files (jpg,bmp,png,tif,jp2)|*.jpg;*.jpeg;*.bmp;*.png;*.tif;*tiff;*.jp2;*.j2k|PDF Documents (pdf)|*.pdf|MPEG Video Files (mpg,mpeg,m2v,mp4,m4v)|*.mpg;*.mpeg;*.m2v;*.mp4;*.m4v;*.mov";
            }
            ofd.Multiselect = true;
            ofd.FileName = String.Empty;
            if (ofd.ShowDialog() == DialogResult.OK && ofd.FileNames.Length != 0)
            {
                dgvImages.DataSource = null;
                foreach (String FilePath in ofd.FileNames)
                {
                    // The copy always gets a new DroppedFile name, so duplicate detection depends
                    // on the original path passed alongside it.
                    String temp = MakeFileCopy(FilePath);                        
                    AddFileToList(temp, true, false, FilePath);
                }

                // Rebinds once more after the loop so the grid matches the procedure even if no
                // file was added.
                dgvImages.AutoGenerateColumns = false;
                dgvImages.DataSource = GlobalObjects.CurrentProcedure.GetAllTakenFiles();
                if (dgvImages.Rows.Count > 0)
                {
                    dgvImages.Rows[0].Selected = false;
                }
            }
        }

        private void ImagesForm_Load(object sender, EventArgs e)
        {           
            // The order matters. The views and the patient info come first. The media player must
            // exist before handlers start and before attached files are added, because
            // AddFileToList refuses videos while the player is null.
            SetDoubleBuff();
            lblAdvancedCaption.Image = Resources.Expand;
            lblPatientData.Image = Resources.Expand;
            lblPatientData.Text = GlobalObjects.CurrentProcedure.GetProcedureInfo().PatientInfo.GetValueForImageFormLabel();
            ShowFullProcInfo();
            pbViewMode.Image = Resources.List;
            // The designer enables the finished.txt watcher, and this turns it off and clears its
            // path, so fswEXAP_Created does not fire at this point.
            fswEXAP.EnableRaisingEvents = false;
            fswEXAP.Path = String.Empty;
            // When the saved value is true, this assignment raises chbNotCamera_CheckedChanged
            // here, before any handler exists.
            chbNotCamera.Checked = Settings.Default.NotCamera;
            _HasCodec = WebCamInteraction.CheckCodec();
            // The next Resize event applies the saved splitter positions once.
            FirstResize = true;

            // When the step is reopened, the procedure already holds files, and the grid and
            // thumbnails are rebuilt from it in the same order.
            List<FileMedia> Files = GlobalObjects.CurrentProcedure.GetAllTakenFiles();
            if (Files != null && Files.Count > 0)
            {
                dgvImages.DataSource = null;
                dgvImages.AutoGenerateColumns = false;
                dgvImages.DataSource = Files;
                dgvImages.Rows[0].Selected = false;
                LoadThumbnails();
                SetFilesViewMode();
            }
            pnlFiles.Visible = true;

            LoadFormattedReports();
            // Must come before StartAllAcquisitionHandlers and the attach loop.
            CreateMediaPlayer();

            StartAllAcquisitionHandlers();

            // Attach files if exists
            if (_filesToAttach != null)
            {
                foreach (String FilePath in _filesToAttach)                
                {
                    List<DICOMViewerDAL.Measurement> measurement = null;
                    // Measurements are matched on the original path, the same key the
                    // constructor's dictionary uses.
                    if (_measurements != null && _measurements.ContainsKey(FilePath))
                        measurement = _measurements[FilePath];
                    String temp = MakeFileCopy(FilePath);
                    AddFileToList(temp, true, false, FilePath, measurement);
                }
            }
        }

        

        /// <summary>
        /// Builds a thumbnail for each media item already in the procedure, in list order, and
        /// wires the same delete, display and comment callbacks as AddFileToList.
        /// </summary>
        private void LoadThumbnails()
        {
            List<FileMedia> files = GlobalObjects.CurrentProcedure.GetAllTakenFiles();
            foreach (FileMedia fm in files)
            {
                FileThumbnailControl ftc = new FileThumbnailControl(fm, new DeleteFileFromList(DeleteFileFromThumbnail),
                    new DisplayFile(DisplayFileFromThumbnail),
                    new EditComment(EditCommentFromThumbnail));
                pnlFilesThumbnail.Controls.Add(ftc);
            }
        }

        /// <summary>
        /// Handles drops on both the grid and the form. Each dropped path is copied and added. An
        /// exception, for example from a dropped folder that File.Copy rejects, stops the loop and
        /// shows its message.
        /// </summary>
        private void dgvImages_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                Array a = (Array)e.Data.GetData(DataFormats.FileDrop);

                if (a != null)
                {
                    foreach (String FilePath in a)
                    {
                        String temp = MakeFileCopy(FilePath);
                        AddFileToList(temp, true, false, FilePath);
                        
                    }
                    // Brings the form to the front after the files from another window have been
                    // added.
                    Activate();
                }
            }
            catch (Exception dumbEx)
            {
                MessageForm mf = new MessageForm(dumbEx.Message, MessageType.Error, MessageButtons.OK);
                mf.ShowDialog(this);
            }
        }

        /// <summary>
        /// Copies into ImagesPath under a numbered name and overwrites any file already at that
        /// name. The caller gets the copy's path.
        /// </summary>
        private String MakeFileCopy(String fileToDrop)
        {
            String ext = Path.GetExtension(fileToDrop);
            String newFileName = Path.Combine(ImagesPath, GetDroppedCopyFileName(ext));
            File.Copy(fileToDrop, newFileName, true);
            return newFileName;
        }

        private String GetDroppedCopyFileName(String ext)
        {
            // ".JPG" becomes "JPG", so the first call returns "DroppedFile0.JPG" and the next one
            // "DroppedFile1.JPG". The extension keeps its case.
            ext = ext.Trim('.');
            int fileNumber = droppedFileCounter;
            droppedFileCounter = fileNumber + 1;
            return "DroppedFile" + fileNumber.ToString() + "." + ext;
        }

        /// <summary>
        /// Only file drops are accepted, and they are accepted as copies.
        /// </summary>
        private void dgvImages_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// The delete column removes a file at once, with no confirmation. The comment column edits
        /// the thumbnail at the same row index, so this relies on both views staying in step, and
        /// then rebinds to show the new text.
        /// </summary>
        private void dgvImages_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            String ColName = dgvImages.Columns[e.ColumnIndex].Name;
            if (ColName == "clmDelete")
            {
                DeleteFile(e.RowIndex);
            }
            else if (ColName == "clmEditComments")
            {
                EditCommentFromThumbnail(pnlFilesThumbnail.Controls[e.RowIndex] as FileThumbnailControl);

                dgvImages.AutoGenerateColumns = false;
                dgvImages.DataSource = GlobalObjects.CurrentProcedure.GetAllTakenFiles();
            }
        }

        /// <summary>
        /// Deletes by index into the procedure's list, then disposes the thumbnail at that same
        /// index. Nothing happens while the Space flag is set.
        /// </summary>
        private void DeleteFile(int Idx)
        {
            if (_SpacePressed) 
                return;

            // The grid is unbound while the underlying list changes and is rebound below.
            dgvImages.DataSource = null;

            String FileToDelete = String.Empty;
            List<FileMedia> filesToLoad = GlobalObjects.CurrentProcedure.GetAllTakenFiles();
            if (filesToLoad.Count > Idx)
            {
                FileToDelete = filesToLoad[Idx].Path;
                // A PDF inside ImagesPath, such as a saved formatted report, is deleted from disk
                // as well. The match ignores case.
                if (FileToDelete.Contains(ImagesPath) && FileToDelete.ToLower().Contains(".pdf"))
                {
                    try
                    {
                        File.Delete(FileToDelete);
                    }
                    catch (Exception)
                    {
                        // If the file is locked, the method returns here with the grid still
                        // unbound and the media left in the procedure.
                        MessageForm mf = new MessageForm("Formatted report PDF file is opened in external reader and can not be deleted.\r\nPlease close it and try to delete again.", MessageType.Error, MessageButtons.OK);
                        mf.ShowDialog(this);
                        return;
                    }
                }
                GlobalObjects.CurrentProcedure.DeleteMedia(FileToDelete);
            }

            dgvImages.AutoGenerateColumns = false;
            dgvImages.DataSource = GlobalObjects.CurrentProcedure.GetAllTakenFiles();
            // Rebinding can reset column sizing, so the path column is set back to fill the
            // remaining width.
            if (dgvImages.Columns["clmPath"] != null) dgvImages.Columns["clmPath"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            if (dgvImages.Rows.Count > 0)
            {
                dgvImages.Rows[0].Selected = false;
            }
            // Disposing a control removes it from its parent, so later thumbnails shift down by
            // one, just as the list does.
            if (pnlFilesThumbnail.Controls.Count > Idx)
                pnlFilesThumbnail.Controls[Idx].Dispose();
        }

        /// <summary>
        /// Clicking the caption expands or collapses the upper area.
        /// </summary>
        private void lblAdvancedCaption_Click(object sender, EventArgs e)
        {
            ToggleImageSourcePanel();
        }

        /// <summary>
        /// Set in Load. It makes the first Resize event apply the saved splitter positions, which
        /// the layout is not ready for any earlier.
        /// </summary>
        private bool FirstResize;

        private void ImagesForm_Resize(object sender, EventArgs e)
        {
            if (FirstResize)
            {
                if (_AdvancedExpanded)
                {
                    // This path uses a threshold of 30 for saved positions. The defaults match
                    // those in ToggleImageSourcePanel.
                    if (Settings.Default.HSplitterPos > 30)
                    {
                        scMain.SplitterDistance = Settings.Default.HSplitterPos;
                    }
                    else
                    {
                        if (_HasAcquisition)
                        {
                            scMain.SplitterDistance = _AcquisitionHandler.CameraResolutionY + lblAdvancedCaption.Height + 5;
                        }
                        else
                        {
                            scMain.SplitterDistance = 485;
                        }
                    }

                    if (Settings.Default.VSplitterPos > 30)
                    {
                        scCameraReport.SplitterDistance = Settings.Default.VSplitterPos;
                    }
                    else
                    {
                        if (_HasAcquisition)
                        {
                            scCameraReport.SplitterDistance = _AcquisitionHandler.CameraResolutionX + 5;
                        }
                        else
                        {
                            scCameraReport.SplitterDistance = 645;
                        }
                    }
                }
            }
            // OnResize runs on every resize and re-centers the preview and the live video.
            OnResize();
            if (!_AdvancedExpanded)
            {
                // When collapsed, the split sits at the caption's height (49 px in the designer),
                // so only the caption shows above the files.
                scMain.SplitterDistance = lblAdvancedCaption.Height + 0;
            }
            FirstResize = false;
        }

        /// <summary>
        /// Only matters while the upper area is expanded and the camera panel is shown. Both the
        /// preview and the live video are re-centered for the new panel size.
        /// </summary>
        private void OnResize()
        {
            if (_AdvancedExpanded)
            {
                if (!scCameraReport.Panel1Collapsed)
                {
                    if (pbDisplayImage.Visible)
                    {
                        // A visible preview is assumed to have an image set.
                        SetDisplayImagePBLocation(pbDisplayImage.Image.Width, pbDisplayImage.Image.Height);
                    }
                    SetVideoLocation();
                }
            }
        }

        /// <summary>
        /// Both menu items forward to the handler and do nothing without one.
        /// </summary>
        private void deleteCurrentImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_HasAcquisition)
            {
                _AcquisitionHandler.RemoveImage();
            }
        }

        private void deleteAllImagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_HasAcquisition)
            {
                _AcquisitionHandler.RemoveAllImages();
            }
        }

        /// <summary>
        /// Stops recording and the handler when the form closes.
        /// </summary>
        private void ImagesForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            StopCapturingOnExit();
            if (_HasAcquisition)
                _AcquisitionHandler.EndAcquisitionProcess();
        }

        /// <summary>
        /// A new source closes any preview. The record button is enabled only with the codec
        /// present and when the source is a capture device, and the new source is applied
        /// asynchronously.
        /// </summary>
        private void cbxSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (pbDisplayImage.Visible || (mediaPlayer!=null && mediaPlayer.Visible))
            {
                SwitchToVideoStream();
            }
            
            btnCaptureVideo.Enabled = _HasCodec && WebCamInteraction.IsCaptureDevice(cbxSource.Text);
            if (!btnCaptureVideo.Enabled)
                btnCaptureVideo.BackgroundImage = Resources.StartRecordDisabled;

            Task.Factory.StartNewBackground(() => DoUiStuff(() => SetImageSource()));
        }

        /// <summary>
        /// Clicking the image preview returns to the live stream.
        /// </summary>
        private void pbDisplayImage_Click(object sender, EventArgs e)
        {
            SwitchToVideoStream();
        }

        /// <summary>
        /// Clicks on the header (row -1) and on the two action columns are ignored here.
        /// CellContentClick handles the action columns.
        /// </summary>
        private void dgvImages_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            String ColName = dgvImages.Columns[e.ColumnIndex].Name;
            if (ColName != "clmDelete" && ColName != "clmEditComments")
            {
                ShowImage(e.RowIndex);
            }
        }

        /// <summary>
        /// Previews a file by index into the grid's bound list. Non-PDF files are previewed only
        /// while the camera panel is shown, and the auto-return timer is stopped so the preview
        /// stays. PDFs open in the system's default program, and errors from starting it are
        /// dropped.
        /// </summary>
        private void ShowImage(int Idx)
        {
            var curFile = (dgvImages.DataSource as List<FileMedia>)[Idx];
            if (curFile.Type != MediaTypes.PDF)
            {
                if (!scCameraReport.Panel1Collapsed)
                {
                    tmrDisplayImage.Stop();
                    SwitchToFilePreview(curFile);
                }
            }
            else
            {
                // Before a PDF opens externally, any still preview is replaced by the live
                // controls.
                if (pbDisplayImage.Visible)
                {
                    pbDisplayImage.Visible = false;
                    if (_HasAcquisition && _AcquisitionHandler.IsCamera)
                    {
                        pbVideo.Visible = true;
                    }
                    btnTakeImage.Visible = true;
                    btnCaptureVideo.Visible = true;
                }
                try
                {
                    Process.Start((dgvImages.DataSource as List<FileMedia>)[Idx].Path);
                }
                catch (Exception)
                {

                }
            }
            
        }

        /// <summary>
        /// The timer runs once: it returns to the live view after a capture and then stops.
        /// </summary>
        private void tmrDisplayImage_Tick(object sender, EventArgs e)
        {
            SwitchToVideoStream();
            tmrDisplayImage.Stop();
        }

        /// <summary>
        /// Compares the key against the CaptureKey setting using the Keys enum's text. With Shift,
        /// Alt or Control held, only letters A–Z (65–90) can match, for example "G, Control".
        /// Without modifiers, F1–F24 (112–135), Space and Enter can match. Space and Enter count
        /// only outside the report box.
        /// </summary>
        private bool IsCaptureImage(KeyEventArgs e)
        {
            String ChoosenKey = Program.config.GetStringValue("CaptureKey");
            if (ChoosenKey != "")
            {
                if (((ModifierKeys & Keys.Shift) == Keys.Shift)
                    || ((ModifierKeys & Keys.Alt) == Keys.Alt)
                    || ((ModifierKeys & Keys.Control) == Keys.Control))
                {
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        if (txtReport.Focused)
                        {
                            // Inside the report box, Ctrl+C, Ctrl+X and Ctrl+V (67, 88, 86) never
                            // trigger a capture, so copy and paste keep working.
                            if ((ModifierKeys & Keys.Control) == Keys.Control && (e.KeyValue == 67 || e.KeyValue == 88 || e.KeyValue == 86))
                                return false;
                        }
                        return e.KeyData.ToString() == ChoosenKey;

                    }

                }
                else
                {
                    if (e.KeyValue >= 112 && e.KeyValue <= 135)
                    {
                        return e.KeyData.ToString() == ChoosenKey;
                    }
                    else if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Return)
                    {
                        if (!txtReport.Focused)
                        {
                            // Keys.Return and Keys.Enter share one value, so the code compares
                            // with the name "Enter" and does not rely on the enum's ToString.
                            if (e.KeyCode == Keys.Return) return ChoosenKey == "Enter";
                            return e.KeyData.ToString() == ChoosenKey;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// KeyPreview is on, so the form sees every key first. Escape closes a preview. The capture
        /// key takes a camera picture. Other keys are ignored while the report box has focus, and
        /// arrows move the selection in whichever view is visible.
        /// </summary>
        private void ImagesForm_KeyDown(object sender, KeyEventArgs e)
        {
            _SpacePressed = false;
            if (e.KeyCode == Keys.Space)
            {
                _SpacePressed = true;
            }
            if (e.KeyCode == Keys.Escape)
            {
                if (pbDisplayImage.Visible || (mediaPlayer != null && mediaPlayer.Visible))
                {
                    SwitchToVideoStream();
                }
                // Escape is always suppressed, so it does not reach the focused control.
                e.SuppressKeyPress = true;
            }
            else
            {
                if (IsCaptureImage(e))
                {
                    if (_HasAcquisition && _AcquisitionHandler.IsCamera)
                    {
                        _AcquisitionHandler.AcquireFile();
                        return;
                    }
                }
                
                if (txtReport.Focused)
                {
                    return;
                }

                bool isArrow = false;
                int NewIdx = -1;

                //if in table view... change rows
                if (dgvImages.Visible)
                {
                    if (dgvImages.SelectedRows.Count > 0)
                    {
                        // In the grid, Up and Down (or key values 104 and 98) move by one row, but
                        // not past either end.
                        if (e.KeyCode == Keys.Up || e.KeyValue == 104)
                        {
                            if (dgvImages.SelectedRows[0].Index > 0)
                            {
                                NewIdx = dgvImages.SelectedRows[0].Index - 1;
                                isArrow = true;
                            }
                        }
                        else if (e.KeyCode == Keys.Down || e.KeyValue == 98)
                        {
                            if (dgvImages.SelectedRows[0].Index < dgvImages.Rows.Count - 1)
                            {
                                NewIdx = dgvImages.SelectedRows[0].Index + 1;
                                isArrow = true;
                            }
                        }
                    }
                }
                else
                {
                    //if in thumb view... change thumbs
                    int i = GetSelectedThumbnailIndex();
                    if (i >= 0)
                    {
                        // In the thumbnail view, Right and Left (or key values 103 and 100) move
                        // by one thumbnail, starting from the one that is currently selected.
                        if (e.KeyCode == Keys.Right || e.KeyValue == 103)
                        {
                            if (i < pnlFilesThumbnail.Controls.Count - 1)
                            {
                                NewIdx = i + 1;
                                isArrow = true;
                            }
                        }
                        else if (e.KeyCode == Keys.Left || e.KeyValue == 100)
                        {
                            if (i > 0)
                            {
                                NewIdx = i - 1;
                                isArrow = true;
                            }
                        }
                    }
                }
                if (isArrow)
                {
                    // The grid row and the thumbnail at the same index are both selected, so the
                    // two views stay in step whichever is visible.
                    dgvImages.Rows[NewIdx].Selected = true;
                    for (int j = 0; j < pnlFilesThumbnail.Controls.Count; j++)
                    {
                        if (j != NewIdx)
                        {
                            (pnlFilesThumbnail.Controls[j] as FileThumbnailControl).Selected = false;
                        }
                        else
                        {
                            (pnlFilesThumbnail.Controls[j] as FileThumbnailControl).Selected = true;
                        }
                    }
                    ShowImage(NewIdx);
                }
            }
        }

        /// <summary>
        /// Returns the index of the first selected thumbnail, or -1 if none is selected, in which
        /// case arrow keys do nothing in that view.
        /// </summary>
        private int GetSelectedThumbnailIndex()
        {
            int RetVal = -1;
            for (int i = 0; i < pnlFilesThumbnail.Controls.Count; i++)
            {
                if ((pnlFilesThumbnail.Controls[i] as FileThumbnailControl).Selected)
                {
                    return i;
                }
            }
            return RetVal;
        }

        /// <summary>
        /// Before each scanner capture, the showScannerUI setting is applied again. Cameras skip
        /// this step.
        /// </summary>
        private void btnTakeImage_Click(object sender, EventArgs e)
        {
            if (_HasAcquisition)
            {
                if (!_AcquisitionHandler.IsCamera)
                {
                    bool Show = Program.config.GetBooleanValue("showScannerUI");
                    _AcquisitionHandler.ToggleScnnerUI(Show);
                }
                _AcquisitionHandler.AcquireFile();
            }
        }

        /// <summary>
        /// Once the form is on screen, selection is cleared and the handler is started. A start
        /// failure turns acquisition off, and otherwise focus goes to the capture button.
        /// </summary>
        private void ImagesForm_Shown(object sender, EventArgs e)
        {
            if (dgvImages.SelectedRows != null && dgvImages.SelectedRows.Count > 0)
            {
                dgvImages.Rows[dgvImages.SelectedRows[0].Index].Selected = false;
            }
            if (_HasAcquisition)
            {
                try
                {
                    _AcquisitionHandler.StartAcquisitionProcess();
                }
                catch (Exception)
                {
                    _HasAcquisition = false;
                }
            }
            if (_HasAcquisition)
            {
                btnTakeImage.Focus();
            }
        }

        #endregion

        #region expand/collapse image device panel

        /// <summary>
        /// Runs the action on the UI thread through the synchronous Invoke when called from another
        /// thread. Every exception, including those thrown by the action, is swallowed, so errors
        /// raised this way never reach the user.
        /// </summary>
        private void DoUiStuff(Action a)
        {
            try
            {
                if (InvokeRequired)
                    Invoke((MethodInvoker)(a.Invoke));
                else
                    a.Invoke();
            }
            catch (Exception) { }

        }

        /// <summary>
        /// Moving either splitter re-centers the preview and the live video.
        /// </summary>
        private void scMain_SplitterMoved(object sender, SplitterEventArgs e)
        {
            OnResize();
        }

        private void scCameraReport_SplitterMoved(object sender, SplitterEventArgs e)
        {
            OnResize();
        }

        /// <summary>
        /// Splitter positions are stored on close as well as in Next.
        /// </summary>
        private void ImagesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveSplitters();
        }

        /// <summary>
        /// Only positions from the expanded layout above 30 px are stored. Collapsed positions
        /// would overwrite the saved layout.
        /// </summary>
        private void SaveSplitters()
        {            
            if (_AdvancedExpanded)
            {
                if (scMain.SplitterDistance > 30)
                {
                    Settings.Default.HSplitterPos = scMain.SplitterDistance;
                }
                if (scCameraReport.SplitterDistance > 30)
                {
                    Settings.Default.VSplitterPos = scCameraReport.SplitterDistance;
                }
            }
        }

        /// <summary>
        /// Checking the box hides the capture controls and ends the handler. Clearing it creates
        /// and starts a handler the first time, or otherwise reapplies the source. The built-in
        /// EXAP buttons are then shown without any error prompts. The choice is saved.
        /// </summary>
        private void chbNotCamera_CheckedChanged(object sender, EventArgs e)
        {
            if (chbNotCamera.Checked)
            {
                btnTakeImage.Visible = false;
                cbxSource.Visible = false;
                if (_HasAcquisition)
                    _AcquisitionHandler.EndAcquisitionProcess();
            }
            else
            {
                if (!_AcquisitionInitialized)
                {
                    // On the first clear, the handler is created here, because
                    // StartAllAcquisitionHandlers skipped it while the box was checked.
                    CreateInteractiveAcquisitionHandler();
                    if (_HasAcquisition)
                    {
                        try
                        {
                            _AcquisitionHandler.StartAcquisitionProcess();
                        }
                        catch (Exception)
                        {
                            _HasAcquisition = false;
                        }
                    }
                }
                else
                {
                    if (_HasAcquisition)
                    {
                        if (_AcquisitionHandler.SourceName != "Unknown")
                        {
                            SetImageSource();
                        }
                        else
                        {
                            LoadDevicesIfNeed();
                        }
                    }                    
                }
                if (_HasAcquisition)
                {
                    btnTakeImage.Visible = true;
                    cbxSource.Visible = true;
                }

                if (CheckEXAP(ExapType.BuiltInCamera))
                    pb_EXAPCapture.Visible = true;
                if (CheckEXAP(ExapType.BuiltInScanner))
                    pbScanner.Visible = true;

                OnResize();
            }
            // Load restores this setting, and StartVideoTimerIfNeedOnBack checks it.
            Settings.Default.NotCamera = chbNotCamera.Checked;
            Refresh();
        }

        #region stop all

        /// <summary>
        /// Public entry used when the wizard comes back to this step. It closes any preview and
        /// reapplies a known source when the camera area is expanded and the camera is allowed.
        /// </summary>
        public void StartVideoTimerIfNeedOnBack()
        {
            if (pbDisplayImage.Visible)
            {
                pbDisplayImage.Visible = false;
            }
            if (mediaPlayer != null && mediaPlayer.Visible)
            {
                mediaPlayer.Ctlcontrols.stop();
                mediaPlayer.Visible = false;
            }
            if (_AdvancedExpanded && !scCameraReport.Panel1Collapsed && !Settings.Default.NotCamera)
			{
                if (_HasAcquisition && _AcquisitionHandler.SourceName != "Unknown")
				{
					SetImageSource();
				}
			}
        }

        #endregion

        /// <summary>
        /// Switches between the grid and the thumbnails. Before thumbnails show, each comment label
        /// is refreshed so that edits made in the grid appear. The choice is saved for
        /// SetFilesViewMode.
        /// </summary>
        private void pbViewMode_Click(object sender, EventArgs e)
        {
            if (pnlFilesThumbnail.Visible)
            {
                pnlFilesThumbnail.Visible = false;
                dgvImages.Visible = true;
                pbViewMode.Image = Resources.Thumbnails;
                tt.SetToolTip(pbViewMode, "Show files as thumbnails");
            }
            else
            {
                dgvImages.EndEdit();
                for (int i = 0; i < pnlFilesThumbnail.Controls.Count; i++)
                {
                    (pnlFilesThumbnail.Controls[i] as FileThumbnailControl).UpdateCommentLabel();
                }
                pnlFilesThumbnail.Visible = true;
                dgvImages.Visible = false;
                pbViewMode.Image = Resources.List;
                tt.SetToolTip(pbViewMode, "Show files as list");
                // Focus moves away from the report box so that arrow navigation works in the
                // thumbnail view.
                txtDummy.Focus();
            }
            Settings.Default.IsThumbnails = pnlFilesThumbnail.Visible;
        }

        /// <summary>
        /// The first time the report box gets focus, the placeholder is cleared and the box
        /// switches to plain left-aligned black text. Later visits leave the user's text alone.
        /// </summary>
        private void txtReport_Enter(object sender, EventArgs e)
        {
            try
            {
                if (txtReport.Text.ToLower().Contains("write here to add text report to the case"))
                {                    
                    txtReport.Text = "";
                    txtReport.ForeColor = Color.Black;
                    txtReport.Font = new Font("Verdana", 9, FontStyle.Regular);
                    txtReport.TextAlign = HorizontalAlignment.Left;
                }
            }
            catch
            {
            }
            
        }

        #endregion

        #region Formatted Reports

        /// <summary>
        /// Any exception from building or opening the report is shown to the user and not
        /// propagated.
        /// </summary>
        private void btnFormattedReport_Click(object sender, EventArgs e)
        {
            try
            {
                CreateFormattedReport();
            }
            catch (Exception dumbEX)
            {
                MessageForm mf = new MessageForm(dumbEX.Message, MessageType.Error, MessageButtons.OK);
                mf.ShowDialog(this);
            }
        }

        /// <summary>
        /// Start Edit Formatted Report
        /// </summary>
        private void CreateFormattedReport()
        {
            // Uses the selected template, or BasicReportTemplate.rtf when the list is empty. The
            // procedure's values are filled into a copy saved in ImagesPath, the copy opens for
            // editing, and a modal wait form blocks until AddFormattedReportToList closes it.
            string TempPath;
            String template = "BasicReportTemplate.rtf";
            if (cbReports.Items.Count > 0)
            {
                FormattedReportElement f = cbReports.SelectedItem as FormattedReportElement;
                template = f.Path;
            }
            if (!File.Exists(template))
            {
                MessageForm mf = new MessageForm("Template file " + template + " doesn't exists.\r\nPlease check your settings.", MessageType.Warning, MessageButtons.OK);
                mf.ShowDialog(this);
                return;
            }

            // Replace Template
            TempPath = TemplateBuilder.ReplaceParametersAndSave(template, GlobalObjects.CurrentProcedure.GetProcedureInfo(), ImagesPath, "FormattedReport_" + DateTime.Now.ToString("yyyyMMddhhmmssttt") + ".rtf", true);
            // The editor is waited on from a background task, so the modal ShowDialog below can
            // run. Its message loop processes the marshalled call that adds the result.
            Task.Factory.StartNewBackground(() => EditFormattedReport(TempPath));
            _ReportEditWaitingForm = new ReportEditWaitingForm(this);
            _ReportEditWaitingForm.ShowDialog();
        }

        /// <summary>
        /// Edit Opened File
        /// </summary>
        /// <param name="TemplatePath"></param>
        private void EditFormattedReport(String TemplatePath)
        {            
            // On Windows the file opens with its associated program. Elsewhere the quoted path is
            // passed to xdg-open. A null process means nothing is waited for and nothing is added.
            Process p = Environment.OSVersion.Platform == PlatformID.Win32NT ? Process.Start(TemplatePath) : Process.Start("xdg-open", "\"" + TemplatePath + "\"");
            if (p != null)
            {
                p.WaitForExit();
                DoUiStuff(() =>
                {
                    // After the editor exits, the new PDFs are added back on the UI thread.
                    AddFormattedReportToList(TemplatePath);
                });
            }
        }

        /// <summary>
        /// Add Formatted Report To List
        /// </summary>
        public void AddFormattedReportToList(String TemplatePath)
        {
            // Adds every top-level PDF in ImagesPath, and duplicates are refused by AddFileToList.
            // The wait form closes only if at least one new PDF was added, but its reference is
            // cleared either way.
            bool success = false;
            if (Directory.Exists(ImagesPath))
            {
                String[] filesToLoad = null;
                filesToLoad = Directory.GetFiles(ImagesPath, "*.pdf", SearchOption.TopDirectoryOnly);
                dgvImages.DataSource = null;
                foreach (String FilePath in filesToLoad)
                {
                    if (AddFileToList(FilePath, false)) success = true;
                }

                dgvImages.AutoGenerateColumns = false;
                dgvImages.DataSource = GlobalObjects.CurrentProcedure.GetAllTakenFiles();
                if (dgvImages.Rows.Count > 0) dgvImages.Rows[0].Selected = false;

                if (success)
                {
                    if (_ReportEditWaitingForm != null)
                    {
                        _ReportEditWaitingForm.CloseMe();
                    }
                }

                _ReportEditWaitingForm = null;
            }
        }

        /// <summary>
        /// The report list shows each template's name and not the object's type name.
        /// </summary>
        private void cbReports_Format(object sender, ListControlConvertEventArgs e)
        {
            FormattedReportElement f = (FormattedReportElement)e.ListItem;
            e.Value = f.TemplateName;
        }

        /// <summary>
        /// Load Formatted Report List
        /// </summary>
        private void LoadFormattedReports()
        {
            // Read Last-Selected Redit Index for Report Selector
            int lastSelectedReportIndex = Settings.Default.LastFormattedReportIndex;

            // The saved index is restored only while it still fits the loaded list.
            FormattedReportsConfigurationHandler temp = null;
            cbReports.DataSource = Program.config.Load_Formatted_Reports_List(out temp);

            if (lastSelectedReportIndex <= ((List<FormattedReportElement>)cbReports.DataSource).Count - 1)
            {
                cbReports.SelectedIndex = lastSelectedReportIndex;
            }
        }
        #endregion


        #region Video Recorder controls and functions

        /// <summary>
        /// Clicking the playing video returns to the live stream.
        /// </summary>
        private void mediaPlayer_ClickEvent(object sender, AxWMPLib._WMPOCXEvents_ClickEvent e)
        {
            SwitchToVideoStream();
        }

        /// <summary>
        /// Releases the preview image's file, then stops any recording in progress by running the
        /// record button's stop branch.
        /// </summary>
        private void StopCapturingOnExit()
        {
            if (pbDisplayImage.Image != null)
            {
                pbDisplayImage.Image.Dispose();
            }
            if (Cam != null)
            {
                btnCaptureVideo_Click(null,null);
            }
        }

        /// <summary>
        /// Non-null while a recording is in progress. btnCaptureVideo_Click uses it to decide
        /// whether to start or to stop.
        /// </summary>
        private WebCamInteraction Cam = null;
        private rzdcxLib.VIDEO_FORMAT last_selected_video_format = rzdcxLib.VIDEO_FORMAT.MPEG2_AT_MAIN_LEVEL;

        /// <summary>
        /// The first click pauses the camera, starts recording into a timestamped .mpg in
        /// ImagesPath and starts the blinking timer. The second click stops recording, restores the
        /// camera and adds the recorded file to the list.
        /// </summary>
        private void btnCaptureVideo_Click(object sender, EventArgs e)
        {
            if (Cam == null)
            {
                PauseCamera();
                if (!Directory.Exists(ImagesPath))
                {
                    Directory.CreateDirectory(ImagesPath);
                    GlobalObjects.TakenImageFolders.Add(ImagesPath);
                }
                CapturingPath = Path.Combine(ImagesPath,
                                             DateTime.Now.ToString("yyyyMMddhhmmssttt") + ".mpg");
                Cam = new WebCamInteraction(cbxSource.Text, CapturingPath);
                try
                {
                    // Recording frames are drawn into pbVideo. A start failure clears Cam,
                    // restores the camera and tells the user.
                    Cam.CaptureVideo(pbVideo);
                }
                catch (Exception)
                {
                    Cam = null;
                    RestoreCamera();
                    MessageForm mf = new MessageForm("Video capture can not be started.\r\nCheck that your camera is not in use by another process", MessageType.Error, MessageButtons.OK);
                    mf.ShowDialog(this);
                }
                btnCaptureVideo.BackgroundImage = Resources.StopRecord;
                tt.SetToolTip(btnCaptureVideo, "Click to stop video recording");
                tmrVideoRecord.Start();
            }
            else
            {
                Cam.StopCapture();
                Cam = null;
                tmrVideoRecord.Stop();
                btnCaptureVideo.BackgroundImage = Resources.StartRecord;
                RestoreCamera();
                // The finished recording goes through AddFileToList like any other video,
                // including the property probe.
                AddFileToList(CapturingPath, true);
                tt.SetToolTip(btnCaptureVideo, "Click to start video recording");
            }
        }

        /// <summary>
        /// Every 500 ms the stop image is switched off or on, so the button blinks while recording.
        /// </summary>
        private void tmrVideoRecord_Tick(object sender, EventArgs e)
        {
            if (btnCaptureVideo.BackgroundImage != null)
                btnCaptureVideo.BackgroundImage = null;
            else
                btnCaptureVideo.BackgroundImage = Resources.StopRecord;
        }

        /// <summary>
        /// The two action columns show a hand cursor, and all other cells the default cursor.
        /// </summary>
        private void dgvImages_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            String ColName = dgvImages.Columns[e.ColumnIndex].Name;
            if (ColName == "clmDelete" || ColName == "clmEditComments")
            {
                dgvImages.Cursor = Cursors.Hand;
            }
            else dgvImages.Cursor = Cursors.Default;
        }

        private void dgvImages_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            dgvImages.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The tag holds the file being previewed, set in SwitchToFilePreview. Its thumbnail is
        /// found by path, the comment is edited, and the grid is rebound when visible.
        /// </summary>
        private void btnEditComment_Click(object sender, EventArgs e)
        {
            if (btnEditComment.Tag != null)
            {
                FileMedia fm = (btnEditComment.Tag as FileMedia);
                for (int i = 0; i < pnlFilesThumbnail.Controls.Count; i++)
                {
                    if (pnlFilesThumbnail.Controls[i] is FileThumbnailControl)
                    {
                        if ((pnlFilesThumbnail.Controls[i] as FileThumbnailControl).FileInfo.Path == fm.Path)
                        {
                            EditCommentFromThumbnail(pnlFilesThumbnail.Controls[i] as FileThumbnailControl);

                            if (dgvImages.Visible)
                            {
                                dgvImages.AutoGenerateColumns = false;
                                dgvImages.DataSource = GlobalObjects.CurrentProcedure.GetAllTakenFiles();
                            }

                            break;
                        }
                    }
                }
            }
        }

        #endregion

        #region Full Procedure Info show

        /// <summary>
        /// Switches the procedure panel between 40 and 270 px. Any height other than 40, including
        /// the designer's 49, takes the second branch and sets 40.
        /// </summary>
        private void lblPatientData_Click(object sender, EventArgs e)
        {
            if (pnlProcData.Height == 40)
            {
                lblPatientData.Image = Resources.Collapse;
                pnlProcData.Height = 270;
            }
            else
            {
                lblPatientData.Image = Resources.Expand;
                pnlProcData.Height = 40;
            }
            OnResize();
        }

        /// <summary>
        /// Copies the procedure's patient and study fields into the read-only boxes of the expanded
        /// panel.
        /// </summary>
        private void ShowFullProcInfo()
        {
            ProcedureInfo PI = GlobalObjects.CurrentProcedure.GetProcedureInfo();
            txtPatientSex.Text = PI.PatientInfo.PatientSex;
            txtPatientBirthdate.Text = PI.PatientInfo.PatientBirthDate;
            txtRequestedProcedureDescription.Text = PI.RequestedProcedureDescription;
            txtAccessionNumber.Text = PI.AccNo;
            txtModality.Text = PI.Modality;
            txtStationName.Text = PI.StationName;
            txtReferringPhysicianName.Text = PI.ReferringPhysiciansName;
            txtScheduledProcedureStepDescription.Text = PI.ScheduledProcedureStepDescription;
            txtProcedureStartDate.Text = PI.StudyDate;
            txtProcedureStartTime.Text = PI.StudyTime;
        }

        /// <summary>
        /// Reacts to a finished.txt marker file. The marker is deleted and the current handler is
        /// ended. Load disables the watcher and clears its path, so this runs only after it has
        /// been given a path and enabled again.
        /// </summary>
        private void fswEXAP_Created(object sender, FileSystemEventArgs e)
        {
            if (File.Exists(e.FullPath))
                File.Delete(e.FullPath);
            _AcquisitionHandler.EndAcquisitionProcess();
        }

        /// <summary>
        /// The custom EXAP runs with the parent minimized.
        /// </summary>
        private void pbEXAP_Click(object sender, EventArgs e)
        {
            ExecuteEXAP_thenRestoreTWAIN(ExapType.CustomExap, true);
        }

        private void pb_EXAPCapture_Click(object sender, EventArgs e)
        {
            ExecuteEXAP_thenRestoreTWAIN(ExapType.BuiltInCamera, false);
        }
        
        /// <summary>
        /// Pauses the camera, runs the external program through ExecuteEXAP, then creates the
        /// interactive handler again and starts it. That last step replaces the EXAP handler in
        /// _AcquisitionHandler.
        /// </summary>
        private void ExecuteEXAP_thenRestoreTWAIN(ExapType exap, bool minimize)
        {
            PauseCamera();
            ExecuteEXAP(exap, minimize);
            CreateInteractiveAcquisitionHandler();

            // Only a null check guards the restart here, not _HasAcquisition.
            if (_AcquisitionHandler != null)
                _AcquisitionHandler.StartAcquisitionProcess();
        }

        /// <summary>
        /// Closes the preview and returns to the live view.
        /// </summary>
        private void pbHidePreview_Click(object sender, EventArgs e)
        {
            SwitchToVideoStream();
        }

        /// <summary>
        /// Runs the built-in scanner EXAP with the parent window left in place, then restores the
        /// interactive handler.
        /// </summary>
        private void pbScanner_Click(object sender, EventArgs e)
        {
            ExecuteEXAP_thenRestoreTWAIN(ExapType.BuiltInScanner, false);
        }
#endregion
    }
}
