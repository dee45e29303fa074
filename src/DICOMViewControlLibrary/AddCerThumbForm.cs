/*
 * Dialog that collects a certificate thumbnail as hexadecimal text. The TextChanged handler
 * rejects any edit that contains a non-hex character, and the Add button closes the form with
 * DialogResult.OK so the caller can read CertThumbnail.
 */
using DICOMCommon;
using System;
using System.Linq;
using System.Windows.Forms;

namespace DICOMViewControlLibrary
{
    public partial class AddCerThumbForm : Form
    {
        private Panel panel1;
        private Label lblTag;
        private Panel panel2;
        private Button btnCancel;
        private Button btnSaveRemoteApplication;
        private TextBox txtValue;
        /// <summary>
        /// Last accepted text, put back whenever an edit is rejected.
        /// </summary>
        private string _CurrentText = "";

        public AddCerThumbForm()
        {
            InitializeComponent();
        }

        public string CertThumbnail { get { return _CurrentText; } }

        private void btnSaveRemoteApplication_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void txtValue_TextChanged(object sender, EventArgs e)
        {
            char[] availableChars = new char[16] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };
            // Text is upper-cased only for the check, so lowercase a to f pass but are kept as
            // typed; for example "1a2G" fails at 'G' and the box reverts.
            foreach (char ch in txtValue.Text.ToUpper().ToArray())
            {
                if (!availableChars.Contains(ch))
                {
                    // Unsubscribing keeps the reassignment below from re-entering this handler.
                    txtValue.TextChanged -= txtValue_TextChanged;
                    txtValue.Text = _CurrentText;
                    txtValue.SelectionStart = txtValue.Text.Length;
                    txtValue.TextChanged += txtValue_TextChanged;
                    break;
                }
            }
            _CurrentText = txtValue.Text;
        }
    }
}
