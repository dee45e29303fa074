using System;
using System.Windows.Forms;
using MODALIZERPlus;

namespace DICOMIZER
{
    /// <summary>
    /// Edits one custom action (the screen whose context menu offers it, its title, the command and
    /// whether the $...$ parameters are replaced), as EditRemoteApplicationForm does for a storage
    /// server. Save writes into the element; a new element is added to the section. The section
    /// reaches the file when the settings are saved.
    /// </summary>
    public partial class EditCustomActionForm : Form
    {
        private bool _EditAction;
        private CustomActionElement _Action;
        private CustomActionsConfigurationHandler _CustomActionsConfigurationSection;
        private int _CurrentSelectedActionIdx;

        public EditCustomActionForm(bool EditAction, CustomActionElement Action, CustomActionsConfigurationHandler CustomActionsConfigurationSection, int CurrentSelectedActionIdx)
        {
            InitializeComponent();
            // The items follow StartFromIndex, so the index is the stored value.
            cbStartFrom.SelectedIndex = 0;
            if (EditAction)
            {
                cbStartFrom.SelectedIndex = Action.StartFrom;
                txtTitle.Text = Action.Title;
                txtCommand.Text = Action.Command;
                chbReplaceParameters.Checked = Action.ReplaceParameters;
                lblCaption.Text = Action.Title;
            }
            _EditAction = EditAction;
            _Action = Action;
            _CustomActionsConfigurationSection = CustomActionsConfigurationSection;
            _CurrentSelectedActionIdx = CurrentSelectedActionIdx;
        }

        /// <summary>
        /// Returns an empty string when the input is valid, otherwise a message for the user. The
        /// section is keyed by screen, title and command, so another action with all three equal is
        /// refused.
        /// </summary>
        private string CheckBeforeUpdate()
        {
            if (txtTitle.Text.Trim() == String.Empty || txtCommand.Text.Trim() == String.Empty)
            {
                return "Please fill all fields!!!";
            }
            CustomActionsList actions = _CustomActionsConfigurationSection.CustomActions;
            for (int i = 0; i < actions.Count; i++)
            {
                if (_EditAction && i == _CurrentSelectedActionIdx)
                    continue;
                if (actions[i].StartFrom == cbStartFrom.SelectedIndex && actions[i].Title == txtTitle.Text.Trim() && actions[i].Command == txtCommand.Text.Trim())
                {
                    return "Another custom action with such screen, title and command exists already!!!";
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
            _Action.StartFrom = cbStartFrom.SelectedIndex;
            _Action.Title = txtTitle.Text.Trim();
            _Action.Command = txtCommand.Text.Trim();
            _Action.ReplaceParameters = chbReplaceParameters.Checked;
            if (!_EditAction)
            {
                _CustomActionsConfigurationSection.CustomActions.Add(_Action);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                txtCommand.Text = openFileDialog1.FileName;
            }
        }
    }
}
