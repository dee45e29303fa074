/*
 * Lets the user choose the default remote storage target from a drop-down list and add, edit or
 * delete entries. LoadConfiguration must be called once after construction: it fills the combo
 * through LoadRemotes from Program.config and only then hooks SelectedIndexChanged, so the
 * selection made during that first load does not run the change handler. The handlers look entries
 * up in the section list by the combo's SelectedIndex, so the bound list and the section list must
 * keep the same order. Picking an entry marks it default, copies its AE title, host and port into
 * general settings, and calls ResetEchoHandler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MODALIZERPlus;
using MODALIZERPlus.Properties;

namespace DICOMIZER
{
    public partial class RemoteComboControl : UserControl
    {
        /// <summary>
        /// Cached choice exposed through SelectedRemoteApplication; it stays null when the loader's
        /// default index is out of range.
        /// </summary>
        private RemoteApplicationElement selectedRemAppl;
        public RemoteApplicationElement SelectedRemoteApplication { get { return selectedRemAppl; } }

        /// <summary>
        /// Filled through the out parameter of Load_Remote_Applications_List in LoadRemotes; it is
        /// null until LoadConfiguration has run.
        /// </summary>
        private RemoteApplicationsConfigurationHandler RemoteApplicationsConfigurationSection = null;

        /// <summary>
        /// Optional callback, run after the selection changes and after a delete.
        /// </summary>
        public ResetEchoButton ResetEchoHandler { get; set; }

        public RemoteComboControl()
        {
            InitializeComponent();
            
        }
        public void LoadConfiguration()
        {
            LoadRemotes();

            cbRemotes.SelectedIndexChanged += cbRemotes_SelectedIndexChanged;
            // SelectedIndex is -1 when nothing is selected, and then no lookup is done.
            if (cbRemotes.SelectedIndex >= 0)
                selectedRemAppl = RemoteApplicationsConfigurationSection.RemoteApplications[cbRemotes.SelectedIndex];
        }
        private void LoadRemotes()
        {
            // This start value is always overwritten by the out parameter on the next line.
            int idx = 1; // default index
            cbRemotes.DataSource = Program.config.Load_Remote_Applications_List(out RemoteApplicationsConfigurationSection, out idx);
            cbRemotes.DisplayMember = "TargetAE";
            // Select automatically the default item            
            if (idx > -1 && idx <= (cbRemotes.DataSource as List<RemoteApplicationElement>).Count - 1)
            {
                // Only an index from 0 to Count-1 is applied. With 3 entries, idx 2 selects the
                // third one, while idx 3 or -1 takes the else branch.
                cbRemotes.SelectedIndex = idx;
            }
            else
            {
                // Only the cached field is cleared. The combo's own selection is not touched here.
                selectedRemAppl = null;
            }
        }
        private void btnEdirRemoteApplication_Click(object sender, EventArgs e)
        {
            OpenEditForm(true);
        }
        private void btnNewRemoteApplication_Click(object sender, EventArgs e)
        {
            OpenEditForm(false);
        }

        /// <summary>
        /// Editing passes the selected item and its index. Adding passes a new empty element with
        /// index -1. The list is reloaded only when the dialog returns OK.
        /// </summary>
        private void OpenEditForm(bool EditExisting = false)
        {
            RemoteApplicationElement remoteApplication = null;
            int idx = -1;
            if (EditExisting)
            {
                idx = cbRemotes.SelectedIndex;
                remoteApplication = cbRemotes.SelectedItem as RemoteApplicationElement;
            }
            else
            {
                remoteApplication = new RemoteApplicationElement();
            }

            EditRemoteApplicationForm edit = new EditRemoteApplicationForm(EditExisting, remoteApplication, RemoteApplicationsConfigurationSection, idx);

            DialogResult dr = edit.ShowDialog();
            if (dr == DialogResult.OK)
            {
                LoadRemotes();
            }
        }

        private void cbRemotes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The entry is taken from the section list by position, not from SelectedItem, which
            // relies on both lists having the same order.
            selectedRemAppl = RemoteApplicationsConfigurationSection.RemoteApplications[cbRemotes.SelectedIndex];
            selectedRemAppl.IsDefault = true;

            // The entry is marked default before it is passed to ResetOtherDefaultState.
            Program.config.ResetOtherDefaultState(selectedRemAppl);

            // reset also general settings with default RemoteApplication values
            Program.config.ResetOneSettingValue("TargetAEEdit", selectedRemAppl.TargetAE);
            Program.config.ResetOneSettingValue("HostEdit", selectedRemAppl.TargetHostName);
            Program.config.ResetOneSettingValue("PortEdit", selectedRemAppl.TargetPort.ToString());
            // The AE title is also stored as PACSFromConvert in the application settings.
            Settings.Default.PACSFromConvert = selectedRemAppl.TargetAE;
            if (this.ResetEchoHandler != null)
            {
                ResetEchoHandler();
            }
        }

        private void btnDeleteRemoteApplication_Click(object sender, EventArgs e)
        {
            // When only one entry is left, a warning is shown and nothing is deleted.
            if (RemoteApplicationsConfigurationSection.RemoteApplications.Count == 1)
            { // do not delete last active remote application - there have to be at least one active!
                MessageForm mForm2 = new MessageForm("At least one remote application has to be defined.", MessageType.Warning, MessageButtons.OK, "", false, "");
                mForm2.ShowDialog(this);
            }
            else
            {
                try
                {
                    MessageForm mForm = new MessageForm("Delete remote application.\r\nAre you sure?", MessageType.Warning, MessageButtons.YesNo, "", false, "");
                    mForm.ShowDialog(this);
                    if (mForm.SelectedMessageAction == MessageAction.Yes)
                    {
                        // The AE title is read before RemoveAt, because worklist cleanup is keyed
                        // by it and the element leaves the list afterwards.
                        string RemAppTitleToDelete = this.RemoteApplicationsConfigurationSection.RemoteApplications[this.cbRemotes.SelectedIndex].TargetAE;
                        // do DB delete from Worklist folders before element is removed from the off all RemoteApplications list in Settings object
                        Program.config.DeleteRemoteFromWorklists(RemAppTitleToDelete);
                        RemoteApplicationsConfigurationSection.RemoteApplications.RemoveAt(cbRemotes.SelectedIndex);
                        Program.config.CheckDefaultState();
                        // Rebinding the combo after removal keeps its indices in step with the
                        // section list.
                        LoadRemotes(); // reload remote list after deletition
                        if (this.ResetEchoHandler != null)
                        {
                            ResetEchoHandler();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception raised in the confirm-and-delete path is shown as an error
                    // message, and the list is left as it was at the point of failure.
                    MessageForm mForm3 = new MessageForm(ex.Message, MessageType.Error, MessageButtons.OK, "", false, "");
                    mForm3.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Overrides DisplayMember text. For example, Description "Main", AE "PACS1", host "srv1"
        /// and port 104 are shown as "Main [PACS1, srv1:104]".
        /// </summary>
        private void cbRemotes_Format(object sender, ListControlConvertEventArgs e)
        {
            RemoteApplicationElement app = (RemoteApplicationElement)e.ListItem;
            e.Value = app.Description + " [" + app.TargetAE + ", " + app.TargetHostName + ":" + app.TargetPort.ToString() + "]";
        }


    }
}
