namespace DICOMIZER
{
    partial class DICOMDIR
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pbCaption = new System.Windows.Forms.PictureBox();
            this.lblScreenTitle = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlDumbLine1 = new System.Windows.Forms.Panel();
            this.pnlDumbLine = new System.Windows.Forms.Panel();
            this.tt = new System.Windows.Forms.ToolTip(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.btnAddStudies = new System.Windows.Forms.Button();
            this.dgvStudies = new System.Windows.Forms.DataGridView();
            this.clmName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmStudyDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmModalities = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmStudyDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmImages = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlArchive = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.lbSources = new System.Windows.Forms.ListBox();
            this.btnAddFolder = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDestination = new System.Windows.Forms.TextBox();
            this.btnBrowseDestination = new System.Windows.Forms.Button();
            this.cbCopyApplication = new System.Windows.Forms.CheckBox();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.prBar = new System.Windows.Forms.ProgressBar();
            this.pnlLine = new System.Windows.Forms.Panel();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pbCaption)).BeginInit();
            this.pnlDumbLine1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStudies)).BeginInit();
            this.pnlArchive.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbCaption
            // 
            this.pbCaption.BackColor = System.Drawing.Color.Transparent;
            this.pbCaption.BackgroundImage = global::MODALIZERPlus.Properties.Resources.DICOMDIR;
            this.pbCaption.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbCaption.Location = new System.Drawing.Point(53, 26);
            this.pbCaption.Margin = new System.Windows.Forms.Padding(4);
            this.pbCaption.Name = "pbCaption";
            this.pbCaption.Size = new System.Drawing.Size(80, 80);
            this.pbCaption.TabIndex = 99;
            this.pbCaption.TabStop = false;
            // 
            // lblScreenTitle
            // 
            this.lblScreenTitle.AutoSize = true;
            this.lblScreenTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblScreenTitle.Font = new System.Drawing.Font("Open Sans SemiBold", 21F);
            this.lblScreenTitle.ForeColor = System.Drawing.Color.White;
            this.lblScreenTitle.Location = new System.Drawing.Point(141, 39);
            this.lblScreenTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblScreenTitle.Name = "lblScreenTitle";
            this.lblScreenTitle.Size = new System.Drawing.Size(394, 50);
            this.lblScreenTitle.TabIndex = 100;
            this.lblScreenTitle.Text = "EXPORT";
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Arial Black", 24F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(912, 38);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(335, 49);
            this.lblTitle.TabIndex = 110;
            this.lblTitle.Text = "MODALIZER+";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlDumbLine1
            // 
            this.pnlDumbLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDumbLine1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(28)))), ((int)(((byte)(31)))));
            this.pnlDumbLine1.BackgroundImage = global::MODALIZERPlus.Properties.Resources.TitlesBackground;
            this.pnlDumbLine1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlDumbLine1.Location = new System.Drawing.Point(0, 0);
            this.pnlDumbLine1.Margin = new System.Windows.Forms.Padding(4);
            this.pnlDumbLine1.Name = "pnlDumbLine1";
            this.pnlDumbLine1.Size = new System.Drawing.Size(1280, 133);
            this.pnlDumbLine1.TabIndex = 159;
            this.pnlDumbLine1.Controls.Add(this.pbCaption);
            this.pnlDumbLine1.Controls.Add(this.lblScreenTitle);
            this.pnlDumbLine1.Controls.Add(this.lblTitle);
            // 
            // pnlDumbLine
            // 
            this.pnlDumbLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDumbLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(162)))), ((int)(((byte)(120)))));
            this.pnlDumbLine.Location = new System.Drawing.Point(0, 124);
            this.pnlDumbLine.Margin = new System.Windows.Forms.Padding(4);
            this.pnlDumbLine.Name = "pnlDumbLine";
            this.pnlDumbLine.Size = new System.Drawing.Size(1280, 7);
            this.pnlDumbLine.TabIndex = 158;
            // 
            // tt
            // 
            this.tt.AutoPopDelay = 20000;
            this.tt.InitialDelay = 500;
            this.tt.ReshowDelay = 100;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.label1.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(690, 21);
            this.label1.TabIndex = 90;
            this.label1.Text = "Local archive studies (select rows and click \"ADD SELECTED STUDIES\")";
            // 
            // btnAddStudies
            // 
            this.btnAddStudies.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddStudies.BackColor = System.Drawing.Color.White;
            this.btnAddStudies.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddStudies.FlatAppearance.BorderSize = 0;
            this.btnAddStudies.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddStudies.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.btnAddStudies.ForeColor = System.Drawing.Color.Black;
            this.btnAddStudies.Location = new System.Drawing.Point(960, 3);
            this.btnAddStudies.Margin = new System.Windows.Forms.Padding(4);
            this.btnAddStudies.Name = "btnAddStudies";
            this.btnAddStudies.Size = new System.Drawing.Size(200, 33);
            this.btnAddStudies.TabIndex = 2;
            this.btnAddStudies.Text = "ADD SELECTED STUDIES";
            this.btnAddStudies.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAddStudies.UseCompatibleTextRendering = true;
            this.btnAddStudies.UseVisualStyleBackColor = false;
            this.btnAddStudies.Click += new System.EventHandler(this.btnAddStudies_Click);
            // 
            // dgvStudies
            // 
            this.dgvStudies.AllowUserToAddRows = false;
            this.dgvStudies.AllowUserToDeleteRows = false;
            this.dgvStudies.AllowUserToResizeRows = false;
            this.dgvStudies.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvStudies.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvStudies.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.dgvStudies.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvStudies.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgvStudies.ColumnHeadersHeight = 40;
            this.dgvStudies.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmName,
            this.clmID,
            this.clmStudyDate,
            this.clmModalities,
            this.clmStudyDescription,
            this.clmImages});
            this.dgvStudies.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvStudies.EnableHeadersVisualStyles = false;
            this.dgvStudies.Location = new System.Drawing.Point(10, 40);
            this.dgvStudies.Margin = new System.Windows.Forms.Padding(4);
            this.dgvStudies.MultiSelect = true;
            this.dgvStudies.Name = "dgvStudies";
            this.dgvStudies.ReadOnly = true;
            this.dgvStudies.RowHeadersVisible = false;
            this.dgvStudies.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvStudies.Size = new System.Drawing.Size(1150, 150);
            this.dgvStudies.TabIndex = 1;
            // 
            // clmName
            // 
            this.clmName.DataPropertyName = "Patient_Name";
            this.clmName.HeaderText = "Patient Name";
            this.clmName.MinimumWidth = 6;
            this.clmName.Name = "clmName";
            this.clmName.ReadOnly = true;
            // 
            // clmID
            // 
            this.clmID.DataPropertyName = "Patient_ID";
            this.clmID.HeaderText = "Patient ID";
            this.clmID.MinimumWidth = 6;
            this.clmID.Name = "clmID";
            this.clmID.ReadOnly = true;
            // 
            // clmStudyDate
            // 
            this.clmStudyDate.DataPropertyName = "Study_Date";
            this.clmStudyDate.HeaderText = "Study Date";
            this.clmStudyDate.MinimumWidth = 6;
            this.clmStudyDate.Name = "clmStudyDate";
            this.clmStudyDate.ReadOnly = true;
            // 
            // clmModalities
            // 
            this.clmModalities.DataPropertyName = "Modalities_In_Study";
            this.clmModalities.HeaderText = "Modalities";
            this.clmModalities.MinimumWidth = 6;
            this.clmModalities.Name = "clmModalities";
            this.clmModalities.ReadOnly = true;
            // 
            // clmStudyDescription
            // 
            this.clmStudyDescription.DataPropertyName = "Study_Description";
            this.clmStudyDescription.HeaderText = "Study Description";
            this.clmStudyDescription.MinimumWidth = 6;
            this.clmStudyDescription.Name = "clmStudyDescription";
            this.clmStudyDescription.ReadOnly = true;
            // 
            // clmImages
            // 
            this.clmImages.DataPropertyName = "Images_Num";
            this.clmImages.HeaderText = "Images";
            this.clmImages.MinimumWidth = 6;
            this.clmImages.Name = "clmImages";
            this.clmImages.ReadOnly = true;
            // 
            // pnlArchive
            // 
            this.pnlArchive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlArchive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.pnlArchive.Location = new System.Drawing.Point(53, 151);
            this.pnlArchive.Margin = new System.Windows.Forms.Padding(4);
            this.pnlArchive.Name = "pnlArchive";
            this.pnlArchive.Size = new System.Drawing.Size(1173, 200);
            this.pnlArchive.TabIndex = 91;
            this.pnlArchive.Controls.Add(this.label1);
            this.pnlArchive.Controls.Add(this.btnAddStudies);
            this.pnlArchive.Controls.Add(this.dgvStudies);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(10, 14);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(400, 21);
            this.label2.TabIndex = 92;
            this.label2.Text = "Studies and folders to export:";
            // 
            // lbSources
            // 
            this.lbSources.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSources.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(237)))), ((int)(((byte)(239)))));
            this.lbSources.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lbSources.FormattingEnabled = true;
            this.lbSources.Location = new System.Drawing.Point(10, 44);
            this.lbSources.Margin = new System.Windows.Forms.Padding(4);
            this.lbSources.Name = "lbSources";
            this.lbSources.Size = new System.Drawing.Size(940, 180);
            this.lbSources.TabIndex = 3;
            // 
            // btnAddFolder
            // 
            this.btnAddFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddFolder.BackColor = System.Drawing.Color.White;
            this.btnAddFolder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddFolder.FlatAppearance.BorderSize = 0;
            this.btnAddFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddFolder.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.btnAddFolder.ForeColor = System.Drawing.Color.Black;
            this.btnAddFolder.Location = new System.Drawing.Point(960, 44);
            this.btnAddFolder.Margin = new System.Windows.Forms.Padding(4);
            this.btnAddFolder.Name = "btnAddFolder";
            this.btnAddFolder.Size = new System.Drawing.Size(200, 33);
            this.btnAddFolder.TabIndex = 4;
            this.btnAddFolder.Text = "ADD FOLDER";
            this.btnAddFolder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAddFolder.UseCompatibleTextRendering = true;
            this.btnAddFolder.UseVisualStyleBackColor = false;
            this.btnAddFolder.Click += new System.EventHandler(this.btnAddFolder_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.BackColor = System.Drawing.Color.White;
            this.btnRemove.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRemove.FlatAppearance.BorderSize = 0;
            this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemove.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.btnRemove.ForeColor = System.Drawing.Color.Black;
            this.btnRemove.Location = new System.Drawing.Point(960, 84);
            this.btnRemove.Margin = new System.Windows.Forms.Padding(4);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(200, 33);
            this.btnRemove.TabIndex = 5;
            this.btnRemove.Text = "REMOVE";
            this.btnRemove.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRemove.UseCompatibleTextRendering = true;
            this.btnRemove.UseVisualStyleBackColor = false;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(10, 248);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(200, 21);
            this.label3.TabIndex = 93;
            this.label3.Text = "Destination folder:";
            // 
            // txtDestination
            // 
            this.txtDestination.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDestination.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(237)))), ((int)(((byte)(239)))));
            this.txtDestination.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDestination.Font = new System.Drawing.Font("Arial", 11.25F);
            this.txtDestination.Location = new System.Drawing.Point(215, 244);
            this.txtDestination.Margin = new System.Windows.Forms.Padding(4);
            this.txtDestination.MinimumSize = new System.Drawing.Size(735, 18);
            this.txtDestination.Name = "txtDestination";
            this.txtDestination.Size = new System.Drawing.Size(735, 22);
            this.txtDestination.TabIndex = 6;
            // 
            // btnBrowseDestination
            // 
            this.btnBrowseDestination.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseDestination.BackColor = System.Drawing.Color.White;
            this.btnBrowseDestination.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBrowseDestination.FlatAppearance.BorderSize = 0;
            this.btnBrowseDestination.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrowseDestination.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.btnBrowseDestination.ForeColor = System.Drawing.Color.Black;
            this.btnBrowseDestination.Location = new System.Drawing.Point(960, 238);
            this.btnBrowseDestination.Margin = new System.Windows.Forms.Padding(4);
            this.btnBrowseDestination.Name = "btnBrowseDestination";
            this.btnBrowseDestination.Size = new System.Drawing.Size(200, 33);
            this.btnBrowseDestination.TabIndex = 7;
            this.btnBrowseDestination.Text = "BROWSE";
            this.btnBrowseDestination.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBrowseDestination.UseCompatibleTextRendering = true;
            this.btnBrowseDestination.UseVisualStyleBackColor = false;
            this.btnBrowseDestination.Click += new System.EventHandler(this.btnBrowseDestination_Click);
            // 
            // cbCopyApplication
            // 
            this.cbCopyApplication.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbCopyApplication.AutoSize = true;
            this.cbCopyApplication.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cbCopyApplication.Location = new System.Drawing.Point(215, 284);
            this.cbCopyApplication.Margin = new System.Windows.Forms.Padding(4);
            this.cbCopyApplication.Name = "cbCopyApplication";
            this.cbCopyApplication.Size = new System.Drawing.Size(300, 26);
            this.cbCopyApplication.TabIndex = 8;
            this.cbCopyApplication.Text = "Copy the viewer to the destination";
            this.cbCopyApplication.UseVisualStyleBackColor = true;
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.Font = new System.Drawing.Font("Verdana", 9F);
            this.pnlMain.Location = new System.Drawing.Point(53, 365);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(4);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1173, 335);
            this.pnlMain.TabIndex = 92;
            this.pnlMain.Controls.Add(this.label2);
            this.pnlMain.Controls.Add(this.lbSources);
            this.pnlMain.Controls.Add(this.btnAddFolder);
            this.pnlMain.Controls.Add(this.btnRemove);
            this.pnlMain.Controls.Add(this.label3);
            this.pnlMain.Controls.Add(this.txtDestination);
            this.pnlMain.Controls.Add(this.btnBrowseDestination);
            this.pnlMain.Controls.Add(this.cbCopyApplication);
            // 
            // prBar
            // 
            this.prBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.prBar.Location = new System.Drawing.Point(0, 124);
            this.prBar.Margin = new System.Windows.Forms.Padding(4);
            this.prBar.Name = "prBar";
            this.prBar.Size = new System.Drawing.Size(1280, 7);
            this.prBar.TabIndex = 160;
            this.prBar.Visible = false;
            // 
            // pnlLine
            // 
            this.pnlLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(191)))), ((int)(((byte)(204)))));
            this.pnlLine.Location = new System.Drawing.Point(53, 716);
            this.pnlLine.Margin = new System.Windows.Forms.Padding(4);
            this.pnlLine.Name = "pnlLine";
            this.pnlLine.Size = new System.Drawing.Size(1173, 2);
            this.pnlLine.TabIndex = 157;
            // 
            // folderBrowserDialog1
            // 
            // 
            // DICOMDIR
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(83)))), ((int)(((byte)(136)))));
            this.ClientSize = new System.Drawing.Size(1280, 734);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.ShowInTaskbar = false;
            this.Text = "DICOMDIR";
            this.Controls.Add(this.prBar);
            this.Controls.Add(this.pnlDumbLine);
            this.Controls.Add(this.pnlArchive);
            this.Controls.Add(this.pnlLine);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlDumbLine1);
            this.Name = "DICOMDIR";
            this.Shown += new System.EventHandler(this.DICOMDIR_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.DICOMDIR_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.DICOMDIR_DragEnter);
            ((System.ComponentModel.ISupportInitialize)(this.pbCaption)).EndInit();
            this.pnlDumbLine1.ResumeLayout(false);
            this.pnlDumbLine1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStudies)).EndInit();
            this.pnlArchive.ResumeLayout(false);
            this.pnlArchive.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pbCaption;
        private System.Windows.Forms.Label lblScreenTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlDumbLine1;
        private System.Windows.Forms.Panel pnlDumbLine;
        private System.Windows.Forms.ToolTip tt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnAddStudies;
        private System.Windows.Forms.DataGridView dgvStudies;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmID;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmStudyDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmModalities;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmStudyDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmImages;
        private System.Windows.Forms.Panel pnlArchive;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox lbSources;
        private System.Windows.Forms.Button btnAddFolder;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtDestination;
        private System.Windows.Forms.Button btnBrowseDestination;
        private System.Windows.Forms.CheckBox cbCopyApplication;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.ProgressBar prBar;
        private System.Windows.Forms.Panel pnlLine;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
