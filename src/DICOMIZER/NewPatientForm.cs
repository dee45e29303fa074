/*
 * Gathers patient and study details entered on screen and, when Next passes validation, stores
 * them as a ManualProcedure in GlobalObjects.CurrentProcedure. It then has the parent StartForm
 * open the images step, passing on the files and measurements given at construction. Without a
 * parent, Back closes the form and Next only sets the procedure. The constructor fills defaults
 * and binds the server list, and BuildProcedureInfo reads the controls only when Next runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DICOMCommon;
using DICOMViewerDAL;

namespace DICOMIZER
{
    /// <summary>
    /// Patient and study fields typed in by hand; Next makes them the procedure that ImagesForm
    /// acquires and ConvertForm converts.
    /// </summary>
    public partial class NewPatientForm : Form, IWizardForm
    {
        StartForm _parForm = null;
        private string[] _filesToAttach;
        private Dictionary<string, List<Measurement>> _measurements;

        public NewPatientForm(StartForm parForm)
            : this(parForm, null, null)
        {
        }

        /// <summary>
        /// Both filesToAttach and measurements may be null, as the one-argument constructor passes,
        /// and they are handed unchanged to OpenImagesForm.
        /// </summary>
        public NewPatientForm(StartForm parForm, string[] filesToAttach, Dictionary<string, List<Measurement>> measurements)
        {
            _parForm = parForm;
            _filesToAttach = filesToAttach;
            _measurements = measurements;
            DoubleBuffered = true;
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            InitializeComponent();
            // The birth date is used only while checkBirthDate is checked.
            dateBirthDate.Value = DateTime.Now.Date;
            dateStudyDate.Value = DateTime.Now;
            comboBoxModality.Text = "OT";
            // Runs after InitializeComponent because it binds cbRemotes, which exists only from
            // then on.
            LoadRemoteList();
        }

        #region IWizardForm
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

        public void Next()
        {
            // Either a last name or an ID is enough, but a first name alone fails; for example,
            // only "Ann" in FirstNameEdit shows the warning.
            if (LastNameEdit.Text.Trim() == string.Empty && PatIDEdit.Text.Trim() == string.Empty)
            {
                MessageForm mf = new MessageForm("Please enter the patient name or the patient ID.", MessageType.Warning, MessageButtons.OK);
                mf.ShowDialog(this);
                return;
            }
            // A failed template check returns before CurrentProcedure is replaced.
            if (_parForm != null && !_parForm.CheckTemplate())
                return;

            GlobalObjects.CurrentProcedure = new ManualProcedure(BuildProcedureInfo());
            if (_parForm != null)
            {
                _parForm.OpenImagesForm(_filesToAttach, _measurements);
            }
        }

        public string GetMainCaption(ref bool ShowCancel)
        {
            ShowCancel = true;
            return "MODALIZER+ | New Patient";
        }
        #endregion

        ProcedureInfo BuildProcedureInfo()
        {
            ProcedureInfo info = new ProcedureInfo();
            // Joins last and first name with a caret: "Smith" and "John" give "Smith^John", while
            // an empty last name with "John" gives "^John".
            string name = LastNameEdit.Text.Trim();
            if (FirstNameEdit.Text.Trim() != string.Empty)
                name += "^" + FirstNameEdit.Text.Trim();
            info.PatientInfo.Patient_Name = name;
            info.PatientInfo.Patient_ID = PatIDEdit.Text.Trim();
            info.PatientInfo.PatientSex = cbSex.Text.Trim();
            // An unchecked box yields an empty string; otherwise 5 March 1980 becomes "19800305".
            info.PatientInfo.PatientBirthDate = checkBirthDate.Checked ? dateBirthDate.Value.ToString("yyyyMMdd") : string.Empty;
            info.AccNo = AccNoEdit.Text.Trim();
            // A blank modality falls back to "OT", the same default the constructor types in.
            info.Modality = comboBoxModality.Text.Trim() != string.Empty ? comboBoxModality.Text.Trim() : "OT";
            info.StudyDate = dateStudyDate.Value.ToString("yyyyMMdd");
            // 24-hour time, so 14:05:09 becomes "140509".
            info.StudyTime = dateStudyDate.Value.ToString("HHmmss");
            // A blank description keeps whatever value the new ProcedureInfo already holds.
            info.RequestedProcedureDescription = StudyDescriptionEdit.Text.Trim() != string.Empty ? StudyDescriptionEdit.Text.Trim() : info.RequestedProcedureDescription;
            info.ReferringPhysiciansName = RefPhysEdit.Text.Trim();
            info.InstitutionName = InstitutionEdit.Text.Trim();
            info.BodyPartExamined = BodyPartEdit.Text.Trim();
            info.StationName = Program.config.GetStringValue("LocalAEEdit");
            // The as-cast leaves the destination null when nothing is selected.
            info.PreferredDestination = cbRemotes.SelectedItem as ServerInfo;
            return info;
        }

        void LoadRemoteList()
        {
            int DefaultIndex;
            List<ServerInfo> remList = Program.config.LoadRemoteServers(out DefaultIndex);
            cbRemotes.DataSource = remList;
            // A DefaultIndex of -1 means no default, so the selection the data binding made stays
            // in place.
            if (DefaultIndex > -1)
                cbRemotes.SelectedIndex = DefaultIndex;
        }

        private void cbRemotes_Format(object sender, ListControlConvertEventArgs e)
        {
            ServerInfo ae = (ServerInfo)e.ListItem;
            // Shows each server as description then AE, host and port, such as "Archive [AE1,
            // host:104]".
            e.Value = ae.Description + " [" + ae.TargetAE + ", " + ae.TargetHostName + ":" + ae.TargetPort.ToString() + "]";
        }

        private void checkBirthDate_CheckedChanged(object sender, EventArgs e)
        {
            dateBirthDate.Enabled = checkBirthDate.Checked;
        }

        private void Edit_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in any edit wired to this handler runs the same validation and step
            // as Next.
            if (e.KeyCode == Keys.Return)
                Next();
        }

        private void NewPatientForm_Shown(object sender, EventArgs e)
        {
            StartForm.SetDoubleBurrefingOnControl(pbCaption);
            StartForm.SetDoubleBurrefingOnControl(lblScreenTitle);
            StartForm.SetDoubleBurrefingOnControl(lblTitle);
            StartForm.SetDoubleBurrefingOnControl(pnlMain);
            LastNameEdit.Focus();
        }
    }
}
