namespace DICOMIZER
{
    partial class StartForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartForm));
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.tt = new System.Windows.Forms.ToolTip(this.components);
            this.pnlQueryRetrieve = new System.Windows.Forms.Panel();
            this.barQueryRetrieve = new System.Windows.Forms.Panel();
            this.pbQueryRetrieve = new System.Windows.Forms.PictureBox();
            this.lblQueryRetrieve = new System.Windows.Forms.Label();
            this.pnlModalityWorklist = new System.Windows.Forms.Panel();
            this.barWorklist = new System.Windows.Forms.Panel();
            this.pbWorklist = new System.Windows.Forms.PictureBox();
            this.lblModalityWorklist = new System.Windows.Forms.Label();
            this.pnlLocalArchive = new System.Windows.Forms.Panel();
            this.barLocalArchive = new System.Windows.Forms.Panel();
            this.pbLocalArchive = new System.Windows.Forms.PictureBox();
            this.lblLocalArchive = new System.Windows.Forms.Label();
            this.pnlView = new System.Windows.Forms.Panel();
            this.barViewer = new System.Windows.Forms.Panel();
            this.pbViewer = new System.Windows.Forms.PictureBox();
            this.lblView = new System.Windows.Forms.Label();
            this.pnlNewPatient = new System.Windows.Forms.Panel();
            this.barNewPatient = new System.Windows.Forms.Panel();
            this.pbNewPatient = new System.Windows.Forms.PictureBox();
            this.lblNewPatient = new System.Windows.Forms.Label();
            this.pnlDICOMDir = new System.Windows.Forms.Panel();
            this.barpbDicomDir = new System.Windows.Forms.Panel();
            this.pbDicomDir = new System.Windows.Forms.PictureBox();
            this.lblDICOMDIR = new System.Windows.Forms.Label();
            this.btnActivate = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Panel();
            this.lblCancel = new System.Windows.Forms.Label();
            this.lblGeneralSettings = new System.Windows.Forms.Label();
            this.btnUserManual = new System.Windows.Forms.Button();
            this.lblUserManual = new System.Windows.Forms.Label();
            this.lblDownSetting = new System.Windows.Forms.Label();
            this.pnlBuy = new System.Windows.Forms.Panel();
            this.barBuy = new System.Windows.Forms.Panel();
            this.pbBuy = new System.Windows.Forms.PictureBox();
            this.lblBuy = new System.Windows.Forms.Label();
            this.pnlActivate = new System.Windows.Forms.Panel();
            this.barActivate = new System.Windows.Forms.Panel();
            this.pbActivate = new System.Windows.Forms.PictureBox();
            this.lblActivate = new System.Windows.Forms.Label();
            this.pnlEvaluate = new System.Windows.Forms.Panel();
            this.barEvaluate = new System.Windows.Forms.Panel();
            this.pbEvaluate = new System.Windows.Forms.PictureBox();
            this.lblEvaluate = new System.Windows.Forms.Label();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlDiv4 = new System.Windows.Forms.Panel();
            this.pnlDiv3 = new System.Windows.Forms.Panel();
            this.pnlUpperLine = new System.Windows.Forms.Panel();
            this.pbUseTLS = new System.Windows.Forms.PictureBox();
            this.lblListenerStatus = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblActivate_btm = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.lblExpirationDays = new System.Windows.Forms.Label();
            this.pnlDownLine = new System.Windows.Forms.Panel();
            this.lblMoreInfo = new System.Windows.Forms.Label();
            this.pbDALVONEXLogo = new System.Windows.Forms.PictureBox();
            this.pnlCaption = new System.Windows.Forms.Panel();
            this.pnlDiv2 = new System.Windows.Forms.Panel();
            this.pnlDiv1 = new System.Windows.Forms.Panel();
            this.btnNext = new System.Windows.Forms.Panel();
            this.lblNext = new System.Windows.Forms.Label();
            this.btnBack = new System.Windows.Forms.Panel();
            this.lblBack = new System.Windows.Forms.Label();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConvert = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newPatientToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.localArchiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.worklistToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.currentlyOpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sepTagEdit = new System.Windows.Forms.ToolStripSeparator();
            this.tsSave = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlQueryRetrieve.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbQueryRetrieve)).BeginInit();
            this.pnlModalityWorklist.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWorklist)).BeginInit();
            this.pnlLocalArchive.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLocalArchive)).BeginInit();
            this.pnlView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbViewer)).BeginInit();
            this.pnlNewPatient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbNewPatient)).BeginInit();
            this.pnlDICOMDir.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDicomDir)).BeginInit();
            this.btnClose.SuspendLayout();
            this.pnlBuy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbBuy)).BeginInit();
            this.pnlActivate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbActivate)).BeginInit();
            this.pnlEvaluate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbEvaluate)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbUseTLS)).BeginInit();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDALVONEXLogo)).BeginInit();
            this.pnlCaption.SuspendLayout();
            this.btnNext.SuspendLayout();
            this.btnBack.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.mnuConvert.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            this.pnlContainer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(203)))), ((int)(((byte)(220)))));
            this.pnlContainer.Location = new System.Drawing.Point(0, 0);
            this.pnlContainer.Margin = new System.Windows.Forms.Padding(4);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(1323, 6);
            this.pnlContainer.TabIndex = 7;
            this.pnlContainer.Visible = false;
            // 
            // tt
            // 
            this.tt.AutoPopDelay = 20000;
            this.tt.InitialDelay = 500;
            this.tt.ReshowDelay = 100;
            // 
            // pnlQueryRetrieve
            // 
            this.pnlQueryRetrieve.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.pnlQueryRetrieve.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlQueryRetrieve.Controls.Add(this.barQueryRetrieve);
            this.pnlQueryRetrieve.Controls.Add(this.pbQueryRetrieve);
            this.pnlQueryRetrieve.Controls.Add(this.lblQueryRetrieve);
            this.pnlQueryRetrieve.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlQueryRetrieve.Enabled = false;
            this.pnlQueryRetrieve.Location = new System.Drawing.Point(420, 153);
            this.pnlQueryRetrieve.Margin = new System.Windows.Forms.Padding(4);
            this.pnlQueryRetrieve.Name = "pnlQueryRetrieve";
            this.pnlQueryRetrieve.Size = new System.Drawing.Size(400, 133);
            this.pnlQueryRetrieve.TabIndex = 2;
            this.tt.SetToolTip(this.pnlQueryRetrieve, "Search and retrieve studies from storage service");
            this.pnlQueryRetrieve.Click += new System.EventHandler(this.pnlQueryRetrieve_Click);
            // 
            // barQueryRetrieve
            // 
            this.barQueryRetrieve.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(199)))), ((int)(((byte)(238)))));
            this.barQueryRetrieve.Location = new System.Drawing.Point(140, 36);
            this.barQueryRetrieve.Name = "barQueryRetrieve";
            this.barQueryRetrieve.Size = new System.Drawing.Size(5, 64);
            this.barQueryRetrieve.TabIndex = 5;
            this.barQueryRetrieve.Click += new System.EventHandler(this.pnlQueryRetrieve_Click);
            // 
            // pbQueryRetrieve
            // 
            this.pbQueryRetrieve.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbQueryRetrieve.Image = ((System.Drawing.Image)(resources.GetObject("pbQueryRetrieve.Image")));
            this.pbQueryRetrieve.Location = new System.Drawing.Point(16, 16);
            this.pbQueryRetrieve.Name = "pbQueryRetrieve";
            this.pbQueryRetrieve.Size = new System.Drawing.Size(100, 100);
            this.pbQueryRetrieve.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbQueryRetrieve.TabIndex = 4;
            this.pbQueryRetrieve.TabStop = false;
            this.tt.SetToolTip(this.pbQueryRetrieve, "Search and retrieve studies from storage service");
            this.pbQueryRetrieve.Click += new System.EventHandler(this.pnlQueryRetrieve_Click);
            // 
            // lblQueryRetrieve
            // 
            this.lblQueryRetrieve.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.lblQueryRetrieve.Font = new System.Drawing.Font("Open Sans SemiBold", 13F);
            this.lblQueryRetrieve.ForeColor = System.Drawing.Color.Black;
            this.lblQueryRetrieve.Location = new System.Drawing.Point(160, 36);
            this.lblQueryRetrieve.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblQueryRetrieve.Name = "lblQueryRetrieve";
            this.lblQueryRetrieve.Size = new System.Drawing.Size(150, 64);
            this.lblQueryRetrieve.TabIndex = 1;
            this.lblQueryRetrieve.Text = "QUERY RETRIEVE";
            this.lblQueryRetrieve.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tt.SetToolTip(this.lblQueryRetrieve, "Search and retrieve studies from storage service");
            this.lblQueryRetrieve.Click += new System.EventHandler(this.pnlQueryRetrieve_Click);
            // 
            // pnlModalityWorklist
            // 
            this.pnlModalityWorklist.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.pnlModalityWorklist.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlModalityWorklist.Controls.Add(this.barWorklist);
            this.pnlModalityWorklist.Controls.Add(this.pbWorklist);
            this.pnlModalityWorklist.Controls.Add(this.lblModalityWorklist);
            this.pnlModalityWorklist.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlModalityWorklist.Enabled = false;
            this.pnlModalityWorklist.Location = new System.Drawing.Point(4, 302);
            this.pnlModalityWorklist.Margin = new System.Windows.Forms.Padding(4);
            this.pnlModalityWorklist.Name = "pnlModalityWorklist";
            this.pnlModalityWorklist.Size = new System.Drawing.Size(400, 133);
            this.pnlModalityWorklist.TabIndex = 3;
            this.tt.SetToolTip(this.pnlModalityWorklist, "Start convertion for patient selected from modality worklist");
            this.pnlModalityWorklist.Click += new System.EventHandler(this.btnModalityWorklist_Click);
            // 
            // barWorklist
            // 
            this.barWorklist.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(162)))), ((int)(((byte)(120)))));
            this.barWorklist.Location = new System.Drawing.Point(140, 36);
            this.barWorklist.Name = "barWorklist";
            this.barWorklist.Size = new System.Drawing.Size(5, 64);
            this.barWorklist.TabIndex = 3;
            this.barWorklist.Click += new System.EventHandler(this.btnModalityWorklist_Click);
            // 
            // pbWorklist
            // 
            this.pbWorklist.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbWorklist.Image = ((System.Drawing.Image)(resources.GetObject("pbWorklist.Image")));
            this.pbWorklist.Location = new System.Drawing.Point(16, 16);
            this.pbWorklist.Name = "pbWorklist";
            this.pbWorklist.Size = new System.Drawing.Size(100, 100);
            this.pbWorklist.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbWorklist.TabIndex = 2;
            this.pbWorklist.TabStop = false;
            this.tt.SetToolTip(this.pbWorklist, "Start convertion for patient selected from modality worklist");
            this.pbWorklist.Click += new System.EventHandler(this.btnModalityWorklist_Click);
            // 
            // lblModalityWorklist
            // 
            this.lblModalityWorklist.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.lblModalityWorklist.Font = new System.Drawing.Font("Open Sans SemiBold", 13F);
            this.lblModalityWorklist.ForeColor = System.Drawing.Color.Black;
            this.lblModalityWorklist.Location = new System.Drawing.Point(160, 36);
            this.lblModalityWorklist.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblModalityWorklist.Name = "lblModalityWorklist";
            this.lblModalityWorklist.Size = new System.Drawing.Size(150, 64);
            this.lblModalityWorklist.TabIndex = 1;
            this.lblModalityWorklist.Text = "WORKLIST";
            this.lblModalityWorklist.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tt.SetToolTip(this.lblModalityWorklist, "Start convertion for patient selected from modality worklist");
            this.lblModalityWorklist.Click += new System.EventHandler(this.btnModalityWorklist_Click);
            // 
            // pnlLocalArchive
            // 
            this.pnlLocalArchive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.pnlLocalArchive.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlLocalArchive.Controls.Add(this.barLocalArchive);
            this.pnlLocalArchive.Controls.Add(this.pbLocalArchive);
            this.pnlLocalArchive.Controls.Add(this.lblLocalArchive);
            this.pnlLocalArchive.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlLocalArchive.Location = new System.Drawing.Point(835, 302);
            this.pnlLocalArchive.Margin = new System.Windows.Forms.Padding(4);
            this.pnlLocalArchive.Name = "pnlLocalArchive";
            this.pnlLocalArchive.Size = new System.Drawing.Size(400, 133);
            this.pnlLocalArchive.TabIndex = 7;
            this.tt.SetToolTip(this.pnlLocalArchive, "The local archive screen displays the studies that are stored locally.");
            this.pnlLocalArchive.Click += new System.EventHandler(this.pnlLocalArchive_Click);
            // 
            // barLocalArchive
            // 
            this.barLocalArchive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(22)))), ((int)(((byte)(24)))));
            this.barLocalArchive.Location = new System.Drawing.Point(140, 36);
            this.barLocalArchive.Name = "barLocalArchive";
            this.barLocalArchive.Size = new System.Drawing.Size(5, 64);
            this.barLocalArchive.TabIndex = 5;
            this.barLocalArchive.Click += new System.EventHandler(this.pnlLocalArchive_Click);
            // 
            // pbLocalArchive
            // 
            this.pbLocalArchive.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbLocalArchive.Image = ((System.Drawing.Image)(resources.GetObject("pbLocalArchive.Image")));
            this.pbLocalArchive.Location = new System.Drawing.Point(16, 16);
            this.pbLocalArchive.Name = "pbLocalArchive";
            this.pbLocalArchive.Size = new System.Drawing.Size(100, 100);
            this.pbLocalArchive.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbLocalArchive.TabIndex = 4;
            this.pbLocalArchive.TabStop = false;
            this.tt.SetToolTip(this.pbLocalArchive, "The local archive screen displays the studies that are stored locally.");
            this.pbLocalArchive.Click += new System.EventHandler(this.pnlLocalArchive_Click);
            // 
            // lblLocalArchive
            // 
            this.lblLocalArchive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.lblLocalArchive.Font = new System.Drawing.Font("Open Sans SemiBold", 13F);
            this.lblLocalArchive.ForeColor = System.Drawing.Color.Black;
            this.lblLocalArchive.Location = new System.Drawing.Point(160, 36);
            this.lblLocalArchive.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLocalArchive.Name = "lblLocalArchive";
            this.lblLocalArchive.Size = new System.Drawing.Size(150, 64);
            this.lblLocalArchive.TabIndex = 1;
            this.lblLocalArchive.Text = "LOCAL ARCHIVE";
            this.lblLocalArchive.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tt.SetToolTip(this.lblLocalArchive, "The local archive screen displays the studies that are stored locally.");
            this.lblLocalArchive.Click += new System.EventHandler(this.pnlLocalArchive_Click);
            // 
            // pnlView
            // 
            this.pnlView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.pnlView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlView.Controls.Add(this.barViewer);
            this.pnlView.Controls.Add(this.pbViewer);
            this.pnlView.Controls.Add(this.lblView);
            this.pnlView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlView.Location = new System.Drawing.Point(835, 153);
            this.pnlView.Margin = new System.Windows.Forms.Padding(4);
            this.pnlView.Name = "pnlView";
            this.pnlView.Size = new System.Drawing.Size(400, 133);
            this.pnlView.TabIndex = 4;
            this.tt.SetToolTip(this.pnlView, "Display DICOM Image or File Content");
            this.pnlView.Click += new System.EventHandler(this.pnlView_Click);
            // 
            // barViewer
            // 
            this.barViewer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(140)))), ((int)(((byte)(198)))));
            this.barViewer.Location = new System.Drawing.Point(140, 36);
            this.barViewer.Name = "barViewer";
            this.barViewer.Size = new System.Drawing.Size(5, 64);
            this.barViewer.TabIndex = 5;
            this.barViewer.Click += new System.EventHandler(this.pnlView_Click);
            // 
            // pbViewer
            // 
            this.pbViewer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbViewer.Image = ((System.Drawing.Image)(resources.GetObject("pbViewer.Image")));
            this.pbViewer.Location = new System.Drawing.Point(16, 16);
            this.pbViewer.Name = "pbViewer";
            this.pbViewer.Size = new System.Drawing.Size(100, 100);
            this.pbViewer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbViewer.TabIndex = 4;
            this.pbViewer.TabStop = false;
            this.tt.SetToolTip(this.pbViewer, "Display DICOM Image or File Content");
            this.pbViewer.Click += new System.EventHandler(this.pnlView_Click);
            // 
            // lblView
            // 
            this.lblView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.lblView.Font = new System.Drawing.Font("Open Sans SemiBold", 13F);
            this.lblView.ForeColor = System.Drawing.Color.Black;
            this.lblView.Location = new System.Drawing.Point(160, 36);
            this.lblView.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblView.Name = "lblView";
            this.lblView.Size = new System.Drawing.Size(150, 64);
            this.lblView.TabIndex = 1;
            this.lblView.Text = "VIEW";
            this.lblView.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tt.SetToolTip(this.lblView, "Display DICOM Image or File Content");
            this.lblView.Click += new System.EventHandler(this.pnlView_Click);
            // 
            // pnlNewPatient
            // 
            this.pnlNewPatient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.pnlNewPatient.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlNewPatient.Controls.Add(this.barNewPatient);
            this.pnlNewPatient.Controls.Add(this.pbNewPatient);
            this.pnlNewPatient.Controls.Add(this.lblNewPatient);
            this.pnlNewPatient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlNewPatient.Location = new System.Drawing.Point(4, 153);
            this.pnlNewPatient.Margin = new System.Windows.Forms.Padding(4);
            this.pnlNewPatient.Name = "pnlNewPatient";
            this.pnlNewPatient.Size = new System.Drawing.Size(400, 133);
            this.pnlNewPatient.TabIndex = 1;
            this.tt.SetToolTip(this.pnlNewPatient, "Key in manually patient information and start a new procedure");
            this.pnlNewPatient.Click += new System.EventHandler(this.lblNewPatient_Clicked);
            // 
            // barNewPatient
            // 
            this.barNewPatient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(181)))), ((int)(((byte)(19)))));
            this.barNewPatient.Location = new System.Drawing.Point(140, 36);
            this.barNewPatient.Name = "barNewPatient";
            this.barNewPatient.Size = new System.Drawing.Size(5, 64);
            this.barNewPatient.TabIndex = 4;
            this.barNewPatient.Click += new System.EventHandler(this.lblNewPatient_Clicked);
            // 
            // pbNewPatient
            // 
            this.pbNewPatient.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbNewPatient.Image = ((System.Drawing.Image)(resources.GetObject("pbNewPatient.Image")));
            this.pbNewPatient.Location = new System.Drawing.Point(16, 16);
            this.pbNewPatient.Name = "pbNewPatient";
            this.pbNewPatient.Size = new System.Drawing.Size(100, 100);
            this.pbNewPatient.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbNewPatient.TabIndex = 3;
            this.pbNewPatient.TabStop = false;
            this.tt.SetToolTip(this.pbNewPatient, "Key in manually patient information and start a new procedure");
            this.pbNewPatient.Click += new System.EventHandler(this.lblNewPatient_Clicked);
            // 
            // lblNewPatient
            // 
            this.lblNewPatient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.lblNewPatient.Font = new System.Drawing.Font("Open Sans SemiBold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblNewPatient.ForeColor = System.Drawing.Color.Black;
            this.lblNewPatient.Location = new System.Drawing.Point(160, 36);
            this.lblNewPatient.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNewPatient.Name = "lblNewPatient";
            this.lblNewPatient.Size = new System.Drawing.Size(150, 64);
            this.lblNewPatient.TabIndex = 0;
            this.lblNewPatient.Text = "NEW PATIENT";
            this.lblNewPatient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tt.SetToolTip(this.lblNewPatient, "Key in manually patient information and start a new procedure");
            this.lblNewPatient.Click += new System.EventHandler(this.lblNewPatient_Clicked);
            // 
            // pnlDICOMDir
            // 
            this.pnlDICOMDir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.pnlDICOMDir.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlDICOMDir.Controls.Add(this.barpbDicomDir);
            this.pnlDICOMDir.Controls.Add(this.pbDicomDir);
            this.pnlDICOMDir.Controls.Add(this.lblDICOMDIR);
            this.pnlDICOMDir.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlDICOMDir.Enabled = false;
            this.pnlDICOMDir.Location = new System.Drawing.Point(420, 302);
            this.pnlDICOMDir.Margin = new System.Windows.Forms.Padding(4);
            this.pnlDICOMDir.Name = "pnlDICOMDir";
            this.pnlDICOMDir.Size = new System.Drawing.Size(400, 133);
            this.pnlDICOMDir.TabIndex = 6;
            this.tt.SetToolTip(this.pnlDICOMDir, "Create DICOMDIR file for a folder so it can be burned to a DICOM CD/DVD");
            this.pnlDICOMDir.Click += new System.EventHandler(this.btnDICOMDir_Click);
            // 
            // barpbDicomDir
            // 
            this.barpbDicomDir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(39)))), ((int)(((byte)(141)))));
            this.barpbDicomDir.Location = new System.Drawing.Point(140, 36);
            this.barpbDicomDir.Name = "barpbDicomDir";
            this.barpbDicomDir.Size = new System.Drawing.Size(5, 64);
            this.barpbDicomDir.TabIndex = 4;
            this.barpbDicomDir.Click += new System.EventHandler(this.btnDICOMDir_Click);
            // 
            // pbDicomDir
            // 
            this.pbDicomDir.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbDicomDir.Image = ((System.Drawing.Image)(resources.GetObject("pbDicomDir.Image")));
            this.pbDicomDir.Location = new System.Drawing.Point(16, 16);
            this.pbDicomDir.Name = "pbDicomDir";
            this.pbDicomDir.Size = new System.Drawing.Size(100, 100);
            this.pbDicomDir.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbDicomDir.TabIndex = 3;
            this.pbDicomDir.TabStop = false;
            this.tt.SetToolTip(this.pbDicomDir, "Create DICOMDIR file for a folder so it can be burned to a DICOM CD/DVD");
            this.pbDicomDir.Click += new System.EventHandler(this.btnDICOMDir_Click);
            // 
            // lblDICOMDIR
            // 
            this.lblDICOMDIR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.lblDICOMDIR.Font = new System.Drawing.Font("Open Sans SemiBold", 13F);
            this.lblDICOMDIR.ForeColor = System.Drawing.Color.Black;
            this.lblDICOMDIR.Location = new System.Drawing.Point(160, 36);
            this.lblDICOMDIR.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDICOMDIR.Name = "lblDICOMDIR";
            this.lblDICOMDIR.Size = new System.Drawing.Size(150, 64);
            this.lblDICOMDIR.TabIndex = 1;
            this.lblDICOMDIR.Text = "EXPORT";
            this.lblDICOMDIR.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tt.SetToolTip(this.lblDICOMDIR, "Create DICOMDIR file for a folder so it can be burned to a DICOM CD/DVD");
            this.lblDICOMDIR.Click += new System.EventHandler(this.btnDICOMDir_Click);
            // 
            // btnActivate
            // 
            this.btnActivate.BackColor = System.Drawing.Color.Transparent;
            this.btnActivate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnActivate.FlatAppearance.BorderSize = 0;
            this.btnActivate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnActivate.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnActivate.ForeColor = System.Drawing.Color.White;
            this.btnActivate.Location = new System.Drawing.Point(364, 11);
            this.btnActivate.Margin = new System.Windows.Forms.Padding(4);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Size = new System.Drawing.Size(117, 39);
            this.btnActivate.TabIndex = 65;
            this.btnActivate.Text = "ACTIVATE";
            this.tt.SetToolTip(this.btnActivate, "Open activation window");
            this.btnActivate.UseVisualStyleBackColor = false;
            this.btnActivate.Visible = false;
            this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.White;
            this.btnClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClose.BackgroundImage")));
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.Controls.Add(this.lblCancel);
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Location = new System.Drawing.Point(850, 6);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(152, 44);
            this.btnClose.TabIndex = 73;
            this.tt.SetToolTip(this.btnClose, "Return to Main Menu");
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblCancel
            // 
            this.lblCancel.BackColor = System.Drawing.Color.Transparent;
            this.lblCancel.Font = new System.Drawing.Font("Open Sans SemiBold", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCancel.ForeColor = System.Drawing.Color.Black;
            this.lblCancel.Location = new System.Drawing.Point(45, 8);
            this.lblCancel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCancel.Name = "lblCancel";
            this.lblCancel.Size = new System.Drawing.Size(101, 32);
            this.lblCancel.TabIndex = 2;
            this.lblCancel.Text = "CANCEL";
            this.lblCancel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tt.SetToolTip(this.lblCancel, "Return to Main Menu");
            this.lblCancel.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblGeneralSettings
            // 
            this.lblGeneralSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblGeneralSettings.BackColor = System.Drawing.Color.Transparent;
            this.lblGeneralSettings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblGeneralSettings.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblGeneralSettings.ForeColor = System.Drawing.Color.White;
            this.lblGeneralSettings.Location = new System.Drawing.Point(999, 732);
            this.lblGeneralSettings.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblGeneralSettings.Name = "lblGeneralSettings";
            this.lblGeneralSettings.Size = new System.Drawing.Size(111, 28);
            this.lblGeneralSettings.TabIndex = 25;
            this.lblGeneralSettings.Text = "SETTINGS";
            this.lblGeneralSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tt.SetToolTip(this.lblGeneralSettings, "Open settings window: storage and modality worklist servers, DICOM template etc.");
            this.lblGeneralSettings.Click += new System.EventHandler(this.btnDICOMSettings_Click);
            // 
            // btnUserManual
            // 
            this.btnUserManual.BackColor = System.Drawing.Color.Transparent;
            this.btnUserManual.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUserManual.FlatAppearance.BorderSize = 0;
            this.btnUserManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUserManual.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnUserManual.ForeColor = System.Drawing.Color.White;
            this.btnUserManual.Location = new System.Drawing.Point(183, 11);
            this.btnUserManual.Margin = new System.Windows.Forms.Padding(4);
            this.btnUserManual.Name = "btnUserManual";
            this.btnUserManual.Size = new System.Drawing.Size(165, 39);
            this.btnUserManual.TabIndex = 77;
            this.btnUserManual.Text = "USER MANUAL";
            this.tt.SetToolTip(this.btnUserManual, "Open user manual in PDF reader");
            this.btnUserManual.UseVisualStyleBackColor = false;
            this.btnUserManual.Click += new System.EventHandler(this.btnUserManual_Click);
            // 
            // lblUserManual
            // 
            this.lblUserManual.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUserManual.BackColor = System.Drawing.Color.Transparent;
            this.lblUserManual.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblUserManual.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblUserManual.ForeColor = System.Drawing.Color.White;
            this.lblUserManual.Location = new System.Drawing.Point(1136, 732);
            this.lblUserManual.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblUserManual.Name = "lblUserManual";
            this.lblUserManual.Size = new System.Drawing.Size(156, 28);
            this.lblUserManual.TabIndex = 28;
            this.lblUserManual.Text = "USER MANUAL";
            this.lblUserManual.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tt.SetToolTip(this.lblUserManual, "Open user manual in PDF reader");
            this.lblUserManual.Click += new System.EventHandler(this.btnUserManual_Click);
            // 
            // lblDownSetting
            // 
            this.lblDownSetting.BackColor = System.Drawing.Color.Transparent;
            this.lblDownSetting.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDownSetting.ForeColor = System.Drawing.Color.White;
            this.lblDownSetting.Location = new System.Drawing.Point(49, 10);
            this.lblDownSetting.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDownSetting.Name = "lblDownSetting";
            this.lblDownSetting.Size = new System.Drawing.Size(109, 42);
            this.lblDownSetting.TabIndex = 2;
            this.lblDownSetting.Text = "SETTINGS";
            this.lblDownSetting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tt.SetToolTip(this.lblDownSetting, "Open settings window: storage and modality worklist servers, DICOM template etc.");
            this.lblDownSetting.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // pnlBuy
            // 
            this.pnlBuy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.pnlBuy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlBuy.Controls.Add(this.barBuy);
            this.pnlBuy.Controls.Add(this.pbBuy);
            this.pnlBuy.Controls.Add(this.lblBuy);
            this.pnlBuy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlBuy.Location = new System.Drawing.Point(4, 4);
            this.pnlBuy.Margin = new System.Windows.Forms.Padding(4);
            this.pnlBuy.Name = "pnlBuy";
            this.pnlBuy.Size = new System.Drawing.Size(400, 133);
            this.pnlBuy.TabIndex = 5;
            this.tt.SetToolTip(this.pnlBuy, "Buy a license to enable all MODALIZER+ features");
            this.pnlBuy.Click += new System.EventHandler(this.pnlBuy_Click);
            // 
            // barBuy
            // 
            this.barBuy.BackColor = System.Drawing.Color.DarkSlateGray;
            this.barBuy.Location = new System.Drawing.Point(140, 36);
            this.barBuy.Name = "barBuy";
            this.barBuy.Size = new System.Drawing.Size(5, 64);
            this.barBuy.TabIndex = 4;
            this.barBuy.Click += new System.EventHandler(this.pnlBuy_Click);
            // 
            // pbBuy
            // 
            this.pbBuy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbBuy.Image = ((System.Drawing.Image)(resources.GetObject("pbBuy.Image")));
            this.pbBuy.Location = new System.Drawing.Point(16, 16);
            this.pbBuy.Name = "pbBuy";
            this.pbBuy.Size = new System.Drawing.Size(100, 100);
            this.pbBuy.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbBuy.TabIndex = 3;
            this.pbBuy.TabStop = false;
            this.pbBuy.Click += new System.EventHandler(this.pnlBuy_Click);
            // 
            // lblBuy
            // 
            this.lblBuy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.lblBuy.Font = new System.Drawing.Font("Open Sans SemiBold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblBuy.ForeColor = System.Drawing.Color.Black;
            this.lblBuy.Location = new System.Drawing.Point(160, 36);
            this.lblBuy.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBuy.Name = "lblBuy";
            this.lblBuy.Size = new System.Drawing.Size(150, 64);
            this.lblBuy.TabIndex = 0;
            this.lblBuy.Text = "BUY\r\nLICENSE";
            this.lblBuy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tt.SetToolTip(this.lblBuy, "Key in manually patient information and start a new procedure");
            this.lblBuy.Click += new System.EventHandler(this.pnlBuy_Click);
            // 
            // pnlActivate
            // 
            this.pnlActivate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.pnlActivate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlActivate.Controls.Add(this.barActivate);
            this.pnlActivate.Controls.Add(this.pbActivate);
            this.pnlActivate.Controls.Add(this.lblActivate);
            this.pnlActivate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlActivate.Location = new System.Drawing.Point(420, 4);
            this.pnlActivate.Margin = new System.Windows.Forms.Padding(4);
            this.pnlActivate.Name = "pnlActivate";
            this.pnlActivate.Size = new System.Drawing.Size(400, 133);
            this.pnlActivate.TabIndex = 5;
            this.tt.SetToolTip(this.pnlActivate, "Unlock all MODALIZER+ features with an existing license");
            this.pnlActivate.Click += new System.EventHandler(this.pnlActivate_Click);
            // 
            // barActivate
            // 
            this.barActivate.BackColor = System.Drawing.Color.DarkSlateGray;
            this.barActivate.Location = new System.Drawing.Point(140, 36);
            this.barActivate.Name = "barActivate";
            this.barActivate.Size = new System.Drawing.Size(5, 64);
            this.barActivate.TabIndex = 4;
            this.barActivate.Click += new System.EventHandler(this.pnlActivate_Click);
            // 
            // pbActivate
            // 
            this.pbActivate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbActivate.Image = ((System.Drawing.Image)(resources.GetObject("pbActivate.Image")));
            this.pbActivate.Location = new System.Drawing.Point(16, 16);
            this.pbActivate.Name = "pbActivate";
            this.pbActivate.Size = new System.Drawing.Size(100, 100);
            this.pbActivate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbActivate.TabIndex = 3;
            this.pbActivate.TabStop = false;
            this.pbActivate.Click += new System.EventHandler(this.pnlActivate_Click);
            // 
            // lblActivate
            // 
            this.lblActivate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.lblActivate.Font = new System.Drawing.Font("Open Sans SemiBold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblActivate.ForeColor = System.Drawing.Color.Black;
            this.lblActivate.Location = new System.Drawing.Point(160, 36);
            this.lblActivate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblActivate.Name = "lblActivate";
            this.lblActivate.Size = new System.Drawing.Size(150, 64);
            this.lblActivate.TabIndex = 0;
            this.lblActivate.Text = "ACTIVATE";
            this.lblActivate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tt.SetToolTip(this.lblActivate, "Key in manually patient information and start a new procedure");
            this.lblActivate.Click += new System.EventHandler(this.pnlActivate_Click);
            // 
            // pnlEvaluate
            // 
            this.pnlEvaluate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.pnlEvaluate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlEvaluate.Controls.Add(this.barEvaluate);
            this.pnlEvaluate.Controls.Add(this.pbEvaluate);
            this.pnlEvaluate.Controls.Add(this.lblEvaluate);
            this.pnlEvaluate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlEvaluate.Location = new System.Drawing.Point(835, 4);
            this.pnlEvaluate.Margin = new System.Windows.Forms.Padding(4);
            this.pnlEvaluate.Name = "pnlEvaluate";
            this.pnlEvaluate.Size = new System.Drawing.Size(400, 133);
            this.pnlEvaluate.TabIndex = 5;
            this.tt.SetToolTip(this.pnlEvaluate, "Key in manually patient information and start a new procedure");
            this.pnlEvaluate.Click += new System.EventHandler(this.pnlEvaluate_Click);
            // 
            // barEvaluate
            // 
            this.barEvaluate.BackColor = System.Drawing.Color.DarkSlateGray;
            this.barEvaluate.Location = new System.Drawing.Point(140, 36);
            this.barEvaluate.Name = "barEvaluate";
            this.barEvaluate.Size = new System.Drawing.Size(5, 64);
            this.barEvaluate.TabIndex = 4;
            this.barEvaluate.Click += new System.EventHandler(this.pnlEvaluate_Click);
            // 
            // pbEvaluate
            // 
            this.pbEvaluate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbEvaluate.Image = ((System.Drawing.Image)(resources.GetObject("pbEvaluate.Image")));
            this.pbEvaluate.Location = new System.Drawing.Point(16, 16);
            this.pbEvaluate.Name = "pbEvaluate";
            this.pbEvaluate.Size = new System.Drawing.Size(100, 100);
            this.pbEvaluate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbEvaluate.TabIndex = 3;
            this.pbEvaluate.TabStop = false;
            this.pbEvaluate.Click += new System.EventHandler(this.pnlEvaluate_Click);
            // 
            // lblEvaluate
            // 
            this.lblEvaluate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.lblEvaluate.Font = new System.Drawing.Font("Open Sans SemiBold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblEvaluate.ForeColor = System.Drawing.Color.Black;
            this.lblEvaluate.Location = new System.Drawing.Point(160, 36);
            this.lblEvaluate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblEvaluate.Name = "lblEvaluate";
            this.lblEvaluate.Size = new System.Drawing.Size(150, 64);
            this.lblEvaluate.TabIndex = 0;
            this.lblEvaluate.Text = "EVALUATE";
            this.lblEvaluate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tt.SetToolTip(this.lblEvaluate, "Get a 30 days trial license");
            this.lblEvaluate.Click += new System.EventHandler(this.pnlEvaluate_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.AllowDrop = true;
            this.pnlMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(19)))), ((int)(((byte)(92)))), ((int)(((byte)(146)))));
            this.pnlMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlMain.BackgroundImage")));
            this.pnlMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlMain.Controls.Add(this.pnlDiv4);
            this.pnlMain.Controls.Add(this.pnlDiv3);
            this.pnlMain.Controls.Add(this.pnlUpperLine);
            this.pnlMain.Controls.Add(this.lblUserManual);
            this.pnlMain.Controls.Add(this.pbUseTLS);
            this.pnlMain.Controls.Add(this.lblListenerStatus);
            this.pnlMain.Controls.Add(this.lblGeneralSettings);
            this.pnlMain.Controls.Add(this.lblVersion);
            this.pnlMain.Controls.Add(this.lblTitle);
            this.pnlMain.Controls.Add(this.lblActivate_btm);
            this.pnlMain.Controls.Add(this.pnlButtons);
            this.pnlMain.Controls.Add(this.lblExpirationDays);
            this.pnlMain.Controls.Add(this.pnlDownLine);
            this.pnlMain.Controls.Add(this.lblMoreInfo);
            this.pnlMain.Controls.Add(this.pbDALVONEXLogo);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(4);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1344, 783);
            this.pnlMain.TabIndex = 5;
            this.pnlMain.DragDrop += new System.Windows.Forms.DragEventHandler(this.pnlMain_DragDrop);
            this.pnlMain.DragEnter += new System.Windows.Forms.DragEventHandler(this.pnlMain_DragEnter);
            // 
            // pnlDiv4
            // 
            this.pnlDiv4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDiv4.BackColor = System.Drawing.Color.White;
            this.pnlDiv4.Location = new System.Drawing.Point(984, 737);
            this.pnlDiv4.Margin = new System.Windows.Forms.Padding(4);
            this.pnlDiv4.Name = "pnlDiv4";
            this.pnlDiv4.Size = new System.Drawing.Size(3, 20);
            this.pnlDiv4.TabIndex = 81;
            this.pnlDiv4.Visible = false;
            // 
            // pnlDiv3
            // 
            this.pnlDiv3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDiv3.BackColor = System.Drawing.Color.White;
            this.pnlDiv3.Location = new System.Drawing.Point(1119, 737);
            this.pnlDiv3.Margin = new System.Windows.Forms.Padding(4);
            this.pnlDiv3.Name = "pnlDiv3";
            this.pnlDiv3.Size = new System.Drawing.Size(3, 20);
            this.pnlDiv3.TabIndex = 80;
            // 
            // pnlUpperLine
            // 
            this.pnlUpperLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlUpperLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(41)))), ((int)(((byte)(66)))));
            this.pnlUpperLine.Location = new System.Drawing.Point(53, 202);
            this.pnlUpperLine.Margin = new System.Windows.Forms.Padding(4);
            this.pnlUpperLine.Name = "pnlUpperLine";
            this.pnlUpperLine.Size = new System.Drawing.Size(1239, 2);
            this.pnlUpperLine.TabIndex = 22;
            // 
            // pbUseTLS
            // 
            this.pbUseTLS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbUseTLS.BackColor = System.Drawing.Color.Transparent;
            this.pbUseTLS.Location = new System.Drawing.Point(1067, 210);
            this.pbUseTLS.Margin = new System.Windows.Forms.Padding(4);
            this.pbUseTLS.Name = "pbUseTLS";
            this.pbUseTLS.Size = new System.Drawing.Size(41, 37);
            this.pbUseTLS.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbUseTLS.TabIndex = 27;
            this.pbUseTLS.TabStop = false;
            // 
            // lblListenerStatus
            // 
            this.lblListenerStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblListenerStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblListenerStatus.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblListenerStatus.ForeColor = System.Drawing.Color.Black;
            this.lblListenerStatus.Location = new System.Drawing.Point(1108, 210);
            this.lblListenerStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblListenerStatus.Name = "lblListenerStatus";
            this.lblListenerStatus.Size = new System.Drawing.Size(153, 25);
            this.lblListenerStatus.TabIndex = 26;
            this.lblListenerStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(41)))), ((int)(((byte)(66)))));
            this.lblVersion.Location = new System.Drawing.Point(52, 210);
            this.lblVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(205, 23);
            this.lblVersion.TabIndex = 14;
            this.lblVersion.Text = "Version 10.10.10.10";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Arial Black", 39.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(41)))), ((int)(((byte)(66)))));
            this.lblTitle.Location = new System.Drawing.Point(31, 97);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(553, 101);
            this.lblTitle.TabIndex = 24;
            this.lblTitle.Text = "MODALIZER+";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblActivate_btm
            // 
            this.lblActivate_btm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblActivate_btm.BackColor = System.Drawing.Color.Transparent;
            this.lblActivate_btm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblActivate_btm.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblActivate_btm.ForeColor = System.Drawing.Color.White;
            this.lblActivate_btm.Location = new System.Drawing.Point(868, 732);
            this.lblActivate_btm.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblActivate_btm.Name = "lblActivate_btm";
            this.lblActivate_btm.Size = new System.Drawing.Size(108, 28);
            this.lblActivate_btm.TabIndex = 23;
            this.lblActivate_btm.Text = "ACTIVATE";
            this.lblActivate_btm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblActivate_btm.Visible = false;
            this.lblActivate_btm.Click += new System.EventHandler(this.lblActivate_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtons.Controls.Add(this.pnlEvaluate);
            this.pnlButtons.Controls.Add(this.pnlActivate);
            this.pnlButtons.Controls.Add(this.pnlBuy);
            this.pnlButtons.Controls.Add(this.pnlView);
            this.pnlButtons.Controls.Add(this.pnlNewPatient);
            this.pnlButtons.Controls.Add(this.pnlQueryRetrieve);
            this.pnlButtons.Controls.Add(this.pnlLocalArchive);
            this.pnlButtons.Controls.Add(this.pnlDICOMDir);
            this.pnlButtons.Controls.Add(this.pnlModalityWorklist);
            this.pnlButtons.Cursor = System.Windows.Forms.Cursors.AppStarting;
            this.pnlButtons.Enabled = false;
            this.pnlButtons.Location = new System.Drawing.Point(53, 255);
            this.pnlButtons.Margin = new System.Windows.Forms.Padding(4);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(1239, 443);
            this.pnlButtons.TabIndex = 18;
            // 
            // lblExpirationDays
            // 
            this.lblExpirationDays.BackColor = System.Drawing.Color.Transparent;
            this.lblExpirationDays.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpirationDays.ForeColor = System.Drawing.Color.Red;
            this.lblExpirationDays.Location = new System.Drawing.Point(44, 9);
            this.lblExpirationDays.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblExpirationDays.Name = "lblExpirationDays";
            this.lblExpirationDays.Size = new System.Drawing.Size(1000, 28);
            this.lblExpirationDays.TabIndex = 16;
            this.lblExpirationDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblExpirationDays.Visible = false;
            this.lblExpirationDays.VisibleChanged += new System.EventHandler(this.lblExpirationDays_VisibleChanged);
            // 
            // pnlDownLine
            // 
            this.pnlDownLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDownLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(182)))), ((int)(((byte)(204)))));
            this.pnlDownLine.Location = new System.Drawing.Point(53, 706);
            this.pnlDownLine.Margin = new System.Windows.Forms.Padding(4);
            this.pnlDownLine.Name = "pnlDownLine";
            this.pnlDownLine.Size = new System.Drawing.Size(1239, 2);
            this.pnlDownLine.TabIndex = 21;
            // 
            // lblMoreInfo
            // 
            this.lblMoreInfo.AutoSize = true;
            this.lblMoreInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblMoreInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMoreInfo.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblMoreInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(41)))), ((int)(((byte)(66)))));
            this.lblMoreInfo.Location = new System.Drawing.Point(276, 210);
            this.lblMoreInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblMoreInfo.Name = "lblMoreInfo";
            this.lblMoreInfo.Size = new System.Drawing.Size(103, 23);
            this.lblMoreInfo.TabIndex = 17;
            this.lblMoreInfo.Text = "More Info";
            this.lblMoreInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblMoreInfo.Click += new System.EventHandler(this.lblMoreInfo_Click);
            // 
            // pbDALVONEXLogo
            // 
            this.pbDALVONEXLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbDALVONEXLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbDALVONEXLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbDALVONEXLogo.Image")));
            this.pbDALVONEXLogo.Location = new System.Drawing.Point(1067, 109);
            this.pbDALVONEXLogo.Margin = new System.Windows.Forms.Padding(4);
            this.pbDALVONEXLogo.Name = "pbDALVONEXLogo";
            this.pbDALVONEXLogo.Size = new System.Drawing.Size(225, 105);
            this.pbDALVONEXLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbDALVONEXLogo.TabIndex = 29;
            this.pbDALVONEXLogo.TabStop = false;
            // 
            // pnlCaption
            // 
            this.pnlCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(161)))), ((int)(((byte)(174)))), ((int)(((byte)(187)))));
            this.pnlCaption.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlCaption.Controls.Add(this.pnlDiv2);
            this.pnlCaption.Controls.Add(this.pnlDiv1);
            this.pnlCaption.Controls.Add(this.lblDownSetting);
            this.pnlCaption.Controls.Add(this.btnUserManual);
            this.pnlCaption.Controls.Add(this.btnNext);
            this.pnlCaption.Controls.Add(this.btnBack);
            this.pnlCaption.Controls.Add(this.btnClose);
            this.pnlCaption.Controls.Add(this.btnActivate);
            this.pnlCaption.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCaption.Location = new System.Drawing.Point(0, 783);
            this.pnlCaption.Margin = new System.Windows.Forms.Padding(4);
            this.pnlCaption.Name = "pnlCaption";
            this.pnlCaption.Size = new System.Drawing.Size(1344, 63);
            this.pnlCaption.TabIndex = 4;
            this.pnlCaption.Visible = false;
            // 
            // pnlDiv2
            // 
            this.pnlDiv2.BackColor = System.Drawing.Color.White;
            this.pnlDiv2.Location = new System.Drawing.Point(355, 21);
            this.pnlDiv2.Margin = new System.Windows.Forms.Padding(4);
            this.pnlDiv2.Name = "pnlDiv2";
            this.pnlDiv2.Size = new System.Drawing.Size(3, 20);
            this.pnlDiv2.TabIndex = 79;
            this.pnlDiv2.Visible = false;
            // 
            // pnlDiv1
            // 
            this.pnlDiv1.BackColor = System.Drawing.Color.White;
            this.pnlDiv1.Location = new System.Drawing.Point(171, 21);
            this.pnlDiv1.Margin = new System.Windows.Forms.Padding(4);
            this.pnlDiv1.Name = "pnlDiv1";
            this.pnlDiv1.Size = new System.Drawing.Size(3, 20);
            this.pnlDiv1.TabIndex = 78;
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.BackColor = System.Drawing.Color.White;
            this.btnNext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnNext.BackgroundImage")));
            this.btnNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnNext.Controls.Add(this.lblNext);
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.Location = new System.Drawing.Point(1149, 6);
            this.btnNext.Margin = new System.Windows.Forms.Padding(4);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(143, 44);
            this.btnNext.TabIndex = 76;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // lblNext
            // 
            this.lblNext.BackColor = System.Drawing.Color.White;
            this.lblNext.Font = new System.Drawing.Font("Open Sans SemiBold", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblNext.ForeColor = System.Drawing.Color.Black;
            this.lblNext.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNext.Location = new System.Drawing.Point(49, 7);
            this.lblNext.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNext.Name = "lblNext";
            this.lblNext.Size = new System.Drawing.Size(90, 32);
            this.lblNext.TabIndex = 2;
            this.lblNext.Text = "NEXT";
            this.lblNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBack.BackColor = System.Drawing.Color.White;
            this.btnBack.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnBack.BackgroundImage")));
            this.btnBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnBack.Controls.Add(this.lblBack);
            this.btnBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBack.Location = new System.Drawing.Point(1004, 6);
            this.btnBack.Margin = new System.Windows.Forms.Padding(4);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(143, 44);
            this.btnBack.TabIndex = 75;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // lblBack
            // 
            this.lblBack.BackColor = System.Drawing.Color.White;
            this.lblBack.Font = new System.Drawing.Font("Open Sans SemiBold", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblBack.ForeColor = System.Drawing.Color.Black;
            this.lblBack.Location = new System.Drawing.Point(48, 7);
            this.lblBack.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBack.Name = "lblBack";
            this.lblBack.Size = new System.Drawing.Size(91, 32);
            this.lblBack.TabIndex = 2;
            this.lblBack.Text = "BACK";
            this.lblBack.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // contextMenu
            // 
            this.contextMenu.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemOpen,
            this.toolStripSeparator2,
            this.toolStripMenuItemExit});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.ShowImageMargin = false;
            this.contextMenu.Size = new System.Drawing.Size(90, 58);
            this.contextMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenu_ItemClicked_1);
            // 
            // toolStripMenuItemOpen
            // 
            this.toolStripMenuItemOpen.Name = "toolStripMenuItemOpen";
            this.toolStripMenuItemOpen.Size = new System.Drawing.Size(89, 24);
            this.toolStripMenuItemOpen.Text = "Open";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(86, 6);
            // 
            // toolStripMenuItemExit
            // 
            this.toolStripMenuItemExit.Name = "toolStripMenuItemExit";
            this.toolStripMenuItemExit.Size = new System.Drawing.Size(89, 24);
            this.toolStripMenuItemExit.Text = "Exit";
            // 
            // mnuConvert
            // 
            this.mnuConvert.DropShadowEnabled = false;
            this.mnuConvert.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mnuConvert.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newPatientToolStripMenuItem,
            this.localArchiveToolStripMenuItem,
            this.worklistToolStripMenuItem,
            this.currentlyOpenToolStripMenuItem,
            this.sepTagEdit,
            this.tsSave});
            this.mnuConvert.Name = "mnuConvert";
            this.mnuConvert.ShowImageMargin = false;
            this.mnuConvert.Size = new System.Drawing.Size(162, 130);
            // 
            // newPatientToolStripMenuItem
            // 
            this.newPatientToolStripMenuItem.Name = "newPatientToolStripMenuItem";
            this.newPatientToolStripMenuItem.Size = new System.Drawing.Size(161, 24);
            this.newPatientToolStripMenuItem.Text = "New Patient";
            this.newPatientToolStripMenuItem.Click += new System.EventHandler(this.newPatientToolStripMenuItem_Click);
            // 
            // localArchiveToolStripMenuItem
            // 
            this.localArchiveToolStripMenuItem.Name = "localArchiveToolStripMenuItem";
            this.localArchiveToolStripMenuItem.Size = new System.Drawing.Size(161, 24);
            this.localArchiveToolStripMenuItem.Text = "Local Archive";
            this.localArchiveToolStripMenuItem.Click += new System.EventHandler(this.loacalArchiveToolStripMenuItem_Click);
            // 
            // worklistToolStripMenuItem
            // 
            this.worklistToolStripMenuItem.Name = "worklistToolStripMenuItem";
            this.worklistToolStripMenuItem.Size = new System.Drawing.Size(161, 24);
            this.worklistToolStripMenuItem.Text = "Worklist";
            this.worklistToolStripMenuItem.Click += new System.EventHandler(this.worklistToolStripMenuItem_Click);
            // 
            // currentlyOpenToolStripMenuItem
            // 
            this.currentlyOpenToolStripMenuItem.Name = "currentlyOpenToolStripMenuItem";
            this.currentlyOpenToolStripMenuItem.Size = new System.Drawing.Size(161, 24);
            this.currentlyOpenToolStripMenuItem.Text = "Currently Open...";
            // 
            // sepTagEdit
            // 
            this.sepTagEdit.Name = "sepTagEdit";
            this.sepTagEdit.Size = new System.Drawing.Size(158, 6);
            // 
            // tsSave
            // 
            this.tsSave.Name = "tsSave";
            this.tsSave.Size = new System.Drawing.Size(161, 24);
            this.tsSave.Text = "Save Edits";
            this.tsSave.Click += new System.EventHandler(this.tsSave_Click);
            // 
            // StartForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(83)))), ((int)(((byte)(136)))));
            this.ClientSize = new System.Drawing.Size(1344, 846);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlCaption);
            this.Controls.Add(this.pnlContainer);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(1359, 883);
            this.Name = "StartForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MODALIZER+";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StartForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.StartForm_FormClosed);
            this.Load += new System.EventHandler(this.StartForm_Load);
            this.Shown += new System.EventHandler(this.StartForm_Shown);
            this.SizeChanged += new System.EventHandler(this.StartForm_SizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.StartForm_KeyDown);
            this.Resize += new System.EventHandler(this.StartForm_Resize);
            this.pnlQueryRetrieve.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbQueryRetrieve)).EndInit();
            this.pnlModalityWorklist.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbWorklist)).EndInit();
            this.pnlLocalArchive.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbLocalArchive)).EndInit();
            this.pnlView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbViewer)).EndInit();
            this.pnlNewPatient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbNewPatient)).EndInit();
            this.pnlDICOMDir.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbDicomDir)).EndInit();
            this.btnClose.ResumeLayout(false);
            this.pnlBuy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbBuy)).EndInit();
            this.pnlActivate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbActivate)).EndInit();
            this.pnlEvaluate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbEvaluate)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbUseTLS)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbDALVONEXLogo)).EndInit();
            this.pnlCaption.ResumeLayout(false);
            this.btnNext.ResumeLayout(false);
            this.btnBack.ResumeLayout(false);
            this.contextMenu.ResumeLayout(false);
            this.mnuConvert.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlCaption;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlDICOMDir;
        private System.Windows.Forms.Panel pnlNewPatient;
        private System.Windows.Forms.Panel pnlLocalArchive;
        private System.Windows.Forms.Panel pnlModalityWorklist;
        private System.Windows.Forms.Panel pnlContainer;
        private System.Windows.Forms.Button btnActivate;
        private System.Windows.Forms.ToolTip tt;
        private System.Windows.Forms.Panel pnlView;
        private System.Windows.Forms.Panel pnlQueryRetrieve;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblExpirationDays;
        private System.Windows.Forms.Label lblMoreInfo;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Label lblNewPatient;
        private System.Windows.Forms.Label lblQueryRetrieve;
        private System.Windows.Forms.Label lblModalityWorklist;
        private System.Windows.Forms.Label lblView;
        private System.Windows.Forms.Label lblDICOMDIR;
        private System.Windows.Forms.Label lblLocalArchive;
        private System.Windows.Forms.Panel pnlDownLine;
        private System.Windows.Forms.Panel pnlUpperLine;
        private System.Windows.Forms.Panel btnClose;
        private System.Windows.Forms.Label lblCancel;
        private System.Windows.Forms.Panel btnNext;
        private System.Windows.Forms.Label lblNext;
        private System.Windows.Forms.Panel btnBack;
        private System.Windows.Forms.Label lblBack;
        private System.Windows.Forms.Label lblActivate_btm;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblGeneralSettings;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExit;
        private System.Windows.Forms.Label lblListenerStatus;
        private System.Windows.Forms.PictureBox pbUseTLS;
        private System.Windows.Forms.Button btnUserManual;
        private System.Windows.Forms.Label lblUserManual;
        private System.Windows.Forms.PictureBox pbDALVONEXLogo;
        private System.Windows.Forms.Panel pnlDiv3;
        private System.Windows.Forms.Panel pnlDiv2;
        private System.Windows.Forms.Panel pnlDiv1;
        private System.Windows.Forms.Panel pnlDiv4;
        internal System.Windows.Forms.Label lblDownSetting;
        private System.Windows.Forms.ContextMenuStrip mnuConvert;
        private System.Windows.Forms.ToolStripMenuItem newPatientToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem localArchiveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem worklistToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem currentlyOpenToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator sepTagEdit;
        private System.Windows.Forms.ToolStripMenuItem tsSave;
        private System.Windows.Forms.PictureBox pbWorklist;
        private System.Windows.Forms.Panel barWorklist;
        private System.Windows.Forms.Panel barNewPatient;
        private System.Windows.Forms.PictureBox pbNewPatient;
        private System.Windows.Forms.PictureBox pbQueryRetrieve;
        private System.Windows.Forms.Panel barQueryRetrieve;
        private System.Windows.Forms.PictureBox pbDicomDir;
        private System.Windows.Forms.Panel barpbDicomDir;
        private System.Windows.Forms.Panel barLocalArchive;
        private System.Windows.Forms.PictureBox pbLocalArchive;
        private System.Windows.Forms.PictureBox pbViewer;
        private System.Windows.Forms.Panel barViewer;
        private System.Windows.Forms.Panel pnlEvaluate;
        private System.Windows.Forms.Panel barEvaluate;
        private System.Windows.Forms.PictureBox pbEvaluate;
        private System.Windows.Forms.Label lblEvaluate;
        private System.Windows.Forms.Panel pnlActivate;
        private System.Windows.Forms.Panel barActivate;
        private System.Windows.Forms.PictureBox pbActivate;
        private System.Windows.Forms.Label lblActivate;
        private System.Windows.Forms.Panel pnlBuy;
        private System.Windows.Forms.Panel barBuy;
        private System.Windows.Forms.PictureBox pbBuy;
        private System.Windows.Forms.Label lblBuy;
    }
}
