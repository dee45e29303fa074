namespace DICOMIZER
{
    partial class ImagesForm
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImagesForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ofd = new System.Windows.Forms.OpenFileDialog();
            this.dgvImages = new System.Windows.Forms.DataGridView();
            this.clmDelete = new System.Windows.Forms.DataGridViewImageColumn();
            this.clmPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmEditComments = new System.Windows.Forms.DataGridViewImageColumn();
            this.clmComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tt = new System.Windows.Forms.ToolTip(this.components);
            this.txtReport = new System.Windows.Forms.TextBox();
            this.cbReports = new System.Windows.Forms.ComboBox();
            this.pbViewMode = new System.Windows.Forms.PictureBox();
            this.btnTakeImage = new System.Windows.Forms.PictureBox();
            this.pbDisplayImage = new System.Windows.Forms.PictureBox();
            this.btnCaptureVideo = new System.Windows.Forms.PictureBox();
            this.btnSelectFiles = new System.Windows.Forms.PictureBox();
            this.btnFormattedReport = new System.Windows.Forms.PictureBox();
            this.btnEditComment = new System.Windows.Forms.PictureBox();
            this.pbEXAP = new System.Windows.Forms.PictureBox();
            this.pb_EXAPCapture = new System.Windows.Forms.PictureBox();
            this.pbHidePreview = new System.Windows.Forms.PictureBox();
            this.pbScanner = new System.Windows.Forms.PictureBox();
            this.menuImages = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteCurrentImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteAllImagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlFiles = new System.Windows.Forms.Panel();
            this.scMain = new System.Windows.Forms.SplitContainer();
            this.pnlAdvanced = new System.Windows.Forms.Panel();
            this.chbNotCamera = new System.Windows.Forms.CheckBox();
            this.scCameraReport = new System.Windows.Forms.SplitContainer();
            this.pnlAdvOptions = new System.Windows.Forms.Panel();
            this.cbxSource = new System.Windows.Forms.ComboBox();
            this.pnlVideo = new System.Windows.Forms.Panel();
            this.pbVideo = new System.Windows.Forms.PictureBox();
            this.pnlImageInfo = new System.Windows.Forms.Panel();
            this.lblImageInfo = new System.Windows.Forms.Label();
            this.pnlFormattedReport = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDummy = new System.Windows.Forms.TextBox();
            this.lblAdvancedCaption = new System.Windows.Forms.Label();
            this.pnlFilesThumbnail = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlFileButtons = new System.Windows.Forms.Panel();
            this.pnlProcData = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtReferringPhysicianName = new System.Windows.Forms.TextBox();
            this.txtScheduledProcedureStepDescription = new System.Windows.Forms.TextBox();
            this.txtProcedureStartTime = new System.Windows.Forms.TextBox();
            this.txtProcedureStartDate = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtStationName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtModality = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAccessionNumber = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtRequestedProcedureDescription = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtPatientBirthdate = new System.Windows.Forms.TextBox();
            this.txtPatientSex = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.lblPatientData = new System.Windows.Forms.Label();
            this.tmrDisplayImage = new System.Windows.Forms.Timer(this.components);
            this.tmrVideoRecord = new System.Windows.Forms.Timer(this.components);
            this.pnlLine = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblScreenTitle = new System.Windows.Forms.Label();
            this.pbCaption = new System.Windows.Forms.PictureBox();
            this.pnlDumbLine = new System.Windows.Forms.Panel();
            this.pnlDumbLine1 = new System.Windows.Forms.Panel();
            this.fswEXAP = new System.IO.FileSystemWatcher();
            ((System.ComponentModel.ISupportInitialize)(this.dgvImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbViewMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTakeImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDisplayImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCaptureVideo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormattedReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditComment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbEXAP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_EXAPCapture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHidePreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbScanner)).BeginInit();
            this.menuImages.SuspendLayout();
            this.pnlFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).BeginInit();
            this.scMain.Panel1.SuspendLayout();
            this.scMain.Panel2.SuspendLayout();
            this.scMain.SuspendLayout();
            this.pnlAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scCameraReport)).BeginInit();
            this.scCameraReport.Panel1.SuspendLayout();
            this.scCameraReport.Panel2.SuspendLayout();
            this.scCameraReport.SuspendLayout();
            this.pnlAdvOptions.SuspendLayout();
            this.pnlVideo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbVideo)).BeginInit();
            this.pnlImageInfo.SuspendLayout();
            this.pnlFormattedReport.SuspendLayout();
            this.pnlFileButtons.SuspendLayout();
            this.pnlProcData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCaption)).BeginInit();
            this.pnlDumbLine1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fswEXAP)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvImages
            // 
            this.dgvImages.AllowDrop = true;
            this.dgvImages.AllowUserToAddRows = false;
            this.dgvImages.AllowUserToDeleteRows = false;
            this.dgvImages.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(177, 192, 204);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvImages.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvImages.BackgroundColor = System.Drawing.Color.FromArgb(177, 192, 204);
            this.dgvImages.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvImages.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvImages.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(177, 192, 204);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvImages.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvImages.ColumnHeadersHeight = 30;
            this.dgvImages.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvImages.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmDelete,
            this.clmPath,
            this.clmType,
            this.clmEditComments,
            this.clmComment});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(177, 192, 204);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvImages.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvImages.EnableHeadersVisualStyles = false;
            this.dgvImages.Location = new System.Drawing.Point(0, 0);
            this.dgvImages.Margin = new System.Windows.Forms.Padding(20, 4, 20, 4);
            this.dgvImages.MultiSelect = false;
            this.dgvImages.Name = "dgvImages";
            this.dgvImages.RowHeadersVisible = false;
            this.dgvImages.RowHeadersWidth = 51;
            this.dgvImages.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvImages.Size = new System.Drawing.Size(1164, 125);
            this.dgvImages.TabIndex = 18;
            this.dgvImages.Visible = false;
            this.dgvImages.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvImages_CellClick);
            this.dgvImages.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvImages_CellContentClick);
            this.dgvImages.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvImages_CellMouseLeave);
            this.dgvImages.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvImages_CellMouseMove);
            this.dgvImages.DragDrop += new System.Windows.Forms.DragEventHandler(this.dgvImages_DragDrop);
            this.dgvImages.DragEnter += new System.Windows.Forms.DragEventHandler(this.dgvImages_DragEnter);
            // 
            // clmDelete
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = null;
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.clmDelete.DefaultCellStyle = dataGridViewCellStyle4;
            this.clmDelete.FillWeight = 50.76142F;
            this.clmDelete.HeaderText = "";
            this.clmDelete.Image = ((System.Drawing.Image)(resources.GetObject("clmDelete.Image")));
            this.clmDelete.MinimumWidth = 6;
            this.clmDelete.Name = "clmDelete";
            this.clmDelete.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.clmDelete.ToolTipText = "Delete file from the list";
            this.clmDelete.Width = 20;
            // 
            // clmPath
            // 
            this.clmPath.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clmPath.DataPropertyName = "Path";
            this.clmPath.FillWeight = 112.3096F;
            this.clmPath.HeaderText = "Path";
            this.clmPath.MinimumWidth = 6;
            this.clmPath.Name = "clmPath";
            this.clmPath.ReadOnly = true;
            // 
            // clmType
            // 
            this.clmType.DataPropertyName = "Extension";
            this.clmType.FillWeight = 112.3096F;
            this.clmType.HeaderText = "File type";
            this.clmType.MinimumWidth = 6;
            this.clmType.Name = "clmType";
            this.clmType.ReadOnly = true;
            this.clmType.Width = 80;
            // 
            // clmEditComments
            // 
            this.clmEditComments.HeaderText = "";
            this.clmEditComments.Image = ((System.Drawing.Image)(resources.GetObject("clmEditComments.Image")));
            this.clmEditComments.MinimumWidth = 6;
            this.clmEditComments.Name = "clmEditComments";
            this.clmEditComments.ReadOnly = true;
            this.clmEditComments.Width = 20;
            // 
            // clmComment
            // 
            this.clmComment.DataPropertyName = "Comment";
            dataGridViewCellStyle5.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.clmComment.DefaultCellStyle = dataGridViewCellStyle5;
            this.clmComment.HeaderText = "Image Comment";
            this.clmComment.MinimumWidth = 6;
            this.clmComment.Name = "clmComment";
            this.clmComment.ReadOnly = true;
            this.clmComment.Width = 300;
            // 
            // tt
            // 
            this.tt.AutoPopDelay = 20000;
            this.tt.InitialDelay = 500;
            this.tt.ReshowDelay = 100;
            // 
            // txtReport
            // 
            this.txtReport.BackColor = System.Drawing.Color.FromArgb(213, 228, 238);
            this.txtReport.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtReport.Font = new System.Drawing.Font("Arial", 15.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtReport.ForeColor = System.Drawing.Color.FromArgb(110, 127, 144);
            this.txtReport.Location = new System.Drawing.Point(0, 10);
            this.txtReport.Margin = new System.Windows.Forms.Padding(4);
            this.txtReport.Multiline = true;
            this.txtReport.Name = "txtReport";
            this.txtReport.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtReport.Size = new System.Drawing.Size(336, 398);
            this.txtReport.TabIndex = 1;
            this.txtReport.Text = "\r\nWRITE HERE TO ADD TEXT REPORT TO THE CASE";
            this.txtReport.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tt.SetToolTip(this.txtReport, "Write here to add text report to the case (if empty - report will not be created" +
        ")");
            this.txtReport.Enter += new System.EventHandler(this.txtReport_Enter);
            // 
            // cbReports
            // 
            this.cbReports.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbReports.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbReports.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbReports.ForeColor = System.Drawing.Color.Black;
            this.cbReports.FormattingEnabled = true;
            this.cbReports.Location = new System.Drawing.Point(172, 11);
            this.cbReports.Margin = new System.Windows.Forms.Padding(4);
            this.cbReports.Name = "cbReports";
            this.cbReports.Size = new System.Drawing.Size(108, 26);
            this.cbReports.TabIndex = 23;
            this.tt.SetToolTip(this.cbReports, "Select one of the pre-defined report templates");
            this.cbReports.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cbReports_Format);
            // 
            // pbViewMode
            // 
            this.pbViewMode.BackColor = System.Drawing.Color.Transparent;
            this.pbViewMode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbViewMode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbViewMode.Location = new System.Drawing.Point(11, 4);
            this.pbViewMode.Margin = new System.Windows.Forms.Padding(4);
            this.pbViewMode.Name = "pbViewMode";
            this.pbViewMode.Size = new System.Drawing.Size(48, 44);
            this.pbViewMode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbViewMode.TabIndex = 21;
            this.pbViewMode.TabStop = false;
            this.tt.SetToolTip(this.pbViewMode, "Show files as list");
            this.pbViewMode.Click += new System.EventHandler(this.pbViewMode_Click);
            // 
            // btnTakeImage
            // 
            this.btnTakeImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTakeImage.BackColor = System.Drawing.Color.White;
            this.btnTakeImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnTakeImage.BackgroundImage")));
            this.btnTakeImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnTakeImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTakeImage.ErrorImage = null;
            this.btnTakeImage.ImageLocation = "";
            this.btnTakeImage.InitialImage = null;
            this.btnTakeImage.Location = new System.Drawing.Point(834, 2);
            this.btnTakeImage.Margin = new System.Windows.Forms.Padding(4);
            this.btnTakeImage.Name = "btnTakeImage";
            this.btnTakeImage.Size = new System.Drawing.Size(48, 44);
            this.btnTakeImage.TabIndex = 92;
            this.btnTakeImage.TabStop = false;
            this.tt.SetToolTip(this.btnTakeImage, "Click to take picture");
            this.btnTakeImage.Click += new System.EventHandler(this.btnTakeImage_Click);
            // 
            // pbDisplayImage
            // 
            this.pbDisplayImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbDisplayImage.Location = new System.Drawing.Point(875, 345);
            this.pbDisplayImage.Margin = new System.Windows.Forms.Padding(4);
            this.pbDisplayImage.Name = "pbDisplayImage";
            this.pbDisplayImage.Size = new System.Drawing.Size(189, 66);
            this.pbDisplayImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbDisplayImage.TabIndex = 90;
            this.pbDisplayImage.TabStop = false;
            this.tt.SetToolTip(this.pbDisplayImage, "Click on image or press Escape to close it and return to video");
            this.pbDisplayImage.Visible = false;
            this.pbDisplayImage.Click += new System.EventHandler(this.pbDisplayImage_Click);
            // 
            // btnCaptureVideo
            // 
            this.btnCaptureVideo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCaptureVideo.BackColor = System.Drawing.Color.White;
            this.btnCaptureVideo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnCaptureVideo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCaptureVideo.Enabled = false;
            this.btnCaptureVideo.ErrorImage = null;
            this.btnCaptureVideo.ImageLocation = "";
            this.btnCaptureVideo.InitialImage = null;
            this.btnCaptureVideo.Location = new System.Drawing.Point(780, 2);
            this.btnCaptureVideo.Margin = new System.Windows.Forms.Padding(4);
            this.btnCaptureVideo.Name = "btnCaptureVideo";
            this.btnCaptureVideo.Size = new System.Drawing.Size(48, 44);
            this.btnCaptureVideo.TabIndex = 93;
            this.btnCaptureVideo.TabStop = false;
            this.tt.SetToolTip(this.btnCaptureVideo, "Click to start video recording");
            this.btnCaptureVideo.Click += new System.EventHandler(this.btnCaptureVideo_Click);
            // 
            // btnSelectFiles
            // 
            this.btnSelectFiles.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectFiles.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSelectFiles.BackgroundImage")));
            this.btnSelectFiles.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSelectFiles.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelectFiles.ErrorImage = null;
            this.btnSelectFiles.ImageLocation = "";
            this.btnSelectFiles.InitialImage = null;
            this.btnSelectFiles.Location = new System.Drawing.Point(11, 50);
            this.btnSelectFiles.Margin = new System.Windows.Forms.Padding(4);
            this.btnSelectFiles.Name = "btnSelectFiles";
            this.btnSelectFiles.Size = new System.Drawing.Size(48, 44);
            this.btnSelectFiles.TabIndex = 93;
            this.btnSelectFiles.TabStop = false;
            this.tt.SetToolTip(this.btnSelectFiles, "Open folder browse dialog and select one or more files to convert");
            this.btnSelectFiles.Click += new System.EventHandler(this.btnSelectFiles_Click);
            // 
            // btnFormattedReport
            // 
            this.btnFormattedReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFormattedReport.BackColor = System.Drawing.Color.White;
            this.btnFormattedReport.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFormattedReport.BackgroundImage")));
            this.btnFormattedReport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnFormattedReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFormattedReport.ErrorImage = null;
            this.btnFormattedReport.ImageLocation = "";
            this.btnFormattedReport.InitialImage = null;
            this.btnFormattedReport.Location = new System.Drawing.Point(284, 2);
            this.btnFormattedReport.Margin = new System.Windows.Forms.Padding(4);
            this.btnFormattedReport.Name = "btnFormattedReport";
            this.btnFormattedReport.Size = new System.Drawing.Size(48, 44);
            this.btnFormattedReport.TabIndex = 93;
            this.btnFormattedReport.TabStop = false;
            this.tt.SetToolTip(this.btnFormattedReport, "Open formatted report template for editing");
            this.btnFormattedReport.Click += new System.EventHandler(this.btnFormattedReport_Click);
            // 
            // btnEditComment
            // 
            this.btnEditComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEditComment.BackColor = System.Drawing.Color.White;
            this.btnEditComment.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEditComment.BackgroundImage")));
            this.btnEditComment.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnEditComment.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditComment.ErrorImage = null;
            this.btnEditComment.ImageLocation = "";
            this.btnEditComment.InitialImage = null;
            this.btnEditComment.Location = new System.Drawing.Point(3, 2);
            this.btnEditComment.Margin = new System.Windows.Forms.Padding(4);
            this.btnEditComment.Name = "btnEditComment";
            this.btnEditComment.Size = new System.Drawing.Size(48, 44);
            this.btnEditComment.TabIndex = 95;
            this.btnEditComment.TabStop = false;
            this.tt.SetToolTip(this.btnEditComment, "Click to take picture");
            this.btnEditComment.Visible = false;
            this.btnEditComment.Click += new System.EventHandler(this.btnEditComment_Click);
            // 
            // pbEXAP
            // 
            this.pbEXAP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pbEXAP.BackColor = System.Drawing.Color.White;
            this.pbEXAP.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbEXAP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbEXAP.ErrorImage = null;
            this.pbEXAP.Image = ((System.Drawing.Image)(resources.GetObject("pbEXAP.Image")));
            this.pbEXAP.ImageLocation = "";
            this.pbEXAP.InitialImage = null;
            this.pbEXAP.Location = new System.Drawing.Point(668, 3);
            this.pbEXAP.Margin = new System.Windows.Forms.Padding(4);
            this.pbEXAP.Name = "pbEXAP";
            this.pbEXAP.Size = new System.Drawing.Size(48, 44);
            this.pbEXAP.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbEXAP.TabIndex = 96;
            this.pbEXAP.TabStop = false;
            this.tt.SetToolTip(this.pbEXAP, "Launch EXAP");
            this.pbEXAP.Click += new System.EventHandler(this.pbEXAP_Click);
            // 
            // pb_EXAPCapture
            // 
            this.pb_EXAPCapture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pb_EXAPCapture.BackColor = System.Drawing.Color.White;
            this.pb_EXAPCapture.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pb_EXAPCapture.BackgroundImage")));
            this.pb_EXAPCapture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pb_EXAPCapture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pb_EXAPCapture.ErrorImage = null;
            this.pb_EXAPCapture.ImageLocation = "";
            this.pb_EXAPCapture.InitialImage = null;
            this.pb_EXAPCapture.Location = new System.Drawing.Point(780, 2);
            this.pb_EXAPCapture.Margin = new System.Windows.Forms.Padding(4);
            this.pb_EXAPCapture.Name = "pb_EXAPCapture";
            this.pb_EXAPCapture.Size = new System.Drawing.Size(48, 44);
            this.pb_EXAPCapture.TabIndex = 97;
            this.pb_EXAPCapture.TabStop = false;
            this.tt.SetToolTip(this.pb_EXAPCapture, "Click to launch video recorder app");
            this.pb_EXAPCapture.Click += new System.EventHandler(this.pb_EXAPCapture_Click);
            // 
            // pbHidePreview
            // 
            this.pbHidePreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pbHidePreview.BackColor = System.Drawing.Color.White;
            this.pbHidePreview.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbHidePreview.BackgroundImage")));
            this.pbHidePreview.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbHidePreview.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbHidePreview.ErrorImage = null;
            this.pbHidePreview.ImageLocation = "";
            this.pbHidePreview.InitialImage = null;
            this.pbHidePreview.Location = new System.Drawing.Point(834, 4);
            this.pbHidePreview.Margin = new System.Windows.Forms.Padding(4);
            this.pbHidePreview.Name = "pbHidePreview";
            this.pbHidePreview.Size = new System.Drawing.Size(48, 44);
            this.pbHidePreview.TabIndex = 98;
            this.pbHidePreview.TabStop = false;
            this.tt.SetToolTip(this.pbHidePreview, "Quit preview");
            this.pbHidePreview.Click += new System.EventHandler(this.pbHidePreview_Click);
            // 
            // pbScanner
            // 
            this.pbScanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pbScanner.BackColor = System.Drawing.Color.White;
            this.pbScanner.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbScanner.BackgroundImage")));
            this.pbScanner.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbScanner.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbScanner.ErrorImage = null;
            this.pbScanner.ImageLocation = "";
            this.pbScanner.InitialImage = null;
            this.pbScanner.Location = new System.Drawing.Point(724, 3);
            this.pbScanner.Margin = new System.Windows.Forms.Padding(4);
            this.pbScanner.Name = "pbScanner";
            this.pbScanner.Size = new System.Drawing.Size(48, 44);
            this.pbScanner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbScanner.TabIndex = 99;
            this.pbScanner.TabStop = false;
            this.tt.SetToolTip(this.pbScanner, "Launch EXAP");
            this.pbScanner.Click += new System.EventHandler(this.pbScanner_Click);
            // 
            // menuImages
            // 
            this.menuImages.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuImages.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteCurrentImageToolStripMenuItem,
            this.deleteAllImagesToolStripMenuItem});
            this.menuImages.Name = "menuImages";
            this.menuImages.Size = new System.Drawing.Size(219, 52);
            // 
            // deleteCurrentImageToolStripMenuItem
            // 
            this.deleteCurrentImageToolStripMenuItem.Name = "deleteCurrentImageToolStripMenuItem";
            this.deleteCurrentImageToolStripMenuItem.Size = new System.Drawing.Size(218, 24);
            this.deleteCurrentImageToolStripMenuItem.Text = "Delete current image";
            this.deleteCurrentImageToolStripMenuItem.Click += new System.EventHandler(this.deleteCurrentImageToolStripMenuItem_Click);
            // 
            // deleteAllImagesToolStripMenuItem
            // 
            this.deleteAllImagesToolStripMenuItem.Name = "deleteAllImagesToolStripMenuItem";
            this.deleteAllImagesToolStripMenuItem.Size = new System.Drawing.Size(218, 24);
            this.deleteAllImagesToolStripMenuItem.Text = "Delete all images";
            this.deleteAllImagesToolStripMenuItem.Click += new System.EventHandler(this.deleteAllImagesToolStripMenuItem_Click);
            // 
            // pnlFiles
            // 
            this.pnlFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFiles.BackColor = System.Drawing.Color.FromArgb(177, 192, 204);
            this.pnlFiles.Controls.Add(this.scMain);
            this.pnlFiles.Controls.Add(this.pnlProcData);
            this.pnlFiles.Location = new System.Drawing.Point(53, 151);
            this.pnlFiles.Margin = new System.Windows.Forms.Padding(4);
            this.pnlFiles.Name = "pnlFiles";
            this.pnlFiles.Size = new System.Drawing.Size(1227, 687);
            this.pnlFiles.TabIndex = 94;
            this.pnlFiles.Visible = false;
            // 
            // scMain
            // 
            this.scMain.BackColor = System.Drawing.Color.FromArgb(119, 132, 146);
            this.scMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scMain.Location = new System.Drawing.Point(0, 49);
            this.scMain.Margin = new System.Windows.Forms.Padding(4);
            this.scMain.Name = "scMain";
            this.scMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scMain.Panel1
            // 
            this.scMain.Panel1.BackColor = System.Drawing.Color.FromArgb(177, 192, 204);
            this.scMain.Panel1.Controls.Add(this.pnlAdvanced);
            this.scMain.Panel1MinSize = 40;
            // 
            // scMain.Panel2
            // 
            this.scMain.Panel2.BackColor = System.Drawing.Color.White;
            this.scMain.Panel2.Controls.Add(this.pnlFilesThumbnail);
            this.scMain.Panel2.Controls.Add(this.dgvImages);
            this.scMain.Panel2.Controls.Add(this.pnlFileButtons);
            this.scMain.Panel2MinSize = 50;
            this.scMain.Size = new System.Drawing.Size(1227, 638);
            this.scMain.SplitterDistance = 506;
            this.scMain.SplitterWidth = 7;
            this.scMain.TabIndex = 20;
            this.scMain.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.scMain_SplitterMoved);
            // 
            // pnlAdvanced
            // 
            this.pnlAdvanced.BackColor = System.Drawing.Color.White;
            this.pnlAdvanced.Controls.Add(this.chbNotCamera);
            this.pnlAdvanced.Controls.Add(this.scCameraReport);
            this.pnlAdvanced.Controls.Add(this.lblAdvancedCaption);
            this.pnlAdvanced.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAdvanced.Location = new System.Drawing.Point(0, 0);
            this.pnlAdvanced.Margin = new System.Windows.Forms.Padding(4);
            this.pnlAdvanced.Name = "pnlAdvanced";
            this.pnlAdvanced.Size = new System.Drawing.Size(1227, 506);
            this.pnlAdvanced.TabIndex = 94;
            // 
            // chbNotCamera
            // 
            this.chbNotCamera.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chbNotCamera.AutoSize = true;
            this.chbNotCamera.BackColor = System.Drawing.Color.White;
            this.chbNotCamera.Font = new System.Drawing.Font("Arial", 11.25F);
            this.chbNotCamera.ForeColor = System.Drawing.Color.Black;
            this.chbNotCamera.Location = new System.Drawing.Point(579, 13);
            this.chbNotCamera.Margin = new System.Windows.Forms.Padding(4);
            this.chbNotCamera.Name = "chbNotCamera";
            this.chbNotCamera.Size = new System.Drawing.Size(324, 26);
            this.chbNotCamera.TabIndex = 95;
            this.chbNotCamera.Text = "Don\'t use internal Camera/Scanner";
            this.chbNotCamera.UseVisualStyleBackColor = false;
            this.chbNotCamera.CheckedChanged += new System.EventHandler(this.chbNotCamera_CheckedChanged);
            // 
            // scCameraReport
            // 
            this.scCameraReport.BackColor = System.Drawing.Color.FromArgb(177, 192, 204);
            this.scCameraReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scCameraReport.Location = new System.Drawing.Point(0, 49);
            this.scCameraReport.Margin = new System.Windows.Forms.Padding(4);
            this.scCameraReport.Name = "scCameraReport";
            // 
            // scCameraReport.Panel1
            // 
            this.scCameraReport.Panel1.BackColor = System.Drawing.Color.FromArgb(177, 192, 204);
            this.scCameraReport.Panel1.Controls.Add(this.pnlAdvOptions);
            this.scCameraReport.Panel1.Controls.Add(this.pnlImageInfo);
            this.scCameraReport.Panel1.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            // 
            // scCameraReport.Panel2
            // 
            this.scCameraReport.Panel2.BackColor = System.Drawing.Color.FromArgb(189, 203, 220);
            this.scCameraReport.Panel2.Controls.Add(this.txtReport);
            this.scCameraReport.Panel2.Controls.Add(this.pnlFormattedReport);
            this.scCameraReport.Panel2.Controls.Add(this.txtDummy);
            this.scCameraReport.Panel2.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.scCameraReport.Size = new System.Drawing.Size(1227, 457);
            this.scCameraReport.SplitterDistance = 886;
            this.scCameraReport.SplitterWidth = 5;
            this.scCameraReport.TabIndex = 94;
            this.scCameraReport.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.scCameraReport_SplitterMoved);
            // 
            // pnlAdvOptions
            // 
            this.pnlAdvOptions.BackColor = System.Drawing.Color.Black;
            this.pnlAdvOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlAdvOptions.Controls.Add(this.cbxSource);
            this.pnlAdvOptions.Controls.Add(this.pnlVideo);
            this.pnlAdvOptions.Controls.Add(this.pbDisplayImage);
            this.pnlAdvOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAdvOptions.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.pnlAdvOptions.Location = new System.Drawing.Point(0, 10);
            this.pnlAdvOptions.Margin = new System.Windows.Forms.Padding(4);
            this.pnlAdvOptions.Name = "pnlAdvOptions";
            this.pnlAdvOptions.Size = new System.Drawing.Size(886, 398);
            this.pnlAdvOptions.TabIndex = 91;
            // 
            // cbxSource
            // 
            this.cbxSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSource.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbxSource.FormattingEnabled = true;
            this.cbxSource.Location = new System.Drawing.Point(7, 6);
            this.cbxSource.Margin = new System.Windows.Forms.Padding(4);
            this.cbxSource.Name = "cbxSource";
            this.cbxSource.Size = new System.Drawing.Size(287, 26);
            this.cbxSource.TabIndex = 85;
            this.cbxSource.Visible = false;
            this.cbxSource.SelectedIndexChanged += new System.EventHandler(this.cbxSource_SelectedIndexChanged);
            // 
            // pnlVideo
            // 
            this.pnlVideo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlVideo.Controls.Add(this.pbVideo);
            this.pnlVideo.Location = new System.Drawing.Point(0, 0);
            this.pnlVideo.Margin = new System.Windows.Forms.Padding(4);
            this.pnlVideo.Name = "pnlVideo";
            this.pnlVideo.Size = new System.Drawing.Size(636, 473);
            this.pnlVideo.TabIndex = 92;
            // 
            // pbVideo
            // 
            this.pbVideo.Location = new System.Drawing.Point(0, 0);
            this.pbVideo.Margin = new System.Windows.Forms.Padding(4);
            this.pbVideo.Name = "pbVideo";
            this.pbVideo.Size = new System.Drawing.Size(452, 338);
            this.pbVideo.TabIndex = 87;
            this.pbVideo.TabStop = false;
            // 
            // pnlImageInfo
            // 
            this.pnlImageInfo.BackColor = System.Drawing.Color.White;
            this.pnlImageInfo.Controls.Add(this.pbScanner);
            this.pnlImageInfo.Controls.Add(this.btnTakeImage);
            this.pnlImageInfo.Controls.Add(this.pbHidePreview);
            this.pnlImageInfo.Controls.Add(this.pb_EXAPCapture);
            this.pnlImageInfo.Controls.Add(this.pbEXAP);
            this.pnlImageInfo.Controls.Add(this.btnEditComment);
            this.pnlImageInfo.Controls.Add(this.btnCaptureVideo);
            this.pnlImageInfo.Controls.Add(this.lblImageInfo);
            this.pnlImageInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlImageInfo.Location = new System.Drawing.Point(0, 408);
            this.pnlImageInfo.Margin = new System.Windows.Forms.Padding(4);
            this.pnlImageInfo.Name = "pnlImageInfo";
            this.pnlImageInfo.Size = new System.Drawing.Size(886, 49);
            this.pnlImageInfo.TabIndex = 92;
            // 
            // lblImageInfo
            // 
            this.lblImageInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblImageInfo.BackColor = System.Drawing.Color.White;
            this.lblImageInfo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblImageInfo.ForeColor = System.Drawing.Color.Black;
            this.lblImageInfo.Location = new System.Drawing.Point(53, 6);
            this.lblImageInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblImageInfo.Name = "lblImageInfo";
            this.lblImageInfo.Size = new System.Drawing.Size(607, 38);
            this.lblImageInfo.TabIndex = 94;
            this.lblImageInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlFormattedReport
            // 
            this.pnlFormattedReport.BackColor = System.Drawing.Color.White;
            this.pnlFormattedReport.Controls.Add(this.cbReports);
            this.pnlFormattedReport.Controls.Add(this.label2);
            this.pnlFormattedReport.Controls.Add(this.btnFormattedReport);
            this.pnlFormattedReport.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFormattedReport.Location = new System.Drawing.Point(0, 408);
            this.pnlFormattedReport.Margin = new System.Windows.Forms.Padding(4);
            this.pnlFormattedReport.MinimumSize = new System.Drawing.Size(336, 49);
            this.pnlFormattedReport.Name = "pnlFormattedReport";
            this.pnlFormattedReport.Size = new System.Drawing.Size(336, 49);
            this.pnlFormattedReport.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(4, 14);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(176, 22);
            this.label2.TabIndex = 94;
            this.label2.Text = "Add formatted report";
            // 
            // txtDummy
            // 
            this.txtDummy.Location = new System.Drawing.Point(60, 548);
            this.txtDummy.Margin = new System.Windows.Forms.Padding(4);
            this.txtDummy.Name = "txtDummy";
            this.txtDummy.Size = new System.Drawing.Size(132, 22);
            this.txtDummy.TabIndex = 2;
            // 
            // lblAdvancedCaption
            // 
            this.lblAdvancedCaption.BackColor = System.Drawing.Color.White;
            this.lblAdvancedCaption.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblAdvancedCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAdvancedCaption.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblAdvancedCaption.Font = new System.Drawing.Font("Arial Black", 12F, System.Drawing.FontStyle.Bold);
            this.lblAdvancedCaption.ForeColor = System.Drawing.Color.Black;
            this.lblAdvancedCaption.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAdvancedCaption.Location = new System.Drawing.Point(0, 0);
            this.lblAdvancedCaption.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAdvancedCaption.Name = "lblAdvancedCaption";
            this.lblAdvancedCaption.Padding = new System.Windows.Forms.Padding(10);
            this.lblAdvancedCaption.Size = new System.Drawing.Size(1227, 49);
            this.lblAdvancedCaption.TabIndex = 92;
            this.lblAdvancedCaption.Text = "      Image/Report";
            this.lblAdvancedCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAdvancedCaption.Click += new System.EventHandler(this.lblAdvancedCaption_Click);
            // 
            // pnlFilesThumbnail
            // 
            this.pnlFilesThumbnail.AutoScroll = true;
            this.pnlFilesThumbnail.BackColor = System.Drawing.Color.FromArgb(177, 192, 204);
            this.pnlFilesThumbnail.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlFilesThumbnail.BackgroundImage")));
            this.pnlFilesThumbnail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlFilesThumbnail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFilesThumbnail.Location = new System.Drawing.Point(0, 0);
            this.pnlFilesThumbnail.Margin = new System.Windows.Forms.Padding(4);
            this.pnlFilesThumbnail.Name = "pnlFilesThumbnail";
            this.pnlFilesThumbnail.Size = new System.Drawing.Size(1164, 125);
            this.pnlFilesThumbnail.TabIndex = 19;
            // 
            // pnlFileButtons
            // 
            this.pnlFileButtons.BackColor = System.Drawing.Color.FromArgb(177, 192, 204);
            this.pnlFileButtons.Controls.Add(this.pbViewMode);
            this.pnlFileButtons.Controls.Add(this.btnSelectFiles);
            this.pnlFileButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlFileButtons.Location = new System.Drawing.Point(1164, 0);
            this.pnlFileButtons.Margin = new System.Windows.Forms.Padding(4);
            this.pnlFileButtons.Name = "pnlFileButtons";
            this.pnlFileButtons.Size = new System.Drawing.Size(63, 125);
            this.pnlFileButtons.TabIndex = 20;
            // 
            // pnlProcData
            // 
            this.pnlProcData.BackColor = System.Drawing.Color.White;
            this.pnlProcData.Controls.Add(this.panel1);
            this.pnlProcData.Controls.Add(this.label8);
            this.pnlProcData.Controls.Add(this.label9);
            this.pnlProcData.Controls.Add(this.txtReferringPhysicianName);
            this.pnlProcData.Controls.Add(this.txtScheduledProcedureStepDescription);
            this.pnlProcData.Controls.Add(this.txtProcedureStartTime);
            this.pnlProcData.Controls.Add(this.txtProcedureStartDate);
            this.pnlProcData.Controls.Add(this.label7);
            this.pnlProcData.Controls.Add(this.label4);
            this.pnlProcData.Controls.Add(this.txtStationName);
            this.pnlProcData.Controls.Add(this.label5);
            this.pnlProcData.Controls.Add(this.txtModality);
            this.pnlProcData.Controls.Add(this.label3);
            this.pnlProcData.Controls.Add(this.txtAccessionNumber);
            this.pnlProcData.Controls.Add(this.label1);
            this.pnlProcData.Controls.Add(this.txtRequestedProcedureDescription);
            this.pnlProcData.Controls.Add(this.label6);
            this.pnlProcData.Controls.Add(this.txtPatientBirthdate);
            this.pnlProcData.Controls.Add(this.txtPatientSex);
            this.pnlProcData.Controls.Add(this.label25);
            this.pnlProcData.Controls.Add(this.label26);
            this.pnlProcData.Controls.Add(this.lblPatientData);
            this.pnlProcData.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlProcData.Location = new System.Drawing.Point(0, 0);
            this.pnlProcData.Margin = new System.Windows.Forms.Padding(0);
            this.pnlProcData.Name = "pnlProcData";
            this.pnlProcData.Size = new System.Drawing.Size(1227, 49);
            this.pnlProcData.TabIndex = 21;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(189, 203, 220);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 43);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1227, 6);
            this.panel1.TabIndex = 94;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Arial", 9.75F);
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(413, 202);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(136, 42);
            this.label8.TabIndex = 215;
            this.label8.Text = "Procedure Start Time:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Arial", 9.75F);
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(28, 241);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(152, 74);
            this.label9.TabIndex = 214;
            this.label9.Text = "Scheduled Procedure Step Description";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtReferringPhysicianName
            // 
            this.txtReferringPhysicianName.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtReferringPhysicianName.ForeColor = System.Drawing.Color.Black;
            this.txtReferringPhysicianName.Location = new System.Drawing.Point(928, 169);
            this.txtReferringPhysicianName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtReferringPhysicianName.Name = "txtReferringPhysicianName";
            this.txtReferringPhysicianName.ReadOnly = true;
            this.txtReferringPhysicianName.Size = new System.Drawing.Size(199, 26);
            this.txtReferringPhysicianName.TabIndex = 202;
            // 
            // txtScheduledProcedureStepDescription
            // 
            this.txtScheduledProcedureStepDescription.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtScheduledProcedureStepDescription.ForeColor = System.Drawing.Color.Black;
            this.txtScheduledProcedureStepDescription.Location = new System.Drawing.Point(196, 249);
            this.txtScheduledProcedureStepDescription.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtScheduledProcedureStepDescription.Multiline = true;
            this.txtScheduledProcedureStepDescription.Name = "txtScheduledProcedureStepDescription";
            this.txtScheduledProcedureStepDescription.ReadOnly = true;
            this.txtScheduledProcedureStepDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtScheduledProcedureStepDescription.Size = new System.Drawing.Size(931, 67);
            this.txtScheduledProcedureStepDescription.TabIndex = 205;
            // 
            // txtProcedureStartTime
            // 
            this.txtProcedureStartTime.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtProcedureStartTime.ForeColor = System.Drawing.Color.Black;
            this.txtProcedureStartTime.Location = new System.Drawing.Point(551, 206);
            this.txtProcedureStartTime.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtProcedureStartTime.Name = "txtProcedureStartTime";
            this.txtProcedureStartTime.ReadOnly = true;
            this.txtProcedureStartTime.Size = new System.Drawing.Size(199, 26);
            this.txtProcedureStartTime.TabIndex = 204;
            // 
            // txtProcedureStartDate
            // 
            this.txtProcedureStartDate.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtProcedureStartDate.ForeColor = System.Drawing.Color.Black;
            this.txtProcedureStartDate.Location = new System.Drawing.Point(196, 207);
            this.txtProcedureStartDate.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtProcedureStartDate.Name = "txtProcedureStartDate";
            this.txtProcedureStartDate.ReadOnly = true;
            this.txtProcedureStartDate.Size = new System.Drawing.Size(199, 26);
            this.txtProcedureStartDate.TabIndex = 203;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial", 9.75F);
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(11, 213);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(169, 19);
            this.label7.TabIndex = 213;
            this.label7.Text = "Procedure Start Date:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Arial", 9.75F);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(764, 164);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(165, 46);
            this.label4.TabIndex = 212;
            this.label4.Text = "Referring Physician Name:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtStationName
            // 
            this.txtStationName.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStationName.ForeColor = System.Drawing.Color.Black;
            this.txtStationName.Location = new System.Drawing.Point(196, 167);
            this.txtStationName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtStationName.Name = "txtStationName";
            this.txtStationName.ReadOnly = true;
            this.txtStationName.Size = new System.Drawing.Size(199, 26);
            this.txtStationName.TabIndex = 201;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 9.75F);
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(69, 170);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(111, 19);
            this.label5.TabIndex = 211;
            this.label5.Text = "Station Name:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtModality
            // 
            this.txtModality.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtModality.ForeColor = System.Drawing.Color.Black;
            this.txtModality.Location = new System.Drawing.Point(551, 167);
            this.txtModality.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtModality.Name = "txtModality";
            this.txtModality.ReadOnly = true;
            this.txtModality.Size = new System.Drawing.Size(199, 26);
            this.txtModality.TabIndex = 200;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 9.75F);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(471, 169);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 19);
            this.label3.TabIndex = 210;
            this.label3.Text = "Modality:";
            // 
            // txtAccessionNumber
            // 
            this.txtAccessionNumber.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAccessionNumber.ForeColor = System.Drawing.Color.Black;
            this.txtAccessionNumber.Location = new System.Drawing.Point(928, 55);
            this.txtAccessionNumber.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtAccessionNumber.Name = "txtAccessionNumber";
            this.txtAccessionNumber.ReadOnly = true;
            this.txtAccessionNumber.Size = new System.Drawing.Size(199, 26);
            this.txtAccessionNumber.TabIndex = 199;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9.75F);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(760, 59);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 19);
            this.label1.TabIndex = 209;
            this.label1.Text = "Accession Number:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRequestedProcedureDescription
            // 
            this.txtRequestedProcedureDescription.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRequestedProcedureDescription.ForeColor = System.Drawing.Color.Black;
            this.txtRequestedProcedureDescription.Location = new System.Drawing.Point(196, 95);
            this.txtRequestedProcedureDescription.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtRequestedProcedureDescription.Multiline = true;
            this.txtRequestedProcedureDescription.Name = "txtRequestedProcedureDescription";
            this.txtRequestedProcedureDescription.ReadOnly = true;
            this.txtRequestedProcedureDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRequestedProcedureDescription.Size = new System.Drawing.Size(931, 59);
            this.txtRequestedProcedureDescription.TabIndex = 198;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Arial", 9.75F);
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(83, 89);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(108, 78);
            this.label6.TabIndex = 208;
            this.label6.Text = "Requested Procedure Description";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPatientBirthdate
            // 
            this.txtPatientBirthdate.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPatientBirthdate.ForeColor = System.Drawing.Color.Black;
            this.txtPatientBirthdate.Location = new System.Drawing.Point(551, 55);
            this.txtPatientBirthdate.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtPatientBirthdate.Name = "txtPatientBirthdate";
            this.txtPatientBirthdate.ReadOnly = true;
            this.txtPatientBirthdate.Size = new System.Drawing.Size(199, 26);
            this.txtPatientBirthdate.TabIndex = 197;
            // 
            // txtPatientSex
            // 
            this.txtPatientSex.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPatientSex.ForeColor = System.Drawing.Color.Black;
            this.txtPatientSex.Location = new System.Drawing.Point(196, 55);
            this.txtPatientSex.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtPatientSex.Name = "txtPatientSex";
            this.txtPatientSex.ReadOnly = true;
            this.txtPatientSex.Size = new System.Drawing.Size(199, 26);
            this.txtPatientSex.TabIndex = 196;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Arial", 9.75F);
            this.label25.ForeColor = System.Drawing.Color.Black;
            this.label25.Location = new System.Drawing.Point(409, 59);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(132, 19);
            this.label25.TabIndex = 207;
            this.label25.Text = "Patient birthdate:";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Arial", 9.75F);
            this.label26.ForeColor = System.Drawing.Color.Black;
            this.label26.Location = new System.Drawing.Point(87, 59);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(93, 19);
            this.label26.TabIndex = 206;
            this.label26.Text = "Patient sex:";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPatientData
            // 
            this.lblPatientData.BackColor = System.Drawing.Color.White;
            this.lblPatientData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPatientData.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPatientData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblPatientData.Font = new System.Drawing.Font("Arial Black", 12F, System.Drawing.FontStyle.Bold);
            this.lblPatientData.ForeColor = System.Drawing.Color.Black;
            this.lblPatientData.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPatientData.Location = new System.Drawing.Point(0, 0);
            this.lblPatientData.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPatientData.Name = "lblPatientData";
            this.lblPatientData.Padding = new System.Windows.Forms.Padding(10);
            this.lblPatientData.Size = new System.Drawing.Size(1227, 43);
            this.lblPatientData.TabIndex = 93;
            this.lblPatientData.Text = "      Image/Report";
            this.lblPatientData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPatientData.Click += new System.EventHandler(this.lblPatientData_Click);
            // 
            // tmrDisplayImage
            // 
            this.tmrDisplayImage.Interval = 1000;
            this.tmrDisplayImage.Tick += new System.EventHandler(this.tmrDisplayImage_Tick);
            // 
            // tmrVideoRecord
            // 
            this.tmrVideoRecord.Interval = 500;
            this.tmrVideoRecord.Tick += new System.EventHandler(this.tmrVideoRecord_Tick);
            // 
            // pnlLine
            // 
            this.pnlLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLine.BackColor = System.Drawing.Color.FromArgb(177, 191, 204);
            this.pnlLine.Location = new System.Drawing.Point(53, 844);
            this.pnlLine.Margin = new System.Windows.Forms.Padding(4);
            this.pnlLine.Name = "pnlLine";
            this.pnlLine.Size = new System.Drawing.Size(1227, 2);
            this.pnlLine.TabIndex = 95;
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Arial Black", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(912, 38);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(335, 49);
            this.lblTitle.TabIndex = 106;
            this.lblTitle.Text = "MODALIZER+";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblScreenTitle
            // 
            this.lblScreenTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblScreenTitle.Font = new System.Drawing.Font("Open Sans SemiBold", 21F, System.Drawing.FontStyle.Bold);
            this.lblScreenTitle.ForeColor = System.Drawing.Color.White;
            this.lblScreenTitle.Location = new System.Drawing.Point(141, 39);
            this.lblScreenTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblScreenTitle.Name = "lblScreenTitle";
            this.lblScreenTitle.Size = new System.Drawing.Size(357, 48);
            this.lblScreenTitle.TabIndex = 105;
            this.lblScreenTitle.Text = "ACQUISITION";
            // 
            // pbCaption
            // 
            this.pbCaption.BackColor = System.Drawing.Color.Transparent;
            this.pbCaption.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbCaption.BackgroundImage")));
            this.pbCaption.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbCaption.Location = new System.Drawing.Point(53, 26);
            this.pbCaption.Margin = new System.Windows.Forms.Padding(4);
            this.pbCaption.Name = "pbCaption";
            this.pbCaption.Size = new System.Drawing.Size(80, 80);
            this.pbCaption.TabIndex = 104;
            this.pbCaption.TabStop = false;
            // 
            // pnlDumbLine
            // 
            this.pnlDumbLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDumbLine.BackColor = System.Drawing.Color.FromArgb(165, 140, 198);
            this.pnlDumbLine.Location = new System.Drawing.Point(0, 124);
            this.pnlDumbLine.Margin = new System.Windows.Forms.Padding(4);
            this.pnlDumbLine.Name = "pnlDumbLine";
            this.pnlDumbLine.Size = new System.Drawing.Size(1333, 7);
            this.pnlDumbLine.TabIndex = 107;
            // 
            // pnlDumbLine1
            // 
            this.pnlDumbLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDumbLine1.BackColor = System.Drawing.Color.FromArgb(24, 28, 31);
            this.pnlDumbLine1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlDumbLine1.BackgroundImage")));
            this.pnlDumbLine1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlDumbLine1.Controls.Add(this.pbCaption);
            this.pnlDumbLine1.Controls.Add(this.lblScreenTitle);
            this.pnlDumbLine1.Controls.Add(this.lblTitle);
            this.pnlDumbLine1.Location = new System.Drawing.Point(0, 0);
            this.pnlDumbLine1.Margin = new System.Windows.Forms.Padding(4);
            this.pnlDumbLine1.Name = "pnlDumbLine1";
            this.pnlDumbLine1.Size = new System.Drawing.Size(1333, 133);
            this.pnlDumbLine1.TabIndex = 108;
            // 
            // fswEXAP
            // 
            this.fswEXAP.EnableRaisingEvents = true;
            this.fswEXAP.Filter = "finished.txt";
            this.fswEXAP.SynchronizingObject = this;
            this.fswEXAP.Created += new System.IO.FileSystemEventHandler(this.fswEXAP_Created);
            // 
            // ImagesForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1333, 862);
            this.Controls.Add(this.pnlDumbLine);
            this.Controls.Add(this.pnlLine);
            this.Controls.Add(this.pnlFiles);
            this.Controls.Add(this.pnlDumbLine1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ImagesForm";
            this.ShowInTaskbar = false;
            this.Text = "Convert to DICOM";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImagesForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ImagesForm_FormClosed);
            this.Load += new System.EventHandler(this.ImagesForm_Load);
            this.Shown += new System.EventHandler(this.ImagesForm_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.dgvImages_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.dgvImages_DragEnter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ImagesForm_KeyDown);
            this.Resize += new System.EventHandler(this.ImagesForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dgvImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbViewMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTakeImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDisplayImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCaptureVideo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormattedReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditComment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbEXAP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_EXAPCapture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHidePreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbScanner)).EndInit();
            this.menuImages.ResumeLayout(false);
            this.pnlFiles.ResumeLayout(false);
            this.scMain.Panel1.ResumeLayout(false);
            this.scMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
            this.scMain.ResumeLayout(false);
            this.pnlAdvanced.ResumeLayout(false);
            this.pnlAdvanced.PerformLayout();
            this.scCameraReport.Panel1.ResumeLayout(false);
            this.scCameraReport.Panel2.ResumeLayout(false);
            this.scCameraReport.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scCameraReport)).EndInit();
            this.scCameraReport.ResumeLayout(false);
            this.pnlAdvOptions.ResumeLayout(false);
            this.pnlVideo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbVideo)).EndInit();
            this.pnlImageInfo.ResumeLayout(false);
            this.pnlFormattedReport.ResumeLayout(false);
            this.pnlFileButtons.ResumeLayout(false);
            this.pnlProcData.ResumeLayout(false);
            this.pnlProcData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCaption)).EndInit();
            this.pnlDumbLine1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fswEXAP)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.OpenFileDialog ofd;
        private System.Windows.Forms.DataGridView dgvImages;
        private System.Windows.Forms.ToolTip tt;
        private System.Windows.Forms.Panel pnlFiles;
        private System.Windows.Forms.ContextMenuStrip menuImages;
        private System.Windows.Forms.ToolStripMenuItem deleteCurrentImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteAllImagesToolStripMenuItem;
        private System.Windows.Forms.Timer tmrDisplayImage;
        private System.Windows.Forms.SplitContainer scMain;
        private System.Windows.Forms.Panel pnlAdvanced;
        private System.Windows.Forms.SplitContainer scCameraReport;
        private System.Windows.Forms.Panel pnlAdvOptions;
        private System.Windows.Forms.ComboBox cbxSource;
        private System.Windows.Forms.Panel pnlVideo;
        private System.Windows.Forms.PictureBox btnTakeImage;
        private System.Windows.Forms.PictureBox pbVideo;
        private System.Windows.Forms.PictureBox pbDisplayImage;
        private System.Windows.Forms.Label lblAdvancedCaption;
        private System.Windows.Forms.TextBox txtReport;
        private System.Windows.Forms.CheckBox chbNotCamera;
        private System.Windows.Forms.FlowLayoutPanel pnlFilesThumbnail;
        private System.Windows.Forms.TextBox txtDummy;
        private System.Windows.Forms.PictureBox pbViewMode;
        private System.Windows.Forms.ComboBox cbReports;
        private System.Windows.Forms.PictureBox btnCaptureVideo;
        private System.Windows.Forms.Timer tmrVideoRecord;
        private System.Windows.Forms.Panel pnlLine;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblScreenTitle;
        private System.Windows.Forms.PictureBox pbCaption;
        private System.Windows.Forms.Panel pnlDumbLine;
        private System.Windows.Forms.Panel pnlDumbLine1;
        private System.Windows.Forms.DataGridViewImageColumn clmDelete;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmPath;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmType;
        private System.Windows.Forms.DataGridViewImageColumn clmEditComments;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmComment;
        private System.Windows.Forms.Panel pnlFileButtons;
        private System.Windows.Forms.PictureBox btnSelectFiles;
        private System.Windows.Forms.Panel pnlFormattedReport;
        private System.Windows.Forms.PictureBox btnFormattedReport;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlImageInfo;
        private System.Windows.Forms.Label lblImageInfo;
        private System.Windows.Forms.PictureBox btnEditComment;
        private System.Windows.Forms.Panel pnlProcData;
        private System.Windows.Forms.Label lblPatientData;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtReferringPhysicianName;
        private System.Windows.Forms.TextBox txtScheduledProcedureStepDescription;
        private System.Windows.Forms.TextBox txtProcedureStartTime;
        private System.Windows.Forms.TextBox txtProcedureStartDate;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtStationName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtModality;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAccessionNumber;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtRequestedProcedureDescription;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtPatientBirthdate;
        private System.Windows.Forms.TextBox txtPatientSex;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.IO.FileSystemWatcher fswEXAP;
        private System.Windows.Forms.PictureBox pbEXAP;
        private System.Windows.Forms.PictureBox pb_EXAPCapture;
        private System.Windows.Forms.PictureBox pbHidePreview;
        private System.Windows.Forms.PictureBox pbScanner;
    }
}
