/*
 * Lets the user type a tag as (gggg,eeee) in a masked box whose AAAA,AAAA positions accept letters
 * and digits, while a KeyDown filter suppresses keys that are not hex digits. Each text change
 * calls the HexChangedHandler delegate with the parsed tag value and the group and element strings
 * read back from the text. Clear can empty the box without raising that callback by unhooking the
 * TextChanged handler around the reset.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using rzdcxLib;

namespace DICOMViewControlLibrary
{
/// <summary>
/// This Control wraps a MaskedTextBox for entering a hex tag as (group,element)
/// </summary>
    public class HexTextBox : UserControl
    {

        #region Members and properties
        private System.Windows.Forms.MaskedTextBox txtMasked;
        Regex _regex = new Regex(@"[A-Fa-f0-9]");


       //event handler for the Hex Textbox changed event passes the TAG VALUE
        private HexChanged _HexChangedHandler = null;
        public HexChanged HexChangedHandler
        {
            get { return _HexChangedHandler;}
            set { _HexChangedHandler=value;}
        }
       /// <summary>
       /// Passes Alignment to the text box
       /// </summary>
        public HorizontalAlignment TextAlignment
        {
            get { return txtMasked.TextAlign; }
            set { txtMasked.TextAlign = value; }
        }

        public int TagValue
        {

            // Strips the brackets, comma and spaces and parses the rest as hex, so "(0010,0010)"
            // yields 0x00100010. The value is kept only when casting it to DICOM_TAGS_ENUM gives a
            // name whose first character is not a digit. Otherwise, or if parsing throws (for
            // example on empty text), 0 is returned.
            get 
            {
                try
                {
                int value=Convert.ToInt32(txtMasked.Text.Replace("(", "").Replace(")", "").Replace(",", "").Replace(" ", ""), 16);
                Char[] test= ((DICOM_TAGS_ENUM)value).ToString().Trim().ToCharArray();
                if (Char.IsDigit(test[0]) && ! test[0].Equals('-') ) return 0;
                    
                return value;
                }
                catch
                {
                    return 0;
                }
                
            }
            // X8 gives exactly eight hex digits for the eight mask positions, so 0x00100010 shows
            // as (0010,0010).
            set  {txtMasked.Text = value.ToString("X8"); }
        }

        /// <summary>
        /// Counts the characters left after removing spaces and the mask's literal characters.
        /// </summary>
        public int TypedDigits { get {return txtMasked.Text.Replace(" ", "").Replace("(", "").Replace(")", "").Replace(",", "").Length;} }
        public string group { get { return txtMasked.Text.Replace("(", "").Replace(")", "").Split(',')[0].Trim(); } }
        /// <summary>
        /// Throws when the text has no comma, which is why the TextChanged handler checks for one
        /// before reading it.
        /// </summary>
        public string element { get { return txtMasked.Text.Replace("(", "").Replace(")", "").Split(',')[1].Trim(); } }
        #endregion Members and properties
        private System.ComponentModel.IContainer components = null;


        public HexTextBox()
        {
            InitializeComponent();
            Clear( true);

        }



        public void Clear(bool fireHandler=true)
        {
            // Unhooking the handler means a clear with fireHandler false raises no HexChanged
            // callback. With fireHandler true, the callback sees the emptied text.
            if (!fireHandler) txtMasked.TextChanged -= txtMasked_TextChanged;
            txtMasked.Text = "";
            if (!fireHandler) txtMasked.TextChanged += txtMasked_TextChanged;
        }

        private void txtHex_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox txtHex = sender as TextBox;

            string strKeyPressed;
            strKeyPressed = e.KeyChar.ToString();
            if (!char.IsControl(e.KeyChar))
            {
                if (!_regex.IsMatch(strKeyPressed))
                {

                    e.Handled = true;
                   
                    
                }
            }
            base.OnKeyPress(e);
        }

        private void txtMasked_KeyDown(object sender, KeyEventArgs e)
        {
            // Only single-character key names and NumPad keys are checked. For NumPad keys the
            // prefix is dropped, so NumPad7 is tested as '7'. Letters such as G are suppressed
            // because the mask alone would accept any alphanumeric character.
            if (e.KeyCode.ToString().Length == 1 || e.KeyCode.ToString().StartsWith("NumPad"))
            {
                Char keyPressed = e.KeyCode.ToString().Replace("NumPad", "")[0];
                if (Char.IsControl(keyPressed))
                    return;
                if (!System.Uri.IsHexDigit(keyPressed))
                    e.SuppressKeyPress = true;
            }
        }

        private void txtMasked_TextChanged(object sender, EventArgs e)
        {
            HexChangedHandler?.Invoke(TagValue, group, txtMasked.Text.Contains(",") ? element : "");
        }

        private void HexTextBox_SizeChanged(object sender, EventArgs e)
        {
            // Puts the inner box back at 3 pixels from the top and 0 from the left after each
            // resize.
            txtMasked.Top = 3;
            txtMasked.Left = 0;
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            Clear( true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtMasked = new System.Windows.Forms.MaskedTextBox();
            this.SuspendLayout();
            // 
            // txtMasked
            // 
            this.txtMasked.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMasked.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMasked.Location = new System.Drawing.Point(0, 0);
            this.txtMasked.Margin = new System.Windows.Forms.Padding(0);
            this.txtMasked.Mask = "(AAAA,AAAA)";
            this.txtMasked.Name = "txtMasked";
            this.txtMasked.Size = new System.Drawing.Size(111, 19);
            this.txtMasked.TabIndex = 0;
            this.txtMasked.TextChanged += new System.EventHandler(this.txtMasked_TextChanged);
            this.txtMasked.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMasked_KeyDown);
            // 
            // HexTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.txtMasked);
            this.Font = new System.Drawing.Font("Courier New", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "HexTextBox";
            this.Size = new System.Drawing.Size(143, 30);
            this.SizeChanged += new System.EventHandler(this.HexTextBox_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
