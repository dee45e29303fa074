/*
 * Lists the studies of the local archive from the database, filtered by the search fields and
 * split into pages that fit the grid's height through LocalArchiveDataHandler. The constructor
 * loads the server list and the first page. ReloadAllStudies is the shared refresh that search,
 * clear, delete, a finished send and Shown all go through. Next either builds a procedure from the
 * selected study, so the viewer's files are attached to it, or opens the study's folder in the
 * viewer. Sending runs on a background task that reports back to the UI thread through DoUiStuff.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DICOMCommon;
using DICOMViewerDAL;

namespace DICOMIZER
{
    /// <summary>
    /// The studies of the local archive: filter, page, open in the viewer, send, export and
    /// delete. Opened with files from the viewer, Next attaches them to the selected study.
    /// </summary>
    public partial class LocalArchive : Form, IWizardForm
    {
        /// <summary>
        /// Parent wizard host. When it is null, Back closes this form and Next, View and Export do
        /// nothing.
        /// </summary>
        StartForm _parForm = null;
        private DAL _DataLayer = new DAL();
        private LocalArchiveDataHandler _DataHandler;
        /// <summary>
        /// When this is non-null, Next attaches these files to the selected study instead of
        /// opening it.
        /// </summary>
        private string[] _filesToAttach;
        /// <summary>
        /// Passed on with the files to OpenImagesForm. It is null when the two-argument constructor
        /// is used.
        /// </summary>
        private Dictionary<string, List<Measurement>> _measurements;
        /// <summary>
        /// Non-null while a send is running, so btnSend_Click ignores further clicks until RunSend
        /// resets it.
        /// </summary>
        private DICOMCommon.Task _sendTask;

        public LocalArchive(StartForm parForm, string[] filesToAttach)
            : this(parForm, filesToAttach, null)
        {
        }

        public LocalArchive(StartForm parForm, string[] filesToAttach, Dictionary<string, List<Measurement>> measurements)
        {
            _parForm = parForm;
            _filesToAttach = filesToAttach;
            _measurements = measurements;
            DoubleBuffered = true;
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            InitializeComponent();
            // The handler gets the DAL's GetAllStudies as a delegate, so each reload queries the
            // database through it with the current filter.
            _DataHandler = new LocalArchiveDataHandler(new GetLocalArchiveData(_DataLayer.GetAllStudies));
            LoadRemoteList();
            // Must follow InitializeComponent, because BuildFilter reads the filter controls and
            // paging reads the grid's height.
            ReloadAllStudies(false);
        }

        #region IWizardForm
        public void Back()
        {
            if (_parForm != null)
            {
                // Hands control back to the StartForm container instead of closing the form.
                _parForm.ClearContainer(false);
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Attaches the files from the viewer to the selected study, or else opens the study in
        /// the viewer.
        /// </summary>
        public void Next()
        {
            ArchiveItem ai = SelectedStudy();
            // Both a selected row and a host form are needed; without either, Next is a no-op.
            if (ai == null || _parForm == null)
                return;
            if (_filesToAttach != null)
            {
                ProcedureInfo info = new ProcedureInfo();
                info.PatientInfo.Patient_Name = ai.Patient_Name;
                info.PatientInfo.Patient_ID = ai.Patient_ID;
                info.PatientInfo.PatientSex = ai.Patient_Sex;
                info.PatientInfo.PatientBirthDate = ai.Patient_Birth_Date;
                info.AccNo = ai.AccessionNumber;
                info.StudyInstanceUID = ai.Study_Instance_UID;
                info.StudyDate = ai.Study_Date;
                info.InstitutionName = ai.Institution_Name;
                info.BodyPartExamined = ai.Body_Part_Examined;
                // The station name comes from the configured local AE title, not from the stored
                // study.
                info.StationName = Program.config.GetStringValue("LocalAEEdit");
                info.SeriesNumber = ai.Series_Num;
                // The procedure is stored globally before the images form is opened with the files
                // and measurements.
                GlobalObjects.CurrentProcedure = new LocalArchiveAdditionProcedure(info);
                _parForm.OpenImagesForm(_filesToAttach, _measurements);
            }
            else
            {
                // Without files to attach, the study's archive folder is opened in the viewer.
                _parForm.OpenView(new string[] { StudyFolder(ai) }, true);
            }
        }

        public string GetMainCaption(ref bool ShowCancel)
        {
            ShowCancel = true;
            return "MODALIZER+ | Local Archive";
        }
        #endregion

        /// <summary>
        /// Reloads the studies from the database with the current filter. After the settings page
        /// rebuilt or imported the archive (closeArchive), the page closes instead, once the
        /// StartForm call that asked for it has returned.
        /// </summary>
        public void ReloadAllStudies(bool keepPage, bool closeArchive = false)
        {
            if (closeArchive)
            {
                // BeginInvoke needs a window handle, so before the handle exists, Back runs at
                // once.
                if (IsHandleCreated)
                    BeginInvoke(new Action(Back));
                else
                    Back();
                return;
            }
            // The page number is saved before the reload, because reloading and re-paging may move
            // the current page.
            int page = _DataHandler.CurrentPageNumber;
            _DataHandler.ReloadAllStudies(BuildFilter());
            // Passes the pixel height left for rows below the column headers, so the page size
            // follows the grid's size.
            _DataHandler.SetPaging(dgvStudies.Height - dgvStudies.ColumnHeadersHeight);
            if (keepPage)
            {
                // Steps forward until it is back on the saved page or reaches the last page. For
                // example, if page 3 was shown and a delete leaves 2 pages, it stops on page 2.
                while (_DataHandler.CurrentPageNumber < page && _DataHandler.CurrentPageNumber < _DataHandler.TotalPageCount)
                    _DataHandler.NextPage();
            }
            ShowCurrentPage();
        }

        ArchiveFilter BuildFilter()
        {
            ArchiveFilter fltr = new ArchiveFilter();
            fltr.Patient_Name = PatNameEdit.Text.Trim();
            fltr.Patient_ID = PatIDEdit.Text.Trim();
            fltr.AccessionNumber = AccNoEdit.Text.Trim();
            fltr.Study_Description = StudyDescriptionEdit.Text.Trim();
            fltr.Modality = comboBoxModality.Text.Trim();
            fltr.checkDateFrom = checkDateFrom.Checked;
            fltr.dateStartDate = dateStartDate.Value;
            fltr.checkDateTo = checkDateTo.Checked;
            fltr.dateEndDate = dateEndDate.Value;
            return fltr;
        }

        void ShowCurrentPage()
        {
            _DataHandler.LoadCurrentPage();
            dgvStudies.AutoGenerateColumns = false;
            dgvStudies.DataSource = null;
            dgvStudies.DataSource = _DataHandler.CurrentPageStudies;
            // With no studies the label reads "Page 0 of 0 (0 studies)" instead of showing the
            // handler's current page number.
            lblPage.Text = string.Format("Page {0} of {1} ({2} studies)", _DataHandler.TotalPageCount == 0 ? 0 : _DataHandler.CurrentPageNumber,
                _DataHandler.TotalPageCount, _DataHandler.AllStudiesCount);
            // Buttons are enabled only where there is a page to move to, so a single page disables
            // both.
            btnPrevPage.Enabled = _DataHandler.CurrentPageNumber > 1;
            btnNextPage.Enabled = _DataHandler.CurrentPageNumber < _DataHandler.TotalPageCount;
        }

        ArchiveItem SelectedStudy()
        {
            // The grid is bound to CurrentPageStudies, so the selected row's index is also its
            // index in that list.
            if (dgvStudies.DataSource != null && dgvStudies.SelectedRows.Count > 0)
                return _DataHandler.CurrentPageStudies[dgvStudies.SelectedRows[0].Index];
            return null;
        }

        static string StudyFolder(ArchiveItem ai)
        {
            return Path.Combine(Program.GetLocalArchivePath(), ai.Study_Instance_UID);
        }

        void LoadRemoteList()
        {
            int DefaultIndex;
            List<ServerInfo> remList = Program.config.LoadRemoteServers(out DefaultIndex);
            cbRemotes.DataSource = remList;
            // A default index of -1 leaves the combo box's own selection as it is.
            if (DefaultIndex > -1)
                cbRemotes.SelectedIndex = DefaultIndex;
        }

        private void cbRemotes_Format(object sender, ListControlConvertEventArgs e)
        {
            ServerInfo ae = (ServerInfo)e.ListItem;
            // A server shows as, for example, "Main [STORE, host:104]".
            e.Value = ae.Description + " [" + ae.TargetAE + ", " + ae.TargetHostName + ":" + ae.TargetPort.ToString() + "]";
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            ReloadAllStudies(false);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            PatNameEdit.Text = "";
            PatIDEdit.Text = "";
            AccNoEdit.Text = "";
            StudyDescriptionEdit.Text = "";
            comboBoxModality.Text = "";
            checkDateFrom.Checked = false;
            checkDateTo.Checked = false;
            ReloadAllStudies(false);
        }

        private void FilterEdit_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in any filter field runs the search and returns to the first page.
            if (e.KeyCode == Keys.Return)
                ReloadAllStudies(false);
        }

        private void checkDate_CheckedChanged(object sender, EventArgs e)
        {
            dateStartDate.Enabled = checkDateFrom.Checked;
            dateEndDate.Enabled = checkDateTo.Checked;
        }

        private void btnPrevPage_Click(object sender, EventArgs e)
        {
            _DataHandler.PreviousPage();
            ShowCurrentPage();
        }

        private void btnNextPage_Click(object sender, EventArgs e)
        {
            _DataHandler.NextPage();
            ShowCurrentPage();
        }

        private void dgvStudies_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Sorts by the clicked column's bound property name, then redraws the current page.
            _DataHandler.SortResults(dgvStudies.Columns[e.ColumnIndex].DataPropertyName);
            ShowCurrentPage();
        }

        private void dgvStudies_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the header row, which is handled by the header click instead.
            if (e.RowIndex >= 0)
                Next();
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            ArchiveItem ai = SelectedStudy();
            if (ai != null && _parForm != null)
                _parForm.OpenView(new string[] { StudyFolder(ai) }, true);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            ArchiveItem ai = SelectedStudy();
            if (ai != null && _parForm != null)
                _parForm.OpenExport(ai);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            ArchiveItem ai = SelectedStudy();
            if (ai == null)
                return;
            MessageForm mf = new MessageForm("Delete the study of '" + ai.Patient_Name + "' from the local archive?", MessageType.Warning, MessageButtons.YesNo, "");
            mf.ShowDialog(this);
            if (mf.SelectedMessageAction == MessageAction.Yes)
            {
                // After deleting, the list reloads with keepPage, so the user stays on the same
                // page if it still exists.
                _DataLayer.DeleteStudy(ai);
                ReloadAllStudies(true);
            }
        }

        /// <summary>
        /// Sends every file of the selected study to the chosen storage server in the background
        /// and marks the study stored remotely when all were stored.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            ArchiveItem ai = SelectedStudy();
            ServerInfo serv = cbRemotes.SelectedItem as ServerInfo;
            if (ai == null || serv == null || _sendTask != null)
                return;
            // A missing folder gives an empty list, and RunSend then reports failure without
            // calling SendToPACS.
            string[] files = Directory.Exists(StudyFolder(ai)) ? Directory.GetFiles(StudyFolder(ai), "*.dcm", SearchOption.AllDirectories) : new string[0];
            // The maximum is at least 1, so the progress bar keeps a valid range even when there
            // are no files.
            prBar.Maximum = Math.Max(files.Length, 1);
            prBar.Value = 0;
            prBar.Visible = true;
            _sendTask = DICOMCommon.Task.Factory.StartNewBackground(() => RunSend(ai, serv, files), false);
        }

        private void RunSend(ArchiveItem ai, ServerInfo serv, string[] files)
        {
            bool sent = false;
            string err = "";
            int count = 0;
            try
            {
                // The callback runs once per file and moves the bar on the UI thread. The counter
                // only updates the bar while it stays within Maximum.
                sent = files.Length > 0 && PACSInteraction.SendToPACS(files, Program.config.GetStringValue("LocalAEEdit"), serv.TargetAE, serv.TargetHostName, serv.TargetPort,
                    Program.config.GetIntegerValue("StorageTimeout"), serv.UseTLS, Program._DicomSecurity, GlobalObjects.PathToLogs,
                    (ok, file) => DoUiStuff(() => { if (++count <= prBar.Maximum) prBar.Value = count; }));
            }
            catch (Exception ex)
            {
                // The exception text is kept and added to the failure message.
                err = ex.Message;
            }
            // The remote status is recorded only when SendToPACS reports that all files were
            // stored.
            if (sent)
                _DataLayer.UpdateStatus(ai.Patient_ID, ai.Study_Instance_UID, StudyStatus.Stored_Remotely, serv.TargetAE, serv.TargetHostName, serv.TargetPort);
            // Cleared on the background thread before the result dialog appears, so another send
            // can start once this one is done.
            _sendTask = null;
            DoUiStuff(() =>
            {
                prBar.Visible = false;
                MessageForm mf = new MessageForm(sent ? "The study of '" + ai.Patient_Name + "' was stored by " + serv.TargetAE
                    : "One or more files of the study were not stored by " + serv.TargetAE + (err != "" ? "\r\n" + err : ""),
                    sent ? MessageType.Success : MessageType.Error, MessageButtons.OK);
                mf.ShowDialog(this);
                // Reloads with keepPage so the new status shows without losing the user's place.
                ReloadAllStudies(true);
            });
        }

        /// <summary>
        /// Runs the action on the UI thread when called from the send task. Any exception, for
        /// example from a form that was closed during the send, is swallowed.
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

        private void LocalArchive_Shown(object sender, EventArgs e)
        {
            // Double buffering is applied to these controls once they are shown, to reduce flicker
            // when the grid is redrawn.
            StartForm.SetDoubleBurrefingOnControl(pbCaption);
            StartForm.SetDoubleBurrefingOnControl(lblScreenTitle);
            StartForm.SetDoubleBurrefingOnControl(lblTitle);
            StartForm.SetDoubleBurrefingOnControl(pnlMain);
            StartForm.SetDoubleBurrefingOnControl(dgvStudies);
            // Reloads again once the form is shown, because the grid's final height may change the
            // page size.
            ReloadAllStudies(true);
        }
    }
}
