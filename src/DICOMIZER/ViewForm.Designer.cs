namespace DICOMIZER
{
    partial class ViewForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewForm));
            this.tt = new System.Windows.Forms.ToolTip(this.components);
            this.ofd = new System.Windows.Forms.OpenFileDialog();
            this.sfd = new System.Windows.Forms.SaveFileDialog();
            this.queryProgressBar = new System.Windows.Forms.ProgressBar();
            this.lblScreenTitle = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pbCaption = new System.Windows.Forms.PictureBox();
            this.pnlLine = new System.Windows.Forms.Panel();
            this.pnlTopLine = new System.Windows.Forms.Panel();
            this.viewCont = new DICOMViewControlLibrary.ViewContainer();
            ((System.ComponentModel.ISupportInitialize)(this.pbCaption)).BeginInit();
            this.SuspendLayout();
            // 
            // tt
            // 
            this.tt.AutoPopDelay = 20000;
            this.tt.InitialDelay = 500;
            this.tt.ReshowDelay = 100;
            // 
            // queryProgressBar
            // 
            this.queryProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.queryProgressBar.BackColor = System.Drawing.Color.White;
            this.queryProgressBar.ForeColor = System.Drawing.Color.Lime;
            this.queryProgressBar.Location = new System.Drawing.Point(40, 100);
            this.queryProgressBar.Maximum = 0;
            this.queryProgressBar.Name = "queryProgressBar";
            this.queryProgressBar.Size = new System.Drawing.Size(690, 7);
            this.queryProgressBar.Step = 1;
            this.queryProgressBar.TabIndex = 97;
            this.queryProgressBar.Visible = false;
            // 
            // lblScreenTitle
            // 
            this.lblScreenTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblScreenTitle.Font = new System.Drawing.Font("Calibri Light", 30F);
            this.lblScreenTitle.ForeColor = System.Drawing.Color.White;
            this.lblScreenTitle.Location = new System.Drawing.Point(123, 41);
            this.lblScreenTitle.Name = "lblScreenTitle";
            this.lblScreenTitle.Size = new System.Drawing.Size(314, 39);
            this.lblScreenTitle.TabIndex = 113;
            this.lblScreenTitle.Text = "DICOM  VIEWER";
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Arial Black", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(117)))), ((int)(((byte)(126)))));
            this.lblTitle.Location = new System.Drawing.Point(489, 40);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(251, 40);
            this.lblTitle.TabIndex = 112;
            this.lblTitle.Text = "MODALIZER+";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbCaption
            // 
            this.pbCaption.BackColor = System.Drawing.Color.Transparent;
            this.pbCaption.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbCaption.BackgroundImage")));
            this.pbCaption.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbCaption.Location = new System.Drawing.Point(35, 20);
            this.pbCaption.Name = "pbCaption";
            this.pbCaption.Size = new System.Drawing.Size(82, 80);
            this.pbCaption.TabIndex = 111;
            this.pbCaption.TabStop = false;
            // 
            // pnlLine
            // 
            this.pnlLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(137)))), ((int)(((byte)(140)))), ((int)(((byte)(143)))));
            this.pnlLine.Location = new System.Drawing.Point(40, 472);
            this.pnlLine.Name = "pnlLine";
            this.pnlLine.Size = new System.Drawing.Size(690, 2);
            this.pnlLine.TabIndex = 114;
            // 
            // pnlTopLine
            // 
            this.pnlTopLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTopLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(137)))), ((int)(((byte)(140)))), ((int)(((byte)(143)))));
            this.pnlTopLine.Location = new System.Drawing.Point(40, 102);
            this.pnlTopLine.Name = "pnlTopLine";
            this.pnlTopLine.Size = new System.Drawing.Size(690, 2);
            this.pnlTopLine.TabIndex = 115;
            // 
            // viewCont
            // 
            this.viewCont.AllowDrop = true;
            this.viewCont.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.viewCont.BackColor = System.Drawing.Color.White;
            this.viewCont.dImportFileHandler = null;
            this.viewCont.ExportStudyHandler = null;
            this.viewCont.GetServerInfoHandler = null;
            this.viewCont.Location = new System.Drawing.Point(36, 110);
            this.viewCont.Name = "viewCont";
            this.viewCont.OnGroupVisibilityChangedHandler = null;
            this.viewCont.Size = new System.Drawing.Size(695, 354);
            this.viewCont.TabIndex = 0;
            this.viewCont.UpdateImageByConfigHandler = null;
            this.viewCont.UpdateLoopModeHandler = null;
            this.viewCont.UpdatePatientInfoHandler = null;
            // 
            // ViewForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(46)))), ((int)(((byte)(50)))));
            this.ClientSize = new System.Drawing.Size(765, 484);
            this.Controls.Add(this.queryProgressBar);
            this.Controls.Add(this.pnlTopLine);
            this.Controls.Add(this.pnlLine);
            this.Controls.Add(this.lblScreenTitle);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.pbCaption);
            this.Controls.Add(this.viewCont);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "ViewForm";
            this.ShowInTaskbar = false;
            this.Text = "ViewForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ViewForm_FormClosed);
            this.Shown += new System.EventHandler(this.ViewForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ViewForm_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ViewForm_KeyPress);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ViewForm_PreviewKeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pbCaption)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ToolTip tt;
        private System.Windows.Forms.OpenFileDialog ofd;
        private System.Windows.Forms.SaveFileDialog sfd;
        private DICOMViewControlLibrary.ViewContainer viewCont;
        private System.Windows.Forms.ProgressBar queryProgressBar;
        private System.Windows.Forms.Label lblScreenTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.PictureBox pbCaption;
        private System.Windows.Forms.Panel pnlLine;
        private System.Windows.Forms.Panel pnlTopLine;
    }
}
