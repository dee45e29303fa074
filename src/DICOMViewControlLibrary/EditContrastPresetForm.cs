/*
 * Shows a borderless dialog that edits a contrast preset's name, WW and WC in the PresetEntry
 * passed to the constructor. The constructor fills the text boxes from that entry. Save parses
 * both numbers, and only if both parse does it assign all three fields and close. Cancel closes
 * through its DialogResult and leaves the entry unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DICOMViewControlLibrary
{
    public class EditContrastPresetForm : Form
    {
        /// <summary>
        /// The caller's own entry, kept so that Save edits it in place.
        /// </summary>
        private PresetEntry _PresetEntry;

        private IContainer components = null;

        private ToolTip tt;

        private ImageList imgs;

        private TextBox txtWW;

        private TextBox txtName;

        private Label label25;

        private Label label28;

        private Button btnCancel;

        private TextBox txtWC;

        private Label label26;

        private Panel panel1;

        private Panel panel2;

        private Button btnSaveRemoteApplication;

        public EditContrastPresetForm(PresetEntry pPresetEntry)
        {
            InitializeComponent();
            txtName.Text = pPresetEntry.Name;
            txtWW.Text = pPresetEntry.WW.ToString();
            txtWC.Text = pPresetEntry.WC.ToString();
            _PresetEntry = pPresetEntry;
        }

        private void btnSaveRemoteApplication_Click(object sender, EventArgs e)
        {
            // Both numbers are parsed before anything is assigned, so a bad WC also leaves the
            // name and WW unchanged.
            int iWW = 0;
            int iWC = 0;
            try
            {
                // " 400 " gives 400; "40.5" or an out-of-range value throws and shows the message.
                iWW = Convert.ToInt32(txtWW.Text);
            }
            catch (Exception)
            {
                MessageBox.Show("WW value is not valid");
                return;
            }
            try
            {
                iWC = Convert.ToInt32(txtWC.Text);
            }
            catch (Exception)
            {
                MessageBox.Show("WC value is not valid");
                return;
            }
            _PresetEntry.Name = txtName.Text.Trim();
            _PresetEntry.WW = iWW;
            _PresetEntry.WC = iWC;
            Close();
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditContrastPresetForm));
            imgs = new System.Windows.Forms.ImageList(components);
            txtWW = new System.Windows.Forms.TextBox();
            txtName = new System.Windows.Forms.TextBox();
            label25 = new System.Windows.Forms.Label();
            label28 = new System.Windows.Forms.Label();
            btnCancel = new System.Windows.Forms.Button();
            txtWC = new System.Windows.Forms.TextBox();
            label26 = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            panel2 = new System.Windows.Forms.Panel();
            btnSaveRemoteApplication = new System.Windows.Forms.Button();
            tt = new System.Windows.Forms.ToolTip(components);
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // imgs
            // 
            imgs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgs.ImageStream")));
            imgs.TransparentColor = System.Drawing.Color.Transparent;
            imgs.Images.SetKeyName(0, "EchoOK.png");
            imgs.Images.SetKeyName(1, "EchoFailed.png");
            // 
            // txtWW
            // 
            txtWW.Font = new System.Drawing.Font("Arial", 11.25F);
            txtWW.Location = new System.Drawing.Point(224, 57);
            txtWW.Margin = new System.Windows.Forms.Padding(2);
            txtWW.Name = "txtWW";
            txtWW.Size = new System.Drawing.Size(100, 25);
            txtWW.TabIndex = 3;
            tt.SetToolTip(txtWW, "Enter the name or IP address of the Remote Server server");
            // 
            // txtName
            // 
            txtName.Font = new System.Drawing.Font("Arial", 11.25F);
            txtName.Location = new System.Drawing.Point(61, 18);
            txtName.Margin = new System.Windows.Forms.Padding(2);
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(263, 25);
            txtName.TabIndex = 1;
            tt.SetToolTip(txtName, "Enter the Remote Server name");
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Font = new System.Drawing.Font("Arial", 11.25F);
            label25.ForeColor = System.Drawing.Color.White;
            label25.Location = new System.Drawing.Point(25, 60);
            label25.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(34, 17);
            label25.TabIndex = 158;
            label25.Text = "WC";
            // 
            // label28
            // 
            label28.AutoSize = true;
            label28.Font = new System.Drawing.Font("Arial", 11.25F);
            label28.ForeColor = System.Drawing.Color.White;
            label28.Location = new System.Drawing.Point(13, 20);
            label28.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label28.Name = "label28";
            label28.Size = new System.Drawing.Size(47, 17);
            label28.TabIndex = 156;
            label28.Text = "Name";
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
            btnCancel.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Underline);
            btnCancel.ForeColor = System.Drawing.Color.White;
            btnCancel.Location = new System.Drawing.Point(202, 2);
            btnCancel.Margin = new System.Windows.Forms.Padding(2);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(65, 38);
            btnCancel.TabIndex = 6;
            btnCancel.Text = "Cancel";
            btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            tt.SetToolTip(btnCancel, "Click to exit the settings");
            btnCancel.UseVisualStyleBackColor = false;
            // 
            // txtWC
            // 
            txtWC.Font = new System.Drawing.Font("Arial", 11.25F);
            txtWC.Location = new System.Drawing.Point(61, 57);
            txtWC.Margin = new System.Windows.Forms.Padding(2);
            txtWC.Name = "txtWC";
            txtWC.Size = new System.Drawing.Size(100, 25);
            txtWC.TabIndex = 2;
            tt.SetToolTip(txtWC, "Define the port number of the Remote Server");
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.Font = new System.Drawing.Font("Arial", 11.25F);
            label26.ForeColor = System.Drawing.Color.White;
            label26.Location = new System.Drawing.Point(176, 60);
            label26.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label26.Name = "label26";
            label26.Size = new System.Drawing.Size(38, 17);
            label26.TabIndex = 157;
            label26.Text = "WW";
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.FromArgb(104, 125, 146);
            panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            panel1.Controls.Add(panel2);
            panel1.Controls.Add(txtWC);
            panel1.Controls.Add(txtWW);
            panel1.Controls.Add(txtName);
            panel1.Controls.Add(label25);
            panel1.Controls.Add(label26);
            panel1.Controls.Add(label28);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(350, 134);
            panel1.TabIndex = 1;
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.Color.FromArgb(64, 74, 81);
            panel2.Controls.Add(btnCancel);
            panel2.Controls.Add(btnSaveRemoteApplication);
            panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel2.Location = new System.Drawing.Point(0, 90);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(346, 40);
            panel2.TabIndex = 161;
            // 
            // btnSaveRemoteApplication
            // 
            btnSaveRemoteApplication.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnSaveRemoteApplication.BackColor = System.Drawing.Color.FromArgb(64, 74, 81);
            btnSaveRemoteApplication.Cursor = System.Windows.Forms.Cursors.Hand;
            btnSaveRemoteApplication.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(13, 59, 95);
            btnSaveRemoteApplication.FlatAppearance.BorderSize = 0;
            btnSaveRemoteApplication.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSaveRemoteApplication.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Underline);
            btnSaveRemoteApplication.ForeColor = System.Drawing.Color.White;
            btnSaveRemoteApplication.Location = new System.Drawing.Point(271, 2);
            btnSaveRemoteApplication.Margin = new System.Windows.Forms.Padding(2);
            btnSaveRemoteApplication.Name = "btnSaveRemoteApplication";
            btnSaveRemoteApplication.Size = new System.Drawing.Size(53, 38);
            btnSaveRemoteApplication.TabIndex = 7;
            btnSaveRemoteApplication.Text = "Save";
            btnSaveRemoteApplication.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            tt.SetToolTip(btnSaveRemoteApplication, "Click to apply the settings for the Storage Server");
            btnSaveRemoteApplication.UseVisualStyleBackColor = false;
            btnSaveRemoteApplication.Click += new System.EventHandler(btnSaveRemoteApplication_Click);
            // 
            // tt
            // 
            tt.AutoPopDelay = 20000;
            tt.InitialDelay = 500;
            tt.ReshowDelay = 100;
            // 
            // EditContrastPresetForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(350, 134);
            Controls.Add(panel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "EditContrastPresetForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "EditContrastPresetForm";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel2.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
