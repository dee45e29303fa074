namespace DICOMViewControlLibrary
{
    partial class StudySaveControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlLine = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblPopupCaption = new System.Windows.Forms.Label();
            this.rbSend = new System.Windows.Forms.RadioButton();
            this.rbAdd = new System.Windows.Forms.RadioButton();
            this.rbSave = new System.Windows.Forms.RadioButton();
            this.cbStorageServers = new System.Windows.Forms.ComboBox();
            this.txtSave = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.sfd = new System.Windows.Forms.SaveFileDialog();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblServInfo = new System.Windows.Forms.Label();
            this.pb1 = new System.Windows.Forms.ProgressBar();
            this.fbd = new System.Windows.Forms.FolderBrowserDialog();
            this.pnlOptions = new System.Windows.Forms.Panel();
            this.rbDiscard = new System.Windows.Forms.RadioButton();
            this.lblOptions = new System.Windows.Forms.Label();
            this.pnlOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLine
            // 
            this.pnlLine.BackColor = System.Drawing.Color.White;
            this.pnlLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLine.Location = new System.Drawing.Point(1, 1);
            this.pnlLine.Margin = new System.Windows.Forms.Padding(4);
            this.pnlLine.Name = "pnlLine";
            this.pnlLine.Size = new System.Drawing.Size(548, 1);
            this.pnlLine.TabIndex = 91;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(1, 256);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(548, 1);
            this.panel1.TabIndex = 92;
            // 
            // lblPopupCaption
            // 
            this.lblPopupCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPopupCaption.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPopupCaption.ForeColor = System.Drawing.Color.White;
            this.lblPopupCaption.Location = new System.Drawing.Point(5, 17);
            this.lblPopupCaption.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPopupCaption.Name = "lblPopupCaption";
            this.lblPopupCaption.Size = new System.Drawing.Size(540, 32);
            this.lblPopupCaption.TabIndex = 93;
            this.lblPopupCaption.Text = "Patient and Study Info";
            // 
            // rbSend
            // 
            this.rbSend.AutoSize = true;
            this.rbSend.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbSend.ForeColor = System.Drawing.Color.White;
            this.rbSend.Location = new System.Drawing.Point(8, 112);
            this.rbSend.Margin = new System.Windows.Forms.Padding(4);
            this.rbSend.Name = "rbSend";
            this.rbSend.Size = new System.Drawing.Size(105, 24);
            this.rbSend.TabIndex = 2;
            this.rbSend.Text = "Send to:";
            this.rbSend.UseVisualStyleBackColor = true;
            // 
            // rbAdd
            // 
            this.rbAdd.AutoSize = true;
            this.rbAdd.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbAdd.ForeColor = System.Drawing.Color.White;
            this.rbAdd.Location = new System.Drawing.Point(8, 27);
            this.rbAdd.Margin = new System.Windows.Forms.Padding(4);
            this.rbAdd.Name = "rbAdd";
            this.rbAdd.Size = new System.Drawing.Size(200, 24);
            this.rbAdd.TabIndex = 1;
            this.rbAdd.Text = "Add to local archive";
            this.rbAdd.UseVisualStyleBackColor = true;
            // 
            // rbSave
            // 
            this.rbSave.AutoSize = true;
            this.rbSave.Checked = true;
            this.rbSave.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbSave.ForeColor = System.Drawing.Color.White;
            this.rbSave.Location = new System.Drawing.Point(8, 59);
            this.rbSave.Margin = new System.Windows.Forms.Padding(4);
            this.rbSave.Name = "rbSave";
            this.rbSave.Size = new System.Drawing.Size(102, 24);
            this.rbSave.TabIndex = 4;
            this.rbSave.TabStop = true;
            this.rbSave.Text = "Save in:";
            this.rbSave.UseVisualStyleBackColor = true;
            // 
            // cbStorageServers
            // 
            this.cbStorageServers.BackColor = System.Drawing.Color.White;
            this.cbStorageServers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStorageServers.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbStorageServers.ForeColor = System.Drawing.Color.Black;
            this.cbStorageServers.FormattingEnabled = true;
            this.cbStorageServers.Location = new System.Drawing.Point(108, 112);
            this.cbStorageServers.Name = "cbStorageServers";
            this.cbStorageServers.Size = new System.Drawing.Size(382, 26);
            this.cbStorageServers.TabIndex = 3;
            this.cbStorageServers.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cbStorageServers_Format);
            // 
            // txtSave
            // 
            this.txtSave.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtSave.ForeColor = System.Drawing.Color.Black;
            this.txtSave.Location = new System.Drawing.Point(108, 59);
            this.txtSave.Name = "txtSave";
            this.txtSave.ReadOnly = true;
            this.txtSave.Size = new System.Drawing.Size(382, 26);
            this.txtSave.TabIndex = 5;
            // 
            // btnBrowse
            // 
            this.btnBrowse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
            this.btnBrowse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBrowse.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrowse.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnBrowse.ForeColor = System.Drawing.Color.White;
            this.btnBrowse.Location = new System.Drawing.Point(497, 59);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(33, 24);
            this.btnBrowse.TabIndex = 6;
            this.btnBrowse.Text = "...";
            this.btnBrowse.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblInfo.Location = new System.Drawing.Point(105, 88);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(425, 21);
            this.lblInfo.TabIndex = 94;
            this.lblInfo.Text = "(if destination is empty - files will be saved in study folder)";
            // 
            // lblServInfo
            // 
            this.lblServInfo.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblServInfo.Location = new System.Drawing.Point(105, 141);
            this.lblServInfo.Name = "lblServInfo";
            this.lblServInfo.Size = new System.Drawing.Size(425, 21);
            this.lblServInfo.TabIndex = 95;
            this.lblServInfo.Text = "Server Info";
            // 
            // pb1
            // 
            this.pb1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pb1.Location = new System.Drawing.Point(4, 3);
            this.pb1.Name = "pb1";
            this.pb1.Size = new System.Drawing.Size(542, 10);
            this.pb1.TabIndex = 96;
            this.pb1.Visible = false;
            // 
            // pnlOptions
            // 
            this.pnlOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOptions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlOptions.Controls.Add(this.rbDiscard);
            this.pnlOptions.Controls.Add(this.lblOptions);
            this.pnlOptions.Controls.Add(this.cbStorageServers);
            this.pnlOptions.Controls.Add(this.rbSend);
            this.pnlOptions.Controls.Add(this.rbAdd);
            this.pnlOptions.Controls.Add(this.rbSave);
            this.pnlOptions.Controls.Add(this.lblServInfo);
            this.pnlOptions.Controls.Add(this.btnBrowse);
            this.pnlOptions.Controls.Add(this.txtSave);
            this.pnlOptions.Controls.Add(this.lblInfo);
            this.pnlOptions.Location = new System.Drawing.Point(5, 52);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(540, 197);
            this.pnlOptions.TabIndex = 97;
            // 
            // rbDiscard
            // 
            this.rbDiscard.AutoSize = true;
            this.rbDiscard.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbDiscard.ForeColor = System.Drawing.Color.White;
            this.rbDiscard.Location = new System.Drawing.Point(8, 166);
            this.rbDiscard.Margin = new System.Windows.Forms.Padding(4);
            this.rbDiscard.Name = "rbDiscard";
            this.rbDiscard.Size = new System.Drawing.Size(171, 24);
            this.rbDiscard.TabIndex = 100;
            this.rbDiscard.Text = "Discard changes";
            this.rbDiscard.UseVisualStyleBackColor = true;
            // 
            // lblOptions
            // 
            this.lblOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOptions.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblOptions.ForeColor = System.Drawing.Color.White;
            this.lblOptions.Location = new System.Drawing.Point(26, 3);
            this.lblOptions.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblOptions.Name = "lblOptions";
            this.lblOptions.Size = new System.Drawing.Size(508, 23);
            this.lblOptions.TabIndex = 99;
            this.lblOptions.Text = "Select an action:";
            // 
            // StudySaveControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(24)))), ((int)(((byte)(24)))));
            this.Controls.Add(this.pnlOptions);
            this.Controls.Add(this.pb1);
            this.Controls.Add(this.lblPopupCaption);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlLine);
            this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ForeColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "StudySaveControl";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(550, 258);
            this.pnlOptions.ResumeLayout(false);
            this.pnlOptions.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlLine;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblPopupCaption;
        private System.Windows.Forms.RadioButton rbSend;
        private System.Windows.Forms.RadioButton rbAdd;
        private System.Windows.Forms.RadioButton rbSave;
        private System.Windows.Forms.ComboBox cbStorageServers;
        private System.Windows.Forms.TextBox txtSave;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.SaveFileDialog sfd;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label lblServInfo;
        private System.Windows.Forms.ProgressBar pb1;
        private System.Windows.Forms.FolderBrowserDialog fbd;
        private System.Windows.Forms.Panel pnlOptions;
        private System.Windows.Forms.Label lblOptions;
        private System.Windows.Forms.RadioButton rbDiscard;
    }
}
