/*
 * Lets the user query a DICOM Modality Worklist server for scheduled procedures, browse the
 * entries found in a grid, and continue the acquisition wizard from the chosen one. A search
 * builds an MWQuery from the filter controls and the configuration and hands RunQuery to
 * Task.Factory.StartNew. Each entry found comes back through a callback that appends it to
 * RecordsList and rebinds the grid via DoUiStuff; OnQueryEnded then restores the buttons and
 * enables header sorting. The run button's caption doubles as the running flag: while it reads
 * "CANCEL", a new search, a server change, a settings reload or the key handler cancels the
 * current query first. Next turns the selected row into a ProcedureInfo, creates the global
 * ScheduledProcedure and hands control to the parent StartForm, and the same row feeds the
 * clipboard, print, Notepad and custom-action menu commands.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using rzdcxLib;
using MODALIZERPlus;
using DICOMCommon;
using DICOMViewerDAL;
using System.Text;

namespace DICOMIZER
{
    public partial class ModalityWorkListForm : Form, IWizardForm
    {
        /// <summary>
        /// Tracks whether the advanced filter panel is shown at its tall height (225) or its
        /// collapsed height (90); lblAdvancedCaption_Click flips it.
        /// </summary>
        private bool _AdvancedExpanded;
        /// <summary>
        /// Backs the grid: it is assigned as dgvRP.DataSource, so row indexes in the grid map
        /// straight to indexes in this list, and SortResults replaces it with a reordered list.
        /// </summary>
        private List<MWQueryEntry> RecordsList;
        private bool _QueryCanceled;
        StartForm _parForm = null;

        /// <summary>
        /// The query currently or most recently run; StartMWQuery replaces it on every search and
        /// the cancel paths call Cancel on it.
        /// </summary>
        private MWQuery _MWQuery;
        private BindingSource bsRP = new BindingSource();

        /// <summary>
        /// Non-null while a query is running; OnQueryEnded clears it, and MWLFormKeyDown and
        /// ModalityWorkListForm_FormClosed test it to decide whether there is anything to cancel.
        /// </summary>
        private DICOMCommon.Task _queryTask;
        private MWQueryEntry QE;

        private Font printFont;

        /// <summary>
        /// Passed through unchanged to the parent's images form when Next finishes.
        /// </summary>
        private string[] _filesToAttach;
        Dictionary<string, List<Measurement>> _measurements;

        /// <summary>
        /// Lines to print, filled by PrintInfo before the print dialog and read by
        /// printDoc_PrintPage, so printing depends on PrintInfo running first.
        /// </summary>
        private string[] _Info;

        /// <summary>
        /// Receives the default server index from LoadMWLServers and picks the initially selected
        /// worklist server.
        /// </summary>
        int DefaultIndex = -1;

        private bool ShowMWLSelection = false;

        /// <summary>
        /// Column DataPropertyName of the last sort, or empty after a new query so that the next
        /// header click sorts ascending.
        /// </summary>
        string CurrentSortField;
        /// <summary>
        /// Either "ASC", "DESC" or empty; SortResults toggles it when the same column is clicked
        /// again.
        /// </summary>
        string CurrentSortOrder;

        /// <summary>
        /// Worklist server used for the query, the MPPS connection, the storage destination and the
        /// window caption; set by LoadWorklistServersList and
        /// cbWorklistServers_SelectedIndexChanged.
        /// </summary>
        MWLServerInfo _SelectedWorkList = null;
        /// <summary>
        /// Turns on double buffering and full user painting before InitializeComponent creates the
        /// child controls, and keeps the optional files and measurements for the images form opened
        /// by Next.
        /// </summary>
        public ModalityWorkListForm(StartForm parForm,
        string[] filesToAttach = null,
        Dictionary<string, List<Measurement>> measurements = null)
        {
            _parForm = parForm;
            DoubleBuffered = true;
            SetStyle(ControlStyles.UserPaint, true);

            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            InitializeComponent();

            _AdvancedExpanded = false;
            RecordsList = new List<MWQueryEntry>();
            printFont = new Font("Arial", 10);

            _filesToAttach = filesToAttach;
            _measurements = measurements;
        }
        #region IWizardForm

        /// <summary>
        /// With a parent StartForm the wizard step is cleared from its container; used stand-alone,
        /// the form simply closes.
        /// </summary>
        public void Back()
        {
            if (_parForm != null)
            {
                _parForm.ClearContainer(false);
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Continues the wizard only when the parent's template check passes and a grid row is
        /// selected; otherwise nothing happens.
        /// </summary>
        public void Next()
        {
			
            if (!_parForm.CheckTemplate())
            {

            }
            else
            {
                // Null when no row is selected, which ends Next without any effect.
                QE = SelectedQueryResylt();


                if (QE != null)
                {
                    // With the MWTwoStep setting the user first reviews all fields in
                    // ShowFullInfoForm, and Cancel there leaves the worklist open.
                    if (Program.config.GetBooleanValue("MWTwoStep"))
                    {
                        ShowFullInfoForm showFullInfoForm = new ShowFullInfoForm(QE);
                        DialogResult result;
                        result = showFullInfoForm.ShowDialog();

                        if (result == DialogResult.Cancel)
                            return;
                    }

                    // The procedure takes the entry's Original* birth date and start date/time
                    // values, while the on-screen and clipboard texts use the display values.
                    var proc_info = new ProcedureInfo();

                    proc_info.PatientInfo.Patient_ID = QE.PatientID;
                    proc_info.PatientInfo.Patient_Name = QE.PatientName;
                    proc_info.PatientInfo.PatientBirthDate = QE.OriginalPatientBirthDate;
                    proc_info.PatientInfo.PatientSex = QE.PatientSex;
                    proc_info.AccNo = QE.AccessionNumber;
                    proc_info.StudyInstanceUID = QE.StudyUID;

                    // A worklist entry without a Study Instance UID gets a freshly generated study
                    // UID, so the images created later always belong to a study.
                    if (proc_info.StudyInstanceUID == null || proc_info.StudyInstanceUID == "")
                    {
                        proc_info.StudyInstanceUID = new DCXUID().CreateUID(UID_TYPE.UID_TYPE_STUDY);
                    }

                    proc_info.StudyDate = QE.OriginalProcedureStartDate;
                    proc_info.StudyTime = QE.OriginalProcedureStartTime;
                    proc_info.Modality = QE.Modality;

                    proc_info.RequestedProcedureID = QE.RequestedProcedureID;
                    proc_info.RequestedProcedureDescription = QE.RequestedProcedureDescription;
                    proc_info.ScheduledProcedureStepID = QE.ScheduledProcedureStepID;
                    proc_info.ScheduledProcedureStepDescription = QE.ScheduledProcedureStepDescription;

                    proc_info.StationName = QE.StationName;

                    proc_info.ReferringPhysiciansName = QE.ReferringPhysiciansName;

                    proc_info.PatientLocation = QE.PatientLocation;

                    // An empty StorageServerTitle leaves PreferredDestination unset; a title that
                    // matches no configured remote server is ignored as well.
                    if (_SelectedWorkList.StorageServerTitle != string.Empty)
                    {
                        var server = Program.config.FindRemoteServerByAETitle(_SelectedWorkList.StorageServerTitle);

                        if (server != null)
                        {
                            proc_info.PreferredDestination = server;
                        }
                    }

                    // The new ScheduledProcedure becomes the global current procedure; with
                    // AutomaticMPPS it is given the worklist connection built by
                    // GetConnectionInfo.
                    GlobalObjects.CurrentProcedure = new ScheduledProcedure(proc_info, _SelectedWorkList.AutomaticMPPS, GetConnectionInfo(), Program._DicomSecurity, Program.config.GetBooleanValue("UseUnicode"));

                    // A failed MPPS only produces a warning pointing at LastMPPSCreate.log; the
                    // wizard still moves on to the images form.
                    if (_SelectedWorkList.AutomaticMPPS)
                    {
                        if (!(GlobalObjects.CurrentProcedure as ScheduledProcedure).IsMPPSValid)
                        {
                            MessageForm mf = new MessageForm("Failed to send MPPS command!!!", MessageType.Warning, MessageButtons.OK,
                            Path.Combine(GlobalObjects.PathToLogs, "LastMPPSCreate.log"));
                            mf.ShowDialog(this);
                        }
                    }

                    if (_parForm != null)
                    {
                        _parForm.OpenImagesForm(_filesToAttach, _measurements);
                    }
                }
            }
        }

        /// <summary>
        /// The caption shows the server's Description, or its TargetAE when the description is
        /// empty, and always requests a Cancel button through the ref parameter.
        /// </summary>
        public string GetMainCaption(ref bool ShowCancel)
        {
            ShowCancel = true;
            var WLDescription = _SelectedWorkList.Description != string.Empty ? _SelectedWorkList.Description : _SelectedWorkList.TargetAE;
            return "MODALIZER+ | Modality Worklist" + " | " + WLDescription;
        }
        #endregion

        /// <summary>
        /// The calling AE title and timeout come from the global configuration, while the called
        /// AE, host, port and TLS certificate settings come from the selected worklist server.
        /// </summary>
        NetConnectionInfo GetConnectionInfo()
        {
            var connFields = new NetConnectionInfo();

            connFields.CallingAETitle = Program.config.GetStringValue("MWLocalAEEdit");
            connFields.CalledETitle = _SelectedWorkList.TargetAE;
            connFields.Host = _SelectedWorkList.TargetHostName;
            connFields.Port = _SelectedWorkList.TargetPort;

            connFields.Timeout = Program.config.GetIntegerValue("MWTimeout");
            connFields.UseTLS = _SelectedWorkList.UseTLS;
            connFields.ClientThumbprint = _SelectedWorkList.ClientThumbprint;
            connFields.ClientCertificate = _SelectedWorkList.ClientCertificate;
            return connFields;
        }

        /// <summary>
        /// Copies the selected entry as plain lines; nothing is copied when no row is selected.
        /// </summary>
        private void CopyInfoToClipboard(bool FullInfo)
        {
            var info = GetInfoText(FullInfo, false);

            if (info != null)
                Clipboard.SetText(info.ToString());
        }

        /// <summary>
        /// Builds the print form of the text, with a blank line between fields, and keeps it split
        /// into lines for printDoc_PrintPage.
        /// </summary>
        private void PrintInfo(bool FullInfo)
        {
            var info = GetInfoText(FullInfo, true);

            if (info != null)
            {
                string summInfo = info.ToString();

                // Splitting on '\n' gives one array element per field or blank line; the basic
                // text yields 11 such lines (six fields and five blanks), the full text 29.
                _Info = summInfo.Split(new char[] { '\n' });

                if (printDialog.ShowDialog() == DialogResult.OK)
                    printDoc.Print();
            }
        }

        /// <summary>
        /// Returns null when no row is selected; otherwise six patient and order fields, plus nine
        /// study and procedure fields when FullInfo is set.
        /// </summary>
        private StringBuilder GetInfoText(bool FullInfo, bool ForPrint)
        {
            var itemObj = SelectedQueryResylt();

            if (itemObj != null)
            {
                MWQueryEntry item = itemObj;
                StringBuilder tBuilder = new StringBuilder();
                tBuilder.AppendLine("Patient Name: " + item.PatientName);

                // ForPrint inserts an empty line between fields so the printed page is spaced out.
                if (ForPrint)
                    tBuilder.AppendLine("");

                tBuilder.AppendLine("Patient ID: " + item.PatientID);

                if (ForPrint)
                    tBuilder.AppendLine("");

                tBuilder.AppendLine("Patient Sex: " + item.PatientSex);

                if (ForPrint)
                    tBuilder.AppendLine("");

                tBuilder.AppendLine("Patient Birth Date: " + item.PatientBirthDate);

                if (ForPrint)
                    tBuilder.AppendLine("");

                tBuilder.AppendLine("Accession Number: " + item.AccessionNumber);

                if (ForPrint)
                    tBuilder.AppendLine("");

                tBuilder.AppendLine("Referring Physician Name: " + item.ReferringPhysiciansName);

                // The blank line here separates the last basic field from the first full-info
                // field, so the spacing stays uniform in print.
                if (FullInfo)
                {
                    if (ForPrint)
                        tBuilder.AppendLine("");

                    tBuilder.AppendLine("Station Name: " + item.StationName);

                    if (ForPrint)
                        tBuilder.AppendLine("");

                    tBuilder.AppendLine("Study Instance UID: " + item.StudyUID);

                    if (ForPrint)
                        tBuilder.AppendLine("");

                    tBuilder.AppendLine("Modality: " + item.Modality);

                    if (ForPrint)
                        tBuilder.AppendLine("");

                    tBuilder.AppendLine("Procedure Start Date: " + item.ProcedureStartDate);

                    if (ForPrint)
                        tBuilder.AppendLine("");

                    tBuilder.AppendLine("Procedure Start Time: " + item.ProcedureStartTime);

                    if (ForPrint)
                        tBuilder.AppendLine("");

                    tBuilder.AppendLine("Requested Procedure ID: " + item.RequestedProcedureID);

                    if (ForPrint)
                        tBuilder.AppendLine("");

                    tBuilder.AppendLine("Requested Procedure Description: " + item.RequestedProcedureDescription);

                    if (ForPrint)
                        tBuilder.AppendLine("");

                    tBuilder.AppendLine("Scheduled Procedure Step ID: " + item.ScheduledProcedureStepID);

                    if (ForPrint)
                        tBuilder.AppendLine("");

                    tBuilder.AppendLine("Scheduled Procedure Step Description: " + item.ScheduledProcedureStepDescription);
                }

                return tBuilder;
            }
            else
                return null;
        }

        /// <summary>
        /// Возвращает объект MWQueryEntry, соответствующий выделенной строке в таблице результатов поиска
        /// </summary>
        /// <returns>
        /// Результат поиска.
        /// </returns>
        private MWQueryEntry SelectedQueryResylt()
        {
            MWQueryEntry rp = null;

            // Only the first selected row is used; its grid index is valid in the bound list
            // because the grid is always bound directly to RecordsList.
            if ((dgvRP.DataSource != null) && (dgvRP.SelectedRows != null) && (dgvRP.SelectedRows.Count > 0))
            {
                int index = dgvRP.SelectedRows[0].Index;
                rp = (dgvRP.DataSource as List<MWQueryEntry>)[index];

                return rp;
            }
            else
                return rp;
        }

        /// <summary>
        /// Without AdvancedFilter every filter string stays empty, so only the station name and the
        /// configuration flags restrict the query; the time string is always empty.
        /// </summary>
        MWQuery BuildMWQuery(bool AdvancedFilter)
        {
            string dateStr = "";
            string timeStr = "";
            string modality = "";
            string patientID = "";
            string patientName = "";
            string accNo = "";
            string reqProcedureId = "";
            string pcName = "";
            string schedProcedureId = "";

            // The date range comes from the two date pickers, each bound used only when its check
            // box is ticked.
            if (AdvancedFilter)
            {
                dateStr = DCXFunctions.BuildDateTimeRange(false, DateTime.Now, checkDateFrom.Checked, dateStartDate.Value,
                checkDateTo.Checked, dateEndDate.Value, true);

                modality = comboBoxModality.Text;
                patientID = PatIDEdit.Text.Trim();
                patientName = PatNameEdit.Text.Trim();
                accNo = AccNoEdit.Text.Trim();
                reqProcedureId = ReqProcIDEdit.Text.Trim();

                // pcName is read from OccupationEdit and schedProcedureId from
                // PatientLocationEdit, and both are passed in the last two query arguments.
                pcName = OccupationEdit.Text.Trim();

                schedProcedureId = PatientLocationEdit.Text.Trim();

            }

            MWQuery query = new MWQuery(
            StationNameEdit.Text, dateStr, timeStr, AdvancedFilter,
            Program.config.GetStringValue("MWTargetAEEdit"), modality,
            Program.config.GetBooleanValue("MWForToday"),
            Program.config.GetBooleanValue("MWForThisAE"),
            Program.config.GetStringValue("MWLocalAEEdit"),
            patientID, patientName, accNo, reqProcedureId, Program.config.GetBooleanValue("UseUnicode"), pcName, schedProcedureId);

            return query;
        }

        /// <summary>
        /// Проверяет настройки(AE и хост\порт сервера) для выполнения запроса ModalityWorklist
        /// </summary>
        /// <returns>
        /// Параметры свормированы верно или нет
        /// </returns>
        bool CheckServerSettings()
        {
            // The local AE, target AE and host must each be non-blank after trimming, and the port
            // must be non-zero; any gap stops the search before a connection is tried.
            if (((Program.config.GetStringValue("MWLocalAEEdit").Trim() == String.Empty) ||
            (Program.config.GetStringValue("MWTargetAEEdit").Trim() == string.Empty))
            || (Program.config.GetStringValue("MWHostEdit").Trim() == string.Empty))
            {
                return false;
            }
            else
                if (Program.config.GetUshortValue("MWPortEdit") == 0)
                    return false;
                else
                    return true;
        }


        /// <summary>
        /// Запускает выполнение ModalityWorkList запроса
        /// </summary>
        void StartMWQuery(bool AdvancedFilter)
        {

            // A "CANCEL" caption means a query is running, so the button press stops it instead of
            // starting another one.
            if (btnRunQuery.Text == "CANCEL")
            {
                _MWQuery.Cancel();
                if (_queryTask != null)
                    _queryTask.Abort(1000);
                OnQueryEnded();
            }
            else
            {
                // Sorting is switched off while results are still arriving, because new records
                // keep rebinding the grid; OnQueryEnded turns it back on.
                foreach (DataGridViewColumn column in dgvRP.Columns)
                {
                    dgvRP.Columns[column.Name].SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                MWLprBar.Visible = true;

                btnRunQuery.Text = "CANCEL";
                btnRunQuery.ForeColor = Color.Red;

                btnRunQuery1.Text = "CANCEL";
                btnRunQuery1.ForeColor = Color.Red;

                // Repainting now makes the red CANCEL caption and the progress bar visible before
                // the possible modal warning or the background start.
                _parForm.Refresh();
                this.Refresh();


                // With incomplete settings the warning is shown and OnQueryEnded restores the
                // SEARCH caption, so the old results stay in the grid.
                if (!CheckServerSettings())
                {
                    MessageForm mForm = new MessageForm("Incomplete connection parameters.\r\nPlease verify your settings.", MessageType.Warning, MessageButtons.OK, "");
                    mForm.ShowDialog(this);
                    OnQueryEnded();
                }
                else
                {
                    // The grid is unbound before the list is cleared, so it never shows rows of a
                    // list that is being emptied.
                    dgvRP.DataSource = null;
                    dgvRP.Refresh();
                    RecordsList.Clear();
                    _QueryCanceled = false;

                    _MWQuery = BuildMWQuery(AdvancedFilter);
                    // Each found entry, or the final error, arrives through this hook into
                    // query_QueryResultUpdatingHandler.
                    _MWQuery.MWQueryResultUpdatingHookHandler += new MWQuery.MWQueryResultUpdatingHook(query_QueryResultUpdatingHandler);

                    // RunQuery is handed to Task.Factory.StartNew; the UI updates it triggers go
                    // through DoUiStuff, which invokes onto the UI thread when needed.
                    _queryTask = Task.Factory.StartNew(() => RunQuery(_MWQuery));
                }
            }
        }

        /// <summary>
        /// The query connects to the selected server using the timeout and local AE from the
        /// configuration and logs to LastWorklistQuery1.log; OnQueryEnded runs whether Run returns
        /// or throws.
        /// </summary>
        private void RunQuery(MWQuery query)
        {
            OnQueryStarted();
            try
            {
                query.Run(Program.config.GetIntegerValue("MWTimeout"), Program.config.GetStringValue("MWLocalAEEdit"),
                _SelectedWorkList.TargetAE, _SelectedWorkList.TargetHostName, _SelectedWorkList.TargetPort,
                Path.Combine(GlobalObjects.PathToLogs, "LastWorklistQuery1.log"), _SelectedWorkList.UseTLS, Program._DicomSecurity);
            }
            catch (Exception ex)
            {
                // Errors are reported through the same handler with a null record, and the cancel
                // flag keeps a user-cancelled query from showing an error dialog.
                query_QueryResultUpdatingHandler(null, query.WasCanceled(), ex.Message);
            }

            // This may run after a cancel path has already called OnQueryEnded; the second call
            // only resets the same UI state again.
            OnQueryEnded();
        }

        /// <summary>
        /// Обработчик события изменения результата Modality Worklist запроса (RecordsList)
        /// </summary>
        /// <param name="newRec">
        /// Новый нантайденный (возможно null) результат.
        /// </param>
        /// <param name="Cancel">
        /// Запрос был отменен пользователем или нет.
        /// </param>
        /// <param name="ErrMess">
        /// Сообщение об ошибке.
        /// </param>
        private void query_QueryResultUpdatingHandler(MWQueryEntry newRec, bool Cancel, string ErrMess)
        {
            // Runs on the UI thread through DoUiStuff, because it is called from the query's
            // background run.
            DoUiStuff(() =>
            {
                if (newRec != null)
                {
                    RecordsList.Add(newRec);
                    _QueryCanceled = Cancel;

                    // The grid is unbound and rebound after each append because a plain List does
                    // not notify the binding of new items; rebinding forces the grid to reread the
                    // list.
                    dgvRP.DataSource = null;

                    dgvRP.AutoGenerateColumns = false;
                    dgvRP.DataSource = RecordsList;
                    dgvRP.Refresh();
                }
                else
                {
                    // A null record with an empty message, or one from a cancelled query, shows
                    // nothing.
                    if (!Cancel && ErrMess != "")
                    {
                        MessageForm mForm;
                        // Negotiation failures in the message are reported as a service the peer
                        // does not support; any other error is treated as a connection problem,
                        // and both dialogs point at the query log.
                        if (ErrMess.Contains("presentation context was not negotiated") || ErrMess.Contains("SOP Class not negotiated"))
                            mForm = new MessageForm("Service Not Supported by Peer.\r\nAdditional Error info:\r\n" + ErrMess, MessageType.Error, MessageButtons.OK,
                            Path.Combine(GlobalObjects.PathToLogs, "LastWorklistQuery1.log"));
                        else
                            mForm = new MessageForm("Couldn't connect to Worklist Server.\r\nPlease verify your settings.\r\n" + ErrMess, MessageType.Error, MessageButtons.OK,
                            Path.Combine(GlobalObjects.PathToLogs, "LastWorklistQuery1.log"));
                        mForm.ShowDialog(this);

                    }
                }
            });
        }

        private void checkDateTo_CheckedChanged(object sender, EventArgs e)
        {
            if (checkDateTo.Checked)
            {
                dateEndDate.Enabled = true;
            }
            else
                dateEndDate.Enabled = false;
        }

        private void checkDateFrom_CheckedChanged(object sender, EventArgs e)
        {
            if (checkDateFrom.Checked)
            {
                dateStartDate.Enabled = true;
            }
            else
                dateStartDate.Enabled = false;
        }

        private void dgvRP_DoubleClick(object sender, EventArgs e)
        {
            Next();
        }

        private void btnRunQuery_Click(object sender, EventArgs e)
        {
            RunSearch();
        }

        /// <summary>
        /// Always runs with the advanced filters applied, then clears any selection so no row is
        /// preselected for Next or the menus.
        /// </summary>
        public void RunSearch()
        {
            StartMWQuery(true);

            if (dgvRP.Rows.Count > 0)
            {
                dgvRP.ClearSelection();
                dgvRP.CurrentCell = null;
            }
        }

        /// <summary>
        /// Switches the filter panel between 225 and 90 pixels and lays out pnlMain again below it.
        /// </summary>
        private void lblAdvancedCaption_Click(object sender, EventArgs e)
        {
            _AdvancedExpanded = !_AdvancedExpanded;

            if (_AdvancedExpanded)
            {
                lblAdvancedCaption.Image = MODALIZERPlus.Properties.Resources.Collapse;
                this.pnlAdvanced.Height = 225;
            }
            else
            {
                lblAdvancedCaption.Image = MODALIZERPlus.Properties.Resources.Expand;
                this.pnlAdvanced.Height = 90;
            }
            // pnlMain starts 10 pixels below the filter panel and ends 12 pixels above pnlLine;
            // with pnlAdvanced.Top 60, height 225 and pnlLine.Top 700, pnlMain gets Top 295 and
            // Height 393.
            pnlMain.Top = pnlAdvanced.Top + pnlAdvanced.Height + 10;
            pnlMain.Height = pnlLine.Top - pnlMain.Top - 12;

            this.Refresh();
        }

        /// <summary>
        /// The form opens with the filter panel collapsed; SetFilterBySettings then loads the
        /// servers and starts the first query.
        /// </summary>
        private void ModalityWorkListForm_Load(object sender, EventArgs e)
        {
            pnlAdvanced.Height = 90;

            lblAdvancedCaption.Image = MODALIZERPlus.Properties.Resources.Expand;

            SetFilterBySettings();
        }

        /// <summary>
        /// Rebuilds the custom-action part of the grid's context menu from the configured actions
        /// whose StartFrom is the MWL entry point.
        /// </summary>
        void AddCustomActionToContextMenu()
        {
            // Walking backward lets items be removed without shifting the indexes still to be
            // visited; only tagged items are removed, so the built-in menu entries stay.
            for (int i = contextMenuClipboard.Items.Count - 1; i >= 0; i--)
            {
                //Remove previously added custom action items (they carry a tag)
                if (contextMenuClipboard.Items[i].Tag != null)
                {
                    contextMenuClipboard.Items.Remove(contextMenuClipboard.Items[i]);
                }
            }

            CustomActionsConfigurationHandler dConfHandler = null;

            List<CustomActionElement> actionsList = Program.config.Load_Custom_Actions_List(out dConfHandler);

            int iSparator = 1;

            foreach (var item in actionsList)
            {
                // Only the first matching action adds a separator, because iSparator is 1 only
                // before the first action is added.
                if (item.StartFrom == (int)StartFromIndex.MWL)
                {
                    //add a separator to make Custom btn items stand out
                    if (iSparator == 1)
                    {
                        ToolStripSeparator cSpearator = new ToolStripSeparator();
                        // Tagged so the next rebuild removes the separator along with the actions.
                        cSpearator.Tag = "actions";
                        contextMenuClipboard.Items.Add(cSpearator);
                    }

                    ToolStripMenuItem dynamicMenuItem = new ToolStripMenuItem();
                    dynamicMenuItem.Text = item.Title;
                    // The element is kept in Tag so the click handler knows which action to run.
                    dynamicMenuItem.Tag = item;
                    dynamicMenuItem.Click += new EventHandler(customActionStripMenuItem_Click);

                    contextMenuClipboard.Items.Add(dynamicMenuItem);

                    iSparator++;
                }
            }
        }

        /// <summary>
        /// Runs a custom action for the selected worklist entry; any exception, such as a missing
        /// file or program, is shown in an error dialog.
        /// </summary>
        void customActionStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;

                CustomActionElement action = item.Tag as CustomActionElement;

                // Without parameter replacement the command is started exactly as configured.
                if (!action.ReplaceParameters)
                {
                    Process.Start(action.Command);
                }
                else
                {
                    // When the command names an existing file, the file is treated as a template:
                    // its text has the placeholders replaced and a copy is run.
                    if (File.Exists(action.Command))
                    {
                        string extension = new FileInfo(action.Command).Extension;
                        var fileData = File.ReadAllText(action.Command);

                        // The extension check ignores case, so ".BAT" counts as ".bat" and its
                        // values are cleaned for script use; any other extension receives the raw
                        // values.
                        var result = ReplaceActionParameters(fileData, Array.IndexOf(new[] { ".bat", ".cmd", ".sh", ".ps1" }, extension.ToLowerInvariant()) >= 0);

                        string tmpPath = GlobalObjects.specialPaths.Actions;

                        if (!Directory.Exists(tmpPath))
                        {
                            Directory.CreateDirectory(tmpPath);
                        }

                        // The actions folder is added to TakenImageFolders, the global list of
                        // image folders.
                        GlobalObjects.TakenImageFolders.Add(tmpPath);

                        // The copy is named from the current date and time plus the template's
                        // extension, so the right program opens it.
                        tmpPath = Path.Combine(tmpPath, DateTime.Now.ToString("yyyyMMddhhmmssttt") + extension);

                        // The copy keeps the template's file mode (Unix: its execute bit) before its text is replaced.
                        File.Copy(action.Command, tmpPath, true);
                        File.WriteAllText(tmpPath, result);

                        Process.Start(tmpPath);
                    }
                    else
                    {
                        // A command that is not an existing file is treated as a command line with
                        // placeholders; its values are inserted without cleaning.
                        Process.Start(ReplaceActionParameters(action.Command));
                    }
                }
            }
            catch (Exception er)
            {
                MessageForm mForm = new MessageForm(er.Message, MessageType.Error, MessageButtons.OK, "");
                mForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Inserts the raw field values, without script cleaning.
        /// </summary>
        string ReplaceActionParameters(string Input)
        {
            return ReplaceActionParameters(Input, false);
        }

        /// <summary>
        /// Fills the $Name$ placeholders from the selected entry; qRes is used without a null
        /// check, so a row must be selected, which the right-click handler ensures before the menu
        /// opens.
        /// </summary>
        private string ReplaceActionParameters(string Input, bool ForScript)
        {
            MWQueryEntry qRes = SelectedQueryResylt();
            // v passes each value through CleanScriptValue only for script templates.
            Func<string, string> v = s => ForScript ? CleanScriptValue(s) : s;

            // string.Replace is case-sensitive and removes a placeholder whose value is null;
            // $StudyDate$ and $StudyTime$ take the procedure start date and time.
            string result = Input.Replace("$PatientName$", v(qRes.PatientName)).Replace("$PatientID$", v(qRes.PatientID)).Replace("$PatientSex$", v(qRes.PatientSex)).
            Replace("$PatientBirthdate$", v(qRes.PatientBirthDate)).Replace("$StudyDate$", v(qRes.ProcedureStartDate)).Replace("$AccessionNumber$", v(qRes.AccessionNumber)).
            Replace("$StudyTime$", v(qRes.ProcedureStartTime)).Replace("$Modality$", v(qRes.Modality));

            result = result.Replace("$RequestedProcedureDescription$", v(qRes.RequestedProcedureDescription)).Replace("$ScheduledProcedureStepDescription$", v(qRes.ScheduledProcedureStepDescription)).
            Replace("$StationName$", v(qRes.StationName)).Replace("$ReferringPhysiciansName$", v(qRes.ReferringPhysiciansName));

            return result;
        }

        /// <summary>
        /// Replaces every control character and every one of &amp; | &lt; &gt; % " ` $ ; with an
        /// underscore, so a value such as A&amp;B;C becomes A_B_C, while null passes through
        /// unchanged.
        /// </summary>
        private static string CleanScriptValue(string value)
        {
            if (value == null)
                return null;
            var sb = new StringBuilder(value.Length);
            foreach (char c in value)
                sb.Append(char.IsControl(c) || "&|<>%\"`$;".IndexOf(c) >= 0 ? '_' : c);
            return sb.ToString();
        }

        /// <summary>
        /// Applies the saved worklist settings to the filters and then starts a fresh query,
        /// cancelling any query still running.
        /// </summary>
        public void SetFilterBySettings()
        {
            if (btnRunQuery.Text == "CANCEL")
            {
                _MWQuery.Cancel();
                if (_queryTask != null)
                    _queryTask.Abort(100);
                OnQueryEnded();
            }

            // Reloading the server list also resets _SelectedWorkList to the configured default.
            LoadWorklistServersList();

            AddCustomActionToContextMenu();

            bool todayOnly = Program.config.GetBooleanValue("MWForToday");

            // MWForToday limits both date bounds to the current day.
            if (todayOnly)
            {
                checkDateFrom.Checked = true;
                checkDateTo.Checked = true;
                dateStartDate.Value = DateTime.Now;
                dateEndDate.Value = DateTime.Now;
            }
            else
            {
                // With today-only turned off, the date bounds are cleared only if both still show
                // today, so a range the user chose is left alone.
                if ((dateStartDate.Value.Date == DateTime.Now.Date) && (dateEndDate.Value.Date == DateTime.Now.Date))
                {
                    checkDateFrom.Checked = false;
                    checkDateTo.Checked = false;
                }
            }

            bool thisAeOnly = Program.config.GetBooleanValue("MWForThisAE");

            // MWForThisAE puts the local AE into the station filter; when it is off, the field is
            // cleared only if it still holds exactly the local AE.
            if (thisAeOnly)
            {
                StationNameEdit.Text = Program.config.GetStringValue("MWLocalAEEdit");
            }
            else
            {
                if (StationNameEdit.Text == Program.config.GetStringValue("MWLocalAEEdit"))
                {
                    StationNameEdit.Text = String.Empty;
                }
            }

            string modality = Program.config.GetStringValue("MWModality");
            if (modality != comboBoxModality.Text)
                comboBoxModality.Text = modality;

            // Always runs with the advanced filters, so the values just set take effect.
            StartMWQuery(true);
        }

        /// <summary>
        /// Clears any row that became selected while the first results were bound, so nothing is
        /// preselected when the form appears.
        /// </summary>
        private void ModalityWorkListForm_Shown(object sender, EventArgs e)
        {
            SetDoubleBuff();

            if (dgvRP.Rows.Count > 0)
            {
                dgvRP.ClearSelection();
                dgvRP.CurrentCell = null;
            }
        }

        void SetDoubleBuff()
        {
            StartForm.SetDoubleBurrefingOnControl(pbCaption);
            StartForm.SetDoubleBurrefingOnControl(lblScreenTitle);
            StartForm.SetDoubleBurrefingOnControl(lblTitle);
            StartForm.SetDoubleBurrefingOnControl(panel1);
            StartForm.SetDoubleBurrefingOnControl(pnlAdvOptions);
            StartForm.SetDoubleBurrefingOnControl(pnlMain);
            StartForm.SetDoubleBurrefingOnControl(dgvRP);
            StartForm.SetDoubleBurrefingOnControl(pnlLine);
            StartForm.SetDoubleBurrefingOnControl(pnlDumbLine);
            StartForm.SetDoubleBurrefingOnControl(pnlDumbLine1);
        }

        /// <summary>
        /// Columns start unsortable; OnQueryEnded switches them to programmatic sorting once
        /// results exist.
        /// </summary>
        private void dgvRP_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        #region DragDrop
        /// <summary>
        /// Only file drops are accepted, shown as a copy.
        /// </summary>
        private void ModalityWorkListForm_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// The dropped file paths are passed to the parent form; without a parent the drop does
        /// nothing.
        /// </summary>
        private void ModalityWorkListForm_DragDrop(object sender, DragEventArgs e)
        {
            if (_parForm != null)
            {
                _parForm.HandleDragDrop((Array)e.Data.GetData(DataFormats.FileDrop));
            }
        } 
        #endregion

        /// <summary>
        /// Resets the filter fields and sets both date bounds to today with their check boxes
        /// cleared, so the dates no longer restrict a search.
        /// </summary>
        private void btnClearQuery_Click(object sender, EventArgs e)
        {
            PatNameEdit.Text = "";
            PatIDEdit.Text = "";
            AccNoEdit.Text = "";
            ReqProcIDEdit.Text = "";
            StationNameEdit.Text = "";
            comboBoxModality.Text = "";

            checkDateFrom.Checked = false;
            checkDateTo.Checked = false;
            dateStartDate.Value = DateTime.Now;
            dateEndDate.Value = DateTime.Now;

            OccupationEdit.Text = "";
        }
        #region Clipboard
        private void copyPatientInfoToCliboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopyInfoToClipboard(false);
        }

        /// <summary>
        /// Only right-clicks on data cells react; header and row-header clicks have index -1 and
        /// are ignored.
        /// </summary>
        private void dgvRP_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                if (e.Button == MouseButtons.Right)
                {
                    // Selecting the row first makes SelectedQueryResylt return it for the menu
                    // commands.
                    dgvRP.Rows[e.RowIndex].Selected = true;
                    var r = dgvRP.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                    // e.X and e.Y are relative to the cell, so the cell's display origin is added
                    // to place the menu at the mouse in grid coordinates.
                    contextMenuClipboard.Show((Control)sender, r.Left + e.X, r.Top + e.Y);
                }
        }

        /// <summary>
        /// Ctrl+C copies the full entry text instead of cell contents.
        /// </summary>
        private void dgvRP_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && (e.KeyCode == Keys.C))
            {
                CopyInfoToClipboard(true);
                // Suppressing the key press stops the grid from running its own copy after ours.
                e.SuppressKeyPress = true;
            }
        }

        private void copyFullInfoToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopyInfoToClipboard(true);
        }
        #endregion

        #region Print
        /// <summary>
        /// Draws _Info one line per font height from the top margin and draws only as many lines as
        /// fit on a single page.
        /// </summary>
        private void printDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            float yPos = 0;
            int count = 0;
            float leftMargin = e.MarginBounds.Left;
            float topMargin = e.MarginBounds.Top;
            string line = null;

            float linesPerPage = e.MarginBounds.Height / printFont.GetHeight(e.Graphics);
            while (count < _Info.Length && count < linesPerPage)
            {
                line = _Info[count];
                yPos = topMargin + (count * printFont.GetHeight(e.Graphics));
                e.Graphics.DrawString(line, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                count++;
            }
        }

        private void printPatientInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintInfo(false);
        }

        private void printFullInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintInfo(true);
        }
        #endregion

        #region ShowClipboardContentInNotepad
        /// <summary>
        /// The text goes to a fixed file in the per-user documents folder, overwritten on every
        /// use, and Notepad opens it.
        /// </summary>
        private void toNotepadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string filePath = Path.Combine(GlobalObjects.specialPaths.PerUserDocuments, "MODALIZERPLUSpatientinfoclipboard.txt");

            File.WriteAllText(filePath, GetInfoText(false, false).ToString());

            Process.Start("Notepad.exe", filePath);
        }

        private void fullInfoToNotepadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string filePath = Path.Combine(GlobalObjects.specialPaths.PerUserDocuments, "MODALIZERPLUSfullinfoclipboard.txt");

            File.WriteAllText(filePath, GetInfoText(true, false).ToString());

            Process.Start("Notepad.exe", filePath);
        }
        #endregion

        /// <summary>
        /// Row index -1 is a header double-click, which must not continue the wizard.
        /// </summary>
        private void dgvRP_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                Next();
        }

        /// <summary>
        /// Stops a running query when the form closes so it no longer reports into the closed form.
        /// </summary>
        private void ModalityWorkListForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_queryTask != null)
            {
                _MWQuery.Cancel();
                _MWQuery = null;
                _queryTask.Abort(100);
                _queryTask = null;
            }
        }

        /// <summary>
        /// Rebinds the server combo box and picks the configured default server.
        /// </summary>
        public void LoadWorklistServersList()
        {
            // The handler is detached while rebinding, because changing DataSource and
            // SelectedIndex would otherwise start a new query.
            cbWorklistServers.SelectedIndexChanged -= cbWorklistServers_SelectedIndexChanged;

            DefaultIndex = -1;

            // The selection box is shown unless the ShowMWLServersSelection key exists and is
            // false.
            if (Program.config.IsKeyExists("ShowMWLServersSelection"))
            {
                ShowMWLSelection = Program.config.GetBooleanValue("ShowMWLServersSelection");
            }
            else
            {
                ShowMWLSelection = true;
            }

            List<DICOMCommon.MWLServerInfo> wlList = Program.config.LoadMWLServers(out DefaultIndex); 
            
            // The default server is used even when the combo box stays hidden.
            _SelectedWorkList = wlList[DefaultIndex];

            if (ShowMWLSelection)
            {
                cbWorklistServers.DataSource = wlList;
                cbWorklistServers.DisplayMember = "TargetAE";
                cbWorklistServers.SelectedIndex = DefaultIndex;
                cbWorklistServers.Visible = true;
            }
            else
            {
                cbWorklistServers.Visible = false;
            }

            cbWorklistServers.SelectedIndexChanged += cbWorklistServers_SelectedIndexChanged;
        }

        /// <summary>
        /// Shows each server as Description [AE, host:port], for example Main [AE1, host1:104].
        /// </summary>
        private void cbWorklistServers_Format(object sender, ListControlConvertEventArgs e)
        {
            var cr = (MWLServerInfo)e.ListItem;
            e.Value = cr.Description + " [" + cr.TargetAE + ", " + cr.TargetHostName + ":" + cr.TargetPort.ToString() + "]";
        }

        /// <summary>
        /// Switching to another server updates the caption, cancels any running query and searches
        /// the new server.
        /// </summary>
        private void cbWorklistServers_SelectedIndexChanged(object sender, EventArgs e)
        {
            MWLServerInfo cr = cbWorklistServers.SelectedItem as MWLServerInfo;

            // A server with the same AE, host and port as the current one is treated as no change,
            // so reselecting it does not rerun the query.
            if ((_SelectedWorkList.TargetAE ==  cr.TargetAE) && (_SelectedWorkList.TargetHostName == cr.TargetHostName) && (_SelectedWorkList.TargetPort == cr.TargetPort))
            {
                return;
            }
            else
            {
                _SelectedWorkList = cr;
                var WLDescription = _SelectedWorkList.Description != string.Empty ? _SelectedWorkList.Description : _SelectedWorkList.TargetAE;
                _parForm.SetStartFormCaption("MODALIZER+ | Modality Worklist" + " | " + WLDescription);

                if (btnRunQuery.Text == "CANCEL")
                {
                    _MWQuery.Cancel();
                    if (_queryTask != null)
                        _queryTask.Abort(100);
                    OnQueryEnded();
                }

                // Runs the same path as the search button, which applies the advanced filters and
                // clears the selection.
                btnRunQuery_Click(null, null);
            }
        }

        /// <summary>
        /// Restores the idle UI after a query finishes, fails or is cancelled; it may run more than
        /// once for one query.
        /// </summary>
        private void OnQueryEnded()
        {
            DoUiStuff(() =>
            {
                _queryTask = null;

                btnRunQuery.Text = "SEARCH";
                btnRunQuery.ForeColor = Color.Black;

                btnRunQuery1.Text = "SEARCH";
                btnRunQuery1.ForeColor = Color.Black;

                MWLprBar.Visible = false;

                // Header sorting is offered only when there are rows to sort, which also keeps
                // SortResults from reading an empty list.
                if (RecordsList.Count > 0)
                {
                    foreach (DataGridViewColumn column in dgvRP.Columns)
                    {
                        dgvRP.Columns[column.Name].SortMode = DataGridViewColumnSortMode.Programmatic;
                    }

                    // Clearing the sort state makes the first header click after a new query sort
                    // ascending.
                    CurrentSortField = "";
                    CurrentSortOrder = "";
                    SetAllHeadersToBlue();
                }
            });
        }

        /// <summary>
        /// Runs the action on the UI thread, invoking it when called from another thread; any
        /// exception from the action or from the invoke is discarded.
        /// </summary>
        private void DoUiStuff(Action action)
        {
            try
            {
                if (InvokeRequired)
                    Invoke(action);
                else
                    action();
            }
            catch (Exception)
            {
            }
        }

        private void OnQueryStarted()
        {

        }

        /// <summary>
        /// Sorts the results by the given column using insertion sorting
        /// </summary>
        /// <param name="gridViewColumn"></param>
        void SortResults(DataGridViewColumn gridViewColumn)
        {
            // A second click on the sorted column flips ASC and DESC; a click on another column
            // starts with ASC.
            if (gridViewColumn.DataPropertyName == CurrentSortField)
            {
                if (CurrentSortOrder == "ASC")
                    CurrentSortOrder = "DESC";
                else
                    CurrentSortOrder = "ASC";
            }
            else
            {
                CurrentSortField = gridViewColumn.DataPropertyName;
                CurrentSortOrder = "ASC";
            }

            List<MWQueryEntry> SortedList = new List<MWQueryEntry>();

            // Insertion sort: each record is placed before the first sorted record it compares
            // below, and the direction is handled by Compare through CurrentSortOrder.
            SortedList.Add(RecordsList[0]);

            bool bAdded = false;

            // Equal records are appended after their equals, so their previous order is kept; for
            // values 3, 1, 3 the list becomes 1, 3 (first), 3 (second).
            for (int j = 1; j < RecordsList.Count; j++)
            {
                bAdded = false;

                for (int i = 0; i < SortedList.Count; i++)
                {
                    if (RecordsList[j].Compare(SortedList[i], CurrentSortField, CurrentSortOrder) < 0)
                    {
                        SortedList.Insert(i, RecordsList[j]);
                        bAdded = true;
                        break;
                    }
                }
                if (!bAdded)
                {
                    SortedList.Add(RecordsList[j]);
                }
            }

            // The grid is unbound before RecordsList is replaced so it never shows the old list
            // while the new one is assigned.
            dgvRP.DataSource = null;
            dgvRP.Refresh();

            RecordsList = SortedList;

            dgvRP.AutoGenerateColumns = false;
            dgvRP.DataSource = RecordsList;
            // The sorted column shows its glyph and white-on-black or black-on-white colours for
            // ascending or descending, while every other header goes back to blue.
            gridViewColumn.HeaderCell.SortGlyphDirection = (CurrentSortOrder == "ASC") ? SortOrder.Ascending : SortOrder.Descending;

            SetAllHeadersToBlue();

            if (CurrentSortOrder == "ASC")
            {
                gridViewColumn.HeaderCell.Style.BackColor = Color.White;
                gridViewColumn.HeaderCell.Style.ForeColor = Color.Black;
            }
            else
            {
                gridViewColumn.HeaderCell.Style.BackColor = Color.Black;
                gridViewColumn.HeaderCell.Style.ForeColor = Color.White;
            }
        }

        /// <summary>
        /// Only columns set to Programmatic sort, which holds only after a query has ended with
        /// results.
        /// </summary>
        private void dgvRP_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridViewColumn column = dgvRP.Columns[e.ColumnIndex];

            if (column.SortMode == DataGridViewColumnSortMode.Programmatic)
                SortResults(column);
        }

        /// <summary>
        /// Paints every header light blue with black text, the unsorted look.
        /// </summary>
        private void SetAllHeadersToBlue()
        {
            foreach (DataGridViewColumn column in dgvRP.Columns)
            {
                column.HeaderCell.Style.BackColor = Color.FromArgb(208, 225, 232);
                column.HeaderCell.Style.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Enter in the patient name box runs the search with the advanced filters.
        /// </summary>
        private void PatNameEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                RunSearch();
            }
        }

        /// <summary>
        /// Whatever key arrives, it only acts while a query is running: the user is asked whether
        /// to cancel, and Yes cancels the query and restores the idle UI.
        /// </summary>
        internal void MWLFormKeyDown(KeyEventArgs e)
        {
            if (_queryTask != null)
            {
                MessageForm mf = new MessageForm("Cancel query?", MessageType.Warning, MessageButtons.YesNo, "");
                mf.ShowDialog(this);
                if (mf.SelectedMessageAction == MessageAction.Yes)
                {
                    _MWQuery.Cancel();
                    if (_queryTask != null)
                        _queryTask.Abort(1000);
                    OnQueryEnded();
                }
            }
        }
    }
}
