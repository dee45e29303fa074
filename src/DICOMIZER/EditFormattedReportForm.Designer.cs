namespace DICOMIZER
{
    partial class EditFormattedReportForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            panel1 = new System.Windows.Forms.Panel();
            btnBrowse = new System.Windows.Forms.Button();
            txtTemplatePath = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            txtTemplateName = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            panel2 = new System.Windows.Forms.Panel();
            btnCancel = new System.Windows.Forms.Button();
            btnSave = new System.Windows.Forms.Button();
            lblCaption = new System.Windows.Forms.Label();
            openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            tt = new System.Windows.Forms.ToolTip(components);
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.FromArgb(104, 125, 146);
            panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            panel1.Controls.Add(btnBrowse);
            panel1.Controls.Add(txtTemplatePath);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(txtTemplateName);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(panel2);
            panel1.Controls.Add(lblCaption);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(700, 200);
            panel1.TabIndex = 0;
            // 
            // btnBrowse
            // 
            btnBrowse.BackColor = System.Drawing.Color.FromArgb(64, 74, 81);
            btnBrowse.Cursor = System.Windows.Forms.Cursors.Hand;
            btnBrowse.FlatAppearance.BorderSize = 0;
            btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnBrowse.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0xcc)));
            btnBrowse.ForeColor = System.Drawing.Color.White;
            btnBrowse.Location = new System.Drawing.Point(608, 102);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new System.Drawing.Size(80, 28);
            btnBrowse.TabIndex = 3;
            btnBrowse.Text = "Browse";
            tt.SetToolTip(btnBrowse, "Select the RTF template file of the report");
            btnBrowse.UseVisualStyleBackColor = false;
            btnBrowse.Click += btnBrowse_Click;
            // 
            // txtTemplatePath
            // 
            txtTemplatePath.Font = new System.Drawing.Font("Arial", 11.25F);
            txtTemplatePath.Location = new System.Drawing.Point(104, 104);
            txtTemplatePath.Margin = new System.Windows.Forms.Padding(2);
            txtTemplatePath.Name = "txtTemplatePath";
            txtTemplatePath.Size = new System.Drawing.Size(496, 25);
            txtTemplatePath.TabIndex = 2;
            tt.SetToolTip(txtTemplatePath, "The RTF template that the report fills with the procedure's data");
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Arial", 11.25F);
            label2.ForeColor = System.Drawing.Color.White;
            label2.Location = new System.Drawing.Point(10, 108);
            label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(68, 17);
            label2.TabIndex = 0x9d;
            label2.Text = "Template";
            // 
            // txtTemplateName
            // 
            txtTemplateName.Font = new System.Drawing.Font("Arial", 11.25F);
            txtTemplateName.Location = new System.Drawing.Point(104, 60);
            txtTemplateName.Margin = new System.Windows.Forms.Padding(2);
            txtTemplateName.Name = "txtTemplateName";
            txtTemplateName.Size = new System.Drawing.Size(340, 25);
            txtTemplateName.TabIndex = 1;
            tt.SetToolTip(txtTemplateName, "The name of the report offered on the acquisition screen");
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Arial", 11.25F);
            label1.ForeColor = System.Drawing.Color.White;
            label1.Location = new System.Drawing.Point(10, 64);
            label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(45, 17);
            label1.TabIndex = 0x9c;
            label1.Text = "Name";
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.Color.FromArgb(64, 74, 81);
            panel2.Controls.Add(btnCancel);
            panel2.Controls.Add(btnSave);
            panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel2.Location = new System.Drawing.Point(0, 152);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(696, 44);
            panel2.TabIndex = 4;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnCancel.BackColor = System.Drawing.Color.FromArgb(64, 74, 81);
            btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(13, 59, 95);
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCancel.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0xcc)));
            btnCancel.ForeColor = System.Drawing.Color.White;
            btnCancel.Location = new System.Drawing.Point(568, 2);
            btnCancel.Margin = new System.Windows.Forms.Padding(2);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(65, 38);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            tt.SetToolTip(btnCancel, "Click to exit without saving");
            btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnSave
            // 
            btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnSave.BackColor = System.Drawing.Color.FromArgb(64, 74, 81);
            btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            btnSave.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(13, 59, 95);
            btnSave.FlatAppearance.BorderSize = 0;
            btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSave.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0xcc)));
            btnSave.ForeColor = System.Drawing.Color.White;
            btnSave.Location = new System.Drawing.Point(638, 2);
            btnSave.Margin = new System.Windows.Forms.Padding(2);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(53, 38);
            btnSave.TabIndex = 1;
            btnSave.Text = "Save";
            btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            tt.SetToolTip(btnSave, "Click to apply the settings for the formatted report");
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += btnSave_Click;
            // 
            // lblCaption
            // 
            lblCaption.BackColor = System.Drawing.Color.FromArgb(64, 74, 81);
            lblCaption.Dock = System.Windows.Forms.DockStyle.Top;
            lblCaption.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0xcc)));
            lblCaption.ForeColor = System.Drawing.Color.White;
            lblCaption.Location = new System.Drawing.Point(0, 0);
            lblCaption.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblCaption.Name = "lblCaption";
            lblCaption.Size = new System.Drawing.Size(696, 44);
            lblCaption.TabIndex = 0xa0;
            lblCaption.Text = "New formatted report";
            lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // openFileDialog1
            // 
            openFileDialog1.Filter = "RTF template (*.rtf)|*.rtf|All files (*.*)|*.*";
            openFileDialog1.Title = "Select the report template";
            // 
            // tt
            // 
            tt.AutoPopDelay = 20000;
            tt.InitialDelay = 500;
            tt.ReshowDelay = 100;
            // 
            // EditFormattedReportForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(104, 125, 146);
            ClientSize = new System.Drawing.Size(700, 200);
            Controls.Add(panel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "EditFormattedReportForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "EditFormattedReportForm";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel2.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox txtTemplatePath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtTemplateName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolTip tt;
    }
}
