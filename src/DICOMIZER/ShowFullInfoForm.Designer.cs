namespace DICOMIZER
{
    partial class ShowFullInfoForm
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
            panel1 = new System.Windows.Forms.Panel();
            lvInfo = new System.Windows.Forms.ListView();
            clmField = new System.Windows.Forms.ColumnHeader();
            clmValue = new System.Windows.Forms.ColumnHeader();
            panel2 = new System.Windows.Forms.Panel();
            btnCancel = new System.Windows.Forms.Button();
            btnContinue = new System.Windows.Forms.Button();
            lblCaption = new System.Windows.Forms.Label();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.FromArgb(104, 125, 146);
            panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            panel1.Controls.Add(lvInfo);
            panel1.Controls.Add(panel2);
            panel1.Controls.Add(lblCaption);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(700, 540);
            panel1.TabIndex = 0;
            // 
            // lvInfo
            // 
            lvInfo.BackColor = System.Drawing.Color.FromArgb(223, 236, 242);
            lvInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { clmField, clmValue });
            lvInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            lvInfo.Font = new System.Drawing.Font("Arial", 11.25F);
            lvInfo.FullRowSelect = true;
            lvInfo.GridLines = true;
            lvInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            lvInfo.HideSelection = false;
            lvInfo.Location = new System.Drawing.Point(0, 44);
            lvInfo.MultiSelect = false;
            lvInfo.Name = "lvInfo";
            lvInfo.Size = new System.Drawing.Size(696, 448);
            lvInfo.TabIndex = 1;
            lvInfo.UseCompatibleStateImageBehavior = false;
            lvInfo.View = System.Windows.Forms.View.Details;
            // 
            // clmField
            // 
            clmField.Text = "Field";
            clmField.Width = 290;
            // 
            // clmValue
            // 
            clmValue.Text = "Value";
            clmValue.Width = 380;
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.Color.FromArgb(64, 74, 81);
            panel2.Controls.Add(btnCancel);
            panel2.Controls.Add(btnContinue);
            panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel2.Location = new System.Drawing.Point(0, 492);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(696, 44);
            panel2.TabIndex = 2;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.BackColor = System.Drawing.Color.FromArgb(64, 74, 81);
            btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(13, 59, 95);
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCancel.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0xcc)));
            btnCancel.ForeColor = System.Drawing.Color.White;
            btnCancel.Location = new System.Drawing.Point(530, 2);
            btnCancel.Margin = new System.Windows.Forms.Padding(2);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(65, 38);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnContinue
            // 
            btnContinue.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnContinue.BackColor = System.Drawing.Color.FromArgb(64, 74, 81);
            btnContinue.Cursor = System.Windows.Forms.Cursors.Hand;
            btnContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnContinue.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(13, 59, 95);
            btnContinue.FlatAppearance.BorderSize = 0;
            btnContinue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnContinue.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0xcc)));
            btnContinue.ForeColor = System.Drawing.Color.White;
            btnContinue.Location = new System.Drawing.Point(600, 2);
            btnContinue.Margin = new System.Windows.Forms.Padding(2);
            btnContinue.Name = "btnContinue";
            btnContinue.Size = new System.Drawing.Size(91, 38);
            btnContinue.TabIndex = 1;
            btnContinue.Text = "Continue";
            btnContinue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnContinue.UseVisualStyleBackColor = false;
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
            lblCaption.TabIndex = 0;
            lblCaption.Text = "Procedure information";
            lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ShowFullInfoForm
            // 
            AcceptButton = btnContinue;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(104, 125, 146);
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(700, 540);
            Controls.Add(panel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "ShowFullInfoForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "ShowFullInfoForm";
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListView lvInfo;
        private System.Windows.Forms.ColumnHeader clmField;
        private System.Windows.Forms.ColumnHeader clmValue;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnContinue;
        private System.Windows.Forms.Label lblCaption;
    }
}
