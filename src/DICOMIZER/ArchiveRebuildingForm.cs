/*
 * Runs either an import of a folder's DICOM files or a rebuild of the archive on a background
 * task, and shows its progress in this dialog. The worker passes UpdateProgress to DAL as its
 * progress callback. Both that callback and the final result reach the controls through DoUiStuff.
 * _task stays set until the final UI update clears it, and FormClosing refuses to close while it
 * is set.
 */
using System;
using System.Windows.Forms;
using DICOMCommon;

namespace DICOMIZER
{
    /// <summary>
    /// Rebuilds the local archive's table from the study folders of the archive, or imports the
    /// DICOM files of a folder into the archive, with progress.
    /// </summary>
    public partial class ArchiveRebuildingForm : Form
    {
        private bool _import;
        private string _folder;
        private DICOMCommon.Task _task;

        public ArchiveRebuildingForm(bool import, string folder)
        {
            _import = import;
            _folder = folder;
            InitializeComponent();
            lblPopupCaption.Text = import ? "Import to local archive" : "Rebuild local archive";
            lblMessage.Text = import ? "Importing the DICOM files of '" + folder + "'..." : "Rebuilding the local archive from its files...";
        }

        private void ArchiveRebuildingForm_Shown(object sender, EventArgs e)
        {
            // Started on Shown, so the window already exists when the worker's first progress call
            // is marshalled to it.
            _task = DICOMCommon.Task.Factory.StartNewBackground(() => Run(), false);
        }

        private void Run()
        {
            string result;
            try
            {
                DAL dal = new DAL();
                if (_import)
                    result = dal.ImportFiles(_folder, false, UpdateProgress) + " studies were imported.";
                else
                    result = dal.RebuildFromFiles(UpdateProgress) + " studies were rebuilt.";
            }
            catch (Exception ex)
            {
                // Any failure inside DAL becomes the result text, so the dialog still finishes and
                // enables Close.
                result = "Failed: " + ex.Message;
            }
            DoUiStuff(() =>
            {
                // Clearing _task on the UI thread is what lets FormClosing allow the close from
                // then on.
                _task = null;
                // Fills the bar even when the last reported count stayed below the total.
                prBar.Value = prBar.Maximum;
                lblMessage.Text = result;
                btnClose.Enabled = true;
            });
        }

        private void UpdateProgress(int TotalAmount, int Proceeded)
        {
            DoUiStuff(() =>
            {
                // Keeps Maximum at least 1, so a total of 0 still gives a valid range.
                prBar.Maximum = Math.Max(TotalAmount, 1);
                // A Value above Maximum would throw, so such counts only update the label. For
                // example, 5 done of 3 leaves the bar as it was and shows "5 / 3".
                if (Proceeded <= prBar.Maximum)
                    prBar.Value = Proceeded;
                lblProgress.Text = Proceeded + " / " + TotalAmount;
            });
        }

        private void DoUiStuff(Action action)
        {
            try
            {
                // Invoke blocks the worker until the action has run on the UI thread. Exceptions
                // from the action or from Invoke are swallowed, so the worker carries on.
                if (InvokeRequired)
                    Invoke(action);
                else
                    action();
            }
            catch (Exception)
            {
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ArchiveRebuildingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The table is half written while the work runs, so the dialog stays until it ends.
            e.Cancel = _task != null;
        }
    }
}
