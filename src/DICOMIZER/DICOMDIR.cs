/*
 * Collects export sources in a list, then on Next exports them off the UI thread into a DICOMDIR
 * destination. Sources can be archive study folders, browsed or dropped directories, or the folder
 * passed to the constructor. When there are several sources, they are first copied into a
 * temporary staging folder. DICOMDIRHandler then rebuilds that folder into the destination, writes
 * the DICOMDIR and can copy the viewer, and reports progress through callbacks that DoUiStuff
 * marshals to the form. _exportTask is set while an export runs, which makes Back and Next do
 * nothing until the completion callback clears it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DICOMCommon;

namespace DICOMIZER
{
    /// <summary>
    /// Export: the studies of the local archive or folders of DICOM files are laid out in a
    /// destination folder with a DICOMDIR, as ConvertForm does for converted files; the end page
    /// then offers to burn it.
    /// </summary>
    public partial class DICOMDIR : Form, IWizardForm
    {
        /// <summary>
        /// When null the form runs on its own: Back closes it and an export error appears in a
        /// message box instead of the end page.
        /// </summary>
        StartForm _parForm = null;
        /// <summary>
        /// Set in Next and cleared only on the UI thread when RunExport finishes, so a second
        /// export cannot start and the wizard cannot go back mid-export.
        /// </summary>
        private DICOMCommon.Task _exportTask;

        public DICOMDIR(string folder, StartForm parForm)
        {
            _parForm = parForm;
            DoubleBuffered = true;
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            InitializeComponent();
            if (folder != string.Empty)
                lbSources.Items.Add(folder);
            cbCopyApplication.Checked = MODALIZERPlus.Properties.Settings.Default.CopyApplication;
            // The saved destination is filled in only if that folder still exists.
            if (Directory.Exists(MODALIZERPlus.Properties.Settings.Default.dicomsFolder))
                txtDestination.Text = MODALIZERPlus.Properties.Settings.Default.dicomsFolder;
            LoadArchiveStudies();
        }

        #region IWizardForm
        public void Back()
        {
            if (_exportTask != null)
                return;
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
            if (_exportTask != null)
                return;
            string dest = txtDestination.Text.Trim();
            // The text is trimmed, so a destination of only spaces counts as empty.
            if (lbSources.Items.Count == 0 || dest == string.Empty)
            {
                MessageForm mf = new MessageForm("Please add the studies or folders to export and choose the destination folder.", MessageType.Warning, MessageButtons.OK);
                mf.ShowDialog(this);
                return;
            }
            // The list items are copied here because the background task must not read the ListBox
            // off the UI thread.
            List<string> sources = new List<string>();
            foreach (object item in lbSources.Items)
                sources.Add(item.ToString());
            MODALIZERPlus.Properties.Settings.Default.CopyApplication = cbCopyApplication.Checked;
            bool copyViewer = cbCopyApplication.Checked;
            prBar.Visible = true;
            Cursor = Cursors.WaitCursor;
            _exportTask = DICOMCommon.Task.Factory.StartNewBackground(() => RunExport(sources, dest, copyViewer), false);
        }

        public string GetMainCaption(ref bool ShowCancel)
        {
            ShowCancel = true;
            return "MODALIZER+ | Export";
        }
        #endregion

        /// <summary>
        /// Several sources are first gathered in one staging folder, so the patient, study and
        /// series folders of the DICOMDIR are numbered across all of them.
        /// </summary>
        private void RunExport(List<string> sources, string dest, bool copyViewer)
        {
            // An empty err means success; either way it is handed to the end page.
            string err = "";
            string staging = null;
            try
            {
                Directory.CreateDirectory(dest);
                // A single source is used directly, without copying.
                string src = sources[0];
                if (sources.Count > 1)
                {
                    // Ticks make the folder name differ between runs. Each source goes into a
                    // subfolder named by its index, e.g. two sources land in staging\0 and
                    // staging\1, so files with the same name in different sources do not overwrite
                    // each other.
                    staging = Path.Combine(Path.GetTempPath(), "MODALIZERPLUS_EXPORT_" + DateTime.Now.Ticks);
                    for (int i = 0; i < sources.Count; i++)
                        CopyFolder(sources[i], Path.Combine(staging, i.ToString()));
                    src = staging;
                }
                DICOMDIRHandler handler = new DICOMDIRHandler(new DICOMDIRHandler.Progress(SetProgressMax, SetProgressValue));
                handler.RebuildFolder(src, dest);
                DICOMDIRHandler.CreateDICOMDIR(dest);
                if (copyViewer)
                    DICOMDIRHandler.CopyViewerToDestination(new FileInfo(Application.ExecutablePath).DirectoryName, dest);
            }
            catch (Exception ex)
            {
                err = ex.Message;
            }
            finally
            {
                // Runs on success and failure; a failed delete is ignored so it cannot replace the
                // export's own error.
                if (staging != null && Directory.Exists(staging))
                    try { Directory.Delete(staging, true); } catch (Exception) { }
            }
            DoUiStuff(() =>
            {
                _exportTask = null;
                prBar.Visible = false;
                Cursor = Cursors.Default;
                // With a parent, the end page opens even after a failure, with err passed along.
                if (_parForm != null)
                    _parForm.OpenEndForm(dest, true, false, err, "");
                else if (err != "")
                    new MessageForm(err, MessageType.Error, MessageButtons.OK).ShowDialog(this);
            });
        }

        static void CopyFolder(string src, string dest)
        {
            // A file source gets its own folder holding a copy of that file, overwriting any
            // earlier copy.
            if (File.Exists(src))
            {
                Directory.CreateDirectory(dest);
                File.Copy(src, Path.Combine(dest, Path.GetFileName(src)), true);
                return;
            }
            Directory.CreateDirectory(dest);
            foreach (string file in Directory.GetFiles(src))
                File.Copy(file, Path.Combine(dest, Path.GetFileName(file)), true);
            // Recursing into each subdirectory keeps the source tree's layout under dest.
            foreach (string dir in Directory.GetDirectories(src))
                CopyFolder(dir, Path.Combine(dest, Path.GetFileName(dir)));
        }

        private void SetProgressMax(int max)
        {
            // Value is reset first so a new run starts at zero; Math.Max keeps Maximum at least 1,
            // e.g. a reported max of 0 becomes 1.
            DoUiStuff(() => { prBar.Value = 0; prBar.Maximum = Math.Max(max, 1); });
        }

        private void SetProgressValue(int val)
        {
            // Values above Maximum are dropped rather than set; anything else the bar rejects
            // throws inside DoUiStuff and is ignored there.
            DoUiStuff(() => { if (val <= prBar.Maximum) prBar.Value = val; });
        }

        /// <summary>
        /// The archive list is offered only when the local archive is in use.
        /// </summary>
        void LoadArchiveStudies()
        {
            // A missing key counts as false, which hides the archive panel.
            bool useLocal = Program.config.IsKeyExists("UseLocalArchive") && Program.config.GetBooleanValue("UseLocalArchive");
            pnlArchive.Visible = useLocal;
            if (useLocal)
            {
                dgvStudies.AutoGenerateColumns = false;
                dgvStudies.DataSource = new DAL().GetAllStudies();
            }
        }

        private void btnAddStudies_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvStudies.SelectedRows)
            {
                // A study's folder is the local archive path joined with its Study Instance UID;
                // the Contains check skips studies already listed.
                string folder = Path.Combine(Program.GetLocalArchivePath(), ((ArchiveItem)row.DataBoundItem).Study_Instance_UID);
                if (!lbSources.Items.Contains(folder))
                    lbSources.Items.Add(folder);
            }
        }

        private void btnAddFolder_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK && !lbSources.Items.Contains(folderBrowserDialog1.SelectedPath))
                lbSources.Items.Add(folderBrowserDialog1.SelectedPath);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, so the click does nothing.
            if (lbSources.SelectedIndex >= 0)
                lbSources.Items.RemoveAt(lbSources.SelectedIndex);
        }

        private void btnBrowseDestination_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                txtDestination.Text = folderBrowserDialog1.SelectedPath;
                // Only a browsed destination is stored in the settings; typed text is not.
                MODALIZERPlus.Properties.Settings.Default.dicomsFolder = txtDestination.Text;
            }
        }

        private void DoUiStuff(Action action)
        {
            try
            {
                // Invoke blocks the export thread until the UI thread has run the action. Any
                // exception, for example from a form already disposed, is swallowed.
                if (InvokeRequired)
                    Invoke(action);
                else
                    action();
            }
            catch (Exception)
            {
            }
        }

        private void DICOMDIR_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops show the copy effect; other data is refused.
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void DICOMDIR_DragDrop(object sender, DragEventArgs e)
        {
            // Only existing directories not yet listed are added; dropped files are skipped.
            foreach (string path in (string[])e.Data.GetData(DataFormats.FileDrop))
                if (Directory.Exists(path) && !lbSources.Items.Contains(path))
                    lbSources.Items.Add(path);
        }

        private void DICOMDIR_Shown(object sender, EventArgs e)
        {
            StartForm.SetDoubleBurrefingOnControl(pbCaption);
            StartForm.SetDoubleBurrefingOnControl(lblScreenTitle);
            StartForm.SetDoubleBurrefingOnControl(lblTitle);
            StartForm.SetDoubleBurrefingOnControl(pnlMain);
        }
    }
}
