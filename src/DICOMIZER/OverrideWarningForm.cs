using System;
using System.Windows.Forms;
using DICOMCommon;

namespace DICOMIZER
{
    /// <summary>
    /// Asks whether an existing output file may be overwritten, for this file or for all files of
    /// the conversion.
    /// </summary>
    public partial class OverrideWarningForm : Form
    {
        private OverrideAction _SelectedOverrideAction = OverrideAction.Cancel;

        /// <summary>
        /// Cancel until a button is clicked, so closing the dialog otherwise stops the conversion.
        /// </summary>
        public OverrideAction SelectedOverrideAction
        {
            get { return _SelectedOverrideAction; }
        }

        public OverrideWarningForm(string outfile)
        {
            InitializeComponent();
            lblMessage.Text = "The file '" + outfile + "' already exists.\r\nDo you want to overwrite it?";
            btnYes.Tag = OverrideAction.Yes;
            btnYesToAll.Tag = OverrideAction.YesToAll;
            btnNo.Tag = OverrideAction.No;
            btnCancel.Tag = OverrideAction.Cancel;
        }

        private void btn_Click(object sender, EventArgs e)
        {
            _SelectedOverrideAction = (OverrideAction)((Button)sender).Tag;
            Close();
        }
    }
}
