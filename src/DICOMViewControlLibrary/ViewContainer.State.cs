/*
 * Holds the viewer container's controls and state and wires them together in the constructor. A
 * DICOMFilesCollection reports loaded files through its ViewerInteractionsHandler to a
 * ViewerModel, whose events go back out through that handler to the patient, series and thumbnail
 * views. The four ImageView panes and the thumbnail views receive delegates back into this class.
 * Loading runs on a background thread (LoadFilesToView or LoadFolderToView), which records a
 * history set, marks each study with its source and ends the load through DoUiStuff, so that UI
 * work returns to the UI thread. SetParametersFromSettings supplies the PACS and archive values
 * that SaveStudy and the views use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DICOMCommon;
using DICOMViewerDAL;
using DICOMViewLibrary;

namespace DICOMViewControlLibrary
{
    /// <summary>
    /// The state and setup of ViewContainer: the controls that InitializeComponent creates, the state, the
    /// constructor that joins the views to the files collection, the loaders and the members the
    /// hosting form calls.
    /// </summary>
    public partial class ViewContainer : UserControl
    {
        #region Controls
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ContextMenuStrip menuButtonGroups;
        private System.Windows.Forms.ToolStripMenuItem openButtonsVisibleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generalImageButtonsVisibleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem imageSizeButtonsVisibleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsButtonsVisibleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem navigationButtonsVisibleToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsOpenFiles;
        private System.Windows.Forms.ToolStripButton tsOpenFolder;
        private System.Windows.Forms.ToolStripButton tsOpenHistory;
        private System.Windows.Forms.ToolStripButton tsSnapShot;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorOpen;
        private System.Windows.Forms.ToolStripButton tsSplit;
        private System.Windows.Forms.ToolStripButton tsReset;
        private System.Windows.Forms.ToolStripButton tsAnnotations;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorImage;
        private System.Windows.Forms.ToolStripButton tsZoomIn;
        private System.Windows.Forms.ToolStripButton tsZoomOut;
        private System.Windows.Forms.ToolStripButton tsFit;
        private System.Windows.Forms.ToolStripButton tsOneToOne;
        private System.Windows.Forms.ToolStripButton tsFlipRotate;
        private System.Windows.Forms.ToolStripButton tsContrastPresets;
        private System.Windows.Forms.ToolStripButton tsSeriesLayout;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorSize;
        private System.Windows.Forms.ToolStripButton tsMeasurements;
        private System.Windows.Forms.ToolStripButton tsDistanceTool;
        private System.Windows.Forms.ToolStripButton tsAngleTool;
        private System.Windows.Forms.ToolStripButton tsOpticalDensityTool;
        private System.Windows.Forms.ToolStripButton tsComment;
        private System.Windows.Forms.ToolStripButton tsOval;
        private System.Windows.Forms.ToolStripButton tsSplines;
        private System.Windows.Forms.ToolStripButton tsZoom;
        private System.Windows.Forms.ToolStripButton tsPan;
        private System.Windows.Forms.ToolStripButton tsContrast;
        private System.Windows.Forms.ToolStripButton tsScroll;
        private System.Windows.Forms.ToolStripButton tsCine;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorTools;
        private System.Windows.Forms.ToolStripButton tsPrevSeries;
        private System.Windows.Forms.ToolStripButton tsPrevFrame;
        private System.Windows.Forms.ToolStripButton tsNextFrame;
        private System.Windows.Forms.ToolStripButton tsNextSeries;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorNavigation;
        private System.Windows.Forms.FolderBrowserDialog fbd;
        private System.Windows.Forms.OpenFileDialog ofd;
        private System.Windows.Forms.Panel pnlSelectStudy;
        private System.Windows.Forms.Panel pnlPatients;
        private System.Windows.Forms.Label lblCurrentPatient;
        private System.Windows.Forms.Label lblPatients;
        private System.Windows.Forms.ImageList imgListSmallButtonsHor;
        private System.Windows.Forms.Panel pnlSeries;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblSeries;
        private System.Windows.Forms.ImageList imgListSmallButtonsVert;
        private System.Windows.Forms.Button btnCloseStudy;
        /// <summary>
        /// Started each time an object is shown in the current pane.
        /// </summary>
        private System.Windows.Forms.Timer tmrSelectStudy;
        private System.Windows.Forms.ToolTip tt;
        private System.Windows.Forms.Label lblSequences;
        private System.Windows.Forms.PictureBox tsToEnd;
        private System.Windows.Forms.PictureBox tsToStart;
        private System.Windows.Forms.PictureBox tsStop;
        private System.Windows.Forms.PictureBox tsPlay;
        private System.Windows.Forms.PictureBox tsPause;
        private System.Windows.Forms.Label lblCloseFullScreen;
        private System.Windows.Forms.Panel pnlSequences;
        private System.Windows.Forms.Panel tsCineTools;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblCurrentFrameRate;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Its index is set from loopMode in SetParametersFromSettings, and only when that value is
        /// in range.
        /// </summary>
        private System.Windows.Forms.ComboBox cbLoopMode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TrackBar tbFrameRate;
        private System.Windows.Forms.ProgressBar pb1;
        private System.Windows.Forms.ContextMenuStrip menuFlipRotate;
        private System.Windows.Forms.ToolStripMenuItem flipHorozontallyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem flipVerticallyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rotate90DegToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rotate90DegToolStripMenuItem1;
        private System.Windows.Forms.ContextMenuStrip menuSplit;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOnePart;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTwoPart;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFourParts;
        /// <summary>
        /// Three splitters hold the four image panes; the Load handler collapses all three second
        /// panels.
        /// </summary>
        private System.Windows.Forms.SplitContainer spFirstLevel;
        private System.Windows.Forms.SplitContainer spSecondLevel1;
        private System.Windows.Forms.SplitContainer spSecondLevel2;
        /// <summary>
        /// Busy indicator, visible exactly while the open buttons are disabled.
        /// </summary>
        private System.Windows.Forms.PictureBox pbDoing;
        private System.Windows.Forms.PictureBox pbError;
        private System.Windows.Forms.ImageList imgListToolButtons;
        private System.Windows.Forms.ContextMenuStrip mnuOvalShapes;
        private System.Windows.Forms.ToolStripMenuItem tsOvalCircle;
        private System.Windows.Forms.ToolStripMenuItem tsOvalEllipse;
        private System.Windows.Forms.ContextMenuStrip mnuSplines;
        private System.Windows.Forms.ToolStripMenuItem tsLinear;
        private System.Windows.Forms.ToolStripMenuItem tsCurve;
        private System.Windows.Forms.ContextMenuStrip mnuMeasurements;
        private System.Windows.Forms.ToolStripMenuItem tsDistance;
        private System.Windows.Forms.ToolStripMenuItem tsAngle;
        private System.Windows.Forms.ToolStripMenuItem tsDensity;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsText;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsCircle;
        private System.Windows.Forms.ToolStripMenuItem tsEllipse;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tsPolyline;
        private System.Windows.Forms.ToolStripMenuItem tsInterpolated;
        /// <summary>
        /// Two SeriesLayoutSelector instances: this one calls ResetSplit for the pane split, while
        /// seriesLayoutSelector calls ResetSeriesLayout.
        /// </summary>
        private DICOMViewControlLibrary.SeriesLayoutSelector splitSelector;
        /// <summary>
        /// The four panes share one set of callbacks. imgView alone supplies the tools handler used
        /// for study measurements.
        /// </summary>
        private DICOMViewControlLibrary.ImageView imgView;
        private DICOMViewControlLibrary.ImageView imgViewAdd1;
        private DICOMViewControlLibrary.ImageView imgViewAdd2;
        private DICOMViewControlLibrary.ImageView imgViewAdd3;
        /// <summary>
        /// Selecting an entry calls SelectPreset or SelectLUT.
        /// </summary>
        private DICOMViewControlLibrary.ContrastPresetsListControl ctrlContrastPresetsList;
        private DICOMViewControlLibrary.SeriesLayoutSelector seriesLayoutSelector;
        private ChildrenThumbnailsView childrenThumbView;
        private SeriesView serView;
        private PatientView patView;
        #endregion

        #region State
        /// <summary>
        /// The pane that tools, presets and newly shown objects act on; it starts as imgView.
        /// </summary>
        private ImageView _CurrentImageView;
        /// <summary>
        /// None means no tool button is highlighted; ResetAllToolsBackgrounds puts it back to None.
        /// </summary>
        private ImageActions _SelectedImageAction = ImageActions.None;
        private Color _SelectedToolButtonBackColor = Color.FromArgb(163, 187, 101);
        /// <summary>
        /// Created once in the constructor and shared by every loader, view and unsaved-changes
        /// check in this class.
        /// </summary>
        private DICOMFilesCollection fColl;
        /// <summary>
        /// _servInfo, _FromLocalArchive and _FromQR are set before a load and read by MarkStudies.
        /// LoadFileOnMove sets only _FromQR, so the other two keep whatever the last drag-and-drop
        /// load left.
        /// </summary>
        private ServerInfo _servInfo = null;
        private bool _FromLocalArchive = false;
        private bool _FromQR = false;
        private bool _SeriesExpanded = true;
        private bool _SequencesExpanded = true;
        private bool _CINEOpened = false;
        private bool _MeasurementsDisabled = false;
        private bool _FirstSplit = true;
        private bool IsMeasurementMenuOpen = false;
        internal bool _isFullScreenActive = false;
        private string _LastOpenedFolder = "";
        private int SentCounter = 0;
        /// <summary>
        /// Expanded sizes of the thumbnail panes, computed in the constructor; the label click
        /// handlers restore them after a collapse.
        /// </summary>
        private int CurrentSerWidth;
        private int CurrentSeqHeight;
        private int ScrolledWidth;
        private int ScrolledHeight;
        /// <summary>
        /// Designer height of the patient pane, captured in the constructor so lblPatients_Click
        /// can restore it.
        /// </summary>
        private int PatientsHeight;
        private UpdatePatientInfo _UpdatePatientInfo = null;
        private UpdateLoopMode _UpdateLoopMode = null;
        private OnGroupVisibilityChanged _OnGroupVisibilityChanged = null;
        private IHistoryInterface _HistoryHandler = null;
        private GetServerInfo _GetServerInfo = null;

        private string _LocalAE = "";
        /// <summary>
        /// These defaults stay in use until SetParametersFromSettings replaces them; _TimeOut
        /// starts at 30.
        /// </summary>
        private List<ServerInfo> _Servers = new List<ServerInfo>();
        /// <summary>
        /// Index into _Servers, passed to StudySaveControl as the preselected server.
        /// </summary>
        private int _DefaultServerIndex = 0;
        private int _TimeOut = 30;
        private string _PathToLogs = "";
        private bool _UseLocalArchive = false;
        private string _LocalArchivePath = "";
        private bool _UseUnicode = false;
        private DicomSecurity _DicomSecurity = null;
        #endregion

        #region Handlers set by the form
        public ExportStudy ExportStudyHandler { get; set; }
        public GetServerInfo GetServerInfoHandler
        {
            get { return _GetServerInfo; }
            set { _GetServerInfo = value; }
        }
        public dHandleAttachToStudy HandleAttachToStudy { get; set; }
        /// <summary>
        /// Counts files added by LoadFileOnMove. It must be 0 for the first file of a move, because
        /// that value tells LoadFiles to start a fresh load.
        /// </summary>
        public int MoveCounter { get; set; }
        public bool MoveStarted { get; set; }
        public EventHandler OnFullScreenOn { get; set; }
        public EventHandler OnFullScreenOff { get; set; }
        public OnGroupVisibilityChanged OnGroupVisibilityChangedHandler
        {
            get { return _OnGroupVisibilityChanged; }
            set { _OnGroupVisibilityChanged = value; }
        }
        public UpdateImageByConfig UpdateImageByConfigHandler { get; set; }
        public UpdateLoopMode UpdateLoopModeHandler
        {
            get { return _UpdateLoopMode; }
            set { _UpdateLoopMode = value; }
        }
        public UpdatePatientInfo UpdatePatientInfoHandler
        {
            get { return _UpdatePatientInfo; }
            set { _UpdatePatientInfo = value; }
        }
        /// <summary>
        /// MarkStudies sets it to true when a study is a placeholder, and never sets it back to
        /// false.
        /// </summary>
        public bool WasNonDicomAttached { get; private set; }
        public ImportFilesToLA dImportFileHandler { get; set; }
        public dSetParFormNextButton setParFormNextButton { get; set; }
        #endregion

        public ViewContainer()
        {
            InitializeComponent();
            // Must be set before ResetToolsByImageMode at the end of the constructor, which reads
            // this pane's ImageManipulator.
            _CurrentImageView = imgView;
            // The collection gets a forwarding callback, because the form sets
            // setParFormNextButton only after this constructor has run.
            fColl = new DICOMFilesCollection((isVisible, isConvert, isEdit, isMeasurements) => setParFormNextButton?.Invoke(isVisible, isConvert, isEdit, isMeasurements));
            // The model turns each read file into LoadFirstImage, AddSeries, AddImage... for the
            // views.
            ViewerModel model = new ViewerModel();
            // The model's events are pushed back out through the same handler, so every observer
            // registered on it hears them, including the frames observer and the views below.
            model.ReadFileHandler = (info, action) => fColl.ViewerInteractionsHandler.NotifyObservers(info, action);
            fColl.ViewerInteractionsHandler.RegisterObserver(model);
            // Frames of a sequence that is already shown are added to its pane.
            ViewerInteractions frames = new ViewerInteractions();
            // All four panes reload, not only the one showing the sequence. DoUiStuff puts the
            // work on the UI thread when a frame is reported from the loader thread.
            frames.AddSequenceFrameHandler = info => DoUiStuff(() =>
            {
                foreach (ImageView iv in new ImageView[] { imgView, imgViewAdd1, imgViewAdd2, imgViewAdd3 }) iv.ReloadSequenceImages();
            });
            fColl.ViewerInteractionsHandler.RegisterObserver(frames);
            // Each view registers its own observer on fColl, so these calls need fColl to exist
            // already.
            patView.CreateObserver(fColl);
            serView.CreateObserver(fColl);
            childrenThumbView.CreateObserver(fColl);

            // Drill-down chain: choosing a study shows its series, choosing a series shows its
            // children, and choosing a child shows its images in the current pane.
            patView.dDisplayStudySeries = DisplayStudySeries;
            patView.dRefreshMeasurements = RefreshMeasurements;
            serView.dDisplayChildren = DisplaySeriesChildren;
            childrenThumbView.dDisplayChildren = DisplayObjectImages;
            serView.dRefreshMainContainer = RefreshMainContainer;
            childrenThumbView.dRefreshMainContainer = RefreshMainContainer;
            // Batch sends from the patient and series views share one set of counters;
            // single-object sends from the thumbnails and panes use the One* set.
            serView.OnStartFileSent = patView.OnStartFileSent = StartFileSentCounter;
            serView.OnFileSent = patView.OnFileSent = OnFileSent;
            serView.OnCloseFileSent = patView.OnCloseFileSent = CloseFileSentCounter;
            childrenThumbView.OnStartFileSent = StartOneFileSentCounter;
            childrenThumbView.OnFileSent = OnOneFileSent;
            childrenThumbView.OnCloseFileSent = CloseOneFileSentCounter;

            splitSelector.ResetSeriesLayout = ResetSplit;
            seriesLayoutSelector.ResetSeriesLayout = ResetSeriesLayout;
            ctrlContrastPresetsList.SelectPresetHandler = SelectPreset;
            ctrlContrastPresetsList.SelectLUTHandler = SelectLUT;
            spSecondLevel1.SplitterMoved += spSecondLevel1_SplitterMoved;
            spSecondLevel2.SplitterMoved += spSecondLevel2_SplitterMoved;
            // Every pane gets the same callbacks, so an action in any pane reaches the container
            // and the thumbnail views.
            foreach (ImageView iv in new ImageView[] { imgView, imgViewAdd1, imgViewAdd2, imgViewAdd3 })
            {
                iv.ExecuteImageAction = ExecuteImgAction;
                iv.OnCinePauseAction = StopCINE;
                iv.OnCineStopAction = () => OnCineStopAction();
                iv.ScrollImageThumbnailHandler = ScrollImageThumbnail;
                iv.RefreshTagsInImageViews = RefreshTagsInImageViews;
                iv.RefreshThumbnailsHandler = RefreshEdited;
                iv.OnStartFileSent = StartOneFileSentCounter;
                iv.OnFileSent = OnOneFileSent;
                iv.OnCloseFileSent = CloseOneFileSentCounter;
                iv.ToolsHandler.CheckNextButton = CheckNextButton;
                iv.ImageManipulator.cbStopToolAndUIOnEnd = () => RefreshEdited();
            }
            // The thumbnail panes hold one column (series) or one row (sequences) of tiles and
            // their scroll bar.
            ScrolledWidth = CurrentSerWidth = pnlSeries.Padding.Horizontal + serView.Padding.Horizontal + ThumbnailsView.ThumbTotalWidth + SystemInformation.VerticalScrollBarWidth;
            ScrolledHeight = CurrentSeqHeight = pnlSequences.Padding.Vertical + childrenThumbView.Padding.Vertical + ThumbnailsView.ThumbTotalHeight + SystemInformation.HorizontalScrollBarHeight;
            // Read right after InitializeComponent, so it holds the designer height before any
            // collapse.
            PatientsHeight = pnlPatients.Height;
            // Without ImageInfo the function list is empty, so every measurement button starts
            // disabled until an object is shown.
            ResetToolsByImageMode();
        }

        /// <summary>
        /// Handles the Load event: one image pane, no cine bar.
        /// </summary>
        private void ViewContainer_Load(object sender, EventArgs e)
        {
            spSecondLevel1.Panel2Collapsed = true;
            spSecondLevel2.Panel2Collapsed = true;
            spFirstLevel.Panel2Collapsed = true;
            tsCineTools.Visible = false;
            SetThumbnailPanesLayout();
        }

        /// <summary>
        /// Runs the action on the UI thread. Invoke blocks the caller until the action finishes.
        /// Any exception from the action or from Invoke is swallowed, so a failing UI step never
        /// propagates to the loader thread.
        /// </summary>
        private void DoUiStuff(Action a)
        {
            try
            {
                if (InvokeRequired)
                    Invoke(new MethodInvoker(a));
                else
                    a();
            }
            catch (Exception)
            {
            }
        }

        #region Settings and public members
        /// <summary>
        /// Stores the values for later saves and hands the PACS subset to the three thumbnail
        /// views. loopMode selects a cbLoopMode entry only when it is a valid index: with three
        /// modes, 3 or -1 leave the current selection.
        /// </summary>
        public void SetParametersFromSettings(string localAE, List<ServerInfo> servers, int defaultServerIndex, int loopMode, int timeout, string pathToLogs,
            IHistoryInterface historyHandler, bool useLocalArchive, string localArchivePath, bool useUnicode, DicomSecurity dicomSecurity)
        {
            _LocalAE = localAE;
            _Servers = servers;
            _DefaultServerIndex = defaultServerIndex;
            _TimeOut = timeout;
            _PathToLogs = pathToLogs;
            _HistoryHandler = historyHandler;
            _UseLocalArchive = useLocalArchive;
            _LocalArchivePath = localArchivePath;
            _UseUnicode = useUnicode;
            _DicomSecurity = dicomSecurity;
            if (loopMode >= 0 && loopMode < cbLoopMode.Items.Count) cbLoopMode.SelectedIndex = loopMode;
            patView.SetPACSParameters(localAE, servers, timeout, pathToLogs, dicomSecurity);
            serView.SetPACSParameters(localAE, servers, timeout, pathToLogs, dicomSecurity);
            childrenThumbView.SetPACSParameters(localAE, servers, timeout, pathToLogs, dicomSecurity);
        }

        /// <summary>
        /// No media player is available on this platform; video files show their logo.
        /// </summary>
        public void CreateMediaPlayer()
        {
        }

        /// <summary>
        /// Disables the open buttons, which the loader re-enables when it finishes, and starts
        /// LoadFilesToView on a background thread, so the load does not keep the process alive on
        /// exit.
        /// </summary>
        public void LoadFromDragDrop(string[] files, bool FromLA, bool FromQR, ServerInfo servInfo)
        {
            _FromLocalArchive = FromLA;
            _FromQR = FromQR;
            _servInfo = servInfo;
            SetOpenButtonsEnabledStatus(false);
            // Mono answers InvokeRequired only for a control whose own handle exists. The
            // thumbnail views get theirs here, on the UI thread, so the tiles that the loader
            // thread hands them are made on it too (tiles made on the loader were never painted).
            // The container gets its own as well: at a command-line start its form has none yet,
            // and the end of the load (message, buttons) would run on the loader thread.
            foreach (Control view in new Control[] { this, patView, serView, childrenThumbView })
            {
                // Reading Handle forces the handle to be created; the value itself is not used.
                IntPtr handle = view.Handle;
            }
            Thread th = new Thread(LoadFilesToView);
            th.IsBackground = true;
            th.Start(files);
        }

        /// <summary>
        /// Adds one file stored by a running Query/Retrieve move; the first file starts a new load.
        /// </summary>
        public void LoadFileOnMove(string file)
        {
            _FromQR = true;
            List<HistoryItem> items = new List<HistoryItem>();
            // MoveCounter 0 makes LoadFiles start a new load; with MoveCounter 3 the file joins
            // the current one. This runs on the caller's thread and does not call OnLoadEnded.
            List<Study> studies = fColl.LoadFiles(MoveCounter == 0, new string[] { file }, ref items);
            MoveCounter++;
            MarkStudies(studies);
        }

        /// <summary>
        /// Can be called from the loader thread, because all of its work goes through DoUiStuff.
        /// The close button is shown only while some study is open.
        /// </summary>
        public void OnLoadEnded()
        {
            DoUiStuff(() =>
            {
                serView.OnLoadEnd();
                SetThumbnailPanesLayout();
                ResetToolsByImageMode();
                btnCloseStudy.Visible = patView.GetOpenStudies().Length > 0;
            });
        }

        public void RedrawImage()
        {
            _CurrentImageView.RedrawImage();
        }

        /// <summary>
        /// Also marshals through DoUiStuff. The busy picture is shown whenever the buttons are
        /// disabled.
        /// </summary>
        public void SetOpenButtonsEnabledStatus(bool enabled)
        {
            DoUiStuff(() =>
            {
                tsOpenFiles.Enabled = enabled;
                tsOpenFolder.Enabled = enabled;
                tsOpenHistory.Enabled = enabled;
                pbDoing.Visible = !enabled;
            });
        }

        /// <summary>
        /// Hides the patient and series panes and puts the close label on top, then notifies the
        /// host through OnFullScreenOn when it is set.
        /// </summary>
        public void GoFullScreen()
        {
            _isFullScreenActive = true;
            pnlPatients.Visible = false;
            pnlSeries.Visible = false;
            lblCloseFullScreen.Visible = true;
            lblCloseFullScreen.BringToFront();
            OnFullScreenOn?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Reverses GoFullScreen and notifies the host through OnFullScreenOff when it is set.
        /// </summary>
        public void CloseFullScreen()
        {
            _isFullScreenActive = false;
            pnlPatients.Visible = true;
            pnlSeries.Visible = true;
            lblCloseFullScreen.Visible = false;
            OnFullScreenOff?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Offers to save each open study with measurements or tag edits. Returns "None" when
        /// there was nothing to save, "Cancel" when the user cancelled, else the last save result.
        /// </summary>
        public string HasUnsavedMeasurements()
        {
            // Each study is refreshed first, so the measurement count checked next is current.
            // With two changed studies, saving the first and cancelling the second returns
            // "Cancel", and the first save stands.
            string res = "None";
            foreach (Study st in patView.GetOpenStudies())
            {
                RefreshMeasurements(st);
                if (st.Measurements.Count > 0 || fColl.IsStudyEdited(st))
                {
                    res = SaveStudy(st);
                    if (res == "Cancel") return res;
                }
            }
            return res;
        }

        /// <summary>
        /// Each splitter goes to half its container, but not below Panel1MinSize: a height of 300
        /// gives 150, while a height of 30 with Panel1MinSize 25 gives 25.
        /// </summary>
        public void SetSplittersToMiddle()
        {
            spFirstLevel.SplitterDistance = Math.Max(spFirstLevel.Panel1MinSize, spFirstLevel.Height / 2);
            spSecondLevel1.SplitterDistance = Math.Max(spSecondLevel1.Panel1MinSize, spSecondLevel1.Width / 2);
            spSecondLevel2.SplitterDistance = Math.Max(spSecondLevel2.Panel1MinSize, spSecondLevel2.Width / 2);
        }
        #endregion

        #region Loading
        /// <summary>
        /// Thread entry: loads the files (an array of paths), records them in the history and ends
        /// the load on the UI thread.
        /// </summary>
        private void LoadFilesToView(object paths)
        {
            // paths is the array passed to Thread.Start by LoadFromDragDrop.
            string[] files = paths as string[];
            List<HistoryItem> items = new List<HistoryItem>();
            if (_HistoryHandler != null && files.Length > 0)
            {
                // SetId is assigned before LoadFiles runs. The set's path is the local archive
                // path for archive loads, otherwise the folder of the first file.
                fColl.SetId = _HistoryHandler.AddSet(new HistorySet(0, files.Length == 1 ? HistoryActionType.File : HistoryActionType.Files, DateTime.Now,
                    _FromLocalArchive ? _LocalArchivePath : Path.GetDirectoryName(files[0])));
            }
            // LoadFiles reads the first path: a history set that loaded nothing holds none.
            List<Study> studies = files.Length > 0 ? fColl.LoadFiles(true, files, ref items) : null;
            MarkStudies(studies);
            if (_HistoryHandler != null) _HistoryHandler.AddItems(items);
            // Order: the views are laid out and the buttons come back before any "nothing loaded"
            // message is shown.
            OnLoadEnded();
            SetOpenButtonsEnabledStatus(true);
            ShowIfNothingLoaded(studies);
        }

        /// <summary>
        /// Thread entry: loads a folder (a path) with its DICOMDIR, if any.
        /// </summary>
        private void LoadFolderToView(object folder)
        {
            // Unlike LoadFilesToView, this adds a history set whenever a history handler exists,
            // even if the folder loads nothing.
            string path = folder as string;
            List<HistoryItem> items = new List<HistoryItem>();
            if (_HistoryHandler != null)
            {
                fColl.SetId = _HistoryHandler.AddSet(new HistorySet(0, HistoryActionType.Folder, DateTime.Now, path));
            }
            List<Study> studies = fColl.LoadDirectory(true, path, true, ref items);
            MarkStudies(studies);
            if (_HistoryHandler != null) _HistoryHandler.AddItems(items);
            OnLoadEnded();
            SetOpenButtonsEnabledStatus(true);
            ShowIfNothingLoaded(studies);
        }

        /// <summary>
        /// A load that found nothing to show (LoadDirectory answers null then) ends with the
        /// viewer's message for files it cannot view.
        /// </summary>
        private void ShowIfNothingLoaded(List<Study> studies)
        {
            // Both null and an empty list show the message. Because it goes through DoUiStuff, the
            // loader thread waits inside Invoke until the dialog closes.
            if (studies == null || studies.Count == 0)
                DoUiStuff(() => new MessageForm("Check that you are trying to view valid DICOM file\r\nand you have permissions to open a file", MessageType.Error, MessageButtons.OK, "").ShowDialog(this));
        }

        /// <summary>
        /// Records where the loaded studies came from, for saving and sending them later.
        /// </summary>
        private void MarkStudies(List<Study> studies)
        {
            if (studies == null) return;
            foreach (Study st in studies)
            {
                // The local archive flag takes precedence over Query/Retrieve: with both flags
                // set, the study is marked LocalArchive.
                st.StudySource = _FromLocalArchive ? StudySources.LocalArchive : (_FromQR ? StudySources.QueryRetrive : StudySources.FileSystem);
                st.IsLocalArchivePath = _FromLocalArchive;
                // A null server leaves any SourceServer already on the study unchanged.
                if (_servInfo != null) st.SourceServer = _servInfo;
                if (st.isPlaceHolder) WasNonDicomAttached = true;
            }
        }
        #endregion

        #region Views
        /// <summary>
        /// Called by patView when a study is chosen; it shows the study's series, redoes the layout
        /// and shows the close button.
        /// </summary>
        private void DisplayStudySeries(Study st, string pPathToLogs, bool ReloadAll)
        {
            serView.DisplayParentObject(st, pPathToLogs, ReloadAll);
            SetThumbnailPanesLayout();
            btnCloseStudy.Visible = true;
        }

        private void DisplaySeriesChildren(IThumbnail DICOMObj, bool FirstInSet, string pPathToLogs, bool ReloadAll)
        {
            // The object is cast with as, so a thumbnail that is not an IGenericDICOMCollection
            // reaches DisplayParentObject as null.
            childrenThumbView.DisplayParentObject(DICOMObj as IGenericDICOMCollection, pPathToLogs, ReloadAll);
            SetThumbnailPanesLayout();
        }

        private void DisplayObjectImages(IThumbnail DICOMObj, bool FirstInSet, string pPathToLogs, bool ReloadAll)
        {
            // The tools are reset after the object is shown, so that their enabled state follows
            // the new image.
            _CurrentImageView.ShowObject(DICOMObj);
            ResetToolsByImageMode();
            if (_CurrentImageView.ImageManipulator.IsECG) UpdateImageByConfigHandler?.Invoke();
            tmrSelectStudy.Start();
        }

        private void RefreshMainContainer(bool SetAlways)
        {
            // Goes through DoUiStuff, because a view can call it from the loader thread.
            DoUiStuff(SetThumbnailPanesLayout);
        }

        private void ScrollImageThumbnail(bool NextImage)
        {
            if (NextImage) childrenThumbView.NextObject();
            else childrenThumbView.PreviousObject();
        }

        private void RefreshEdited()
        {
            serView.RefreshEdited();
            childrenThumbView.RefreshEdited();
        }

        /// <summary>
        /// Always uses imgView's tools handler, whichever pane is current.
        /// </summary>
        private void RefreshMeasurements(Study st)
        {
            imgView.ToolsHandler.RefreshStudyMeasurements(st);
        }

        private void ResetAllToolsBackgrounds()
        {
            // Only the top-level strip items are cleared; items inside the drop-down menus keep
            // their colours.
            foreach (ToolStripItem item in tsMain.Items)
            {
                item.BackColor = Color.Transparent;
            }
            _SelectedImageAction = ImageActions.None;
        }

        /// <summary>
        /// Gives each measurement button the id of the analysis function that suits the current
        /// image (-1 when none does) and enables it by that; presets, series layout and cine need an
        /// image.
        /// </summary>
        private void ResetToolsByImageMode()
        {
            tsContrastPresets.Enabled = tsSeriesLayout.Enabled = tsCine.Enabled = _CurrentImageView.ImageManipulator.HasImage;
            List<AnalysisFunction> available = _CurrentImageView.ImageManipulator.ImageInfo != null
                ? _CurrentImageView.ToolsHandler.GetAvailableFunctions() : new List<AnalysisFunction>();
            // Returns the ID of the available function whose tool matches, or -1. With no distance
            // function, both tsDistance and tsDistanceTool get -1 and are disabled below.
            Func<MeasurementTools, int> afId = tool =>
            {
                AnalysisFunction af = available.Find(f => f.Measurement_Tool.ID == tool);
                return af != null ? af.ID : -1;
            };
            tsDistance.Tag = tsDistanceTool.Tag = afId(MeasurementTools.Distance);
            tsAngle.Tag = tsAngleTool.Tag = afId(MeasurementTools.Angle);
            tsDensity.Tag = tsOpticalDensityTool.Tag = afId(MeasurementTools.Density);
            tsText.Tag = tsComment.Tag = afId(MeasurementTools.Text);
            tsEllipse.Tag = afId(MeasurementTools.Ellipse);
            tsCircle.Tag = afId(MeasurementTools.Circle);
            tsPolyline.Tag = afId(MeasurementTools.LinearSpline);
            tsInterpolated.Tag = afId(MeasurementTools.CurvedSpline);
            foreach (ToolStripItem item in new ToolStripItem[] { tsDistance, tsAngle, tsDensity, tsText, tsEllipse, tsCircle, tsPolyline, tsInterpolated,
                tsDistanceTool, tsAngleTool, tsOpticalDensityTool, tsComment })
            {
                // The cast to int relies on every listed item having received an int tag above.
                item.Enabled = (int)item.Tag != -1;
            }
        }
        #endregion

        #region Designer handlers
        /// <summary>
        /// Closes the current study, after offering to save its measurements and tag edits.
        /// </summary>
        private void btnCloseStudy_Click(object sender, EventArgs e)
        {
            // The study comes from the current pane's image; with no image loaded nothing is
            // closed.
            Study st = _CurrentImageView.ImageManipulator.ImageInfo?.ParentInfo.GetMyInfo().StudyInfo;
            if (st == null) return;
            RefreshMeasurements(st);
            // Only "Cancel" from the save dialog keeps the study open; any other result goes on to
            // close it.
            if ((st.Measurements.Count > 0 || fColl.IsStudyEdited(st)) && SaveStudy(st) == "Cancel") return;
            // Measurements leave memory before the study leaves fColl and patView. After that, all
            // four panes and both thumbnail views are emptied.
            imgView.ToolsHandler.RemoveMeasurementsFromMemory(st);
            fColl.RemoveStudy(st.StudyInstanceUID);
            patView.RemoveStudy(st);
            foreach (ImageView iv in new ImageView[] { imgView, imgViewAdd1, imgViewAdd2, imgViewAdd3 }) iv.ClearImage();
            serView.ShowStudySeries(null);
            childrenThumbView.ShowSeriesThumbnails(null, false, "", "", null);
            btnCloseStudy.Visible = patView.GetOpenStudies().Length > 0;
        }

        /// <summary>
        /// Shows the save choices of StudySaveControl for the study and runs the chosen one.
        /// </summary>
        private string SaveStudy(Study st)
        {
            // The control is built before the dialog so the dialog can size itself to it.
            StudySaveControl ctrl = new StudySaveControl(st, _UseLocalArchive, _Servers, _DefaultServerIndex, _LocalAE, _TimeOut, dImportFileHandler, false,
                _LocalArchivePath, _DicomSecurity, _UseUnicode, TagEditRecordCollection.TagEditTable);
            using (Form f = new Form())
            {
                Button btnOK = new Button() { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                Button btnCancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
                ctrl.Dock = DockStyle.Fill;
                f.Text = "Save study";
                // The client height is the control's height plus two button heights, because both
                // buttons dock at the bottom.
                f.ClientSize = new Size(ctrl.Width, ctrl.Height + 2 * btnOK.Height);
                f.Controls.Add(ctrl);
                f.Controls.Add(btnOK);
                f.Controls.Add(btnCancel);
                f.AcceptButton = btnOK;
                f.CancelButton = btnCancel;
                // Closing the dialog any way other than OK returns "Cancel" without running an
                // action.
                if (f.ShowDialog(this) != DialogResult.OK) return "Cancel";
            }
            string res = ctrl.ExecuteSelectedAction(false);
            // A failed save or send is told, as the control's ErrorMessage reports it.
            if (!ctrl.Succeed) new MessageForm(ctrl.ErrorMessage, MessageType.Error, MessageButtons.OK, Path.Combine(GlobalObjects.PathToLogs, "LastSend.log")).ShowDialog();
            return res;
        }

        private void lblPatients_Click(object sender, EventArgs e)
        {
            // Toggles on patView's current visibility. When collapsed, the pane shrinks to the
            // label height plus padding and shows GetCurrentPatient's text.
            bool expand = patView.Visible == false;
            patView.Visible = expand;
            lblCurrentPatient.Visible = !expand;
            lblCurrentPatient.Text = patView.GetCurrentPatient();
            pnlPatients.Height = expand ? PatientsHeight : lblCurrentPatient.Height + pnlPatients.Padding.Vertical;
            lblPatients.ImageIndex = expand ? 0 : 2;
        }

        private void lblSeries_Click(object sender, EventArgs e)
        {
            _SeriesExpanded = !_SeriesExpanded;
            serView.Visible = _SeriesExpanded;
            // The collapsed width is the arrow image width plus 24 pixels: 16-pixel images give
            // 40.
            pnlSeries.Width = _SeriesExpanded ? CurrentSerWidth : lblSeries.ImageList.ImageSize.Width + 24;
            lblSeries.ImageIndex = _SeriesExpanded ? 0 : 1;
        }

        private void lblSequences_Click(object sender, EventArgs e)
        {
            _SequencesExpanded = !_SequencesExpanded;
            childrenThumbView.Visible = _SequencesExpanded;
            // The collapsed height is the arrow image height plus 8 pixels: 16-pixel images give
            // 24.
            pnlSequences.Height = _SequencesExpanded ? CurrentSeqHeight : lblSequences.ImageList.ImageSize.Height + 8;
            lblSequences.ImageIndex = _SequencesExpanded ? 1 : 3;
        }
        #endregion

        /// <summary>
        /// DoubleBuffered is a protected property of Control, so reflection is the only way to set
        /// it from here. The lookup finds it on Control, so Label and PictureBox targets work too.
        /// </summary>
        public static void SetDoubleBurrefingOnControl(object Pnl)
        {
            typeof(Panel).InvokeMember("DoubleBuffered", 
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty,
                        null, Pnl, new object[] { true });
        }
    }
}
