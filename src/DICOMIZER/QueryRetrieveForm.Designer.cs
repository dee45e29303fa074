namespace DICOMIZER
{
    partial class QueryRetrieveForm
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
            this.BirthDateEdit = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.StudyDateEdit = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbSex = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxModality = new System.Windows.Forms.ComboBox();
            this.btnClearQuery = new System.Windows.Forms.Button();
            this.btnRunQuery = new System.Windows.Forms.Button();
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.dgvStudies = new System.Windows.Forms.DataGridView();
            this.clmName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmBirth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmAccessionNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmStudyDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmStudyTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmModalities = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmStudyDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmReferringPhysiciansName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSeries = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmInstances = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.cbStorageServers = new System.Windows.Forms.ComboBox();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.QRprBar = new System.Windows.Forms.ProgressBar();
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
            this.pbCaption.BackgroundImage = global::MODALIZERPlus.Properties.Resources.Query;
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
            this.lblScreenTitle.Text = "QUERY / RETRIEVE";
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
            this.PatNameEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchEdit_KeyDown);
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
            this.PatIDEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchEdit_KeyDown);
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
            this.AccNoEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchEdit_KeyDown);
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
            this.label9.Text = "Birth Date (YYYYMMDD):";
            // 
            // BirthDateEdit
            // 
            this.BirthDateEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BirthDateEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(237)))), ((int)(((byte)(239)))));
            this.BirthDateEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.BirthDateEdit.Font = new System.Drawing.Font("Arial", 11.25F);
            this.BirthDateEdit.Location = new System.Drawing.Point(873, 43);
            this.BirthDateEdit.Margin = new System.Windows.Forms.Padding(4);
            this.BirthDateEdit.MinimumSize = new System.Drawing.Size(248, 18);
            this.BirthDateEdit.Name = "BirthDateEdit";
            this.BirthDateEdit.Size = new System.Drawing.Size(248, 22);
            this.BirthDateEdit.TabIndex = 4;
            this.BirthDateEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchEdit_KeyDown);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(51, 81);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(290, 21);
            this.label3.TabIndex = 92;
            this.label3.Text = "Study Date (YYYYMMDD[-YYYYMMDD]):";
            // 
            // StudyDateEdit
            // 
            this.StudyDateEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.StudyDateEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(237)))), ((int)(((byte)(239)))));
            this.StudyDateEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.StudyDateEdit.Font = new System.Drawing.Font("Arial", 11.25F);
            this.StudyDateEdit.Location = new System.Drawing.Point(341, 76);
            this.StudyDateEdit.Margin = new System.Windows.Forms.Padding(4);
            this.StudyDateEdit.MinimumSize = new System.Drawing.Size(248, 18);
            this.StudyDateEdit.Name = "StudyDateEdit";
            this.StudyDateEdit.Size = new System.Drawing.Size(248, 22);
            this.StudyDateEdit.TabIndex = 5;
            this.StudyDateEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchEdit_KeyDown);
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.BackColor = System.Drawing.Color.White;
            this.label6.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(639, 81);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(235, 21);
            this.label6.TabIndex = 102;
            this.label6.Text = "Sex:";
            // 
            // cbSex
            // 
            this.cbSex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSex.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(237)))), ((int)(((byte)(239)))));
            this.cbSex.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cbSex.FormattingEnabled = true;
            this.cbSex.Items.AddRange(new object[] {
            "",
            "F",
            "M",
            "O"});
            this.cbSex.Location = new System.Drawing.Point(871, 76);
            this.cbSex.Margin = new System.Windows.Forms.Padding(4);
            this.cbSex.Name = "cbSex";
            this.cbSex.Size = new System.Drawing.Size(249, 30);
            this.cbSex.TabIndex = 6;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.White;
            this.label7.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(51, 117);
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
            this.comboBoxModality.Location = new System.Drawing.Point(341, 112);
            this.comboBoxModality.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxModality.Name = "comboBoxModality";
            this.comboBoxModality.Size = new System.Drawing.Size(249, 30);
            this.comboBoxModality.TabIndex = 7;
            // 
            // btnClearQuery
            // 
            this.btnClearQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearQuery.BackColor = System.Drawing.Color.White;
            this.btnClearQuery.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClearQuery.FlatAppearance.BorderSize = 0;
            this.btnClearQuery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClearQuery.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.btnClearQuery.ForeColor = System.Drawing.Color.Black;
            this.btnClearQuery.Location = new System.Drawing.Point(948, 150);
            this.btnClearQuery.Margin = new System.Windows.Forms.Padding(4);
            this.btnClearQuery.Name = "btnClearQuery";
            this.btnClearQuery.Size = new System.Drawing.Size(91, 33);
            this.btnClearQuery.TabIndex = 11;
            this.btnClearQuery.Text = "CLEAR";
            this.btnClearQuery.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClearQuery.UseCompatibleTextRendering = true;
            this.btnClearQuery.UseVisualStyleBackColor = false;
            this.btnClearQuery.Click += new System.EventHandler(this.btnClearQuery_Click);
            // 
            // btnRunQuery
            // 
            this.btnRunQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRunQuery.BackColor = System.Drawing.Color.White;
            this.btnRunQuery.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRunQuery.FlatAppearance.BorderSize = 0;
            this.btnRunQuery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRunQuery.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.btnRunQuery.ForeColor = System.Drawing.Color.Black;
            this.btnRunQuery.Location = new System.Drawing.Point(1036, 150);
            this.btnRunQuery.Margin = new System.Windows.Forms.Padding(4);
            this.btnRunQuery.Name = "btnRunQuery";
            this.btnRunQuery.Size = new System.Drawing.Size(101, 33);
            this.btnRunQuery.TabIndex = 12;
            this.btnRunQuery.Text = "SEARCH";
            this.btnRunQuery.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRunQuery.UseCompatibleTextRendering = true;
            this.btnRunQuery.UseVisualStyleBackColor = false;
            this.btnRunQuery.Click += new System.EventHandler(this.btnRunQuery_Click);
            // 
            // pnlSearch
            // 
            this.pnlSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSearch.BackColor = System.Drawing.Color.White;
            this.pnlSearch.Font = new System.Drawing.Font("Verdana", 9F);
            this.pnlSearch.Location = new System.Drawing.Point(53, 151);
            this.pnlSearch.Margin = new System.Windows.Forms.Padding(4);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new System.Drawing.Size(1173, 195);
            this.pnlSearch.TabIndex = 92;
            this.pnlSearch.Controls.Add(this.label4);
            this.pnlSearch.Controls.Add(this.PatNameEdit);
            this.pnlSearch.Controls.Add(this.label5);
            this.pnlSearch.Controls.Add(this.PatIDEdit);
            this.pnlSearch.Controls.Add(this.label8);
            this.pnlSearch.Controls.Add(this.AccNoEdit);
            this.pnlSearch.Controls.Add(this.label9);
            this.pnlSearch.Controls.Add(this.BirthDateEdit);
            this.pnlSearch.Controls.Add(this.label3);
            this.pnlSearch.Controls.Add(this.StudyDateEdit);
            this.pnlSearch.Controls.Add(this.label6);
            this.pnlSearch.Controls.Add(this.cbSex);
            this.pnlSearch.Controls.Add(this.label7);
            this.pnlSearch.Controls.Add(this.comboBoxModality);
            this.pnlSearch.Controls.Add(this.btnClearQuery);
            this.pnlSearch.Controls.Add(this.btnRunQuery);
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
            this.clmAccessionNum,
            this.clmStudyDate,
            this.clmStudyTime,
            this.clmModalities,
            this.clmStudyDescription,
            this.clmReferringPhysiciansName,
            this.clmSeries,
            this.clmInstances});
            this.dgvStudies.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvStudies.EnableHeadersVisualStyles = false;
            this.dgvStudies.Location = new System.Drawing.Point(23, 54);
            this.dgvStudies.Margin = new System.Windows.Forms.Padding(4);
            this.dgvStudies.MultiSelect = false;
            this.dgvStudies.Name = "dgvStudies";
            this.dgvStudies.ReadOnly = true;
            this.dgvStudies.RowHeadersVisible = false;
            this.dgvStudies.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvStudies.Size = new System.Drawing.Size(1128, 290);
            this.dgvStudies.TabIndex = 79;
            this.dgvStudies.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvStudies_CellDoubleClick);
            this.dgvStudies.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvStudies_ColumnHeaderMouseClick);
            // 
            // clmName
            // 
            this.clmName.DataPropertyName = "PatientName";
            this.clmName.HeaderText = "Patient Name";
            this.clmName.MinimumWidth = 6;
            this.clmName.Name = "clmName";
            this.clmName.ReadOnly = true;
            // 
            // clmID
            // 
            this.clmID.DataPropertyName = "PatientID";
            this.clmID.HeaderText = "Patient ID";
            this.clmID.MinimumWidth = 6;
            this.clmID.Name = "clmID";
            this.clmID.ReadOnly = true;
            // 
            // clmBirth
            // 
            this.clmBirth.DataPropertyName = "PatientBirthDate";
            this.clmBirth.HeaderText = "Birth Date";
            this.clmBirth.MinimumWidth = 6;
            this.clmBirth.Name = "clmBirth";
            this.clmBirth.ReadOnly = true;
            // 
            // clmSex
            // 
            this.clmSex.DataPropertyName = "PatientSex";
            this.clmSex.HeaderText = "Sex";
            this.clmSex.MinimumWidth = 6;
            this.clmSex.Name = "clmSex";
            this.clmSex.ReadOnly = true;
            // 
            // clmAccessionNum
            // 
            this.clmAccessionNum.DataPropertyName = "AccessionNumber";
            this.clmAccessionNum.HeaderText = "Acc#";
            this.clmAccessionNum.MinimumWidth = 6;
            this.clmAccessionNum.Name = "clmAccessionNum";
            this.clmAccessionNum.ReadOnly = true;
            // 
            // clmStudyDate
            // 
            this.clmStudyDate.DataPropertyName = "StudyDate";
            this.clmStudyDate.HeaderText = "Study Date";
            this.clmStudyDate.MinimumWidth = 6;
            this.clmStudyDate.Name = "clmStudyDate";
            this.clmStudyDate.ReadOnly = true;
            // 
            // clmStudyTime
            // 
            this.clmStudyTime.DataPropertyName = "StudyTime";
            this.clmStudyTime.HeaderText = "Study Time";
            this.clmStudyTime.MinimumWidth = 6;
            this.clmStudyTime.Name = "clmStudyTime";
            this.clmStudyTime.ReadOnly = true;
            // 
            // clmModalities
            // 
            this.clmModalities.DataPropertyName = "ModalitiesInStudy";
            this.clmModalities.HeaderText = "Modalities";
            this.clmModalities.MinimumWidth = 6;
            this.clmModalities.Name = "clmModalities";
            this.clmModalities.ReadOnly = true;
            // 
            // clmStudyDescription
            // 
            this.clmStudyDescription.DataPropertyName = "StudyDescription";
            this.clmStudyDescription.HeaderText = "Study Description";
            this.clmStudyDescription.MinimumWidth = 6;
            this.clmStudyDescription.Name = "clmStudyDescription";
            this.clmStudyDescription.ReadOnly = true;
            // 
            // clmReferringPhysiciansName
            // 
            this.clmReferringPhysiciansName.DataPropertyName = "ReferringPhysiciansName";
            this.clmReferringPhysiciansName.HeaderText = "Ref. Phys. Name";
            this.clmReferringPhysiciansName.MinimumWidth = 6;
            this.clmReferringPhysiciansName.Name = "clmReferringPhysiciansName";
            this.clmReferringPhysiciansName.ReadOnly = true;
            // 
            // clmSeries
            // 
            this.clmSeries.DataPropertyName = "NumberOfStudyRelatedSeries";
            this.clmSeries.HeaderText = "Series";
            this.clmSeries.MinimumWidth = 6;
            this.clmSeries.Name = "clmSeries";
            this.clmSeries.ReadOnly = true;
            // 
            // clmInstances
            // 
            this.clmInstances.DataPropertyName = "NumberOfStudyRelatedInstances";
            this.clmInstances.HeaderText = "Instances";
            this.clmInstances.MinimumWidth = 6;
            this.clmInstances.Name = "clmInstances";
            this.clmInstances.ReadOnly = true;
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
            this.label1.Text = "Studies list (double-click on the row or select row in the grid and click \"Next\" to retrieve and view)";
            // 
            // cbStorageServers
            // 
            this.cbStorageServers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbStorageServers.BackColor = System.Drawing.Color.White;
            this.cbStorageServers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStorageServers.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cbStorageServers.FormattingEnabled = true;
            this.cbStorageServers.Location = new System.Drawing.Point(727, 12);
            this.cbStorageServers.Margin = new System.Windows.Forms.Padding(4);
            this.cbStorageServers.Name = "cbStorageServers";
            this.cbStorageServers.Size = new System.Drawing.Size(427, 30);
            this.cbStorageServers.TabIndex = 155;
            this.tt.SetToolTip(this.cbStorageServers, "Storage server to query and retrieve from");
            this.cbStorageServers.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cbStorageServers_Format);
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.pnlMain.Location = new System.Drawing.Point(53, 360);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(4);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.pnlMain.Size = new System.Drawing.Size(1173, 345);
            this.pnlMain.TabIndex = 93;
            this.pnlMain.Controls.Add(this.cbStorageServers);
            this.pnlMain.Controls.Add(this.dgvStudies);
            this.pnlMain.Controls.Add(this.label1);
            // 
            // QRprBar
            // 
            this.QRprBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.QRprBar.Location = new System.Drawing.Point(0, 124);
            this.QRprBar.Margin = new System.Windows.Forms.Padding(4);
            this.QRprBar.MarqueeAnimationSpeed = 20;
            this.QRprBar.Name = "QRprBar";
            this.QRprBar.Size = new System.Drawing.Size(1280, 7);
            this.QRprBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.QRprBar.TabIndex = 160;
            this.QRprBar.Visible = false;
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
            // QueryRetrieveForm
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
            this.Text = "QueryRetrieveForm";
            this.Controls.Add(this.QRprBar);
            this.Controls.Add(this.pnlDumbLine);
            this.Controls.Add(this.pnlSearch);
            this.Controls.Add(this.pnlLine);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlDumbLine1);
            this.Name = "QueryRetrieveForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.QueryRetrieveForm_FormClosed);
            this.Shown += new System.EventHandler(this.QueryRetrieveForm_Shown);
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
        private System.Windows.Forms.TextBox BirthDateEdit;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox StudyDateEdit;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbSex;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBoxModality;
        private System.Windows.Forms.Button btnClearQuery;
        private System.Windows.Forms.Button btnRunQuery;
        private System.Windows.Forms.Panel pnlSearch;
        private System.Windows.Forms.DataGridView dgvStudies;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmID;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmBirth;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSex;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmAccessionNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmStudyDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmStudyTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmModalities;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmStudyDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmReferringPhysiciansName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSeries;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmInstances;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbStorageServers;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.ProgressBar QRprBar;
        private System.Windows.Forms.Panel pnlLine;
    }
}
