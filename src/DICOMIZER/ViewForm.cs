/*
 * Hosts a viewer control inside a parent StartForm wizard step and connects the two. When shown,
 * it hands callbacks to the container, then takes one of two paths. One path starts a DICOM move
 * on a background task: progress arrives through UpdateTrafficStatus, each stored file arrives
 * through LoadFileOnMove, and OnMoveEnded is called at the end. The other path loads the file
 * paths given to the constructor. CancelQuery, Back and OnMoveEnded share the move through
 * DICOMCommon.GlobalObjects._dicomMove and _moveTask. Full screen works by moving viewCont onto a
 * borderless modal form and back, and shortcuts handled in KeyDown have their KeyPress suppressed
 * through a shared flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DICOMViewerDAL;
using System.IO;

namespace DICOMIZER
{
    public partial class ViewForm : Form, IWizardForm
    {
        /// <summary>
        /// Describes where the initial files came from and is passed to the container on load.
        /// LoadDICOMFile resets both flags to false after a successful load, so later loads count
        /// as plain local files.
        /// </summary>
        private bool _FromLocalArchive;
        private bool _FromQR;
        /// <summary>
        /// When null, Back closes this form instead of clearing the parent's container, and
        /// captions, menu colours and export are skipped.
        /// </summary>
        private StartForm _parForm = null;
        /// <summary>
        /// Supplies the move target (AE, host, port, TLS, retrieve method) for RunMove and is
        /// passed to the container on load. LoadDICOMFile sets it to null after a successful load.
        /// </summary>
        DICOMCommon.ServerInfo _servInfo;
        /// <summary>
        /// Shown reads the first element to decide whether there is anything to load.
        /// </summary>
        string[] _FileNames = null;
        /// <summary>
        /// Created by OnFullScreenOn and closed and disposed by OnFullScreenOff, so it is valid
        /// only while full screen is active.
        /// </summary>
        private Form frmFullScreen;
        public bool WasNonDicomAttached
        {
            get { return viewCont.WasNonDicomAttached; }
        }
        /// <summary>
        /// Write-only forwarder, so the attach-to-study callback lives only in the container.
        /// </summary>
        private DICOMViewControlLibrary.dHandleAttachToStudy HandleAttachToStudy { set { viewCont.HandleAttachToStudy = value; } }
        private bool fullScreenActive { get { return viewCont._isFullScreenActive; } }
        /// <summary>
        /// Rebuilds the local archive index after a successful move and performs imports requested
        /// by the container.
        /// </summary>
        private DAL _DataLayer = new DAL();
        /// <summary>
        /// Together with the next two fields, this holds viewCont's geometry from just before full
        /// screen, so OnFullScreenOff can put it back in its designer position.
        /// </summary>
        private System.Drawing.Point old_viewCont_location;
        private System.Drawing.Size old_viewCont_size;
        private AnchorStyles old_viewCont_anch;
        /// <summary>
        /// Set by KeyDown when it consumed a shortcut, so the KeyPress that follows for the same
        /// key is marked handled and then cleared.
        /// </summary>
        private bool _keyEventHandledFlag = false;

        public ViewForm(StartForm parForm, string[] FNames, bool FromLocalArchive, bool FromQR, DICOMCommon.ServerInfo servInfo, DICOMViewControlLibrary.dHandleAttachToStudy handleAttachToStudy = null, bool AllowSend = false)
        {
            // These paint styles are set before InitializeComponent, so they are in effect before
            // any child control is created.
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            InitializeComponent();
            _parForm = parForm;
            _FileNames = FNames;
            _FromLocalArchive = FromLocalArchive;
            _FromQR = FromQR;
            _servInfo = servInfo;
            HandleAttachToStudy = handleAttachToStudy;
            // Lets the container switch the parent's Next button modes through
            // SetParFormNextButton.
            viewCont.setParFormNextButton = new dSetParFormNextButton(SetParFormNextButton);
        }

        /// <summary>
        /// Passed to DicomMove as its store callback in Shown, so each file is handed to the
        /// container as it is stored during a retrieve.
        /// </summary>
        public void LoadFileOnMove(string storedFileName)
        {
            viewCont.LoadFileOnMove(storedFileName);
        }

        /// <summary>
        /// Asks for confirmation only while a move task exists. Answering No leaves the move
        /// running.
        /// </summary>
        public void CancelQuery()
        { 
            if (DICOMCommon.GlobalObjects._moveTask != null)
            {
                MessageForm dlg = new MessageForm("Cancel move?", MessageType.Warning, MessageButtons.YesNo, "",false,"");
                dlg.ShowDialog(this);
                if (dlg.SelectedMessageAction == MessageAction.Yes)
                {
                    DICOMCommon.GlobalObjects._dicomMove.Cancel();
                    // Reads the global again because RunMove may finish in the meantime and
                    // OnMoveEnded then sets it to null.
                    if(DICOMCommon.GlobalObjects._moveTask != null)
                    DICOMCommon.GlobalObjects._moveTask.Abort(1000);
                    // An empty folder skips both the archive rebuild and the error end form, so
                    // this call only resets the UI.
                    OnMoveEnded("");
                }
            }
        }

        /// <summary>
        /// Runs on the background task started in Shown, so every UI change goes through DoUiStuff.
        /// OnMoveEnded is called only after move.Run returns.
        /// </summary>
        private void RunMove(DICOMCommon.DicomMove move)
        {
            DoUiStuff(new Action(() =>
            {
                queryProgressBar.Visible = true;
                queryProgressBar.Maximum = 50;
                queryProgressBar.Value = 10;
                // Marquee style shows activity until the first pending status switches the bar to
                // Continuous with real counts.
                queryProgressBar.Style = ProgressBarStyle.Marquee;
            }));


            // Uses external-application mode when no listener is configured, or when one is
            // configured but the parent reports it is not "STARTED".
            bool extappmode = !DICOMCommon.GlobalObjects.UseListener;
            if (DICOMCommon.GlobalObjects.UseListener && _parForm.ListenerStatus != "STARTED") extappmode = true;
            // Marks the move as running and disables the open buttons. The success path of
            // OnMoveEnded re-enables the buttons.
            viewCont.MoveStarted = true;
            viewCont.SetOpenButtonsEnabledStatus(false);
            move.Run(
                Program.config.GetIntegerValue("StorageTimeout"),
                Program.config.GetStringValue("LocalAEEdit"),
                _servInfo.TargetAE,
                _servInfo.TargetHostName,
                _servInfo.TargetPort,
                Program.config.GetUshortValue("StorageLocalPort"),
                 DICOMCommon.GlobalObjects.PathToLogs, extappmode,
                 _servInfo.UseTLS, Program._DicomSecurity, _servInfo.RetrieveMethod);

            OnMoveEnded(move.DestinationFolder);
        }

        /// <summary>
        /// Runs the action on the UI thread, synchronously through Invoke when called from another
        /// thread. Any exception, including one from Invoke on a form whose handle is gone, is
        /// discarded, so callers never see a failure.
        /// </summary>
        private void DoUiStuff(Action a)
        {
            try
            {
                if (this.InvokeRequired)
                    this.Invoke(new MethodInvoker(a));
                else
                    a();
            }
            catch (Exception)
            {  }
        }

        /// <summary>
        /// Called by DicomMove with C-MOVE response counts. Statuses of 0xFF00 and above are the
        /// DICOM pending codes, and other statuses leave the bar untouched.
        /// </summary>
        private void UpdateTrafficStatus(ushort status, ushort remaining, ushort completed, ushort failed, ushort warning, string ErrorMess)
        {

            if (status >= 0xFF00)
            {
                DoUiStuff(new Action(() =>
                {
                    queryProgressBar.Style = ProgressBarStyle.Continuous;

                    // The total is taken from the counts only while Maximum is still 0. The ushort
                    // sum is computed as int, so it cannot overflow.
                    if (queryProgressBar.Maximum == 0)
                    {
                        queryProgressBar.Maximum = remaining + completed + failed + warning;
                    }

                    // For example, completed 3, failed 1 and warning 0 give Value 4 when Maximum
                    // is 50. A value above Maximum is skipped rather than clamped.
                    int val = completed + failed + warning;

                    if (val <= queryProgressBar.Maximum)
                    {
                        queryProgressBar.Value = val;
                    }
                }));
            }
        }

        /// <summary>
        /// Resets the UI after a move ends or is cancelled, always on the UI thread, and finally
        /// sets the global task to null so CancelQuery and Back treat the move as finished.
        /// </summary>
        private void OnMoveEnded(string DestFldr)
        {
            DoUiStuff(new Action(() =>
            {
                viewCont.MoveStarted = false;
                queryProgressBar.Style = ProgressBarStyle.Continuous;
                queryProgressBar.Visible = false;
                // An empty error message means success.
                if (DICOMCommon.GlobalObjects._dicomMove.ErrMessage == "")
                {
                    if (DestFldr != "")
                    {
                        // The key is checked first, so a config without "UseLocalArchive" skips
                        // the rebuild.
                        if (Program.config.IsKeyExists("UseLocalArchive"))
                        {
                            if (Program.config.GetBooleanValue("UseLocalArchive"))
                            {
                                List<string> studiesFolders = new List<string>();
                                // The study folder is the local archive path joined with the moved
                                // study's StudyUID, for example <archive>/<StudyUID>. Only that
                                // folder is re-indexed.
                                studiesFolders.Add(Path.Combine(Program.GetLocalArchivePath(), DICOMCommon.GlobalObjects.MoveQuery.StudyUID));
                                _DataLayer.RebuildFromFiles(null, studiesFolders, true);
                            }
                        }
                    }
                    // Tells the container that loading finished and re-enables the open buttons
                    // that RunMove disabled.
                    viewCont.OnLoadEnded();
                    viewCont.SetOpenButtonsEnabledStatus(true);
                }
                else
                {
                    if (DestFldr != "")
                    {
                        if (_parForm != null)
                        {
                            // On failure the parent opens its end form for the study folder under
                            // the destination, with the error text and the LastMove.log path.
                            string studyFld = Path.Combine(DestFldr, DICOMCommon.GlobalObjects.MoveQuery.StudyUID);
                            _parForm.OpenEndForm(studyFld, false, true, DICOMCommon.GlobalObjects._dicomMove.ErrMessage, Path.Combine(DICOMCommon.GlobalObjects.PathToLogs, "LastMove.log"), "", null);
                        }
                    }
                }
                DICOMCommon.GlobalObjects._moveTask = null;
            }));
        }

        /// <summary>
        /// Unlike CancelQuery, cancels any running move without asking before it leaves the viewer.
        /// </summary>
        public void Back()
        {
            if (DICOMCommon.GlobalObjects._moveTask != null)
            {
                DICOMCommon.GlobalObjects._dicomMove.Cancel();
                if (DICOMCommon.GlobalObjects._moveTask != null)
                    DICOMCommon.GlobalObjects._moveTask.Abort(1000);
                OnMoveEnded("");
            }
            if (_parForm != null)
            {
                _parForm.ClearContainer(false);
            }
            else
            {
                Close();
            }
        }

        public void Next()
        {
            ShowConvertMenu();
        }

        private void ShowConvertMenu()
        {
            _parForm.ShowConvertMenu();
        }

        /// <summary>
        /// The viewer step never offers Cancel, so ShowCancel is always reset to false.
        /// </summary>
        public string GetMainCaption(ref bool ShowCancel)
        {
            ShowCancel = false;
            return "MODALIZER+ | DICOM Viewer";
        }

        public string HasUnsavedMeasurements()
        {
            return viewCont.HasUnsavedMeasurements();
        }

        /// <summary>
        /// Also installed as the container's UpdateImageByConfigHandler. The server list is
        /// refreshed every time, but the ECG settings apply only when the current image is an ECG.
        /// </summary>
        public void SetBySettings()
        {
            SetServers();
            if (!viewCont.IsECGImage())
                return;

            // Each SetPropertyInImage returning true marks a change, so several changed ECG keys
            // produce a single RedrawImage at the end.
            bool needRedraw = false;
            if (Program.config.IsKeyExists("ECGLeadFormat"))
            {
                if (viewCont.SetPropertyInImage("LeadType", Program.config.GetStringValue("ECGLeadFormat")))
                    needRedraw = true;
            }
            if (Program.config.IsKeyExists("ECGGain"))
            {
                if (viewCont.SetPropertyInImage("Gain", Program.config.GetStringValue("ECGGain")))
                    needRedraw = true;
            }
            if (Program.config.IsKeyExists("ECGGridType"))
            {
                if (viewCont.SetPropertyInImage("GridType", Program.config.GetStringValue("ECGGridType")))
                    needRedraw = true;
            }
            if (Program.config.IsKeyExists("ECGColorSet"))
            {
                if (viewCont.SetPropertyInImage("Colors", Program.config.GetStringValue("ECGColorSet")))
                    needRedraw = true;
            }
            if (Program.config.IsKeyExists("ECGUseAntiAliasing"))
            {
                if (viewCont.SetPropertyInImage("AntiAliasing", Program.config.GetStringValue("ECGUseAntiAliasing")))
                    needRedraw = true;
            }

            if (needRedraw) viewCont.RedrawImage();
        }

        /// <summary>
        /// Installed as the container's ExportStudyHandler and does nothing when there is no parent
        /// form.
        /// </summary>
        private void ExportStudy(string StudyFolder)
        {
            if (_parForm != null)
            {
                _parForm.OpenExport(StudyFolder);
            }
        }

        /// <summary>
        /// Returns false on any exception from loading, which Shown reports in a message box. On
        /// success the form switches to plain local mode and resets the parent caption.
        /// </summary>
        private bool LoadDICOMFile(string[] FilePaths)
        {
            try
            {
                viewCont.LoadFromDragDrop(FilePaths, _FromLocalArchive, _FromQR, _servInfo);
                _FileNames = FilePaths;
                _FromLocalArchive = false;
                _FromQR = false;
                _servInfo = null;
                if (_parForm != null)
                {
                    _parForm.SetStartFormCaption("DICOM Viewer");
                }
                return true;
            }
            catch (Exception)
            { }
            return false;
        }

        /// <summary>
        /// Installed as UpdatePatientInfoHandler. The patient text is appended after "DICOM Viewer
        /// " in the parent's caption.
        /// </summary>
        private void UpdatePatientInfoInCaption(string PatInfo)
        {
            if (_parForm != null)
            {
                _parForm.SetStartFormCaption("DICOM Viewer " + PatInfo);
            }
        }

        /// <summary>
        /// Stores each group's visibility in Settings.Default, where LoadViewerButtonsState reads
        /// it back at the next Shown. ButtonsGroup.All is not stored.
        /// </summary>
        private void OnGroupVisibilityChanged(DICOMViewControlLibrary.ButtonsGroup gr, bool IsVisible)
        {
            switch (gr)
            {
                case DICOMViewControlLibrary.ButtonsGroup.All: break;
                case DICOMViewControlLibrary.ButtonsGroup.Open:
                    MODALIZERPlus.Properties.Settings.Default.OpenButtonsVisible = IsVisible;
                    break;
                case DICOMViewControlLibrary.ButtonsGroup.Image:
                    MODALIZERPlus.Properties.Settings.Default.ImageButtonsVisible = IsVisible;
                    break;
                case DICOMViewControlLibrary.ButtonsGroup.Zoom:
                    MODALIZERPlus.Properties.Settings.Default.ZoomButtonsVisible = IsVisible;
                    break;
                case DICOMViewControlLibrary.ButtonsGroup.Tools:
                    MODALIZERPlus.Properties.Settings.Default.ToolsButtonsVisible = IsVisible;
                    break;
                case DICOMViewControlLibrary.ButtonsGroup.Navigation:
                    MODALIZERPlus.Properties.Settings.Default.NavigationButtonsVisible = IsVisible;
                    break;
            }
        }

        /// <summary>
        /// The stored loop mode is passed back to the container by SetServers.
        /// </summary>
        private void UpdateLoopModeHandlerInSettings(int LoopMode)
        {
            MODALIZERPlus.Properties.Settings.Default.LoopMode = LoopMode;
        }

        /// <summary>
        /// Pushes AE title, remote servers, loop mode, timeout, log path, history, archive and
        /// security settings into the container. Shown calls it, and so does every SetBySettings.
        /// </summary>
        private void SetServers()
        {
            int DefaultServerIndex;
            List<DICOMCommon.ServerInfo> remoteServers = Program.config.LoadRemoteServers(out DefaultServerIndex);
            string localArch = Program.GetLocalArchivePath();
            string useLocalArch = Program.config.GetStringValue("UseLocalArchive");
            // Defaults to true when the value is empty. Otherwise only a trimmed, case-insensitive
            // "true" enables it, so " TRUE " gives true and "yes" gives false.
            bool UseLocalArchive = true;
            if (useLocalArch != "")
            {
                UseLocalArchive = useLocalArch.ToLower().Trim() == "true";
            }

            viewCont.SetParametersFromSettings(Program.config.GetStringValue("LocalAEEdit"),
                                                remoteServers, DefaultServerIndex,
                                                MODALIZERPlus.Properties.Settings.Default.LoopMode,
                                                Program.config.GetIntegerValue("StorageTimeout"),
                                                DICOMCommon.GlobalObjects.PathToLogs, Program._HistoryHandler,
                                                UseLocalArchive, localArch, Program.config.GetBooleanValue("UseUnicode"), Program._DicomSecurity);
        }

        /// <summary>
        /// Installed as dImportFileHandler and forwards to the data layer with the last argument
        /// fixed to true.
        /// </summary>
        private int ImportFilesToLocalArchive(string[] files, bool DeleteSource, DICOMCommon.RebuildUpdatingHook updateGui, bool RebuildLAOnly = false)
        {
            return _DataLayer.ImportFiles(files, DeleteSource, updateGui, RebuildLAOnly, true);
        }

        /// <summary>
        /// Installed as GetServerInfoHandler. Host and port always come from the arguments. TLS,
        /// certificate and method settings come from the config entry matching the AE title. When
        /// no entry matches, TLS is off, the current-user store is used and both methods are 0.
        /// </summary>
        private DICOMCommon.ServerInfo GetServerInfo(string AETitle, string Host, ushort Port)
        {
            MODALIZERPlus.RemoteApplicationElement rae = Program.config.FindApplicationByAETitle(AETitle);
            if (rae != null)
                return new DICOMCommon.ServerInfo(AETitle, Host, Port, "",
                                                rae.UseTLS, rae.ClientCertificate, rae.VerifyCertificate, rae.RemoteCertificate, (rzdcxLib.DCXSEC_CERT_STORE)rae.CertificatesStore, rae.RetrieveMethod, rae.VerificationMethod);
            else
                return new DICOMCommon.ServerInfo(AETitle, Host, Port, "",
                                                false, "", false, "", rzdcxLib.DCXSEC_CERT_STORE.DCXSEC_CERT_STORE_CURRENT_USER, 0, 0);
        }

        private void SetDoubleBuff()
        {
            StartForm.SetDoubleBurrefingOnControl(this.pbCaption);
            StartForm.SetDoubleBurrefingOnControl(this.lblScreenTitle);
            StartForm.SetDoubleBurrefingOnControl(this.lblTitle);
            StartForm.SetDoubleBurrefingOnControl(this.pnlLine);
            StartForm.SetDoubleBurrefingOnControl(this.viewCont);
        }

        /// <summary>
        /// The callbacks are installed before any load starts, so updates made during loading or a
        /// move already reach this form.
        /// </summary>
        private void ViewForm_Shown(object sender, EventArgs e)
        {
            SetDoubleBuff();

            if (_parForm != null)
            {
                _parForm.SetMenuBackColor(true, false);
            }

            SetServers();

            viewCont.UpdatePatientInfoHandler = new  DICOMViewControlLibrary.UpdatePatientInfo (UpdatePatientInfoInCaption);
            viewCont.UpdateLoopModeHandler = new DICOMViewControlLibrary.UpdateLoopMode(UpdateLoopModeHandlerInSettings);
            viewCont.OnGroupVisibilityChangedHandler = OnGroupVisibilityChanged;
            viewCont.UpdateImageByConfigHandler = SetBySettings;
            viewCont.ExportStudyHandler = ExportStudy;
            viewCont.dImportFileHandler = ImportFilesToLocalArchive;
            viewCont.GetServerInfoHandler = GetServerInfo;
            viewCont.OnFullScreenOn = OnFullScreenOn;
            viewCont.OnFullScreenOff = OnFullScreenOff;

            // Takes the retrieve path only when the form was opened from query/retrieve and a move
            // query is set globally. Otherwise it loads _FileNames.
            if (_FromQR && DICOMCommon.GlobalObjects.MoveQuery != null)
            {
                try
                {
                    // Focus failures are ignored because they must not stop the move from
                    // starting.
                    viewCont.MoveCounter = 0;
                    Activate();
                    Focus();
                }
                catch (Exception)
                {}
                // Stores the move globally so CancelQuery, Back and OnMoveEnded can reach it from
                // other call paths.
                DICOMCommon.GlobalObjects._dicomMove = new DICOMCommon.DicomMove(new DICOMCommon.DicomMove.MoveProgress(UpdateTrafficStatus),
                                                                                 new DICOMCommon.DicomMove.StoreProgress(LoadFileOnMove),
                                                                                 DICOMCommon.GlobalObjects.MoveQuery,
                                                                                 DICOMCommon.GlobalObjects.MoveDestinationFolder,
                                                                                 Program.config.GetBooleanValue("UseUnicode"));
                // Shown returns without waiting. RunMove finishes on the task and reports back
                // through DoUiStuff.
                DICOMCommon.GlobalObjects._moveTask = DICOMCommon.Task.Factory.StartNew(() => RunMove(DICOMCommon.GlobalObjects._dicomMove));
            }
            else
            {
                // An empty first path means there is nothing to open, so neither a load nor an
                // error message happens.
                if(_FileNames[0] != string.Empty)
                if (!LoadDICOMFile(_FileNames))
                {
                    MessageForm dlg = new MessageForm("Check that you are trying to view valid DICOM file\r\nand you have permissions to open a file", MessageType.Error, MessageButtons.OK, "", false, "");
                    dlg.ShowDialog(this);
                }
                else
                {
                    try
                    {
                        Activate();
                        Focus();
                    }
                    catch (Exception)
                    {}
                }
            }

            // Runs on both paths after loading has been started, followed by restoring the saved
            // button-group visibility.
            viewCont.CreateMediaPlayer();
            viewCont.SetSplittersToMiddle();

            LoadViewerButtonsState();
        }

        /// <summary>
        /// Reverses OnFullScreenOn. Adding viewCont back to this form's Controls takes it off the
        /// full-screen form before that form is closed and disposed.
        /// </summary>
        private void OnFullScreenOff(object sender, EventArgs e)
        {
            frmFullScreen.SuspendLayout();
            SuspendLayout();

            // The saved size, location and anchor return the container to the place it had before
            // full screen.
            viewCont.Size = old_viewCont_size;
            viewCont.Location = old_viewCont_location;
            viewCont.Anchor = old_viewCont_anch;
            Controls.Add(viewCont);

            frmFullScreen.Close();
            frmFullScreen.Dispose();

            ResumeLayout();
            viewCont.ResumeLayout();
            // Re-enables the form that OnFullScreenOn disabled and returns focus to the viewer.
            Enabled = true;
            viewCont.Focus();
        }

        /// <summary>
        /// Disables this form and saves viewCont's geometry. It then moves viewCont onto a
        /// borderless maximized form filled edge to edge and shows that form modally, so this call
        /// blocks until full screen ends.
        /// </summary>
        private void OnFullScreenOn(object sender, EventArgs e)
        {
            Enabled = false;
            old_viewCont_location = viewCont.Location;
            old_viewCont_size = viewCont.Size;
            old_viewCont_anch = viewCont.Anchor;
            
            SuspendLayout();

            frmFullScreen = new Form()
            {
                FormBorderStyle = FormBorderStyle.None,
                WindowState = FormWindowState.Maximized,
                ShowIcon = false,
                ShowInTaskbar = false,
                KeyPreview = true
            };
            // Escape or F11 closes the full-screen window, and the key press is suppressed so it
            // goes no further. Other keys pass through.
            frmFullScreen.KeyDown += (s0, e0) =>
            {
                switch (e0.KeyCode)
                {
                    case Keys.Escape:
                    case Keys.F11:
                        (s0 as Form).Close();
                        e0.SuppressKeyPress = true;
                        break;
                    default:
                        e0.SuppressKeyPress = false;
                        break;
                }
            };
            // Calls CloseFullScreen when the container still reports full screen, so its state
            // ends however the window is closed.
            frmFullScreen.FormClosing += (s1, e1) =>
            {
                if(fullScreenActive) viewCont.CloseFullScreen();
            };

            // A control has one parent, so adding viewCont here takes it out of this form's
            // Controls.
            frmFullScreen.Controls.Add(viewCont);

            viewCont.Dock = DockStyle.Fill;

            ResumeLayout();
            viewCont.ResumeLayout();

            frmFullScreen.ShowDialog();
        }

        /// <summary>
        /// Hides each group saved as invisible. Groups saved as visible are left as they are, and
        /// errors reading settings are ignored.
        /// </summary>
        private void LoadViewerButtonsState()
        {
            try
            {
                if (!MODALIZERPlus.Properties.Settings.Default.OpenButtonsVisible)
                    viewCont.SetOneButtonGroupInvisible(DICOMViewControlLibrary.ButtonsGroup.Open);
                if (!MODALIZERPlus.Properties.Settings.Default.ImageButtonsVisible)
                    viewCont.SetOneButtonGroupInvisible(DICOMViewControlLibrary.ButtonsGroup.Image);
                if (!MODALIZERPlus.Properties.Settings.Default.ZoomButtonsVisible)
                    viewCont.SetOneButtonGroupInvisible(DICOMViewControlLibrary.ButtonsGroup.Zoom);
                if (!MODALIZERPlus.Properties.Settings.Default.ToolsButtonsVisible)
                    viewCont.SetOneButtonGroupInvisible(DICOMViewControlLibrary.ButtonsGroup.Tools);
                if (!MODALIZERPlus.Properties.Settings.Default.NavigationButtonsVisible)
                    viewCont.SetOneButtonGroupInvisible(DICOMViewControlLibrary.ButtonsGroup.Navigation);
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// Marking every key as an input key keeps arrows and Tab from being used for focus
        /// navigation, so KeyDown receives them.
        /// </summary>
        private void ViewForm_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            e.IsInputKey = true;
        }

        /// <summary>
        /// Clears the global DICOM structures, restores the parent's menu colour and hides the Next
        /// button with all its modes set.
        /// </summary>
        private void ViewForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            DICOMCommon.DICOMStructure.ClearStructures();
            if (_parForm != null)
            {
                _parForm.SetMenuBackColor(false, false);

                SetParFormNextButton(false, true, true, true);
            }
        }

        /// <summary>
        /// KeyPreview is set in the designer, so these shortcuts fire before child controls see the
        /// keys. F11 toggles full screen, Ctrl+O opens files and Ctrl+Shift+H opens history.
        /// </summary>
        private void ViewForm_KeyDown(object sender, KeyEventArgs e)
        {
            _keyEventHandledFlag = true;

            if (e.KeyCode == Keys.F11)
            {
                if(fullScreenActive)
                {
                    viewCont.CloseFullScreen();
                }
                else
                {
                    viewCont.GoFullScreen();
                }
            }
            else if (e.Control && e.KeyCode == Keys.O)
            {
                viewCont.OpenFilesDialog();
            }
            else if (e.Control && e.Shift && e.KeyCode == Keys.H)
            {
                viewCont.OpenHistoryDialog();
            }
            else _keyEventHandledFlag = false;
        }

        /// <summary>
        /// Swallows the character that follows a shortcut consumed in KeyDown, then resets the flag
        /// so the next key is treated normally.
        /// </summary>
        private void ViewForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_keyEventHandledFlag)
            {
                e.Handled = true;
                _keyEventHandledFlag = false;
            }
        }
        
        /// <summary>
        /// Combines the flags into one mode, so isConvert true, isEdit false and isMeasurements
        /// true give Convert | Measurements. The parent is updated through DoUiStuff, so this may
        /// be called from any thread.
        /// </summary>
        private void SetParFormNextButton(bool isVisible, bool isConvert, bool isEdit, bool isMeasurements)
        {
            StartForm.NextButtonMode mode = StartForm.NextButtonMode.None;
            if (isConvert) mode |= StartForm.NextButtonMode.Convert;
            if (isEdit) mode |= StartForm.NextButtonMode.Edit;
            if (isMeasurements) mode |= StartForm.NextButtonMode.Measurements;

            DoUiStuff(new Action(() => { _parForm.SetNextButtonVisibleState(mode, isVisible); }));
        }

        /// <summary>
        /// These three accessors expose the container's open studies, non-DICOM paths and their
        /// measurements to callers in the same assembly.
        /// </summary>
        internal Study[] GetOpenStudies()
        {
            return viewCont.GetOpenStudies();
        }
        
        internal string[] GetNonDICOMPaths()
        {
            return viewCont.GetNonDICOMPaths();
        }

        internal Dictionary<string, List<Measurement>> GetNonDICOMMeasurements()
        {
            return viewCont.GetNonDICOMMeasurements();
        }
    }
}
