/*
 * Shows a message in a fixed dialog whose title and text colour follow MessageType and whose
 * buttons follow MessageButtons. Each button carries a DialogResult, so clicking it closes a modal
 * ShowDialog call, and its Click handler first records the matching MessageAction in
 * SelectedMessageAction. The log-file link is shown only when the given path names a file that
 * exists at construction time.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DICOMViewControlLibrary
{
    /// <summary>
    /// The library's message dialog: the text, a colour by MessageType, the buttons of
    /// MessageButtons and, when a log file is given and exists, a link that opens it.
    /// </summary>
    public class MessageForm : Form
    {
        private Label lblMessage;
        private FlowLayoutPanel pnlButtons;
        private LinkLabel lnkLog;
        private string _LogFilePath;

        public MessageAction SelectedMessageAction { get; private set; } = MessageAction.None;

        public MessageForm(string text, MessageType type, MessageButtons buttons, string logFilePath)
        {
            _LogFilePath = logFilePath;
            InitializeComponent();
            // The controls exist only after InitializeComponent, so the text, colour and buttons
            // are set after it. A MessageType outside these three cases leaves the title and
            // colour at their defaults.
            lblMessage.Text = text;
            switch (type)
            {
                case MessageType.Success:
                    Text = "Information";
                    lblMessage.ForeColor = Color.DarkGreen;
                    break;
                case MessageType.Warning:
                    Text = "Warning";
                    lblMessage.ForeColor = Color.DarkOrange;
                    break;
                case MessageType.Error:
                    Text = "Error";
                    lblMessage.ForeColor = Color.DarkRed;
                    break;
            }
            switch (buttons)
            {
                case MessageButtons.OK:
                    AddButton("OK", MessageAction.Yes, DialogResult.OK);
                    break;
                case MessageButtons.YesNo:
                    AddButton("Yes", MessageAction.Yes, DialogResult.Yes);
                    AddButton("No", MessageAction.No, DialogResult.No);
                    break;
                case MessageButtons.YesNoCancel:
                    AddButton("Yes", MessageAction.Yes, DialogResult.Yes);
                    AddButton("No", MessageAction.No, DialogResult.No);
                    AddButton("Cancel", MessageAction.Cancel, DialogResult.Cancel);
                    break;
            }
            lnkLog.Visible = !string.IsNullOrEmpty(logFilePath) && File.Exists(logFilePath);
        }

        /// <summary>
        /// pnlButtons flows RightToLeft, so the first button added sits rightmost: Yes ends up at
        /// the right and Cancel at the left. If the dialog is closed without a button,
        /// SelectedMessageAction stays None.
        /// </summary>
        private void AddButton(string caption, MessageAction action, DialogResult result)
        {
            Button btn = new Button();
            btn.Text = caption;
            btn.DialogResult = result;
            btn.Click += (s, e) => { SelectedMessageAction = action; };
            pnlButtons.Controls.Add(btn);
        }

        private void lnkLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Any exception from starting the file is caught and ignored, so the dialog stays
                // open and shows nothing.
                Process.Start(_LogFilePath);
            }
            catch (Exception)
            {
            }
        }

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.lnkLog = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Padding = new System.Windows.Forms.Padding(10);
            this.lblMessage.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(400, 35);
            this.pnlButtons.TabIndex = 1;
            // 
            // lnkLog
            // 
            this.lnkLog.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lnkLog.Name = "lnkLog";
            this.lnkLog.Size = new System.Drawing.Size(400, 20);
            this.lnkLog.TabIndex = 2;
            this.lnkLog.TabStop = true;
            this.lnkLog.Text = "Open the log file";
            this.lnkLog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLog_LinkClicked);
            // 
            // MessageForm
            // 
            this.ClientSize = new System.Drawing.Size(400, 160);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lnkLog);
            this.Controls.Add(this.pnlButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
