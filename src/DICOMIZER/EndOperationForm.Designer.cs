namespace DICOMIZER {
    partial class EndOperationForm : System.Windows.Forms.Form, IWizardForm {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EndOperationForm));
            this.tt = new System.Windows.Forms.ToolTip(this.components);
            this.btnDone = new System.Windows.Forms.Button();
            this.endActionViewer = new DICOMIZER.EndActionControl();
            this.endActionSendToPACS = new DICOMIZER.EndActionControl();
            this.endActionCommitDelete = new DICOMIZER.EndActionControl();
            this.endActionOpenFolder = new DICOMIZER.EndActionControl();
            this.endActionControlBurnMedia = new DICOMIZER.EndActionControl();
            this.statusProgressBar = new System.Windows.Forms.ProgressBar();
            this.labelStatusText = new System.Windows.Forms.Label();
            this.lblError = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.endActionControlOpenLog = new DICOMIZER.EndActionControl();
            this.pnlLine = new System.Windows.Forms.Panel();
            this.pb1 = new System.Windows.Forms.ProgressBar();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblScreenTitle = new System.Windows.Forms.Label();
            this.pbCaption = new System.Windows.Forms.PictureBox();
            this.pnlLineBottom = new System.Windows.Forms.Panel();
            this.pnlDumbLine1 = new System.Windows.Forms.Panel();
            this.pnlDumbLine = new System.Windows.Forms.Panel();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCaption)).BeginInit();
            this.pnlDumbLine1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tt
            // 
            this.tt.AutoPopDelay = 20000;
            this.tt.InitialDelay = 500;
            this.tt.ReshowDelay = 100;
            // 
            // btnDone
            // 
            this.btnDone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDone.BackColor = System.Drawing.Color.Transparent;
            this.btnDone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDone.BackgroundImage")));
            this.btnDone.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnDone.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDone.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(83)))), ((int)(((byte)(136)))));
            this.btnDone.FlatAppearance.BorderSize = 0;
            this.btnDone.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(192)))), ((int)(((byte)(204)))));
            this.btnDone.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDone.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDone.ForeColor = System.Drawing.Color.Black;
            this.btnDone.Location = new System.Drawing.Point(580, 723);
            this.btnDone.Margin = new System.Windows.Forms.Padding(4);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(133, 123);
            this.btnDone.TabIndex = 7;
            this.btnDone.Text = "DONE\r\n\r\n";
            this.btnDone.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tt.SetToolTip(this.btnDone, "Return to start window");
            this.btnDone.UseVisualStyleBackColor = false;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // endActionViewer
            // 
            this.endActionViewer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(192)))), ((int)(((byte)(204)))));
            this.endActionViewer.BtnExecuteClick = null;
            this.endActionViewer.ButtonEnabled = true;
            this.endActionViewer.ComboBoxFormat = null;
            this.endActionViewer.ComboSelectedIndex = -1;
            this.endActionViewer.ComboSelectedItem = null;
            this.endActionViewer.ComboVisible = false;
            this.endActionViewer.DataSource = null;
            this.endActionViewer.LabelCaption = "View";
            this.endActionViewer.Location = new System.Drawing.Point(0, 499);
            this.endActionViewer.Margin = new System.Windows.Forms.Padding(5);
            this.endActionViewer.Name = "endActionViewer";
            this.endActionViewer.Size = new System.Drawing.Size(933, 98);
            this.endActionViewer.TabIndex = 94;
            this.tt.SetToolTip(this.endActionViewer, "Open the created study in the DICOM viewer");
            // 
            // endActionSendToPACS
            // 
            this.endActionSendToPACS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(192)))), ((int)(((byte)(204)))));
            this.endActionSendToPACS.BtnExecuteClick = null;
            this.endActionSendToPACS.ButtonEnabled = true;
            this.endActionSendToPACS.ComboBoxFormat = null;
            this.endActionSendToPACS.ComboSelectedIndex = -1;
            this.endActionSendToPACS.ComboSelectedItem = null;
            this.endActionSendToPACS.ComboVisible = true;
            this.endActionSendToPACS.DataSource = null;
            this.endActionSendToPACS.LabelCaption = "Send to:";
            this.endActionSendToPACS.Location = new System.Drawing.Point(0, 399);
            this.endActionSendToPACS.Margin = new System.Windows.Forms.Padding(5);
            this.endActionSendToPACS.Name = "endActionSendToPACS";
            this.endActionSendToPACS.Size = new System.Drawing.Size(933, 98);
            this.endActionSendToPACS.TabIndex = 11;
            this.tt.SetToolTip(this.endActionSendToPACS, "Send files to storage server");
            // 
            // endActionCommitDelete
            // 
            this.endActionCommitDelete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(192)))), ((int)(((byte)(204)))));
            this.endActionCommitDelete.BtnExecuteClick = null;
            this.endActionCommitDelete.ButtonEnabled = true;
            this.endActionCommitDelete.ComboBoxFormat = null;
            this.endActionCommitDelete.ComboSelectedIndex = -1;
            this.endActionCommitDelete.ComboSelectedItem = null;
            this.endActionCommitDelete.ComboVisible = false;
            this.endActionCommitDelete.DataSource = null;
            this.endActionCommitDelete.LabelCaption = "Commit and Delete";
            this.endActionCommitDelete.Location = new System.Drawing.Point(0, 299);
            this.endActionCommitDelete.Margin = new System.Windows.Forms.Padding(5);
            this.endActionCommitDelete.Name = "endActionCommitDelete";
            this.endActionCommitDelete.Size = new System.Drawing.Size(933, 98);
            this.endActionCommitDelete.TabIndex = 10;
            this.tt.SetToolTip(this.endActionCommitDelete, "Commit files to storage server and delete from convertion output folder");
            // 
            // endActionOpenFolder
            // 
            this.endActionOpenFolder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(192)))), ((int)(((byte)(204)))));
            this.endActionOpenFolder.BtnExecuteClick = null;
            this.endActionOpenFolder.ButtonEnabled = true;
            this.endActionOpenFolder.ComboBoxFormat = null;
            this.endActionOpenFolder.ComboSelectedIndex = -1;
            this.endActionOpenFolder.ComboSelectedItem = null;
            this.endActionOpenFolder.ComboVisible = false;
            this.endActionOpenFolder.DataSource = null;
            this.endActionOpenFolder.LabelCaption = "Open destination folder";
            this.endActionOpenFolder.Location = new System.Drawing.Point(0, 199);
            this.endActionOpenFolder.Margin = new System.Windows.Forms.Padding(5);
            this.endActionOpenFolder.Name = "endActionOpenFolder";
            this.endActionOpenFolder.Size = new System.Drawing.Size(933, 98);
            this.endActionOpenFolder.TabIndex = 9;
            this.tt.SetToolTip(this.endActionOpenFolder, "Open folder where converted files were stored");
            // 
            // endActionControlBurnMedia
            // 
            this.endActionControlBurnMedia.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(192)))), ((int)(((byte)(204)))));
            this.endActionControlBurnMedia.BtnExecuteClick = null;
            this.endActionControlBurnMedia.ButtonEnabled = true;
            this.endActionControlBurnMedia.ComboBoxFormat = null;
            this.endActionControlBurnMedia.ComboSelectedIndex = -1;
            this.endActionControlBurnMedia.ComboSelectedItem = null;
            this.endActionControlBurnMedia.ComboVisible = true;
            this.endActionControlBurnMedia.DataSource = null;
            this.endActionControlBurnMedia.LabelCaption = "Burn to this media:";
            this.endActionControlBurnMedia.Location = new System.Drawing.Point(0, 100);
            this.endActionControlBurnMedia.Margin = new System.Windows.Forms.Padding(5);
            this.endActionControlBurnMedia.Name = "endActionControlBurnMedia";
            this.endActionControlBurnMedia.Size = new System.Drawing.Size(933, 98);
            this.endActionControlBurnMedia.TabIndex = 8;
            this.tt.SetToolTip(this.endActionControlBurnMedia, "Burn converted files to selected media device");
            // 
            // statusProgressBar
            // 
            this.statusProgressBar.Location = new System.Drawing.Point(261, 172);
            this.statusProgressBar.Margin = new System.Windows.Forms.Padding(4);
            this.statusProgressBar.Name = "statusProgressBar";
            this.statusProgressBar.Size = new System.Drawing.Size(588, 20);
            this.statusProgressBar.TabIndex = 10;
            this.statusProgressBar.Visible = false;
            // 
            // labelStatusText
            // 
            this.labelStatusText.BackColor = System.Drawing.Color.Transparent;
            this.labelStatusText.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelStatusText.ForeColor = System.Drawing.Color.Yellow;
            this.labelStatusText.Location = new System.Drawing.Point(19, 218);
            this.labelStatusText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelStatusText.Name = "labelStatusText";
            this.labelStatusText.Size = new System.Drawing.Size(231, 27);
            this.labelStatusText.TabIndex = 11;
            this.labelStatusText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblError
            // 
            this.lblError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblError.BackColor = System.Drawing.Color.Transparent;
            this.lblError.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(47, 145);
            this.lblError.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(1146, 22);
            this.lblError.TabIndex = 12;
            this.lblError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtons.Controls.Add(this.endActionViewer);
            this.pnlButtons.Controls.Add(this.endActionControlOpenLog);
            this.pnlButtons.Controls.Add(this.statusProgressBar);
            this.pnlButtons.Controls.Add(this.pnlLine);
            this.pnlButtons.Controls.Add(this.endActionSendToPACS);
            this.pnlButtons.Controls.Add(this.endActionCommitDelete);
            this.pnlButtons.Controls.Add(this.endActionOpenFolder);
            this.pnlButtons.Controls.Add(this.labelStatusText);
            this.pnlButtons.Controls.Add(this.endActionControlBurnMedia);
            this.pnlButtons.Location = new System.Drawing.Point(180, 172);
            this.pnlButtons.Margin = new System.Windows.Forms.Padding(4);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(933, 602);
            this.pnlButtons.TabIndex = 99;
            // 
            // endActionControlOpenLog
            // 
            this.endActionControlOpenLog.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(192)))), ((int)(((byte)(204)))));
            this.endActionControlOpenLog.BtnExecuteClick = null;
            this.endActionControlOpenLog.ButtonEnabled = true;
            this.endActionControlOpenLog.ComboBoxFormat = null;
            this.endActionControlOpenLog.ComboSelectedIndex = -1;
            this.endActionControlOpenLog.ComboSelectedItem = null;
            this.endActionControlOpenLog.ComboVisible = false;
            this.endActionControlOpenLog.DataSource = null;
            this.endActionControlOpenLog.LabelCaption = "Show log";
            this.endActionControlOpenLog.Location = new System.Drawing.Point(0, 0);
            this.endActionControlOpenLog.Margin = new System.Windows.Forms.Padding(5);
            this.endActionControlOpenLog.Name = "endActionControlOpenLog";
            this.endActionControlOpenLog.Size = new System.Drawing.Size(933, 98);
            this.endActionControlOpenLog.TabIndex = 92;
            this.endActionControlOpenLog.Visible = false;
            // 
            // pnlLine
            // 
            this.pnlLine.BackColor = System.Drawing.Color.White;
            this.pnlLine.Location = new System.Drawing.Point(0, 497);
            this.pnlLine.Margin = new System.Windows.Forms.Padding(4);
            this.pnlLine.Name = "pnlLine";
            this.pnlLine.Size = new System.Drawing.Size(933, 1);
            this.pnlLine.TabIndex = 91;
            // 
            // pb1
            // 
            this.pb1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pb1.Location = new System.Drawing.Point(0, 124);
            this.pb1.Margin = new System.Windows.Forms.Padding(4);
            this.pb1.Name = "pb1";
            this.pb1.Size = new System.Drawing.Size(1267, 7);
            this.pb1.TabIndex = 107;
            this.pb1.Visible = false;
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Arial Black", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(919, 33);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(335, 49);
            this.lblTitle.TabIndex = 110;
            this.lblTitle.Text = "MODALIZER+";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblScreenTitle
            // 
            this.lblScreenTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblScreenTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblScreenTitle.Font = new System.Drawing.Font("Open Sans SemiBold", 21F);
            this.lblScreenTitle.ForeColor = System.Drawing.Color.White;
            this.lblScreenTitle.Location = new System.Drawing.Point(141, 39);
            this.lblScreenTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblScreenTitle.Name = "lblScreenTitle";
            this.lblScreenTitle.Size = new System.Drawing.Size(469, 41);
            this.lblScreenTitle.TabIndex = 109;
            this.lblScreenTitle.Text = "OPERATION  COMPLETED";
            this.lblScreenTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbCaption
            // 
            this.pbCaption.BackColor = System.Drawing.Color.Transparent;
            this.pbCaption.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbCaption.BackgroundImage")));
            this.pbCaption.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbCaption.Location = new System.Drawing.Point(53, 26);
            this.pbCaption.Margin = new System.Windows.Forms.Padding(4);
            this.pbCaption.Name = "pbCaption";
            this.pbCaption.Size = new System.Drawing.Size(80, 80);
            this.pbCaption.TabIndex = 108;
            this.pbCaption.TabStop = false;
            // 
            // pnlLineBottom
            // 
            this.pnlLineBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLineBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(191)))), ((int)(((byte)(204)))));
            this.pnlLineBottom.Location = new System.Drawing.Point(53, 854);
            this.pnlLineBottom.Margin = new System.Windows.Forms.Padding(4);
            this.pnlLineBottom.Name = "pnlLineBottom";
            this.pnlLineBottom.Size = new System.Drawing.Size(1139, 2);
            this.pnlLineBottom.TabIndex = 111;
            // 
            // pnlDumbLine1
            // 
            this.pnlDumbLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDumbLine1.BackColor = System.Drawing.Color.White;
            this.pnlDumbLine1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlDumbLine1.BackgroundImage")));
            this.pnlDumbLine1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlDumbLine1.Controls.Add(this.pbCaption);
            this.pnlDumbLine1.Controls.Add(this.lblScreenTitle);
            this.pnlDumbLine1.Controls.Add(this.lblTitle);
            this.pnlDumbLine1.Location = new System.Drawing.Point(0, 0);
            this.pnlDumbLine1.Margin = new System.Windows.Forms.Padding(4);
            this.pnlDumbLine1.Name = "pnlDumbLine1";
            this.pnlDumbLine1.Size = new System.Drawing.Size(1268, 133);
            this.pnlDumbLine1.TabIndex = 113;
            // 
            // pnlDumbLine
            // 
            this.pnlDumbLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDumbLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(136)))), ((int)(((byte)(207)))));
            this.pnlDumbLine.Location = new System.Drawing.Point(0, 124);
            this.pnlDumbLine.Margin = new System.Windows.Forms.Padding(4);
            this.pnlDumbLine.Name = "pnlDumbLine";
            this.pnlDumbLine.Size = new System.Drawing.Size(1268, 7);
            this.pnlDumbLine.TabIndex = 112;
            // 
            // EndOperationForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(83)))), ((int)(((byte)(136)))));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1267, 862);
            this.Controls.Add(this.pb1);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.pnlLineBottom);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlDumbLine);
            this.Controls.Add(this.pnlDumbLine1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "EndOperationForm";
            this.Text = "EndOperationForm";
            this.Shown += new System.EventHandler(this.EndOperationForm_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.EndOperationForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.EndOperationForm_DragEnter);
            this.Resize += new System.EventHandler(this.EndOperationForm_Resize);
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbCaption)).EndInit();
            this.pnlDumbLine1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.ToolTip tt;
        private System.Windows.Forms.ProgressBar statusProgressBar;
        private System.Windows.Forms.Label labelStatusText;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.Panel pnlButtons;
        private EndActionControl endActionControlBurnMedia;
        private EndActionControl endActionCommitDelete;
        private EndActionControl endActionOpenFolder;
        private EndActionControl endActionSendToPACS;
        private System.Windows.Forms.Panel pnlLine;
        private EndActionControl endActionControlOpenLog;
        private System.Windows.Forms.ProgressBar pb1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblScreenTitle;
        private System.Windows.Forms.PictureBox pbCaption;
        private System.Windows.Forms.Panel pnlLineBottom;
        private System.Windows.Forms.Panel pnlDumbLine1;
        private System.Windows.Forms.Panel pnlDumbLine;
        private EndActionControl endActionViewer;
    }
}
