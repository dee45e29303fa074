/*
 * Presents a wizard page that collects DICOM conversion options (destination folder, image format
 * and quality, report format and the final action) from its controls and the saved user settings,
 * then converts the current procedure's files on a background task. Control runs Next →
 * StartConvertion → RunConvert on a worker thread, which calls DICOMFileWriter, then SendToPACS or
 * the DICOMDIR helpers, and finally OnConverisonEnd, which hands the outcome to the parent's end
 * form. Every control update from the worker goes through DoUiStuff, and the worker and UI thread
 * share _convertTask, _remAppl, _SendSucc and SentCounter. Most option changes are written
 * straight back to settings by SaveGlobalSettings. ConvertForm_Load must have run before Next,
 * because it sets UseLocal and fills the server list that the send path reads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DICOMCommon;
using System.Collections.Generic;
using System.Text;

namespace DICOMIZER
{
    public class ConvertForm : Form, IWizardForm
    {
        #region Data Members

        /// <summary>
        /// Hosting wizard form; receives the Next-button state, the end-form request, dropped files
        /// and the Unicode warning.
        /// </summary>
        StartForm _parForm = null;
        DAL _DataLayer = new DAL();
        /// <summary>
        /// Non-null while a conversion runs. StartConvertion sets it, and the UI-thread completion
        /// and failure paths clear it, so CloseConvertIfNeed uses it to decide whether to prompt.
        /// </summary>
        Task _convertTask = null;
        /// <summary>
        /// Result of the last PACS send plus optional commit. SendToPACS writes it on the worker
        /// thread, and OnConverisonEnd reads it to decide whether to build an error message.
        /// </summary>
        bool _SendSucc = false; 
        private CheckBox checkBoxMultiFrame;
        private Label label12;
        private Label lblQuality;
        private Label lblCompressiion;
        private RadioButton radioDicomUncompressed;
        private RadioButton radioDicomJpeg;
        private TrackBar trbQuality;
        private RadioButton radioDicomAutomatic;
        private Button btnBrowse;
        private Label label2;
        private FolderBrowserDialog fbd;
        private RadioButton rbSendToPACS;
        private RadioButton rbDICOMDIR;
        private RadioButton rbConvert;
        private ToolTip tt;
        private RadioButton rbPDF;
        private RadioButton rbSR;
        private ProgressBar pb1;
        private Label lblInfo;
        private CheckBox cbCopyApplication;
        private ComboBox cbRemotes;
        /// <summary>
        /// Number of send callbacks since OnSendingStart reset it; used as the progress bar value
        /// while sending.
        /// </summary>
        private int SentCounter = 0;
        private RadioButton radioDicomJ2k;
        private CheckBox cbInvert;
        /// <summary>
        /// Set in ConvertForm_Load only when the UseLocalArchive key exists and is true. It locks
        /// output to the local archive path, disables DICOMDIR, and turns on database updates after
        /// conversion and send.
        /// </summary>
        private bool UseLocal = false;
        private TextBox dicomsFolder;
        private TextBox txtReportTitle;
        private Panel pnlReport;
        private Label lblReport;
        private Panel pnlData;
        private Panel pnlCompression;
        private Label lblFormat;
        private Panel panel1;
        private Label lblAction;
        private Label lblTitle;
        private Label lblScreenTitle;
        private PictureBox pbCaption;
        private Panel pnlLine;
        private Panel pnlDumbLine1;
        private Panel pnlDumbLine;
        /// <summary>
        /// Default server index reported by LoadRemoteServers; -1 means there is no default to
        /// select.
        /// </summary>
        int DefaultIndex = 0;
        /// <summary>
        /// Server captured from the combo box when conversion starts, so the worker thread and the
        /// end form use that choice rather than reading the control later.
        /// </summary>
        ServerInfo _remAppl = null;
        private IContainer components;

        #endregion

        /// <summary>
        /// Stores the host form and enables double-buffered user painting before
        /// InitializeComponent creates the controls.
        /// </summary>
        public ConvertForm(StartForm parForm)
        {
            _parForm = parForm;
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            InitializeComponent();
        }

        /// <summary>
        /// Returns true when the caller may leave the page. With no running task that is immediate;
        /// otherwise the user is asked, and only a Yes answer aborts the task and allows leaving.
        /// </summary>
        public bool CloseConvertIfNeed()
        {
            if (_convertTask != null)
            {
                MessageForm mf = new MessageForm("Operation is in progress. Do you want to cancel it?", MessageType.Warning, MessageButtons.YesNo);
                mf.ShowDialog(this);
                if (mf.SelectedMessageAction == MessageAction.Yes)
                {
                    // The Next button is re-enabled here because OnConverisonStart disabled it for
                    // the run being aborted.
                    if (_convertTask != null) _convertTask.Abort(5);
                    _parForm.SetNextButtonEnableState(true);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
                return true;
        }

        #region IWizardForm Members

        /// <summary>
        /// Leaves the page only after CloseConvertIfNeed allows it; a No answer keeps both the
        /// running task and the page.
        /// </summary>
        public void Back()
        {
            if (!CloseConvertIfNeed())
                return;

            // Saving here also persists CompressionQuality, which trbQuality_ValueChanged changes
            // without calling Save.
            MODALIZERPlus.Properties.Settings.Default.Save();
            if (_parForm != null)
            {
                _parForm.ClearContainer(false);
            }
        }

        public void Next()
        {
            // For scheduled procedures the chosen server is not remembered as PACSFromConvert;
            // conversion starts either way.
            if (!(GlobalObjects.CurrentProcedure is ScheduledProcedure))
            {
                ServerInfo si = cbRemotes.SelectedItem as ServerInfo;
                if (si != null)
                    MODALIZERPlus.Properties.Settings.Default.PACSFromConvert = si.TargetAE;
                MODALIZERPlus.Properties.Settings.Default.Save();
            }

            StartConvertion();
        }

        /// <summary>
        /// Always asks the host to show Cancel, and appends the current patient's caption text to a
        /// fixed title.
        /// </summary>
        public string GetMainCaption(ref bool ShowCancel)
        {
            ShowCancel = true;
            return "MODALIZER+ | Convert to DICOM" + GlobalObjects.CurrentProcedure.GetProcedureInfo().PatientInfo.GetValueForCaption();
        }
        #endregion

        #region UI

        /// <summary>
        /// Shared by conversion and sending progress. A value above Maximum is ignored, e.g. with
        /// Maximum 3 a value of 4 leaves the bar unchanged.
        /// </summary>
        private void UpdateProgressBarFromConvertion(int newValue)
        {
            DoUiStuff(() =>
            {
                if (this != null)
                {
                    if (newValue <= pb1.Maximum)
                        pb1.Value = newValue;
                }
            });
        }

        private void RebuildUpdatingHook(int TotalAmount, int Proceeded)
        {
            DoUiStuff(() =>
            {
                if (this != null)
                {
                    pb1.Maximum = TotalAmount;
                    pb1.Value = Proceeded;
                    this.Refresh();
                }
            });
        }

        #endregion

        #region Conversion

        /// <summary>
        /// Runs on the UI thread. It validates the folder, snapshots every option into
        /// ConversionParameters, and then hands off to the worker.
        /// </summary>
        private void StartConvertion()
        {
            // A whitespace-only folder is rejected the same as an empty one, and nothing starts.
            if (dicomsFolder.Text.Trim() == string.Empty)
            {
                MessageForm mf = new MessageForm("Please select destination folder!!!", MessageType.Warning, MessageButtons.OK);
                mf.ShowDialog(this);
                return;
            }
            DICOMCommon.ConversionParameters convParams = BuildConversionParameters();
            // Read here on the UI thread because the worker must not touch the combo box; null if
            // no server is selected.
            _remAppl = cbRemotes.SelectedItem as ServerInfo;

            _convertTask = null;
            // The returned task is kept in _convertTask, which marks the page as busy for
            // CloseConvertIfNeed.
            _convertTask = Task.Factory.StartNewBackground(() => RunConvert(convParams), false);
        }

        /// <summary>
        /// Each option group starts from a default and is overwritten by any later checked button.
        /// Because the buttons in a group are exclusive, at most one override applies, e.g. nothing
        /// checked gives Convert and Automatic.
        /// </summary>
        private ConversionParameters BuildConversionParameters()
        {
            DICOMCommon.ConversionParameters convParams = new ConversionParameters();

            convParams.conversionAction = DICOMCommon.ConversionAction.Convert;
            if (rbSendToPACS.Checked)
                convParams.conversionAction = DICOMCommon.ConversionAction.ConvertAndSend;
            if (rbDICOMDIR.Checked)
                convParams.conversionAction = DICOMCommon.ConversionAction.CreateDICOMDIR;

            convParams.convFormat = DICOMCommon.ConversionFormat.Automatic;
            if (radioDicomJpeg.Checked)
                convParams.convFormat = DICOMCommon.ConversionFormat.JPEG;
            if (radioDicomJ2k.Checked)
                convParams.convFormat = DICOMCommon.ConversionFormat.J2K;
            if (radioDicomUncompressed.Checked)
                convParams.convFormat = DICOMCommon.ConversionFormat.Uncompressed;

            // TrackBar range is 10..100. The value is passed even for Uncompressed or Automatic,
            // where the quality control is disabled.
            convParams.compressionQuality = trbQuality.Value;
            // SR is chosen whenever PDF is not checked, including when neither button is checked.
            convParams.repFormat = rbPDF.Checked ? DICOMCommon.ReportFormat.PDF : DICOMCommon.ReportFormat.SR;

            convParams.reportTitle = txtReportTitle.Text;
            convParams.outputFolder = dicomsFolder.Text;
            convParams.isMultiframe = checkBoxMultiFrame.Checked;
            convParams.invert = cbInvert.Checked;
            convParams.useLocalArchive = UseLocal ;
            // Template and Unicode options come from the program configuration, not from this
            // page's controls.
            convParams.useTemplate = Program.config.GetBooleanValue("UseTemplate");
            convParams.templatePath = Program.config.GetStringValue("TemplatePath");
            convParams.imageTemplatePath = Program.config.GetStringValue("ImageTemplatePath");
            convParams.PDFTemplatePath = Program.config.GetStringValue("PDFTemplatePath");
            convParams.videoTemplatePath = Program.config.GetStringValue("VideoTemplatePath");
            convParams.SRTemplatePath = Program.config.GetStringValue("SRTemplatePath");
            convParams.useUnicode = Program.config.GetBooleanValue("UseUnicode");

            return convParams;
        }

        /// <summary>
        /// Invoke blocks the worker until the delegate finishes on the UI thread, so progress
        /// updates are applied in order. Any exception, including one from a disposed form, is
        /// swallowed and never reaches RunConvert.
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
            {
            }
        }

        /// <summary>
        /// Sizes the progress bar to the procedure's file count and disables Next until
        /// OnConverisonEnd or the failure path re-enables it.
        /// </summary>
        private void OnConverisonStart()
        {
            DoUiStuff(() =>
            {
                pb1.Visible = true;
                pb1.Maximum = GlobalObjects.CurrentProcedure.FilesCount;
                lblInfo.Text = "Converting files...";
                pb1.Value = 0;
                lblInfo.Visible = true;
                if (_parForm != null)
                {
                    _parForm.SetNextButtonEnableState(false);
                }
                this.Refresh();
            });
        }

        private void OnSendingStart(int FilesToSend)
        {
            // Reset on the calling worker thread before the bar is resized, so the first
            // OnFileSent callback reports 1.
            SentCounter = 0;
            DoUiStuff(() =>
            {
                pb1.Maximum = FilesToSend;
                lblInfo.Text = "Sending files...";
                pb1.Value = 0;
                this.Refresh();
            });
        }

        /// <summary>
        /// Called on the worker after the selected action; SendError is empty for Convert and
        /// DICOMDIR runs.
        /// </summary>
        private void OnConverisonEnd(string SendError)
        {
            // Set before marshalling and regardless of send success, so a failed send still marks
            // the procedure completed.
            GlobalObjects.CurrentProcedure.MyState = ProcedureState.Completed;
            DoUiStuff(() => {

                if (this != null)
                {
                    pb1.Value = 0;
                    this.Refresh();

                    if (_parForm != null)
                    {
                        string Err = "";
                        if (rbSendToPACS.Checked)
                        {
                            if (!_SendSucc)
                            {
                                // A commit failure is shown with the server prefix, e.g. AE
                                // "STORE" gives "STORE: " followed by the commit error text.
                                if (SendError.Contains("Commit failed"))
                                {
                                    Err = _remAppl.TargetAE + ": " + SendError;
                                }
                                else
                                {
                                    // e.g. server "STORE" and SendError "timeout" give "At least
                                    // one DICOM file was not stored by the STORE. timeout"; with
                                    // an empty SendError the sentence ends after the server name.
                                    Err = "At least one DICOM file was not stored by the " + (_remAppl != null ? _remAppl.TargetAE : "remote server");
                                    if (SendError != "")
                                        Err = Err + ". " + SendError; 
                                }
                            }
                        }
                        _parForm.SetNextButtonEnableState(true);
                        ProcedureInfo pi = GlobalObjects.CurrentProcedure.GetProcedureInfo();
                        // Hands the end form the output path, whether a DICOMDIR was built, the
                        // error text (empty on success), the LastSend.log path under PathToLogs,
                        // the caption and the server used.
                        _parForm.OpenEndForm(pi.OutputPath,
                            rbDICOMDIR.Checked , false, Err, System.IO.Path.Combine(GlobalObjects.PathToLogs, "LastSend.log"),
                            pi.PatientInfo.GetValueForCaption(), _remAppl);
                    }

                    // Clearing the task reference on the UI thread makes CloseConvertIfNeed treat
                    // the page as idle again.
                    _convertTask = null;
                    pb1.Visible = false;
                    lblInfo.Visible = false;
                    this.Refresh();
                }
            });
        }

        /// <summary>
        /// Worker-thread body. It runs conversion, then the optional local-archive registration,
        /// then exactly one of send or DICOMDIR, and finally the end notification.
        /// </summary>
        private void RunConvert(ConversionParameters parameters)
        {
            //start convert
            OnConverisonStart();

            try
            {
                // UpdateProgressBarFromConvertion is passed as the progress callback, so the bar
                // tracks conversion against Maximum = FilesCount.
                DICOMFileWriter.WriteDICOMFiles(GlobalObjects.CurrentProcedure, parameters, UpdateProgressBarFromConvertion);
            }
            catch (Exception ex)
            {
                // Failure path: resets the UI, shows the exception message and re-enables Next,
                // all in one marshalled call.
                DoUiStuff(() => {

                    if (this != null)
                    {
                        pb1.Value = 0;
                        this.Refresh();

                        _convertTask = null;
                        pb1.Visible = false;
                        lblInfo.Visible = false;
                        this.Refresh();
                        MessageForm mf = new MessageForm("Conversion failed!!!\r\n" + ex.Message, MessageType.Error, MessageButtons.OK);
                        mf.ShowDialog(this);
                        _parForm.SetNextButtonEnableState(true);
                    }
                });
                // Returning here skips OnConverisonEnd, so the procedure is not marked Completed
                // and no end form opens.
                return;
            }
            ProcedureInfo pri = GlobalObjects.CurrentProcedure.GetProcedureInfo();
            if (UseLocal)
            {//local Archive
                // A false result from InsertNewStudy is treated as the study already being present
                // in the database.
                if (!_DataLayer.InsertNewStudy(pri))
                {
                    //if same one already contained - update it 
                    if (GlobalObjects.CurrentProcedure is LocalArchiveAdditionProcedure)
                    {
                        List<string> foldersList = new List<string>();
                        // An existing study is rescanned from its archive folder, named by
                        // StudyInstanceUID under the local archive path.
                        foldersList.Add(System.IO.Path.Combine (Program.GetLocalArchivePath(), pri.StudyInstanceUID));
                        _DataLayer.RebuildFromFiles(null, foldersList, false);
                    }
                }
            }
            string sendErr = "";
            // The action is read from the radio buttons at this point, on the worker thread,
            // rather than from the parameters snapshot.
            if (rbSendToPACS.Checked)
                sendErr = SendToPACS();
            else if (rbDICOMDIR.Checked)
            {
	            // The DICOMDIR is built over the procedure's output path, which is also what the
	            // end form receives.
	            DICOMCommon.DICOMDIRHandler.CreateDICOMDIR(pri.OutputPath);
	            // Reads the saved setting rather than the checkbox; SaveGlobalSettings keeps the
	            // two in step whenever an option changes.
	            if (MODALIZERPlus.Properties.Settings.Default.CopyApplication)
	            {
	            	// The viewer is copied from the directory of the running executable into the
	            	// output path.
	            	DICOMDIRHandler.CopyViewerToDestination(new FileInfo(Application.ExecutablePath).DirectoryName,
	            	                                           pri.OutputPath);
	            }
            }

            OnConverisonEnd(sendErr);
        }

        #endregion

        /// <summary>
        /// Writes the page's options into the user settings and saves them; called by every option
        /// change handler.
        /// </summary>
        private void SaveGlobalSettings()
        {
            // The four format flags are exclusive: exactly one becomes true, and Automatic is the
            // fallback when none of the other three buttons is checked.
            if (radioDicomJpeg.Checked)
            {
                MODALIZERPlus.Properties.Settings.Default.convertJpeg = true;
                MODALIZERPlus.Properties.Settings.Default.ConvertJpeg2000 = false;
                MODALIZERPlus.Properties.Settings.Default.convertUncompressed = false;
                MODALIZERPlus.Properties.Settings.Default.convertAutomatic = false;
            }
            else if (radioDicomJ2k.Checked)
            {
                MODALIZERPlus.Properties.Settings.Default.convertJpeg = false;
                MODALIZERPlus.Properties.Settings.Default.ConvertJpeg2000 = true;
                MODALIZERPlus.Properties.Settings.Default.convertUncompressed = false;
                MODALIZERPlus.Properties.Settings.Default.convertAutomatic = false;
            }
            else
            {
                if (radioDicomUncompressed.Checked)
                {
                    MODALIZERPlus.Properties.Settings.Default.convertJpeg = false;
                    MODALIZERPlus.Properties.Settings.Default.ConvertJpeg2000 = false;
                    MODALIZERPlus.Properties.Settings.Default.convertUncompressed = true;
                    MODALIZERPlus.Properties.Settings.Default.convertAutomatic = false;
                }
                else
                {
                    MODALIZERPlus.Properties.Settings.Default.convertJpeg = false;
                    MODALIZERPlus.Properties.Settings.Default.ConvertJpeg2000 = false;
                    MODALIZERPlus.Properties.Settings.Default.convertUncompressed = false;
                    MODALIZERPlus.Properties.Settings.Default.convertAutomatic = true;
                }
            }
            // PDF and SR flags are also exclusive; SR is stored whenever PDF is unchecked.
            if (rbPDF.Checked)
            {
                MODALIZERPlus.Properties.Settings.Default.PDFReport = true;
                MODALIZERPlus.Properties.Settings.Default.SRReport = false;
            }
            else
            {
                MODALIZERPlus.Properties.Settings.Default.PDFReport =  false;
                MODALIZERPlus.Properties.Settings.Default.SRReport =  true;
            }
            // Disabled first so the copy-viewer option becomes available only for a DICOMDIR
            // action on a non-query procedure.
            cbCopyApplication.Enabled = false;
            //Don't save this for query procedures
            if (!(GlobalObjects.CurrentProcedure is QueryAdditionProcedure))
            {
	            // Stores "Convert", "DICOMDIR" or "PACS", the exact strings ConvertForm_Load
	            // switches on.
	            if (rbConvert.Checked)
	            {
	                MODALIZERPlus.Properties.Settings.Default.ConvertAction = "Convert";
	            }
	            else if (rbDICOMDIR.Checked)
	            {
	                MODALIZERPlus.Properties.Settings.Default.ConvertAction = "DICOMDIR";
	                cbCopyApplication.Enabled = true;
	            }
	            else
	            {
	                MODALIZERPlus.Properties.Settings.Default.ConvertAction = "PACS";
	            }
            }

            MODALIZERPlus.Properties.Settings.Default.invertImages = cbInvert.Checked;
            MODALIZERPlus.Properties.Settings.Default.multiFrame = checkBoxMultiFrame.Checked;
            // The copy-viewer choice is saved even while the checkbox is disabled.
            MODALIZERPlus.Properties.Settings.Default.CopyApplication = cbCopyApplication.Checked;
            MODALIZERPlus.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Returns an empty string on success, or an error text for OnConverisonEnd, and records
        /// the result in _SendSucc.
        /// </summary>
        private string SendToPACS()
        {
            ProcedureInfo pi = GlobalObjects.CurrentProcedure.GetProcedureInfo();
            // Cleared first so a failed send never leaves commit marked available from an earlier
            // run.
            pi.CommitAvailable = false;
            ServerInfo RemoteAE = _remAppl;
            string[] filesToSend = GlobalObjects.CurrentProcedure.GetFilesToSend();
            // Resizes the progress bar to the number of files about to be sent.
            OnSendingStart(filesToSend.Length);
            _SendSucc = false;
            try
            {
                //send to PACS
                _SendSucc = PACSInteraction.SendToPACS(filesToSend, Program.config.GetStringValue("LocalAEEdit"), RemoteAE.TargetAE,
                                             RemoteAE.TargetHostName, RemoteAE.TargetPort, Program.config.GetIntegerValue("StorageTimeout"), RemoteAE.UseTLS,
                                             Program._DicomSecurity, GlobalObjects.PathToLogs, new OnFileSentEventHandler(OnFileSent));
                // On success, local-archive mode records the study as stored on this server;
                // otherwise the procedure is only flagged as ready for commit.
                if (_SendSucc)
                {
                    if (UseLocal)
                        _DataLayer.UpdateStatus(pi.PatientInfo.Patient_ID, pi.StudyInstanceUID, StudyStatus.Stored_Remotely, RemoteAE.TargetAE, RemoteAE.TargetHostName, (int)RemoteAE.TargetPort);
                    else
                        pi.CommitAvailable = true;
                }
                // Commit runs only after a successful send, in local-archive mode, and when the
                // Commit key exists and is true.
                if (_SendSucc && UseLocal && Program.config.IsKeyExists("Commit") && Program.config.GetBooleanValue("Commit"))
                {
                    string error = "";
                    if (PACSInteraction.Commit(filesToSend, Program.config.GetStringValue("LocalAEEdit"), RemoteAE.TargetAE,
                                             RemoteAE.TargetHostName, RemoteAE.TargetPort, Program.config.GetIntegerValue("StorageTimeout"), RemoteAE.UseTLS,
                                             Program._DicomSecurity, ref error))
                    {
                        _DataLayer.UpdateStatus(pi.PatientInfo.Patient_ID, pi.StudyInstanceUID, StudyStatus.Committed, RemoteAE.TargetAE, RemoteAE.TargetHostName, (int)RemoteAE.TargetPort);
                    }
                    else
                    {
                        // A commit failure turns the whole send into a failure, and the commit's
                        // own error text is returned.
                        _SendSucc = false;
                        return error ;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception's message becomes the error text; _SendSucc keeps the value it had
                // when the exception was thrown.
                return ex.Message;
            }
            return "";
        }

        /// <summary>
        /// Counts every callback whether or not that file was stored, so three files always drive
        /// the bar through 1, 2, 3.
        /// </summary>
        private void OnFileSent(bool Succ, string FilePath)
        {
            SentCounter++;
            UpdateProgressBarFromConvertion(SentCounter);
        }

        #region UI Control events

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            fbd.ShowNewFolderButton = true;
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                dicomsFolder.Text = fbd.SelectedPath;
                // The setting keeps the folder the user picked, even when a per-run subfolder is
                // shown below.
                MODALIZERPlus.Properties.Settings.Default.dicomsFolder = fbd.SelectedPath;
                if (Program.config.GetBooleanValue("CreateNewFolderEachRun"))
                {//create new folder each conversion -user selection will be considered as BASE folder
                    // The run subfolder normally doesn't exist yet, so dicomsFolder_TextChanged
                    // leaves the saved base folder untouched.
                    dicomsFolder.Text = CreateRunFolder(MODALIZERPlus.Properties.Settings.Default.dicomsFolder);
                }
                tt.SetToolTip(dicomsFolder, dicomsFolder.Text);
            }
        }

        /// <summary>
        /// Builds a path only and creates no directory. Characters invalid in file names become
        /// underscores, e.g. a patient name "A B:C" under base X gives X\A_B_C\&lt;timestamp&gt;;
        /// an empty name puts the timestamp folder directly under the base.
        /// </summary>
        private string CreateRunFolder(string DestPath)
        {
            string folderName;

            string patient_name = GlobalObjects.CurrentProcedure.GetProcedureInfo().PatientInfo.Patient_Name;
            
            if (patient_name != string.Empty)
            {
                string goodFN = patient_name.Replace(" ", "_").Replace("\\", "_").Replace("/", "_").Replace(":", "_").Replace("*"
                    , "_").Replace("?", "_").Replace("\"", "_").Replace("<", "_").Replace(">", "_").Replace("|", "_").Replace("\n", "_");
                folderName = Path.Combine(DestPath, goodFN);

                folderName = Path.Combine(folderName, DateTime.Now.ToString("yyyyMMddhhmmssttt"));
            }
            else
            {
                folderName = Path.Combine(DestPath, DateTime.Now.ToString("yyyyMMddhhmmssttt"));
            }
            return folderName;
        }

        /// <summary>
        /// Turns on double buffering for the header and data panels through the host's helper.
        /// </summary>
        private void SetDoubleBuff()
        {
            StartForm.SetDoubleBurrefingOnControl(pbCaption);
            StartForm.SetDoubleBurrefingOnControl(lblScreenTitle);
            StartForm.SetDoubleBurrefingOnControl(lblTitle);
            StartForm.SetDoubleBurrefingOnControl(pnlDumbLine);
            StartForm.SetDoubleBurrefingOnControl(pnlDumbLine1);
            StartForm.SetDoubleBurrefingOnControl(pnlData);
            StartForm.SetDoubleBurrefingOnControl(pnlLine);
        }

        /// <summary>
        /// Restores the page from settings and configuration, then attaches the option handlers, so
        /// most of these assignments don't write settings back.
        /// </summary>
        private void ConvertForm_Load(object sender, EventArgs e)
        {
            SetDoubleBuff();

            UseLocal = Program.config.IsKeyExists("UseLocalArchive") && Program.config.GetBooleanValue("UseLocalArchive");
            string folder = MODALIZERPlus.Properties.Settings.Default.dicomsFolder;
            // A saved folder that no longer exists falls back to the per-user Documents folder.
            if (!System.IO.Directory.Exists(folder))
            {
                folder = GlobalObjects.specialPaths.PerUserDocuments;
            }
            // With CreateNewFolderEachRun, each opening of the page gets a fresh timestamped
            // subfolder under the chosen base.
            if (Program.config.GetBooleanValue("CreateNewFolderEachRun"))
            {
                folder = CreateRunFolder(folder);
            }

            dicomsFolder.Text = folder;

            //convert
            cbCopyApplication.Enabled = false;
            cbCopyApplication.Checked = MODALIZERPlus.Properties.Settings.Default.CopyApplication;

            txtReportTitle.Text = "Report filled in and Images taken using MODALIZER+";
            if (GlobalObjects.CurrentProcedure is ScheduledProcedure)
            {
                ProcedureInfo pri = GlobalObjects.CurrentProcedure.GetProcedureInfo();
                // Joins the requested and scheduled step descriptions. If both are empty the
                // result trims to "/", and the default title is kept.
                string s = pri.RequestedProcedureDescription.Trim() + " / " + pri.ScheduledProcedureStepDescription.Trim();
                if (s.Trim() != "/") txtReportTitle.Text = s;
            }
            // Query procedures are always sent to PACS, and the user can't change either the
            // action or the server.
            if (GlobalObjects.CurrentProcedure is QueryAdditionProcedure)
            {
                rbSendToPACS.Checked = true;
                cbRemotes.Enabled = false;
                rbConvert.Enabled = false;
                rbDICOMDIR.Enabled = false;
            }
            else
            {
                if (UseLocal)
                {//only non default section available
                    // In local-archive mode any saved action other than "PACS", including
                    // "DICOMDIR", becomes Convert.
                    if (MODALIZERPlus.Properties.Settings.Default.ConvertAction == "PACS")
                    {
                        rbSendToPACS.Checked = true;
                    }
                    else
                        rbConvert.Checked = true;
                    rbDICOMDIR.Enabled = false;
                }
                else
                {
                    // An unknown or empty saved action matches no case and leaves the initial
                    // Convert selection unchanged.
                    switch (MODALIZERPlus.Properties.Settings.Default.ConvertAction)
                    {
                        case "Convert":
                            rbConvert.Checked = true;
                            break;
                        case "DICOMDIR":
                            rbDICOMDIR.Checked = true;
                            cbCopyApplication.Enabled = true;
                            break;
                        case "PACS":
                            rbSendToPACS.Checked = true;
                            break;
                    }
                }
            }

            // If every saved format flag is false, Automatic ends up unchecked too and no format
            // button is checked; BuildConversionParameters then still chooses Automatic.
            radioDicomJpeg.Checked = MODALIZERPlus.Properties.Settings.Default.convertJpeg;
            radioDicomJ2k.Checked = MODALIZERPlus.Properties.Settings.Default.ConvertJpeg2000;
            radioDicomUncompressed.Checked = MODALIZERPlus.Properties.Settings.Default.convertUncompressed;
            radioDicomAutomatic.Checked = MODALIZERPlus.Properties.Settings.Default.convertAutomatic;

            rbPDF.Checked = MODALIZERPlus.Properties.Settings.Default.PDFReport;
            rbSR.Checked = MODALIZERPlus.Properties.Settings.Default.SRReport;

            // The saved quality must lie in the TrackBar's 10..100 range, or the assignment
            // throws. The change also updates lblQuality through trbQuality_ValueChanged.
            trbQuality.Value = MODALIZERPlus.Properties.Settings.Default.CompressionQuality;
            trbQuality.Enabled = radioDicomJpeg.Checked || radioDicomJ2k.Checked;
            checkBoxMultiFrame.Checked = MODALIZERPlus.Properties.Settings.Default.multiFrame;

            // cbInvert's handler is already attached, so a change here calls SaveGlobalSettings.
            cbInvert.Checked = MODALIZERPlus.Properties.Settings.Default.invertImages;

            LoadRemoteList();

            //Events
            rbConvert.CheckedChanged += new EventHandler(rbConvert_CheckedChanged);
            // These handlers, like the rbConvert one just above, are attached only after the saved
            // values are restored, so those restores don't call SaveGlobalSettings.
            rbDICOMDIR.CheckedChanged += new EventHandler(rbDICOMDIR_CheckedChanged);
            rbSendToPACS.CheckedChanged += new EventHandler(rbSendToPACS_CheckedChanged);
            radioDicomJ2k.CheckedChanged += new EventHandler(radioDicomJ2k_CheckedChanged);
            radioDicomJpeg.CheckedChanged += new EventHandler(radioDicomJpeg_CheckedChanged);
            radioDicomUncompressed.CheckedChanged += new EventHandler(radioDicomUncompressed_CheckedChanged);
            radioDicomAutomatic.CheckedChanged += new EventHandler(radioDicomAutomatic_CheckedChanged);
            rbPDF.CheckedChanged += new EventHandler(rbPDF_CheckedChanged);
            rbSR.CheckedChanged += new EventHandler(rbSR_CheckedChanged);
            // The copy-viewer checkbox shares the invert handler, which simply saves all settings.
            cbCopyApplication.CheckedChanged += new EventHandler(cbInvert_CheckedChanged);
            // Local-archive mode overrides any folder chosen above and locks the folder controls.
            if (UseLocal)
            {
                dicomsFolder.Enabled = false;
                btnBrowse.Enabled = false;
                string localPath = Program.GetLocalArchivePath();
                dicomsFolder.Text = localPath;
            }
        }

        /// <summary>
        /// Binds the configured servers to the combo box and preselects the procedure's preferred
        /// destination, falling back to the configured default.
        /// </summary>
        public void LoadRemoteList()
        {
            DefaultIndex = -1;
            List<ServerInfo> remList = Program.config.LoadRemoteServers(out DefaultIndex);

            cbRemotes.DataSource = remList;
            cbRemotes.DisplayMember = "TargetAE";
            cbRemotes.ValueMember = "TargetAE";

            ServerInfo preferedDest = GlobalObjects.CurrentProcedure.GetProcedureInfo().PreferredDestination;
            if (preferedDest != null)
            {
                // Selection is matched by TargetAE, which is also the ValueMember set above.
                cbRemotes.SelectedValue = preferedDest.TargetAE;
            }
            else
            {
                if (DefaultIndex > -1)
                {
                    cbRemotes.SelectedIndex = DefaultIndex;
                }
            }
        }

        /// <summary>
        /// Only a folder that already exists is remembered, so typing a partial path doesn't
        /// overwrite the saved folder.
        /// </summary>
        private void dicomsFolder_TextChanged(object sender, EventArgs e)
        {
            if (System.IO.Directory.Exists(dicomsFolder.Text))
            {
                MODALIZERPlus.Properties.Settings.Default.dicomsFolder = dicomsFolder.Text;
            }
        }

        /// <summary>
        /// Accepts only file drops and shows them as a copy.
        /// </summary>
        private void ConvertForm_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Dropped files are passed to the host form as an Array to handle.
        /// </summary>
        private void ConvertForm_DragDrop(object sender, DragEventArgs e)
        {
            if (_parForm != null)
            {
                _parForm.HandleDragDrop((Array)e.Data.GetData(DataFormats.FileDrop));
            }
        }

        #region Checked changes

        /// <summary>
        /// Enables the quality slider only while JPEG is checked; the J2K handler does the same for
        /// J2K.
        /// </summary>
        private void radioDicomJpeg_CheckedChanged(object sender, EventArgs e)
        {
            SaveGlobalSettings();
            trbQuality.Enabled = radioDicomJpeg.Checked;
        }

        private void radioDicomUncompressed_CheckedChanged(object sender, EventArgs e)
        {
            SaveGlobalSettings();
        }

        private void rbConvert_CheckedChanged(object sender, EventArgs e)
        {
            SaveGlobalSettings();
        }

        private void rbDICOMDIR_CheckedChanged(object sender, EventArgs e)
        {
            SaveGlobalSettings();
        }

        private void rbSendToPACS_CheckedChanged(object sender, EventArgs e)
        {
            SaveGlobalSettings();
        }

        private void radioDicomAutomatic_CheckedChanged(object sender, EventArgs e)
        {
            SaveGlobalSettings();
        }

        /// <summary>
        /// Updates the percentage label and the setting, but does not call Save.
        /// </summary>
        private void trbQuality_ValueChanged(object sender, EventArgs e)
        {
            lblQuality.Text = trbQuality.Value.ToString() + "%";
            MODALIZERPlus.Properties.Settings.Default.CompressionQuality = trbQuality.Value;
        }

        private void rbSR_CheckedChanged(object sender, EventArgs e)
        {
           SaveGlobalSettings();
        }
        
        private void rbPDF_CheckedChanged(object sender, EventArgs e)
        {
           SaveGlobalSettings();
        }

        #endregion

        #endregion

        /// <summary>
        /// Display text for a server, e.g. Description "Main", AE "STORE", host "h1" and port 104
        /// show as "Main [STORE, h1:104]".
        /// </summary>
        private void cbRemotes_Format(object sender, ListControlConvertEventArgs e)
        {
            ServerInfo si = (ServerInfo)e.ListItem;
            e.Value = si.Description + " [" + si.TargetAE + ", " + si.TargetHostName + ":" + si.TargetPort.ToString() + "]";
        }

        private void radioDicomJ2k_CheckedChanged(object sender, System.EventArgs e)
        {
            SaveGlobalSettings();
            trbQuality.Enabled = radioDicomJ2k.Checked;
        }

        private void cbInvert_CheckedChanged(object sender, System.EventArgs e)
        {
            SaveGlobalSettings();
        }

        private void ConvertForm_Shown(object sender, EventArgs e)
        {
            // Asks the host to show its warning when Encoding.Default reports the UTF-8 code page
            // while the UseUnicode option is off.
            if (Encoding.Default.CodePage == Encoding.UTF8.CodePage && !Program.config.GetBooleanValue("UseUnicode"))
                this._parForm.ShowForcedUnicodeWarning();
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns the ToolTip, so disposing it releases that tool tip as
            // well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(
                typeof(ConvertForm));
            this.label12 = new System.Windows.Forms.Label();
            this.lblQuality = new System.Windows.Forms.Label();
            this.lblCompressiion = new System.Windows.Forms.Label();
            this.trbQuality = new System.Windows.Forms.TrackBar();
            this.radioDicomAutomatic = new System.Windows.Forms.RadioButton();
            this.radioDicomUncompressed = new System.Windows.Forms.RadioButton();
            this.radioDicomJpeg = new System.Windows.Forms.RadioButton();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.fbd = new System.Windows.Forms.FolderBrowserDialog();
            this.cbRemotes = new System.Windows.Forms.ComboBox();
            this.cbCopyApplication = new System.Windows.Forms.CheckBox();
            this.rbSendToPACS = new System.Windows.Forms.RadioButton();
            this.rbDICOMDIR = new System.Windows.Forms.RadioButton();
            this.rbConvert = new System.Windows.Forms.RadioButton();
            this.tt = new System.Windows.Forms.ToolTip(this.components);
            this.rbPDF = new System.Windows.Forms.RadioButton();
            this.rbSR = new System.Windows.Forms.RadioButton();
            this.checkBoxMultiFrame = new System.Windows.Forms.CheckBox();
            this.radioDicomJ2k = new System.Windows.Forms.RadioButton();
            this.cbInvert = new System.Windows.Forms.CheckBox();
            this.pb1 = new System.Windows.Forms.ProgressBar();
            this.lblInfo = new System.Windows.Forms.Label();
            this.dicomsFolder = new System.Windows.Forms.TextBox();
            this.txtReportTitle = new System.Windows.Forms.TextBox();
            this.pnlReport = new System.Windows.Forms.Panel();
            this.lblReport = new System.Windows.Forms.Label();
            this.pnlData = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblAction = new System.Windows.Forms.Label();
            this.pnlCompression = new System.Windows.Forms.Panel();
            this.lblFormat = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblScreenTitle = new System.Windows.Forms.Label();
            this.pbCaption = new System.Windows.Forms.PictureBox();
            this.pnlLine = new System.Windows.Forms.Panel();
            this.pnlDumbLine1 = new System.Windows.Forms.Panel();
            this.pnlDumbLine = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.trbQuality)).BeginInit();
            this.pnlReport.SuspendLayout();
            this.pnlData.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlCompression.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCaption)).BeginInit();
            this.pnlDumbLine1.SuspendLayout();
            this.SuspendLayout();
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.label12.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(40, 81);
            this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(108, 22);
            this.label12.TabIndex = 54;
            this.label12.Text = "Report Title";
            this.lblQuality.AutoSize = true;
            this.lblQuality.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(192)))), ((int)(((byte)(204)))));
            this.lblQuality.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblQuality.ForeColor = System.Drawing.Color.Black;
            this.lblQuality.Location = new System.Drawing.Point(716, 55);
            this.lblQuality.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblQuality.Name = "lblQuality";
            this.lblQuality.Size = new System.Drawing.Size(49, 22);
            this.lblQuality.TabIndex = 56;
            this.lblQuality.Text = "50%";
            this.lblCompressiion.AutoSize = true;
            this.lblCompressiion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(192)))), ((int)(((byte)(204)))));
            this.lblCompressiion.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCompressiion.ForeColor = System.Drawing.Color.Black;
            this.lblCompressiion.Location = new System.Drawing.Point(13, 55);
            this.lblCompressiion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCompressiion.Name = "lblCompressiion";
            this.lblCompressiion.Size = new System.Drawing.Size(209, 22);
            this.lblCompressiion.TabIndex = 55;
            this.lblCompressiion.Text = "Compression quality:";
            this.trbQuality.AutoSize = false;
            this.trbQuality.Enabled = false;
            this.trbQuality.Location = new System.Drawing.Point(373, 55);
            this.trbQuality.Margin = new System.Windows.Forms.Padding(4);
            this.trbQuality.Maximum = 100;
            this.trbQuality.Minimum = 10;
            this.trbQuality.Name = "trbQuality";
            this.trbQuality.Size = new System.Drawing.Size(348, 30);
            this.trbQuality.TabIndex = 4;
            this.trbQuality.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trbQuality.Value = 50;
            this.trbQuality.ValueChanged += new System.EventHandler(this.trbQuality_ValueChanged);
            this.radioDicomAutomatic.AutoSize = true;
            this.radioDicomAutomatic.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(192)))), ((int)(((byte)(204)))));
            this.radioDicomAutomatic.Checked = true;
            this.radioDicomAutomatic.Font = new System.Drawing.Font("Arial", 11.25F);
            this.radioDicomAutomatic.ForeColor = System.Drawing.Color.Black;
            this.radioDicomAutomatic.Location = new System.Drawing.Point(724, 12);
            this.radioDicomAutomatic.Margin = new System.Windows.Forms.Padding(4);
            this.radioDicomAutomatic.Name = "radioDicomAutomatic";
            this.radioDicomAutomatic.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.radioDicomAutomatic.Size = new System.Drawing.Size(122, 26);
            this.radioDicomAutomatic.TabIndex = 3;
            this.radioDicomAutomatic.TabStop = true;
            this.radioDicomAutomatic.Text = "Automatic";
            this.tt.SetToolTip(this.radioDicomAutomatic, "JPEG and J2K images will be converted using JPEG and J2K transfer syntaxes (respectively) and others as uncompressed");
            this.radioDicomAutomatic.UseVisualStyleBackColor = false;
            this.radioDicomUncompressed.AutoSize = true;
            this.radioDicomUncompressed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(192)))), ((int)(((byte)(204)))));
            this.radioDicomUncompressed.Font = new System.Drawing.Font("Arial", 11.25F);
            this.radioDicomUncompressed.ForeColor = System.Drawing.Color.Black;
            this.radioDicomUncompressed.Location = new System.Drawing.Point(553, 12);
            this.radioDicomUncompressed.Margin = new System.Windows.Forms.Padding(4);
            this.radioDicomUncompressed.Name = "radioDicomUncompressed";
            this.radioDicomUncompressed.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.radioDicomUncompressed.Size = new System.Drawing.Size(168, 26);
            this.radioDicomUncompressed.TabIndex = 2;
            this.radioDicomUncompressed.Text = "Uncompressed";
            this.tt.SetToolTip(this.radioDicomUncompressed, "Image files will be converted uncompressed");
            this.radioDicomUncompressed.UseVisualStyleBackColor = false;
            this.radioDicomJpeg.AutoSize = true;
            this.radioDicomJpeg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(192)))), ((int)(((byte)(204)))));
            this.radioDicomJpeg.Font = new System.Drawing.Font("Arial", 11.25F);
            this.radioDicomJpeg.ForeColor = System.Drawing.Color.Black;
            this.radioDicomJpeg.Location = new System.Drawing.Point(373, 12);
            this.radioDicomJpeg.Margin = new System.Windows.Forms.Padding(4);
            this.radioDicomJpeg.Name = "radioDicomJpeg";
            this.radioDicomJpeg.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.radioDicomJpeg.Size = new System.Drawing.Size(81, 26);
            this.radioDicomJpeg.TabIndex = 1;
            this.radioDicomJpeg.Text = "Jpeg";
            this.tt.SetToolTip(this.radioDicomJpeg, "Image files will be converted as JPEG");
            this.radioDicomJpeg.UseVisualStyleBackColor = false;
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.AutoSize = true;
            this.btnBrowse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.btnBrowse.FlatAppearance.BorderSize = 0;
            this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrowse.Font = new System.Drawing.Font("Arial", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.btnBrowse.ForeColor = System.Drawing.Color.Black;
            this.btnBrowse.Location = new System.Drawing.Point(1009, 25);
            this.btnBrowse.Margin = new System.Windows.Forms.Padding(4);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(121, 39);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tt.SetToolTip(this.btnBrowse, "Select destination folder");
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.label2.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(39, 33);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(164, 22);
            this.label2.TabIndex = 50;
            this.label2.Text = "Destination Folder";
            this.fbd.ShowNewFolderButton = false;
            this.cbRemotes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbRemotes.BackColor = System.Drawing.Color.White;
            this.cbRemotes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRemotes.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbRemotes.FormattingEnabled = true;
            this.cbRemotes.Location = new System.Drawing.Point(373, 127);
            this.cbRemotes.Margin = new System.Windows.Forms.Padding(4);
            this.cbRemotes.Name = "cbRemotes";
            this.cbRemotes.Size = new System.Drawing.Size(623, 30);
            this.cbRemotes.TabIndex = 5;
            this.cbRemotes.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cbRemotes_Format);
            this.cbCopyApplication.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbCopyApplication.AutoSize = true;
            this.cbCopyApplication.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(192)))), ((int)(((byte)(204)))));
            this.cbCopyApplication.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cbCopyApplication.ForeColor = System.Drawing.Color.Black;
            this.cbCopyApplication.Location = new System.Drawing.Point(373, 87);
            this.cbCopyApplication.Margin = new System.Windows.Forms.Padding(4);
            this.cbCopyApplication.Name = "cbCopyApplication";
            this.cbCopyApplication.Size = new System.Drawing.Size(350, 26);
            this.cbCopyApplication.TabIndex = 3;
            this.cbCopyApplication.Text = "Include DICOM Viewer to DICOMDIR";
            this.tt.SetToolTip(this.cbCopyApplication, "If checked - copy DICOM Viewer Standalone Application so the DICOM files can be viewed automatically by clicking DICOMViewer.exe");
            this.cbCopyApplication.UseVisualStyleBackColor = false;
            this.rbSendToPACS.AutoSize = true;
            this.rbSendToPACS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(192)))), ((int)(((byte)(204)))));
            this.rbSendToPACS.Font = new System.Drawing.Font("Arial", 11.25F);
            this.rbSendToPACS.ForeColor = System.Drawing.Color.Black;
            this.rbSendToPACS.Location = new System.Drawing.Point(31, 129);
            this.rbSendToPACS.Margin = new System.Windows.Forms.Padding(4);
            this.rbSendToPACS.Name = "rbSendToPACS";
            this.rbSendToPACS.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.rbSendToPACS.Size = new System.Drawing.Size(270, 26);
            this.rbSendToPACS.TabIndex = 4;
            this.rbSendToPACS.Text = "Convert and send to PACS:";
            this.rbSendToPACS.UseVisualStyleBackColor = false;
            this.rbDICOMDIR.AutoSize = true;
            this.rbDICOMDIR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(192)))), ((int)(((byte)(204)))));
            this.rbDICOMDIR.Font = new System.Drawing.Font("Arial", 11.25F);
            this.rbDICOMDIR.ForeColor = System.Drawing.Color.Black;
            this.rbDICOMDIR.Location = new System.Drawing.Point(31, 87);
            this.rbDICOMDIR.Margin = new System.Windows.Forms.Padding(4);
            this.rbDICOMDIR.Name = "rbDICOMDIR";
            this.rbDICOMDIR.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.rbDICOMDIR.Size = new System.Drawing.Size(301, 26);
            this.rbDICOMDIR.TabIndex = 2;
            this.rbDICOMDIR.Text = "Convert and create DICOMDIR";
            this.rbDICOMDIR.UseVisualStyleBackColor = false;
            this.rbConvert.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rbConvert.AutoSize = true;
            this.rbConvert.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(192)))), ((int)(((byte)(204)))));
            this.rbConvert.Checked = true;
            this.rbConvert.Font = new System.Drawing.Font("Arial", 11.25F);
            this.rbConvert.ForeColor = System.Drawing.Color.Black;
            this.rbConvert.Location = new System.Drawing.Point(31, 49);
            this.rbConvert.Margin = new System.Windows.Forms.Padding(4);
            this.rbConvert.Name = "rbConvert";
            this.rbConvert.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.rbConvert.Size = new System.Drawing.Size(104, 26);
            this.rbConvert.TabIndex = 1;
            this.rbConvert.TabStop = true;
            this.rbConvert.Text = "Convert";
            this.rbConvert.UseVisualStyleBackColor = false;
            this.tt.AutoPopDelay = 20000;
            this.tt.InitialDelay = 500;
            this.tt.ReshowDelay = 100;
            this.rbPDF.AutoSize = true;
            this.rbPDF.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(192)))), ((int)(((byte)(204)))));
            this.rbPDF.Font = new System.Drawing.Font("Arial", 11.25F);
            this.rbPDF.ForeColor = System.Drawing.Color.Black;
            this.rbPDF.Location = new System.Drawing.Point(515, 11);
            this.rbPDF.Margin = new System.Windows.Forms.Padding(4);
            this.rbPDF.Name = "rbPDF";
            this.rbPDF.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.rbPDF.Size = new System.Drawing.Size(107, 26);
            this.rbPDF.TabIndex = 2;
            this.rbPDF.Text = "PDF file";
            this.tt.SetToolTip(this.rbPDF, "The Report will be saved as encapsulated PDF");
            this.rbPDF.UseVisualStyleBackColor = false;
            this.rbSR.AutoSize = true;
            this.rbSR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(192)))), ((int)(((byte)(204)))));
            this.rbSR.Checked = true;
            this.rbSR.Font = new System.Drawing.Font("Arial", 11.25F);
            this.rbSR.ForeColor = System.Drawing.Color.Black;
            this.rbSR.Location = new System.Drawing.Point(373, 11);
            this.rbSR.Margin = new System.Windows.Forms.Padding(4);
            this.rbSR.Name = "rbSR";
            this.rbSR.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.rbSR.Size = new System.Drawing.Size(139, 26);
            this.rbSR.TabIndex = 1;
            this.rbSR.TabStop = true;
            this.rbSR.Text = "DICOM SR ";
            this.tt.SetToolTip(this.rbSR, "Structured Report  (DICOM S/R) will be created");
            this.rbSR.UseVisualStyleBackColor = false;
            this.checkBoxMultiFrame.AutoSize = true;
            this.checkBoxMultiFrame.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.checkBoxMultiFrame.Font = new System.Drawing.Font("Arial", 11.25F);
            this.checkBoxMultiFrame.ForeColor = System.Drawing.Color.Black;
            this.checkBoxMultiFrame.Location = new System.Drawing.Point(81, 305);
            this.checkBoxMultiFrame.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxMultiFrame.Name = "checkBoxMultiFrame";
            this.checkBoxMultiFrame.Size = new System.Drawing.Size(266, 26);
            this.checkBoxMultiFrame.TabIndex = 6;
            this.checkBoxMultiFrame.Text = "Create one Multi-Frame File";
            this.tt.SetToolTip(this.checkBoxMultiFrame, "If checked - one multi-frame DICOM file will be created from selected image files." +
                    "  NOTE: all image files must be of same dimensions");
            this.checkBoxMultiFrame.UseVisualStyleBackColor = false;
            this.radioDicomJ2k.AutoSize = true;
            this.radioDicomJ2k.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(192)))), ((int)(((byte)(204)))));
            this.radioDicomJ2k.Font = new System.Drawing.Font("Arial", 11.25F);
            this.radioDicomJ2k.ForeColor = System.Drawing.Color.Black;
            this.radioDicomJ2k.Location = new System.Drawing.Point(464, 14);
            this.radioDicomJ2k.Margin = new System.Windows.Forms.Padding(4);
            this.radioDicomJ2k.Name = "radioDicomJ2k";
            this.radioDicomJ2k.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.radioDicomJ2k.Size = new System.Drawing.Size(68, 26);
            this.radioDicomJ2k.TabIndex = 57;
            this.radioDicomJ2k.Text = "J2k";
            this.tt.SetToolTip(this.radioDicomJ2k, "Image files will be converted as JPEG-2000");
            this.radioDicomJ2k.UseVisualStyleBackColor = false;
            this.cbInvert.AutoSize = true;
            this.cbInvert.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.cbInvert.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cbInvert.ForeColor = System.Drawing.Color.Black;
            this.cbInvert.Location = new System.Drawing.Point(414, 305);
            this.cbInvert.Margin = new System.Windows.Forms.Padding(4);
            this.cbInvert.Name = "cbInvert";
            this.cbInvert.Size = new System.Drawing.Size(148, 26);
            this.cbInvert.TabIndex = 55;
            this.cbInvert.Text = "Invert Images";
            this.tt.SetToolTip(this.cbInvert, "If checked - all non J2K images will be color-inverted");
            this.cbInvert.UseVisualStyleBackColor = false;
            this.cbInvert.CheckedChanged += new System.EventHandler(this.cbInvert_CheckedChanged);
            this.pb1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pb1.Location = new System.Drawing.Point(53, 718);
            this.pb1.Margin = new System.Windows.Forms.Padding(4);
            this.pb1.Name = "pb1";
            this.pb1.Size = new System.Drawing.Size(1160, 28);
            this.pb1.TabIndex = 61;
            this.pb1.Visible = false;
            this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblInfo.AutoSize = true;
            this.lblInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblInfo.ForeColor = System.Drawing.Color.Yellow;
            this.lblInfo.Location = new System.Drawing.Point(49, 693);
            this.lblInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(59, 25);
            this.lblInfo.TabIndex = 62;
            this.lblInfo.Text = "Info";
            this.lblInfo.Visible = false;
            this.dicomsFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dicomsFolder.BackColor = System.Drawing.Color.White;
            this.dicomsFolder.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dicomsFolder.Location = new System.Drawing.Point(207, 30);
            this.dicomsFolder.Margin = new System.Windows.Forms.Padding(4);
            this.dicomsFolder.Name = "dicomsFolder";
            this.dicomsFolder.Size = new System.Drawing.Size(831, 26);
            this.dicomsFolder.TabIndex = 1;
            this.dicomsFolder.Tag = "";
            this.txtReportTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtReportTitle.BackColor = System.Drawing.Color.White;
            this.txtReportTitle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtReportTitle.Location = new System.Drawing.Point(207, 78);
            this.txtReportTitle.Margin = new System.Windows.Forms.Padding(4);
            this.txtReportTitle.Name = "txtReportTitle";
            this.txtReportTitle.Size = new System.Drawing.Size(831, 26);
            this.txtReportTitle.TabIndex = 3;
            this.pnlReport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlReport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(192)))), ((int)(((byte)(204)))));
            this.pnlReport.Controls.Add(this.rbPDF);
            this.pnlReport.Controls.Add(this.rbSR);
            this.pnlReport.Controls.Add(this.lblReport);
            this.pnlReport.Location = new System.Drawing.Point(41, 126);
            this.pnlReport.Margin = new System.Windows.Forms.Padding(4);
            this.pnlReport.Name = "pnlReport";
            this.pnlReport.Size = new System.Drawing.Size(1080, 50);
            this.pnlReport.TabIndex = 4;
            this.lblReport.AutoSize = true;
            this.lblReport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(192)))), ((int)(((byte)(204)))));
            this.lblReport.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblReport.ForeColor = System.Drawing.Color.Black;
            this.lblReport.Location = new System.Drawing.Point(12, 12);
            this.lblReport.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblReport.Name = "lblReport";
            this.lblReport.Size = new System.Drawing.Size(167, 22);
            this.lblReport.TabIndex = 55;
            this.lblReport.Text = "Create report as:";
            this.lblReport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pnlData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.pnlData.Controls.Add(this.cbInvert);
            this.pnlData.Controls.Add(this.panel1);
            this.pnlData.Controls.Add(this.pnlCompression);
            this.pnlData.Controls.Add(this.dicomsFolder);
            this.pnlData.Controls.Add(this.txtReportTitle);
            this.pnlData.Controls.Add(this.pnlReport);
            this.pnlData.Controls.Add(this.checkBoxMultiFrame);
            this.pnlData.Controls.Add(this.label2);
            this.pnlData.Controls.Add(this.label12);
            this.pnlData.Controls.Add(this.btnBrowse);
            this.pnlData.Location = new System.Drawing.Point(53, 151);
            this.pnlData.Margin = new System.Windows.Forms.Padding(4);
            this.pnlData.Name = "pnlData";
            this.pnlData.Size = new System.Drawing.Size(1160, 540);
            this.pnlData.TabIndex = 93;
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(192)))), ((int)(((byte)(204)))));
            this.panel1.Controls.Add(this.cbRemotes);
            this.panel1.Controls.Add(this.cbCopyApplication);
            this.panel1.Controls.Add(this.lblAction);
            this.panel1.Controls.Add(this.rbSendToPACS);
            this.panel1.Controls.Add(this.rbConvert);
            this.panel1.Controls.Add(this.rbDICOMDIR);
            this.panel1.Location = new System.Drawing.Point(41, 343);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1080, 167);
            this.panel1.TabIndex = 7;
            this.lblAction.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(192)))), ((int)(((byte)(204)))));
            this.lblAction.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAction.ForeColor = System.Drawing.Color.Black;
            this.lblAction.Location = new System.Drawing.Point(9, 12);
            this.lblAction.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAction.Name = "lblAction";
            this.lblAction.Size = new System.Drawing.Size(87, 20);
            this.lblAction.TabIndex = 55;
            this.lblAction.Text = "ACTION";
            this.lblAction.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pnlCompression.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCompression.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(192)))), ((int)(((byte)(204)))));
            this.pnlCompression.Controls.Add(this.radioDicomJ2k);
            this.pnlCompression.Controls.Add(this.lblQuality);
            this.pnlCompression.Controls.Add(this.lblFormat);
            this.pnlCompression.Controls.Add(this.lblCompressiion);
            this.pnlCompression.Controls.Add(this.radioDicomUncompressed);
            this.pnlCompression.Controls.Add(this.trbQuality);
            this.pnlCompression.Controls.Add(this.radioDicomJpeg);
            this.pnlCompression.Controls.Add(this.radioDicomAutomatic);
            this.pnlCompression.Font = new System.Drawing.Font("Arial", 11.25F);
            this.pnlCompression.Location = new System.Drawing.Point(41, 198);
            this.pnlCompression.Margin = new System.Windows.Forms.Padding(4);
            this.pnlCompression.Name = "pnlCompression";
            this.pnlCompression.Size = new System.Drawing.Size(1080, 94);
            this.pnlCompression.TabIndex = 5;
            this.lblFormat.AutoSize = true;
            this.lblFormat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(192)))), ((int)(((byte)(204)))));
            this.lblFormat.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblFormat.ForeColor = System.Drawing.Color.Black;
            this.lblFormat.Location = new System.Drawing.Point(13, 14);
            this.lblFormat.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new System.Drawing.Size(308, 22);
            this.lblFormat.TabIndex = 55;
            this.lblFormat.Text = "Image Format to save in DICOM:";
            this.lblFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Arial Black", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(912, 38);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(335, 49);
            this.lblTitle.TabIndex = 106;
            this.lblTitle.Text = "MODALIZER+";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblScreenTitle.AutoSize = true;
            this.lblScreenTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblScreenTitle.Font = new System.Drawing.Font("Open Sans SemiBold", 21F);
            this.lblScreenTitle.ForeColor = System.Drawing.Color.White;
            this.lblScreenTitle.Location = new System.Drawing.Point(141, 39);
            this.lblScreenTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblScreenTitle.Name = "lblScreenTitle";
            this.lblScreenTitle.Size = new System.Drawing.Size(183, 50);
            this.lblScreenTitle.TabIndex = 105;
            this.lblScreenTitle.Text = "CONVERT";
            this.pbCaption.BackColor = System.Drawing.Color.Transparent;
            this.pbCaption.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbCaption.BackgroundImage")));
            this.pbCaption.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbCaption.Location = new System.Drawing.Point(53, 26);
            this.pbCaption.Margin = new System.Windows.Forms.Padding(4);
            this.pbCaption.Name = "pbCaption";
            this.pbCaption.Size = new System.Drawing.Size(80, 80);
            this.pbCaption.TabIndex = 104;
            this.pbCaption.TabStop = false;
            this.pnlLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(191)))), ((int)(((byte)(204)))));
            this.pnlLine.Location = new System.Drawing.Point(53, 758);
            this.pnlLine.Margin = new System.Windows.Forms.Padding(4);
            this.pnlLine.Name = "pnlLine";
            this.pnlLine.Size = new System.Drawing.Size(1160, 2);
            this.pnlLine.TabIndex = 107;
            this.pnlDumbLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDumbLine1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(28)))), ((int)(((byte)(31)))));
            this.pnlDumbLine1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlDumbLine1.BackgroundImage")));
            this.pnlDumbLine1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlDumbLine1.Controls.Add(this.pbCaption);
            this.pnlDumbLine1.Controls.Add(this.lblScreenTitle);
            this.pnlDumbLine1.Controls.Add(this.lblTitle);
            this.pnlDumbLine1.Location = new System.Drawing.Point(0, 0);
            this.pnlDumbLine1.Margin = new System.Windows.Forms.Padding(4);
            this.pnlDumbLine1.Name = "pnlDumbLine1";
            this.pnlDumbLine1.Size = new System.Drawing.Size(1267, 133);
            this.pnlDumbLine1.TabIndex = 110;
            this.pnlDumbLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDumbLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(140)))), ((int)(((byte)(198)))));
            this.pnlDumbLine.Location = new System.Drawing.Point(0, 124);
            this.pnlDumbLine.Margin = new System.Windows.Forms.Padding(4);
            this.pnlDumbLine.Name = "pnlDumbLine";
            this.pnlDumbLine.Size = new System.Drawing.Size(1267, 7);
            this.pnlDumbLine.TabIndex = 109;
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(83)))), ((int)(((byte)(136)))));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1267, 775);
            this.Controls.Add(this.pnlDumbLine);
            this.Controls.Add(this.pnlLine);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.pb1);
            this.Controls.Add(this.pnlData);
            this.Controls.Add(this.pnlDumbLine1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ConvertForm";
            this.ShowInTaskbar = false;
            this.Text = "Convert to DICOM";
            this.Load += new System.EventHandler(this.ConvertForm_Load);
            this.Shown += new System.EventHandler(this.ConvertForm_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.ConvertForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.ConvertForm_DragEnter);
            ((System.ComponentModel.ISupportInitialize)(this.trbQuality)).EndInit();
            this.pnlReport.ResumeLayout(false);
            this.pnlReport.PerformLayout();
            this.pnlData.ResumeLayout(false);
            this.pnlData.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlCompression.ResumeLayout(false);
            this.pnlCompression.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCaption)).EndInit();
            this.pnlDumbLine1.ResumeLayout(false);
            this.pnlDumbLine1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
