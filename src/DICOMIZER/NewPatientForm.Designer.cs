namespace DICOMIZER
{
    partial class NewPatientForm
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
            this.LastNameEdit = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.FirstNameEdit = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.PatIDEdit = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbSex = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBirthDate = new System.Windows.Forms.CheckBox();
            this.dateBirthDate = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.AccNoEdit = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.dateStudyDate = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxModality = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.StudyDescriptionEdit = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.RefPhysEdit = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.InstitutionEdit = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.BodyPartEdit = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cbRemotes = new System.Windows.Forms.ComboBox();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlLine = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pbCaption)).BeginInit();
            this.pnlDumbLine1.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbCaption
            // 
            this.pbCaption.BackColor = System.Drawing.Color.Transparent;
            this.pbCaption.BackgroundImage = global::MODALIZERPlus.Properties.Resources.patient;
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
            this.lblScreenTitle.Text = "NEW PATIENT";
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
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(51, 24);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(235, 21);
            this.label1.TabIndex = 90;
            this.label1.Text = "Last Name:";
            // 
            // LastNameEdit
            // 
            this.LastNameEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.LastNameEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(237)))), ((int)(((byte)(239)))));
            this.LastNameEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LastNameEdit.Font = new System.Drawing.Font("Arial", 11.25F);
            this.LastNameEdit.Location = new System.Drawing.Point(341, 20);
            this.LastNameEdit.Margin = new System.Windows.Forms.Padding(4);
            this.LastNameEdit.MinimumSize = new System.Drawing.Size(248, 18);
            this.LastNameEdit.Name = "LastNameEdit";
            this.LastNameEdit.Size = new System.Drawing.Size(248, 22);
            this.LastNameEdit.TabIndex = 1;
            this.LastNameEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Edit_KeyDown);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(639, 24);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(235, 21);
            this.label2.TabIndex = 91;
            this.label2.Text = "First Name:";
            // 
            // FirstNameEdit
            // 
            this.FirstNameEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FirstNameEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(237)))), ((int)(((byte)(239)))));
            this.FirstNameEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FirstNameEdit.Font = new System.Drawing.Font("Arial", 11.25F);
            this.FirstNameEdit.Location = new System.Drawing.Point(873, 20);
            this.FirstNameEdit.Margin = new System.Windows.Forms.Padding(4);
            this.FirstNameEdit.MinimumSize = new System.Drawing.Size(248, 18);
            this.FirstNameEdit.Name = "FirstNameEdit";
            this.FirstNameEdit.Size = new System.Drawing.Size(248, 22);
            this.FirstNameEdit.TabIndex = 2;
            this.FirstNameEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Edit_KeyDown);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(51, 64);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(235, 21);
            this.label3.TabIndex = 92;
            this.label3.Text = "Patient ID:";
            // 
            // PatIDEdit
            // 
            this.PatIDEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.PatIDEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(237)))), ((int)(((byte)(239)))));
            this.PatIDEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PatIDEdit.Font = new System.Drawing.Font("Arial", 11.25F);
            this.PatIDEdit.Location = new System.Drawing.Point(341, 60);
            this.PatIDEdit.Margin = new System.Windows.Forms.Padding(4);
            this.PatIDEdit.MinimumSize = new System.Drawing.Size(248, 18);
            this.PatIDEdit.Name = "PatIDEdit";
            this.PatIDEdit.Size = new System.Drawing.Size(248, 22);
            this.PatIDEdit.TabIndex = 3;
            this.PatIDEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Edit_KeyDown);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(639, 64);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(235, 21);
            this.label4.TabIndex = 93;
            this.label4.Text = "Sex:";
            // 
            // cbSex
            // 
            this.cbSex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSex.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(237)))), ((int)(((byte)(239)))));
            this.cbSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSex.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cbSex.FormattingEnabled = true;
            this.cbSex.Items.AddRange(new object[] {
            "",
            "F",
            "M",
            "O"});
            this.cbSex.Location = new System.Drawing.Point(871, 58);
            this.cbSex.Margin = new System.Windows.Forms.Padding(4);
            this.cbSex.Name = "cbSex";
            this.cbSex.Size = new System.Drawing.Size(249, 30);
            this.cbSex.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.White;
            this.label5.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(51, 104);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(235, 21);
            this.label5.TabIndex = 94;
            this.label5.Text = "Birth Date:";
            // 
            // checkBirthDate
            // 
            this.checkBirthDate.AutoSize = true;
            this.checkBirthDate.Location = new System.Drawing.Point(341, 107);
            this.checkBirthDate.Margin = new System.Windows.Forms.Padding(4);
            this.checkBirthDate.Name = "checkBirthDate";
            this.checkBirthDate.Size = new System.Drawing.Size(18, 17);
            this.checkBirthDate.TabIndex = 5;
            this.checkBirthDate.UseVisualStyleBackColor = true;
            this.checkBirthDate.CheckedChanged += new System.EventHandler(this.checkBirthDate_CheckedChanged);
            // 
            // dateBirthDate
            // 
            this.dateBirthDate.Enabled = false;
            this.dateBirthDate.Font = new System.Drawing.Font("Arial", 11.25F);
            this.dateBirthDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateBirthDate.Location = new System.Drawing.Point(363, 100);
            this.dateBirthDate.Margin = new System.Windows.Forms.Padding(4);
            this.dateBirthDate.Name = "dateBirthDate";
            this.dateBirthDate.Size = new System.Drawing.Size(135, 29);
            this.dateBirthDate.TabIndex = 6;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.BackColor = System.Drawing.Color.White;
            this.label6.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(639, 104);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(235, 21);
            this.label6.TabIndex = 95;
            this.label6.Text = "Accession #:";
            // 
            // AccNoEdit
            // 
            this.AccNoEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AccNoEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(237)))), ((int)(((byte)(239)))));
            this.AccNoEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.AccNoEdit.Font = new System.Drawing.Font("Arial", 11.25F);
            this.AccNoEdit.Location = new System.Drawing.Point(873, 100);
            this.AccNoEdit.Margin = new System.Windows.Forms.Padding(4);
            this.AccNoEdit.MinimumSize = new System.Drawing.Size(248, 18);
            this.AccNoEdit.Name = "AccNoEdit";
            this.AccNoEdit.Size = new System.Drawing.Size(248, 22);
            this.AccNoEdit.TabIndex = 7;
            this.AccNoEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Edit_KeyDown);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.White;
            this.label7.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(51, 144);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(235, 21);
            this.label7.TabIndex = 96;
            this.label7.Text = "Study Date and Time:";
            // 
            // dateStudyDate
            // 
            this.dateStudyDate.Font = new System.Drawing.Font("Arial", 11.25F);
            this.dateStudyDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateStudyDate.Location = new System.Drawing.Point(341, 140);
            this.dateStudyDate.Margin = new System.Windows.Forms.Padding(4);
            this.dateStudyDate.Name = "dateStudyDate";
            this.dateStudyDate.Size = new System.Drawing.Size(200, 29);
            this.dateStudyDate.TabIndex = 8;
            this.dateStudyDate.CustomFormat = "yyyy-MM-dd HH:mm";
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.BackColor = System.Drawing.Color.White;
            this.label8.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(639, 144);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(235, 21);
            this.label8.TabIndex = 97;
            this.label8.Text = "Modality:";
            // 
            // comboBoxModality
            // 
            this.comboBoxModality.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxModality.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(237)))), ((int)(((byte)(239)))));
            this.comboBoxModality.Font = new System.Drawing.Font("Arial", 11.25F);
            this.comboBoxModality.FormattingEnabled = true;
            this.comboBoxModality.Items.AddRange(new object[] {
            "OT",
            "CR",
            "US",
            "MR",
            "CT",
            "XA",
            "ES",
            "XC",
            "ECG"});
            this.comboBoxModality.Location = new System.Drawing.Point(871, 138);
            this.comboBoxModality.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxModality.Name = "comboBoxModality";
            this.comboBoxModality.Size = new System.Drawing.Size(249, 30);
            this.comboBoxModality.TabIndex = 9;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.White;
            this.label9.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(51, 184);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(235, 21);
            this.label9.TabIndex = 98;
            this.label9.Text = "Study Description:";
            // 
            // StudyDescriptionEdit
            // 
            this.StudyDescriptionEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.StudyDescriptionEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(237)))), ((int)(((byte)(239)))));
            this.StudyDescriptionEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.StudyDescriptionEdit.Font = new System.Drawing.Font("Arial", 11.25F);
            this.StudyDescriptionEdit.Location = new System.Drawing.Point(341, 180);
            this.StudyDescriptionEdit.Margin = new System.Windows.Forms.Padding(4);
            this.StudyDescriptionEdit.MinimumSize = new System.Drawing.Size(248, 18);
            this.StudyDescriptionEdit.Name = "StudyDescriptionEdit";
            this.StudyDescriptionEdit.Size = new System.Drawing.Size(248, 22);
            this.StudyDescriptionEdit.TabIndex = 10;
            this.StudyDescriptionEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Edit_KeyDown);
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.BackColor = System.Drawing.Color.White;
            this.label10.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(639, 184);
            this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(235, 21);
            this.label10.TabIndex = 99;
            this.label10.Text = "Referring Physician:";
            // 
            // RefPhysEdit
            // 
            this.RefPhysEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RefPhysEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(237)))), ((int)(((byte)(239)))));
            this.RefPhysEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RefPhysEdit.Font = new System.Drawing.Font("Arial", 11.25F);
            this.RefPhysEdit.Location = new System.Drawing.Point(873, 180);
            this.RefPhysEdit.Margin = new System.Windows.Forms.Padding(4);
            this.RefPhysEdit.MinimumSize = new System.Drawing.Size(248, 18);
            this.RefPhysEdit.Name = "RefPhysEdit";
            this.RefPhysEdit.Size = new System.Drawing.Size(248, 22);
            this.RefPhysEdit.TabIndex = 11;
            this.RefPhysEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Edit_KeyDown);
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.White;
            this.label11.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(51, 224);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(235, 21);
            this.label11.TabIndex = 100;
            this.label11.Text = "Institution Name:";
            // 
            // InstitutionEdit
            // 
            this.InstitutionEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.InstitutionEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(237)))), ((int)(((byte)(239)))));
            this.InstitutionEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.InstitutionEdit.Font = new System.Drawing.Font("Arial", 11.25F);
            this.InstitutionEdit.Location = new System.Drawing.Point(341, 220);
            this.InstitutionEdit.Margin = new System.Windows.Forms.Padding(4);
            this.InstitutionEdit.MinimumSize = new System.Drawing.Size(248, 18);
            this.InstitutionEdit.Name = "InstitutionEdit";
            this.InstitutionEdit.Size = new System.Drawing.Size(248, 22);
            this.InstitutionEdit.TabIndex = 12;
            this.InstitutionEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Edit_KeyDown);
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.BackColor = System.Drawing.Color.White;
            this.label12.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(639, 224);
            this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(235, 21);
            this.label12.TabIndex = 101;
            this.label12.Text = "Body Part Examined:";
            // 
            // BodyPartEdit
            // 
            this.BodyPartEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BodyPartEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(237)))), ((int)(((byte)(239)))));
            this.BodyPartEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.BodyPartEdit.Font = new System.Drawing.Font("Arial", 11.25F);
            this.BodyPartEdit.Location = new System.Drawing.Point(873, 220);
            this.BodyPartEdit.Margin = new System.Windows.Forms.Padding(4);
            this.BodyPartEdit.MinimumSize = new System.Drawing.Size(248, 18);
            this.BodyPartEdit.Name = "BodyPartEdit";
            this.BodyPartEdit.Size = new System.Drawing.Size(248, 22);
            this.BodyPartEdit.TabIndex = 13;
            this.BodyPartEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Edit_KeyDown);
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.White;
            this.label13.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(51, 264);
            this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(235, 21);
            this.label13.TabIndex = 102;
            this.label13.Text = "Storage Server:";
            // 
            // cbRemotes
            // 
            this.cbRemotes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbRemotes.BackColor = System.Drawing.Color.White;
            this.cbRemotes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRemotes.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cbRemotes.FormattingEnabled = true;
            this.cbRemotes.Location = new System.Drawing.Point(341, 258);
            this.cbRemotes.Margin = new System.Windows.Forms.Padding(4);
            this.cbRemotes.Name = "cbRemotes";
            this.cbRemotes.Size = new System.Drawing.Size(427, 30);
            this.cbRemotes.TabIndex = 14;
            this.tt.SetToolTip(this.cbRemotes, "Preferred storage server of the study");
            this.cbRemotes.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cbRemotes_Format);
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.Font = new System.Drawing.Font("Verdana", 9F);
            this.pnlMain.Location = new System.Drawing.Point(53, 151);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(4);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1173, 550);
            this.pnlMain.TabIndex = 92;
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Controls.Add(this.LastNameEdit);
            this.pnlMain.Controls.Add(this.label2);
            this.pnlMain.Controls.Add(this.FirstNameEdit);
            this.pnlMain.Controls.Add(this.label3);
            this.pnlMain.Controls.Add(this.PatIDEdit);
            this.pnlMain.Controls.Add(this.label4);
            this.pnlMain.Controls.Add(this.cbSex);
            this.pnlMain.Controls.Add(this.label5);
            this.pnlMain.Controls.Add(this.checkBirthDate);
            this.pnlMain.Controls.Add(this.dateBirthDate);
            this.pnlMain.Controls.Add(this.label6);
            this.pnlMain.Controls.Add(this.AccNoEdit);
            this.pnlMain.Controls.Add(this.label7);
            this.pnlMain.Controls.Add(this.dateStudyDate);
            this.pnlMain.Controls.Add(this.label8);
            this.pnlMain.Controls.Add(this.comboBoxModality);
            this.pnlMain.Controls.Add(this.label9);
            this.pnlMain.Controls.Add(this.StudyDescriptionEdit);
            this.pnlMain.Controls.Add(this.label10);
            this.pnlMain.Controls.Add(this.RefPhysEdit);
            this.pnlMain.Controls.Add(this.label11);
            this.pnlMain.Controls.Add(this.InstitutionEdit);
            this.pnlMain.Controls.Add(this.label12);
            this.pnlMain.Controls.Add(this.BodyPartEdit);
            this.pnlMain.Controls.Add(this.label13);
            this.pnlMain.Controls.Add(this.cbRemotes);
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
            // NewPatientForm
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
            this.Text = "NewPatientForm";
            this.Controls.Add(this.pnlDumbLine);
            this.Controls.Add(this.pnlLine);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlDumbLine1);
            this.Name = "NewPatientForm";
            this.Shown += new System.EventHandler(this.NewPatientForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pbCaption)).EndInit();
            this.pnlDumbLine1.ResumeLayout(false);
            this.pnlDumbLine1.PerformLayout();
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
        private System.Windows.Forms.TextBox LastNameEdit;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox FirstNameEdit;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox PatIDEdit;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbSex;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkBirthDate;
        private System.Windows.Forms.DateTimePicker dateBirthDate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox AccNoEdit;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DateTimePicker dateStudyDate;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBoxModality;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox StudyDescriptionEdit;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox RefPhysEdit;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox InstitutionEdit;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox BodyPartEdit;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cbRemotes;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlLine;
    }
}
