namespace DICOMIZER
{
    partial class LocalArchive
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
            this.label4 = new System.Windows.Forms.Label();
            this.PatNameEdit = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.PatIDEdit = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.AccNoEdit = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.StudyDescriptionEdit = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxModality = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.checkDateFrom = new System.Windows.Forms.CheckBox();
            this.dateStartDate = new System.Windows.Forms.DateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.checkDateTo = new System.Windows.Forms.CheckBox();
            this.dateEndDate = new System.Windows.Forms.DateTimePicker();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnSearch = new System.Windows.Forms.Button();
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.dgvStudies = new System.Windows.Forms.DataGridView();
            this.clmName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmBirth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmStudyDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmAccessionNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmModalities = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmStudyDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSeries = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmImages = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmAETitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.lblPage = new System.Windows.Forms.Label();
            this.btnPrevPage = new System.Windows.Forms.Button();
            this.btnNextPage = new System.Windows.Forms.Button();
            this.cbRemotes = new System.Windows.Forms.ComboBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnView = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.prBar = new System.Windows.Forms.ProgressBar();
            this.pnlLine = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pbCaption)).BeginInit();
            this.pnlDumbLine1.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStudies)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbCaption
            // 
            this.pbCaption.BackColor = System.Drawing.Color.Transparent;
            this.pbCaption.BackgroundImage = global::MODALIZERPlus.Properties.Resources.LocalArchive_l;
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
            this.lblScreenTitle.Text = "LOCAL ARCHIVE";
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
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(51, 14);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(235, 21);
            this.label4.TabIndex = 94;
            this.label4.Text = "Patient Name:";
            // 
            // PatNameEdit
            // 
            this.PatNameEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.PatNameEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(237)))), ((int)(((byte)(239)))));
            this.PatNameEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PatNameEdit.Font = new System.Drawing.Font("Arial", 11.25F);
            this.PatNameEdit.Location = new System.Drawing.Point(341, 9);
            this.PatNameEdit.Margin = new System.Windows.Forms.Padding(4);
            this.PatNameEdit.MinimumSize = new System.Drawing.Size(248, 18);
            this.PatNameEdit.Name = "PatNameEdit";
            this.PatNameEdit.Size = new System.Drawing.Size(248, 22);
            this.PatNameEdit.TabIndex = 1;
            this.PatNameEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FilterEdit_KeyDown);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.BackColor = System.Drawing.Color.White;
            this.label5.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(639, 14);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(132, 21);
            this.label5.TabIndex = 96;
            this.label5.Text = "Patient ID:";
            // 
            // PatIDEdit
            // 
            this.PatIDEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PatIDEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(237)))), ((int)(((byte)(239)))));
            this.PatIDEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PatIDEdit.Font = new System.Drawing.Font("Arial", 11.25F);
            this.PatIDEdit.Location = new System.Drawing.Point(873, 10);
            this.PatIDEdit.Margin = new System.Windows.Forms.Padding(4);
            this.PatIDEdit.MinimumSize = new System.Drawing.Size(248, 18);
            this.PatIDEdit.Name = "PatIDEdit";
            this.PatIDEdit.Size = new System.Drawing.Size(248, 22);
            this.PatIDEdit.TabIndex = 2;
            this.PatIDEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FilterEdit_KeyDown);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.White;
            this.label8.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(51, 47);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(235, 21);
            this.label8.TabIndex = 98;
            this.label8.Text = "Accession #:";
            // 
            // AccNoEdit
            // 
            this.AccNoEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.AccNoEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(237)))), ((int)(((byte)(239)))));
            this.AccNoEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.AccNoEdit.Font = new System.Drawing.Font("Arial", 11.25F);
            this.AccNoEdit.Location = new System.Drawing.Point(341, 43);
            this.AccNoEdit.Margin = new System.Windows.Forms.Padding(4);
            this.AccNoEdit.MinimumSize = new System.Drawing.Size(248, 18);
            this.AccNoEdit.Name = "AccNoEdit";
            this.AccNoEdit.Size = new System.Drawing.Size(248, 22);
            this.AccNoEdit.TabIndex = 3;
            this.AccNoEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FilterEdit_KeyDown);
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.BackColor = System.Drawing.Color.White;
            this.label9.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(639, 47);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(235, 21);
            this.label9.TabIndex = 100;
            this.label9.Text = "Study Description:";
            // 
            // StudyDescriptionEdit
            // 
            this.StudyDescriptionEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.StudyDescriptionEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(237)))), ((int)(((byte)(239)))));
            this.StudyDescriptionEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.StudyDescriptionEdit.Font = new System.Drawing.Font("Arial", 11.25F);
            this.StudyDescriptionEdit.Location = new System.Drawing.Point(873, 43);
            this.StudyDescriptionEdit.Margin = new System.Windows.Forms.Padding(4);
            this.StudyDescriptionEdit.MinimumSize = new System.Drawing.Size(248, 18);
            this.StudyDescriptionEdit.Name = "StudyDescriptionEdit";
            this.StudyDescriptionEdit.Size = new System.Drawing.Size(248, 22);
            this.StudyDescriptionEdit.TabIndex = 4;
            this.StudyDescriptionEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FilterEdit_KeyDown);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.White;
            this.label7.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(51, 81);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(235, 21);
            this.label7.TabIndex = 77;
            this.label7.Text = "Modality:";
            // 
            // comboBoxModality
            // 
            this.comboBoxModality.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(237)))), ((int)(((byte)(239)))));
            this.comboBoxModality.Font = new System.Drawing.Font("Arial", 11.25F);
            this.comboBoxModality.FormattingEnabled = true;
            this.comboBoxModality.Items.AddRange(new object[] {
            "CR",
            "US",
            "MR",
            "CT",
            "XA",
            "OT"});
            this.comboBoxModality.Location = new System.Drawing.Point(341, 76);
            this.comboBoxModality.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxModality.Name = "comboBoxModality";
            this.comboBoxModality.Size = new System.Drawing.Size(249, 30);
            this.comboBoxModality.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(51, 121);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(235, 21);
            this.label3.TabIndex = 92;
            this.label3.Text = "Study Date from:";
            // 
            // checkDateFrom
            // 
            this.checkDateFrom.AutoSize = true;
            this.checkDateFrom.Location = new System.Drawing.Point(341, 124);
            this.checkDateFrom.Margin = new System.Windows.Forms.Padding(4);
            this.checkDateFrom.Name = "checkDateFrom";
            this.checkDateFrom.Size = new System.Drawing.Size(18, 17);
            this.checkDateFrom.TabIndex = 6;
            this.checkDateFrom.UseVisualStyleBackColor = true;
            this.checkDateFrom.CheckedChanged += new System.EventHandler(this.checkDate_CheckedChanged);
            // 
            // dateStartDate
            // 
            this.dateStartDate.Enabled = false;
            this.dateStartDate.Font = new System.Drawing.Font("Arial", 11.25F);
            this.dateStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateStartDate.Location = new System.Drawing.Point(363, 117);
            this.dateStartDate.Margin = new System.Windows.Forms.Padding(4);
            this.dateStartDate.Name = "dateStartDate";
            this.dateStartDate.Size = new System.Drawing.Size(135, 29);
            this.dateStartDate.TabIndex = 7;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.White;
            this.label10.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(520, 121);
            this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(40, 21);
            this.label10.TabIndex = 93;
            this.label10.Text = "to:";
            // 
            // checkDateTo
            // 
            this.checkDateTo.AutoSize = true;
            this.checkDateTo.Location = new System.Drawing.Point(560, 124);
            this.checkDateTo.Margin = new System.Windows.Forms.Padding(4);
            this.checkDateTo.Name = "checkDateTo";
            this.checkDateTo.Size = new System.Drawing.Size(18, 17);
            this.checkDateTo.TabIndex = 8;
            this.checkDateTo.UseVisualStyleBackColor = true;
            this.checkDateTo.CheckedChanged += new System.EventHandler(this.checkDate_CheckedChanged);
            // 
            // dateEndDate
            // 
            this.dateEndDate.Enabled = false;
            this.dateEndDate.Font = new System.Drawing.Font("Arial", 11.25F);
            this.dateEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateEndDate.Location = new System.Drawing.Point(582, 117);
            this.dateEndDate.Margin = new System.Windows.Forms.Padding(4);
            this.dateEndDate.Name = "dateEndDate";
            this.dateEndDate.Size = new System.Drawing.Size(135, 29);
            this.dateEndDate.TabIndex = 9;
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.BackColor = System.Drawing.Color.White;
            this.btnClear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClear.FlatAppearance.BorderSize = 0;
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.btnClear.ForeColor = System.Drawing.Color.Black;
            this.btnClear.Location = new System.Drawing.Point(948, 114);
            this.btnClear.Margin = new System.Windows.Forms.Padding(4);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(91, 33);
            this.btnClear.TabIndex = 11;
            this.btnClear.Text = "CLEAR";
            this.btnClear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClear.UseCompatibleTextRendering = true;
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.BackColor = System.Drawing.Color.White;
            this.btnSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSearch.FlatAppearance.BorderSize = 0;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.btnSearch.ForeColor = System.Drawing.Color.Black;
            this.btnSearch.Location = new System.Drawing.Point(1036, 114);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(4);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(101, 33);
            this.btnSearch.TabIndex = 12;
            this.btnSearch.Text = "SEARCH";
            this.btnSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSearch.UseCompatibleTextRendering = true;
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // pnlSearch
            // 
            this.pnlSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSearch.BackColor = System.Drawing.Color.White;
            this.pnlSearch.Font = new System.Drawing.Font("Verdana", 9F);
            this.pnlSearch.Location = new System.Drawing.Point(53, 151);
            this.pnlSearch.Margin = new System.Windows.Forms.Padding(4);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new System.Drawing.Size(1173, 160);
            this.pnlSearch.TabIndex = 92;
            this.pnlSearch.Controls.Add(this.label4);
            this.pnlSearch.Controls.Add(this.PatNameEdit);
            this.pnlSearch.Controls.Add(this.label5);
            this.pnlSearch.Controls.Add(this.PatIDEdit);
            this.pnlSearch.Controls.Add(this.label8);
            this.pnlSearch.Controls.Add(this.AccNoEdit);
            this.pnlSearch.Controls.Add(this.label9);
            this.pnlSearch.Controls.Add(this.StudyDescriptionEdit);
            this.pnlSearch.Controls.Add(this.label7);
            this.pnlSearch.Controls.Add(this.comboBoxModality);
            this.pnlSearch.Controls.Add(this.label3);
            this.pnlSearch.Controls.Add(this.checkDateFrom);
            this.pnlSearch.Controls.Add(this.dateStartDate);
            this.pnlSearch.Controls.Add(this.label10);
            this.pnlSearch.Controls.Add(this.checkDateTo);
            this.pnlSearch.Controls.Add(this.dateEndDate);
            this.pnlSearch.Controls.Add(this.btnClear);
            this.pnlSearch.Controls.Add(this.btnSearch);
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
            this.clmBirth,
            this.clmSex,
            this.clmStudyDate,
            this.clmAccessionNum,
            this.clmModalities,
            this.clmStudyDescription,
            this.clmSeries,
            this.clmImages,
            this.clmStatus,
            this.clmAETitle});
            this.dgvStudies.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvStudies.EnableHeadersVisualStyles = false;
            this.dgvStudies.Location = new System.Drawing.Point(23, 54);
            this.dgvStudies.Margin = new System.Windows.Forms.Padding(4);
            this.dgvStudies.MultiSelect = false;
            this.dgvStudies.Name = "dgvStudies";
            this.dgvStudies.ReadOnly = true;
            this.dgvStudies.RowHeadersVisible = false;
            this.dgvStudies.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvStudies.Size = new System.Drawing.Size(1128, 250);
            this.dgvStudies.TabIndex = 79;
            this.dgvStudies.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvStudies_CellDoubleClick);
            this.dgvStudies.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvStudies_ColumnHeaderMouseClick);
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
            // clmBirth
            // 
            this.clmBirth.DataPropertyName = "Patient_Birth_Date";
            this.clmBirth.HeaderText = "Birth Date";
            this.clmBirth.MinimumWidth = 6;
            this.clmBirth.Name = "clmBirth";
            this.clmBirth.ReadOnly = true;
            // 
            // clmSex
            // 
            this.clmSex.DataPropertyName = "Patient_Sex";
            this.clmSex.HeaderText = "Sex";
            this.clmSex.MinimumWidth = 6;
            this.clmSex.Name = "clmSex";
            this.clmSex.ReadOnly = true;
            // 
            // clmStudyDate
            // 
            this.clmStudyDate.DataPropertyName = "Study_Date";
            this.clmStudyDate.HeaderText = "Study Date";
            this.clmStudyDate.MinimumWidth = 6;
            this.clmStudyDate.Name = "clmStudyDate";
            this.clmStudyDate.ReadOnly = true;
            // 
            // clmAccessionNum
            // 
            this.clmAccessionNum.DataPropertyName = "AccessionNumber";
            this.clmAccessionNum.HeaderText = "Acc#";
            this.clmAccessionNum.MinimumWidth = 6;
            this.clmAccessionNum.Name = "clmAccessionNum";
            this.clmAccessionNum.ReadOnly = true;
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
            // clmSeries
            // 
            this.clmSeries.DataPropertyName = "Series_Num";
            this.clmSeries.HeaderText = "Series";
            this.clmSeries.MinimumWidth = 6;
            this.clmSeries.Name = "clmSeries";
            this.clmSeries.ReadOnly = true;
            // 
            // clmImages
            // 
            this.clmImages.DataPropertyName = "Images_Num";
            this.clmImages.HeaderText = "Images";
            this.clmImages.MinimumWidth = 6;
            this.clmImages.Name = "clmImages";
            this.clmImages.ReadOnly = true;
            // 
            // clmStatus
            // 
            this.clmStatus.DataPropertyName = "Status";
            this.clmStatus.HeaderText = "Status";
            this.clmStatus.MinimumWidth = 6;
            this.clmStatus.Name = "clmStatus";
            this.clmStatus.ReadOnly = true;
            // 
            // clmAETitle
            // 
            this.clmAETitle.DataPropertyName = "AETitle";
            this.clmAETitle.HeaderText = "Stored at";
            this.clmAETitle.MinimumWidth = 6;
            this.clmAETitle.Name = "clmAETitle";
            this.clmAETitle.ReadOnly = true;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.label1.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(21, 18);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(690, 21);
            this.label1.TabIndex = 91;
            this.label1.Text = "Local studies (double-click on the row or select row in the grid and click \"Next\")";
            // 
            // lblPage
            // 
            this.lblPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.lblPage.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lblPage.ForeColor = System.Drawing.Color.Black;
            this.lblPage.Location = new System.Drawing.Point(23, 318);
            this.lblPage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPage.Name = "lblPage";
            this.lblPage.Size = new System.Drawing.Size(300, 21);
            this.lblPage.TabIndex = 90;
            this.lblPage.Text = "Page 0 of 0";
            // 
            // btnPrevPage
            // 
            this.btnPrevPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrevPage.BackColor = System.Drawing.Color.White;
            this.btnPrevPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrevPage.FlatAppearance.BorderSize = 0;
            this.btnPrevPage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevPage.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.btnPrevPage.ForeColor = System.Drawing.Color.Black;
            this.btnPrevPage.Location = new System.Drawing.Point(330, 311);
            this.btnPrevPage.Margin = new System.Windows.Forms.Padding(4);
            this.btnPrevPage.Name = "btnPrevPage";
            this.btnPrevPage.Size = new System.Drawing.Size(40, 33);
            this.btnPrevPage.TabIndex = 20;
            this.btnPrevPage.Text = "<";
            this.btnPrevPage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrevPage.UseCompatibleTextRendering = true;
            this.btnPrevPage.UseVisualStyleBackColor = false;
            this.btnPrevPage.Click += new System.EventHandler(this.btnPrevPage_Click);
            // 
            // btnNextPage
            // 
            this.btnNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNextPage.BackColor = System.Drawing.Color.White;
            this.btnNextPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNextPage.FlatAppearance.BorderSize = 0;
            this.btnNextPage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNextPage.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.btnNextPage.ForeColor = System.Drawing.Color.Black;
            this.btnNextPage.Location = new System.Drawing.Point(375, 311);
            this.btnNextPage.Margin = new System.Windows.Forms.Padding(4);
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(40, 33);
            this.btnNextPage.TabIndex = 21;
            this.btnNextPage.Text = ">";
            this.btnNextPage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnNextPage.UseCompatibleTextRendering = true;
            this.btnNextPage.UseVisualStyleBackColor = false;
            this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);
            // 
            // cbRemotes
            // 
            this.cbRemotes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbRemotes.BackColor = System.Drawing.Color.White;
            this.cbRemotes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRemotes.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cbRemotes.FormattingEnabled = true;
            this.cbRemotes.Location = new System.Drawing.Point(430, 313);
            this.cbRemotes.Margin = new System.Windows.Forms.Padding(4);
            this.cbRemotes.Name = "cbRemotes";
            this.cbRemotes.Size = new System.Drawing.Size(330, 30);
            this.cbRemotes.TabIndex = 22;
            this.tt.SetToolTip(this.cbRemotes, "Storage server to send the study to");
            this.cbRemotes.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cbRemotes_Format);
            // 
            // btnSend
            // 
            this.btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSend.BackColor = System.Drawing.Color.White;
            this.btnSend.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSend.FlatAppearance.BorderSize = 0;
            this.btnSend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSend.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.btnSend.ForeColor = System.Drawing.Color.Black;
            this.btnSend.Location = new System.Drawing.Point(765, 311);
            this.btnSend.Margin = new System.Windows.Forms.Padding(4);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(80, 33);
            this.btnSend.TabIndex = 23;
            this.btnSend.Text = "SEND";
            this.btnSend.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSend.UseCompatibleTextRendering = true;
            this.btnSend.UseVisualStyleBackColor = false;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnView
            // 
            this.btnView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnView.BackColor = System.Drawing.Color.White;
            this.btnView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnView.FlatAppearance.BorderSize = 0;
            this.btnView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnView.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.btnView.ForeColor = System.Drawing.Color.Black;
            this.btnView.Location = new System.Drawing.Point(850, 311);
            this.btnView.Margin = new System.Windows.Forms.Padding(4);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(80, 33);
            this.btnView.TabIndex = 24;
            this.btnView.Text = "VIEW";
            this.btnView.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnView.UseCompatibleTextRendering = true;
            this.btnView.UseVisualStyleBackColor = false;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.BackColor = System.Drawing.Color.White;
            this.btnExport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExport.FlatAppearance.BorderSize = 0;
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExport.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.btnExport.ForeColor = System.Drawing.Color.Black;
            this.btnExport.Location = new System.Drawing.Point(935, 311);
            this.btnExport.Margin = new System.Windows.Forms.Padding(4);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(100, 33);
            this.btnExport.TabIndex = 25;
            this.btnExport.Text = "EXPORT";
            this.btnExport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExport.UseCompatibleTextRendering = true;
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.BackColor = System.Drawing.Color.White;
            this.btnDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.btnDelete.ForeColor = System.Drawing.Color.Black;
            this.btnDelete.Location = new System.Drawing.Point(1040, 311);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(4);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(100, 33);
            this.btnDelete.TabIndex = 26;
            this.btnDelete.Text = "DELETE";
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDelete.UseCompatibleTextRendering = true;
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.pnlMain.Location = new System.Drawing.Point(53, 325);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(4);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.pnlMain.Size = new System.Drawing.Size(1173, 380);
            this.pnlMain.TabIndex = 93;
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Controls.Add(this.lblPage);
            this.pnlMain.Controls.Add(this.btnPrevPage);
            this.pnlMain.Controls.Add(this.btnNextPage);
            this.pnlMain.Controls.Add(this.cbRemotes);
            this.pnlMain.Controls.Add(this.btnSend);
            this.pnlMain.Controls.Add(this.btnView);
            this.pnlMain.Controls.Add(this.btnExport);
            this.pnlMain.Controls.Add(this.btnDelete);
            this.pnlMain.Controls.Add(this.dgvStudies);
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
            // LocalArchive
            // 
            this.AllowDrop = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(83)))), ((int)(((byte)(136)))));
            this.ClientSize = new System.Drawing.Size(1280, 734);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.ShowInTaskbar = false;
            this.Text = "LocalArchive";
            this.Controls.Add(this.prBar);
            this.Controls.Add(this.pnlDumbLine);
            this.Controls.Add(this.pnlSearch);
            this.Controls.Add(this.pnlLine);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlDumbLine1);
            this.Name = "LocalArchive";
            this.Shown += new System.EventHandler(this.LocalArchive_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pbCaption)).EndInit();
            this.pnlDumbLine1.ResumeLayout(false);
            this.pnlDumbLine1.PerformLayout();
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStudies)).EndInit();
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
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox PatNameEdit;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox PatIDEdit;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox AccNoEdit;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox StudyDescriptionEdit;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBoxModality;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox checkDateFrom;
        private System.Windows.Forms.DateTimePicker dateStartDate;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox checkDateTo;
        private System.Windows.Forms.DateTimePicker dateEndDate;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Panel pnlSearch;
        private System.Windows.Forms.DataGridView dgvStudies;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmID;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmBirth;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSex;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmStudyDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmAccessionNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmModalities;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmStudyDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSeries;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmImages;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmAETitle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblPage;
        private System.Windows.Forms.Button btnPrevPage;
        private System.Windows.Forms.Button btnNextPage;
        private System.Windows.Forms.ComboBox cbRemotes;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.ProgressBar prBar;
        private System.Windows.Forms.Panel pnlLine;
    }
}
