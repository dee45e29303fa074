namespace DICOMIZER
{
    partial class GeneralSettings
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlDumbLine1 = new System.Windows.Forms.Panel();
            this.pbCaption = new System.Windows.Forms.PictureBox();
            this.lblScreenTitle = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlDumbLine = new System.Windows.Forms.Panel();
            this.pnlDummyLine = new System.Windows.Forms.Panel();
            this.pnlLine = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlListenerCaption = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblListener = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlListener = new System.Windows.Forms.Panel();
            this.pnlLocalArchiveCaption = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblLocalArchive = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlLocalArchive = new System.Windows.Forms.Panel();
            this.pnlStorageServerCaption = new System.Windows.Forms.Panel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.lblStorageServer = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlStorageServer = new System.Windows.Forms.Panel();
            this.pnlWorklistServerCaption = new System.Windows.Forms.Panel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.lblWorklistServer = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pnlWorklistServer = new System.Windows.Forms.Panel();
            this.pnlEXAPConfigurationCaption = new System.Windows.Forms.Panel();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.lblEXAPConfigurationCaption = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pnlEXAPConfiguration = new System.Windows.Forms.Panel();
            this.pnlFormattedReportTemplateCaption = new System.Windows.Forms.Panel();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.lblFormattedReportTemplate = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.pnlFormattedReportTemplate = new System.Windows.Forms.Panel();
            this.pnlCustomActionsCaption = new System.Windows.Forms.Panel();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.lblCustomActions = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.pnlCustomActions = new System.Windows.Forms.Panel();
            this.pnlECGSettingsCaption = new System.Windows.Forms.Panel();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.lblECGSettings = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.pnlECGSettings = new System.Windows.Forms.Panel();
            this.pnlTemplateCaption = new System.Windows.Forms.Panel();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.lblTemplateCaption = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.pnlEditTemplate = new System.Windows.Forms.Panel();
            this.lblLocalAE = new System.Windows.Forms.Label();
            this.LocalAEEdit = new System.Windows.Forms.TextBox();
            this.lblLocalPort = new System.Windows.Forms.Label();
            this.txtLocalPort = new System.Windows.Forms.TextBox();
            this.btnStartStopListener = new System.Windows.Forms.Button();
            this.btnListenerEcho = new System.Windows.Forms.Button();
            this.lblListenerStorage = new System.Windows.Forms.Label();
            this.txtListenerStoragePath = new System.Windows.Forms.TextBox();
            this.btnBrowseListenerStoragePath = new System.Windows.Forms.Button();
            this.chbAutoListener = new System.Windows.Forms.CheckBox();
            this.chbKeepAlive = new System.Windows.Forms.CheckBox();
            this.cbDeleteListenerFiles = new System.Windows.Forms.CheckBox();
            this.chbUseSecureNetwork = new System.Windows.Forms.CheckBox();
            this.lblCertStore = new System.Windows.Forms.Label();
            this.cmbCertStore = new System.Windows.Forms.ComboBox();
            this.pnlSecurity = new System.Windows.Forms.Panel();
            this.lblServerCertificate = new System.Windows.Forms.Label();
            this.txtServerCertificate = new System.Windows.Forms.TextBox();
            this.selectCert = new System.Windows.Forms.Button();
            this.btnClearCert = new System.Windows.Forms.Button();
            this.lblVerificationMethod = new System.Windows.Forms.Label();
            this.cmbVerificationMethod = new System.Windows.Forms.ComboBox();
            this.chbMutualAuth = new System.Windows.Forms.CheckBox();
            this.lblClientCertificates = new System.Windows.Forms.Label();
            this.txtPathToClientCertificates = new System.Windows.Forms.TextBox();
            this.btnBrowsePathToClientCertificates = new System.Windows.Forms.Button();
            this.btnClearPathToClientCertificates = new System.Windows.Forms.Button();
            this.cbUseLocalArchive = new System.Windows.Forms.CheckBox();
            this.lblLocalArchiveFolder = new System.Windows.Forms.Label();
            this.txtLocalArchiveFolder = new System.Windows.Forms.TextBox();
            this.btnBrowseLocalArchiveFolder = new System.Windows.Forms.Button();
            this.lblDeleteAfter = new System.Windows.Forms.Label();
            this.cmbDeleteAfter = new System.Windows.Forms.ComboBox();
            this.lblDeleteIf = new System.Windows.Forms.Label();
            this.cmbDeleteIf = new System.Windows.Forms.ComboBox();
            this.cbCommit = new System.Windows.Forms.CheckBox();
            this.btnImpostFiles = new System.Windows.Forms.Button();
            this.btnRebuildFromFiles = new System.Windows.Forms.Button();
            this.RemoteListControl = new DICOMIZER.RemoteComboControl();
            this.lblStorageTimeout = new System.Windows.Forms.Label();
            this.txtStorageTimeout = new System.Windows.Forms.TextBox();
            this.cbShowStorageServersSelection = new System.Windows.Forms.CheckBox();
            this.WorklistComboControl = new DICOMIZER.WorklistComboControl();
            this.lblMWLocalAE = new System.Windows.Forms.Label();
            this.txtMWLocalAE = new System.Windows.Forms.TextBox();
            this.lblWorklistTimeout = new System.Windows.Forms.Label();
            this.txtWorklistTimeout = new System.Windows.Forms.TextBox();
            this.chbTwoStepVerification = new System.Windows.Forms.CheckBox();
            this.cbShowMWLServersSelection = new System.Windows.Forms.CheckBox();
            this.chbForToday = new System.Windows.Forms.CheckBox();
            this.chbForThisAE = new System.Windows.Forms.CheckBox();
            this.lblModality = new System.Windows.Forms.Label();
            this.comboBoxModality = new System.Windows.Forms.ComboBox();
            this.cbUseEXAP = new System.Windows.Forms.CheckBox();
            this.btnDefaultEXAP = new System.Windows.Forms.Button();
            this.lblEXAPApplication = new System.Windows.Forms.Label();
            this.txtEXAPApplication = new System.Windows.Forms.TextBox();
            this.btnBrowseEAXPApplication = new System.Windows.Forms.Button();
            this.lblSharedFolder = new System.Windows.Forms.Label();
            this.txtSharedFolder = new System.Windows.Forms.TextBox();
            this.btnBrowseSharedFolder = new System.Windows.Forms.Button();
            this.dgvReports = new System.Windows.Forms.DataGridView();
            this.clmReportName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmReportPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAddReport = new System.Windows.Forms.Button();
            this.btnEditReport = new System.Windows.Forms.Button();
            this.btnDeleteReport = new System.Windows.Forms.Button();
            this.dgvActions = new System.Windows.Forms.DataGridView();
            this.clmActionTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmActionCommand = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAddAction = new System.Windows.Forms.Button();
            this.btnEditAction = new System.Windows.Forms.Button();
            this.btnDeleteAction = new System.Windows.Forms.Button();
            this.lblLeadFormat = new System.Windows.Forms.Label();
            this.cmbLeadFormat = new System.Windows.Forms.ComboBox();
            this.lblGain = new System.Windows.Forms.Label();
            this.cmbGain = new System.Windows.Forms.ComboBox();
            this.lblGridType = new System.Windows.Forms.Label();
            this.cmbGridType = new System.Windows.Forms.ComboBox();
            this.lblColor = new System.Windows.Forms.Label();
            this.cmbColor = new System.Windows.Forms.ComboBox();
            this.cbUseAntiAliasing = new System.Windows.Forms.CheckBox();
            this.lblTemplateType = new System.Windows.Forms.Label();
            this.cmbTemplateType = new System.Windows.Forms.ComboBox();
            this.cbUseTemplate = new System.Windows.Forms.CheckBox();
            this.lblTemplateFile = new System.Windows.Forms.Label();
            this.txtTemplateFile = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnNewTemplate = new System.Windows.Forms.Button();
            this.dicObjectEdit = new DICOMIZER.DICOMObjectEditControl();
            this.pnlConfigurationLevel = new System.Windows.Forms.Panel();
            this.cbUserLevel = new System.Windows.Forms.CheckBox();
            this.lblLogLevel = new System.Windows.Forms.Label();
            this.ddlLogLevel = new System.Windows.Forms.ComboBox();
            this.btnConsole = new System.Windows.Forms.Button();
            this.lblCaptureKey = new System.Windows.Forms.Label();
            this.txtCaptureKey = new System.Windows.Forms.TextBox();
            this.btnCaptureHelp = new System.Windows.Forms.Button();
            this.cbScannerUI = new System.Windows.Forms.CheckBox();
            this.cbFnameComment = new System.Windows.Forms.CheckBox();
            this.chbCreateNewFolder = new System.Windows.Forms.CheckBox();
            this.chbUseUnicode = new System.Windows.Forms.CheckBox();
            this.tt = new System.Windows.Forms.ToolTip(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.pnlDumbLine1.SuspendLayout();
            this.pnlDumbLine.SuspendLayout();
            this.pnlDummyLine.SuspendLayout();
            this.pnlLine.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlListenerCaption.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlListener.SuspendLayout();
            this.pnlLocalArchiveCaption.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlLocalArchive.SuspendLayout();
            this.pnlStorageServerCaption.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnlStorageServer.SuspendLayout();
            this.pnlWorklistServerCaption.SuspendLayout();
            this.panel4.SuspendLayout();
            this.pnlWorklistServer.SuspendLayout();
            this.pnlEXAPConfigurationCaption.SuspendLayout();
            this.panel5.SuspendLayout();
            this.pnlEXAPConfiguration.SuspendLayout();
            this.pnlFormattedReportTemplateCaption.SuspendLayout();
            this.panel6.SuspendLayout();
            this.pnlFormattedReportTemplate.SuspendLayout();
            this.pnlCustomActionsCaption.SuspendLayout();
            this.panel7.SuspendLayout();
            this.pnlCustomActions.SuspendLayout();
            this.pnlECGSettingsCaption.SuspendLayout();
            this.panel8.SuspendLayout();
            this.pnlECGSettings.SuspendLayout();
            this.pnlTemplateCaption.SuspendLayout();
            this.panel9.SuspendLayout();
            this.pnlEditTemplate.SuspendLayout();
            this.pnlSecurity.SuspendLayout();
            this.pnlConfigurationLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActions)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlDumbLine1
            // 
            this.pnlDumbLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDumbLine1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(28)))), ((int)(((byte)(31)))));
            this.pnlDumbLine1.BackgroundImage = global::MODALIZERPlus.Properties.Resources.TitlesBackground;
            this.pnlDumbLine1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlDumbLine1.Controls.Add(this.lblTitle);
            this.pnlDumbLine1.Controls.Add(this.lblScreenTitle);
            this.pnlDumbLine1.Controls.Add(this.pbCaption);
            this.pnlDumbLine1.Location = new System.Drawing.Point(0, 0);
            this.pnlDumbLine1.Name = "pnlDumbLine1";
            this.pnlDumbLine1.Size = new System.Drawing.Size(1280, 124);
            this.pnlDumbLine1.TabIndex = 0;
            // 
            // pbCaption
            // 
            this.pbCaption.BackColor = System.Drawing.Color.Transparent;
            this.pbCaption.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbCaption.Location = new System.Drawing.Point(53, 26);
            this.pbCaption.Name = "pbCaption";
            this.pbCaption.Size = new System.Drawing.Size(80, 80);
            this.pbCaption.TabIndex = 0;
            this.pbCaption.TabStop = false;
            // 
            // lblScreenTitle
            // 
            this.lblScreenTitle.AutoSize = true;
            this.lblScreenTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblScreenTitle.Font = new System.Drawing.Font("Open Sans SemiBold", 21F);
            this.lblScreenTitle.ForeColor = System.Drawing.Color.White;
            this.lblScreenTitle.Location = new System.Drawing.Point(141, 39);
            this.lblScreenTitle.Name = "lblScreenTitle";
            this.lblScreenTitle.Size = new System.Drawing.Size(200, 50);
            this.lblScreenTitle.TabIndex = 1;
            this.lblScreenTitle.Text = "SETTINGS";
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Arial Black", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(912, 38);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(335, 49);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "MODALIZER+";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlDumbLine
            // 
            this.pnlDumbLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDumbLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(140)))), ((int)(((byte)(198)))));
            this.pnlDumbLine.Location = new System.Drawing.Point(0, 124);
            this.pnlDumbLine.Name = "pnlDumbLine";
            this.pnlDumbLine.Size = new System.Drawing.Size(1280, 7);
            this.pnlDumbLine.TabIndex = 1;
            // 
            // pnlDummyLine
            // 
            this.pnlDummyLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDummyLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(191)))), ((int)(((byte)(204)))));
            this.pnlDummyLine.Location = new System.Drawing.Point(53, 140);
            this.pnlDummyLine.Name = "pnlDummyLine";
            this.pnlDummyLine.Size = new System.Drawing.Size(1173, 2);
            this.pnlDummyLine.TabIndex = 2;
            // 
            // pnlLine
            // 
            this.pnlLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(191)))), ((int)(((byte)(204)))));
            this.pnlLine.Location = new System.Drawing.Point(53, 716);
            this.pnlLine.Name = "pnlLine";
            this.pnlLine.Size = new System.Drawing.Size(1173, 2);
            this.pnlLine.TabIndex = 3;
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMain.AutoScroll = true;
            this.pnlMain.Controls.Add(this.pnlConfigurationLevel);
            this.pnlMain.Controls.Add(this.pnlEditTemplate);
            this.pnlMain.Controls.Add(this.pnlTemplateCaption);
            this.pnlMain.Controls.Add(this.pnlECGSettings);
            this.pnlMain.Controls.Add(this.pnlECGSettingsCaption);
            this.pnlMain.Controls.Add(this.pnlCustomActions);
            this.pnlMain.Controls.Add(this.pnlCustomActionsCaption);
            this.pnlMain.Controls.Add(this.pnlFormattedReportTemplate);
            this.pnlMain.Controls.Add(this.pnlFormattedReportTemplateCaption);
            this.pnlMain.Controls.Add(this.pnlEXAPConfiguration);
            this.pnlMain.Controls.Add(this.pnlEXAPConfigurationCaption);
            this.pnlMain.Controls.Add(this.pnlWorklistServer);
            this.pnlMain.Controls.Add(this.pnlWorklistServerCaption);
            this.pnlMain.Controls.Add(this.pnlStorageServer);
            this.pnlMain.Controls.Add(this.pnlStorageServerCaption);
            this.pnlMain.Controls.Add(this.pnlLocalArchive);
            this.pnlMain.Controls.Add(this.pnlLocalArchiveCaption);
            this.pnlMain.Controls.Add(this.pnlListener);
            this.pnlMain.Controls.Add(this.pnlListenerCaption);
            this.pnlMain.Location = new System.Drawing.Point(53, 150);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1173, 558);
            this.pnlMain.TabIndex = 4;
            // 
            // pnlListenerCaption
            // 
            this.pnlListenerCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(84)))), ((int)(((byte)(134)))));
            this.pnlListenerCaption.Controls.Add(this.panel1);
            this.pnlListenerCaption.Controls.Add(this.lblListener);
            this.pnlListenerCaption.Controls.Add(this.pictureBox1);
            this.pnlListenerCaption.Location = new System.Drawing.Point(0, 0);
            this.pnlListenerCaption.Name = "pnlListenerCaption";
            this.pnlListenerCaption.Size = new System.Drawing.Size(1150, 36);
            this.pnlListenerCaption.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Location = new System.Drawing.Point(4, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(28, 28);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // lblListener
            // 
            this.lblListener.BackColor = System.Drawing.Color.Transparent;
            this.lblListener.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblListener.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblListener.ForeColor = System.Drawing.Color.White;
            this.lblListener.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblListener.Location = new System.Drawing.Point(36, 0);
            this.lblListener.Name = "lblListener";
            this.lblListener.Padding = new System.Windows.Forms.Padding(24, 0, 0, 0);
            this.lblListener.Size = new System.Drawing.Size(600, 34);
            this.lblListener.TabIndex = 1;
            this.lblListener.Text = "Listener";
            this.lblListener.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblListener.Click += new System.EventHandler(this.lblListener_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(191)))), ((int)(((byte)(204)))));
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 34);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1150, 2);
            this.panel1.TabIndex = 2;
            // 
            // pnlListener
            // 
            this.pnlListener.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.pnlListener.Controls.Add(this.pnlSecurity);
            this.pnlListener.Controls.Add(this.cmbCertStore);
            this.pnlListener.Controls.Add(this.lblCertStore);
            this.pnlListener.Controls.Add(this.chbUseSecureNetwork);
            this.pnlListener.Controls.Add(this.cbDeleteListenerFiles);
            this.pnlListener.Controls.Add(this.chbKeepAlive);
            this.pnlListener.Controls.Add(this.chbAutoListener);
            this.pnlListener.Controls.Add(this.btnBrowseListenerStoragePath);
            this.pnlListener.Controls.Add(this.txtListenerStoragePath);
            this.pnlListener.Controls.Add(this.lblListenerStorage);
            this.pnlListener.Controls.Add(this.btnListenerEcho);
            this.pnlListener.Controls.Add(this.btnStartStopListener);
            this.pnlListener.Controls.Add(this.txtLocalPort);
            this.pnlListener.Controls.Add(this.lblLocalPort);
            this.pnlListener.Controls.Add(this.LocalAEEdit);
            this.pnlListener.Controls.Add(this.lblLocalAE);
            this.pnlListener.Location = new System.Drawing.Point(0, 35);
            this.pnlListener.Name = "pnlListener";
            this.pnlListener.Size = new System.Drawing.Size(1150, 315);
            this.pnlListener.TabIndex = 1;
            // 
            // pnlLocalArchiveCaption
            // 
            this.pnlLocalArchiveCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(84)))), ((int)(((byte)(134)))));
            this.pnlLocalArchiveCaption.Controls.Add(this.cbUseLocalArchive);
            this.pnlLocalArchiveCaption.Controls.Add(this.panel2);
            this.pnlLocalArchiveCaption.Controls.Add(this.lblLocalArchive);
            this.pnlLocalArchiveCaption.Controls.Add(this.pictureBox2);
            this.pnlLocalArchiveCaption.Location = new System.Drawing.Point(0, 370);
            this.pnlLocalArchiveCaption.Name = "pnlLocalArchiveCaption";
            this.pnlLocalArchiveCaption.Size = new System.Drawing.Size(1150, 36);
            this.pnlLocalArchiveCaption.TabIndex = 2;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Location = new System.Drawing.Point(4, 4);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(28, 28);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // lblLocalArchive
            // 
            this.lblLocalArchive.BackColor = System.Drawing.Color.Transparent;
            this.lblLocalArchive.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblLocalArchive.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblLocalArchive.ForeColor = System.Drawing.Color.White;
            this.lblLocalArchive.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLocalArchive.Location = new System.Drawing.Point(36, 0);
            this.lblLocalArchive.Name = "lblLocalArchive";
            this.lblLocalArchive.Padding = new System.Windows.Forms.Padding(24, 0, 0, 0);
            this.lblLocalArchive.Size = new System.Drawing.Size(600, 34);
            this.lblLocalArchive.TabIndex = 1;
            this.lblLocalArchive.Text = "Local Archive";
            this.lblLocalArchive.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLocalArchive.Click += new System.EventHandler(this.lblLocalArchive_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(191)))), ((int)(((byte)(204)))));
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 34);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1150, 2);
            this.panel2.TabIndex = 2;
            // 
            // pnlLocalArchive
            // 
            this.pnlLocalArchive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.pnlLocalArchive.Controls.Add(this.btnRebuildFromFiles);
            this.pnlLocalArchive.Controls.Add(this.btnImpostFiles);
            this.pnlLocalArchive.Controls.Add(this.cbCommit);
            this.pnlLocalArchive.Controls.Add(this.cmbDeleteIf);
            this.pnlLocalArchive.Controls.Add(this.lblDeleteIf);
            this.pnlLocalArchive.Controls.Add(this.cmbDeleteAfter);
            this.pnlLocalArchive.Controls.Add(this.lblDeleteAfter);
            this.pnlLocalArchive.Controls.Add(this.btnBrowseLocalArchiveFolder);
            this.pnlLocalArchive.Controls.Add(this.txtLocalArchiveFolder);
            this.pnlLocalArchive.Controls.Add(this.lblLocalArchiveFolder);
            this.pnlLocalArchive.Location = new System.Drawing.Point(0, 405);
            this.pnlLocalArchive.Name = "pnlLocalArchive";
            this.pnlLocalArchive.Size = new System.Drawing.Size(1150, 150);
            this.pnlLocalArchive.TabIndex = 3;
            // 
            // pnlStorageServerCaption
            // 
            this.pnlStorageServerCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(84)))), ((int)(((byte)(134)))));
            this.pnlStorageServerCaption.Controls.Add(this.panel3);
            this.pnlStorageServerCaption.Controls.Add(this.lblStorageServer);
            this.pnlStorageServerCaption.Controls.Add(this.pictureBox3);
            this.pnlStorageServerCaption.Location = new System.Drawing.Point(0, 575);
            this.pnlStorageServerCaption.Name = "pnlStorageServerCaption";
            this.pnlStorageServerCaption.Size = new System.Drawing.Size(1150, 36);
            this.pnlStorageServerCaption.TabIndex = 4;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.Location = new System.Drawing.Point(4, 4);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(28, 28);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox3.TabIndex = 0;
            this.pictureBox3.TabStop = false;
            // 
            // lblStorageServer
            // 
            this.lblStorageServer.BackColor = System.Drawing.Color.Transparent;
            this.lblStorageServer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblStorageServer.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblStorageServer.ForeColor = System.Drawing.Color.White;
            this.lblStorageServer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblStorageServer.Location = new System.Drawing.Point(36, 0);
            this.lblStorageServer.Name = "lblStorageServer";
            this.lblStorageServer.Padding = new System.Windows.Forms.Padding(24, 0, 0, 0);
            this.lblStorageServer.Size = new System.Drawing.Size(600, 34);
            this.lblStorageServer.TabIndex = 1;
            this.lblStorageServer.Text = "Storage Server";
            this.lblStorageServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblStorageServer.Click += new System.EventHandler(this.lblStorageServer_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(191)))), ((int)(((byte)(204)))));
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 34);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1150, 2);
            this.panel3.TabIndex = 2;
            // 
            // pnlStorageServer
            // 
            this.pnlStorageServer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.pnlStorageServer.Controls.Add(this.cbShowStorageServersSelection);
            this.pnlStorageServer.Controls.Add(this.txtStorageTimeout);
            this.pnlStorageServer.Controls.Add(this.lblStorageTimeout);
            this.pnlStorageServer.Controls.Add(this.RemoteListControl);
            this.pnlStorageServer.Location = new System.Drawing.Point(0, 610);
            this.pnlStorageServer.Name = "pnlStorageServer";
            this.pnlStorageServer.Size = new System.Drawing.Size(1150, 100);
            this.pnlStorageServer.TabIndex = 5;
            // 
            // pnlWorklistServerCaption
            // 
            this.pnlWorklistServerCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(84)))), ((int)(((byte)(134)))));
            this.pnlWorklistServerCaption.Controls.Add(this.panel4);
            this.pnlWorklistServerCaption.Controls.Add(this.lblWorklistServer);
            this.pnlWorklistServerCaption.Controls.Add(this.pictureBox4);
            this.pnlWorklistServerCaption.Location = new System.Drawing.Point(0, 730);
            this.pnlWorklistServerCaption.Name = "pnlWorklistServerCaption";
            this.pnlWorklistServerCaption.Size = new System.Drawing.Size(1150, 36);
            this.pnlWorklistServerCaption.TabIndex = 6;
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox4.Location = new System.Drawing.Point(4, 4);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(28, 28);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox4.TabIndex = 0;
            this.pictureBox4.TabStop = false;
            // 
            // lblWorklistServer
            // 
            this.lblWorklistServer.BackColor = System.Drawing.Color.Transparent;
            this.lblWorklistServer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblWorklistServer.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblWorklistServer.ForeColor = System.Drawing.Color.White;
            this.lblWorklistServer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblWorklistServer.Location = new System.Drawing.Point(36, 0);
            this.lblWorklistServer.Name = "lblWorklistServer";
            this.lblWorklistServer.Padding = new System.Windows.Forms.Padding(24, 0, 0, 0);
            this.lblWorklistServer.Size = new System.Drawing.Size(600, 34);
            this.lblWorklistServer.TabIndex = 1;
            this.lblWorklistServer.Text = "Worklist Server";
            this.lblWorklistServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblWorklistServer.Click += new System.EventHandler(this.lblWorklistServer_Click);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(191)))), ((int)(((byte)(204)))));
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 34);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1150, 2);
            this.panel4.TabIndex = 2;
            // 
            // pnlWorklistServer
            // 
            this.pnlWorklistServer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.pnlWorklistServer.Controls.Add(this.comboBoxModality);
            this.pnlWorklistServer.Controls.Add(this.lblModality);
            this.pnlWorklistServer.Controls.Add(this.chbForThisAE);
            this.pnlWorklistServer.Controls.Add(this.chbForToday);
            this.pnlWorklistServer.Controls.Add(this.cbShowMWLServersSelection);
            this.pnlWorklistServer.Controls.Add(this.chbTwoStepVerification);
            this.pnlWorklistServer.Controls.Add(this.txtWorklistTimeout);
            this.pnlWorklistServer.Controls.Add(this.lblWorklistTimeout);
            this.pnlWorklistServer.Controls.Add(this.txtMWLocalAE);
            this.pnlWorklistServer.Controls.Add(this.lblMWLocalAE);
            this.pnlWorklistServer.Controls.Add(this.WorklistComboControl);
            this.pnlWorklistServer.Location = new System.Drawing.Point(0, 765);
            this.pnlWorklistServer.Name = "pnlWorklistServer";
            this.pnlWorklistServer.Size = new System.Drawing.Size(1150, 150);
            this.pnlWorklistServer.TabIndex = 7;
            // 
            // pnlEXAPConfigurationCaption
            // 
            this.pnlEXAPConfigurationCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(84)))), ((int)(((byte)(134)))));
            this.pnlEXAPConfigurationCaption.Controls.Add(this.panel5);
            this.pnlEXAPConfigurationCaption.Controls.Add(this.lblEXAPConfigurationCaption);
            this.pnlEXAPConfigurationCaption.Controls.Add(this.pictureBox5);
            this.pnlEXAPConfigurationCaption.Location = new System.Drawing.Point(0, 935);
            this.pnlEXAPConfigurationCaption.Name = "pnlEXAPConfigurationCaption";
            this.pnlEXAPConfigurationCaption.Size = new System.Drawing.Size(1150, 36);
            this.pnlEXAPConfigurationCaption.TabIndex = 8;
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox5.Location = new System.Drawing.Point(4, 4);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(28, 28);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox5.TabIndex = 0;
            this.pictureBox5.TabStop = false;
            // 
            // lblEXAPConfigurationCaption
            // 
            this.lblEXAPConfigurationCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblEXAPConfigurationCaption.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblEXAPConfigurationCaption.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblEXAPConfigurationCaption.ForeColor = System.Drawing.Color.White;
            this.lblEXAPConfigurationCaption.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblEXAPConfigurationCaption.Location = new System.Drawing.Point(36, 0);
            this.lblEXAPConfigurationCaption.Name = "lblEXAPConfigurationCaption";
            this.lblEXAPConfigurationCaption.Padding = new System.Windows.Forms.Padding(24, 0, 0, 0);
            this.lblEXAPConfigurationCaption.Size = new System.Drawing.Size(600, 34);
            this.lblEXAPConfigurationCaption.TabIndex = 1;
            this.lblEXAPConfigurationCaption.Text = "EXAP Configuration";
            this.lblEXAPConfigurationCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblEXAPConfigurationCaption.Click += new System.EventHandler(this.lblEXAPConfigurationCaption_Click);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(191)))), ((int)(((byte)(204)))));
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(0, 34);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1150, 2);
            this.panel5.TabIndex = 2;
            // 
            // pnlEXAPConfiguration
            // 
            this.pnlEXAPConfiguration.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.pnlEXAPConfiguration.Controls.Add(this.btnBrowseSharedFolder);
            this.pnlEXAPConfiguration.Controls.Add(this.txtSharedFolder);
            this.pnlEXAPConfiguration.Controls.Add(this.lblSharedFolder);
            this.pnlEXAPConfiguration.Controls.Add(this.btnBrowseEAXPApplication);
            this.pnlEXAPConfiguration.Controls.Add(this.txtEXAPApplication);
            this.pnlEXAPConfiguration.Controls.Add(this.lblEXAPApplication);
            this.pnlEXAPConfiguration.Controls.Add(this.btnDefaultEXAP);
            this.pnlEXAPConfiguration.Controls.Add(this.cbUseEXAP);
            this.pnlEXAPConfiguration.Location = new System.Drawing.Point(0, 970);
            this.pnlEXAPConfiguration.Name = "pnlEXAPConfiguration";
            this.pnlEXAPConfiguration.Size = new System.Drawing.Size(1150, 120);
            this.pnlEXAPConfiguration.TabIndex = 9;
            // 
            // pnlFormattedReportTemplateCaption
            // 
            this.pnlFormattedReportTemplateCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(84)))), ((int)(((byte)(134)))));
            this.pnlFormattedReportTemplateCaption.Controls.Add(this.panel6);
            this.pnlFormattedReportTemplateCaption.Controls.Add(this.lblFormattedReportTemplate);
            this.pnlFormattedReportTemplateCaption.Controls.Add(this.pictureBox6);
            this.pnlFormattedReportTemplateCaption.Location = new System.Drawing.Point(0, 1110);
            this.pnlFormattedReportTemplateCaption.Name = "pnlFormattedReportTemplateCaption";
            this.pnlFormattedReportTemplateCaption.Size = new System.Drawing.Size(1150, 36);
            this.pnlFormattedReportTemplateCaption.TabIndex = 10;
            // 
            // pictureBox6
            // 
            this.pictureBox6.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox6.Location = new System.Drawing.Point(4, 4);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(28, 28);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox6.TabIndex = 0;
            this.pictureBox6.TabStop = false;
            // 
            // lblFormattedReportTemplate
            // 
            this.lblFormattedReportTemplate.BackColor = System.Drawing.Color.Transparent;
            this.lblFormattedReportTemplate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFormattedReportTemplate.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblFormattedReportTemplate.ForeColor = System.Drawing.Color.White;
            this.lblFormattedReportTemplate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFormattedReportTemplate.Location = new System.Drawing.Point(36, 0);
            this.lblFormattedReportTemplate.Name = "lblFormattedReportTemplate";
            this.lblFormattedReportTemplate.Padding = new System.Windows.Forms.Padding(24, 0, 0, 0);
            this.lblFormattedReportTemplate.Size = new System.Drawing.Size(600, 34);
            this.lblFormattedReportTemplate.TabIndex = 1;
            this.lblFormattedReportTemplate.Text = "Formatted Reports";
            this.lblFormattedReportTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFormattedReportTemplate.Click += new System.EventHandler(this.lblFormattedReportTemplate_Click);
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(191)))), ((int)(((byte)(204)))));
            this.panel6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel6.Location = new System.Drawing.Point(0, 34);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(1150, 2);
            this.panel6.TabIndex = 2;
            // 
            // pnlFormattedReportTemplate
            // 
            this.pnlFormattedReportTemplate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.pnlFormattedReportTemplate.Controls.Add(this.btnDeleteReport);
            this.pnlFormattedReportTemplate.Controls.Add(this.btnEditReport);
            this.pnlFormattedReportTemplate.Controls.Add(this.btnAddReport);
            this.pnlFormattedReportTemplate.Controls.Add(this.dgvReports);
            this.pnlFormattedReportTemplate.Location = new System.Drawing.Point(0, 1145);
            this.pnlFormattedReportTemplate.Name = "pnlFormattedReportTemplate";
            this.pnlFormattedReportTemplate.Size = new System.Drawing.Size(1150, 170);
            this.pnlFormattedReportTemplate.TabIndex = 11;
            // 
            // pnlCustomActionsCaption
            // 
            this.pnlCustomActionsCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(84)))), ((int)(((byte)(134)))));
            this.pnlCustomActionsCaption.Controls.Add(this.panel7);
            this.pnlCustomActionsCaption.Controls.Add(this.lblCustomActions);
            this.pnlCustomActionsCaption.Controls.Add(this.pictureBox7);
            this.pnlCustomActionsCaption.Location = new System.Drawing.Point(0, 1335);
            this.pnlCustomActionsCaption.Name = "pnlCustomActionsCaption";
            this.pnlCustomActionsCaption.Size = new System.Drawing.Size(1150, 36);
            this.pnlCustomActionsCaption.TabIndex = 12;
            // 
            // pictureBox7
            // 
            this.pictureBox7.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox7.Location = new System.Drawing.Point(4, 4);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(28, 28);
            this.pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox7.TabIndex = 0;
            this.pictureBox7.TabStop = false;
            // 
            // lblCustomActions
            // 
            this.lblCustomActions.BackColor = System.Drawing.Color.Transparent;
            this.lblCustomActions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCustomActions.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblCustomActions.ForeColor = System.Drawing.Color.White;
            this.lblCustomActions.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCustomActions.Location = new System.Drawing.Point(36, 0);
            this.lblCustomActions.Name = "lblCustomActions";
            this.lblCustomActions.Padding = new System.Windows.Forms.Padding(24, 0, 0, 0);
            this.lblCustomActions.Size = new System.Drawing.Size(600, 34);
            this.lblCustomActions.TabIndex = 1;
            this.lblCustomActions.Text = "Custom Actions";
            this.lblCustomActions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCustomActions.Click += new System.EventHandler(this.lblCustomActions_Click);
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(191)))), ((int)(((byte)(204)))));
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Location = new System.Drawing.Point(0, 34);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(1150, 2);
            this.panel7.TabIndex = 2;
            // 
            // pnlCustomActions
            // 
            this.pnlCustomActions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.pnlCustomActions.Controls.Add(this.btnDeleteAction);
            this.pnlCustomActions.Controls.Add(this.btnEditAction);
            this.pnlCustomActions.Controls.Add(this.btnAddAction);
            this.pnlCustomActions.Controls.Add(this.dgvActions);
            this.pnlCustomActions.Location = new System.Drawing.Point(0, 1370);
            this.pnlCustomActions.Name = "pnlCustomActions";
            this.pnlCustomActions.Size = new System.Drawing.Size(1150, 170);
            this.pnlCustomActions.TabIndex = 13;
            // 
            // pnlECGSettingsCaption
            // 
            this.pnlECGSettingsCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(84)))), ((int)(((byte)(134)))));
            this.pnlECGSettingsCaption.Controls.Add(this.panel8);
            this.pnlECGSettingsCaption.Controls.Add(this.lblECGSettings);
            this.pnlECGSettingsCaption.Controls.Add(this.pictureBox8);
            this.pnlECGSettingsCaption.Location = new System.Drawing.Point(0, 1560);
            this.pnlECGSettingsCaption.Name = "pnlECGSettingsCaption";
            this.pnlECGSettingsCaption.Size = new System.Drawing.Size(1150, 36);
            this.pnlECGSettingsCaption.TabIndex = 14;
            // 
            // pictureBox8
            // 
            this.pictureBox8.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox8.Location = new System.Drawing.Point(4, 4);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(28, 28);
            this.pictureBox8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox8.TabIndex = 0;
            this.pictureBox8.TabStop = false;
            // 
            // lblECGSettings
            // 
            this.lblECGSettings.BackColor = System.Drawing.Color.Transparent;
            this.lblECGSettings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblECGSettings.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblECGSettings.ForeColor = System.Drawing.Color.White;
            this.lblECGSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblECGSettings.Location = new System.Drawing.Point(36, 0);
            this.lblECGSettings.Name = "lblECGSettings";
            this.lblECGSettings.Padding = new System.Windows.Forms.Padding(24, 0, 0, 0);
            this.lblECGSettings.Size = new System.Drawing.Size(600, 34);
            this.lblECGSettings.TabIndex = 1;
            this.lblECGSettings.Text = "ECG Settings";
            this.lblECGSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblECGSettings.Click += new System.EventHandler(this.lblECGSettings_Click);
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(191)))), ((int)(((byte)(204)))));
            this.panel8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel8.Location = new System.Drawing.Point(0, 34);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(1150, 2);
            this.panel8.TabIndex = 2;
            // 
            // pnlECGSettings
            // 
            this.pnlECGSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.pnlECGSettings.Controls.Add(this.cbUseAntiAliasing);
            this.pnlECGSettings.Controls.Add(this.cmbColor);
            this.pnlECGSettings.Controls.Add(this.lblColor);
            this.pnlECGSettings.Controls.Add(this.cmbGridType);
            this.pnlECGSettings.Controls.Add(this.lblGridType);
            this.pnlECGSettings.Controls.Add(this.cmbGain);
            this.pnlECGSettings.Controls.Add(this.lblGain);
            this.pnlECGSettings.Controls.Add(this.cmbLeadFormat);
            this.pnlECGSettings.Controls.Add(this.lblLeadFormat);
            this.pnlECGSettings.Location = new System.Drawing.Point(0, 1595);
            this.pnlECGSettings.Name = "pnlECGSettings";
            this.pnlECGSettings.Size = new System.Drawing.Size(1150, 60);
            this.pnlECGSettings.TabIndex = 15;
            // 
            // pnlTemplateCaption
            // 
            this.pnlTemplateCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(84)))), ((int)(((byte)(134)))));
            this.pnlTemplateCaption.Controls.Add(this.panel9);
            this.pnlTemplateCaption.Controls.Add(this.lblTemplateCaption);
            this.pnlTemplateCaption.Controls.Add(this.pictureBox9);
            this.pnlTemplateCaption.Location = new System.Drawing.Point(0, 1675);
            this.pnlTemplateCaption.Name = "pnlTemplateCaption";
            this.pnlTemplateCaption.Size = new System.Drawing.Size(1150, 36);
            this.pnlTemplateCaption.TabIndex = 16;
            // 
            // pictureBox9
            // 
            this.pictureBox9.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox9.Location = new System.Drawing.Point(4, 4);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(28, 28);
            this.pictureBox9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox9.TabIndex = 0;
            this.pictureBox9.TabStop = false;
            // 
            // lblTemplateCaption
            // 
            this.lblTemplateCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblTemplateCaption.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTemplateCaption.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblTemplateCaption.ForeColor = System.Drawing.Color.White;
            this.lblTemplateCaption.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTemplateCaption.Location = new System.Drawing.Point(36, 0);
            this.lblTemplateCaption.Name = "lblTemplateCaption";
            this.lblTemplateCaption.Padding = new System.Windows.Forms.Padding(24, 0, 0, 0);
            this.lblTemplateCaption.Size = new System.Drawing.Size(600, 34);
            this.lblTemplateCaption.TabIndex = 1;
            this.lblTemplateCaption.Text = "DICOM Tag Template";
            this.lblTemplateCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTemplateCaption.Click += new System.EventHandler(this.lblTemplateCaption_Click);
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(191)))), ((int)(((byte)(204)))));
            this.panel9.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel9.Location = new System.Drawing.Point(0, 34);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(1150, 2);
            this.panel9.TabIndex = 2;
            // 
            // pnlEditTemplate
            // 
            this.pnlEditTemplate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.pnlEditTemplate.Controls.Add(this.dicObjectEdit);
            this.pnlEditTemplate.Controls.Add(this.btnNewTemplate);
            this.pnlEditTemplate.Controls.Add(this.btnBrowse);
            this.pnlEditTemplate.Controls.Add(this.txtTemplateFile);
            this.pnlEditTemplate.Controls.Add(this.lblTemplateFile);
            this.pnlEditTemplate.Controls.Add(this.cbUseTemplate);
            this.pnlEditTemplate.Controls.Add(this.cmbTemplateType);
            this.pnlEditTemplate.Controls.Add(this.lblTemplateType);
            this.pnlEditTemplate.Location = new System.Drawing.Point(0, 1710);
            this.pnlEditTemplate.Name = "pnlEditTemplate";
            this.pnlEditTemplate.Size = new System.Drawing.Size(1150, 310);
            this.pnlEditTemplate.TabIndex = 17;
            // 
            // lblLocalAE
            // 
            this.lblLocalAE.AutoSize = true;
            this.lblLocalAE.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblLocalAE.ForeColor = System.Drawing.Color.Black;
            this.lblLocalAE.Location = new System.Drawing.Point(20, 18);
            this.lblLocalAE.Name = "lblLocalAE";
            this.lblLocalAE.Size = new System.Drawing.Size(90, 22);
            this.lblLocalAE.TabIndex = 0;
            this.lblLocalAE.Text = "AE Title:";
            // 
            // LocalAEEdit
            // 
            this.LocalAEEdit.Font = new System.Drawing.Font("Arial", 11.25F);
            this.LocalAEEdit.Location = new System.Drawing.Point(130, 14);
            this.LocalAEEdit.Name = "LocalAEEdit";
            this.LocalAEEdit.Size = new System.Drawing.Size(200, 29);
            this.LocalAEEdit.TabIndex = 1;
            // 
            // lblLocalPort
            // 
            this.lblLocalPort.AutoSize = true;
            this.lblLocalPort.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblLocalPort.ForeColor = System.Drawing.Color.Black;
            this.lblLocalPort.Location = new System.Drawing.Point(360, 18);
            this.lblLocalPort.Name = "lblLocalPort";
            this.lblLocalPort.Size = new System.Drawing.Size(50, 22);
            this.lblLocalPort.TabIndex = 2;
            this.lblLocalPort.Text = "Port:";
            // 
            // txtLocalPort
            // 
            this.txtLocalPort.Font = new System.Drawing.Font("Arial", 11.25F);
            this.txtLocalPort.Location = new System.Drawing.Point(420, 14);
            this.txtLocalPort.Name = "txtLocalPort";
            this.txtLocalPort.Size = new System.Drawing.Size(90, 29);
            this.txtLocalPort.TabIndex = 3;
            // 
            // btnStartStopListener
            // 
            this.btnStartStopListener.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStartStopListener.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btnStartStopListener.Location = new System.Drawing.Point(560, 13);
            this.btnStartStopListener.Name = "btnStartStopListener";
            this.btnStartStopListener.Size = new System.Drawing.Size(110, 30);
            this.btnStartStopListener.TabIndex = 4;
            this.btnStartStopListener.Text = "Start";
            this.btnStartStopListener.UseVisualStyleBackColor = true;
            this.btnStartStopListener.Click += new System.EventHandler(this.btnStartStopListener_Click);
            // 
            // btnListenerEcho
            // 
            this.btnListenerEcho.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnListenerEcho.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btnListenerEcho.Location = new System.Drawing.Point(680, 13);
            this.btnListenerEcho.Name = "btnListenerEcho";
            this.btnListenerEcho.Size = new System.Drawing.Size(110, 30);
            this.btnListenerEcho.TabIndex = 5;
            this.btnListenerEcho.Text = "Echo";
            this.btnListenerEcho.UseVisualStyleBackColor = true;
            this.btnListenerEcho.Click += new System.EventHandler(this.btnListenerEcho_Click);
            // 
            // lblListenerStorage
            // 
            this.lblListenerStorage.AutoSize = true;
            this.lblListenerStorage.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblListenerStorage.ForeColor = System.Drawing.Color.Black;
            this.lblListenerStorage.Location = new System.Drawing.Point(20, 58);
            this.lblListenerStorage.Name = "lblListenerStorage";
            this.lblListenerStorage.Size = new System.Drawing.Size(110, 22);
            this.lblListenerStorage.TabIndex = 6;
            this.lblListenerStorage.Text = "Storage folder:";
            // 
            // txtListenerStoragePath
            // 
            this.txtListenerStoragePath.Font = new System.Drawing.Font("Arial", 11.25F);
            this.txtListenerStoragePath.Location = new System.Drawing.Point(130, 54);
            this.txtListenerStoragePath.Name = "txtListenerStoragePath";
            this.txtListenerStoragePath.Size = new System.Drawing.Size(660, 29);
            this.txtListenerStoragePath.TabIndex = 7;
            // 
            // btnBrowseListenerStoragePath
            // 
            this.btnBrowseListenerStoragePath.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBrowseListenerStoragePath.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btnBrowseListenerStoragePath.Location = new System.Drawing.Point(800, 53);
            this.btnBrowseListenerStoragePath.Name = "btnBrowseListenerStoragePath";
            this.btnBrowseListenerStoragePath.Size = new System.Drawing.Size(40, 30);
            this.btnBrowseListenerStoragePath.TabIndex = 8;
            this.btnBrowseListenerStoragePath.Text = "...";
            this.btnBrowseListenerStoragePath.UseVisualStyleBackColor = true;
            this.btnBrowseListenerStoragePath.Click += new System.EventHandler(this.btnBrowseListenerStoragePath_Click);
            // 
            // chbAutoListener
            // 
            this.chbAutoListener.AutoSize = true;
            this.chbAutoListener.Font = new System.Drawing.Font("Arial", 11.25F);
            this.chbAutoListener.ForeColor = System.Drawing.Color.Black;
            this.chbAutoListener.Location = new System.Drawing.Point(20, 94);
            this.chbAutoListener.Name = "chbAutoListener";
            this.chbAutoListener.Size = new System.Drawing.Size(300, 26);
            this.chbAutoListener.TabIndex = 9;
            this.chbAutoListener.Text = "Start the listener automatically";
            this.chbAutoListener.UseVisualStyleBackColor = true;
            // 
            // chbKeepAlive
            // 
            this.chbKeepAlive.AutoSize = true;
            this.chbKeepAlive.Font = new System.Drawing.Font("Arial", 11.25F);
            this.chbKeepAlive.ForeColor = System.Drawing.Color.Black;
            this.chbKeepAlive.Location = new System.Drawing.Point(360, 94);
            this.chbKeepAlive.Name = "chbKeepAlive";
            this.chbKeepAlive.Size = new System.Drawing.Size(330, 26);
            this.chbKeepAlive.TabIndex = 10;
            this.chbKeepAlive.Text = "Keep the listener running in the tray";
            this.chbKeepAlive.UseVisualStyleBackColor = true;
            this.chbKeepAlive.CheckedChanged += new System.EventHandler(this.chbKeepAlive_CheckedChanged);
            // 
            // cbDeleteListenerFiles
            // 
            this.cbDeleteListenerFiles.AutoSize = true;
            this.cbDeleteListenerFiles.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cbDeleteListenerFiles.ForeColor = System.Drawing.Color.Black;
            this.cbDeleteListenerFiles.Location = new System.Drawing.Point(720, 94);
            this.cbDeleteListenerFiles.Name = "cbDeleteListenerFiles";
            this.cbDeleteListenerFiles.Size = new System.Drawing.Size(330, 26);
            this.cbDeleteListenerFiles.TabIndex = 11;
            this.cbDeleteListenerFiles.Text = "Delete retrieved instances on exit";
            this.cbDeleteListenerFiles.UseVisualStyleBackColor = true;
            this.cbDeleteListenerFiles.CheckedChanged += new System.EventHandler(this.cbShowStorageServersSelection_CheckedChanged);
            // 
            // chbUseSecureNetwork
            // 
            this.chbUseSecureNetwork.AutoSize = true;
            this.chbUseSecureNetwork.Font = new System.Drawing.Font("Arial", 11.25F);
            this.chbUseSecureNetwork.ForeColor = System.Drawing.Color.Black;
            this.chbUseSecureNetwork.Location = new System.Drawing.Point(20, 132);
            this.chbUseSecureNetwork.Name = "chbUseSecureNetwork";
            this.chbUseSecureNetwork.Size = new System.Drawing.Size(200, 26);
            this.chbUseSecureNetwork.TabIndex = 12;
            this.chbUseSecureNetwork.Text = "Secure network (TLS)";
            this.chbUseSecureNetwork.UseVisualStyleBackColor = true;
            this.chbUseSecureNetwork.CheckedChanged += new System.EventHandler(this.chbUseSecureNetwork_CheckedChanged);
            // 
            // lblCertStore
            // 
            this.lblCertStore.AutoSize = true;
            this.lblCertStore.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblCertStore.ForeColor = System.Drawing.Color.Black;
            this.lblCertStore.Location = new System.Drawing.Point(360, 134);
            this.lblCertStore.Name = "lblCertStore";
            this.lblCertStore.Size = new System.Drawing.Size(150, 22);
            this.lblCertStore.TabIndex = 13;
            this.lblCertStore.Text = "Certificates store:";
            // 
            // cmbCertStore
            // 
            this.cmbCertStore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCertStore.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cmbCertStore.FormattingEnabled = true;
            this.cmbCertStore.Items.AddRange(new object[] {
            "Current User (Personal)",
            "Trusted People"});
            this.cmbCertStore.Location = new System.Drawing.Point(520, 130);
            this.cmbCertStore.Name = "cmbCertStore";
            this.cmbCertStore.Size = new System.Drawing.Size(220, 30);
            this.cmbCertStore.TabIndex = 14;
            // 
            // pnlSecurity
            // 
            this.pnlSecurity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSecurity.Controls.Add(this.btnClearPathToClientCertificates);
            this.pnlSecurity.Controls.Add(this.btnBrowsePathToClientCertificates);
            this.pnlSecurity.Controls.Add(this.txtPathToClientCertificates);
            this.pnlSecurity.Controls.Add(this.lblClientCertificates);
            this.pnlSecurity.Controls.Add(this.chbMutualAuth);
            this.pnlSecurity.Controls.Add(this.cmbVerificationMethod);
            this.pnlSecurity.Controls.Add(this.lblVerificationMethod);
            this.pnlSecurity.Controls.Add(this.btnClearCert);
            this.pnlSecurity.Controls.Add(this.selectCert);
            this.pnlSecurity.Controls.Add(this.txtServerCertificate);
            this.pnlSecurity.Controls.Add(this.lblServerCertificate);
            this.pnlSecurity.Location = new System.Drawing.Point(20, 168);
            this.pnlSecurity.Name = "pnlSecurity";
            this.pnlSecurity.Size = new System.Drawing.Size(1110, 132);
            this.pnlSecurity.TabIndex = 15;
            // 
            // lblServerCertificate
            // 
            this.lblServerCertificate.AutoSize = true;
            this.lblServerCertificate.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblServerCertificate.ForeColor = System.Drawing.Color.Black;
            this.lblServerCertificate.Location = new System.Drawing.Point(10, 12);
            this.lblServerCertificate.Name = "lblServerCertificate";
            this.lblServerCertificate.Size = new System.Drawing.Size(100, 22);
            this.lblServerCertificate.TabIndex = 0;
            this.lblServerCertificate.Text = "Certificate:";
            // 
            // txtServerCertificate
            // 
            this.txtServerCertificate.Font = new System.Drawing.Font("Arial", 11.25F);
            this.txtServerCertificate.Location = new System.Drawing.Point(200, 8);
            this.txtServerCertificate.Name = "txtServerCertificate";
            this.txtServerCertificate.ReadOnly = true;
            this.txtServerCertificate.Size = new System.Drawing.Size(640, 29);
            this.txtServerCertificate.TabIndex = 1;
            this.txtServerCertificate.TextChanged += new System.EventHandler(this.txtServerCertificate_TextChanged);
            // 
            // selectCert
            // 
            this.selectCert.Cursor = System.Windows.Forms.Cursors.Hand;
            this.selectCert.Font = new System.Drawing.Font("Arial", 11.25F);
            this.selectCert.Location = new System.Drawing.Point(850, 7);
            this.selectCert.Name = "selectCert";
            this.selectCert.Size = new System.Drawing.Size(100, 30);
            this.selectCert.TabIndex = 2;
            this.selectCert.Text = "Select...";
            this.selectCert.UseVisualStyleBackColor = true;
            this.selectCert.Click += new System.EventHandler(this.selectCert_Click);
            // 
            // btnClearCert
            // 
            this.btnClearCert.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClearCert.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btnClearCert.Location = new System.Drawing.Point(960, 7);
            this.btnClearCert.Name = "btnClearCert";
            this.btnClearCert.Size = new System.Drawing.Size(100, 30);
            this.btnClearCert.TabIndex = 3;
            this.btnClearCert.Text = "Clear";
            this.btnClearCert.UseVisualStyleBackColor = true;
            this.btnClearCert.Click += new System.EventHandler(this.btnClearCert_Click);
            // 
            // lblVerificationMethod
            // 
            this.lblVerificationMethod.AutoSize = true;
            this.lblVerificationMethod.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblVerificationMethod.ForeColor = System.Drawing.Color.Black;
            this.lblVerificationMethod.Location = new System.Drawing.Point(10, 52);
            this.lblVerificationMethod.Name = "lblVerificationMethod";
            this.lblVerificationMethod.Size = new System.Drawing.Size(160, 22);
            this.lblVerificationMethod.TabIndex = 4;
            this.lblVerificationMethod.Text = "Verification method:";
            // 
            // cmbVerificationMethod
            // 
            this.cmbVerificationMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVerificationMethod.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cmbVerificationMethod.FormattingEnabled = true;
            this.cmbVerificationMethod.Items.AddRange(new object[] {
            "None",
            "Trust chain",
            "Client certificate thumbprints"});
            this.cmbVerificationMethod.Location = new System.Drawing.Point(200, 48);
            this.cmbVerificationMethod.Name = "cmbVerificationMethod";
            this.cmbVerificationMethod.Size = new System.Drawing.Size(300, 30);
            this.cmbVerificationMethod.TabIndex = 5;
            this.cmbVerificationMethod.SelectedIndexChanged += new System.EventHandler(this.cmbVerificationMethod_SelectedIndexChanged);
            // 
            // chbMutualAuth
            // 
            this.chbMutualAuth.AutoSize = true;
            this.chbMutualAuth.Font = new System.Drawing.Font("Arial", 11.25F);
            this.chbMutualAuth.ForeColor = System.Drawing.Color.Black;
            this.chbMutualAuth.Location = new System.Drawing.Point(530, 50);
            this.chbMutualAuth.Name = "chbMutualAuth";
            this.chbMutualAuth.Size = new System.Drawing.Size(220, 26);
            this.chbMutualAuth.TabIndex = 6;
            this.chbMutualAuth.Text = "Mutual authentication";
            this.chbMutualAuth.UseVisualStyleBackColor = true;
            this.chbMutualAuth.CheckedChanged += new System.EventHandler(this.chbMutualAuth_CheckedChanged);
            // 
            // lblClientCertificates
            // 
            this.lblClientCertificates.AutoSize = true;
            this.lblClientCertificates.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblClientCertificates.ForeColor = System.Drawing.Color.Black;
            this.lblClientCertificates.Location = new System.Drawing.Point(10, 92);
            this.lblClientCertificates.Name = "lblClientCertificates";
            this.lblClientCertificates.Size = new System.Drawing.Size(160, 22);
            this.lblClientCertificates.TabIndex = 7;
            this.lblClientCertificates.Text = "Client thumbprints:";
            // 
            // txtPathToClientCertificates
            // 
            this.txtPathToClientCertificates.Font = new System.Drawing.Font("Arial", 11.25F);
            this.txtPathToClientCertificates.Location = new System.Drawing.Point(200, 88);
            this.txtPathToClientCertificates.Name = "txtPathToClientCertificates";
            this.txtPathToClientCertificates.Size = new System.Drawing.Size(640, 29);
            this.txtPathToClientCertificates.TabIndex = 8;
            // 
            // btnBrowsePathToClientCertificates
            // 
            this.btnBrowsePathToClientCertificates.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBrowsePathToClientCertificates.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btnBrowsePathToClientCertificates.Location = new System.Drawing.Point(850, 87);
            this.btnBrowsePathToClientCertificates.Name = "btnBrowsePathToClientCertificates";
            this.btnBrowsePathToClientCertificates.Size = new System.Drawing.Size(100, 30);
            this.btnBrowsePathToClientCertificates.TabIndex = 9;
            this.btnBrowsePathToClientCertificates.Text = "Add...";
            this.btnBrowsePathToClientCertificates.UseVisualStyleBackColor = true;
            this.btnBrowsePathToClientCertificates.Click += new System.EventHandler(this.btnBrowsePathToClientCertificates_Click);
            // 
            // btnClearPathToClientCertificates
            // 
            this.btnClearPathToClientCertificates.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClearPathToClientCertificates.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btnClearPathToClientCertificates.Location = new System.Drawing.Point(960, 87);
            this.btnClearPathToClientCertificates.Name = "btnClearPathToClientCertificates";
            this.btnClearPathToClientCertificates.Size = new System.Drawing.Size(100, 30);
            this.btnClearPathToClientCertificates.TabIndex = 10;
            this.btnClearPathToClientCertificates.Text = "Clear";
            this.btnClearPathToClientCertificates.UseVisualStyleBackColor = true;
            this.btnClearPathToClientCertificates.Click += new System.EventHandler(this.btnClearPathToClientCertificates_Click);
            // 
            // cbUseLocalArchive
            // 
            this.cbUseLocalArchive.AutoSize = true;
            this.cbUseLocalArchive.BackColor = System.Drawing.Color.Transparent;
            this.cbUseLocalArchive.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cbUseLocalArchive.ForeColor = System.Drawing.Color.Black;
            this.cbUseLocalArchive.ForeColor = System.Drawing.Color.White;
            this.cbUseLocalArchive.Location = new System.Drawing.Point(700, 4);
            this.cbUseLocalArchive.Name = "cbUseLocalArchive";
            this.cbUseLocalArchive.Size = new System.Drawing.Size(200, 26);
            this.cbUseLocalArchive.TabIndex = 3;
            this.cbUseLocalArchive.Text = "Use local archive";
            this.cbUseLocalArchive.UseVisualStyleBackColor = true;
            this.cbUseLocalArchive.CheckedChanged += new System.EventHandler(this.cbUseLocalArchive_CheckedChanged);
            // 
            // lblLocalArchiveFolder
            // 
            this.lblLocalArchiveFolder.AutoSize = true;
            this.lblLocalArchiveFolder.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblLocalArchiveFolder.ForeColor = System.Drawing.Color.Black;
            this.lblLocalArchiveFolder.Location = new System.Drawing.Point(20, 18);
            this.lblLocalArchiveFolder.Name = "lblLocalArchiveFolder";
            this.lblLocalArchiveFolder.Size = new System.Drawing.Size(110, 22);
            this.lblLocalArchiveFolder.TabIndex = 0;
            this.lblLocalArchiveFolder.Text = "Archive folder:";
            // 
            // txtLocalArchiveFolder
            // 
            this.txtLocalArchiveFolder.Font = new System.Drawing.Font("Arial", 11.25F);
            this.txtLocalArchiveFolder.Location = new System.Drawing.Point(150, 14);
            this.txtLocalArchiveFolder.Name = "txtLocalArchiveFolder";
            this.txtLocalArchiveFolder.ReadOnly = true;
            this.txtLocalArchiveFolder.Size = new System.Drawing.Size(640, 29);
            this.txtLocalArchiveFolder.TabIndex = 1;
            // 
            // btnBrowseLocalArchiveFolder
            // 
            this.btnBrowseLocalArchiveFolder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBrowseLocalArchiveFolder.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btnBrowseLocalArchiveFolder.Location = new System.Drawing.Point(800, 13);
            this.btnBrowseLocalArchiveFolder.Name = "btnBrowseLocalArchiveFolder";
            this.btnBrowseLocalArchiveFolder.Size = new System.Drawing.Size(40, 30);
            this.btnBrowseLocalArchiveFolder.TabIndex = 2;
            this.btnBrowseLocalArchiveFolder.Text = "...";
            this.btnBrowseLocalArchiveFolder.UseVisualStyleBackColor = true;
            this.btnBrowseLocalArchiveFolder.Click += new System.EventHandler(this.btnBrowseLocalArchiveFolder_Click);
            // 
            // lblDeleteAfter
            // 
            this.lblDeleteAfter.AutoSize = true;
            this.lblDeleteAfter.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblDeleteAfter.ForeColor = System.Drawing.Color.Black;
            this.lblDeleteAfter.Location = new System.Drawing.Point(20, 58);
            this.lblDeleteAfter.Name = "lblDeleteAfter";
            this.lblDeleteAfter.Size = new System.Drawing.Size(120, 22);
            this.lblDeleteAfter.TabIndex = 3;
            this.lblDeleteAfter.Text = "Delete studies:";
            // 
            // cmbDeleteAfter
            // 
            this.cmbDeleteAfter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeleteAfter.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cmbDeleteAfter.FormattingEnabled = true;
            this.cmbDeleteAfter.Items.AddRange(new object[] {
            "Immediately",
            "After one day",
            "After one week",
            "After one month",
            "Never"});
            this.cmbDeleteAfter.Location = new System.Drawing.Point(150, 54);
            this.cmbDeleteAfter.Name = "cmbDeleteAfter";
            this.cmbDeleteAfter.Size = new System.Drawing.Size(200, 30);
            this.cmbDeleteAfter.TabIndex = 4;
            // 
            // lblDeleteIf
            // 
            this.lblDeleteIf.AutoSize = true;
            this.lblDeleteIf.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblDeleteIf.ForeColor = System.Drawing.Color.Black;
            this.lblDeleteIf.Location = new System.Drawing.Point(380, 58);
            this.lblDeleteIf.Name = "lblDeleteIf";
            this.lblDeleteIf.Size = new System.Drawing.Size(30, 22);
            this.lblDeleteIf.TabIndex = 5;
            this.lblDeleteIf.Text = "If:";
            // 
            // cmbDeleteIf
            // 
            this.cmbDeleteIf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeleteIf.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cmbDeleteIf.FormattingEnabled = true;
            this.cmbDeleteIf.Items.AddRange(new object[] {
            "Committed successfully",
            "Stored successfully",
            "Always"});
            this.cmbDeleteIf.Location = new System.Drawing.Point(420, 54);
            this.cmbDeleteIf.Name = "cmbDeleteIf";
            this.cmbDeleteIf.Size = new System.Drawing.Size(260, 30);
            this.cmbDeleteIf.TabIndex = 6;
            // 
            // cbCommit
            // 
            this.cbCommit.AutoSize = true;
            this.cbCommit.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cbCommit.ForeColor = System.Drawing.Color.Black;
            this.cbCommit.Location = new System.Drawing.Point(720, 56);
            this.cbCommit.Name = "cbCommit";
            this.cbCommit.Size = new System.Drawing.Size(320, 26);
            this.cbCommit.TabIndex = 7;
            this.cbCommit.Text = "Storage commitment after sending";
            this.cbCommit.UseVisualStyleBackColor = true;
            // 
            // btnImpostFiles
            // 
            this.btnImpostFiles.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImpostFiles.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btnImpostFiles.Location = new System.Drawing.Point(20, 100);
            this.btnImpostFiles.Name = "btnImpostFiles";
            this.btnImpostFiles.Size = new System.Drawing.Size(200, 30);
            this.btnImpostFiles.TabIndex = 8;
            this.btnImpostFiles.Text = "Import files...";
            this.btnImpostFiles.UseVisualStyleBackColor = true;
            this.btnImpostFiles.Click += new System.EventHandler(this.btnImpostFiles_Click);
            // 
            // btnRebuildFromFiles
            // 
            this.btnRebuildFromFiles.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRebuildFromFiles.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btnRebuildFromFiles.Location = new System.Drawing.Point(240, 100);
            this.btnRebuildFromFiles.Name = "btnRebuildFromFiles";
            this.btnRebuildFromFiles.Size = new System.Drawing.Size(200, 30);
            this.btnRebuildFromFiles.TabIndex = 9;
            this.btnRebuildFromFiles.Text = "Rebuild from files";
            this.btnRebuildFromFiles.UseVisualStyleBackColor = true;
            this.btnRebuildFromFiles.Click += new System.EventHandler(this.btnRebuildFromFiles_Click);
            // 
            // RemoteListControl
            // 
            this.RemoteListControl.Location = new System.Drawing.Point(10, 8);
            this.RemoteListControl.Name = "RemoteListControl";
            this.RemoteListControl.Size = new System.Drawing.Size(720, 50);
            this.RemoteListControl.TabIndex = 0;
            // 
            // lblStorageTimeout
            // 
            this.lblStorageTimeout.AutoSize = true;
            this.lblStorageTimeout.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblStorageTimeout.ForeColor = System.Drawing.Color.Black;
            this.lblStorageTimeout.Location = new System.Drawing.Point(880, 18);
            this.lblStorageTimeout.Name = "lblStorageTimeout";
            this.lblStorageTimeout.Size = new System.Drawing.Size(100, 22);
            this.lblStorageTimeout.TabIndex = 1;
            this.lblStorageTimeout.Text = "Timeout (s):";
            // 
            // txtStorageTimeout
            // 
            this.txtStorageTimeout.Font = new System.Drawing.Font("Arial", 11.25F);
            this.txtStorageTimeout.Location = new System.Drawing.Point(990, 14);
            this.txtStorageTimeout.Name = "txtStorageTimeout";
            this.txtStorageTimeout.Size = new System.Drawing.Size(80, 29);
            this.txtStorageTimeout.TabIndex = 2;
            // 
            // cbShowStorageServersSelection
            // 
            this.cbShowStorageServersSelection.AutoSize = true;
            this.cbShowStorageServersSelection.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cbShowStorageServersSelection.ForeColor = System.Drawing.Color.Black;
            this.cbShowStorageServersSelection.Location = new System.Drawing.Point(20, 64);
            this.cbShowStorageServersSelection.Name = "cbShowStorageServersSelection";
            this.cbShowStorageServersSelection.Size = new System.Drawing.Size(400, 26);
            this.cbShowStorageServersSelection.TabIndex = 3;
            this.cbShowStorageServersSelection.Text = "Let the user choose the storage server";
            this.cbShowStorageServersSelection.UseVisualStyleBackColor = true;
            // 
            // WorklistComboControl
            // 
            this.WorklistComboControl.Location = new System.Drawing.Point(10, 8);
            this.WorklistComboControl.Name = "WorklistComboControl";
            this.WorklistComboControl.Size = new System.Drawing.Size(720, 50);
            this.WorklistComboControl.TabIndex = 0;
            // 
            // lblMWLocalAE
            // 
            this.lblMWLocalAE.AutoSize = true;
            this.lblMWLocalAE.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblMWLocalAE.ForeColor = System.Drawing.Color.Black;
            this.lblMWLocalAE.Location = new System.Drawing.Point(880, 18);
            this.lblMWLocalAE.Name = "lblMWLocalAE";
            this.lblMWLocalAE.Size = new System.Drawing.Size(80, 22);
            this.lblMWLocalAE.TabIndex = 1;
            this.lblMWLocalAE.Text = "Local AE:";
            // 
            // txtMWLocalAE
            // 
            this.txtMWLocalAE.Font = new System.Drawing.Font("Arial", 11.25F);
            this.txtMWLocalAE.Location = new System.Drawing.Point(990, 14);
            this.txtMWLocalAE.Name = "txtMWLocalAE";
            this.txtMWLocalAE.Size = new System.Drawing.Size(140, 29);
            this.txtMWLocalAE.TabIndex = 2;
            // 
            // lblWorklistTimeout
            // 
            this.lblWorklistTimeout.AutoSize = true;
            this.lblWorklistTimeout.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblWorklistTimeout.ForeColor = System.Drawing.Color.Black;
            this.lblWorklistTimeout.Location = new System.Drawing.Point(880, 58);
            this.lblWorklistTimeout.Name = "lblWorklistTimeout";
            this.lblWorklistTimeout.Size = new System.Drawing.Size(100, 22);
            this.lblWorklistTimeout.TabIndex = 3;
            this.lblWorklistTimeout.Text = "Timeout (s):";
            // 
            // txtWorklistTimeout
            // 
            this.txtWorklistTimeout.Font = new System.Drawing.Font("Arial", 11.25F);
            this.txtWorklistTimeout.Location = new System.Drawing.Point(990, 54);
            this.txtWorklistTimeout.Name = "txtWorklistTimeout";
            this.txtWorklistTimeout.Size = new System.Drawing.Size(80, 29);
            this.txtWorklistTimeout.TabIndex = 4;
            // 
            // chbTwoStepVerification
            // 
            this.chbTwoStepVerification.AutoSize = true;
            this.chbTwoStepVerification.Font = new System.Drawing.Font("Arial", 11.25F);
            this.chbTwoStepVerification.ForeColor = System.Drawing.Color.Black;
            this.chbTwoStepVerification.Location = new System.Drawing.Point(20, 64);
            this.chbTwoStepVerification.Name = "chbTwoStepVerification";
            this.chbTwoStepVerification.Size = new System.Drawing.Size(340, 26);
            this.chbTwoStepVerification.TabIndex = 5;
            this.chbTwoStepVerification.Text = "Confirm the patient before acquisition";
            this.chbTwoStepVerification.UseVisualStyleBackColor = true;
            // 
            // cbShowMWLServersSelection
            // 
            this.cbShowMWLServersSelection.AutoSize = true;
            this.cbShowMWLServersSelection.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cbShowMWLServersSelection.ForeColor = System.Drawing.Color.Black;
            this.cbShowMWLServersSelection.Location = new System.Drawing.Point(380, 64);
            this.cbShowMWLServersSelection.Name = "cbShowMWLServersSelection";
            this.cbShowMWLServersSelection.Size = new System.Drawing.Size(300, 26);
            this.cbShowMWLServersSelection.TabIndex = 6;
            this.cbShowMWLServersSelection.Text = "Let the user choose the server";
            this.cbShowMWLServersSelection.UseVisualStyleBackColor = true;
            // 
            // chbForToday
            // 
            this.chbForToday.AutoSize = true;
            this.chbForToday.Font = new System.Drawing.Font("Arial", 11.25F);
            this.chbForToday.ForeColor = System.Drawing.Color.Black;
            this.chbForToday.Location = new System.Drawing.Point(20, 104);
            this.chbForToday.Name = "chbForToday";
            this.chbForToday.Size = new System.Drawing.Size(200, 26);
            this.chbForToday.TabIndex = 7;
            this.chbForToday.Text = "Today's procedures";
            this.chbForToday.UseVisualStyleBackColor = true;
            // 
            // chbForThisAE
            // 
            this.chbForThisAE.AutoSize = true;
            this.chbForThisAE.Font = new System.Drawing.Font("Arial", 11.25F);
            this.chbForThisAE.ForeColor = System.Drawing.Color.Black;
            this.chbForThisAE.Location = new System.Drawing.Point(240, 104);
            this.chbForThisAE.Name = "chbForThisAE";
            this.chbForThisAE.Size = new System.Drawing.Size(180, 26);
            this.chbForThisAE.TabIndex = 8;
            this.chbForThisAE.Text = "For this AE only";
            this.chbForThisAE.UseVisualStyleBackColor = true;
            // 
            // lblModality
            // 
            this.lblModality.AutoSize = true;
            this.lblModality.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblModality.ForeColor = System.Drawing.Color.Black;
            this.lblModality.Location = new System.Drawing.Point(440, 106);
            this.lblModality.Name = "lblModality";
            this.lblModality.Size = new System.Drawing.Size(80, 22);
            this.lblModality.TabIndex = 9;
            this.lblModality.Text = "Modality:";
            // 
            // comboBoxModality
            // 
            this.comboBoxModality.Font = new System.Drawing.Font("Arial", 11.25F);
            this.comboBoxModality.FormattingEnabled = true;
            this.comboBoxModality.Items.AddRange(new object[] {
            "",
            "CR",
            "US",
            "MR",
            "CT",
            "XA",
            "ES",
            "OT"});
            this.comboBoxModality.Location = new System.Drawing.Point(530, 102);
            this.comboBoxModality.Name = "comboBoxModality";
            this.comboBoxModality.Size = new System.Drawing.Size(120, 30);
            this.comboBoxModality.TabIndex = 10;
            // 
            // cbUseEXAP
            // 
            this.cbUseEXAP.AutoSize = true;
            this.cbUseEXAP.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cbUseEXAP.ForeColor = System.Drawing.Color.Black;
            this.cbUseEXAP.Location = new System.Drawing.Point(20, 12);
            this.cbUseEXAP.Name = "cbUseEXAP";
            this.cbUseEXAP.Size = new System.Drawing.Size(400, 26);
            this.cbUseEXAP.TabIndex = 0;
            this.cbUseEXAP.Text = "Use external acquisition application (EXAP)";
            this.cbUseEXAP.UseVisualStyleBackColor = true;
            this.cbUseEXAP.CheckedChanged += new System.EventHandler(this.cbUseEXAP_CheckedChanged);
            // 
            // btnDefaultEXAP
            // 
            this.btnDefaultEXAP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDefaultEXAP.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btnDefaultEXAP.Location = new System.Drawing.Point(800, 10);
            this.btnDefaultEXAP.Name = "btnDefaultEXAP";
            this.btnDefaultEXAP.Size = new System.Drawing.Size(120, 30);
            this.btnDefaultEXAP.TabIndex = 1;
            this.btnDefaultEXAP.Text = "Default";
            this.btnDefaultEXAP.UseVisualStyleBackColor = true;
            this.btnDefaultEXAP.Click += new System.EventHandler(this.btnDefaultEXAP_Click);
            // 
            // lblEXAPApplication
            // 
            this.lblEXAPApplication.AutoSize = true;
            this.lblEXAPApplication.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblEXAPApplication.ForeColor = System.Drawing.Color.Black;
            this.lblEXAPApplication.Location = new System.Drawing.Point(20, 50);
            this.lblEXAPApplication.Name = "lblEXAPApplication";
            this.lblEXAPApplication.Size = new System.Drawing.Size(110, 22);
            this.lblEXAPApplication.TabIndex = 2;
            this.lblEXAPApplication.Text = "Application:";
            // 
            // txtEXAPApplication
            // 
            this.txtEXAPApplication.Font = new System.Drawing.Font("Arial", 11.25F);
            this.txtEXAPApplication.Location = new System.Drawing.Point(150, 46);
            this.txtEXAPApplication.Name = "txtEXAPApplication";
            this.txtEXAPApplication.Size = new System.Drawing.Size(640, 29);
            this.txtEXAPApplication.TabIndex = 3;
            // 
            // btnBrowseEAXPApplication
            // 
            this.btnBrowseEAXPApplication.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBrowseEAXPApplication.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btnBrowseEAXPApplication.Location = new System.Drawing.Point(800, 45);
            this.btnBrowseEAXPApplication.Name = "btnBrowseEAXPApplication";
            this.btnBrowseEAXPApplication.Size = new System.Drawing.Size(40, 30);
            this.btnBrowseEAXPApplication.TabIndex = 4;
            this.btnBrowseEAXPApplication.Text = "...";
            this.btnBrowseEAXPApplication.UseVisualStyleBackColor = true;
            this.btnBrowseEAXPApplication.Click += new System.EventHandler(this.btnBrowseEAXPApplication_Click);
            // 
            // lblSharedFolder
            // 
            this.lblSharedFolder.AutoSize = true;
            this.lblSharedFolder.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblSharedFolder.ForeColor = System.Drawing.Color.Black;
            this.lblSharedFolder.Location = new System.Drawing.Point(20, 88);
            this.lblSharedFolder.Name = "lblSharedFolder";
            this.lblSharedFolder.Size = new System.Drawing.Size(110, 22);
            this.lblSharedFolder.TabIndex = 5;
            this.lblSharedFolder.Text = "Shared folder:";
            // 
            // txtSharedFolder
            // 
            this.txtSharedFolder.Font = new System.Drawing.Font("Arial", 11.25F);
            this.txtSharedFolder.Location = new System.Drawing.Point(150, 84);
            this.txtSharedFolder.Name = "txtSharedFolder";
            this.txtSharedFolder.Size = new System.Drawing.Size(640, 29);
            this.txtSharedFolder.TabIndex = 6;
            // 
            // btnBrowseSharedFolder
            // 
            this.btnBrowseSharedFolder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBrowseSharedFolder.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btnBrowseSharedFolder.Location = new System.Drawing.Point(800, 83);
            this.btnBrowseSharedFolder.Name = "btnBrowseSharedFolder";
            this.btnBrowseSharedFolder.Size = new System.Drawing.Size(40, 30);
            this.btnBrowseSharedFolder.TabIndex = 7;
            this.btnBrowseSharedFolder.Text = "...";
            this.btnBrowseSharedFolder.UseVisualStyleBackColor = true;
            this.btnBrowseSharedFolder.Click += new System.EventHandler(this.btnBrowseSharedFolder_Click);
            // 
            // dgvReports
            // 
            this.dgvReports.AllowUserToAddRows = false;
            this.dgvReports.AllowUserToDeleteRows = false;
            this.dgvReports.AllowUserToResizeRows = false;
            this.dgvReports.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvReports.BackgroundColor = System.Drawing.Color.White;
            this.dgvReports.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvReports.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmReportName,
            this.clmReportPath});
            this.dgvReports.Location = new System.Drawing.Point(20, 10);
            this.dgvReports.MultiSelect = false;
            this.dgvReports.Name = "dgvReports";
            this.dgvReports.ReadOnly = true;
            this.dgvReports.RowHeadersVisible = false;
            this.dgvReports.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvReports.Size = new System.Drawing.Size(900, 150);
            this.dgvReports.TabIndex = 0;
            // 
            // clmReportName
            // 
            this.clmReportName.DataPropertyName = "TemplateName";
            this.clmReportName.HeaderText = "Name";
            this.clmReportName.Name = "clmReportName";
            this.clmReportName.ReadOnly = true;
            // 
            // clmReportPath
            // 
            this.clmReportPath.DataPropertyName = "Path";
            this.clmReportPath.HeaderText = "Template file";
            this.clmReportPath.Name = "clmReportPath";
            this.clmReportPath.ReadOnly = true;
            // 
            // btnAddReport
            // 
            this.btnAddReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddReport.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btnAddReport.Location = new System.Drawing.Point(940, 10);
            this.btnAddReport.Name = "btnAddReport";
            this.btnAddReport.Size = new System.Drawing.Size(120, 30);
            this.btnAddReport.TabIndex = 1;
            this.btnAddReport.Text = "Add...";
            this.btnAddReport.UseVisualStyleBackColor = true;
            this.btnAddReport.Click += new System.EventHandler(this.btnAddReport_Click);
            // 
            // btnEditReport
            // 
            this.btnEditReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditReport.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btnEditReport.Location = new System.Drawing.Point(940, 50);
            this.btnEditReport.Name = "btnEditReport";
            this.btnEditReport.Size = new System.Drawing.Size(120, 30);
            this.btnEditReport.TabIndex = 2;
            this.btnEditReport.Text = "Edit...";
            this.btnEditReport.UseVisualStyleBackColor = true;
            this.btnEditReport.Click += new System.EventHandler(this.btnEditReport_Click);
            // 
            // btnDeleteReport
            // 
            this.btnDeleteReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDeleteReport.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btnDeleteReport.Location = new System.Drawing.Point(940, 90);
            this.btnDeleteReport.Name = "btnDeleteReport";
            this.btnDeleteReport.Size = new System.Drawing.Size(120, 30);
            this.btnDeleteReport.TabIndex = 3;
            this.btnDeleteReport.Text = "Delete";
            this.btnDeleteReport.UseVisualStyleBackColor = true;
            this.btnDeleteReport.Click += new System.EventHandler(this.btnDeleteReport_Click);
            // 
            // dgvActions
            // 
            this.dgvActions.AllowUserToAddRows = false;
            this.dgvActions.AllowUserToDeleteRows = false;
            this.dgvActions.AllowUserToResizeRows = false;
            this.dgvActions.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvActions.BackgroundColor = System.Drawing.Color.White;
            this.dgvActions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvActions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmActionTitle,
            this.clmActionCommand});
            this.dgvActions.Location = new System.Drawing.Point(20, 10);
            this.dgvActions.MultiSelect = false;
            this.dgvActions.Name = "dgvActions";
            this.dgvActions.ReadOnly = true;
            this.dgvActions.RowHeadersVisible = false;
            this.dgvActions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvActions.Size = new System.Drawing.Size(900, 150);
            this.dgvActions.TabIndex = 0;
            // 
            // clmActionTitle
            // 
            this.clmActionTitle.DataPropertyName = "Title";
            this.clmActionTitle.HeaderText = "Title";
            this.clmActionTitle.Name = "clmActionTitle";
            this.clmActionTitle.ReadOnly = true;
            // 
            // clmActionCommand
            // 
            this.clmActionCommand.DataPropertyName = "Command";
            this.clmActionCommand.HeaderText = "Command";
            this.clmActionCommand.Name = "clmActionCommand";
            this.clmActionCommand.ReadOnly = true;
            // 
            // btnAddAction
            // 
            this.btnAddAction.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddAction.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btnAddAction.Location = new System.Drawing.Point(940, 10);
            this.btnAddAction.Name = "btnAddAction";
            this.btnAddAction.Size = new System.Drawing.Size(120, 30);
            this.btnAddAction.TabIndex = 1;
            this.btnAddAction.Text = "Add...";
            this.btnAddAction.UseVisualStyleBackColor = true;
            this.btnAddAction.Click += new System.EventHandler(this.btnAddAction_Click);
            // 
            // btnEditAction
            // 
            this.btnEditAction.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditAction.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btnEditAction.Location = new System.Drawing.Point(940, 50);
            this.btnEditAction.Name = "btnEditAction";
            this.btnEditAction.Size = new System.Drawing.Size(120, 30);
            this.btnEditAction.TabIndex = 2;
            this.btnEditAction.Text = "Edit...";
            this.btnEditAction.UseVisualStyleBackColor = true;
            this.btnEditAction.Click += new System.EventHandler(this.btnEditAction_Click);
            // 
            // btnDeleteAction
            // 
            this.btnDeleteAction.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDeleteAction.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btnDeleteAction.Location = new System.Drawing.Point(940, 90);
            this.btnDeleteAction.Name = "btnDeleteAction";
            this.btnDeleteAction.Size = new System.Drawing.Size(120, 30);
            this.btnDeleteAction.TabIndex = 3;
            this.btnDeleteAction.Text = "Delete";
            this.btnDeleteAction.UseVisualStyleBackColor = true;
            this.btnDeleteAction.Click += new System.EventHandler(this.btnDeleteAction_Click);
            // 
            // lblLeadFormat
            // 
            this.lblLeadFormat.AutoSize = true;
            this.lblLeadFormat.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblLeadFormat.ForeColor = System.Drawing.Color.Black;
            this.lblLeadFormat.Location = new System.Drawing.Point(20, 18);
            this.lblLeadFormat.Name = "lblLeadFormat";
            this.lblLeadFormat.Size = new System.Drawing.Size(60, 22);
            this.lblLeadFormat.TabIndex = 0;
            this.lblLeadFormat.Text = "Leads:";
            // 
            // cmbLeadFormat
            // 
            this.cmbLeadFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLeadFormat.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cmbLeadFormat.FormattingEnabled = true;
            this.cmbLeadFormat.Items.AddRange(new object[] {
            "Regular",
            "3x4",
            "3x4+1",
            "3x4+3",
            "6x2",
            "Median"});
            this.cmbLeadFormat.Location = new System.Drawing.Point(80, 14);
            this.cmbLeadFormat.Name = "cmbLeadFormat";
            this.cmbLeadFormat.Size = new System.Drawing.Size(160, 30);
            this.cmbLeadFormat.TabIndex = 1;
            // 
            // lblGain
            // 
            this.lblGain.AutoSize = true;
            this.lblGain.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblGain.ForeColor = System.Drawing.Color.Black;
            this.lblGain.Location = new System.Drawing.Point(260, 18);
            this.lblGain.Name = "lblGain";
            this.lblGain.Size = new System.Drawing.Size(50, 22);
            this.lblGain.TabIndex = 2;
            this.lblGain.Text = "Gain:";
            // 
            // cmbGain
            // 
            this.cmbGain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGain.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cmbGain.FormattingEnabled = true;
            this.cmbGain.Items.AddRange(new object[] {
            "40 mm/mV",
            "20 mm/mV",
            "10 mm/mV",
            "5 mm/mV"});
            this.cmbGain.Location = new System.Drawing.Point(310, 14);
            this.cmbGain.Name = "cmbGain";
            this.cmbGain.Size = new System.Drawing.Size(140, 30);
            this.cmbGain.TabIndex = 3;
            // 
            // lblGridType
            // 
            this.lblGridType.AutoSize = true;
            this.lblGridType.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblGridType.ForeColor = System.Drawing.Color.Black;
            this.lblGridType.Location = new System.Drawing.Point(470, 18);
            this.lblGridType.Name = "lblGridType";
            this.lblGridType.Size = new System.Drawing.Size(50, 22);
            this.lblGridType.TabIndex = 4;
            this.lblGridType.Text = "Grid:";
            // 
            // cmbGridType
            // 
            this.cmbGridType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGridType.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cmbGridType.FormattingEnabled = true;
            this.cmbGridType.Items.AddRange(new object[] {
            "None",
            "1 mm",
            "5 mm"});
            this.cmbGridType.Location = new System.Drawing.Point(520, 14);
            this.cmbGridType.Name = "cmbGridType";
            this.cmbGridType.Size = new System.Drawing.Size(120, 30);
            this.cmbGridType.TabIndex = 5;
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblColor.ForeColor = System.Drawing.Color.Black;
            this.lblColor.Location = new System.Drawing.Point(660, 18);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(60, 22);
            this.lblColor.TabIndex = 6;
            this.lblColor.Text = "Colors:";
            // 
            // cmbColor
            // 
            this.cmbColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColor.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cmbColor.FormattingEnabled = true;
            this.cmbColor.Items.AddRange(new object[] {
            "Red/Black",
            "Blue/Black",
            "Green/Black",
            "Gray/Green"});
            this.cmbColor.Location = new System.Drawing.Point(730, 14);
            this.cmbColor.Name = "cmbColor";
            this.cmbColor.Size = new System.Drawing.Size(160, 30);
            this.cmbColor.TabIndex = 7;
            // 
            // cbUseAntiAliasing
            // 
            this.cbUseAntiAliasing.AutoSize = true;
            this.cbUseAntiAliasing.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cbUseAntiAliasing.ForeColor = System.Drawing.Color.Black;
            this.cbUseAntiAliasing.Location = new System.Drawing.Point(910, 16);
            this.cbUseAntiAliasing.Name = "cbUseAntiAliasing";
            this.cbUseAntiAliasing.Size = new System.Drawing.Size(150, 26);
            this.cbUseAntiAliasing.TabIndex = 8;
            this.cbUseAntiAliasing.Text = "Anti-aliasing";
            this.cbUseAntiAliasing.UseVisualStyleBackColor = true;
            // 
            // lblTemplateType
            // 
            this.lblTemplateType.AutoSize = true;
            this.lblTemplateType.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblTemplateType.ForeColor = System.Drawing.Color.Black;
            this.lblTemplateType.Location = new System.Drawing.Point(20, 18);
            this.lblTemplateType.Name = "lblTemplateType";
            this.lblTemplateType.Size = new System.Drawing.Size(110, 22);
            this.lblTemplateType.TabIndex = 0;
            this.lblTemplateType.Text = "Template for:";
            // 
            // cmbTemplateType
            // 
            this.cmbTemplateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemplateType.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cmbTemplateType.FormattingEnabled = true;
            this.cmbTemplateType.Items.AddRange(new object[] {
            "All files",
            "Images",
            "PDF",
            "Video",
            "SR"});
            this.cmbTemplateType.Location = new System.Drawing.Point(150, 14);
            this.cmbTemplateType.Name = "cmbTemplateType";
            this.cmbTemplateType.Size = new System.Drawing.Size(160, 30);
            this.cmbTemplateType.TabIndex = 1;
            this.cmbTemplateType.SelectedIndexChanged += new System.EventHandler(this.cmbTemplateType_SelectedIndexChanged);
            // 
            // cbUseTemplate
            // 
            this.cbUseTemplate.AutoSize = true;
            this.cbUseTemplate.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cbUseTemplate.ForeColor = System.Drawing.Color.Black;
            this.cbUseTemplate.Location = new System.Drawing.Point(340, 16);
            this.cbUseTemplate.Name = "cbUseTemplate";
            this.cbUseTemplate.Size = new System.Drawing.Size(160, 26);
            this.cbUseTemplate.TabIndex = 2;
            this.cbUseTemplate.Text = "Use template";
            this.cbUseTemplate.UseVisualStyleBackColor = true;
            this.cbUseTemplate.CheckedChanged += new System.EventHandler(this.cbUseTemplate_CheckedChanged);
            // 
            // lblTemplateFile
            // 
            this.lblTemplateFile.AutoSize = true;
            this.lblTemplateFile.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblTemplateFile.ForeColor = System.Drawing.Color.Black;
            this.lblTemplateFile.Location = new System.Drawing.Point(20, 58);
            this.lblTemplateFile.Name = "lblTemplateFile";
            this.lblTemplateFile.Size = new System.Drawing.Size(110, 22);
            this.lblTemplateFile.TabIndex = 3;
            this.lblTemplateFile.Text = "Template file:";
            // 
            // txtTemplateFile
            // 
            this.txtTemplateFile.Font = new System.Drawing.Font("Arial", 11.25F);
            this.txtTemplateFile.Location = new System.Drawing.Point(150, 54);
            this.txtTemplateFile.Name = "txtTemplateFile";
            this.txtTemplateFile.ReadOnly = true;
            this.txtTemplateFile.Size = new System.Drawing.Size(640, 29);
            this.txtTemplateFile.TabIndex = 4;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBrowse.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btnBrowse.Location = new System.Drawing.Point(800, 53);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(100, 30);
            this.btnBrowse.TabIndex = 5;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnNewTemplate
            // 
            this.btnNewTemplate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNewTemplate.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btnNewTemplate.Location = new System.Drawing.Point(910, 53);
            this.btnNewTemplate.Name = "btnNewTemplate";
            this.btnNewTemplate.Size = new System.Drawing.Size(100, 30);
            this.btnNewTemplate.TabIndex = 6;
            this.btnNewTemplate.Text = "New...";
            this.btnNewTemplate.UseVisualStyleBackColor = true;
            this.btnNewTemplate.Click += new System.EventHandler(this.btnNewTemplate_Click);
            // 
            // dicObjectEdit
            // 
            this.dicObjectEdit.Location = new System.Drawing.Point(20, 94);
            this.dicObjectEdit.Name = "dicObjectEdit";
            this.dicObjectEdit.Size = new System.Drawing.Size(1110, 206);
            this.dicObjectEdit.TabIndex = 7;
            this.dicObjectEdit.Visible = false;
            // 
            // pnlConfigurationLevel
            // 
            this.pnlConfigurationLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.pnlConfigurationLevel.Controls.Add(this.chbUseUnicode);
            this.pnlConfigurationLevel.Controls.Add(this.chbCreateNewFolder);
            this.pnlConfigurationLevel.Controls.Add(this.cbFnameComment);
            this.pnlConfigurationLevel.Controls.Add(this.cbScannerUI);
            this.pnlConfigurationLevel.Controls.Add(this.btnCaptureHelp);
            this.pnlConfigurationLevel.Controls.Add(this.txtCaptureKey);
            this.pnlConfigurationLevel.Controls.Add(this.lblCaptureKey);
            this.pnlConfigurationLevel.Controls.Add(this.btnConsole);
            this.pnlConfigurationLevel.Controls.Add(this.ddlLogLevel);
            this.pnlConfigurationLevel.Controls.Add(this.lblLogLevel);
            this.pnlConfigurationLevel.Controls.Add(this.cbUserLevel);
            this.pnlConfigurationLevel.Location = new System.Drawing.Point(0, 2040);
            this.pnlConfigurationLevel.Name = "pnlConfigurationLevel";
            this.pnlConfigurationLevel.Size = new System.Drawing.Size(1150, 130);
            this.pnlConfigurationLevel.TabIndex = 18;
            // 
            // cbUserLevel
            // 
            this.cbUserLevel.AutoSize = true;
            this.cbUserLevel.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cbUserLevel.ForeColor = System.Drawing.Color.Black;
            this.cbUserLevel.Location = new System.Drawing.Point(20, 12);
            this.cbUserLevel.Name = "cbUserLevel";
            this.cbUserLevel.Size = new System.Drawing.Size(300, 26);
            this.cbUserLevel.TabIndex = 0;
            this.cbUserLevel.Text = "Settings for this user only";
            this.cbUserLevel.UseVisualStyleBackColor = true;
            this.cbUserLevel.CheckedChanged += new System.EventHandler(this.cbUserLevel_CheckedChanged);
            // 
            // lblLogLevel
            // 
            this.lblLogLevel.AutoSize = true;
            this.lblLogLevel.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblLogLevel.ForeColor = System.Drawing.Color.Black;
            this.lblLogLevel.Location = new System.Drawing.Point(360, 14);
            this.lblLogLevel.Name = "lblLogLevel";
            this.lblLogLevel.Size = new System.Drawing.Size(80, 22);
            this.lblLogLevel.TabIndex = 1;
            this.lblLogLevel.Text = "Log level:";
            // 
            // ddlLogLevel
            // 
            this.ddlLogLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlLogLevel.Font = new System.Drawing.Font("Arial", 11.25F);
            this.ddlLogLevel.FormattingEnabled = true;
            this.ddlLogLevel.Items.AddRange(new object[] {
            "None",
            "Fatal",
            "Error",
            "Warning",
            "Info",
            "Debug"});
            this.ddlLogLevel.Location = new System.Drawing.Point(450, 10);
            this.ddlLogLevel.Name = "ddlLogLevel";
            this.ddlLogLevel.Size = new System.Drawing.Size(140, 30);
            this.ddlLogLevel.TabIndex = 2;
            this.ddlLogLevel.SelectedIndexChanged += new System.EventHandler(this.ddlLogLevel_SelectedIndexChanged);
            // 
            // btnConsole
            // 
            this.btnConsole.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConsole.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btnConsole.Location = new System.Drawing.Point(620, 9);
            this.btnConsole.Name = "btnConsole";
            this.btnConsole.Size = new System.Drawing.Size(120, 30);
            this.btnConsole.TabIndex = 3;
            this.btnConsole.Text = "Console";
            this.btnConsole.UseVisualStyleBackColor = true;
            this.btnConsole.Click += new System.EventHandler(this.btnConsole_Click);
            // 
            // lblCaptureKey
            // 
            this.lblCaptureKey.AutoSize = true;
            this.lblCaptureKey.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblCaptureKey.ForeColor = System.Drawing.Color.Black;
            this.lblCaptureKey.Location = new System.Drawing.Point(20, 52);
            this.lblCaptureKey.Name = "lblCaptureKey";
            this.lblCaptureKey.Size = new System.Drawing.Size(110, 22);
            this.lblCaptureKey.TabIndex = 4;
            this.lblCaptureKey.Text = "Capture key:";
            // 
            // txtCaptureKey
            // 
            this.txtCaptureKey.Font = new System.Drawing.Font("Arial", 11.25F);
            this.txtCaptureKey.Location = new System.Drawing.Point(150, 48);
            this.txtCaptureKey.Name = "txtCaptureKey";
            this.txtCaptureKey.Size = new System.Drawing.Size(200, 29);
            this.txtCaptureKey.TabIndex = 5;
            this.txtCaptureKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCaptureKey_KeyDown);
            // 
            // btnCaptureHelp
            // 
            this.btnCaptureHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCaptureHelp.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btnCaptureHelp.Location = new System.Drawing.Point(360, 47);
            this.btnCaptureHelp.Name = "btnCaptureHelp";
            this.btnCaptureHelp.Size = new System.Drawing.Size(40, 30);
            this.btnCaptureHelp.TabIndex = 6;
            this.btnCaptureHelp.Text = "?";
            this.btnCaptureHelp.UseVisualStyleBackColor = true;
            this.btnCaptureHelp.Click += new System.EventHandler(this.btnCaptureHelp_Click);
            // 
            // cbScannerUI
            // 
            this.cbScannerUI.AutoSize = true;
            this.cbScannerUI.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cbScannerUI.ForeColor = System.Drawing.Color.Black;
            this.cbScannerUI.Location = new System.Drawing.Point(450, 50);
            this.cbScannerUI.Name = "cbScannerUI";
            this.cbScannerUI.Size = new System.Drawing.Size(300, 26);
            this.cbScannerUI.TabIndex = 7;
            this.cbScannerUI.Text = "Show the scanner's own dialog";
            this.cbScannerUI.UseVisualStyleBackColor = true;
            // 
            // cbFnameComment
            // 
            this.cbFnameComment.AutoSize = true;
            this.cbFnameComment.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cbFnameComment.ForeColor = System.Drawing.Color.Black;
            this.cbFnameComment.Location = new System.Drawing.Point(780, 50);
            this.cbFnameComment.Name = "cbFnameComment";
            this.cbFnameComment.Size = new System.Drawing.Size(300, 26);
            this.cbFnameComment.TabIndex = 8;
            this.cbFnameComment.Text = "Keep file names as comments";
            this.cbFnameComment.UseVisualStyleBackColor = true;
            // 
            // chbCreateNewFolder
            // 
            this.chbCreateNewFolder.AutoSize = true;
            this.chbCreateNewFolder.Font = new System.Drawing.Font("Arial", 11.25F);
            this.chbCreateNewFolder.ForeColor = System.Drawing.Color.Black;
            this.chbCreateNewFolder.Location = new System.Drawing.Point(20, 90);
            this.chbCreateNewFolder.Name = "chbCreateNewFolder";
            this.chbCreateNewFolder.Size = new System.Drawing.Size(300, 26);
            this.chbCreateNewFolder.TabIndex = 9;
            this.chbCreateNewFolder.Text = "New output folder for each run";
            this.chbCreateNewFolder.UseVisualStyleBackColor = true;
            // 
            // chbUseUnicode
            // 
            this.chbUseUnicode.AutoSize = true;
            this.chbUseUnicode.Font = new System.Drawing.Font("Arial", 11.25F);
            this.chbUseUnicode.ForeColor = System.Drawing.Color.Black;
            this.chbUseUnicode.Location = new System.Drawing.Point(450, 90);
            this.chbUseUnicode.Name = "chbUseUnicode";
            this.chbUseUnicode.Size = new System.Drawing.Size(300, 26);
            this.chbUseUnicode.TabIndex = 10;
            this.chbUseUnicode.Text = "Unicode (UTF-8) character set";
            this.chbUseUnicode.UseVisualStyleBackColor = true;
            this.chbUseUnicode.CheckedChanged += new System.EventHandler(this.chbUseUnicode_CheckedChanged);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "DICOM files | *.dcm|All files|*.*";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "dcm";
            this.saveFileDialog1.Filter = "DICOM files | *.dcm|All files|*.*";
            // 
            // GeneralSettings
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(84)))), ((int)(((byte)(134)))));
            this.ClientSize = new System.Drawing.Size(1280, 730);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlLine);
            this.Controls.Add(this.pnlDummyLine);
            this.Controls.Add(this.pnlDumbLine);
            this.Controls.Add(this.pnlDumbLine1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "GeneralSettings";
            this.Text = "GeneralSettings";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GeneralSettings_FormClosed);
            this.Shown += new System.EventHandler(this.GeneralSettings_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.GeneralSettings_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.GeneralSettings_DragEnter);
            this.Resize += new System.EventHandler(this.GeneralSettings_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pbCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActions)).EndInit();
            this.pnlDumbLine1.ResumeLayout(false);
            this.pnlDumbLine1.PerformLayout();
            this.pnlDumbLine.ResumeLayout(false);
            this.pnlDummyLine.ResumeLayout(false);
            this.pnlLine.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlListenerCaption.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlListener.ResumeLayout(false);
            this.pnlListener.PerformLayout();
            this.pnlLocalArchiveCaption.ResumeLayout(false);
            this.pnlLocalArchiveCaption.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.pnlLocalArchive.ResumeLayout(false);
            this.pnlLocalArchive.PerformLayout();
            this.pnlStorageServerCaption.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.pnlStorageServer.ResumeLayout(false);
            this.pnlStorageServer.PerformLayout();
            this.pnlWorklistServerCaption.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.pnlWorklistServer.ResumeLayout(false);
            this.pnlWorklistServer.PerformLayout();
            this.pnlEXAPConfigurationCaption.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.pnlEXAPConfiguration.ResumeLayout(false);
            this.pnlEXAPConfiguration.PerformLayout();
            this.pnlFormattedReportTemplateCaption.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.pnlFormattedReportTemplate.ResumeLayout(false);
            this.pnlCustomActionsCaption.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.pnlCustomActions.ResumeLayout(false);
            this.pnlECGSettingsCaption.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.pnlECGSettings.ResumeLayout(false);
            this.pnlECGSettings.PerformLayout();
            this.pnlTemplateCaption.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.pnlEditTemplate.ResumeLayout(false);
            this.pnlEditTemplate.PerformLayout();
            this.pnlSecurity.ResumeLayout(false);
            this.pnlSecurity.PerformLayout();
            this.pnlConfigurationLevel.ResumeLayout(false);
            this.pnlConfigurationLevel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlDumbLine1;
        private System.Windows.Forms.PictureBox pbCaption;
        private System.Windows.Forms.Label lblScreenTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlDumbLine;
        private System.Windows.Forms.Panel pnlDummyLine;
        private System.Windows.Forms.Panel pnlLine;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlListenerCaption;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblListener;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlListener;
        private System.Windows.Forms.Panel pnlLocalArchiveCaption;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lblLocalArchive;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlLocalArchive;
        private System.Windows.Forms.Panel pnlStorageServerCaption;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label lblStorageServer;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel pnlStorageServer;
        private System.Windows.Forms.Panel pnlWorklistServerCaption;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Label lblWorklistServer;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel pnlWorklistServer;
        private System.Windows.Forms.Panel pnlEXAPConfigurationCaption;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Label lblEXAPConfigurationCaption;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel pnlEXAPConfiguration;
        private System.Windows.Forms.Panel pnlFormattedReportTemplateCaption;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.Label lblFormattedReportTemplate;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel pnlFormattedReportTemplate;
        private System.Windows.Forms.Panel pnlCustomActionsCaption;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.Label lblCustomActions;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel pnlCustomActions;
        private System.Windows.Forms.Panel pnlECGSettingsCaption;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.Label lblECGSettings;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel pnlECGSettings;
        private System.Windows.Forms.Panel pnlTemplateCaption;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.Label lblTemplateCaption;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel pnlEditTemplate;
        private System.Windows.Forms.Label lblLocalAE;
        private System.Windows.Forms.TextBox LocalAEEdit;
        private System.Windows.Forms.Label lblLocalPort;
        private System.Windows.Forms.TextBox txtLocalPort;
        private System.Windows.Forms.Button btnStartStopListener;
        private System.Windows.Forms.Button btnListenerEcho;
        private System.Windows.Forms.Label lblListenerStorage;
        private System.Windows.Forms.TextBox txtListenerStoragePath;
        private System.Windows.Forms.Button btnBrowseListenerStoragePath;
        private System.Windows.Forms.CheckBox chbAutoListener;
        private System.Windows.Forms.CheckBox chbKeepAlive;
        private System.Windows.Forms.CheckBox cbDeleteListenerFiles;
        private System.Windows.Forms.CheckBox chbUseSecureNetwork;
        private System.Windows.Forms.Label lblCertStore;
        private System.Windows.Forms.ComboBox cmbCertStore;
        private System.Windows.Forms.Panel pnlSecurity;
        private System.Windows.Forms.Label lblServerCertificate;
        private System.Windows.Forms.TextBox txtServerCertificate;
        private System.Windows.Forms.Button selectCert;
        private System.Windows.Forms.Button btnClearCert;
        private System.Windows.Forms.Label lblVerificationMethod;
        private System.Windows.Forms.ComboBox cmbVerificationMethod;
        private System.Windows.Forms.CheckBox chbMutualAuth;
        private System.Windows.Forms.Label lblClientCertificates;
        private System.Windows.Forms.TextBox txtPathToClientCertificates;
        private System.Windows.Forms.Button btnBrowsePathToClientCertificates;
        private System.Windows.Forms.Button btnClearPathToClientCertificates;
        private System.Windows.Forms.CheckBox cbUseLocalArchive;
        private System.Windows.Forms.Label lblLocalArchiveFolder;
        private System.Windows.Forms.TextBox txtLocalArchiveFolder;
        private System.Windows.Forms.Button btnBrowseLocalArchiveFolder;
        private System.Windows.Forms.Label lblDeleteAfter;
        private System.Windows.Forms.ComboBox cmbDeleteAfter;
        private System.Windows.Forms.Label lblDeleteIf;
        private System.Windows.Forms.ComboBox cmbDeleteIf;
        private System.Windows.Forms.CheckBox cbCommit;
        private System.Windows.Forms.Button btnImpostFiles;
        private System.Windows.Forms.Button btnRebuildFromFiles;
        private DICOMIZER.RemoteComboControl RemoteListControl;
        private System.Windows.Forms.Label lblStorageTimeout;
        private System.Windows.Forms.TextBox txtStorageTimeout;
        private System.Windows.Forms.CheckBox cbShowStorageServersSelection;
        private DICOMIZER.WorklistComboControl WorklistComboControl;
        private System.Windows.Forms.Label lblMWLocalAE;
        private System.Windows.Forms.TextBox txtMWLocalAE;
        private System.Windows.Forms.Label lblWorklistTimeout;
        private System.Windows.Forms.TextBox txtWorklistTimeout;
        private System.Windows.Forms.CheckBox chbTwoStepVerification;
        private System.Windows.Forms.CheckBox cbShowMWLServersSelection;
        private System.Windows.Forms.CheckBox chbForToday;
        private System.Windows.Forms.CheckBox chbForThisAE;
        private System.Windows.Forms.Label lblModality;
        private System.Windows.Forms.ComboBox comboBoxModality;
        private System.Windows.Forms.CheckBox cbUseEXAP;
        private System.Windows.Forms.Button btnDefaultEXAP;
        private System.Windows.Forms.Label lblEXAPApplication;
        private System.Windows.Forms.TextBox txtEXAPApplication;
        private System.Windows.Forms.Button btnBrowseEAXPApplication;
        private System.Windows.Forms.Label lblSharedFolder;
        private System.Windows.Forms.TextBox txtSharedFolder;
        private System.Windows.Forms.Button btnBrowseSharedFolder;
        private System.Windows.Forms.DataGridView dgvReports;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmReportName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmReportPath;
        private System.Windows.Forms.Button btnAddReport;
        private System.Windows.Forms.Button btnEditReport;
        private System.Windows.Forms.Button btnDeleteReport;
        private System.Windows.Forms.DataGridView dgvActions;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmActionTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmActionCommand;
        private System.Windows.Forms.Button btnAddAction;
        private System.Windows.Forms.Button btnEditAction;
        private System.Windows.Forms.Button btnDeleteAction;
        private System.Windows.Forms.Label lblLeadFormat;
        private System.Windows.Forms.ComboBox cmbLeadFormat;
        private System.Windows.Forms.Label lblGain;
        private System.Windows.Forms.ComboBox cmbGain;
        private System.Windows.Forms.Label lblGridType;
        private System.Windows.Forms.ComboBox cmbGridType;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.ComboBox cmbColor;
        private System.Windows.Forms.CheckBox cbUseAntiAliasing;
        private System.Windows.Forms.Label lblTemplateType;
        private System.Windows.Forms.ComboBox cmbTemplateType;
        private System.Windows.Forms.CheckBox cbUseTemplate;
        private System.Windows.Forms.Label lblTemplateFile;
        private System.Windows.Forms.TextBox txtTemplateFile;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnNewTemplate;
        private DICOMIZER.DICOMObjectEditControl dicObjectEdit;
        private System.Windows.Forms.Panel pnlConfigurationLevel;
        private System.Windows.Forms.CheckBox cbUserLevel;
        private System.Windows.Forms.Label lblLogLevel;
        private System.Windows.Forms.ComboBox ddlLogLevel;
        private System.Windows.Forms.Button btnConsole;
        private System.Windows.Forms.Label lblCaptureKey;
        private System.Windows.Forms.TextBox txtCaptureKey;
        private System.Windows.Forms.Button btnCaptureHelp;
        private System.Windows.Forms.CheckBox cbScannerUI;
        private System.Windows.Forms.CheckBox cbFnameComment;
        private System.Windows.Forms.CheckBox chbCreateNewFolder;
        private System.Windows.Forms.CheckBox chbUseUnicode;
        private System.Windows.Forms.ToolTip tt;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
