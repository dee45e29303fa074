namespace DICOMIZER
{
    partial class ReportEditWaitingForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportEditWaitingForm));
            this.btnDone = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblPopupCaption = new System.Windows.Forms.Label();
            this.pbImageError = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbImageError)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDone
            // 
            this.btnDone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDone.BackColor = System.Drawing.Color.FromArgb(24, 24, 24);
            this.btnDone.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDone.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(13, 59, 95);
            this.btnDone.FlatAppearance.BorderSize = 0;
            this.btnDone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDone.Font = new System.Drawing.Font("Verdana", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDone.ForeColor = System.Drawing.Color.FromArgb(168, 168, 168);
            this.btnDone.Location = new System.Drawing.Point(424, 207);
            this.btnDone.Margin = new System.Windows.Forms.Padding(2);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(60, 26);
            this.btnDone.TabIndex = 6;
            this.btnDone.Text = "OK";
            this.btnDone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDone.UseVisualStyleBackColor = false;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.ForeColor = System.Drawing.Color.White;
            this.lblMessage.Location = new System.Drawing.Point(80, 85);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(376, 120);
            this.lblMessage.TabIndex = 163;
            this.lblMessage.Text = "Waiting for Report Editing to Finish.\r\n\r\nWhen you're done writing the report make sure to \"Save As\" PDF.\r\nThe PDF must be saved in the case folder so MODALIZER Plus can convert it.";
            // 
            // lblPopupCaption
            // 
            this.lblPopupCaption.Font = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPopupCaption.ForeColor = System.Drawing.Color.FromArgb(168, 168, 168);
            this.lblPopupCaption.Location = new System.Drawing.Point(78, 32);
            this.lblPopupCaption.Name = "lblPopupCaption";
            this.lblPopupCaption.Size = new System.Drawing.Size(290, 32);
            this.lblPopupCaption.TabIndex = 165;
            this.lblPopupCaption.Text = "INFORMATION";
            this.lblPopupCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbImageError
            // 
            this.pbImageError.Image = ((System.Drawing.Image)(resources.GetObject("pbImageError.Image")));
            this.pbImageError.Location = new System.Drawing.Point(22, 23);
            this.pbImageError.Name = "pbImageError";
            this.pbImageError.Size = new System.Drawing.Size(50, 50);
            this.pbImageError.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbImageError.TabIndex = 164;
            this.pbImageError.TabStop = false;
            // 
            // ReportEditWaitingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(24, 24, 24);
            this.ClientSize = new System.Drawing.Size(500, 250);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.lblPopupCaption);
            this.Controls.Add(this.pbImageError);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ReportEditWaitingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ReportEditWaitingForm";
            ((System.ComponentModel.ISupportInitialize)(this.pbImageError)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label lblPopupCaption;
        private System.Windows.Forms.PictureBox pbImageError;
    }
}
