/*
 * Collects a user's name, phone, company and e-mail on a wizard page and requests an evaluation
 * code from the activation web service. A registration code is derived from the license and the
 * current e-mail text, and it is recomputed whenever the e-mail box loses focus and again just
 * before sending. On a successful request the form sets the EvaluationCodeSent setting, calls
 * SetReg on the license and asks the parent StartForm to open the activation page. On load, if a
 * code was already sent and the license has an e-mail but no activation code, it moves straight on
 * to that page.
 */
using DICOMIZER.ActivationWS;
using QuanoLia;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Windows.Forms;
namespace DICOMIZER
{
    public class EvaluationForm : Form, IWizardForm
    {
        /// <summary>
        /// May be null; then Back closes this form, and both the success path and the load check
        /// skip navigation.
        /// </summary>
        private StartForm _parForm = (StartForm)null;
        private Regex _regex = new Regex("^([a-zA-Z0-9_\\-\\.]+)@((\\[[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.)|(([a-zA-Z0-9\\-]+\\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\\]?)$");
        private QuanoLia.License _license;
        /// <summary>
        /// Seeded from the license's ActivationCode, but the constructor overwrites it straight
        /// away unless EncodeCSV throws.
        /// </summary>
        private string RegCode;
        private Label label3;
        private Label label2;
        private TextBox txtEMail;
        private Label label1;
        private TextBox txtName;
        private Label label4;
        private TextBox txtCompany;
        private Label label5;
        private TextBox txtPhone;
        private Panel pnlButtons;
        private PictureBox pbCaption;
        private Label lblScreenTitle;
        private Label lblTitle;
        private Panel pnlLine;
        private Panel pnlDumbLine1;
        private Panel pnlDumbLine;
        private IContainer components = (IContainer)null;
        public EvaluationForm(QuanoLia.License license, StartForm parForm)
        {
            this._parForm = parForm;
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // Must run before the e-mail box is filled, because the text boxes are created here.
            this.InitializeComponent();
            this._license = license;
            this.txtEMail.Text = this._license.EMailAddress;
            this.RegCode = this._license.ActivationCode;
            // Gives RegCode a value for the pre-filled e-mail; a failure shows a message box
            // instead of throwing out of the constructor.
            this.recalcRegistrationCode((object)null, (EventArgs)null);
        }

        public void Back()
        {
            if (this._parForm != null)
                this._parForm.ClearContainer(false);
            else
                this.Close();
        }

        public void Next()
        {
            // Only the name and e-mail are checked; phone and company may be blank.
            if (this.ValidDetails)
            {
                this.btnOnlineActivate_Click((object)null, (EventArgs)null);
            }
            else
            {
                string str = "Please fill your name and a valid emai adress.";
                int num = (int)new MessageForm(str, MessageType.Error, MessageButtons.OK, "", false, "").ShowDialog((IWin32Window)this);
            }
        }

        public string GetMainCaption(ref bool ShowCancel)
        {
            ShowCancel = true;
            return "MODALIZER+ | Evaluation request";
        }

        private void recalcRegistrationCode(object sender, EventArgs e)
        {
            try
            {
                // Also wired to txtEMail.Leave, so the code follows edits to the address.
                this.RegCode = this._license.EncodeCSV("", this.txtEMail.Text);
            }
            catch (Exception ex)
            {
                int num = (int)new MessageForm(ex.Message, MessageType.Error, MessageButtons.OK, "", false, "").ShowDialog((IWin32Window)this);
            }
        }

        private static string GetLocalIPAddress()
        {
            foreach (IPAddress address in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
            {
                // Returns the first IPv4 address of the host, or an empty string when it has none.
                if (address.AddressFamily == AddressFamily.InterNetwork)
                    return address.ToString();
            }
            return "";
        }

        private void btnOnlineActivate_Click(object sender, EventArgs e)
        {
            try
            {
                // Recomputed so the request carries a code matching the e-mail text as it is now,
                // not only as of the last Leave event.
                this.recalcRegistrationCode((object)null, (EventArgs)null);
                ActivationWS.ActivationWS activationWs = new ActivationWS.ActivationWS();
                EvaluationRequest request = new EvaluationRequest();
                request.ProductCode = Product.DICOMIZER;
                request.Email = this.txtEMail.Text;
                request.RegistrationCode = this.RegCode;
                request.Name = this.txtName.Text;
                request.Phone = this.txtPhone.Text;
                request.Company = this.txtCompany.Text;
                request.IPAddress = EvaluationForm.GetLocalIPAddress();
                ActivationResponse activationResponse = activationWs.Evaluate(request);
                // On success the steps run in order: the user is told, the setting flag is set,
                // SetReg is called, and only then does navigation happen.
                if (activationResponse.Status == ActivationResultCode.Success)
                {
                    string str = "An evaluation code was sent to your email address: " + this.txtEMail.Text + "\r\nPlease check your mail box";
                    int num1 = (int)new MessageForm(str, MessageType.Success, MessageButtons.OK, "", false, "").ShowDialog((IWin32Window)this);
                    MODALIZERPlus.Properties.Settings.Default.EvaluationCodeSent = true;
                    this._license.SetReg();
                    if (this._parForm == null)
                        return;
                    this._parForm.OpenEvaluateActivationForm(this._license, false);
                }
                else
                {
                    string str = "Activation error\r\n" + activationResponse.StatusDescription;
                    int num = (int)new MessageForm(str, MessageType.Error, MessageButtons.OK, "", false, "").ShowDialog((IWin32Window)this);
                }
            }
            catch (Exception ex)
            {
                // Any exception in the try block lands here with the same text, including DNS
                // lookup failures and web service errors.
                string str = "Failed to connect to evaluation service. \r\nPlease try again later";
                int num = (int)new MessageForm(str, MessageType.Error, MessageButtons.OK, "", false, "").ShowDialog((IWin32Window)this);
            }
        }

        /// <summary>
        /// The e-mail is trimmed before matching, so surrounding spaces do not cause a rejection; a
        /// name of only spaces counts as empty.
        /// </summary>
        private bool ValidDetails => this.txtEMail.Text.Trim() != string.Empty && this._regex.IsMatch(this.txtEMail.Text.Trim()) && this.txtName.Text.Trim() != string.Empty;

        private void SetDoubleBuff()
        {
            StartForm.SetDoubleBurrefingOnControl(this.pbCaption);
            StartForm.SetDoubleBurrefingOnControl(this.lblScreenTitle);
            StartForm.SetDoubleBurrefingOnControl(this.lblTitle);
            StartForm.SetDoubleBurrefingOnControl(this.label3);
            StartForm.SetDoubleBurrefingOnControl(this.pnlButtons);
            StartForm.SetDoubleBurrefingOnControl(this.pnlLine);
            StartForm.SetDoubleBurrefingOnControl(this.pnlDumbLine);
            StartForm.SetDoubleBurrefingOnControl(this.pnlDumbLine1);
        }

        private void EvaluationForm_Load(object sender, EventArgs e)
        {
            this.SetDoubleBuff();
            // All three conditions must hold to skip ahead. Otherwise the flag is cleared, so a
            // stale flag cannot send the user to activation later.
            if (MODALIZERPlus.Properties.Settings.Default.EvaluationCodeSent && this._license.EMailAddress != "" && (this._license.ActivationCode == null || this._license.ActivationCode == ""))
            {
                if (this._parForm == null)
                    return;
                this._parForm.OpenEvaluateActivationForm(this._license, true);
            }
            else
                MODALIZERPlus.Properties.Settings.Default.EvaluationCodeSent = false;
        }

        /// <summary>
        /// Centres the field panel horizontally; for example, a width of 1280 and a panel of 1173
        /// give Left = (1280 - 1173) / 2 = 53.
        /// </summary>
        private void EvaluationForm_Resize(object sender, EventArgs e) => this.pnlButtons.Left = (this.Width - this.pnlButtons.Width) / 2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tab order runs name 1, phone 2, company 3 and e-mail 4; only the e-mail box has an event
        /// handler, which is Leave.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EvaluationForm));
            this.label3 = new Label();
            this.label2 = new Label();
            this.txtEMail = new TextBox();
            this.label1 = new Label();
            this.txtName = new TextBox();
            this.label4 = new Label();
            this.txtCompany = new TextBox();
            this.label5 = new Label();
            this.txtPhone = new TextBox();
            this.pnlButtons = new Panel();
            this.pbCaption = new PictureBox();
            this.lblScreenTitle = new Label();
            this.lblTitle = new Label();
            this.pnlLine = new Panel();
            this.pnlDumbLine1 = new Panel();
            this.pnlDumbLine = new Panel();
            this.pnlButtons.SuspendLayout();
            ((ISupportInitialize)this.pbCaption).BeginInit();
            this.pnlDumbLine1.SuspendLayout();
            this.SuspendLayout();
            this.label3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label3.BackColor = Color.White;
            this.label3.Font = new Font("Arial", 11.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)204);
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(53, 172);
            this.label3.Margin = new Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Padding = new Padding(19, 17, 19, 17);
            this.label3.Size = new Size(1173, 84);
            this.label3.TabIndex = 17;
            this.label3.Text = "Please fill the information below and click \"Next\".\r\nYou will receive an evaluation code by e-mail.\r\n";
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.FromArgb(223, 236, 242);
            this.label2.Font = new Font("Arial", 11.25f);
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(12, 86);
            this.label2.Margin = new Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(70, 22);
            this.label2.TabIndex = 15;
            this.label2.Text = "Phone:";
            this.txtEMail.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtEMail.Font = new Font("Arial", 11.25f);
            this.txtEMail.Location = new Point(117, 183);
            this.txtEMail.Margin = new Padding(4);
            this.txtEMail.Name = "txtEMail";
            this.txtEMail.Size = new Size(1039, 29);
            this.txtEMail.TabIndex = 4;
            this.txtEMail.Leave += new EventHandler(this.recalcRegistrationCode);
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.FromArgb(223, 236, 242);
            this.label1.Font = new Font("Arial", 11.25f);
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(12, 32);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(72, 22);
            this.label1.TabIndex = 13;
            this.label1.Text = "Name*:";
            this.txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtName.Font = new Font("Arial", 11.25f);
            this.txtName.Location = new Point(117, 28);
            this.txtName.Margin = new Padding(4);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(1039, 29);
            this.txtName.TabIndex = 1;
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.FromArgb(223, 236, 242);
            this.label4.Font = new Font("Arial", 11.25f);
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(12, 191);
            this.label4.Margin = new Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(74, 22);
            this.label4.TabIndex = 21;
            this.label4.Text = "E-Mail*:";
            this.txtCompany.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtCompany.Font = new Font("Arial", 11.25f);
            this.txtCompany.Location = new Point(117, 133);
            this.txtCompany.Margin = new Padding(4);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Size = new Size(1039, 29);
            this.txtCompany.TabIndex = 3;
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.FromArgb(223, 236, 242);
            this.label5.Font = new Font("Arial", 11.25f);
            this.label5.ForeColor = Color.Black;
            this.label5.Location = new Point(12, 139);
            this.label5.Margin = new Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(96, 22);
            this.label5.TabIndex = 19;
            this.label5.Text = "Company:";
            this.txtPhone.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtPhone.Font = new Font("Arial", 11.25f);
            this.txtPhone.Location = new Point(117, 81);
            this.txtPhone.Margin = new Padding(4);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new Size(1039, 29);
            this.txtPhone.TabIndex = 2;
            this.pnlButtons.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlButtons.BackColor = Color.FromArgb(223, 236, 242);
            this.pnlButtons.Controls.Add((Control)this.txtName);
            this.pnlButtons.Controls.Add((Control)this.label1);
            this.pnlButtons.Controls.Add((Control)this.label4);
            this.pnlButtons.Controls.Add((Control)this.txtEMail);
            this.pnlButtons.Controls.Add((Control)this.txtCompany);
            this.pnlButtons.Controls.Add((Control)this.label2);
            this.pnlButtons.Controls.Add((Control)this.label5);
            this.pnlButtons.Controls.Add((Control)this.txtPhone);
            this.pnlButtons.Location = new Point(53, 286);
            this.pnlButtons.Margin = new Padding(4);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new Size(1173, 282);
            this.pnlButtons.TabIndex = 98;
            this.pbCaption.BackColor = Color.Transparent;
            this.pbCaption.BackgroundImage = (Image)resources.GetObject("pbCaption.BackgroundImage");
            this.pbCaption.BackgroundImageLayout = ImageLayout.Zoom;
            this.pbCaption.Location = new Point(53, 26);
            this.pbCaption.Margin = new Padding(4);
            this.pbCaption.Name = "pbCaption";
            this.pbCaption.Size = new Size(80, 80);
            this.pbCaption.TabIndex = 92;
            this.pbCaption.TabStop = false;
            this.lblScreenTitle.AutoSize = true;
            this.lblScreenTitle.BackColor = Color.Transparent;
            this.lblScreenTitle.Font = new Font("Open Sans SemiBold", 21f);
            this.lblScreenTitle.ForeColor = Color.White;
            this.lblScreenTitle.Location = new Point(141, 39);
            this.lblScreenTitle.Margin = new Padding(4, 0, 4, 0);
            this.lblScreenTitle.Name = "lblScreenTitle";
            this.lblScreenTitle.Size = new Size(195, 50);
            this.lblScreenTitle.TabIndex = 112;
            this.lblScreenTitle.Text = "EVALUATE";
            this.lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Font = new Font("Arial Black", 24f, FontStyle.Bold, GraphicsUnit.Point, (byte)204);
            this.lblTitle.ForeColor = Color.Black;
            this.lblTitle.Location = new Point(912, 38);
            this.lblTitle.Margin = new Padding(4, 0, 4, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(335, 49);
            this.lblTitle.TabIndex = 111;
            this.lblTitle.Text = "MODALIZER+";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            this.pnlLine.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlLine.BackColor = Color.FromArgb(177, 191, 204);
            this.pnlLine.Location = new Point(53, 716);
            this.pnlLine.Margin = new Padding(4);
            this.pnlLine.Name = "pnlLine";
            this.pnlLine.Size = new Size(1173, 2);
            this.pnlLine.TabIndex = 113;
            this.pnlDumbLine1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlDumbLine1.BackColor = Color.FromArgb(24, 28, 31);
            this.pnlDumbLine1.BackgroundImage = (Image)resources.GetObject("pnlDumbLine1.BackgroundImage");
            this.pnlDumbLine1.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlDumbLine1.Controls.Add((Control)this.pbCaption);
            this.pnlDumbLine1.Controls.Add((Control)this.lblScreenTitle);
            this.pnlDumbLine1.Controls.Add((Control)this.lblTitle);
            this.pnlDumbLine1.Location = new Point(0, 0);
            this.pnlDumbLine1.Margin = new Padding(4);
            this.pnlDumbLine1.Name = "pnlDumbLine1";
            this.pnlDumbLine1.Size = new Size(1280, 133);
            this.pnlDumbLine1.TabIndex = 115;
            this.pnlDumbLine.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlDumbLine.BackColor = Color.FromArgb(165, 140, 198);
            this.pnlDumbLine.Location = new Point(0, 124);
            this.pnlDumbLine.Margin = new Padding(4);
            this.pnlDumbLine.Name = "pnlDumbLine";
            this.pnlDumbLine.Size = new Size(1280, 7);
            this.pnlDumbLine.TabIndex = 114;
            this.AutoScaleDimensions = new SizeF(8f, 16f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = Color.FromArgb(16, 83, 136);
            this.BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(1280, 734);
            this.Controls.Add((Control)this.pnlDumbLine);
            this.Controls.Add((Control)this.pnlLine);
            this.Controls.Add((Control)this.pnlButtons);
            this.Controls.Add((Control)this.label3);
            this.Controls.Add((Control)this.pnlDumbLine1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Margin = new Padding(4);
            this.Name = nameof(EvaluationForm);
            this.Text = nameof(EvaluationForm);
            this.Load += new EventHandler(this.EvaluationForm_Load);
            this.Resize += new EventHandler(this.EvaluationForm_Resize);
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            ((ISupportInitialize)this.pbCaption).EndInit();
            this.pnlDumbLine1.ResumeLayout(false);
            this.pnlDumbLine1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
