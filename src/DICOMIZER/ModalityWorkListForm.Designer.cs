namespace DICOMIZER
{
    partial class ModalityWorkListForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModalityWorkListForm));
            this.dgvRP = new System.Windows.Forms.DataGridView();
            this.clmName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmFirstName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmBirth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmAccessionNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmRequestedProcedureDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmProcedureStartDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmProcedureStartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmScheduledProcedureStepDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmModality = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmStationName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmReferringPhysiciansName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmPatientLocation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnRunQuery = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tt = new System.Windows.Forms.ToolTip(this.components);
            this.cbWorklistServers = new System.Windows.Forms.ComboBox();
            this.chbTwoStepVerification = new System.Windows.Forms.CheckBox();
            this.pnlAdvanced = new System.Windows.Forms.Panel();
            this.pnlAdvOptions = new System.Windows.Forms.Panel();
            this.PatientLocationEdit = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.OccupationEdit = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.AccNoEdit = new System.Windows.Forms.TextBox();
            this.ReqProcIDEdit = new System.Windows.Forms.TextBox();
            this.PatIDEdit = new System.Windows.Forms.TextBox();
            this.PatNameEdit = new System.Windows.Forms.TextBox();
            this.StationNameEdit = new System.Windows.Forms.TextBox();
            this.comboBoxModality = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnClearQuery = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.checkDateFrom = new System.Windows.Forms.CheckBox();
            this.checkDateTo = new System.Windows.Forms.CheckBox();
            this.dateEndDate = new System.Windows.Forms.DateTimePicker();
            this.dateStartDate = new System.Windows.Forms.DateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pbDoing = new System.Windows.Forms.PictureBox();
            this.btnRunQuery1 = new System.Windows.Forms.Button();
            this.lblAdvancedCaption = new System.Windows.Forms.Label();
            this.lblScreenTitle = new System.Windows.Forms.Label();
            this.pbCaption = new System.Windows.Forms.PictureBox();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlLine = new System.Windows.Forms.Panel();
            this.contextMenuClipboard = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyPatientInfoToCliboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printPatientInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toNotepadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.copyFullInfoToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printFullInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fullInfoToNotepadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printDoc = new System.Drawing.Printing.PrintDocument();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlDumbLine1 = new System.Windows.Forms.Panel();
            this.pnlDumbLine = new System.Windows.Forms.Panel();
            this.MWLprBar = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRP)).BeginInit();
            this.pnlAdvanced.SuspendLayout();
            this.pnlAdvOptions.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDoing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCaption)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.contextMenuClipboard.SuspendLayout();
            this.pnlDumbLine1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvRP
            // 
            this.dgvRP.AllowUserToAddRows = false;
            this.dgvRP.AllowUserToDeleteRows = false;
            this.dgvRP.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(125)))), ((int)(((byte)(146)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            this.dgvRP.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvRP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvRP.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvRP.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvRP.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.dgvRP.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvRP.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgvRP.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(225)))), ((int)(((byte)(232)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(225)))), ((int)(((byte)(232)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRP.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvRP.ColumnHeadersHeight = 60;
            this.dgvRP.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmName,
            this.clmFirstName,
            this.clmID,
            this.clmBirth,
            this.clmSex,
            this.clmAccessionNum,
            this.clmRequestedProcedureDescription,
            this.clmProcedureStartDate,
            this.clmProcedureStartTime,
            this.clmScheduledProcedureStepDescription,
            this.clmModality,
            this.clmStationName,
            this.clmReferringPhysiciansName,
            this.clmPatientLocation});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 9.75F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(125)))), ((int)(((byte)(146)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRP.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvRP.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvRP.EnableHeadersVisualStyles = false;
            this.dgvRP.Location = new System.Drawing.Point(23, 54);
            this.dgvRP.Margin = new System.Windows.Forms.Padding(4);
            this.dgvRP.MultiSelect = false;
            this.dgvRP.Name = "dgvRP";
            this.dgvRP.ReadOnly = true;
            this.dgvRP.RowHeadersVisible = false;
            this.dgvRP.RowHeadersWidth = 51;
            this.dgvRP.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRP.Size = new System.Drawing.Size(1128, 351);
            this.dgvRP.TabIndex = 79;
            this.dgvRP.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRP_CellContentDoubleClick);
            this.dgvRP.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvRP_CellMouseClick);
            this.dgvRP.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvRP_ColumnAdded);
            this.dgvRP.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvRP_ColumnHeaderMouseClick);
            this.dgvRP.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvRP_KeyDown);
            // 
            // clmName
            // 
            this.clmName.DataPropertyName = "LastName";
            this.clmName.HeaderText = "Last Name";
            this.clmName.MinimumWidth = 6;
            this.clmName.Name = "clmName";
            this.clmName.ReadOnly = true;
            this.clmName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmFirstName
            // 
            this.clmFirstName.DataPropertyName = "FirstName";
            this.clmFirstName.HeaderText = "First Name";
            this.clmFirstName.MinimumWidth = 6;
            this.clmFirstName.Name = "clmFirstName";
            this.clmFirstName.ReadOnly = true;
            // 
            // clmID
            // 
            this.clmID.DataPropertyName = "PatientID";
            this.clmID.HeaderText = "Patient ID";
            this.clmID.MinimumWidth = 6;
            this.clmID.Name = "clmID";
            this.clmID.ReadOnly = true;
            this.clmID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmBirth
            // 
            this.clmBirth.DataPropertyName = "PatientBirthDate";
            this.clmBirth.HeaderText = "Birth Date";
            this.clmBirth.MinimumWidth = 6;
            this.clmBirth.Name = "clmBirth";
            this.clmBirth.ReadOnly = true;
            this.clmBirth.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmSex
            // 
            this.clmSex.DataPropertyName = "PatientSex";
            this.clmSex.HeaderText = "Sex";
            this.clmSex.MinimumWidth = 6;
            this.clmSex.Name = "clmSex";
            this.clmSex.ReadOnly = true;
            this.clmSex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmAccessionNum
            // 
            this.clmAccessionNum.DataPropertyName = "AccessionNumber";
            this.clmAccessionNum.HeaderText = "Acc#";
            this.clmAccessionNum.MinimumWidth = 6;
            this.clmAccessionNum.Name = "clmAccessionNum";
            this.clmAccessionNum.ReadOnly = true;
            this.clmAccessionNum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmRequestedProcedureDescription
            // 
            this.clmRequestedProcedureDescription.DataPropertyName = "RequestedProcedureDescription";
            this.clmRequestedProcedureDescription.HeaderText = "Requested Procedure Desc.";
            this.clmRequestedProcedureDescription.MinimumWidth = 6;
            this.clmRequestedProcedureDescription.Name = "clmRequestedProcedureDescription";
            this.clmRequestedProcedureDescription.ReadOnly = true;
            this.clmRequestedProcedureDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmProcedureStartDate
            // 
            this.clmProcedureStartDate.DataPropertyName = "ProcedureStartDate";
            this.clmProcedureStartDate.HeaderText = "Sheduled Procedure Start Date";
            this.clmProcedureStartDate.MinimumWidth = 6;
            this.clmProcedureStartDate.Name = "clmProcedureStartDate";
            this.clmProcedureStartDate.ReadOnly = true;
            this.clmProcedureStartDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmProcedureStartTime
            // 
            this.clmProcedureStartTime.DataPropertyName = "ProcedureStartTime";
            this.clmProcedureStartTime.HeaderText = "Sheduled Procedure Start Time";
            this.clmProcedureStartTime.MinimumWidth = 6;
            this.clmProcedureStartTime.Name = "clmProcedureStartTime";
            this.clmProcedureStartTime.ReadOnly = true;
            this.clmProcedureStartTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmScheduledProcedureStepDescription
            // 
            this.clmScheduledProcedureStepDescription.DataPropertyName = "ScheduledProcedureStepDescription";
            this.clmScheduledProcedureStepDescription.HeaderText = "Sheduled Procedure Step Desc.";
            this.clmScheduledProcedureStepDescription.MinimumWidth = 6;
            this.clmScheduledProcedureStepDescription.Name = "clmScheduledProcedureStepDescription";
            this.clmScheduledProcedureStepDescription.ReadOnly = true;
            this.clmScheduledProcedureStepDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmModality
            // 
            this.clmModality.DataPropertyName = "Modality";
            this.clmModality.HeaderText = "Modality";
            this.clmModality.MinimumWidth = 6;
            this.clmModality.Name = "clmModality";
            this.clmModality.ReadOnly = true;
            this.clmModality.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmStationName
            // 
            this.clmStationName.DataPropertyName = "StationName";
            this.clmStationName.HeaderText = "Station Name";
            this.clmStationName.MinimumWidth = 6;
            this.clmStationName.Name = "clmStationName";
            this.clmStationName.ReadOnly = true;
            this.clmStationName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmReferringPhysiciansName
            // 
            this.clmReferringPhysiciansName.DataPropertyName = "ReferringPhysiciansName";
            this.clmReferringPhysiciansName.HeaderText = "Ref. Phys. Name";
            this.clmReferringPhysiciansName.MinimumWidth = 6;
            this.clmReferringPhysiciansName.Name = "clmReferringPhysiciansName";
            this.clmReferringPhysiciansName.ReadOnly = true;
            this.clmReferringPhysiciansName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmPatientLocation
            // 
            this.clmPatientLocation.DataPropertyName = "PatientLocation";
            this.clmPatientLocation.HeaderText = "Patient Location";
            this.clmPatientLocation.MinimumWidth = 6;
            this.clmPatientLocation.Name = "clmPatientLocation";
            this.clmPatientLocation.ReadOnly = true;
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
            this.btnRunQuery.Location = new System.Drawing.Point(1036, 162);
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
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.label1.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(21, 18);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(651, 22);
            this.label1.TabIndex = 91;
            this.label1.Text = "Patients list (double-click on the row or select row in the grid and click \"Next\")";
            // 
            // tt
            // 
            this.tt.AutoPopDelay = 20000;
            this.tt.InitialDelay = 500;
            this.tt.ReshowDelay = 100;
            // 
            // cbWorklistServers
            // 
            this.cbWorklistServers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbWorklistServers.BackColor = System.Drawing.Color.White;
            this.cbWorklistServers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWorklistServers.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cbWorklistServers.FormattingEnabled = true;
            this.cbWorklistServers.Location = new System.Drawing.Point(727, 12);
            this.cbWorklistServers.Margin = new System.Windows.Forms.Padding(4);
            this.cbWorklistServers.Name = "cbWorklistServers";
            this.cbWorklistServers.Size = new System.Drawing.Size(427, 30);
            this.cbWorklistServers.TabIndex = 155;
            this.tt.SetToolTip(this.cbWorklistServers, "Default storage server");
            this.cbWorklistServers.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cbWorklistServers_Format);
            // 
            // chbTwoStepVerification
            // 
            this.chbTwoStepVerification.AutoSize = true;
            this.chbTwoStepVerification.BackColor = System.Drawing.Color.Transparent;
            this.chbTwoStepVerification.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbTwoStepVerification.ForeColor = System.Drawing.Color.Black;
            this.chbTwoStepVerification.Location = new System.Drawing.Point(740, 16);
            this.chbTwoStepVerification.Margin = new System.Windows.Forms.Padding(4);
            this.chbTwoStepVerification.Name = "chbTwoStepVerification";
            this.chbTwoStepVerification.Size = new System.Drawing.Size(207, 24);
            this.chbTwoStepVerification.TabIndex = 156;
            this.chbTwoStepVerification.Text = "Two step verification";
            this.tt.SetToolTip(this.chbTwoStepVerification, "Check to display all the data from the MWL entry as a popup modal windows before selecting it and starting the procedure");
            this.chbTwoStepVerification.UseVisualStyleBackColor = false;
            this.chbTwoStepVerification.Visible = false;
            // 
            // pnlAdvanced
            // 
            this.pnlAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlAdvanced.BackColor = System.Drawing.Color.White;
            this.pnlAdvanced.Controls.Add(this.pnlAdvOptions);
            this.pnlAdvanced.Controls.Add(this.panel1);
            this.pnlAdvanced.Location = new System.Drawing.Point(53, 151);
            this.pnlAdvanced.Margin = new System.Windows.Forms.Padding(4);
            this.pnlAdvanced.Name = "pnlAdvanced";
            this.pnlAdvanced.Size = new System.Drawing.Size(1173, 277);
            this.pnlAdvanced.TabIndex = 92;
            // 
            // pnlAdvOptions
            // 
            this.pnlAdvOptions.BackColor = System.Drawing.Color.White;
            this.pnlAdvOptions.Controls.Add(this.PatientLocationEdit);
            this.pnlAdvOptions.Controls.Add(this.label12);
            this.pnlAdvOptions.Controls.Add(this.OccupationEdit);
            this.pnlAdvOptions.Controls.Add(this.label11);
            this.pnlAdvOptions.Controls.Add(this.AccNoEdit);
            this.pnlAdvOptions.Controls.Add(this.ReqProcIDEdit);
            this.pnlAdvOptions.Controls.Add(this.PatIDEdit);
            this.pnlAdvOptions.Controls.Add(this.PatNameEdit);
            this.pnlAdvOptions.Controls.Add(this.StationNameEdit);
            this.pnlAdvOptions.Controls.Add(this.comboBoxModality);
            this.pnlAdvOptions.Controls.Add(this.label9);
            this.pnlAdvOptions.Controls.Add(this.label8);
            this.pnlAdvOptions.Controls.Add(this.label5);
            this.pnlAdvOptions.Controls.Add(this.label4);
            this.pnlAdvOptions.Controls.Add(this.label3);
            this.pnlAdvOptions.Controls.Add(this.btnClearQuery);
            this.pnlAdvOptions.Controls.Add(this.btnRunQuery);
            this.pnlAdvOptions.Controls.Add(this.label7);
            this.pnlAdvOptions.Controls.Add(this.checkDateFrom);
            this.pnlAdvOptions.Controls.Add(this.checkDateTo);
            this.pnlAdvOptions.Controls.Add(this.dateEndDate);
            this.pnlAdvOptions.Controls.Add(this.dateStartDate);
            this.pnlAdvOptions.Controls.Add(this.label10);
            this.pnlAdvOptions.Controls.Add(this.label6);
            this.pnlAdvOptions.Controls.Add(this.label2);
            this.pnlAdvOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAdvOptions.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.pnlAdvOptions.Location = new System.Drawing.Point(0, 62);
            this.pnlAdvOptions.Margin = new System.Windows.Forms.Padding(4);
            this.pnlAdvOptions.Name = "pnlAdvOptions";
            this.pnlAdvOptions.Size = new System.Drawing.Size(1173, 215);
            this.pnlAdvOptions.TabIndex = 91;
            // 
            // PatientLocationEdit
            // 
            this.PatientLocationEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PatientLocationEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(237)))), ((int)(((byte)(239)))));
            this.PatientLocationEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PatientLocationEdit.Font = new System.Drawing.Font("Arial", 11.25F);
            this.PatientLocationEdit.Location = new System.Drawing.Point(341, 112);
            this.PatientLocationEdit.Margin = new System.Windows.Forms.Padding(4);
            this.PatientLocationEdit.MinimumSize = new System.Drawing.Size(248, 18);
            this.PatientLocationEdit.Name = "PatientLocationEdit";
            this.PatientLocationEdit.Size = new System.Drawing.Size(248, 22);
            this.PatientLocationEdit.TabIndex = 103;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.White;
            this.label12.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(49, 116);
            this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(251, 22);
            this.label12.TabIndex = 104;
            this.label12.Text = "Current Patient Location:";
            // 
            // OccupationEdit
            // 
            this.OccupationEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OccupationEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(237)))), ((int)(((byte)(239)))));
            this.OccupationEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.OccupationEdit.Font = new System.Drawing.Font("Arial", 11.25F);
            this.OccupationEdit.Location = new System.Drawing.Point(873, 78);
            this.OccupationEdit.Margin = new System.Windows.Forms.Padding(4);
            this.OccupationEdit.MinimumSize = new System.Drawing.Size(248, 18);
            this.OccupationEdit.Name = "OccupationEdit";
            this.OccupationEdit.Size = new System.Drawing.Size(248, 22);
            this.OccupationEdit.TabIndex = 101;
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label11.BackColor = System.Drawing.Color.White;
            this.label11.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(639, 81);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(235, 21);
            this.label11.TabIndex = 102;
            this.label11.Text = "Occupation:";
            // 
            // AccNoEdit
            // 
            this.AccNoEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AccNoEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(237)))), ((int)(((byte)(239)))));
            this.AccNoEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.AccNoEdit.Font = new System.Drawing.Font("Arial", 11.25F);
            this.AccNoEdit.Location = new System.Drawing.Point(341, 43);
            this.AccNoEdit.Margin = new System.Windows.Forms.Padding(4);
            this.AccNoEdit.MinimumSize = new System.Drawing.Size(248, 18);
            this.AccNoEdit.Name = "AccNoEdit";
            this.AccNoEdit.Size = new System.Drawing.Size(248, 22);
            this.AccNoEdit.TabIndex = 3;
            this.AccNoEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PatNameEdit_KeyDown);
            // 
            // ReqProcIDEdit
            // 
            this.ReqProcIDEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ReqProcIDEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(237)))), ((int)(((byte)(239)))));
            this.ReqProcIDEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ReqProcIDEdit.Font = new System.Drawing.Font("Arial", 11.25F);
            this.ReqProcIDEdit.Location = new System.Drawing.Point(873, 43);
            this.ReqProcIDEdit.Margin = new System.Windows.Forms.Padding(4);
            this.ReqProcIDEdit.MinimumSize = new System.Drawing.Size(248, 18);
            this.ReqProcIDEdit.Name = "ReqProcIDEdit";
            this.ReqProcIDEdit.Size = new System.Drawing.Size(248, 22);
            this.ReqProcIDEdit.TabIndex = 4;
            this.ReqProcIDEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PatNameEdit_KeyDown);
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
            this.PatIDEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PatNameEdit_KeyDown);
            // 
            // PatNameEdit
            // 
            this.PatNameEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PatNameEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(237)))), ((int)(((byte)(239)))));
            this.PatNameEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PatNameEdit.Font = new System.Drawing.Font("Arial", 11.25F);
            this.PatNameEdit.Location = new System.Drawing.Point(341, 9);
            this.PatNameEdit.Margin = new System.Windows.Forms.Padding(4);
            this.PatNameEdit.MinimumSize = new System.Drawing.Size(248, 18);
            this.PatNameEdit.Name = "PatNameEdit";
            this.PatNameEdit.Size = new System.Drawing.Size(248, 22);
            this.PatNameEdit.TabIndex = 1;
            this.PatNameEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PatNameEdit_KeyDown);
            // 
            // StationNameEdit
            // 
            this.StationNameEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.StationNameEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(237)))), ((int)(((byte)(239)))));
            this.StationNameEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.StationNameEdit.Font = new System.Drawing.Font("Arial", 11.25F);
            this.StationNameEdit.Location = new System.Drawing.Point(342, 76);
            this.StationNameEdit.Margin = new System.Windows.Forms.Padding(4);
            this.StationNameEdit.MinimumSize = new System.Drawing.Size(248, 18);
            this.StationNameEdit.Name = "StationNameEdit";
            this.StationNameEdit.Size = new System.Drawing.Size(248, 22);
            this.StationNameEdit.TabIndex = 5;
            this.StationNameEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PatNameEdit_KeyDown);
            // 
            // comboBoxModality
            // 
            this.comboBoxModality.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxModality.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(237)))), ((int)(((byte)(239)))));
            this.comboBoxModality.Font = new System.Drawing.Font("Arial", 11.25F);
            this.comboBoxModality.FormattingEnabled = true;
            this.comboBoxModality.Items.AddRange(new object[] {
            "CR",
            "US",
            "MR",
            "CT",
            "XA"});
            this.comboBoxModality.Location = new System.Drawing.Point(871, 113);
            this.comboBoxModality.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxModality.MinimumSize = new System.Drawing.Size(247, 0);
            this.comboBoxModality.Name = "comboBoxModality";
            this.comboBoxModality.Size = new System.Drawing.Size(249, 30);
            this.comboBoxModality.TabIndex = 6;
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
            this.label9.Text = "Requested Procedure ID:";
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
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(51, 169);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(279, 22);
            this.label3.TabIndex = 92;
            this.label3.Text = "Sheduled Procedure Start Date:";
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
            this.btnClearQuery.Location = new System.Drawing.Point(948, 162);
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
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.White;
            this.label7.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(640, 117);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(84, 22);
            this.label7.TabIndex = 77;
            this.label7.Text = "Modality:";
            // 
            // checkDateFrom
            // 
            this.checkDateFrom.AutoSize = true;
            this.checkDateFrom.Location = new System.Drawing.Point(533, 170);
            this.checkDateFrom.Margin = new System.Windows.Forms.Padding(4);
            this.checkDateFrom.Name = "checkDateFrom";
            this.checkDateFrom.Size = new System.Drawing.Size(18, 17);
            this.checkDateFrom.TabIndex = 7;
            this.checkDateFrom.UseVisualStyleBackColor = true;
            this.checkDateFrom.CheckedChanged += new System.EventHandler(this.checkDateFrom_CheckedChanged);
            // 
            // checkDateTo
            // 
            this.checkDateTo.AutoSize = true;
            this.checkDateTo.Location = new System.Drawing.Point(747, 170);
            this.checkDateTo.Margin = new System.Windows.Forms.Padding(4);
            this.checkDateTo.Name = "checkDateTo";
            this.checkDateTo.Size = new System.Drawing.Size(18, 17);
            this.checkDateTo.TabIndex = 9;
            this.checkDateTo.UseVisualStyleBackColor = true;
            this.checkDateTo.CheckedChanged += new System.EventHandler(this.checkDateTo_CheckedChanged);
            // 
            // dateEndDate
            // 
            this.dateEndDate.Enabled = false;
            this.dateEndDate.Font = new System.Drawing.Font("Arial", 11.25F);
            this.dateEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateEndDate.Location = new System.Drawing.Point(603, 165);
            this.dateEndDate.Margin = new System.Windows.Forms.Padding(4);
            this.dateEndDate.Name = "dateEndDate";
            this.dateEndDate.Size = new System.Drawing.Size(135, 29);
            this.dateEndDate.TabIndex = 10;
            // 
            // dateStartDate
            // 
            this.dateStartDate.Enabled = false;
            this.dateStartDate.Font = new System.Drawing.Font("Arial", 11.25F);
            this.dateStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateStartDate.Location = new System.Drawing.Point(393, 165);
            this.dateStartDate.Margin = new System.Windows.Forms.Padding(4);
            this.dateStartDate.Name = "dateStartDate";
            this.dateStartDate.Size = new System.Drawing.Size(133, 29);
            this.dateStartDate.TabIndex = 8;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.White;
            this.label10.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(567, 169);
            this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(31, 22);
            this.label10.TabIndex = 59;
            this.label10.Text = "To";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.White;
            this.label6.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(339, 169);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 22);
            this.label6.TabIndex = 59;
            this.label6.Text = "From";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(50, 80);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(251, 22);
            this.label2.TabIndex = 57;
            this.label2.Text = "Scheduled Station AE Title:";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.pbDoing);
            this.panel1.Controls.Add(this.btnRunQuery1);
            this.panel1.Controls.Add(this.lblAdvancedCaption);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1173, 62);
            this.panel1.TabIndex = 93;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.panel2.Location = new System.Drawing.Point(53, 46);
            this.panel2.Margin = new System.Windows.Forms.Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1067, 2);
            this.panel2.TabIndex = 113;
            // 
            // pbDoing
            // 
            this.pbDoing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbDoing.BackColor = System.Drawing.Color.White;
            this.pbDoing.Location = new System.Drawing.Point(953, 11);
            this.pbDoing.Margin = new System.Windows.Forms.Padding(4);
            this.pbDoing.Name = "pbDoing";
            this.pbDoing.Size = new System.Drawing.Size(56, 21);
            this.pbDoing.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbDoing.TabIndex = 95;
            this.pbDoing.TabStop = false;
            this.pbDoing.Visible = false;
            // 
            // btnRunQuery1
            // 
            this.btnRunQuery1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRunQuery1.BackColor = System.Drawing.Color.White;
            this.btnRunQuery1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRunQuery1.FlatAppearance.BorderSize = 0;
            this.btnRunQuery1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRunQuery1.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.btnRunQuery1.ForeColor = System.Drawing.Color.Black;
            this.btnRunQuery1.Location = new System.Drawing.Point(1029, 7);
            this.btnRunQuery1.Margin = new System.Windows.Forms.Padding(4);
            this.btnRunQuery1.Name = "btnRunQuery1";
            this.btnRunQuery1.Size = new System.Drawing.Size(101, 33);
            this.btnRunQuery1.TabIndex = 93;
            this.btnRunQuery1.Text = "SEARCH";
            this.btnRunQuery1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRunQuery1.UseCompatibleTextRendering = true;
            this.btnRunQuery1.UseVisualStyleBackColor = false;
            this.btnRunQuery1.Click += new System.EventHandler(this.btnRunQuery_Click);
            // 
            // lblAdvancedCaption
            // 
            this.lblAdvancedCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAdvancedCaption.BackColor = System.Drawing.Color.White;
            this.lblAdvancedCaption.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblAdvancedCaption.Font = new System.Drawing.Font("Arial Black", 12F, System.Drawing.FontStyle.Bold);
            this.lblAdvancedCaption.ForeColor = System.Drawing.Color.Black;
            this.lblAdvancedCaption.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAdvancedCaption.Location = new System.Drawing.Point(8, 6);
            this.lblAdvancedCaption.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAdvancedCaption.Name = "lblAdvancedCaption";
            this.lblAdvancedCaption.Padding = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.lblAdvancedCaption.Size = new System.Drawing.Size(1147, 37);
            this.lblAdvancedCaption.TabIndex = 92;
            this.lblAdvancedCaption.Text = "      Advanced Search";
            this.lblAdvancedCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAdvancedCaption.Click += new System.EventHandler(this.lblAdvancedCaption_Click);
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
            this.lblScreenTitle.Text = "MODALITY  WORKLIST";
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
            this.pbCaption.TabIndex = 99;
            this.pbCaption.TabStop = false;
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.pnlMain.Controls.Add(this.cbWorklistServers);
            this.pnlMain.Controls.Add(this.chbTwoStepVerification);
            this.pnlMain.Controls.Add(this.dgvRP);
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Location = new System.Drawing.Point(53, 276);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(4);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.pnlMain.Size = new System.Drawing.Size(1173, 423);
            this.pnlMain.TabIndex = 93;
            // 
            // pnlLine
            // 
            this.pnlLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(191)))), ((int)(((byte)(204)))));
            this.pnlLine.Location = new System.Drawing.Point(53, 716);
            this.pnlLine.Margin = new System.Windows.Forms.Padding(4);
            this.pnlLine.Name = "pnlLine";
            this.pnlLine.Size = new System.Drawing.Size(1173, 2);
            this.pnlLine.TabIndex = 157;
            // 
            // contextMenuClipboard
            // 
            this.contextMenuClipboard.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuClipboard.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyPatientInfoToCliboardToolStripMenuItem,
            this.printPatientInfoToolStripMenuItem,
            this.toNotepadToolStripMenuItem,
            this.toolStripSeparator1,
            this.copyFullInfoToClipboardToolStripMenuItem,
            this.printFullInfoToolStripMenuItem,
            this.fullInfoToNotepadToolStripMenuItem});
            this.contextMenuClipboard.Name = "contextMenuClipboard";
            this.contextMenuClipboard.ShowItemToolTips = false;
            this.contextMenuClipboard.Size = new System.Drawing.Size(271, 154);
            // 
            // copyPatientInfoToCliboardToolStripMenuItem
            // 
            this.copyPatientInfoToCliboardToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.copyPatientInfoToCliboardToolStripMenuItem.Name = "copyPatientInfoToCliboardToolStripMenuItem";
            this.copyPatientInfoToCliboardToolStripMenuItem.Size = new System.Drawing.Size(270, 24);
            this.copyPatientInfoToCliboardToolStripMenuItem.Text = "Copy Patient Info to Cliboard";
            this.copyPatientInfoToCliboardToolStripMenuItem.Click += new System.EventHandler(this.copyPatientInfoToCliboardToolStripMenuItem_Click);
            // 
            // printPatientInfoToolStripMenuItem
            // 
            this.printPatientInfoToolStripMenuItem.Name = "printPatientInfoToolStripMenuItem";
            this.printPatientInfoToolStripMenuItem.Size = new System.Drawing.Size(270, 24);
            this.printPatientInfoToolStripMenuItem.Text = "Print Patient Info";
            this.printPatientInfoToolStripMenuItem.Click += new System.EventHandler(this.printPatientInfoToolStripMenuItem_Click);
            // 
            // toNotepadToolStripMenuItem
            // 
            this.toNotepadToolStripMenuItem.Name = "toNotepadToolStripMenuItem";
            this.toNotepadToolStripMenuItem.Size = new System.Drawing.Size(270, 24);
            this.toNotepadToolStripMenuItem.Text = "Patient Info to Notepad";
            this.toNotepadToolStripMenuItem.Click += new System.EventHandler(this.toNotepadToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(267, 6);
            // 
            // copyFullInfoToClipboardToolStripMenuItem
            // 
            this.copyFullInfoToClipboardToolStripMenuItem.Name = "copyFullInfoToClipboardToolStripMenuItem";
            this.copyFullInfoToClipboardToolStripMenuItem.Size = new System.Drawing.Size(270, 24);
            this.copyFullInfoToClipboardToolStripMenuItem.Text = "Copy Full Info to Clipboard";
            this.copyFullInfoToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyFullInfoToClipboardToolStripMenuItem_Click);
            // 
            // printFullInfoToolStripMenuItem
            // 
            this.printFullInfoToolStripMenuItem.Name = "printFullInfoToolStripMenuItem";
            this.printFullInfoToolStripMenuItem.Size = new System.Drawing.Size(270, 24);
            this.printFullInfoToolStripMenuItem.Text = "Print Full Info";
            this.printFullInfoToolStripMenuItem.Click += new System.EventHandler(this.printFullInfoToolStripMenuItem_Click);
            // 
            // fullInfoToNotepadToolStripMenuItem
            // 
            this.fullInfoToNotepadToolStripMenuItem.Name = "fullInfoToNotepadToolStripMenuItem";
            this.fullInfoToNotepadToolStripMenuItem.Size = new System.Drawing.Size(270, 24);
            this.fullInfoToNotepadToolStripMenuItem.Text = "Full Info to Notepad";
            this.fullInfoToNotepadToolStripMenuItem.Click += new System.EventHandler(this.fullInfoToNotepadToolStripMenuItem_Click);
            // 
            // printDoc
            // 
            this.printDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDoc_PrintPage);
            // 
            // printDialog
            // 
            this.printDialog.UseEXDialog = true;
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
            this.lblTitle.TabIndex = 110;
            this.lblTitle.Text = "MODALIZER+";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlDumbLine1
            // 
            this.pnlDumbLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDumbLine1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(28)))), ((int)(((byte)(31)))));
            this.pnlDumbLine1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlDumbLine1.BackgroundImage")));
            this.pnlDumbLine1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlDumbLine1.Controls.Add(this.pbCaption);
            this.pnlDumbLine1.Controls.Add(this.lblScreenTitle);
            this.pnlDumbLine1.Controls.Add(this.lblTitle);
            this.pnlDumbLine1.Location = new System.Drawing.Point(0, 0);
            this.pnlDumbLine1.Margin = new System.Windows.Forms.Padding(4);
            this.pnlDumbLine1.Name = "pnlDumbLine1";
            this.pnlDumbLine1.Size = new System.Drawing.Size(1280, 133);
            this.pnlDumbLine1.TabIndex = 159;
            // 
            // pnlDumbLine
            // 
            this.pnlDumbLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDumbLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(162)))), ((int)(((byte)(120)))));
            this.pnlDumbLine.Location = new System.Drawing.Point(0, 124);
            this.pnlDumbLine.Margin = new System.Windows.Forms.Padding(4);
            this.pnlDumbLine.Name = "pnlDumbLine";
            this.pnlDumbLine.Size = new System.Drawing.Size(1280, 7);
            this.pnlDumbLine.TabIndex = 158;
            // 
            // MWLprBar
            // 
            this.MWLprBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MWLprBar.Location = new System.Drawing.Point(0, 124);
            this.MWLprBar.Margin = new System.Windows.Forms.Padding(4);
            this.MWLprBar.MarqueeAnimationSpeed = 20;
            this.MWLprBar.Name = "MWLprBar";
            this.MWLprBar.Size = new System.Drawing.Size(1280, 7);
            this.MWLprBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.MWLprBar.TabIndex = 160;
            this.MWLprBar.Value = 30;
            // 
            // ModalityWorkListForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(83)))), ((int)(((byte)(136)))));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1280, 734);
            this.Controls.Add(this.MWLprBar);
            this.Controls.Add(this.pnlDumbLine);
            this.Controls.Add(this.pnlAdvanced);
            this.Controls.Add(this.pnlLine);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlDumbLine1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ModalityWorkListForm";
            this.ShowInTaskbar = false;
            this.Text = "ModalityWorkListForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ModalityWorkListForm_FormClosed);
            this.Load += new System.EventHandler(this.ModalityWorkListForm_Load);
            this.Shown += new System.EventHandler(this.ModalityWorkListForm_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.ModalityWorkListForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.ModalityWorkListForm_DragEnter);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRP)).EndInit();
            this.pnlAdvanced.ResumeLayout(false);
            this.pnlAdvOptions.ResumeLayout(false);
            this.pnlAdvOptions.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDoing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCaption)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.contextMenuClipboard.ResumeLayout(false);
            this.pnlDumbLine1.ResumeLayout(false);
            this.pnlDumbLine1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvRP;
        private System.Windows.Forms.Button btnRunQuery;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolTip tt;
        private System.Windows.Forms.Panel pnlAdvanced;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlAdvOptions;
        private System.Windows.Forms.ComboBox comboBoxModality;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox checkDateFrom;
        private System.Windows.Forms.CheckBox checkDateTo;
        private System.Windows.Forms.DateTimePicker dateEndDate;
        private System.Windows.Forms.DateTimePicker dateStartDate;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox StationNameEdit;
        private System.Windows.Forms.Label lblAdvancedCaption;
        private System.Windows.Forms.TextBox ReqProcIDEdit;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox AccNoEdit;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox PatIDEdit;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox PatNameEdit;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnClearQuery;
        private System.Windows.Forms.ContextMenuStrip contextMenuClipboard;
        private System.Windows.Forms.ToolStripMenuItem copyPatientInfoToCliboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printPatientInfoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem copyFullInfoToClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printFullInfoToolStripMenuItem;
        private System.Drawing.Printing.PrintDocument printDoc;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Windows.Forms.ToolStripMenuItem toNotepadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fullInfoToNotepadToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblScreenTitle;
        private System.Windows.Forms.PictureBox pbCaption;
        private System.Windows.Forms.Button btnRunQuery1;
        private System.Windows.Forms.PictureBox pbDoing;
        private System.Windows.Forms.ComboBox cbWorklistServers;
        private System.Windows.Forms.CheckBox chbTwoStepVerification;
        private System.Windows.Forms.Panel pnlLine;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlDumbLine1;
        private System.Windows.Forms.Panel pnlDumbLine;
        private System.Windows.Forms.ProgressBar MWLprBar;
        private System.Windows.Forms.TextBox OccupationEdit;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox PatientLocationEdit;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmFirstName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmID;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmBirth;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSex;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmAccessionNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmRequestedProcedureDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmProcedureStartDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmProcedureStartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmScheduledProcedureStepDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmModality;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmStationName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmReferringPhysiciansName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmPatientLocation;
    }
}
