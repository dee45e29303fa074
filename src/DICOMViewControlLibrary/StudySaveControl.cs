/*
 * Lets the user decide what happens to an edited study (add it to the local archive, save it to a
 * folder, send it to a storage server, or discard the changes) and then carries out that choice.
 * The constructor fills the caption, binds the server list and sets which options are visible and
 * checked. In send-only mode it hides the local options and selects sending. ExecuteSelectedAction
 * picks a target folder from the checked radio button and writes the measurements as a GSPS module
 * and the tag-edited files there. When adding to the archive, it registers the new files through
 * the import delegate. It then sends files to the chosen server, moving pb1 forward through
 * callbacks and appending any failures to ErrorMessage while clearing Succeed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using DICOMCommon;
using DICOMViewerDAL;
using DICOMViewControlLibrary;

namespace DICOMViewControlLibrary
{
    public partial class StudySaveControl : UserControl
    {
        private Study _study;
        private bool _UseLocal;
        private string _LocalAE;
        private int _TimeOut;
        /// <summary>
        /// Counts OnFileSent callbacks during one send. OnSendingStart resets it to zero.
        /// </summary>
        private int SentCounter;
        private bool _SendOnly;
        private bool _UseUnicode = false;
        /// <summary>
        /// Registers files in the local archive index. When it is null, each archive-indexing step
        /// below is skipped.
        /// </summary>
        private ImportFilesToLA _importFileHandler = null;
        private string _LocalArchivePath;
        public bool Succeed;
        public string ErrorMessage = "";
        /// <summary>
        /// ExecuteSelectedAction calls IsStudyEdited on this, and the parameterless constructor
        /// leaves it null. Only the full constructor prepares the control for that call.
        /// </summary>
        public TagEditRecordCollection TagEdits { get; private set; }        

        private DicomSecurity _DicomSecurity = null;

        /// <summary>
        /// Parameterless constructor: builds the designer layout only, with no study, servers or
        /// edits.
        /// </summary>
        public StudySaveControl()
        {
            InitializeComponent();
        }

        public StudySaveControl(Study st, 
            bool UseLocal, List<ServerInfo> Servers, int DefaultServerIndex, string LocalAE, 
            int TimeOut, ImportFilesToLA importFileHandler, bool SendOnly, string LocalArchivePath, 
            DicomSecurity pDicomSecurity, bool useUnicode, TagEditRecordCollection tagEdits)
        {
            InitializeComponent();
            _UseUnicode = useUnicode;
            _DicomSecurity = pDicomSecurity;
            _LocalArchivePath = LocalArchivePath;
            _UseLocal = UseLocal;
            _LocalAE = LocalAE;
            _TimeOut = TimeOut;
            _importFileHandler = importFileHandler;
            _SendOnly = SendOnly;
            _study = st;
            lblPopupCaption.Text = "Patient Name: " + st.PatientInfo.PatientName +
                ", Patient ID : " + st.PatientInfo.PatientID + "\r\n" +
                "Study ID: " + st.StudyID + ", Study date: " + st.StudyDateTime + ", Study description: " + st.StudyDescription;

            // A study that came from a server keeps that server selected and locked, so the
            // results go back to their source.
            cbStorageServers.Enabled = (st.SourceServer == null);
            cbStorageServers.DataSource = Servers;
            cbStorageServers.DisplayMember = "TargetAE";

            // Send-only layout: the send row and the discard option move up to where the options
            // label was, and the control loses 120 pixels of height.
            if (SendOnly)
            {
                cbStorageServers.Enabled = false;
                // Assumes Servers has at least one entry. Setting index 0 on an empty list throws.
                cbStorageServers.SelectedIndex = 0;
                rbSend.Checked = true;
                rbAdd.Visible = false;
                rbSave.Visible = false;
                txtSave.Visible = false;
                btnBrowse.Visible = false;
                lblInfo.Visible = false;
                rbDiscard.Text = "Discard changes (and send original study)";
                rbDiscard.BringToFront();

                lblServInfo.Text = "GSPS module and edited files will be saved and sent with entire study";
                lblOptions.Visible = false;
                rbSend.Top = lblOptions.Top;
                cbStorageServers.Top = lblOptions.Top;
                lblServInfo.Top = cbStorageServers.Bottom;
                rbDiscard.Top = lblServInfo.Bottom;
                rbSend.Checked = true;
                this.Height = this.Height - 120;
            }
            else
            {
                if (st.SourceServer == null)
                {
                    cbStorageServers.SelectedIndex = DefaultServerIndex;
                    lblServInfo.Text = "Entire study will be sent";
                }
                else 
                { 
                    // Matches the exact text that cbStorageServers_Format builds, so the two
                    // formats must stay identical. For example, Description "Main", AE "PACS1",
                    // host "h" and port 104 give "Main [PACS1, h:104]". If nothing matches, the
                    // index is -1 and no server is selected.
                    cbStorageServers.SelectedIndex = cbStorageServers.FindStringExact(st.SourceServer.Description + " [" + st.SourceServer.TargetAE + ", " +
                        st.SourceServer.TargetHostName + ":" + st.SourceServer.TargetPort.ToString() + "]");
                    lblServInfo.Text = "New GSPS module and edited files will be sent";
                }
            
                rbAdd.Visible = UseLocal;           
                // Defaults to the option that fits where the study came from. Otherwise rbSave
                // stays checked, as set in the designer.
                if (st.StudySource == StudySources.LocalArchive)
                {
                    rbAdd.Checked = true;
                }
                if (st.StudySource == StudySources.QueryRetrive) rbSend.Checked = true;
            }
            TagEdits = tagEdits;

        }
        

        /// <summary>
        /// Returns "Discarded", the saved GSPS path, or "" when no GSPS was written. Success and
        /// errors come back through Succeed and ErrorMessage.
        /// </summary>
        public string ExecuteSelectedAction(bool overwrite)
        {
            Succeed = true;
            string savedGSPSPath = "";
            if (rbDiscard.Checked)
            {
                savedGSPSPath = "Discarded";
                // In send-only mode, discard falls through so the original study is still sent,
                // with no GSPS or edited files written.
                if (!_SendOnly) return savedGSPSPath;
            }

            string editedDir = Path.Combine(GlobalObjects.specialPaths.Edited, _study.StudyInstanceUID);

            //Saving GSPS & edited files...
            string dirToSave = "";
            // An empty Save box falls back to the study's own source folder. The send path writes
            // into the Edited folder and records it in TakenImageFolders.
            if (rbSave.Checked)
            {
                if (txtSave.Text.Trim().Length > 0)
                    dirToSave = txtSave.Text;
                else dirToSave = _study.SourceFolder;
            }
            else if (rbAdd.Checked) dirToSave = Path.Combine(_LocalArchivePath, _study.StudyInstanceUID);
            else
            {
                dirToSave = editedDir;
                GlobalObjects.TakenImageFolders.Add(dirToSave);
            }

            if (!Directory.Exists(dirToSave)) Directory.CreateDirectory(dirToSave);

            // Collects the original image paths before anything new is written, so the send step
            // can tell originals from new files.
            List<string> originalFiles = _study.GetImages().Select(img => img.FilePath).ToList();

            //Copying original files from other local archives...
            if (rbAdd.Checked && _study.StudySource != StudySources.LocalArchive)
            {
                if (_UseLocal && _importFileHandler != null)
                {
                    _importFileHandler(originalFiles.ToArray(),
                        false, RebuildUpdatingHook,
                        false);
                }
            }
            

            string gsps = null;
            if (!rbDiscard.Checked && _study.Measurements.Count > 0)
            {
                try
                {
                    // Older GSPS files are deleted when the new one replaces them inside an
                    // archive: adding to the archive, saving in place for a local-archive study,
                    // or a study stored under a local-archive path.
                    bool deleteOldGSPSes = rbAdd.Checked || (rbSave.Checked && _study.StudySource == StudySources.LocalArchive) 
                                                || _study.IsLocalArchivePath;
                    gsps = _study.SaveMeasurementsAsPresentationModule(dirToSave, true, _UseUnicode);
                    if (deleteOldGSPSes)
                        foreach (DICOMPresentationModule oldGSPS in _study.DICOMPresentationModules)
                            File.Delete(oldGSPS.FilePath);

                    //Updating index of local archive...
                    if (_UseLocal && rbAdd.Checked && _importFileHandler != null)
                    {
                        _importFileHandler(new string[] { gsps }, false, RebuildUpdatingHook, false);
                    }
                    savedGSPSPath = gsps;
                }
                catch (Exception ex)
                {
                    Succeed = false;
                    ErrorMessage = "GSPS module can not be saved in '" + (dirToSave != "" ? dirToSave : _study.SourceFolder) + "'.\r\n" + ex.Message;
                }
            }

            List<string> editedFiles = new List<string>();
            if (!rbDiscard.Checked && TagEdits.IsStudyEdited(_study))
            {
                // With overwrite set, originals are deleted only when the edits land in the
                // study's own location: the archive for an archive study, or its source folder
                // when saving.
                bool deleteOriginalFiles = overwrite &&
                    ((rbAdd.Checked && _study.StudySource == StudySources.LocalArchive) ||
                    (rbSave.Checked && (dirToSave == _study.SourceFolder || txtSave.Text.Trim().Length == 0)));

                try
                {
                    List<string> savedIOCMs = IOCMHandler.SaveIOCMObjects(_study, TagEdits, dirToSave, !overwrite, rbAdd.Checked || _study.IsLocalArchivePath, deleteOriginalFiles, !overwrite);
                    editedFiles.AddRange(savedIOCMs);
                    
                    //Updating index of local archive, if needed...
                    if (_UseLocal && rbAdd.Checked && _importFileHandler != null)
                    {
                        _importFileHandler(savedIOCMs.ToArray(), false, RebuildUpdatingHook, false);
                    }
                }
                catch (Exception ex)
                {
                    Succeed = false;
                    ErrorMessage += (ErrorMessage != "" ? "\r\n" : "") + "Edited files can not be saved in '" + (dirToSave != "" ? dirToSave : _study.SourceFolder) + "'.\r\n" + ex.Message;
                }
            }

            if (rbSend.Checked || _SendOnly) //Sending is needed
            {
                ServerInfo si = cbStorageServers.SelectedItem as ServerInfo;
                List<string> filesToSend = new List<string>();
                // Originals are included when discarding in send-only mode or when the chosen
                // server is not the study's source server, compared by reference. Sending back to
                // the source server sends only the new files.
                if ((_SendOnly && rbDiscard.Checked) ||
                 (_study.SourceServer != si)) filesToSend.AddRange(originalFiles);
                // Skips edited files already in the list, so no path is sent twice.
                filesToSend.AddRange(editedFiles.Where(f => !filesToSend.Contains(f)));
                if (gsps != null && gsps != "") filesToSend.Add(gsps);
                // Sizes the progress bar to the number of files before the send begins.
                OnSendingStart(filesToSend.Count);
                try
                {
                    // A false result means at least one file was not stored. An exception is
                    // reported the same way, with its message added.
                    bool Sent = PACSInteraction.SendToPACS(filesToSend.ToArray(),
                        _LocalAE, si.TargetAE, si.TargetHostName, si.TargetPort, _TimeOut,
                        si.UseTLS,
                        _DicomSecurity,
                        GlobalObjects.PathToLogs,
                        OnFileSent
                        );
                    if (!Sent)
                    {
                        Succeed = false;
                        ErrorMessage += (ErrorMessage != "" ? "\r\n" : "") + "Send error: at least one DICOM file was not stored by the " + si.TargetAE;
                    }
                }
                catch (Exception ex)
                {
                    Succeed = false;
                    ErrorMessage += (ErrorMessage != "" ? "\r\n" : "") + "Send error: at least one DICOM file was not stored by the " + (si != null ? si.TargetAE : "remote server") +
                       "\r\nFurther Info: " + ex.Message;
                }
            }


            return savedGSPSPath;
        }

        /// <summary>
        /// Progress callback for archive imports: shows Proceeded out of TotalAmount and repaints
        /// at once.
        /// </summary>
        private void RebuildUpdatingHook(int TotalAmount, int Proceeded)
        {
            pb1.Maximum = TotalAmount;
            pb1.Value = Proceeded;
            this.Refresh();
        }
        private void OnSendingStart(int FilesToSend)
        {
            SentCounter = 0;
            pb1.Visible = true;
            pb1.Maximum = FilesToSend;
            pb1.Value = 0;
            this.Refresh();
        }
        /// <summary>
        /// Advances the bar only while Succeed is still true. After an earlier failure, the bar
        /// stays where it stopped.
        /// </summary>
        private void OnFileSent(bool Succ, string FilePath)
        {
            SentCounter++;
            if (Succeed) UpdateProgressBarFromConvertion(SentCounter);
        }
        private void UpdateProgressBarFromConvertion(int newValue)
        {
            // Values above Maximum are ignored, so extra callbacks cannot push the bar out of
            // range.
            if (pb1 != null && newValue <= pb1.Maximum)
            {
                pb1.Value = newValue;
                this.Refresh();
            }
        }

        private void cbStorageServers_Format(object sender, ListControlConvertEventArgs e)
        {
            // Display text for each server entry, as "Description [AE, host:port]".
            ServerInfo si = (ServerInfo)e.ListItem;
            e.Value = si.Description + " [" + si.TargetAE + ", " + si.TargetHostName + ":" + si.TargetPort.ToString() + "]";
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The chosen folder goes into the read-only Save box, which is the only way to set it.
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                txtSave.Text = fbd.SelectedPath;                
            }
        }
    }
}
