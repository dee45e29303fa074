/*
 * Lets the user search a remote storage server for studies and pass a chosen study to the viewer
 * for retrieval. RunSearch builds a DICOMQuery from the search fields and runs it on a background
 * task. Each result arrives through a hook, is marshalled to the UI thread, appended to
 * RecordsList and rebound to the grid. A non-null _queryTask marks a search in progress, so
 * CancelRunningQuery has to run before a new search: RunSearch on a busy form only cancels. Next
 * puts the selected entry and destination folder in GlobalObjects and asks StartForm to open the
 * viewer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DICOMCommon;

namespace DICOMIZER
{
    /// <summary>
    /// Study query against the selected storage server and the retrieve of the chosen study into
    /// the viewer.
    /// </summary>
    public partial class QueryRetrieveForm : Form, IWizardForm
    {
        /// <summary>
        /// May be null when the form runs on its own; Back then closes the form instead of clearing
        /// StartForm's container.
        /// </summary>
        StartForm _parForm = null;
        /// <summary>
        /// The current query; RunQuery compares its own query against this, so nulling it on cancel
        /// stops a finished task from resetting the UI a second time.
        /// </summary>
        private DICOMQuery _Query;
        /// <summary>
        /// Non-null exactly while a search runs; the search button, header sorting and key handling
        /// all use it as the busy flag.
        /// </summary>
        private DICOMCommon.Task _queryTask;
        /// <summary>
        /// The grid's data source; it is replaced by a new list on every sort, so row indexes
        /// always match list indexes.
        /// </summary>
        private List<DicomQueryEntry> RecordsList = new List<DicomQueryEntry>();
        private ServerInfo _SelectedStorage = null;
        /// <summary>
        /// Empty means unsorted; OnQueryEnded resets both fields so the first header click on new
        /// results sorts ascending.
        /// </summary>
        string CurrentSortField = "";
        string CurrentSortOrder = "";

        /// <summary>
        /// The server the query and the retrieve go to; StartForm records retrieved studies
        /// against it.
        /// </summary>
        public ServerInfo SelectedStorage
        {
            get { return _SelectedStorage; }
        }

        public QueryRetrieveForm(StartForm parForm)
        {
            _parForm = parForm;
            DoubleBuffered = true;
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            // The server list fill needs the combo box, so it has to come after
            // InitializeComponent.
            InitializeComponent();
            LoadStorageServersList();
        }

        #region IWizardForm
        public void Back()
        {
            CancelRunningQuery();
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
        /// Opens the viewer, which retrieves the selected study through the GlobalObjects move
        /// fields.
        /// </summary>
        public void Next()
        {
            DicomQueryEntry qe = SelectedQueryResult();
            if (qe == null || _SelectedStorage == null)
                return;
            CancelRunningQuery();

            GlobalObjects.MoveQuery = new DicomQueryEntry(qe);
            // The listener is used only when the parent reports exactly "STARTED"; with no parent
            // it is false.
            GlobalObjects.UseListener = _parForm != null && _parForm.ListenerStatus == "STARTED";
            string dest = Program.config.GetStringValue("ListenerStoragePath");
            // An empty configured path falls back to the default retrieve folder.
            GlobalObjects.MoveDestinationFolder = dest != string.Empty ? dest : GlobalObjects.specialPaths.DefaultRetrieve;

            if (_parForm != null)
            {
                _parForm.OpenView(new string[] { string.Empty }, false, true, _SelectedStorage);
            }
        }

        public string GetMainCaption(ref bool ShowCancel)
        {
            // Worked example: a server with an empty Description and TargetAE "AE1" gives the
            // title with " | AE1" appended.
            ShowCancel = true;
            string caption = "MODALIZER+ | Query/Retrieve";
            if (_SelectedStorage != null)
                caption += " | " + (_SelectedStorage.Description != string.Empty ? _SelectedStorage.Description : _SelectedStorage.TargetAE);
            return caption;
        }
        #endregion

        /// <summary>
        /// Fills the search fields from the -Q start parameters, if any, and runs the search.
        /// Called when the page opens and again after the settings page closes over it.
        /// </summary>
        public void ExecuteStartActions()
        {
            // Cancelling first matters: RunSearch on a busy form would only cancel and return
            // without searching.
            CancelRunningQuery();
            // Reloading picks up servers edited on the settings page.
            LoadStorageServersList();
            DicomQueryEntry sp = GlobalObjects.StartQueryParameters;
            if (sp != null)
            {
                PatNameEdit.Text = sp.PatientName;
                PatIDEdit.Text = sp.PatientID;
                BirthDateEdit.Text = sp.PatientBirthDate;
                cbSex.Text = sp.PatientSex;
                AccNoEdit.Text = sp.AccessionNumber;
                StudyDateEdit.Text = sp.StudyDate;
                comboBoxModality.Text = sp.ModalitiesInStudy;
            }
            RunSearch();
        }

        /// <summary>
        /// Escape while a query runs offers to cancel it.
        /// </summary>
        public void QueryRetrieveFormKeyDown(KeyEventArgs e)
        {
            // The key in e is not checked here; while a query runs, every call asks for
            // confirmation, and answering No leaves the query running.
            if (_queryTask != null)
            {
                MessageForm mf = new MessageForm("Cancel query?", MessageType.Warning, MessageButtons.YesNo, "");
                mf.ShowDialog(this);
                if (mf.SelectedMessageAction == MessageAction.Yes)
                {
                    CancelRunningQuery();
                }
            }
        }

        void LoadStorageServersList()
        {
            // Unhooked while rebinding so that setting DataSource and SelectedIndex does not
            // trigger a cancel and a new search.
            cbStorageServers.SelectedIndexChanged -= cbStorageServers_SelectedIndexChanged;
            int DefaultIndex;
            List<ServerInfo> remList = Program.config.LoadRemoteServers(out DefaultIndex);
            cbStorageServers.DataSource = remList;
            // With an empty list, _SelectedStorage keeps whatever value it had before.
            if (remList.Count > 0)
            {
                if (DefaultIndex < 0) DefaultIndex = 0;
                cbStorageServers.SelectedIndex = DefaultIndex;
                _SelectedStorage = remList[DefaultIndex];
            }
            // Shown unless the key exists and is false.
            cbStorageServers.Visible = !Program.config.IsKeyExists("ShowStorageServersSelection") || Program.config.GetBooleanValue("ShowStorageServersSelection");
            cbStorageServers.SelectedIndexChanged += cbStorageServers_SelectedIndexChanged;
        }

        private void cbStorageServers_Format(object sender, ListControlConvertEventArgs e)
        {
            ServerInfo cr = (ServerInfo)e.ListItem;
            // Worked example: Description "Main", AE "AE1", host "srv", port 104 displays as "Main
            // [AE1, srv:104]".
            e.Value = cr.Description + " [" + cr.TargetAE + ", " + cr.TargetHostName + ":" + cr.TargetPort.ToString() + "]";
        }

        private void cbStorageServers_SelectedIndexChanged(object sender, EventArgs e)
        {
            ServerInfo cr = cbStorageServers.SelectedItem as ServerInfo;
            // Reselecting the current server does nothing, so the running search is kept.
            if (cr == null || cr == _SelectedStorage)
                return;
            _SelectedStorage = cr;
            if (_parForm != null)
            {
                bool showCancel = true;
                _parForm.SetStartFormCaption(GetMainCaption(ref showCancel));
            }
            CancelRunningQuery();
            RunSearch();
        }

        private DicomQueryEntry SelectedQueryResult()
        {
            if ((dgvStudies.DataSource != null) && (dgvStudies.SelectedRows.Count > 0))
                return (dgvStudies.DataSource as List<DicomQueryEntry>)[dgvStudies.SelectedRows[0].Index];
            return null;
        }

        public void RunSearch()
        {
            // The same button starts and cancels, so a call during a search stops it instead of
            // starting another.
            if (_queryTask != null)
            {
                CancelRunningQuery();
                return;
            }
            // Both a server and a non-blank local AE title are needed before a query is built.
            if (_SelectedStorage == null || Program.config.GetStringValue("LocalAEEdit").Trim() == string.Empty)
            {
                MessageForm mForm = new MessageForm("Incomplete connection parameters.\r\nPlease verify your settings.", MessageType.Warning, MessageButtons.OK, "");
                mForm.ShowDialog(this);
                return;
            }
            btnRunQuery.Text = "CANCEL";
            btnRunQuery.ForeColor = Color.Red;
            QRprBar.Visible = true;

            // The grid is unbound before the list is cleared so it never shows a list that is
            // changing under it.
            dgvStudies.DataSource = null;
            RecordsList.Clear();
            _Query = new DICOMQuery(PatNameEdit.Text.Trim(), PatIDEdit.Text.Trim(), AccNoEdit.Text.Trim(), StudyDateEdit.Text.Trim(),
                BirthDateEdit.Text.Trim(), cbSex.Text.Trim(), comboBoxModality.Text.Trim(), Program.config.GetBooleanValue("UseUnicode"));
            _Query.QueryResultUpdatingHookHandler += new DICOMQuery.QueryResultUpdatingHook(query_QueryResultUpdatingHandler);
            // Copied into locals so the task keeps the query and server it started with, even if
            // cancel nulls _Query or the combo box changes _SelectedStorage.
            DICOMQuery query = _Query;
            ServerInfo server = _SelectedStorage;
            _queryTask = DICOMCommon.Task.Factory.StartNew(() => RunQuery(query, server));
        }

        private void RunQuery(DICOMQuery query, ServerInfo server)
        {
            string err = "";
            try
            {
                query.Run(Program.config.GetIntegerValue("StorageTimeout"), Program.config.GetStringValue("LocalAEEdit"),
                    server.TargetAE, server.TargetHostName, server.TargetPort,
                    Path.Combine(GlobalObjects.PathToLogs, "LastQuery.log"), server.UseTLS, Program._DicomSecurity);
            }
            catch (Exception ex)
            {
                // An exception caused by cancelling is reported as no error, so no message box
                // appears.
                err = query.WasCanceled() ? "" : ex.Message;
            }
            if (query == _Query)
                OnQueryEnded(err);
        }

        private void query_QueryResultUpdatingHandler(DicomQueryEntry newRec, bool Cancel, string ErrMess)
        {
            DoUiStuff(() =>
            {
                if (newRec != null && !Cancel)
                {
                    RecordsList.Add(newRec);
                    // Unbinding before rebinding the same list forces the grid to refresh, because
                    // a plain List raises no change events; AutoGenerateColumns off keeps the
                    // designer's columns.
                    dgvStudies.DataSource = null;
                    dgvStudies.AutoGenerateColumns = false;
                    dgvStudies.DataSource = RecordsList;
                }
            });
        }

        private void OnQueryEnded(string ErrMess)
        {
            DoUiStuff(() =>
            {
                // Runs on the UI thread, so clearing the busy flag here is ordered with the other
                // UI handlers.
                _queryTask = null;
                btnRunQuery.Text = "SEARCH";
                btnRunQuery.ForeColor = Color.Black;
                QRprBar.Visible = false;
                CurrentSortField = "";
                CurrentSortOrder = "";
                if (ErrMess != "")
                {
                    MessageForm mForm = new MessageForm("Couldn't query the storage server.\r\nPlease verify your settings.\r\n" + ErrMess, MessageType.Error, MessageButtons.OK,
                        Path.Combine(GlobalObjects.PathToLogs, "LastQuery.log"));
                    mForm.ShowDialog(this);
                }
            });
        }

        void CancelRunningQuery()
        {
            if (_queryTask != null)
            {
                // _Query is nulled after the abort so RunQuery's identity check fails, and
                // OnQueryEnded is then called directly with no error to reset the button and
                // progress bar.
                _Query.Cancel();
                _queryTask.Abort(1000);
                _Query = null;
                OnQueryEnded("");
            }
        }

        private void DoUiStuff(Action action)
        {
            try
            {
                // Background callbacks go through Invoke; any exception, such as Invoke on a form
                // already closed, is caught here and discarded.
                if (InvokeRequired)
                    Invoke(action);
                else
                    action();
            }
            catch (Exception)
            {
            }
        }

        private void btnRunQuery_Click(object sender, EventArgs e)
        {
            RunSearch();
        }

        private void btnClearQuery_Click(object sender, EventArgs e)
        {
            PatNameEdit.Text = "";
            PatIDEdit.Text = "";
            BirthDateEdit.Text = "";
            cbSex.Text = "";
            AccNoEdit.Text = "";
            StudyDateEdit.Text = "";
            comboBoxModality.Text = "";
        }

        private void SearchEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                RunSearch();
        }

        private void dgvStudies_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have a negative row index and do not open a study.
            if (e.RowIndex >= 0)
                Next();
        }

        /// <summary>
        /// Sorts the results by the clicked column, flipping the order on a second click.
        /// </summary>
        private void dgvStudies_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Sorting is blocked during a search because results are still being appended to
            // RecordsList.
            if (_queryTask != null || RecordsList.Count == 0)
                return;
            DataGridViewColumn column = dgvStudies.Columns[e.ColumnIndex];
            if (column.DataPropertyName == CurrentSortField)
                CurrentSortOrder = CurrentSortOrder == "ASC" ? "DESC" : "ASC";
            else
            {
                CurrentSortField = column.DataPropertyName;
                CurrentSortOrder = "ASC";
            }
            // Sorting a copy keeps RecordsList unchanged, so IndexOf in the comparer sees the
            // order from before the sort; after an earlier sort that order is the previous sort
            // order. Each IndexOf is a linear scan.
            List<DicomQueryEntry> sorted = new List<DicomQueryEntry>(RecordsList);
            // List.Sort is not stable, so equal keys fall back to the arrival order.
            sorted.Sort((a, b) =>
            {
                int c = a.Compare(b, CurrentSortField, CurrentSortOrder);
                return c != 0 ? c : RecordsList.IndexOf(a).CompareTo(RecordsList.IndexOf(b));
            });
            RecordsList = sorted;
            dgvStudies.DataSource = null;
            dgvStudies.AutoGenerateColumns = false;
            dgvStudies.DataSource = RecordsList;
        }

        private void QueryRetrieveForm_Shown(object sender, EventArgs e)
        {
            StartForm.SetDoubleBurrefingOnControl(pbCaption);
            StartForm.SetDoubleBurrefingOnControl(lblScreenTitle);
            StartForm.SetDoubleBurrefingOnControl(lblTitle);
            StartForm.SetDoubleBurrefingOnControl(pnlMain);
            StartForm.SetDoubleBurrefingOnControl(dgvStudies);
            // The start search therefore runs each time the form is shown.
            ExecuteStartActions();
        }

        private void QueryRetrieveForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops the background query so it does not call back into a closed form.
            CancelRunningQuery();
        }
    }
}
