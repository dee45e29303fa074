/*
 * Shows a borderless wizard page where the user enters an evaluation key. The page passes the key
 * to the license object, and on success it reports the key to a web service and asks the parent
 * StartForm to open its end page. The hosting wizard drives the page through IWizardForm. Next
 * follows the same path as the Activate button. Back either returns to the parent at once or,
 * while the saved setting says no evaluation code was sent, shows a wait label and delays the
 * return with a 15-second timer. _Waiting links Back and that timer so that repeated Back calls
 * don't restart it. Without a parent form, the page closes itself instead of returning.
 */
namespace DICOMIZER
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using QuanoLia;

    public class TrialActivation : Form, IWizardForm
    {
        private StartForm _parForm = null;
        private QuanoLia.License _license;
        #region desinger stuff
        private TextBox richTextActivationKey;
        private Label lblInstruction;
        private Button btnActivate;
        private Label label4;
        private Timer tmrBack;
        private bool _Waiting = false;

        /// <summary>
        /// Set by Back once the delayed return has started; nothing in this class resets it to
        /// false.
        /// </summary>
        public bool Waiting
        {
            get
            {
                return _Waiting;
            }
        }
        private Label lblWait;
        private PictureBox pbCaption;
        private Label label1;
        private System.Windows.Forms.Panel pnlLine;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlDumbLine1;
        private System.Windows.Forms.Panel pnlDumbLine;

#pragma warning disable IDISP023
#pragma warning disable IDISP004
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// When FromCodeSent is true, the designer instruction text is replaced with one that
        /// includes license.EMailAddress. parForm may be null, in which case Back and the timer
        /// close this form directly.
        /// </summary>
        public TrialActivation(QuanoLia.License license, StartForm parForm, bool FromCodeSent)
        {
            _parForm = parForm;
            _license = license;
#pragma warning disable S1699
            this.DoubleBuffered = true;
#pragma warning restore S1699
            // Together with DoubleBuffered, these styles make the form paint through an off-screen
            // buffer in a single WM_PAINT pass, which cuts flicker over the background images.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            InitializeComponent();
            // Must run after InitializeComponent because the controls it touches are created
            // there; lblWait, lblInstruction and the key box are not included.
            SetDoubleBuff();

            if (FromCodeSent)
            {
                lblInstruction.Text = "Evaluation key was sent to '" + license.EMailAddress + "'. Paste it below and click 'Activate' key. If you lost your email, click 'Cancel' to return to main menu";
            }
        }

        private void SetDoubleBuff()
        {
            StartForm.SetDoubleBurrefingOnControl(pbCaption);
            StartForm.SetDoubleBurrefingOnControl(label1);
            StartForm.SetDoubleBurrefingOnControl(lblTitle);
            StartForm.SetDoubleBurrefingOnControl(label4);
            StartForm.SetDoubleBurrefingOnControl(btnActivate);
            StartForm.SetDoubleBurrefingOnControl(pnlLine);
            StartForm.SetDoubleBurrefingOnControl(pnlDumbLine);
            StartForm.SetDoubleBurrefingOnControl(pnlDumbLine1);
        }


        /// <summary>
        /// While EvaluationCodeSent is false, the first call starts tmrBack and shows lblWait, and
        /// any later call returns early because _Waiting is already true. Once it is true, the page
        /// goes back at once.
        /// </summary>
        public void Back()
        {
            if (!MODALIZERPlus.Properties.Settings.Default.EvaluationCodeSent)
            {
                if (_Waiting)
                {
                    return;
                }

                tmrBack.Start();
                lblWait.Visible = true;
                _Waiting = true;
            }
            else
            {
                if (_parForm != null)
                {
                    _parForm.ClearContainer(false);
                }
                else
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Passing null sender and args works because btnActivate_Click reads neither of them.
        /// </summary>
        public void Next()
        {
            btnActivate_Click(null, null);
        }

        /// <summary>
        /// Sets ShowCancel to true every time, so the host always offers Cancel on this page.
        /// </summary>
        public string GetMainCaption(ref bool ShowCancel)
        {
            ShowCancel = true;
            return "MODALIZER+ | Trial Activation";
        }

        /// <summary>
        /// Only an exactly empty key triggers the warning, so a key made only of spaces still
        /// reaches License.Activate. Only ACTIVATED continues; INVALID_SERIAL and every other code
        /// get the same error text. Any exception from activation or OpenEndForm is shown as its
        /// message.
        /// </summary>
        private void btnActivate_Click(object sender, EventArgs e)
        {
            if (richTextActivationKey.Text == string.Empty)
            {
                MessageForm MsgForm = new MessageForm("Please enter evaluation key", MessageType.Warning, MessageButtons.OK, "", false, "");
                MsgForm.ShowDialog(this);
            }
            else
            {
                try
                {
                    ACTIVATION_ERROR_CODES ActivationRes = _license.Activate(richTextActivationKey.Text);
                    switch (ActivationRes)
                    {
                        case ACTIVATION_ERROR_CODES.ACTIVATED:
                            {
                                // Runs before the end form opens; it catches its own exceptions,
                                // so a web service failure does not stop the success path.
                                SendActivateEvaluationRequest(richTextActivationKey.Text);
                                if (_parForm != null)
                                {
                                    _parForm.OpenEndForm("**Activated**", false, false, "TRIAL", "", "", null);
                                }
                            }
                            break;
                        case ACTIVATION_ERROR_CODES.INVALID_SERIAL:
                        default:
                            MessageForm MsgForm = new MessageForm("Activation Error\r\nInvalid e-mail address or evaluation code.", MessageType.Error, MessageButtons.OK, "", false, "");
                            MsgForm.ShowDialog(this);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    MessageForm MsgForm = new MessageForm(ex.Message, MessageType.Error, MessageButtons.OK, "", false, "");
                    MsgForm.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Stopping first makes the 15-second timer fire only once, even though the form may stay
        /// alive while the parent clears its container.
        /// </summary>
        private void tmrBack_Tick(object sender, EventArgs e)
        {
            tmrBack.Stop();
            if (_parForm != null)
            {
                _parForm.ClearContainer(false);
            }
            else
            {
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
#pragma warning disable RCS1215, SA1118, SG0016
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TrialActivation));
            this.richTextActivationKey = new TextBox();
            this.lblInstruction = new Label();
            this.btnActivate = new Button();
            this.label4 = new Label();
            this.tmrBack = new Timer(this.components);
            this.lblWait = new Label();
            this.pbCaption = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlLine = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlDumbLine1 = new System.Windows.Forms.Panel();
            this.pnlDumbLine = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pbCaption)).BeginInit();
            this.pnlDumbLine1.SuspendLayout();
            this.SuspendLayout();
            //
            // richTextActivationKey
            //
            this.richTextActivationKey.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.richTextActivationKey.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.richTextActivationKey.Font = new System.Drawing.Font("Arial", 11.25F);
            this.richTextActivationKey.Location = new System.Drawing.Point(52, 306);
            this.richTextActivationKey.Margin = new Padding(4);
            this.richTextActivationKey.Name = "richTextActivationKey";
            this.richTextActivationKey.Size = new System.Drawing.Size(825, 29);
            this.richTextActivationKey.TabIndex = 18;
            //
            // lblInstruction
            //
            this.lblInstruction.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.lblInstruction.BackColor = System.Drawing.Color.White;
            this.lblInstruction.Font = new System.Drawing.Font("Arial", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))));
            this.lblInstruction.ForeColor = System.Drawing.Color.Black;
            this.lblInstruction.Location = new System.Drawing.Point(53, 151);
            this.lblInstruction.Margin = new Padding(4, 0, 4, 0);
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.Size = new System.Drawing.Size(827, 101);
            this.lblInstruction.TabIndex = 21;
            this.lblInstruction.Text = resources.GetString("lblInstruction.Text");
            this.lblInstruction.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // btnActivate
            //
            this.btnActivate.BackColor = System.Drawing.Color.Transparent;
            this.btnActivate.Cursor = Cursors.Hand;
            this.btnActivate.FlatAppearance.BorderSize = 0;
            this.btnActivate.FlatStyle = FlatStyle.Flat;
            this.btnActivate.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.btnActivate.ForeColor = System.Drawing.Color.Black;
            this.btnActivate.Location = new System.Drawing.Point(53, 345);
            this.btnActivate.Margin = new Padding(4);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Size = new System.Drawing.Size(111, 36);
            this.btnActivate.TabIndex = 20;
            this.btnActivate.Text = "Activate";
            this.btnActivate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnActivate.UseVisualStyleBackColor = false;
            this.btnActivate.Click += new EventHandler(this.btnActivate_Click);
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Arial", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(49, 273);
            this.label4.Margin = new Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(156, 22);
            this.label4.TabIndex = 19;
            this.label4.Text = "Evaluation Key:";
            //
            // tmrBack
            //
            this.tmrBack.Interval = 15000;
            this.tmrBack.Tick += new EventHandler(this.tmrBack_Tick);
            //
            // lblWait
            //
            this.lblWait.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.lblWait.BackColor = System.Drawing.Color.Transparent;
            this.lblWait.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblWait.ForeColor = System.Drawing.Color.Red;
            this.lblWait.Location = new System.Drawing.Point(44, 443);
            this.lblWait.Margin = new Padding(4, 0, 4, 0);
            this.lblWait.Name = "lblWait";
            this.lblWait.Size = new System.Drawing.Size(1175, 28);
            this.lblWait.TabIndex = 22;
            this.lblWait.Text = "Please wait...";
            this.lblWait.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblWait.Visible = false;
            //
            // pbCaption
            //
            this.pbCaption.BackColor = System.Drawing.Color.Transparent;
            this.pbCaption.BackgroundImage = ((Image)(resources.GetObject("pbCaption.BackgroundImage")));
            this.pbCaption.BackgroundImageLayout = ImageLayout.Zoom;
            this.pbCaption.Location = new System.Drawing.Point(53, 26);
            this.pbCaption.Margin = new Padding(4);
            this.pbCaption.Name = "pbCaption";
            this.pbCaption.Size = new System.Drawing.Size(80, 80);
            this.pbCaption.TabIndex = 94;
            this.pbCaption.TabStop = false;
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Open Sans SemiBold", 24F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(164, 46);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(326, 58);
            this.label1.TabIndex = 96;
            this.label1.Text = "ACTIVATE TRIAL";
            //
            // pnlLine
            //
            this.pnlLine.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.pnlLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(191)))), ((int)(((byte)(204)))));
            this.pnlLine.Location = new System.Drawing.Point(53, 716);
            this.pnlLine.Margin = new Padding(4);
            this.pnlLine.Name = "pnlLine";
            this.pnlLine.Size = new System.Drawing.Size(1173, 2);
            this.pnlLine.TabIndex = 118;
            //
            // lblTitle
            //
            this.lblTitle.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Arial Black", 24F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(576, 38);
            this.lblTitle.Margin = new Padding(4, 0, 4, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(335, 49);
            this.lblTitle.TabIndex = 117;
            this.lblTitle.Text = "MODALIZER+";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // pnlDumbLine1
            //
            this.pnlDumbLine1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.pnlDumbLine1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(28)))), ((int)(((byte)(31)))));
            this.pnlDumbLine1.BackgroundImage = ((Image)(resources.GetObject("pnlDumbLine1.BackgroundImage")));
            this.pnlDumbLine1.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlDumbLine1.Controls.Add(this.pbCaption);
            this.pnlDumbLine1.Controls.Add(this.label1);
            this.pnlDumbLine1.Controls.Add(this.lblTitle);
            this.pnlDumbLine1.Location = new System.Drawing.Point(0, 0);
            this.pnlDumbLine1.Margin = new Padding(4);
            this.pnlDumbLine1.Name = "pnlDumbLine1";
            this.pnlDumbLine1.Size = new System.Drawing.Size(926, 133);
            this.pnlDumbLine1.TabIndex = 120;
            //
            // pnlDumbLine
            //
            this.pnlDumbLine.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.pnlDumbLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(140)))), ((int)(((byte)(198)))));
            this.pnlDumbLine.Location = new System.Drawing.Point(0, 124);
            this.pnlDumbLine.Margin = new Padding(4);
            this.pnlDumbLine.Name = "pnlDumbLine";
            this.pnlDumbLine.Size = new System.Drawing.Size(1280, 7);
            this.pnlDumbLine.TabIndex = 119;
            //
            // TrialActivation
            //
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(84)))), ((int)(((byte)(134)))));
            this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new Size(924, 505);
            this.Controls.Add(this.pnlDumbLine);
            this.Controls.Add(this.pnlLine);
            this.Controls.Add(this.lblWait);
            this.Controls.Add(this.richTextActivationKey);
            this.Controls.Add(this.lblInstruction);
            this.Controls.Add(this.btnActivate);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.pnlDumbLine1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Margin = new Padding(4);
            this.Name = "TrialActivation";
            this.Text = "TrialActivation";
            ((System.ComponentModel.ISupportInitialize)(this.pbCaption)).EndInit();
            this.pnlDumbLine1.ResumeLayout(false);
            this.pnlDumbLine1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
#pragma warning restore RCS1215, SA1118, SG0016
        }
        #endregion

        /// <summary>
        /// Creates the web service proxy and calls ActivateEvaluationLicense synchronously on the
        /// UI thread. The reply, or the exception message, is kept only in a local variable, so
        /// callers see no result and no failure.
        /// </summary>
        private void SendActivateEvaluationRequest(string ActivationKey)
        {
            string FromWebServiceMessage = string.Empty;
            try
            {
                ActivationWS.ActivationWS Serv = new ActivationWS.ActivationWS();
                {
                    FromWebServiceMessage = Serv.ActivateEvaluationLicense(ActivationKey);
                }
            }
            catch (Exception Ex)
            {
                FromWebServiceMessage = Ex.Message;
            }
        }
    }
}
