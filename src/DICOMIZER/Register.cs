using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DICOMIZER.ActivationWS;
using QuanoLia;

namespace DICOMIZER
{
    /// <summary>
    /// Activation page hosted by StartForm as a wizard step: the serial number and e-mail of a
    /// purchase are sent with the registration code to the activation service, and the activation
    /// code it returns is checked by the licence before the thank-you page opens. Offline
    /// activation opens OfflineActivation with the same registration code.
    /// </summary>
    public partial class Register : Form, IWizardForm
    {
        private StartForm _parForm = null;
        private QuanoLia.License _license;
        private Regex _regex = new Regex("^([a-zA-Z0-9_\\-\\.]+)@((\\[[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.)|(([a-zA-Z0-9\\-]+\\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\\]?)$");

        /// <summary>
        /// The boxes are prefilled from the licence file. When Expired is true, the instruction
        /// first says that the licence has expired.
        /// </summary>
        public Register(QuanoLia.License license, bool Expired, StartForm parForm)
        {
            _parForm = parForm;
            _license = license;
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            InitializeComponent();
            SetDoubleBuff();
            txtSerial.Text = license.SerialNo;
            txtEMail.Text = license.EMailAddress;
            if (Expired)
            {
                lblInstruction.Text = "Your license has expired.\r\n" + lblInstruction.Text;
            }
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
            btnOnlineActivate_Click(null, null);
        }

        public string GetMainCaption(ref bool ShowCancel)
        {
            ShowCancel = true;
            return "MODALIZER+ | Activation";
        }

        /// <summary>
        /// Serial number and e-mail are required after trimming, and the e-mail must look like an
        /// address.
        /// </summary>
        private bool ValidDetails => txtSerial.Text.Trim() != string.Empty && txtEMail.Text.Trim() != string.Empty && _regex.IsMatch(txtEMail.Text.Trim());

        private bool CheckDetails()
        {
            if (ValidDetails)
                return true;
            MessageForm MsgForm = new MessageForm("Please fill your serial number and a valid e-mail address.", MessageType.Error, MessageButtons.OK, "", false, "");
            MsgForm.ShowDialog(this);
            return false;
        }

        /// <summary>
        /// The registration code is encoded from the serial number and e-mail (the licence keeps
        /// it in its file). Only an activation code that the licence accepts for this computer
        /// opens the thank-you page; any other answer, and a service that cannot be reached, show
        /// a message and leave the licence as it was.
        /// </summary>
        private void btnOnlineActivate_Click(object sender, EventArgs e)
        {
            if (!CheckDetails())
                return;
            ActivationResponse activationResponse;
            try
            {
                string RegCode = _license.EncodeCSV(txtSerial.Text.Trim(), txtEMail.Text.Trim());
                ActivationWS.ActivationWS activationWs = new ActivationWS.ActivationWS();
                ActivationRequest request = new ActivationRequest();
                request.ProductCode = Product.DICOMIZER;
                request.PurchaseInfo = new PurchaseInfo();
                request.PurchaseInfo.CustomerEmail = txtEMail.Text.Trim();
                request.PurchaseInfo.SerialNumber = txtSerial.Text.Trim();
                request.RegistrationCode = RegCode;
                activationResponse = activationWs.Activate(request);
            }
            catch (Exception)
            {
                MessageForm MsgForm = new MessageForm("Failed to connect to activation service.\r\nPlease try again later or use the offline activation.", MessageType.Error, MessageButtons.OK, "", false, "");
                MsgForm.ShowDialog(this);
                return;
            }
            if (activationResponse.Status != ActivationResultCode.Success)
            {
                MessageForm MsgForm = new MessageForm("Activation error\r\n" + activationResponse.StatusDescription, MessageType.Error, MessageButtons.OK, "", false, "");
                MsgForm.ShowDialog(this);
                return;
            }
            if (activationResponse.ActivationCode != null && _license.Activate(activationResponse.ActivationCode) == ACTIVATION_ERROR_CODES.ACTIVATED)
            {
                if (_parForm != null)
                {
                    _parForm.OpenEndForm("**Activated**", false, false, "FULL", "", "", null);
                }
            }
            else
            {
                MessageForm MsgForm = new MessageForm("Activation Error\r\nThe activation code is not valid for this computer.", MessageType.Error, MessageButtons.OK, "", false, "");
                MsgForm.ShowDialog(this);
            }
        }

        private void btnOfflineActivate_Click(object sender, EventArgs e)
        {
            if (!CheckDetails())
                return;
            string RegCode = _license.EncodeCSV(txtSerial.Text.Trim(), txtEMail.Text.Trim());
            if (_parForm != null)
            {
                _parForm.OpenOfflineActivationForm(_license, RegCode);
            }
        }

        /// <summary>
        /// Centres the field panel.
        /// </summary>
        private void Register_Resize(object sender, EventArgs e)
        {
            pnlButtons.Left = (this.Width - pnlButtons.Width) / 2;
        }
    }
}
