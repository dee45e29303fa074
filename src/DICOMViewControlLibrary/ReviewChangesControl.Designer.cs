namespace DICOMViewControlLibrary
{
    partial class ReviewChangesControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReviewChangesControl));
            this.label2 = new System.Windows.Forms.Label();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbLevel = new System.Windows.Forms.ComboBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.btnClose = new System.Windows.Forms.Button();
            this.clmEditID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmTagEditType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmTagEditLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmTag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmTagName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmStudyUID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSeriesUID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmInstanceUID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmNewValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(204, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 16);
            this.label2.TabIndex = 10;
            this.label2.Text = "Action:";
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Items.AddRange(new object[] {
            "All",
            "New",
            "Value Edit",
            "Delete"});
            this.cmbType.Location = new System.Drawing.Point(257, 3);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(121, 24);
            this.cmbType.TabIndex = 9;
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 16);
            this.label1.TabIndex = 8;
            this.label1.Text = "Apply To:";
            // 
            // cmbLevel
            // 
            this.cmbLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLevel.FormattingEnabled = true;
            this.cmbLevel.Items.AddRange(new object[] {
            "All",
            "Instance",
            "Series",
            "Study"});
            this.cmbLevel.Location = new System.Drawing.Point(77, 3);
            this.cmbLevel.Name = "cmbLevel";
            this.cmbLevel.Size = new System.Drawing.Size(121, 24);
            this.cmbLevel.TabIndex = 7;
            this.cmbLevel.SelectedIndexChanged += new System.EventHandler(this.cmbLevel_SelectedIndexChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmEditID,
            this.clmTagEditType,
            this.clmTagEditLevel,
            this.clmTag,
            this.clmTagName,
            this.clmStudyUID,
            this.clmSeriesUID,
            this.clmInstanceUID,
            this.clmNewValue});
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView1.Location = new System.Drawing.Point(9, 33);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dataGridView1.RowTemplate.Height = 24;
            this.dataGridView1.Size = new System.Drawing.Size(848, 484);
            this.dataGridView1.TabIndex = 11;
            this.dataGridView1.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDoubleClick);
            this.dataGridView1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView1_CellValidating);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsRemove});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(179, 28);
            // 
            // tsRemove
            // 
            this.tsRemove.Name = "tsRemove";
            this.tsRemove.Size = new System.Drawing.Size(178, 24);
            this.tsRemove.Text = "Revert changes";
            this.tsRemove.Click += new System.EventHandler(this.tsRemove_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClose.BackgroundImage")));
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnClose.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(837, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(20, 20);
            this.btnClose.TabIndex = 12;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // clmEditID
            // 
            this.clmEditID.DataPropertyName = "EditID";
            this.clmEditID.HeaderText = "#";
            this.clmEditID.MinimumWidth = 6;
            this.clmEditID.Name = "clmEditID";
            this.clmEditID.ReadOnly = true;
            this.clmEditID.Visible = false;
            // 
            // clmTagEditType
            // 
            this.clmTagEditType.DataPropertyName = "tagEditTypeStr";
            this.clmTagEditType.HeaderText = "Action";
            this.clmTagEditType.MinimumWidth = 6;
            this.clmTagEditType.Name = "clmTagEditType";
            this.clmTagEditType.ReadOnly = true;
            this.clmTagEditType.ToolTipText = "Action";
            // 
            // clmTagEditLevel
            // 
            this.clmTagEditLevel.DataPropertyName = "tagEditLevelStr";
            this.clmTagEditLevel.HeaderText = "Apply To";
            this.clmTagEditLevel.MinimumWidth = 6;
            this.clmTagEditLevel.Name = "clmTagEditLevel";
            this.clmTagEditLevel.ReadOnly = true;
            this.clmTagEditLevel.ToolTipText = "Apply To";
            // 
            // clmTag
            // 
            this.clmTag.DataPropertyName = "TagHex";
            this.clmTag.HeaderText = "Tag";
            this.clmTag.MinimumWidth = 6;
            this.clmTag.Name = "clmTag";
            this.clmTag.ReadOnly = true;
            // 
            // clmTagName
            // 
            this.clmTagName.DataPropertyName = "Path";
            this.clmTagName.HeaderText = "Tag Name";
            this.clmTagName.MinimumWidth = 6;
            this.clmTagName.Name = "clmTagName";
            this.clmTagName.ReadOnly = true;
            this.clmTagName.ToolTipText = "Tag Name";
            // 
            // clmStudyUID
            // 
            this.clmStudyUID.DataPropertyName = "StudyUID";
            this.clmStudyUID.HeaderText = "Study Instance UID";
            this.clmStudyUID.MinimumWidth = 6;
            this.clmStudyUID.Name = "clmStudyUID";
            this.clmStudyUID.ReadOnly = true;
            this.clmStudyUID.ToolTipText = "Study Instance UID";
            // 
            // clmSeriesUID
            // 
            this.clmSeriesUID.DataPropertyName = "SeriesUID";
            this.clmSeriesUID.HeaderText = "Series Instance UID";
            this.clmSeriesUID.MinimumWidth = 6;
            this.clmSeriesUID.Name = "clmSeriesUID";
            this.clmSeriesUID.ReadOnly = true;
            this.clmSeriesUID.ToolTipText = "Series Instance UID";
            // 
            // clmInstanceUID
            // 
            this.clmInstanceUID.DataPropertyName = "InstanceUID";
            this.clmInstanceUID.HeaderText = "SOP Instance UID";
            this.clmInstanceUID.MinimumWidth = 6;
            this.clmInstanceUID.Name = "clmInstanceUID";
            this.clmInstanceUID.ReadOnly = true;
            this.clmInstanceUID.ToolTipText = "SOP Instance UID";
            // 
            // clmNewValue
            // 
            this.clmNewValue.DataPropertyName = "NewValue";
            this.clmNewValue.HeaderText = "New Value";
            this.clmNewValue.MinimumWidth = 6;
            this.clmNewValue.Name = "clmNewValue";
            this.clmNewValue.ReadOnly = true;
            this.clmNewValue.ToolTipText = "New Value. Click on a cell to edit the value.";
            // 
            // ReviewChangesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbLevel);
            this.Name = "ReviewChangesControl";
            this.Size = new System.Drawing.Size(860, 520);
            this.Load += new System.EventHandler(this.ReviewChangesControl_Load);
            this.VisibleChanged += new System.EventHandler(this.ReviewChangesControl_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbLevel;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsRemove;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmEditID;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmTagEditType;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmTagEditLevel;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmTag;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmTagName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmStudyUID;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSeriesUID;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmInstanceUID;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmNewValue;
    }
}
