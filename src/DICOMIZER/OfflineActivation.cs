using System;
using System.Windows.Forms;
using QuanoLia;

namespace DICOMIZER
{
    /// <summary>
    /// Activation without the service, stacked over Register: the registration code is shown to
    /// be sent to the vendor, and the activation code received for it is checked by the licence.
    /// Back returns to Register.
    /// </summary>
    public partial class OfflineActivation : Form, IWizardForm
    {
        private StartForm _parForm = null;
        private QuanoLia.License _license;

        public OfflineActivation(QuanoLia.License license, string RegCode, StartForm parForm)
        {
            _parForm = parForm;
            _license = license;
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            InitializeComponent();
            SetDoubleBuff();
            txtRegistrationCode.Text = RegCode;
        }

        private void SetDoubleBuff()
        {
            StartForm.SetDoubleBurrefingOnControl(pbCaption);
            StartForm.SetDoubleBurrefingOnControl(lblScreenTitle);
            StartForm.SetDoubleBurrefingOnControl(lblTitle);
            StartForm.SetDoubleBurrefingOnControl(lblInstruction);
            StartForm.SetDoubleBurrefingOnControl(pnlButtons);
            StartForm.SetDoubleBurrefingOnControl(pnlLine);
            StartForm.SetDoubleBurrefingOnControl(pnlDumbLine);
            StartForm.SetDoubleBurrefingOnControl(pnlDumbLine1);
        }

        public void Back()
        {
            if (_parForm != null)
                _parForm.ClearContainer(false);
            else
                this.Close();
        }

        public void Next()
        {
            btnActivate_Click(null, null);
        }

        public string GetMainCaption(ref bool ShowCancel)
        {
            ShowCancel = true;
            return "MODALIZER+ | Offline Activation";
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(txtRegistrationCode.Text);
        }

        /// <summary>
        /// Only a code that the licence accepts for this computer opens the thank-you page; any
        /// other code shows a message and leaves the licence as it was.
        /// </summary>
        private void btnActivate_Click(object sender, EventArgs e)
        {
            if (txtActivationCode.Text.Trim() == string.Empty)
            {
                MessageForm MsgForm = new MessageForm("Please enter activation code", MessageType.Warning, MessageButtons.OK, "", false, "");
                MsgForm.ShowDialog(this);
                return;
            }
            try
            {
                if (_license.Activate(txtActivationCode.Text.Trim()) == ACTIVATION_ERROR_CODES.ACTIVATED)
                {
                    if (_parForm != null)
                    {
                        _parForm.OpenEndForm("**Activated**", false, false, "FULL", "", "", null);
                    }
                }
                else
                {
                    MessageForm MsgForm = new MessageForm("Activation Error\r\nInvalid activation code.", MessageType.Error, MessageButtons.OK, "", false, "");
                    MsgForm.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                MessageForm MsgForm = new MessageForm(ex.Message, MessageType.Error, MessageButtons.OK, "", false, "");
                MsgForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Centres the field panel.
        /// </summary>
        private void OfflineActivation_Resize(object sender, EventArgs e)
        {
            pnlButtons.Left = (this.Width - pnlButtons.Width) / 2;
        }
    }
}
