namespace DICOMIZER
{
    partial class ArchiveRebuildingForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblPopupCaption = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.prBar = new System.Windows.Forms.ProgressBar();
            this.lblProgress = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblPopupCaption
            // 
            this.lblPopupCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblPopupCaption.Font = new System.Drawing.Font("Verdana", 15.75F);
            this.lblPopupCaption.ForeColor = System.Drawing.Color.White;
            this.lblPopupCaption.Location = new System.Drawing.Point(20, 15);
            this.lblPopupCaption.Name = "lblPopupCaption";
            this.lblPopupCaption.Size = new System.Drawing.Size(460, 32);
            this.lblPopupCaption.TabIndex = 0;
            this.lblPopupCaption.Text = "";
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Font = new System.Drawing.Font("Verdana", 11.25F);
            this.lblMessage.ForeColor = System.Drawing.Color.White;
            this.lblMessage.Location = new System.Drawing.Point(20, 60);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(500, 60);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "";
            // 
            // prBar
            // 
            this.prBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.prBar.Location = new System.Drawing.Point(20, 130);
            this.prBar.Name = "prBar";
            this.prBar.Size = new System.Drawing.Size(500, 20);
            this.prBar.TabIndex = 2;
            // 
            // lblProgress
            // 
            this.lblProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblProgress.BackColor = System.Drawing.Color.Transparent;
            this.lblProgress.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.lblProgress.ForeColor = System.Drawing.Color.White;
            this.lblProgress.Location = new System.Drawing.Point(20, 175);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(250, 25);
            this.lblProgress.TabIndex = 3;
            this.lblProgress.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(24)))), ((int)(((byte)(24)))));
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("Verdana", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(410, 170);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(110, 35);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "CLOSE";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Enabled = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ArchiveRebuildingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(24)))), ((int)(((byte)(24)))));
            this.ClientSize = new System.Drawing.Size(540, 220);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ArchiveRebuildingForm";
            this.Controls.Add(this.lblPopupCaption);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.prBar);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.btnClose);
            this.Name = "ArchiveRebuildingForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ArchiveRebuildingForm_FormClosing);
            this.Shown += new System.EventHandler(this.ArchiveRebuildingForm_Shown);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblPopupCaption;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.ProgressBar prBar;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.Button btnClose;
    }
}
