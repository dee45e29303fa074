namespace DICOMIZER
{
    partial class RemoteComboControl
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
            this.btnEdirRemoteApplication = new System.Windows.Forms.Button();
            this.cbRemotes = new System.Windows.Forms.ComboBox();
            this.btnDeleteRemoteApplication = new System.Windows.Forms.Button();
            this.btnNewRemoteApplication = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.tt = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // btnEdirRemoteApplication
            // 
            this.btnEdirRemoteApplication.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdirRemoteApplication.BackColor = System.Drawing.Color.FromArgb(223, 236, 242);
            this.btnEdirRemoteApplication.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEdirRemoteApplication.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnEdirRemoteApplication.FlatAppearance.BorderSize = 0;
            this.btnEdirRemoteApplication.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEdirRemoteApplication.Font = new System.Drawing.Font("Arial", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnEdirRemoteApplication.ForeColor = System.Drawing.Color.Black;
            this.btnEdirRemoteApplication.Location = new System.Drawing.Point(410, 3);
            this.btnEdirRemoteApplication.Margin = new System.Windows.Forms.Padding(2);
            this.btnEdirRemoteApplication.Name = "btnEdirRemoteApplication";
            this.btnEdirRemoteApplication.Size = new System.Drawing.Size(51, 27);
            this.btnEdirRemoteApplication.TabIndex = 157;
            this.btnEdirRemoteApplication.Text = "EDIT";
            this.tt.SetToolTip(this.btnEdirRemoteApplication, "Click to open screen for editing selected storage server");
            this.btnEdirRemoteApplication.UseVisualStyleBackColor = false;
            this.btnEdirRemoteApplication.Click += new System.EventHandler(this.btnEdirRemoteApplication_Click);
            // 
            // cbRemotes
            // 
            this.cbRemotes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbRemotes.BackColor = System.Drawing.Color.White;
            this.cbRemotes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRemotes.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbRemotes.ForeColor = System.Drawing.Color.Black;
            this.cbRemotes.FormattingEnabled = true;
            this.cbRemotes.Location = new System.Drawing.Point(117, 3);
            this.cbRemotes.Name = "cbRemotes";
            this.cbRemotes.Size = new System.Drawing.Size(278, 24);
            this.cbRemotes.TabIndex = 154;
            this.tt.SetToolTip(this.cbRemotes, "Default storage server");
            this.cbRemotes.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cbRemotes_Format);
            // 
            // btnDeleteRemoteApplication
            // 
            this.btnDeleteRemoteApplication.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteRemoteApplication.BackColor = System.Drawing.Color.FromArgb(223, 236, 242);
            this.btnDeleteRemoteApplication.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDeleteRemoteApplication.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnDeleteRemoteApplication.FlatAppearance.BorderSize = 0;
            this.btnDeleteRemoteApplication.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteRemoteApplication.Font = new System.Drawing.Font("Arial", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDeleteRemoteApplication.ForeColor = System.Drawing.Color.Black;
            this.btnDeleteRemoteApplication.Location = new System.Drawing.Point(563, 3);
            this.btnDeleteRemoteApplication.Margin = new System.Windows.Forms.Padding(2);
            this.btnDeleteRemoteApplication.Name = "btnDeleteRemoteApplication";
            this.btnDeleteRemoteApplication.Size = new System.Drawing.Size(82, 27);
            this.btnDeleteRemoteApplication.TabIndex = 156;
            this.btnDeleteRemoteApplication.Text = "DELETE";
            this.tt.SetToolTip(this.btnDeleteRemoteApplication, "Click to delete selected storage server");
            this.btnDeleteRemoteApplication.UseVisualStyleBackColor = false;
            this.btnDeleteRemoteApplication.Click += new System.EventHandler(this.btnDeleteRemoteApplication_Click);
            // 
            // btnNewRemoteApplication
            // 
            this.btnNewRemoteApplication.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNewRemoteApplication.BackColor = System.Drawing.Color.FromArgb(223, 236, 242);
            this.btnNewRemoteApplication.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNewRemoteApplication.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnNewRemoteApplication.FlatAppearance.BorderSize = 0;
            this.btnNewRemoteApplication.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNewRemoteApplication.Font = new System.Drawing.Font("Arial", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnNewRemoteApplication.ForeColor = System.Drawing.Color.Black;
            this.btnNewRemoteApplication.Location = new System.Drawing.Point(472, 3);
            this.btnNewRemoteApplication.Margin = new System.Windows.Forms.Padding(2);
            this.btnNewRemoteApplication.Name = "btnNewRemoteApplication";
            this.btnNewRemoteApplication.Size = new System.Drawing.Size(86, 27);
            this.btnNewRemoteApplication.TabIndex = 155;
            this.btnNewRemoteApplication.Text = "ADD NEW";
            this.tt.SetToolTip(this.btnNewRemoteApplication, "Click to open screen for inserting new storage server");
            this.btnNewRemoteApplication.UseVisualStyleBackColor = false;
            this.btnNewRemoteApplication.Click += new System.EventHandler(this.btnNewRemoteApplication_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(7, 7);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(108, 17);
            this.label12.TabIndex = 153;
            this.label12.Text = "Default remote:";
            // 
            // tt
            // 
            this.tt.AutoPopDelay = 20000;
            this.tt.InitialDelay = 500;
            this.tt.ReshowDelay = 100;
            // 
            // RemoteComboControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(223, 236, 242);
            this.Controls.Add(this.btnEdirRemoteApplication);
            this.Controls.Add(this.cbRemotes);
            this.Controls.Add(this.btnDeleteRemoteApplication);
            this.Controls.Add(this.btnNewRemoteApplication);
            this.Controls.Add(this.label12);
            this.Name = "RemoteComboControl";
            this.Size = new System.Drawing.Size(645, 32);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnEdirRemoteApplication;
        private System.Windows.Forms.ComboBox cbRemotes;
        private System.Windows.Forms.Button btnDeleteRemoteApplication;
        private System.Windows.Forms.Button btnNewRemoteApplication;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ToolTip tt;
    }
}
