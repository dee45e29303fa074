using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DICOMIZER
{
    /// <summary>
    /// The program's message box: a caption by message type, the text, the buttons of
    /// MessageButtons, a link to a log file and an optional "don't ask again" box. The button
    /// clicked is read from SelectedMessageAction after ShowDialog; OK counts as Yes, and closing
    /// the form any other way leaves None.
    /// </summary>
    public partial class MessageForm : Form
    {
        private string _LogPath = "";
        private MessageAction _SelectedMessageAction = MessageAction.None;

        public MessageAction SelectedMessageAction
        {
            get { return _SelectedMessageAction; }
        }

        /// <summary>
        /// Whether the user ticked the "don't ask again" box; false when it is not shown.
        /// </summary>
        public bool dontAskAgain
        {
            get { return chbDontAsk.Visible && chbDontAsk.Checked; }
        }

        /// <summary>
        /// The caption above the text; by default the message type in capitals.
        /// </summary>
        public string Title
        {
            get { return lblPopupCaption.Text; }
            set { lblPopupCaption.Text = value; }
        }

        /// <summary>
        /// The log link is shown only when logPath names an existing file. An empty dontAskText
        /// keeps the default text of the box.
        /// </summary>
        public MessageForm(string text, MessageType type, MessageButtons buttons = MessageButtons.OK, string logPath = "", bool showDontAsk = false, string dontAskText = "")
        {
            InitializeComponent();
            _LogPath = logPath ?? "";
            lblMessage.Text = text;
            lblPopupCaption.Text = type.ToString().ToUpper();
            switch (type)
            {
                case MessageType.Error: pbImage.Image = SystemIcons.Error.ToBitmap(); break;
                case MessageType.Warning: pbImage.Image = SystemIcons.Warning.ToBitmap(); break;
                default: pbImage.Image = SystemIcons.Information.ToBitmap(); break;
            }
            lnkShowLog.Visible = _LogPath != "" && File.Exists(_LogPath);
            chbDontAsk.Visible = showDontAsk;
            if (dontAskText != null && dontAskText != "")
                chbDontAsk.Text = dontAskText;
            SetButtons(buttons);
            FitToText();
        }

        /// <summary>
        /// The buttons stand right to left: btn3 is the rightmost and the only one of OK.
        /// </summary>
        private void SetButtons(MessageButtons buttons)
        {
            btn1.Visible = btn2.Visible = btn3.Visible = false;
            switch (buttons)
            {
                case MessageButtons.OK:
                    SetButton(btn3, "OK", MessageAction.Yes);
                    break;
                case MessageButtons.OKCancel:
                    SetButton(btn2, "OK", MessageAction.Yes);
                    SetButton(btn3, "Cancel", MessageAction.Cancel);
                    break;
                case MessageButtons.YesNo:
                    SetButton(btn2, "Yes", MessageAction.Yes);
                    SetButton(btn3, "No", MessageAction.No);
                    break;
                case MessageButtons.YesNoCancel:
                    SetButton(btn1, "Yes", MessageAction.Yes);
                    SetButton(btn2, "No", MessageAction.No);
                    SetButton(btn3, "Cancel", MessageAction.Cancel);
                    break;
            }
        }

        private void SetButton(Button btn, string text, MessageAction action)
        {
            btn.Text = text;
            btn.Tag = action;
            btn.Visible = true;
            if (action == MessageAction.Yes)
                this.AcceptButton = btn;
        }

        /// <summary>
        /// Grows the form downwards when the text needs more lines than the label holds.
        /// </summary>
        private void FitToText()
        {
            Size needed = TextRenderer.MeasureText(lblMessage.Text, lblMessage.Font, new Size(lblMessage.Width, int.MaxValue), TextFormatFlags.WordBreak);
            if (needed.Height > lblMessage.Height)
            {
                int grow = Math.Min(needed.Height - lblMessage.Height, Screen.PrimaryScreen.WorkingArea.Height / 2);
                this.Height += grow;
            }
        }

        private void btn_Click(object sender, EventArgs e)
        {
            _SelectedMessageAction = (MessageAction)((Button)sender).Tag;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void lnkShowLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(_LogPath);
            }
            catch (Exception)
            {
            }
        }

        private void MessageForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }
    }
}
