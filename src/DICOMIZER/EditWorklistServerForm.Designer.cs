namespace DICOMIZER
{
    partial class EditWorklistServerForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditWorklistServerForm));
            panel1 = new System.Windows.Forms.Panel();
            panel3 = new System.Windows.Forms.Panel();
            chbUseSecureNetwork = new System.Windows.Forms.CheckBox();
            cmbCertStore = new System.Windows.Forms.ComboBox();
            label4 = new System.Windows.Forms.Label();
            cbStorageServer = new System.Windows.Forms.ComboBox();
            label12 = new System.Windows.Forms.Label();
            chbAutomaticMPPS = new System.Windows.Forms.CheckBox();
            pnlSecurity = new System.Windows.Forms.Panel();
            cmbVerificationMethod = new System.Windows.Forms.ComboBox();
            label20 = new System.Windows.Forms.Label();
            btnClearRemoteCert = new System.Windows.Forms.Button();
            imgs = new System.Windows.Forms.ImageList(components);
            btnClearCert = new System.Windows.Forms.Button();
            txtRemoteCertificate = new System.Windows.Forms.TextBox();
            btnSelectRemoteCert = new System.Windows.Forms.Button();
            label3 = new System.Windows.Forms.Label();
            txtClientCertificate = new System.Windows.Forms.TextBox();
            selectCert = new System.Windows.Forms.Button();
            label2 = new System.Windows.Forms.Label();
            txtWorklistServerDescription = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            panel2 = new System.Windows.Forms.Panel();
            lblEchoProgress = new System.Windows.Forms.Label();
            prBar = new System.Windows.Forms.ProgressBar();
            btnEcho = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            btnSaveWorklistServer = new System.Windows.Forms.Button();
            lblCaption = new System.Windows.Forms.Label();
            txtWorklistServerPort = new System.Windows.Forms.TextBox();
            txtWorklistServerHost = new System.Windows.Forms.TextBox();
            txtWorklistServerAE = new System.Windows.Forms.TextBox();
            label25 = new System.Windows.Forms.Label();
            label26 = new System.Windows.Forms.Label();
            label28 = new System.Windows.Forms.Label();
            tt = new System.Windows.Forms.ToolTip(components);
            panel1.SuspendLayout();
            panel3.SuspendLayout();
            pnlSecurity.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.FromArgb(104, 125, 146);
            panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            panel1.Controls.Add(panel3);
            panel1.Controls.Add(cbStorageServer);
            panel1.Controls.Add(label12);
            panel1.Controls.Add(chbAutomaticMPPS);
            panel1.Controls.Add(pnlSecurity);
            panel1.Controls.Add(txtWorklistServerDescription);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(panel2);
            panel1.Controls.Add(lblCaption);
            panel1.Controls.Add(txtWorklistServerPort);
            panel1.Controls.Add(txtWorklistServerHost);
            panel1.Controls.Add(txtWorklistServerAE);
            panel1.Controls.Add(label25);
            panel1.Controls.Add(label26);
            panel1.Controls.Add(label28);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(700, 485);
            panel1.TabIndex = 0;
            // 
            // panel3
            // 
            panel3.BackColor = System.Drawing.Color.FromArgb(64, 74, 81);
            panel3.Controls.Add(chbUseSecureNetwork);
            panel3.Controls.Add(cmbCertStore);
            panel3.Controls.Add(label4);
            panel3.Location = new System.Drawing.Point(4, 215);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(685, 44);
            panel3.TabIndex = 6;
            // 
            // chbUseSecureNetwork
            // 
            chbUseSecureNetwork.AutoSize = true;
            chbUseSecureNetwork.BackColor = System.Drawing.Color.FromArgb(64, 74, 81);
            chbUseSecureNetwork.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            chbUseSecureNetwork.Font = new System.Drawing.Font("Arial", 11.25F);
            chbUseSecureNetwork.ForeColor = System.Drawing.Color.White;
            chbUseSecureNetwork.Location = new System.Drawing.Point(6, 11);
            chbUseSecureNetwork.Name = "chbUseSecureNetwork";
            chbUseSecureNetwork.Size = new System.Drawing.Size(129, 21);
            chbUseSecureNetwork.TabIndex = 1;
            chbUseSecureNetwork.Text = "Secure network";
            chbUseSecureNetwork.UseVisualStyleBackColor = false;
            chbUseSecureNetwork.CheckedChanged += chbUseSecureNetwork_CheckedChanged;
            // 
            // cmbCertStore
            // 
            cmbCertStore.BackColor = System.Drawing.Color.White;
            cmbCertStore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbCertStore.Enabled = false;
            cmbCertStore.Font = new System.Drawing.Font("Arial", 11.25F);
            cmbCertStore.FormattingEnabled = true;
            cmbCertStore.Items.AddRange(new object[] { "Current User", "Local Machine" });
            cmbCertStore.Location = new System.Drawing.Point(366, 9);
            cmbCertStore.Name = "cmbCertStore";
            cmbCertStore.Size = new System.Drawing.Size(187, 25);
            cmbCertStore.TabIndex = 2;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.BackColor = System.Drawing.Color.FromArgb(64, 74, 81);
            label4.Font = new System.Drawing.Font("Arial", 11.25F);
            label4.ForeColor = System.Drawing.Color.White;
            label4.Location = new System.Drawing.Point(178, 13);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(184, 17);
            label4.TabIndex = 0xb8;
            label4.Text = "Windows Certificates store";
            // 
            // cbStorageServer
            // 
            cbStorageServer.BackColor = System.Drawing.Color.White;
            cbStorageServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbStorageServer.Font = new System.Drawing.Font("Arial", 11.25F);
            cbStorageServer.FormattingEnabled = true;
            cbStorageServer.Location = new System.Drawing.Point(578, 165);
            cbStorageServer.Name = "cbStorageServer";
            cbStorageServer.Size = new System.Drawing.Size(109, 25);
            cbStorageServer.TabIndex = 6;
            tt.SetToolTip(cbStorageServer, "The storage server that the procedures of this worklist are sent to");
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Font = new System.Drawing.Font("Arial", 11.25F);
            label12.ForeColor = System.Drawing.Color.White;
            label12.Location = new System.Drawing.Point(462, 169);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(104, 17);
            label12.TabIndex = 0xb6;
            label12.Text = "Storage server";
            // 
            // chbAutomaticMPPS
            // 
            chbAutomaticMPPS.AutoSize = true;
            chbAutomaticMPPS.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            chbAutomaticMPPS.Font = new System.Drawing.Font("Arial", 11.25F);
            chbAutomaticMPPS.ForeColor = System.Drawing.Color.White;
            chbAutomaticMPPS.Location = new System.Drawing.Point(462, 72);
            chbAutomaticMPPS.Name = "chbAutomaticMPPS";
            chbAutomaticMPPS.Size = new System.Drawing.Size(133, 21);
            chbAutomaticMPPS.TabIndex = 2;
            chbAutomaticMPPS.Text = "Automatic MPPS";
            tt.SetToolTip(chbAutomaticMPPS, "Report the procedure step (MPPS) to this server without asking");
            chbAutomaticMPPS.UseVisualStyleBackColor = true;
            // 
            // pnlSecurity
            // 
            pnlSecurity.BackColor = System.Drawing.Color.FromArgb(223, 236, 242);
            pnlSecurity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pnlSecurity.Controls.Add(cmbVerificationMethod);
            pnlSecurity.Controls.Add(label20);
            pnlSecurity.Controls.Add(btnClearRemoteCert);
            pnlSecurity.Controls.Add(btnClearCert);
            pnlSecurity.Controls.Add(txtRemoteCertificate);
            pnlSecurity.Controls.Add(btnSelectRemoteCert);
            pnlSecurity.Controls.Add(label3);
            pnlSecurity.Controls.Add(txtClientCertificate);
            pnlSecurity.Controls.Add(selectCert);
            pnlSecurity.Controls.Add(label2);
            pnlSecurity.Enabled = false;
            pnlSecurity.Location = new System.Drawing.Point(5, 249);
            pnlSecurity.Name = "pnlSecurity";
            pnlSecurity.Size = new System.Drawing.Size(684, 172);
            pnlSecurity.TabIndex = 7;
            // 
            // cmbVerificationMethod
            // 
            cmbVerificationMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbVerificationMethod.Font = new System.Drawing.Font("Arial", 11.25F);
            cmbVerificationMethod.FormattingEnabled = true;
            cmbVerificationMethod.Items.AddRange(new object[] { "NONE", "TRUST CHAIN", "THUMBPRINT" });
            cmbVerificationMethod.Location = new System.Drawing.Point(235, 79);
            cmbVerificationMethod.Name = "cmbVerificationMethod";
            cmbVerificationMethod.Size = new System.Drawing.Size(317, 25);
            cmbVerificationMethod.TabIndex = 4;
            tt.SetToolTip(cmbVerificationMethod, "Delete from archive folder and DB all studies with selected status");
            cmbVerificationMethod.SelectedIndexChanged += cmbVerificationMethod_SelectedIndexChanged;
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Font = new System.Drawing.Font("Arial", 11.25F);
            label20.ForeColor = System.Drawing.Color.Black;
            label20.Location = new System.Drawing.Point(7, 81);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(131, 17);
            label20.TabIndex = 0xc1;
            label20.Text = "Verification method";
            label20.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnClearRemoteCert
            // 
            btnClearRemoteCert.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnClearRemoteCert.BackColor = System.Drawing.Color.FromArgb(223, 236, 242);
            btnClearRemoteCert.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            btnClearRemoteCert.Cursor = System.Windows.Forms.Cursors.Hand;
            btnClearRemoteCert.Enabled = false;
            btnClearRemoteCert.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(9, 40, 68);
            btnClearRemoteCert.FlatAppearance.BorderSize = 0;
            btnClearRemoteCert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnClearRemoteCert.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0xcc)));
            btnClearRemoteCert.ForeColor = System.Drawing.Color.Black;
            btnClearRemoteCert.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnClearRemoteCert.ImageList = imgs;
            btnClearRemoteCert.Location = new System.Drawing.Point(628, 124);
            btnClearRemoteCert.Name = "btnClearRemoteCert";
            btnClearRemoteCert.Size = new System.Drawing.Size(55, 26);
            btnClearRemoteCert.TabIndex = 7;
            btnClearRemoteCert.Text = "Clear";
            btnClearRemoteCert.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnClearRemoteCert.UseVisualStyleBackColor = false;
            btnClearRemoteCert.Click += btnClearRemoteCert_Click;
            // 
            // imgs
            // 
            imgs.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imgs.ImageStream");
            imgs.TransparentColor = System.Drawing.Color.Transparent;
            imgs.Images.SetKeyName(0, "EchoOK.png");
            imgs.Images.SetKeyName(1, "EchoFailed.png");
            // 
            // btnClearCert
            // 
            btnClearCert.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnClearCert.BackColor = System.Drawing.Color.FromArgb(223, 236, 242);
            btnClearCert.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            btnClearCert.Cursor = System.Windows.Forms.Cursors.Hand;
            btnClearCert.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(9, 40, 68);
            btnClearCert.FlatAppearance.BorderSize = 0;
            btnClearCert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnClearCert.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0xcc)));
            btnClearCert.ForeColor = System.Drawing.Color.Black;
            btnClearCert.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnClearCert.ImageList = imgs;
            btnClearCert.Location = new System.Drawing.Point(628, 31);
            btnClearCert.Name = "btnClearCert";
            btnClearCert.Size = new System.Drawing.Size(54, 26);
            btnClearCert.TabIndex = 3;
            btnClearCert.Text = "Clear";
            btnClearCert.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnClearCert.UseVisualStyleBackColor = false;
            btnClearCert.Click += btnClearCert_Click;
            // 
            // txtRemoteCertificate
            // 
            txtRemoteCertificate.Enabled = false;
            txtRemoteCertificate.Font = new System.Drawing.Font("Arial", 11.25F);
            txtRemoteCertificate.Location = new System.Drawing.Point(235, 125);
            txtRemoteCertificate.Margin = new System.Windows.Forms.Padding(2);
            txtRemoteCertificate.Name = "txtRemoteCertificate";
            txtRemoteCertificate.ReadOnly = true;
            txtRemoteCertificate.Size = new System.Drawing.Size(317, 25);
            txtRemoteCertificate.TabIndex = 5;
            // 
            // btnSelectRemoteCert
            // 
            btnSelectRemoteCert.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnSelectRemoteCert.BackColor = System.Drawing.Color.FromArgb(223, 236, 242);
            btnSelectRemoteCert.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            btnSelectRemoteCert.Cursor = System.Windows.Forms.Cursors.Hand;
            btnSelectRemoteCert.Enabled = false;
            btnSelectRemoteCert.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(9, 40, 68);
            btnSelectRemoteCert.FlatAppearance.BorderSize = 0;
            btnSelectRemoteCert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSelectRemoteCert.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0xcc)));
            btnSelectRemoteCert.ForeColor = System.Drawing.Color.Black;
            btnSelectRemoteCert.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnSelectRemoteCert.ImageList = imgs;
            btnSelectRemoteCert.Location = new System.Drawing.Point(555, 124);
            btnSelectRemoteCert.Name = "btnSelectRemoteCert";
            btnSelectRemoteCert.Size = new System.Drawing.Size(63, 26);
            btnSelectRemoteCert.TabIndex = 6;
            btnSelectRemoteCert.Text = "Add";
            btnSelectRemoteCert.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            tt.SetToolTip(btnSelectRemoteCert, "Click to select client certificate from Windows store");
            btnSelectRemoteCert.UseVisualStyleBackColor = false;
            btnSelectRemoteCert.Click += btnSelectRemoteCert_Click;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Arial", 11.25F);
            label3.ForeColor = System.Drawing.Color.Black;
            label3.Location = new System.Drawing.Point(7, 129);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(160, 17);
            label3.TabIndex = 0xb5;
            label3.Text = "Remote AE Certificates";
            // 
            // txtClientCertificate
            // 
            txtClientCertificate.Font = new System.Drawing.Font("Arial", 11.25F);
            txtClientCertificate.Location = new System.Drawing.Point(235, 32);
            txtClientCertificate.Margin = new System.Windows.Forms.Padding(2);
            txtClientCertificate.Name = "txtClientCertificate";
            txtClientCertificate.ReadOnly = true;
            txtClientCertificate.Size = new System.Drawing.Size(317, 25);
            txtClientCertificate.TabIndex = 1;
            tt.SetToolTip(txtClientCertificate, "The certificate that verifies our identity. The remote AE may request for this (mutual authentication)");
            // 
            // selectCert
            // 
            selectCert.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            selectCert.BackColor = System.Drawing.Color.FromArgb(223, 236, 242);
            selectCert.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            selectCert.Cursor = System.Windows.Forms.Cursors.Hand;
            selectCert.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(9, 40, 68);
            selectCert.FlatAppearance.BorderSize = 0;
            selectCert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            selectCert.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0xcc)));
            selectCert.ForeColor = System.Drawing.Color.Black;
            selectCert.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            selectCert.ImageList = imgs;
            selectCert.Location = new System.Drawing.Point(555, 31);
            selectCert.Name = "selectCert";
            selectCert.Size = new System.Drawing.Size(70, 26);
            selectCert.TabIndex = 2;
            selectCert.Text = "Browse";
            selectCert.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            tt.SetToolTip(selectCert, "Click to select client certificate from Windows store");
            selectCert.UseVisualStyleBackColor = false;
            selectCert.Click += selectCert_Click;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Arial", 11.25F);
            label2.ForeColor = System.Drawing.Color.Black;
            label2.Location = new System.Drawing.Point(7, 36);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(231, 17);
            label2.TabIndex = 0xb2;
            label2.Text = "Local AE Certificate Subject Name";
            // 
            // txtWorklistServerDescription
            // 
            txtWorklistServerDescription.Font = new System.Drawing.Font("Arial", 11.25F);
            txtWorklistServerDescription.Location = new System.Drawing.Point(104, 165);
            txtWorklistServerDescription.Margin = new System.Windows.Forms.Padding(2);
            txtWorklistServerDescription.Name = "txtWorklistServerDescription";
            txtWorklistServerDescription.Size = new System.Drawing.Size(340, 25);
            txtWorklistServerDescription.TabIndex = 5;
            tt.SetToolTip(txtWorklistServerDescription, "Add the description for the Worklist Server");
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Arial", 11.25F);
            label1.ForeColor = System.Drawing.Color.White;
            label1.Location = new System.Drawing.Point(10, 169);
            label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(82, 17);
            label1.TabIndex = 0xa3;
            label1.Text = "Description";
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.Color.FromArgb(64, 74, 81);
            panel2.Controls.Add(lblEchoProgress);
            panel2.Controls.Add(prBar);
            panel2.Controls.Add(btnEcho);
            panel2.Controls.Add(btnCancel);
            panel2.Controls.Add(btnSaveWorklistServer);
            panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel2.Location = new System.Drawing.Point(0, 437);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(696, 44);
            panel2.TabIndex = 8;
            // 
            // lblEchoProgress
            // 
            lblEchoProgress.AutoSize = true;
            lblEchoProgress.Font = new System.Drawing.Font("Arial", 11.25F);
            lblEchoProgress.ForeColor = System.Drawing.Color.White;
            lblEchoProgress.Location = new System.Drawing.Point(3, 13);
            lblEchoProgress.Name = "lblEchoProgress";
            lblEchoProgress.Size = new System.Drawing.Size(108, 17);
            lblEchoProgress.TabIndex = 0xae;
            lblEchoProgress.Text = "Sending ECHO";
            lblEchoProgress.Visible = false;
            // 
            // prBar
            // 
            prBar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            prBar.Location = new System.Drawing.Point(117, 10);
            prBar.Name = "prBar";
            prBar.Size = new System.Drawing.Size(355, 23);
            prBar.Step = 1;
            prBar.TabIndex = 0xad;
            prBar.Visible = false;
            // 
            // btnEcho
            // 
            btnEcho.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnEcho.BackColor = System.Drawing.Color.FromArgb(64, 74, 81);
            btnEcho.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            btnEcho.Cursor = System.Windows.Forms.Cursors.Hand;
            btnEcho.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(9, 40, 68);
            btnEcho.FlatAppearance.BorderSize = 0;
            btnEcho.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnEcho.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0xcc)));
            btnEcho.ForeColor = System.Drawing.Color.White;
            btnEcho.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnEcho.ImageList = imgs;
            btnEcho.Location = new System.Drawing.Point(478, 2);
            btnEcho.Name = "btnEcho";
            btnEcho.Size = new System.Drawing.Size(80, 38);
            btnEcho.TabIndex = 1;
            btnEcho.Text = "Echo";
            btnEcho.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            tt.SetToolTip(btnEcho, "Click the button to verify that the Worklist Server was set correctly. \r\nIf red X icon is presented verify that the settings are correct and the server is running");
            btnEcho.UseVisualStyleBackColor = false;
            btnEcho.Click += btnEcho_Click;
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
            tt.SetToolTip(btnCancel, "Click to exit the settings");
            btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnSaveWorklistServer
            // 
            btnSaveWorklistServer.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnSaveWorklistServer.BackColor = System.Drawing.Color.FromArgb(64, 74, 81);
            btnSaveWorklistServer.Cursor = System.Windows.Forms.Cursors.Hand;
            btnSaveWorklistServer.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(13, 59, 95);
            btnSaveWorklistServer.FlatAppearance.BorderSize = 0;
            btnSaveWorklistServer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSaveWorklistServer.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0xcc)));
            btnSaveWorklistServer.ForeColor = System.Drawing.Color.White;
            btnSaveWorklistServer.Location = new System.Drawing.Point(638, 2);
            btnSaveWorklistServer.Margin = new System.Windows.Forms.Padding(2);
            btnSaveWorklistServer.Name = "btnSaveWorklistServer";
            btnSaveWorklistServer.Size = new System.Drawing.Size(53, 38);
            btnSaveWorklistServer.TabIndex = 3;
            btnSaveWorklistServer.Text = "Save";
            btnSaveWorklistServer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            tt.SetToolTip(btnSaveWorklistServer, "Click to apply the settings for the Worklist Server");
            btnSaveWorklistServer.UseVisualStyleBackColor = false;
            btnSaveWorklistServer.Click += btnSaveWorklistServer_Click;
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
            lblCaption.Text = "New worklist server";
            lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtWorklistServerPort
            // 
            txtWorklistServerPort.Font = new System.Drawing.Font("Arial", 11.25F);
            txtWorklistServerPort.Location = new System.Drawing.Point(578, 118);
            txtWorklistServerPort.Margin = new System.Windows.Forms.Padding(2);
            txtWorklistServerPort.Name = "txtWorklistServerPort";
            txtWorklistServerPort.Size = new System.Drawing.Size(110, 25);
            txtWorklistServerPort.TabIndex = 4;
            tt.SetToolTip(txtWorklistServerPort, "Define the port number of the Remote Server");
            // 
            // txtWorklistServerHost
            // 
            txtWorklistServerHost.Font = new System.Drawing.Font("Arial", 11.25F);
            txtWorklistServerHost.Location = new System.Drawing.Point(104, 118);
            txtWorklistServerHost.Margin = new System.Windows.Forms.Padding(2);
            txtWorklistServerHost.Name = "txtWorklistServerHost";
            txtWorklistServerHost.Size = new System.Drawing.Size(340, 25);
            txtWorklistServerHost.TabIndex = 3;
            tt.SetToolTip(txtWorklistServerHost, "Enter the name or IP address of the Remote Server server");
            // 
            // txtWorklistServerAE
            // 
            txtWorklistServerAE.Font = new System.Drawing.Font("Arial", 11.25F);
            txtWorklistServerAE.Location = new System.Drawing.Point(104, 70);
            txtWorklistServerAE.Margin = new System.Windows.Forms.Padding(2);
            txtWorklistServerAE.Name = "txtWorklistServerAE";
            txtWorklistServerAE.Size = new System.Drawing.Size(340, 25);
            txtWorklistServerAE.TabIndex = 1;
            tt.SetToolTip(txtWorklistServerAE, "Enter the Remote Server name");
            // 
            // label25
            // 
            label25.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label25.AutoSize = true;
            label25.Font = new System.Drawing.Font("Arial", 11.25F);
            label25.ForeColor = System.Drawing.Color.White;
            label25.Location = new System.Drawing.Point(484, 122);
            label25.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(89, 17);
            label25.TabIndex = 0x9e;
            label25.Text = "Remote port";
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.Font = new System.Drawing.Font("Arial", 11.25F);
            label26.ForeColor = System.Drawing.Color.White;
            label26.Location = new System.Drawing.Point(10, 122);
            label26.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label26.Name = "label26";
            label26.Size = new System.Drawing.Size(92, 17);
            label26.TabIndex = 0x9d;
            label26.Text = "Remote host";
            // 
            // label28
            // 
            label28.AutoSize = true;
            label28.Font = new System.Drawing.Font("Arial", 11.25F);
            label28.ForeColor = System.Drawing.Color.White;
            label28.Location = new System.Drawing.Point(10, 74);
            label28.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label28.Name = "label28";
            label28.Size = new System.Drawing.Size(82, 17);
            label28.TabIndex = 0x9c;
            label28.Text = "Remote AE";
            // 
            // tt
            // 
            tt.AutoPopDelay = 20000;
            tt.InitialDelay = 500;
            tt.ReshowDelay = 100;
            // 
            // EditWorklistServerForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(104, 125, 146);
            ClientSize = new System.Drawing.Size(700, 485);
            Controls.Add(panel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "EditWorklistServerForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "EditWorklistServerForm";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            pnlSecurity.ResumeLayout(false);
            pnlSecurity.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtWorklistServerPort;
        private System.Windows.Forms.TextBox txtWorklistServerHost;
        private System.Windows.Forms.TextBox txtWorklistServerAE;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Button btnSaveWorklistServer;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtWorklistServerDescription;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnEcho;
        private System.Windows.Forms.ImageList imgs;
        private System.Windows.Forms.ToolTip tt;
        private System.Windows.Forms.Label lblEchoProgress;
        private System.Windows.Forms.ProgressBar prBar;
        private System.Windows.Forms.Button selectCert;
        private System.Windows.Forms.TextBox txtClientCertificate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chbUseSecureNetwork;
        private System.Windows.Forms.Panel pnlSecurity;
        private System.Windows.Forms.TextBox txtRemoteCertificate;
        private System.Windows.Forms.Button btnSelectRemoteCert;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnClearRemoteCert;
        private System.Windows.Forms.Button btnClearCert;
        private System.Windows.Forms.ComboBox cbStorageServer;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox chbAutomaticMPPS;
        private System.Windows.Forms.ComboBox cmbVerificationMethod;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ComboBox cmbCertStore;
        private System.Windows.Forms.Label label4;
    }
}
