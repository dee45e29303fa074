namespace DICOMViewControlLibrary
{
    partial class ContrastPresetControl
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
            this.lblPreset = new System.Windows.Forms.Label();
            this.btnEdirRemoteApplication = new System.Windows.Forms.Button();
            this.btnDeleteRemoteApplication = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblPreset
            // 
            this.lblPreset.BackColor = System.Drawing.Color.Transparent;
            this.lblPreset.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPreset.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPreset.ForeColor = System.Drawing.Color.Black;
            this.lblPreset.Location = new System.Drawing.Point(6, 6);
            this.lblPreset.Name = "lblPreset";
            this.lblPreset.Size = new System.Drawing.Size(200, 16);
            this.lblPreset.TabIndex = 0;
            this.lblPreset.Click += new System.EventHandler(this.lblPreset_Click);
            this.lblPreset.MouseEnter += new System.EventHandler(this.lblPreset_MouseEnter);
            this.lblPreset.MouseLeave += new System.EventHandler(this.lblPreset_MouseLeave);
            // 
            // btnEdirRemoteApplication
            // 
            this.btnEdirRemoteApplication.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdirRemoteApplication.BackColor = System.Drawing.Color.Transparent;
            this.btnEdirRemoteApplication.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEdirRemoteApplication.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnEdirRemoteApplication.FlatAppearance.BorderSize = 0;
            this.btnEdirRemoteApplication.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEdirRemoteApplication.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEdirRemoteApplication.ForeColor = System.Drawing.Color.Black;
            this.btnEdirRemoteApplication.Location = new System.Drawing.Point(210, 1);
            this.btnEdirRemoteApplication.Margin = new System.Windows.Forms.Padding(2);
            this.btnEdirRemoteApplication.Name = "btnEdirRemoteApplication";
            this.btnEdirRemoteApplication.Size = new System.Drawing.Size(41, 23);
            this.btnEdirRemoteApplication.TabIndex = 159;
            this.btnEdirRemoteApplication.Text = "Edit";
            this.btnEdirRemoteApplication.UseVisualStyleBackColor = false;
            this.btnEdirRemoteApplication.Click += new System.EventHandler(this.btnEdirRemoteApplication_Click);
            // 
            // btnDeleteRemoteApplication
            // 
            this.btnDeleteRemoteApplication.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteRemoteApplication.BackColor = System.Drawing.Color.Transparent;
            this.btnDeleteRemoteApplication.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDeleteRemoteApplication.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnDeleteRemoteApplication.FlatAppearance.BorderSize = 0;
            this.btnDeleteRemoteApplication.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteRemoteApplication.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeleteRemoteApplication.ForeColor = System.Drawing.Color.Black;
            this.btnDeleteRemoteApplication.Location = new System.Drawing.Point(255, 1);
            this.btnDeleteRemoteApplication.Margin = new System.Windows.Forms.Padding(2);
            this.btnDeleteRemoteApplication.Name = "btnDeleteRemoteApplication";
            this.btnDeleteRemoteApplication.Size = new System.Drawing.Size(58, 23);
            this.btnDeleteRemoteApplication.TabIndex = 158;
            this.btnDeleteRemoteApplication.Text = "Delete";
            this.btnDeleteRemoteApplication.UseVisualStyleBackColor = false;
            this.btnDeleteRemoteApplication.Click += new System.EventHandler(this.btnDeleteRemoteApplication_Click);
            // 
            // ContrastPresetControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.btnEdirRemoteApplication);
            this.Controls.Add(this.btnDeleteRemoteApplication);
            this.Controls.Add(this.lblPreset);
            this.Name = "ContrastPresetControl";
            this.Size = new System.Drawing.Size(315, 25);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
