using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DICOMIZER
{
    /// <summary>
    /// One row of the end page: a button with the action's caption and, for actions that need a
    /// target (a server, a recorder), a drop-down list of targets. The owner hands in the click
    /// handler and the list item formatter.
    /// </summary>
    public partial class EndActionControl : UserControl
    {
        private bool _ComboVisible = true;

        public EndActionControl()
        {
            InitializeComponent();
        }

        [DefaultValue(null)]
        public btnExecuteClick BtnExecuteClick { get; set; }

        [DefaultValue(null)]
        public comboBoxFormat ComboBoxFormat { get; set; }

        public string LabelCaption
        {
            get { return btnExecute.Text; }
            set { btnExecute.Text = value; }
        }

        public bool ButtonEnabled
        {
            get { return btnExecute.Enabled; }
            set { btnExecute.Enabled = value; }
        }

        /// <summary>
        /// Kept apart from cmbItems.Visible, which reads false while the row itself is hidden.
        /// </summary>
        public bool ComboVisible
        {
            get { return _ComboVisible; }
            set { _ComboVisible = value; cmbItems.Visible = value; }
        }

        public int ComboSelectedIndex
        {
            get { return cmbItems.SelectedIndex; }
            set { cmbItems.SelectedIndex = value; }
        }

        public object ComboSelectedItem
        {
            get { return cmbItems.SelectedItem; }
            set { cmbItems.SelectedItem = value; }
        }

        public object DataSource
        {
            get { return cmbItems.DataSource; }
            set { cmbItems.DataSource = value; }
        }

        public void AddItemToDropBox(object item)
        {
            cmbItems.Items.Add(item);
        }

        public object GetComboItemByIndex(int index)
        {
            return cmbItems.Items[index];
        }

        private void btnExecute_Click(object sender, EventArgs e)
        {
            if (BtnExecuteClick != null)
                BtnExecuteClick(sender, e);
        }

        private void cmbItems_Format(object sender, ListControlConvertEventArgs e)
        {
            if (ComboBoxFormat != null)
                ComboBoxFormat(sender, e);
        }
    }
}
