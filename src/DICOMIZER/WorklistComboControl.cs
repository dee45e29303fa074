/*
 * Lets the user choose the default worklist server from a combo box bound to the list that
 * Program.config.Load_Worklist_Servers_List returns, and add, edit or delete servers through
 * EditWorklistServerForm and MessageForm. LoadConfiguration fills the list and only then attaches
 * the selection handler. From then on, each selection change flags the chosen server as default,
 * copies its AE, host and port into the MW settings and calls ResetEchoHandler. Adding, editing
 * and deleting all end by reloading, which rebinds the combo and replaces
 * WorklistServersConfigurationSection from the same call, so combo positions keep matching the
 * section's WorklistServers collection that both the handler and the delete path index into.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MODALIZERPlus;

namespace DICOMIZER
{
    /// <summary>
    /// Panel for choosing the default worklist server and adding, editing or deleting servers.
    /// LoadConfiguration must run before the selection is usable.
    /// </summary>
    public class WorklistComboControl : UserControl
    {
        #region Properties

        /// <summary>
        /// Set by LoadConfiguration and by every selection change, and cleared when a reload finds
        /// no valid default index; outside code reads it only through SelectedWorklistServer.
        /// </summary>
        private WorklistServerElement selectedWorklistServ;
        public WorklistServerElement SelectedWorklistServer
        {
            get { return selectedWorklistServ; }
        }
        /// <summary>
        /// Optional callback run after the default server changes or a server is deleted; when it
        /// is null the call is skipped.
        /// </summary>
        public ResetEchoButton ResetEchoHandler { get; set; }
        #endregion Properties

        #region Variables

        /// <summary>
        /// Replaced through the out parameter on every LoadWorklistServers call. The same object is
        /// handed to the edit form and indexed by combo position.
        /// </summary>
        private WorklistServersConfigurationHandler WorklistServersConfigurationSection = null;
        private Button btnEditWorklistServer;
        private ComboBox cbWorklistServers;
        private Button btnDeleteWorklistServer;
        private Button btnNewWorklistServer;
        private Label label12;
        private ToolTip tt;
        private System.ComponentModel.IContainer components = null;
        #endregion Variables

        #region Constructor

        /// <summary>
        /// Only builds the controls; the combo stays empty until LoadConfiguration runs.
        /// </summary>
        public WorklistComboControl()
        {
            InitializeComponent();
                }
        #endregion Constructor

        #region Methods
        #region LoadConfiguration
        /// <summary>
        /// Each call adds one more SelectedIndexChanged subscription, because the handler is
        /// attached here and not in InitializeComponent.
        /// </summary>
        public void LoadConfiguration()
        {
            LoadWorklistServers();
            // The handler is attached only after the first load, so the initial selection does not
            // mark a server as default or rewrite the MW settings. Later reloads run with it
            // attached and can do both.
            cbWorklistServers.SelectedIndexChanged += new EventHandler(cbWorklistServers_SelectedIndexChanged);
            // The handler did not exist when the first load set SelectedIndex, so the selection is
            // read from the section directly here.
            if (cbWorklistServers.SelectedIndex >= 0) selectedWorklistServ = WorklistServersConfigurationSection.WorklistServers[cbWorklistServers.SelectedIndex];
        }
        #endregion LoadConfiguration

        #region LoadWorklistServers
        private void LoadWorklistServers()
        {
            // The out argument of the next call always overwrites this starting value.
            int indexDef = 1;

            // DataSource and WorklistServersConfigurationSection come from the same call, so the
            // bound list and the indexed section belong to one load.
            cbWorklistServers.DataSource = Program.config.Load_Worklist_Servers_List(out WorklistServersConfigurationSection, out indexDef);
            // The Format handler below supplies the text each item actually shows.
            cbWorklistServers.DisplayMember = "TargetAE";
            // Only an index inside the list selects an entry. -1 or one past the end leaves
            // SelectedWorklistServer null. The check assumes the data source is a
            // List<WorklistServerElement>.
            if (indexDef > -1 && indexDef <= (cbWorklistServers.DataSource as List<WorklistServerElement>).Count - 1)
            {
                // With three servers, indexDef 0 to 2 selects an entry here. Once
                // LoadConfiguration has attached the handler, this assignment can fire it and make
                // the reloaded default persistent again.
                cbWorklistServers.SelectedIndex = indexDef;
            }
            else
            {
                selectedWorklistServ = null;
            }
        }
        #endregion LoadWorklistServers
        #region btnEditWorklistServer_Click
        private void btnEditWorklistServer_Click(object sender, EventArgs e)
        {
            OpenEditForm(true);
        }
        #endregion btnEditWorklistServer_Click

        #region btnNewWorklistServer_Click
        private void btnNewWorklistServer_Click(object sender, EventArgs e)
        {
            OpenEditForm(false);
        }
        #endregion btnNewWorklistServer_Click

        #region OpenEditForm
        /// <summary>
        /// The dialog receives the configuration section as well as the element and its index.
        /// </summary>
        private void OpenEditForm(bool EditExisting)
        {
            WorklistServerElement el = null;
            int currentIndex = -1;
            if (EditExisting)
            {
                // Editing passes the selected element and its index; a new entry gets a fresh
                // element and index -1. The list is reloaded only when the dialog returns OK.
                currentIndex = cbWorklistServers.SelectedIndex;
                el = cbWorklistServers.SelectedItem as WorklistServerElement;
            }
            else
            {
                el = new WorklistServerElement();
            }

            EditWorklistServerForm editWorklistServerForm = new EditWorklistServerForm(EditExisting, el, WorklistServersConfigurationSection, currentIndex);
            // On any result other than OK nothing is reloaded, so the combo keeps its current
            // binding.
            if (editWorklistServerForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                LoadWorklistServers();
            }
        }
        #endregion OpenEditForm

        #region cbWorklistServers_SelectedIndexChanged
        private void cbWorklistServers_SelectedIndexChanged(object sender, EventArgs e)
        {
           // Indexes the configuration section with the combo index, so the bound list must keep
           // the section's order. The chosen server becomes the only default, and its AE, host and
           // port are copied into the MW settings.
           selectedWorklistServ = WorklistServersConfigurationSection.WorklistServers[cbWorklistServers.SelectedIndex];
           selectedWorklistServ.IsDefault = true;
           Program.config.ResetOtherWLDefaultState(selectedWorklistServ);
           Program.config.ResetOneSettingValue("MWTargetAEEdit", selectedWorklistServ.TargetAE);
           Program.config.ResetOneSettingValue("MWHostEdit", selectedWorklistServ.TargetHostName);
           // The port is stored as text: port 104 becomes "104".
           Program.config.ResetOneSettingValue("MWPortEdit", selectedWorklistServ.TargetPort.ToString());
           // Runs last, after the settings already hold the new target.
           if (ResetEchoHandler != null) ResetEchoHandler();
        }
        #endregion cbWorklistServers_SelectedIndexChanged

        #region btnDeleteWorklistServer_Click
        private void btnDeleteWorklistServer_Click(object sender, EventArgs e)
        {
            // Deleting is refused when only one server is left, so this path never empties the
            // list.
            if (WorklistServersConfigurationSection.WorklistServers.Count == 1)
            {
                MessageForm messageForm = new MessageForm("At least one worklist server has to be defined.", MessageType.Warning, MessageButtons.OK);
                messageForm.ShowDialog(this);
            }
            else
            {
                try
                {
                    // Only Yes, read from SelectedMessageAction after the modal dialog closes,
                    // deletes anything; any other answer leaves the list as it was.
                    MessageForm messageFormYN = new MessageForm("Delete worklist server.\r\nAre you sure?", MessageType.Warning, MessageButtons.YesNo);
                    messageFormYN.ShowDialog(this);
                    if (messageFormYN.SelectedMessageAction == MessageAction.Yes)
                    {
                        // Removes by combo index, relying on the same order as the section. The
                        // default is then rechecked and the list reloaded. The echo state is reset
                        // because the default may have changed.
                        WorklistServersConfigurationSection.WorklistServers.RemoveAt(cbWorklistServers.SelectedIndex);
                        Program.config.CheckDefaultState();
                        LoadWorklistServers();
                        if (ResetEchoHandler != null) ResetEchoHandler();
                    }
                }
                catch (Exception ex)
                {
                    // Any failure during deletion is shown to the user instead of propagating.
                    MessageForm messageForm = new MessageForm(ex.Message, MessageType.Error, MessageButtons.OK);
                    messageForm.ShowDialog(this);
                }
            }
        }
        #endregion btnDeleteWorklistServer_Click

        #region cbWorklistServer_Format
        private void cbWorklistServer_Format(object sender, ListControlConvertEventArgs e)
        {
            // The cast assumes every bound item is a WorklistServerElement; any other item throws
            // here.
            WorklistServerElement wsel = (WorklistServerElement)e.ListItem;
            // Description "Main", AE "WLSCP", host "srv1" and port 104 give "Main [WLSCP,
            // srv1:104]".
            e.Value = wsel.Description + " [" + wsel.TargetAE + ", " + wsel.TargetHostName + ":" + wsel.TargetPort.ToString() + "]";
        }
        #endregion cbWorklistServer_Format
        #endregion Methods

        #region Overrides

        #region Dispose
        /// <summary>
        /// The component container owns the tooltip created in InitializeComponent, so disposing it
        /// releases the tooltip before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose
        #endregion Overrides

        #region Designer generated code

        /// <summary>
        /// Builds the label, the combo box and the three buttons, and wires the Click and Format
        /// handlers. SelectedIndexChanged is not wired here; LoadConfiguration attaches it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnEditWorklistServer = new System.Windows.Forms.Button();
            this.cbWorklistServers = new System.Windows.Forms.ComboBox();
            this.btnDeleteWorklistServer = new System.Windows.Forms.Button();
            this.btnNewWorklistServer = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.tt = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // btnEditWorklistServer
            // 
            this.btnEditWorklistServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditWorklistServer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.btnEditWorklistServer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditWorklistServer.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnEditWorklistServer.FlatAppearance.BorderSize = 0;
            this.btnEditWorklistServer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEditWorklistServer.Font = new System.Drawing.Font("Arial", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnEditWorklistServer.ForeColor = System.Drawing.Color.Black;
            this.btnEditWorklistServer.Location = new System.Drawing.Point(410, 3);
            this.btnEditWorklistServer.Margin = new System.Windows.Forms.Padding(2);
            this.btnEditWorklistServer.Name = "btnEditWorklistServer";
            this.btnEditWorklistServer.Size = new System.Drawing.Size(51, 27);
            this.btnEditWorklistServer.TabIndex = 157;
            this.btnEditWorklistServer.Text = "EDIT";
            this.tt.SetToolTip(this.btnEditWorklistServer, "Click to open screen for editing selected worklist server");
            this.btnEditWorklistServer.UseVisualStyleBackColor = false;
            this.btnEditWorklistServer.Click += new System.EventHandler(this.btnEditWorklistServer_Click);
            // 
            // cbWorklistServers
            // 
            this.cbWorklistServers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbWorklistServers.BackColor = System.Drawing.Color.White;
            this.cbWorklistServers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWorklistServers.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cbWorklistServers.ForeColor = System.Drawing.Color.Black;
            this.cbWorklistServers.FormattingEnabled = true;
            this.cbWorklistServers.Location = new System.Drawing.Point(117, 3);
            this.cbWorklistServers.Name = "cbWorklistServers";
            this.cbWorklistServers.Size = new System.Drawing.Size(278, 25);
            this.cbWorklistServers.TabIndex = 154;
            this.tt.SetToolTip(this.cbWorklistServers, "Default worklist server");
            this.cbWorklistServers.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cbWorklistServer_Format);
            // 
            // btnDeleteWorklistServer
            // 
            this.btnDeleteWorklistServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteWorklistServer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.btnDeleteWorklistServer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDeleteWorklistServer.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnDeleteWorklistServer.FlatAppearance.BorderSize = 0;
            this.btnDeleteWorklistServer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteWorklistServer.Font = new System.Drawing.Font("Arial", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDeleteWorklistServer.ForeColor = System.Drawing.Color.Black;
            this.btnDeleteWorklistServer.Location = new System.Drawing.Point(563, 3);
            this.btnDeleteWorklistServer.Margin = new System.Windows.Forms.Padding(2);
            this.btnDeleteWorklistServer.Name = "btnDeleteWorklistServer";
            this.btnDeleteWorklistServer.Size = new System.Drawing.Size(82, 27);
            this.btnDeleteWorklistServer.TabIndex = 156;
            this.btnDeleteWorklistServer.Text = "DELETE";
            this.tt.SetToolTip(this.btnDeleteWorklistServer, "Click to delete selected worklist server");
            this.btnDeleteWorklistServer.UseVisualStyleBackColor = false;
            this.btnDeleteWorklistServer.Click += new System.EventHandler(this.btnDeleteWorklistServer_Click);
            // 
            // btnNewWorklistServer
            // 
            this.btnNewWorklistServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNewWorklistServer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.btnNewWorklistServer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNewWorklistServer.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnNewWorklistServer.FlatAppearance.BorderSize = 0;
            this.btnNewWorklistServer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNewWorklistServer.Font = new System.Drawing.Font("Arial", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnNewWorklistServer.ForeColor = System.Drawing.Color.Black;
            this.btnNewWorklistServer.Location = new System.Drawing.Point(472, 3);
            this.btnNewWorklistServer.Margin = new System.Windows.Forms.Padding(2);
            this.btnNewWorklistServer.Name = "btnNewWorklistServer";
            this.btnNewWorklistServer.Size = new System.Drawing.Size(86, 27);
            this.btnNewWorklistServer.TabIndex = 155;
            this.btnNewWorklistServer.Text = "ADD NEW";
            this.tt.SetToolTip(this.btnNewWorklistServer, "Click to open screen for inserting new worklist server");
            this.btnNewWorklistServer.UseVisualStyleBackColor = false;
            this.btnNewWorklistServer.Click += new System.EventHandler(this.btnNewWorklistServer_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.label12.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(7, 7);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(111, 17);
            this.label12.TabIndex = 153;
            this.label12.Text = "Default worklist:";
            // 
            // tt
            // 
            this.tt.AutoPopDelay = 20000;
            this.tt.InitialDelay = 500;
            this.tt.ReshowDelay = 100;
            // 
            // WorklistComboControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.btnEditWorklistServer);
            this.Controls.Add(this.cbWorklistServers);
            this.Controls.Add(this.btnDeleteWorklistServer);
            this.Controls.Add(this.btnNewWorklistServer);
            this.Controls.Add(this.label12);
            this.Name = "WorklistComboControl";
            this.Size = new System.Drawing.Size(645, 32);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Designer generated code

    }
}
