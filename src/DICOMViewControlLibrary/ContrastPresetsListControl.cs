/*
 * Fills a drop-down of saved window presets and, when the image has them, its VOI LUT names, and
 * sends the user's choice to the container through SelectPresetHandler or SelectLUTHandler.
 * SetValues must run before the Add button or any preset row is used, because it creates the
 * ContrastPresetsHandler they all work through. Each preset row calls back into this control to
 * select, delete or edit its entry.
 */
using System;
using System.Windows.Forms;

namespace DICOMViewControlLibrary
{
    /// <summary>
    /// The drop-down list of contrast presets: one ContrastPresetControl per saved preset, and a
    /// row that saves the current window as a new preset, and beside them the image's own VOI LUTs
    /// when it has any. Closing without a choice passes 1000000000 for both values, which the
    /// container ignores.
    /// </summary>
    public class ContrastPresetsListControl : UserControl
    {
        private FlowLayoutPanel pnlPresets;
        private ListBox lstLUTs;
        private Panel pnlCurrent;
        private Label lblCurrent;
        private TextBox txtName;
        private Button btnAdd;
        private Button btnClose;

        /// <summary>
        /// Recreated by every SetValues call; deleting, editing and adding all act on this instance
        /// until the next call.
        /// </summary>
        private ContrastPresetsHandler _PresetsHandler;
        private double _WC;
        private double _WW;

        public SelectLUT SelectLUTHandler { get; set; }
        public SelectPreset SelectPresetHandler { get; set; }

        public ContrastPresetsListControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the window of the current image, reloads the saved presets and lists the LUTs.
        /// </summary>
        public void SetValues(double wc, double ww, string[] luts = null)
        {
            lstLUTs.Items.Clear();
            if (luts != null) lstLUTs.Items.AddRange(luts);
            lstLUTs.Visible = luts != null;
            _WC = wc;
            _WW = ww;
            // The casts truncate, so a window of 1024.9/399.5 shows as 1024/399.
            lblCurrent.Text = "Current: " + ((int)wc).ToString() + "/" + ((int)ww).ToString();
            _PresetsHandler = new ContrastPresetsHandler();
            pnlPresets.Controls.Clear();
            foreach (PresetEntry e in _PresetsHandler.PresetsList.Entries)
            {
                AddPresetControl(e);
            }
        }

        private void AddPresetControl(PresetEntry e)
        {
            pnlPresets.Controls.Add(new ContrastPresetControl(e, OnSelectPreset, DeletePreset, EditPreset));
        }

        private void OnSelectPreset(int WW, int WC)
        {
            SelectPresetHandler?.Invoke(WW, WC);
        }

        private void DeletePreset(ContrastPresetControl fromCtrl)
        {
            _PresetsHandler.DeleteEntry(fromCtrl.MyEntry.Name);
            pnlPresets.Controls.Remove(fromCtrl);
        }

        private void EditPreset(ContrastPresetControl fromCtrl)
        {
            // The dialog works on the entry itself. After it closes, the row is rebuilt from the
            // entry and the list is saved, whichever button closed the dialog.
            EditContrastPresetForm f = new EditContrastPresetForm(fromCtrl.MyEntry);
            f.ShowDialog();
            fromCtrl.RebuildFromEntry();
            _PresetsHandler.SaveToFile();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Trim() == "") return;
            // The stored values are truncated to whole numbers, so a width of 399.8 is saved as
            // 399. A null entry means the handler added nothing, so no row is made; the name box
            // is cleared either way.
            PresetEntry entry = _PresetsHandler.AddNewPreset(txtName.Text.Trim(), (int)_WW, (int)_WC);
            if (entry != null) AddPresetControl(entry);
            txtName.Text = "";
        }

        private void lstLUTs_Click(object sender, EventArgs e)
        {
            // The row index is passed on, and it matches the position in the luts array given to
            // SetValues. With no row selected the index is -1 and nothing is sent.
            if (lstLUTs.SelectedIndex >= 0) SelectLUTHandler?.Invoke(lstLUTs.SelectedIndex);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            SelectPresetHandler?.Invoke(1000000000, 1000000000);
        }

        private void InitializeComponent()
        {
            this.pnlPresets = new System.Windows.Forms.FlowLayoutPanel();
            this.lstLUTs = new System.Windows.Forms.ListBox();
            this.pnlCurrent = new System.Windows.Forms.Panel();
            this.lblCurrent = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlCurrent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPresets
            // 
            this.pnlPresets.AutoScroll = true;
            this.pnlPresets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPresets.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlPresets.Name = "pnlPresets";
            this.pnlPresets.WrapContents = false;
            // 
            // lstLUTs
            // 
            this.lstLUTs.Dock = System.Windows.Forms.DockStyle.Right;
            this.lstLUTs.Name = "lstLUTs";
            this.lstLUTs.Size = new System.Drawing.Size(200, 244);
            this.lstLUTs.Visible = false;
            this.lstLUTs.Click += new System.EventHandler(this.lstLUTs_Click);
            // 
            // pnlCurrent
            // 
            this.pnlCurrent.Controls.Add(this.lblCurrent);
            this.pnlCurrent.Controls.Add(this.txtName);
            this.pnlCurrent.Controls.Add(this.btnAdd);
            this.pnlCurrent.Controls.Add(this.btnClose);
            this.pnlCurrent.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCurrent.Name = "pnlCurrent";
            this.pnlCurrent.Size = new System.Drawing.Size(260, 62);
            // 
            // lblCurrent
            // 
            this.lblCurrent.Location = new System.Drawing.Point(3, 3);
            this.lblCurrent.Name = "lblCurrent";
            this.lblCurrent.Size = new System.Drawing.Size(200, 20);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(3, 28);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(170, 22);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(178, 27);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(50, 30);
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(230, 1);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(26, 28);
            this.btnClose.Text = "X";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ContrastPresetsListControl
            // 
            this.Controls.Add(this.pnlPresets);
            this.Controls.Add(this.lstLUTs);
            this.Controls.Add(this.pnlCurrent);
            this.Name = "ContrastPresetsListControl";
            this.Size = new System.Drawing.Size(262, 300);
            this.pnlCurrent.ResumeLayout(false);
            this.pnlCurrent.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
