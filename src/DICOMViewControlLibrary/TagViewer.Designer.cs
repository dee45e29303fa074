namespace DICOMViewControlLibrary
{
    partial class TagViewer
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TreeView tvMain;
        private System.Windows.Forms.ImageList imgs;
        private System.Windows.Forms.ToolTip tt;
        private System.Windows.Forms.ContextMenuStrip cmSequences;
        private System.Windows.Forms.ToolStripMenuItem copySequenceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addTagWithinSequenceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteSequenceToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip cmTag;
        private System.Windows.Forms.ToolStripMenuItem deleteTagtoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showDeletedToolStripMenuItem;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TagViewer));
            this.tvMain = new System.Windows.Forms.TreeView();
            this.imgs = new System.Windows.Forms.ImageList(this.components);
            this.tt = new System.Windows.Forms.ToolTip(this.components);
            this.cmSequences = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copySequenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addTagWithinSequenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteSequenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmTag = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteTagtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showDeletedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmSequences.SuspendLayout();
            this.cmTag.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvMain
            // 
            this.tvMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvMain.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.tvMain.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tvMain.Indent = 20;
            this.tvMain.ItemHeight = 22;
            this.tvMain.Location = new System.Drawing.Point(0, 6);
            this.tvMain.Margin = new System.Windows.Forms.Padding(0);
            this.tvMain.Name = "tvMain";
            this.tvMain.ShowLines = false;
            this.tvMain.Size = new System.Drawing.Size(1121, 542);
            this.tvMain.TabIndex = 0;
            this.tvMain.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.tvMain_AfterExpand);
            this.tvMain.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvMain_AfterExpand);
            this.tvMain.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.tvMain_DrawNode);
            this.tvMain.NodeMouseHover += new System.Windows.Forms.TreeNodeMouseHoverEventHandler(this.tvMain_NodeMouseHover);
            this.tvMain.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvMain_NodeMouseDoubleClick);
            this.tvMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvMain_KeyDown);
            this.tvMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvMain_MouseDown);
            // 
            // imgs
            // 
            this.imgs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgs.ImageStream")));
            this.imgs.TransparentColor = System.Drawing.Color.Transparent;
            this.imgs.Images.SetKeyName(0, "EchoOK.png");
            this.imgs.Images.SetKeyName(1, "EchoFailed.png");
            // 
            // cmSequences
            // 
            this.cmSequences.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmSequences.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copySequenceToolStripMenuItem,
            this.addTagWithinSequenceToolStripMenuItem,
            this.deleteSequenceToolStripMenuItem});
            this.cmSequences.Name = "cmSequences";
            this.cmSequences.Size = new System.Drawing.Size(243, 76);
            // 
            // copySequenceToolStripMenuItem
            // 
            this.copySequenceToolStripMenuItem.Name = "copySequenceToolStripMenuItem";
            this.copySequenceToolStripMenuItem.Size = new System.Drawing.Size(242, 24);
            this.copySequenceToolStripMenuItem.Text = "Copy sequence";
            this.copySequenceToolStripMenuItem.Click += new System.EventHandler(this.copySequenceToolStripMenuItem_Click);
            // 
            // addTagWithinSequenceToolStripMenuItem
            // 
            this.addTagWithinSequenceToolStripMenuItem.Name = "addTagWithinSequenceToolStripMenuItem";
            this.addTagWithinSequenceToolStripMenuItem.Size = new System.Drawing.Size(242, 24);
            this.addTagWithinSequenceToolStripMenuItem.Text = "Add tag within sequence";
            this.addTagWithinSequenceToolStripMenuItem.Click += new System.EventHandler(this.addTagWithinSequenceToolStripMenuItem_Click);
            // 
            // deleteSequenceToolStripMenuItem
            // 
            this.deleteSequenceToolStripMenuItem.Name = "deleteSequenceToolStripMenuItem";
            this.deleteSequenceToolStripMenuItem.Size = new System.Drawing.Size(242, 24);
            this.deleteSequenceToolStripMenuItem.Text = "Delete sequence";
            this.deleteSequenceToolStripMenuItem.Click += new System.EventHandler(this.deleteSequenceToolStripMenuItem_Click);
            // 
            // cmTag
            // 
            this.cmTag.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmTag.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editTagToolStripMenuItem,
            this.newTagToolStripMenuItem,
            this.deleteTagtoolStripMenuItem,
            this.showDeletedToolStripMenuItem});
            this.cmTag.Name = "cmSequences";
            this.cmTag.Size = new System.Drawing.Size(211, 128);
            // 
            // editTagToolStripMenuItem
            // 
            this.editTagToolStripMenuItem.Name = "editTagToolStripMenuItem";
            this.editTagToolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.editTagToolStripMenuItem.Text = "Edit tag";
            this.editTagToolStripMenuItem.Click += new System.EventHandler(this.editTagToolStripMenuItem_Click);
            // 
            // newTagToolStripMenuItem
            // 
            this.newTagToolStripMenuItem.Name = "newTagToolStripMenuItem";
            this.newTagToolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.newTagToolStripMenuItem.Text = "New tag";
            this.newTagToolStripMenuItem.Click += new System.EventHandler(this.newTagToolStripMenuItem_Click);
            // 
            // deleteTagtoolStripMenuItem
            // 
            this.deleteTagtoolStripMenuItem.Name = "deleteTagtoolStripMenuItem";
            this.deleteTagtoolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.deleteTagtoolStripMenuItem.Text = "Delete tag";
            this.deleteTagtoolStripMenuItem.Click += new System.EventHandler(this.deleteTagToolStripMenuItem_Click);
            // 
            // showDeletedToolStripMenuItem
            // 
            this.showDeletedToolStripMenuItem.Name = "showDeletedToolStripMenuItem";
            this.showDeletedToolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.showDeletedToolStripMenuItem.Text = "Show deleted";
            this.showDeletedToolStripMenuItem.Click += new System.EventHandler(this.showDeletedToolStripMenuItem_Click);
            // 
            // TagViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvMain);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "TagViewer";
            this.Padding = new System.Windows.Forms.Padding(0, 6, 7, 12);
            this.Size = new System.Drawing.Size(1128, 560);
            this.Load += new System.EventHandler(this.TagViewer_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvMain_KeyDown);
            this.cmSequences.ResumeLayout(false);
            this.cmTag.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
