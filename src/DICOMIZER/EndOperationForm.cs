/*
 * Shows the last wizard screen after an operation and runs the follow-up actions the user picks:
 * view the result, show the log, burn to disc, open the output folder, commit and delete, or send
 * to a storage server. Each action is an EndActionControl row whose button and combo-format
 * delegates are wired in the constructor. When the form is shown, EndOperationForm_Shown decides
 * which rows are visible from the error message, the DICOMDIR and retrieve flags, the
 * local-archive setting and the current procedure, and RebuildEndControls then stacks the visible
 * rows. Burning goes through BurnWorker and its background worker events. Sending runs RunSend on
 * a background task, and its per-file callbacks reach the UI thread through DoUiStuff.
 */
using System;
using System.Windows.Forms;
using IMAPI2.Interop;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using DICOMCommon;
using DataBurning;
using System.Linq;

namespace DICOMIZER {

    public partial class EndOperationForm : Form, IWizardForm {

        /// <summary>
        /// Reads the burn state kept by BurnWorker; Back and btnBurn_Click check the same flag.
        /// </summary>
        public bool IsBurning {
            get { return BurnWorker.IsBurning; }
        }

        #region Variables

        /// <summary>
        /// Parent form used for navigation. When it is null, Back closes this form and the other
        /// navigation steps are skipped.
        /// </summary>
        private StartForm _parForm = null;
        /// <summary>
        /// Output folder of the operation, or the marker "**Activated**", which switches every
        /// handler into post-activation mode.
        /// </summary>
        private string DirFolder;
        /// <summary>
        /// Used only on the local-archive paths, to update study status and to rebuild the index
        /// from files.
        /// </summary>
        private DAL _DataLayer = new DAL();
        /// <summary>
        /// Set when a send starts and cleared by RunSend when it ends.
        /// </summary>
        private Task _sendTask = null;
        /// <summary>
        /// Result of BurnWorker.IsBurningAvailable; it decides whether the burn row is shown for
        /// DICOMDIR output.
        /// </summary>
        private bool _BurnAvailable;
        private bool _IsDICOMDIR;
        private bool _IsRetrive;
        /// <summary>
        /// A non-empty value means the operation ended with an error. In activation mode it instead
        /// carries "FULL" to flag the full version.
        /// </summary>
        private string _ErrorMessage;
        /// <summary>
        /// Set in EndOperationForm_Shown in activation mode and passed to ReturnToActivateStart.
        /// </summary>
        private bool _IsFULLVersion;
        private string _PatientInfo;
        private string _LogName;
        /// <summary>
        /// True only when the "UseLocalArchive" key exists and is true. It hides commit, keeps the
        /// viewer, and switches status updates to the database.
        /// </summary>
        private bool UseLocal;
        /// <summary>
        /// Counts files reported by OnFileSent and drives pb1.Value.
        /// </summary>
        private int SentCounter;
        /// <summary>
        /// Storage server used by the operation. btnSendTo_Click replaces it with the server chosen
        /// in the combo.
        /// </summary>
        private ServerInfo _serv;
        /// <summary>
        /// The .dcm files collected for the current send; RunSend reads it on the background
        /// thread.
        /// </summary>
        private string[] _files;

        #endregion

        #region Constructor and init

        /// <summary>
        /// The style flags are set before InitializeComponent. The delegates are assigned after it,
        /// because the designer code sets every BtnExecuteClick and ComboBoxFormat to null and
        /// would overwrite earlier assignments.
        /// </summary>
        public EndOperationForm(string destFolder, StartForm parForm, bool IsDICOMDIR, bool IsRetrive, string ErrMes, string pPatientInfo, string LogName, ServerInfo UsedStorageServer) {
            this._parForm = parForm;
            this.DirFolder = destFolder;
            this._IsDICOMDIR = IsDICOMDIR;
            this._IsRetrive = IsRetrive;
            this._PatientInfo = pPatientInfo;
            this._ErrorMessage = ErrMes;
            this._LogName = LogName;
            this._serv = UsedStorageServer;

            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            InitializeComponent();

            endActionOpenFolder.BtnExecuteClick = new btnExecuteClick(this.btnSelectFiles_Click);
            endActionCommitDelete.BtnExecuteClick = new btnExecuteClick(this.btnCommit_Click);
            endActionSendToPACS.BtnExecuteClick = new btnExecuteClick(this.btnSendTo_Click);
            endActionSendToPACS.ComboBoxFormat = new comboBoxFormat(this.cbRemotes_Format);
            endActionControlBurnMedia.BtnExecuteClick = new btnExecuteClick(this.btnBurn_Click);
            endActionControlBurnMedia.ComboBoxFormat = new comboBoxFormat(this.devicesComboBox_Format);
            endActionControlOpenLog.BtnExecuteClick = new btnExecuteClick(this.OpenLog);
            endActionViewer.BtnExecuteClick = new btnExecuteClick(this.OpenViewer);
            // IsKeyExists is checked first, so a missing key gives false without reading a boolean
            // value.
            UseLocal = Program.config.IsKeyExists("UseLocalArchive") && Program.config.GetBooleanValue("UseLocalArchive");
            SetDoubleBuff();
        }

        /// <summary>
        /// Prefers a DICOMDIR at the folder root, so the viewer gets the index file. Otherwise it
        /// passes every file in the folder tree, and an empty folder produces an error dialog
        /// instead.
        /// </summary>
        private void OpenViewer(object sender, EventArgs e) {
            if (Directory.Exists(DirFolder)) {
                string[] files = null;
                string dicomdir = Path.Combine(DirFolder, "DICOMDIR");
                if (File.Exists(dicomdir))
                    files = new string[] { dicomdir };
                else
                    files = Directory.GetFiles(DirFolder, "*", SearchOption.AllDirectories);
                if (files.Length > 0) {
                    string dest = Program.config.GetStringValue("SharedFolder");
                    _parForm.OpenView(files, UseLocal, false, _serv, true);
                } else {
                    MessageForm frmE = new MessageForm($"Folder '{DirFolder}' is empty", MessageType.Error, MessageButtons.OK);
                    frmE.ShowDialog(this);
                }
            } else {
                MessageForm frmE = new MessageForm($"Folder '{DirFolder}' doesn't exists", MessageType.Error, MessageButtons.OK);
                frmE.ShowDialog(this);
            }
        }

        /// <summary>
        /// CloseOperation returns the parent to its container before the archive is opened on it;
        /// Finishing on the shared folder runs first.
        /// </summary>
        private void OpenArchive(object sender, EventArgs e) {
            string dir = Program.config.GetStringValue("SharedFolder");
            GlobalObjects.Finishing(dir, true);
            CloseOperation();
            _parForm.OpenArchive();
        }

        /// <summary>
        /// Turns on double buffering through the StartForm helper for the header and action
        /// controls, so resizing and progress repaints flicker less.
        /// </summary>
        private void SetDoubleBuff() {
            StartForm.SetDoubleBurrefingOnControl(this.pbCaption);
            StartForm.SetDoubleBurrefingOnControl(this.lblScreenTitle);
            StartForm.SetDoubleBurrefingOnControl(this.lblTitle);
            StartForm.SetDoubleBurrefingOnControl(this.pnlButtons);
            StartForm.SetDoubleBurrefingOnControl(this.pnlLineBottom);
            StartForm.SetDoubleBurrefingOnControl(this.pnlLine);
            StartForm.SetDoubleBurrefingOnControl(this.pnlLine);
            StartForm.SetDoubleBurrefingOnControl(this.btnDone);
            StartForm.SetDoubleBurrefingOnControl(this.endActionControlOpenLog);
            StartForm.SetDoubleBurrefingOnControl(this.endActionControlBurnMedia);
            StartForm.SetDoubleBurrefingOnControl(this.endActionOpenFolder);
            StartForm.SetDoubleBurrefingOnControl(this.endActionCommitDelete);
            StartForm.SetDoubleBurrefingOnControl(this.endActionSendToPACS);
            StartForm.SetDoubleBurrefingOnControl(this.pnlDumbLine);
            StartForm.SetDoubleBurrefingOnControl(this.pnlDumbLine1);
        }

        #endregion

        #region Back & Next

        /// <summary>
        /// Does nothing while a burn is running, so wizard navigation cannot abandon a burn. The
        /// normal return uses ClearContainer(false), while Done and CloseOperation pass true.
        /// </summary>
        public void Back() {
            if (!BurnWorker.IsBurning) {
                if (_parForm != null) {
                    if (this.DirFolder == "**Activated**") {
                        _parForm.ReturnToActivateStart(_IsFULLVersion);
                    } else {
                        _parForm.ClearContainer(false);
                    }
                } else
                    this.Close();
            }
        }

        /// <summary>
        /// Next behaves exactly like pressing Done.
        /// </summary>
        public void Next() {
            this.btnDone_Click(null, null);
        }

        /// <summary>
        /// Cancel is never offered on this page. The patient info is appended to the caption only
        /// when it is not an empty string.
        /// </summary>
        public string GetMainCaption(ref bool ShowCancel) {
            ShowCancel = false;
            return "MODALIZER+ | Operation completed" + ((this._PatientInfo != "") ? this._PatientInfo : "");
        }

        #endregion

        #region UI events

        /// <summary>
        /// Runs Finishing on the shared folder and cleans the local archive before navigating; both
        /// happen even when there is no parent. During a burn this button is disabled by
        /// btnBurn_Click.
        /// </summary>
        private void btnDone_Click(object sender, EventArgs e) {
            string dir = Program.config.GetStringValue("SharedFolder");
            GlobalObjects.Finishing(dir, true);
            Program.CleanLocalArchive();
            if (_parForm != null) {
                if (this.DirFolder == "**Activated**") {
                    _parForm.ReturnToActivateStart(_IsFULLVersion);
                } else {
                    _parForm.ClearContainer(true);
                }
            }
        }

        /// <summary>
        /// In activation mode this row returns to the activation start. Otherwise Windows opens the
        /// folder through the shell, and other platforms use xdg-open with the path quoted so
        /// spaces survive.
        /// </summary>
        private void btnSelectFiles_Click(object sender, EventArgs e) {
            if (this.DirFolder == "**Activated**") {
                _parForm.ReturnToActivateStart(_IsFULLVersion);
            } else {
                if (Directory.Exists(DirFolder)) {
                    if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                        System.Diagnostics.Process.Start(DirFolder); // Open folder with currently archived files
                    else
                        System.Diagnostics.Process.Start("xdg-open", "\"" + DirFolder + "\"");
                } else {
                    MessageForm frmE = new MessageForm($"Folder '{DirFolder}' doesn't exists", MessageType.Error, MessageButtons.OK);
                    frmE.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Stacks rows from the top. Each visible row advances the offset by its height plus 1,
        /// while hidden rows still get a Top but take no space. Example with 98-pixel rows where
        /// the viewer is hidden and the log, burn, folder and send rows are visible: burn at 99,
        /// folder at 198, commit (hidden) and send at 297, pnlLine at 396.
        /// </summary>
        private void RebuildEndControls() {
            int topVal = 0;
            endActionViewer.Top = topVal;
            if (endActionViewer.Visible)
                topVal += endActionViewer.Height + 1;
            if (endActionControlOpenLog.Visible)
                topVal += endActionControlOpenLog.Height + 1;
            endActionControlBurnMedia.Top = topVal;
            if (endActionControlBurnMedia.Visible)
                topVal += endActionControlBurnMedia.Height + 1;
            endActionOpenFolder.Top = topVal;
            if (endActionOpenFolder.Visible)
                topVal += endActionOpenFolder.Height + 1;
            endActionCommitDelete.Top = topVal;
            if (endActionCommitDelete.Visible)
                topVal += endActionCommitDelete.Height + 1;
            endActionSendToPACS.Top = topVal;
            if (endActionSendToPACS.Visible)
                topVal += endActionSendToPACS.Height + 1;
            pnlLine.Top = topVal;
            // Centres Done between the row block's bottom line, in form coordinates, and
            // pnlLineBottom. Example: (854 + 172 + 397 − 123) / 2 = 650.
            btnDone.Top = (pnlLineBottom.Top + pnlButtons.Top + pnlLine.Bottom - btnDone.Height) / 2;
        }

        /// <summary>
        /// Centres the panel and Done horizontally, for example (1267 − 933) / 2 = 167. The panel
        /// height follows the form minus 250, and Done is re-centred vertically with the same
        /// formula as RebuildEndControls.
        /// </summary>
        private void EndOperationForm_Resize(object sender, EventArgs e) {
            pnlButtons.Left = (this.Width - pnlButtons.Width) / 2;
            btnDone.Left = (this.Width - btnDone.Width) / 2;
            pnlButtons.Height = this.Height - 250;
            btnDone.Top = (pnlLineBottom.Top + pnlButtons.Top + pnlLine.Bottom - btnDone.Height) / 2;
        }

        /// <summary>
        /// Only file drops are accepted, and they are shown as a copy.
        /// </summary>
        private void EndOperationForm_DragEnter(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Hands dropped paths to the parent, so dropping files here starts new processing in
        /// StartForm; without a parent nothing happens.
        /// </summary>
        private void EndOperationForm_DragDrop(object sender, DragEventArgs e) {
            if (_parForm != null) {
                _parForm.HandleDragDrop((Array)e.Data.GetData(DataFormats.FileDrop));
            }
        }

        #endregion

        #region Burning

        /// <summary>
        /// Assigned to BurnWorker.ShowMessageDel in EnableBurnUI, so the burn code can show errors
        /// as dialogs owned by this form; the caption becomes the first line.
        /// </summary>
        private void ShowErrorFromBurning(string MessText, string Caption) {
            MessageForm frmError = new MessageForm(Caption + "\r\n" + MessText, MessageType.Error, MessageButtons.OK);
            frmError.ShowDialog(this);
        }

        /// <summary>
        /// In retrieve mode this row is relabelled "View files" and opens DirFolder in the viewer.
        /// Otherwise it toggles between starting a burn and cancelling one, and it does nothing
        /// when no device is selected.
        /// </summary>
        private void btnBurn_Click(object sender, EventArgs e) {
            if (this._IsRetrive) {
                if (_parForm != null) {
                    _parForm.OpenView(new[] { DirFolder }, false, false, null, true);
                }
            } else {
                if (endActionControlBurnMedia.ComboSelectedIndex == -1) {
                    return;
                }

                // Cancellation is only requested here. The button stays disabled until
                // OnBurnWorkerRunCompleted enables it again.
                if (BurnWorker.IsBurning) {
                    endActionControlBurnMedia.ButtonEnabled = false;
                    BurnWorker.backgroundBurnWorker.CancelAsync();
                } else {
                    // Locks Done and the burn button before starting, so the user cannot leave the
                    // page while the burn is running.
                    endActionControlBurnMedia.ButtonEnabled = false;
                    btnDone.Enabled = false;
                    statusProgressBar.Visible = true;
                    statusProgressBar.Value = 0;

                    // For DICOMDIR output with the CopyApplication setting, an Autorun.inf
                    // pointing at the viewer executable is written into the folder first,
                    // replacing any existing file, so it is included on the disc.
                    if (this._IsDICOMDIR && MODALIZERPlus.Properties.Settings.Default.CopyApplication) {
                        StreamWriter sw = new StreamWriter(DirFolder + Path.DirectorySeparatorChar + "Autorun.inf");
                        try {
                            sw.WriteLine("[autorun]");
                            sw.WriteLine("open=DICOMViewer.exe");
                            sw.WriteLine("icon=DICOMViewer.exe,0");
                            sw.WriteLine("label=View DICOMDIR");
                        } finally {
                            if (sw != null)
                                ((IDisposable)sw).Dispose();
                        }
                    }

                    try {
                        // The selected combo item is the recorder that EnableBurnUI added. If
                        // starting fails, the UI locks are undone and the message is shown.
                        BurnWorker.StartBurning((IDiscRecorder2)endActionControlBurnMedia.GetComboItemByIndex(endActionControlBurnMedia.ComboSelectedIndex));
                    } catch (Exception ex) {
                        endActionControlBurnMedia.ButtonEnabled = true;
                        btnDone.Enabled = true;
                        statusProgressBar.Visible = false;
                        MessageForm frmError = new MessageForm(ex.Message, MessageType.Error, MessageButtons.OK);
                        frmError.ShowDialog(this);
                    }
                }
            }
        }

        /// <summary>
        /// BurnWorker turns the worker's event into status text and a percentage; Refresh repaints
        /// at once instead of waiting for idle.
        /// </summary>
        private void OnBurnWorkerProgressChanged(object sender, ProgressChangedEventArgs e) {
            int pcnt;
            labelStatusText.Text = BurnWorker.OnProgressChanged(e, out pcnt);
            statusProgressBar.Value = pcnt;
            this.Refresh();
        }

        /// <summary>
        /// A null result shows "Not burned", a result of 0 shows success, and any other integer
        /// shows an error. In every case the burn flag is reset and the controls are enabled again.
        /// </summary>
        private void OnBurnWorkerRunCompleted(object sender, RunWorkerCompletedEventArgs e) {
            if (e.Result != null) {
                labelStatusText.Text = ((int)e.Result == 0) ? "Finished Burning Disc!" : "Error Burning Disc!";
            } else {
                labelStatusText.Text = "Not burned";
            }

            statusProgressBar.Value = 0;
            statusProgressBar.Visible = false;
            BurnWorker.IsBurning = false;
            endActionControlBurnMedia.ButtonEnabled = true;
            btnDone.Enabled = true;
        }


        /// <summary>
        /// Builds the device label from all volume paths joined by commas plus the product id, for
        /// example "D:\,E:\ [id]". Any exception, including GetValue(0) on an empty path array,
        /// gives "Unknown device".
        /// </summary>
        private void devicesComboBox_Format(object sender, ListControlConvertEventArgs e) {
            try {
                IDiscRecorder2 dr = ((IDiscRecorder2)e.ListItem);
                string driveLetters = string.Empty;

                string firstDrive = (string)((Array)dr.VolumePathNames).GetValue(0);
                foreach (string path in (Array)dr.VolumePathNames) {
                    if (!string.IsNullOrEmpty(driveLetters)) {
                        driveLetters += ",";
                    }
                    driveLetters += path;
                }

                e.Value = string.Format("{0} [{1}]", driveLetters,

                                                dr.ProductId);
            } catch (Exception) {
                e.Value = "Unknown device";
            }
        }

        /// <summary>
        /// Only DICOMDIR output can be burned. Devices are added, and the worker is initialised and
        /// subscribed, only when at least one recorder is found; row visibility then follows
        /// _BurnAvailable.
        /// </summary>
        private void EnableBurnUI() {
            if (_IsDICOMDIR) {
                List<MsftDiscRecorder2> outputDevices = new List<MsftDiscRecorder2>();
                _BurnAvailable = BurnWorker.IsBurningAvailable(ref outputDevices);
                if (outputDevices.Count > 0) {
                    foreach (MsftDiscRecorder2 item in outputDevices) {
                        endActionControlBurnMedia.AddItemToDropBox(item);
                    }

                    // InitBurnWorker must run before the handlers are attached, since they are
                    // added to the worker it provides.
                    BurnWorker.InitBurnWorker();
                    BurnWorker.backgroundBurnWorker.ProgressChanged += new ProgressChangedEventHandler(OnBurnWorkerProgressChanged);
                    BurnWorker.backgroundBurnWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnBurnWorkerRunCompleted);

                    BurnWorker.ShowMessageDel = ShowErrorFromBurning;
                    BurnWorker.DirFolder = DirFolder;
                }
                endActionControlBurnMedia.Visible = _BurnAvailable;
            } else {
                // For retrieved, non-DICOMDIR output the burn row is reused as a viewer button
                // without a combo; for any other operation it is hidden.
                if (this._IsRetrive) {
                    endActionControlBurnMedia.ComboVisible = false;
                    endActionControlBurnMedia.LabelCaption = "View files";
                } else
                    endActionControlBurnMedia.Visible = false;
            }
        }

        #endregion

        /// <summary>
        /// Sets up the page once it is on screen. Activation mode hides every action row. Otherwise
        /// error display, burn setup, commit and viewer visibility are decided before the layout
        /// pass. The remote list is loaded in both modes.
        /// </summary>
        private void EndOperationForm_Shown(object sender, EventArgs e) {

            if (_parForm != null) {
                _parForm.SetMenuBackColor(false, false);
            }

            if (this.DirFolder == "**Activated**") {
                lblScreenTitle.Text = "THANK YOU!";
                endActionControlBurnMedia.Visible = false;
                endActionOpenFolder.Visible = false;
                endActionCommitDelete.Visible = false;
                endActionSendToPACS.Visible = false;
                endActionViewer.Visible = false;
                pnlLine.Visible = false;
                tt.SetToolTip(btnDone, "Return to main menu");
                // In activation mode the error-message argument carries the version flag instead
                // of an error.
                _IsFULLVersion = (_ErrorMessage == "FULL");
                btnDone.Select();
            } else {
                // An error shows the log row, turns the title red with the error icon, and hides
                // the viewer.
                if (_ErrorMessage != string.Empty) {
                    lblError.Text = _ErrorMessage;
                    endActionControlOpenLog.Visible = true;
                    lblScreenTitle.Text = "OPERATION  COMPLETED  WITH  ERROR";
                    lblScreenTitle.ForeColor = Color.Red;
                    pbCaption.BackgroundImage = MODALIZERPlus.Properties.Resources.error_Red;
                    endActionViewer.Visible = false;
                }
                EnableBurnUI();
                // With the local archive, commit is hidden and the viewer kept. Without it, commit
                // depends on the current procedure's CommitAvailable (hidden when there is no
                // procedure), and the viewer is hidden.
                if (UseLocal)
                    endActionCommitDelete.Visible = false;
                else {
                    if (GlobalObjects.CurrentProcedure != null)
                        endActionCommitDelete.Visible = GlobalObjects.CurrentProcedure.GetProcedureInfo().CommitAvailable;
                    else
                        endActionCommitDelete.Visible = false;
                    endActionViewer.Visible = false;
                }
                // Must come after every visibility change, because the layout skips hidden rows.
                // Activation mode does not call it.
                RebuildEndControls();
            }
            LoadRemoteList();
            // After an addition procedure in local-archive mode, the index is rebuilt from the
            // procedure's output folder.
            if (GlobalObjects.CurrentProcedure != null && GlobalObjects.CurrentProcedure is AdditionProcedure && UseLocal) {
                List<string> folders = new List<string> { GlobalObjects.CurrentProcedure.GetProcedureInfo().OutputPath };
                _DataLayer.RebuildFromFiles(null, folders, false);
            }
        }

        /// <summary>
        /// Same navigation as Done, but without Finishing or local archive cleanup.
        /// </summary>
        public void CloseOperation() {
            if (this._parForm != null) {
                if (this.DirFolder == "**Activated**") {
                    _parForm.ReturnToActivateStart(_IsFULLVersion);
                } else {
                    _parForm.ClearContainer(true);
                }
            }

        }

        #region SendTo

        /// <summary>
        /// Fills the send combo from the configured servers. It selects the first server whose
        /// trimmed TargetAE equals the saved PACSFromEnd value. If there is none, or the saved
        /// value is empty, it uses the index returned as AEType when that is not −1.
        /// </summary>
        public void LoadRemoteList() {
            int AEType;
            List<ServerInfo> remotes = Program.config.LoadRemoteServers(out AEType);
            endActionSendToPACS.DataSource = remotes;

            string PACSFromEnd = MODALIZERPlus.Properties.Settings.Default.PACSFromEnd;    // read saved value from settings
            bool IDPACSFInded = false;
            if (PACSFromEnd != "") {
                for (int i = 0; i < remotes.Count; i++) {
                    ServerInfo portEntr = remotes[i];
                    if (portEntr.TargetAE.Trim() == PACSFromEnd) {
                        endActionSendToPACS.ComboSelectedIndex = i;
                        IDPACSFInded = true;
                        break;
                    }
                }
            }

            if (!IDPACSFInded) {
                if (AEType > -1) {
                    endActionSendToPACS.ComboSelectedIndex = AEType;
                }
            }
        }

        /// <summary>
        /// Server parameters come from _serv when present. Otherwise they come from the config
        /// keys, with TLS off. On success, a non-local run deletes the converted files and a local
        /// run marks the study Committed; then the folder, commit and send rows are hidden without
        /// a new layout pass.
        /// </summary>
        private void btnCommit_Click(object sender, EventArgs e) {
            string err = "";
            string targetAE = "";
            string host = "";
            ushort port = 0;
            bool useTLS = false;
            string clientCertificate = "";
            bool getParams = false;
            if (_serv != null) {
                targetAE = _serv.TargetAE;
                host = _serv.TargetHostName;
                port = _serv.TargetPort;
                useTLS = _serv.UseTLS;
                clientCertificate = _serv.ClientCertificate;
                getParams = true;
            }
            if (!getParams) {
                targetAE = Program.config.GetStringValue("TargetAEEdit"); //Remote AE
                host = Program.config.GetStringValue("HostEdit");   //Host
                port = Program.config.GetUshortValue("PortEdit"); //Port
            }
            // GlobalObjects.CurrentProcedure is dereferenced here. The commit row is only made
            // visible when it is set.
            if (PACSInteraction.Commit(GlobalObjects.CurrentProcedure.GetFilesToSend(), Program.config.GetStringValue("LocalAEEdit"), targetAE, host, port, Program.config.GetIntegerValue("StorageTimeout"), useTLS, Program._DicomSecurity, ref err)) {
                MessageForm frmC = new MessageForm("Commit files succedeed", MessageType.Success, MessageButtons.OK);
                frmC.ShowDialog(this);
                var proc = GlobalObjects.CurrentProcedure.GetProcedureInfo();
                if (!UseLocal) {
                    DeleteConvertedFiles(proc);
                } else {
                    _DataLayer.UpdateStatus(proc.PatientInfo.Patient_ID, proc.StudyInstanceUID, StudyStatus.Committed, targetAE, host, (int)port);
                }
                endActionOpenFolder.Visible = false;
                endActionCommitDelete.Visible = false;
                endActionSendToPACS.Visible = false;
                pnlLine.Visible = false;

            } else {
                MessageForm frmE = new MessageForm("Commit files failed\r\n" + err, MessageType.Error, MessageButtons.OK);
                frmE.ShowDialog(this);
            }
        }

        /// <summary>
        /// Deletes only the top-level .dcm files. The folder is removed only if nothing is left
        /// anywhere under it. The parent is removed only if empty and its path contains the patient
        /// name with spaces and \/:*?"&lt;&gt;| replaced by underscores, so "A B:C" becomes
        /// "A_B_C". Any exception stops the remaining steps and shows a dialog.
        /// </summary>
        private void DeleteConvertedFiles(ProcedureInfo proc) {
            try {
                foreach (string s in Directory.GetFiles(this.DirFolder, "*.dcm", SearchOption.TopDirectoryOnly)) {
                    File.Delete(s);
                }

                if (Directory.GetFiles(this.DirFolder, "*.*", SearchOption.AllDirectories).Length == 0) {
                    Directory.Delete(this.DirFolder);
                }

                string parDir = Directory.GetParent(this.DirFolder).FullName;
                if (parDir.Contains(proc.PatientInfo.Patient_Name.Replace(" ", "_").Replace("\\", "_").Replace("/", "_").Replace(":", "_").Replace("*", "_").Replace("?", "_").Replace("\"", "_").Replace("<", "_").Replace(">", "_").Replace("|", "_"))) {
                    if (Directory.GetFiles(parDir, "*.*", SearchOption.AllDirectories).Length == 0) {
                        Directory.Delete(parDir);
                    }
                }
            } catch (Exception ex) {
                MessageForm frmE = new MessageForm("Delete files failed\r\n" + ex.Message, MessageType.Error, MessageButtons.OK);
                frmE.ShowDialog(this);
            }
        }

        /// <summary>
        /// Runs the action on the UI thread, using a synchronous Invoke when called from another
        /// thread. Any exception from marshalling or from the action is swallowed.
        /// </summary>
        private void DoUiStuff(Action a) {
            try {
                if (this.InvokeRequired)
                    this.Invoke(new MethodInvoker(a));
                else
                    a();
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Called by SendToPACS on the background thread for each file. The success flag is not
        /// used; each call only advances pb1, and the first call makes it visible.
        /// </summary>
        private void OnFileSent(bool Succ, string FilePath) {
            this.DoUiStuff(delegate () {
                if (this != null) {
                    if (SentCounter <= pb1.Maximum) {
                        if (!pb1.Visible)
                            pb1.Visible = true;
                        SentCounter++;
                        pb1.Value = SentCounter;
                    }
                }
            });
        }

        /// <summary>
        /// Needs a selected server. It saves the trimmed AE title as the next default, collects
        /// every .dcm under the folder, and starts RunSend on a background task.
        /// </summary>
        private void btnSendTo_Click(object sender, EventArgs e) {
            ServerInfo selServ = (endActionSendToPACS.ComboSelectedItem as ServerInfo);
            if (selServ == null)
                return;
            _serv = selServ;
            MODALIZERPlus.Properties.Settings.Default.PACSFromEnd = _serv.TargetAE.Trim();
            _files = Directory.GetFiles(this.DirFolder, "*.dcm", SearchOption.AllDirectories);
            _sendTask = null;
            _sendTask = Task.Factory.StartNewBackground(() => RunSend(), false);
        }

        /// <summary>
        /// Sets pb1.Maximum to the file count on the UI thread before sending, because OnFileSent
        /// compares the counter against it. An exception from SendToPACS is kept as text and leaves
        /// SendSucc false.
        /// </summary>
        private void RunSend() {
            this.DoUiStuff(delegate () {
                pb1.Visible = true;
                pb1.Maximum = _files.Length;
                pb1.Value = 0;
                this.Refresh();
            });


            SentCounter = 0;
            bool SendSucc = false;
            string ErrMess = "";
            try {
                SendSucc = PACSInteraction.SendToPACS(_files, Program.config.GetStringValue("LocalAEEdit"), _serv.TargetAE, _serv.TargetHostName, _serv.TargetPort, Program.config.GetIntegerValue("StorageTimeout"), _serv.UseTLS, Program._DicomSecurity, GlobalObjects.PathToLogs, OnFileSent);
            } catch (Exception ex) {
                ErrMess = ex.Message;
            }
            // The local database is updated to Stored_Remotely only after a successful send with
            // the local archive.
            if (SendSucc && UseLocal) {
                var proc = GlobalObjects.CurrentProcedure.GetProcedureInfo();
                _DataLayer.UpdateStatus(proc.PatientInfo.Patient_ID, proc.StudyInstanceUID, StudyStatus.Stored_Remotely, _serv.TargetAE, _serv.TargetHostName, (int)_serv.TargetPort);
            }
            _sendTask = null;
            this.DoUiStuff(delegate () {
                if (this != null) {
                    pb1.Visible = false;
                    this.Refresh();
                }
                MessageType Type = SendSucc ? MessageType.Success : MessageType.Error;
                // Because + binds tighter than ?:, the exception text is appended only to the
                // failure message; on success ErrMess is always empty anyway.
                string Txt = SendSucc ? ("Files from  '" + this.DirFolder + "' were stored by the " + _serv.TargetAE) : ("One or more files from '" + this.DirFolder + "' were not stored by the " + _serv.TargetAE + ". Check the log in '[UserDocuments]/MODALIZERPLUS/LOGS' folder.") + (ErrMess != "" ? "\r\n" + ErrMess : "");
                MessageForm frmR = new MessageForm(Txt, Type, MessageButtons.OK);
                frmR.ShowDialog(this);
            });
        }

        /// <summary>
        /// Shows each server as "Description [AE, host:port]".
        /// </summary>
        private void cbRemotes_Format(object sender, ListControlConvertEventArgs e) {
            ServerInfo ae = ((ServerInfo)e.ListItem);
            e.Value = ae.Description + " [" + ae.TargetAE + ", " + ae.TargetHostName + ":" + ae.TargetPort.ToString() + "]";
        }

        /// <summary>
        /// Existence is checked on _LogName itself, while the path opened is
        /// Path.Combine(PathToLogs, _LogName), which equals _LogName when that is absolute. The log
        /// opens in Notepad on Windows and with xdg-open elsewhere.
        /// </summary>
        private void OpenLog(object sender, EventArgs e) {
            if (File.Exists(_LogName))
                Process.Start(Environment.OSVersion.Platform == PlatformID.Win32NT ? "Notepad" : "xdg-open", Path.Combine(GlobalObjects.PathToLogs, this._LogName));
            else {
                MessageForm frmE = new MessageForm("Log file doesn't exist", MessageType.Error, MessageButtons.OK);
                frmE.ShowDialog(this);
            }
        }
        #endregion
    }
}
