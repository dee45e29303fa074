using System;
using System.Windows.Forms;
using MODALIZERPlus;

namespace DICOMIZER
{
    /// <summary>
    /// Edits one formatted report (a name and its RTF template file), as EditRemoteApplicationForm
    /// does for a storage server. Save writes into the element; a new element is added to the
    /// section. The section reaches the file when the settings are saved.
    /// </summary>
    public partial class EditFormattedReportForm : Form
    {
        private bool _EditReport;
        private FormattedReportElement _Report;
        private FormattedReportsConfigurationHandler _FormattedReportsConfigurationSection;
        private int _CurrentSelectedReportIdx;

        public EditFormattedReportForm(bool EditReport, FormattedReportElement Report, FormattedReportsConfigurationHandler FormattedReportsConfigurationSection, int CurrentSelectedReportIdx)
        {
            InitializeComponent();
            if (EditReport)
            {
                txtTemplateName.Text = Report.TemplateName;
                txtTemplatePath.Text = Report.Path;
                lblCaption.Text = Report.TemplateName;
            }
            _EditReport = EditReport;
            _Report = Report;
            _FormattedReportsConfigurationSection = FormattedReportsConfigurationSection;
            _CurrentSelectedReportIdx = CurrentSelectedReportIdx;
        }

        /// <summary>
        /// Returns an empty string when the input is valid, otherwise a message for the user. The
        /// section is keyed by name and path, so another report with both equal is refused.
        /// </summary>
        private string CheckBeforeUpdate()
        {
            if (txtTemplateName.Text.Trim() == String.Empty || txtTemplatePath.Text.Trim() == String.Empty)
            {
                return "Please fill all fields!!!";
            }
            FormattedReportsList reports = _FormattedReportsConfigurationSection.FormattedReports;
            for (int i = 0; i < reports.Count; i++)
            {
                if (_EditReport && i == _CurrentSelectedReportIdx)
                    continue;
                if (reports[i].TemplateName == txtTemplateName.Text.Trim() && reports[i].Path == txtTemplatePath.Text.Trim())
                {
                    return "Another formatted report with such name and template exists already!!!";
                }
            }
            return string.Empty;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string s = CheckBeforeUpdate();
            if (s != string.Empty)
            {
                var dlg = new MessageForm(s, MessageType.Error, MessageButtons.OK, "");
                dlg.ShowDialog(this);
                return;
            }
            _Report.TemplateName = txtTemplateName.Text.Trim();
            _Report.Path = txtTemplatePath.Text.Trim();
            if (!_EditReport)
            {
                _FormattedReportsConfigurationSection.FormattedReports.Add(_Report);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (txtTemplatePath.Text.Trim() != "")
                openFileDialog1.FileName = txtTemplatePath.Text.Trim();
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                txtTemplatePath.Text = openFileDialog1.FileName;
            }
        }
    }
}
