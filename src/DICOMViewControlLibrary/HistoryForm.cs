/*
 * Shows the history sets for the period picked in the combo box, one row per set. It passes the
 * chosen set's item paths to the OpenItemHandler and then closes. The period index is read from
 * and written to application settings, and each change reloads the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DICOMViewerDAL;

namespace DICOMViewControlLibrary
{
    /// <summary>
    /// Lists the sets of opened items of a chosen period from the history and opens the selected
    /// set again. The period starts from the saved setting and is saved on change.
    /// </summary>
    public class HistoryForm : Form
    {
        private ComboBox cbPeriod;
        private ListBox lbSets;
        private Button btnOpen;
        private Button btnCancel;
        private Panel pnlButtons;

        private IHistoryInterface _HistoryHandler;
        private OpenItemHandler _OpenItem;
        private GetServerInfo _GetServerInfo;
        /// <summary>
        /// Kept in the same order as the list box rows, so a row index picks its set directly.
        /// </summary>
        private List<HistorySet> _Sets = new List<HistorySet>();

        public HistoryForm(IHistoryInterface historyHandler, OpenItemHandler openItem, Rectangle parentBounds, GetServerInfo getServerInfo)
        {
            InitializeComponent();
            _HistoryHandler = historyHandler;
            _OpenItem = openItem;
            _GetServerInfo = getServerInfo;
            // Centres the form on the given bounds: Left 100, Width 1000 and a form Width of 600
            // give Left 300. Empty bounds keep the designer's CenterParent.
            if (parentBounds.Width > 0 && parentBounds.Height > 0)
            {
                StartPosition = FormStartPosition.Manual;
                Location = new Point(parentBounds.Left + (parentBounds.Width - Width) / 2, parentBounds.Top + (parentBounds.Height - Height) / 2);
            }
            cbPeriod.DataSource = Enum.GetValues(typeof(HistoryPeriod));
            int period = Settings.Default.HistoryPeriod;
            // An out-of-range stored index is ignored, and the combo keeps the selection the data
            // binding gave it. The change handler is attached only after binding and this
            // selection, so start-up neither saves the setting nor loads the sets twice.
            if (period >= 0 && period < cbPeriod.Items.Count) cbPeriod.SelectedIndex = period;
            cbPeriod.SelectedIndexChanged += cbPeriod_SelectedIndexChanged;
            LoadSets();
        }

        private void LoadSets()
        {
            lbSets.Items.Clear();
            _Sets = _HistoryHandler != null ? _HistoryHandler.GetSets((HistoryPeriod)cbPeriod.SelectedItem) : new List<HistorySet>();
            foreach (HistorySet set in _Sets)
            {
                // Line breaks are turned into spaces so each set fits on one row.
                lbSets.Items.Add(set.GetInfoString().Replace("\r\n", "   "));
            }
            btnOpen.Enabled = _Sets.Count > 0;
        }

        private void cbPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            Settings.Default.HistoryPeriod = cbPeriod.SelectedIndex;
            Settings.Default.Save();
            LoadSets();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // Also reached by a double click on the list, which works even while the Open button
            // is disabled, so an unselected list is checked here.
            if (lbSets.SelectedIndex < 0) return;
            HistorySet set = _Sets[lbSets.SelectedIndex];
            // The second argument tells the opener whether the set came from the local archive.
            _OpenItem?.Invoke(set.GetItemPaths().ToArray(), set.ActionType == HistoryActionType.LocalArchive, null);
            Close();
        }

        private void InitializeComponent()
        {
            this.cbPeriod = new System.Windows.Forms.ComboBox();
            this.lbSets = new System.Windows.Forms.ListBox();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbPeriod
            // 
            this.cbPeriod.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPeriod.Name = "cbPeriod";
            // 
            // lbSets
            // 
            this.lbSets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbSets.HorizontalScrollbar = true;
            this.lbSets.Name = "lbSets";
            this.lbSets.DoubleClick += new System.EventHandler(this.btnOpen_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnOpen);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(600, 36);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(420, 6);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Text = "Open";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(505, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            // 
            // HistoryForm
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.lbSets);
            this.Controls.Add(this.cbPeriod);
            this.Controls.Add(this.pnlButtons);
            this.Name = "HistoryForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "History";
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
