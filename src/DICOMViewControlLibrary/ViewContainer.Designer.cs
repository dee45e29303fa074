namespace DICOMViewControlLibrary
{
    public partial class ViewContainer
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewContainer));
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.menuButtonGroups = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openButtonsVisibleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generalImageButtonsVisibleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageSizeButtonsVisibleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsButtonsVisibleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.navigationButtonsVisibleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsOpenFiles = new System.Windows.Forms.ToolStripButton();
            this.tsOpenFolder = new System.Windows.Forms.ToolStripButton();
            this.tsOpenHistory = new System.Windows.Forms.ToolStripButton();
            this.tsSnapShot = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorOpen = new System.Windows.Forms.ToolStripSeparator();
            this.tsSplit = new System.Windows.Forms.ToolStripButton();
            this.tsReset = new System.Windows.Forms.ToolStripButton();
            this.tsAnnotations = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorImage = new System.Windows.Forms.ToolStripSeparator();
            this.tsZoomIn = new System.Windows.Forms.ToolStripButton();
            this.tsZoomOut = new System.Windows.Forms.ToolStripButton();
            this.tsFit = new System.Windows.Forms.ToolStripButton();
            this.tsOneToOne = new System.Windows.Forms.ToolStripButton();
            this.tsFlipRotate = new System.Windows.Forms.ToolStripButton();
            this.tsContrastPresets = new System.Windows.Forms.ToolStripButton();
            this.tsSeriesLayout = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorSize = new System.Windows.Forms.ToolStripSeparator();
            this.tsMeasurements = new System.Windows.Forms.ToolStripButton();
            this.tsDistanceTool = new System.Windows.Forms.ToolStripButton();
            this.tsAngleTool = new System.Windows.Forms.ToolStripButton();
            this.tsOpticalDensityTool = new System.Windows.Forms.ToolStripButton();
            this.tsComment = new System.Windows.Forms.ToolStripButton();
            this.tsOval = new System.Windows.Forms.ToolStripButton();
            this.tsSplines = new System.Windows.Forms.ToolStripButton();
            this.tsZoom = new System.Windows.Forms.ToolStripButton();
            this.tsPan = new System.Windows.Forms.ToolStripButton();
            this.tsContrast = new System.Windows.Forms.ToolStripButton();
            this.tsScroll = new System.Windows.Forms.ToolStripButton();
            this.tsCine = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorTools = new System.Windows.Forms.ToolStripSeparator();
            this.tsPrevSeries = new System.Windows.Forms.ToolStripButton();
            this.tsPrevFrame = new System.Windows.Forms.ToolStripButton();
            this.tsNextFrame = new System.Windows.Forms.ToolStripButton();
            this.tsNextSeries = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorNavigation = new System.Windows.Forms.ToolStripSeparator();
            this.fbd = new System.Windows.Forms.FolderBrowserDialog();
            this.ofd = new System.Windows.Forms.OpenFileDialog();
            this.pnlSelectStudy = new System.Windows.Forms.Panel();
            this.pnlPatients = new System.Windows.Forms.Panel();
            this.lblCurrentPatient = new System.Windows.Forms.Label();
            this.lblPatients = new System.Windows.Forms.Label();
            this.imgListSmallButtonsHor = new System.Windows.Forms.ImageList(this.components);
            this.pnlSeries = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblSeries = new System.Windows.Forms.Label();
            this.imgListSmallButtonsVert = new System.Windows.Forms.ImageList(this.components);
            this.btnCloseStudy = new System.Windows.Forms.Button();
            this.tmrSelectStudy = new System.Windows.Forms.Timer(this.components);
            this.tt = new System.Windows.Forms.ToolTip(this.components);
            this.lblSequences = new System.Windows.Forms.Label();
            this.tsToEnd = new System.Windows.Forms.PictureBox();
            this.tsToStart = new System.Windows.Forms.PictureBox();
            this.tsStop = new System.Windows.Forms.PictureBox();
            this.tsPlay = new System.Windows.Forms.PictureBox();
            this.tsPause = new System.Windows.Forms.PictureBox();
            this.lblCloseFullScreen = new System.Windows.Forms.Label();
            this.pnlSequences = new System.Windows.Forms.Panel();
            this.tsCineTools = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCurrentFrameRate = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cbLoopMode = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbFrameRate = new System.Windows.Forms.TrackBar();
            this.pb1 = new System.Windows.Forms.ProgressBar();
            this.menuFlipRotate = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.flipHorozontallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flipVerticallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rotate90DegToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rotate90DegToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSplit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemOnePart = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTwoPart = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemFourParts = new System.Windows.Forms.ToolStripMenuItem();
            this.spFirstLevel = new System.Windows.Forms.SplitContainer();
            this.spSecondLevel1 = new System.Windows.Forms.SplitContainer();
            this.spSecondLevel2 = new System.Windows.Forms.SplitContainer();
            this.pbDoing = new System.Windows.Forms.PictureBox();
            this.pbError = new System.Windows.Forms.PictureBox();
            this.imgListToolButtons = new System.Windows.Forms.ImageList(this.components);
            this.mnuOvalShapes = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsOvalCircle = new System.Windows.Forms.ToolStripMenuItem();
            this.tsOvalEllipse = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSplines = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsLinear = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCurve = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMeasurements = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsDistance = new System.Windows.Forms.ToolStripMenuItem();
            this.tsAngle = new System.Windows.Forms.ToolStripMenuItem();
            this.tsDensity = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsText = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsCircle = new System.Windows.Forms.ToolStripMenuItem();
            this.tsEllipse = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsPolyline = new System.Windows.Forms.ToolStripMenuItem();
            this.tsInterpolated = new System.Windows.Forms.ToolStripMenuItem();
            this.splitSelector = new DICOMViewControlLibrary.SeriesLayoutSelector();
            this.imgView = new DICOMViewControlLibrary.ImageView();
            this.imgViewAdd1 = new DICOMViewControlLibrary.ImageView();
            this.imgViewAdd2 = new DICOMViewControlLibrary.ImageView();
            this.imgViewAdd3 = new DICOMViewControlLibrary.ImageView();
            this.ctrlContrastPresetsList = new DICOMViewControlLibrary.ContrastPresetsListControl();
            this.seriesLayoutSelector = new DICOMViewControlLibrary.SeriesLayoutSelector();
            this.childrenThumbView = new ChildrenThumbnailsView();
            this.serView = new SeriesView();
            this.patView = new PatientView();
            this.tsMain.SuspendLayout();
            this.menuButtonGroups.SuspendLayout();
            this.pnlPatients.SuspendLayout();
            this.pnlSeries.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsToEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsToStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsPlay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsPause)).BeginInit();
            this.pnlSequences.SuspendLayout();
            this.tsCineTools.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbFrameRate)).BeginInit();
            this.menuFlipRotate.SuspendLayout();
            this.menuSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spFirstLevel)).BeginInit();
            this.spFirstLevel.Panel1.SuspendLayout();
            this.spFirstLevel.Panel2.SuspendLayout();
            this.spFirstLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spSecondLevel1)).BeginInit();
            this.spSecondLevel1.Panel1.SuspendLayout();
            this.spSecondLevel1.Panel2.SuspendLayout();
            this.spSecondLevel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spSecondLevel2)).BeginInit();
            this.spSecondLevel2.Panel1.SuspendLayout();
            this.spSecondLevel2.Panel2.SuspendLayout();
            this.spSecondLevel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDoing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbError)).BeginInit();
            this.mnuOvalShapes.SuspendLayout();
            this.mnuSplines.SuspendLayout();
            this.mnuMeasurements.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsMain
            // 
            this.tsMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(46)))), ((int)(((byte)(50)))));
            this.tsMain.ContextMenuStrip = this.menuButtonGroups;
            this.tsMain.GripMargin = new System.Windows.Forms.Padding(0);
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.ImageScalingSize = new System.Drawing.Size(50, 50);
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsOpenFiles,
            this.tsOpenFolder,
            this.tsOpenHistory,
            this.tsSnapShot,
            this.toolStripSeparatorOpen,
            this.tsSplit,
            this.tsReset,
            this.tsAnnotations,
            this.toolStripSeparatorImage,
            this.tsZoomIn,
            this.tsZoomOut,
            this.tsFit,
            this.tsOneToOne,
            this.tsFlipRotate,
            this.tsContrastPresets,
            this.tsSeriesLayout,
            this.toolStripSeparatorSize,
            this.tsMeasurements,
            this.tsDistanceTool,
            this.tsAngleTool,
            this.tsOpticalDensityTool,
            this.tsComment,
            this.tsOval,
            this.tsSplines,
            this.tsZoom,
            this.tsPan,
            this.tsContrast,
            this.tsScroll,
            this.tsCine,
            this.toolStripSeparatorTools,
            this.tsPrevSeries,
            this.tsPrevFrame,
            this.tsNextFrame,
            this.tsNextSeries,
            this.toolStripSeparatorNavigation});
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.Padding = new System.Windows.Forms.Padding(53, 12, 53, 6);
            this.tsMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tsMain.Size = new System.Drawing.Size(1424, 112);
            this.tsMain.TabIndex = 0;
            this.tsMain.Text = "Main";
            // 
            // menuButtonGroups
            // 
            this.menuButtonGroups.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuButtonGroups.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openButtonsVisibleToolStripMenuItem,
            this.generalImageButtonsVisibleToolStripMenuItem,
            this.imageSizeButtonsVisibleToolStripMenuItem,
            this.toolsButtonsVisibleToolStripMenuItem,
            this.navigationButtonsVisibleToolStripMenuItem});
            this.menuButtonGroups.Name = "menuButtonGroups";
            this.menuButtonGroups.Size = new System.Drawing.Size(152, 134);
            this.menuButtonGroups.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuButtonGroups_ItemClicked);
            // 
            // openButtonsVisibleToolStripMenuItem
            // 
            this.openButtonsVisibleToolStripMenuItem.Checked = true;
            this.openButtonsVisibleToolStripMenuItem.CheckOnClick = true;
            this.openButtonsVisibleToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.openButtonsVisibleToolStripMenuItem.Name = "openButtonsVisibleToolStripMenuItem";
            this.openButtonsVisibleToolStripMenuItem.Size = new System.Drawing.Size(151, 26);
            this.openButtonsVisibleToolStripMenuItem.Tag = "1";
            this.openButtonsVisibleToolStripMenuItem.Text = "File";
            // 
            // generalImageButtonsVisibleToolStripMenuItem
            // 
            this.generalImageButtonsVisibleToolStripMenuItem.Checked = true;
            this.generalImageButtonsVisibleToolStripMenuItem.CheckOnClick = true;
            this.generalImageButtonsVisibleToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.generalImageButtonsVisibleToolStripMenuItem.Name = "generalImageButtonsVisibleToolStripMenuItem";
            this.generalImageButtonsVisibleToolStripMenuItem.Size = new System.Drawing.Size(151, 26);
            this.generalImageButtonsVisibleToolStripMenuItem.Tag = "2";
            this.generalImageButtonsVisibleToolStripMenuItem.Text = "View";
            // 
            // imageSizeButtonsVisibleToolStripMenuItem
            // 
            this.imageSizeButtonsVisibleToolStripMenuItem.Checked = true;
            this.imageSizeButtonsVisibleToolStripMenuItem.CheckOnClick = true;
            this.imageSizeButtonsVisibleToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.imageSizeButtonsVisibleToolStripMenuItem.Name = "imageSizeButtonsVisibleToolStripMenuItem";
            this.imageSizeButtonsVisibleToolStripMenuItem.Size = new System.Drawing.Size(151, 26);
            this.imageSizeButtonsVisibleToolStripMenuItem.Tag = "3";
            this.imageSizeButtonsVisibleToolStripMenuItem.Text = "Image";
            // 
            // toolsButtonsVisibleToolStripMenuItem
            // 
            this.toolsButtonsVisibleToolStripMenuItem.Checked = true;
            this.toolsButtonsVisibleToolStripMenuItem.CheckOnClick = true;
            this.toolsButtonsVisibleToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolsButtonsVisibleToolStripMenuItem.Name = "toolsButtonsVisibleToolStripMenuItem";
            this.toolsButtonsVisibleToolStripMenuItem.Size = new System.Drawing.Size(151, 26);
            this.toolsButtonsVisibleToolStripMenuItem.Tag = "4";
            this.toolsButtonsVisibleToolStripMenuItem.Text = "Tools";
            // 
            // navigationButtonsVisibleToolStripMenuItem
            // 
            this.navigationButtonsVisibleToolStripMenuItem.Checked = true;
            this.navigationButtonsVisibleToolStripMenuItem.CheckOnClick = true;
            this.navigationButtonsVisibleToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.navigationButtonsVisibleToolStripMenuItem.Name = "navigationButtonsVisibleToolStripMenuItem";
            this.navigationButtonsVisibleToolStripMenuItem.Size = new System.Drawing.Size(151, 26);
            this.navigationButtonsVisibleToolStripMenuItem.Tag = "5";
            this.navigationButtonsVisibleToolStripMenuItem.Text = "Navigation";
            // 
            // tsOpenFiles
            // 
            this.tsOpenFiles.AutoSize = false;
            this.tsOpenFiles.BackColor = System.Drawing.Color.Transparent;
            this.tsOpenFiles.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tsOpenFiles.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsOpenFiles.Image = ((System.Drawing.Image)(resources.GetObject("tsOpenFiles.Image")));
            this.tsOpenFiles.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsOpenFiles.Margin = new System.Windows.Forms.Padding(2);
            this.tsOpenFiles.Name = "tsOpenFiles";
            this.tsOpenFiles.Size = new System.Drawing.Size(70, 90);
            this.tsOpenFiles.Text = "Open\r\nfiles";
            this.tsOpenFiles.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsOpenFiles.ToolTipText = "Open one or more files\r\nCtrl + \'O\'";
            this.tsOpenFiles.Click += new System.EventHandler(this.tsOpenFiles_Click);
            // 
            // tsOpenFolder
            // 
            this.tsOpenFolder.AutoSize = false;
            this.tsOpenFolder.BackColor = System.Drawing.Color.Transparent;
            this.tsOpenFolder.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tsOpenFolder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsOpenFolder.Image = ((System.Drawing.Image)(resources.GetObject("tsOpenFolder.Image")));
            this.tsOpenFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsOpenFolder.Margin = new System.Windows.Forms.Padding(2);
            this.tsOpenFolder.Name = "tsOpenFolder";
            this.tsOpenFolder.Size = new System.Drawing.Size(70, 90);
            this.tsOpenFolder.Text = "Open\r\nfolder";
            this.tsOpenFolder.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsOpenFolder.Click += new System.EventHandler(this.tsOpenFolder_Click);
            // 
            // tsOpenHistory
            // 
            this.tsOpenHistory.AutoSize = false;
            this.tsOpenHistory.BackColor = System.Drawing.Color.Transparent;
            this.tsOpenHistory.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tsOpenHistory.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsOpenHistory.Image = ((System.Drawing.Image)(resources.GetObject("tsOpenHistory.Image")));
            this.tsOpenHistory.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsOpenHistory.Margin = new System.Windows.Forms.Padding(2);
            this.tsOpenHistory.Name = "tsOpenHistory";
            this.tsOpenHistory.Size = new System.Drawing.Size(70, 90);
            this.tsOpenHistory.Text = "History\r\n";
            this.tsOpenHistory.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsOpenHistory.ToolTipText = "History\r\nCtrl + Shift + \'H\'";
            this.tsOpenHistory.Click += new System.EventHandler(this.tsOpenHistory_Click);
            // 
            // tsSnapShot
            // 
            this.tsSnapShot.AutoSize = false;
            this.tsSnapShot.BackColor = System.Drawing.Color.Transparent;
            this.tsSnapShot.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tsSnapShot.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsSnapShot.Image = ((System.Drawing.Image)(resources.GetObject("tsSnapShot.Image")));
            this.tsSnapShot.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSnapShot.Margin = new System.Windows.Forms.Padding(2);
            this.tsSnapShot.Name = "tsSnapShot";
            this.tsSnapShot.Size = new System.Drawing.Size(70, 90);
            this.tsSnapShot.Text = "Save as\r\nreference";
            this.tsSnapShot.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsSnapShot.Click += new System.EventHandler(this.tsSnapShot_Click);
            // 
            // toolStripSeparatorOpen
            // 
            this.toolStripSeparatorOpen.AutoSize = false;
            this.toolStripSeparatorOpen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(117)))), ((int)(((byte)(126)))));
            this.toolStripSeparatorOpen.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(117)))), ((int)(((byte)(126)))));
            this.toolStripSeparatorOpen.Name = "toolStripSeparatorOpen";
            this.toolStripSeparatorOpen.Size = new System.Drawing.Size(6, 94);
            // 
            // tsSplit
            // 
            this.tsSplit.AutoSize = false;
            this.tsSplit.BackColor = System.Drawing.Color.Transparent;
            this.tsSplit.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tsSplit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsSplit.Image = ((System.Drawing.Image)(resources.GetObject("tsSplit.Image")));
            this.tsSplit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSplit.Margin = new System.Windows.Forms.Padding(2);
            this.tsSplit.Name = "tsSplit";
            this.tsSplit.Size = new System.Drawing.Size(70, 90);
            this.tsSplit.Text = "Split\r\nscreen";
            this.tsSplit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsSplit.ToolTipText = "Click to select split option";
            this.tsSplit.Click += new System.EventHandler(this.tsSplit_Click);
            // 
            // tsReset
            // 
            this.tsReset.AutoSize = false;
            this.tsReset.BackColor = System.Drawing.Color.Transparent;
            this.tsReset.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tsReset.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsReset.Image = ((System.Drawing.Image)(resources.GetObject("tsReset.Image")));
            this.tsReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsReset.Margin = new System.Windows.Forms.Padding(2);
            this.tsReset.Name = "tsReset";
            this.tsReset.Size = new System.Drawing.Size(70, 90);
            this.tsReset.Text = "Reset\r\nimage";
            this.tsReset.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsReset.ToolTipText = "Reset Image";
            this.tsReset.Click += new System.EventHandler(this.tsReset_Click);
            // 
            // tsAnnotations
            // 
            this.tsAnnotations.AutoSize = false;
            this.tsAnnotations.BackColor = System.Drawing.Color.Transparent;
            this.tsAnnotations.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tsAnnotations.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsAnnotations.Image = ((System.Drawing.Image)(resources.GetObject("tsAnnotations.Image")));
            this.tsAnnotations.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsAnnotations.Margin = new System.Windows.Forms.Padding(2);
            this.tsAnnotations.Name = "tsAnnotations";
            this.tsAnnotations.Size = new System.Drawing.Size(70, 90);
            this.tsAnnotations.Text = "Toggle\r\ntext";
            this.tsAnnotations.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsAnnotations.ToolTipText = "Show/Hide Text Overlay";
            this.tsAnnotations.Click += new System.EventHandler(this.tsAnnotations_Click);
            // 
            // toolStripSeparatorImage
            // 
            this.toolStripSeparatorImage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(117)))), ((int)(((byte)(126)))));
            this.toolStripSeparatorImage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(117)))), ((int)(((byte)(126)))));
            this.toolStripSeparatorImage.Name = "toolStripSeparatorImage";
            this.toolStripSeparatorImage.Size = new System.Drawing.Size(6, 94);
            // 
            // tsZoomIn
            // 
            this.tsZoomIn.AutoSize = false;
            this.tsZoomIn.BackColor = System.Drawing.Color.Transparent;
            this.tsZoomIn.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tsZoomIn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("tsZoomIn.Image")));
            this.tsZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsZoomIn.Margin = new System.Windows.Forms.Padding(2);
            this.tsZoomIn.Name = "tsZoomIn";
            this.tsZoomIn.Size = new System.Drawing.Size(70, 90);
            this.tsZoomIn.Text = "Zoom\r\nin";
            this.tsZoomIn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsZoomIn.ToolTipText = "Zoom in x 2";
            this.tsZoomIn.Click += new System.EventHandler(this.tsZoomIn_Click);
            // 
            // tsZoomOut
            // 
            this.tsZoomOut.AutoSize = false;
            this.tsZoomOut.BackColor = System.Drawing.Color.Transparent;
            this.tsZoomOut.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tsZoomOut.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("tsZoomOut.Image")));
            this.tsZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsZoomOut.Margin = new System.Windows.Forms.Padding(2);
            this.tsZoomOut.Name = "tsZoomOut";
            this.tsZoomOut.Size = new System.Drawing.Size(70, 90);
            this.tsZoomOut.Text = "Zoom\r\nout";
            this.tsZoomOut.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsZoomOut.ToolTipText = "Zoom out x 2";
            this.tsZoomOut.Click += new System.EventHandler(this.tsZoomOut_Click);
            // 
            // tsFit
            // 
            this.tsFit.AutoSize = false;
            this.tsFit.BackColor = System.Drawing.Color.Transparent;
            this.tsFit.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tsFit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsFit.Image = ((System.Drawing.Image)(resources.GetObject("tsFit.Image")));
            this.tsFit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsFit.Margin = new System.Windows.Forms.Padding(2);
            this.tsFit.Name = "tsFit";
            this.tsFit.Size = new System.Drawing.Size(70, 90);
            this.tsFit.Text = "Fit\r\nimage";
            this.tsFit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsFit.ToolTipText = "Fit image to screen";
            this.tsFit.Click += new System.EventHandler(this.tsFit_Click);
            // 
            // tsOneToOne
            // 
            this.tsOneToOne.AutoSize = false;
            this.tsOneToOne.BackColor = System.Drawing.Color.Transparent;
            this.tsOneToOne.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tsOneToOne.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsOneToOne.Image = ((System.Drawing.Image)(resources.GetObject("tsOneToOne.Image")));
            this.tsOneToOne.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsOneToOne.Margin = new System.Windows.Forms.Padding(2);
            this.tsOneToOne.Name = "tsOneToOne";
            this.tsOneToOne.Size = new System.Drawing.Size(70, 90);
            this.tsOneToOne.Text = "Original\r\nsize";
            this.tsOneToOne.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsOneToOne.ToolTipText = "View  image 1:1";
            this.tsOneToOne.Click += new System.EventHandler(this.tsOneToOne_Click);
            // 
            // tsFlipRotate
            // 
            this.tsFlipRotate.AutoSize = false;
            this.tsFlipRotate.BackColor = System.Drawing.Color.Transparent;
            this.tsFlipRotate.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tsFlipRotate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsFlipRotate.Image = ((System.Drawing.Image)(resources.GetObject("tsFlipRotate.Image")));
            this.tsFlipRotate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsFlipRotate.Margin = new System.Windows.Forms.Padding(2);
            this.tsFlipRotate.Name = "tsFlipRotate";
            this.tsFlipRotate.Size = new System.Drawing.Size(70, 90);
            this.tsFlipRotate.Text = "Flip &&\r\nRotate";
            this.tsFlipRotate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsFlipRotate.ToolTipText = "Flip and Rotate image";
            this.tsFlipRotate.Click += new System.EventHandler(this.tsFlipRotate_Click);
            // 
            // tsContrastPresets
            // 
            this.tsContrastPresets.AutoSize = false;
            this.tsContrastPresets.BackColor = System.Drawing.Color.Transparent;
            this.tsContrastPresets.Enabled = false;
            this.tsContrastPresets.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tsContrastPresets.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsContrastPresets.Image = ((System.Drawing.Image)(resources.GetObject("tsContrastPresets.Image")));
            this.tsContrastPresets.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsContrastPresets.Margin = new System.Windows.Forms.Padding(0);
            this.tsContrastPresets.Name = "tsContrastPresets";
            this.tsContrastPresets.Size = new System.Drawing.Size(70, 90);
            this.tsContrastPresets.Text = "Contrast\r\nPresets";
            this.tsContrastPresets.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsContrastPresets.Click += new System.EventHandler(this.tsContrastPresets_Click);
            // 
            // tsSeriesLayout
            // 
            this.tsSeriesLayout.AutoSize = false;
            this.tsSeriesLayout.BackColor = System.Drawing.Color.Transparent;
            this.tsSeriesLayout.Enabled = false;
            this.tsSeriesLayout.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tsSeriesLayout.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsSeriesLayout.Image = ((System.Drawing.Image)(resources.GetObject("tsSeriesLayout.Image")));
            this.tsSeriesLayout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSeriesLayout.Margin = new System.Windows.Forms.Padding(2);
            this.tsSeriesLayout.Name = "tsSeriesLayout";
            this.tsSeriesLayout.Size = new System.Drawing.Size(70, 90);
            this.tsSeriesLayout.Text = "Series\r\nlayout";
            this.tsSeriesLayout.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsSeriesLayout.ToolTipText = "Click to open series layout definition";
            this.tsSeriesLayout.Click += new System.EventHandler(this.tsSeriesLayout_Click);
            // 
            // toolStripSeparatorSize
            // 
            this.toolStripSeparatorSize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(117)))), ((int)(((byte)(126)))));
            this.toolStripSeparatorSize.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(117)))), ((int)(((byte)(126)))));
            this.toolStripSeparatorSize.Name = "toolStripSeparatorSize";
            this.toolStripSeparatorSize.Size = new System.Drawing.Size(6, 94);
            // 
            // tsMeasurements
            // 
            this.tsMeasurements.AutoSize = false;
            this.tsMeasurements.Font = new System.Drawing.Font("Arial", 11.25F);
            this.tsMeasurements.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsMeasurements.Image = ((System.Drawing.Image)(resources.GetObject("tsMeasurements.Image")));
            this.tsMeasurements.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.tsMeasurements.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsMeasurements.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsMeasurements.Name = "tsMeasurements";
            this.tsMeasurements.Size = new System.Drawing.Size(70, 90);
            this.tsMeasurements.Text = "Measure";
            this.tsMeasurements.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsMeasurements.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsMeasurements.Click += new System.EventHandler(this.tsMeasurements_Click);
            // 
            // tsDistanceTool
            // 
            this.tsDistanceTool.AutoSize = false;
            this.tsDistanceTool.BackColor = System.Drawing.Color.Transparent;
            this.tsDistanceTool.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tsDistanceTool.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsDistanceTool.Image = ((System.Drawing.Image)(resources.GetObject("tsDistanceTool.Image")));
            this.tsDistanceTool.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsDistanceTool.Margin = new System.Windows.Forms.Padding(0);
            this.tsDistanceTool.Name = "tsDistanceTool";
            this.tsDistanceTool.Size = new System.Drawing.Size(70, 90);
            this.tsDistanceTool.Text = "Distance\r\n";
            this.tsDistanceTool.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsDistanceTool.ToolTipText = "Distance Measurement Tool";
            this.tsDistanceTool.Visible = false;
            this.tsDistanceTool.Click += new System.EventHandler(this.tsDistanceTool_Click);
            // 
            // tsAngleTool
            // 
            this.tsAngleTool.AutoSize = false;
            this.tsAngleTool.BackColor = System.Drawing.Color.Transparent;
            this.tsAngleTool.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tsAngleTool.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsAngleTool.Image = ((System.Drawing.Image)(resources.GetObject("tsAngleTool.Image")));
            this.tsAngleTool.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsAngleTool.Margin = new System.Windows.Forms.Padding(0);
            this.tsAngleTool.Name = "tsAngleTool";
            this.tsAngleTool.Size = new System.Drawing.Size(70, 90);
            this.tsAngleTool.Text = "Angle\r\n";
            this.tsAngleTool.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsAngleTool.ToolTipText = "Angle Measurement Tool";
            this.tsAngleTool.Visible = false;
            this.tsAngleTool.Click += new System.EventHandler(this.tsAngleTool_Click);
            // 
            // tsOpticalDensityTool
            // 
            this.tsOpticalDensityTool.AutoSize = false;
            this.tsOpticalDensityTool.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tsOpticalDensityTool.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsOpticalDensityTool.Image = ((System.Drawing.Image)(resources.GetObject("tsOpticalDensityTool.Image")));
            this.tsOpticalDensityTool.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsOpticalDensityTool.Margin = new System.Windows.Forms.Padding(2);
            this.tsOpticalDensityTool.Name = "tsOpticalDensityTool";
            this.tsOpticalDensityTool.Size = new System.Drawing.Size(70, 90);
            this.tsOpticalDensityTool.Text = "Optical\r\nDensity";
            this.tsOpticalDensityTool.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsOpticalDensityTool.ToolTipText = "Optical Density Measurement Tool";
            this.tsOpticalDensityTool.Visible = false;
            this.tsOpticalDensityTool.Click += new System.EventHandler(this.tsOpticalDensityTool_Click);
            // 
            // tsComment
            // 
            this.tsComment.AutoSize = false;
            this.tsComment.Font = new System.Drawing.Font("Arial", 11.25F);
            this.tsComment.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsComment.Image = ((System.Drawing.Image)(resources.GetObject("tsComment.Image")));
            this.tsComment.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.tsComment.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsComment.Margin = new System.Windows.Forms.Padding(0);
            this.tsComment.Name = "tsComment";
            this.tsComment.Size = new System.Drawing.Size(70, 90);
            this.tsComment.Text = "Text";
            this.tsComment.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.tsComment.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsComment.Visible = false;
            this.tsComment.Click += new System.EventHandler(this.tsComment_Click);
            // 
            // tsOval
            // 
            this.tsOval.AutoSize = false;
            this.tsOval.Font = new System.Drawing.Font("Arial", 11.25F);
            this.tsOval.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsOval.Image = ((System.Drawing.Image)(resources.GetObject("tsOval.Image")));
            this.tsOval.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.tsOval.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsOval.Margin = new System.Windows.Forms.Padding(0);
            this.tsOval.Name = "tsOval";
            this.tsOval.Size = new System.Drawing.Size(70, 90);
            this.tsOval.Text = "Oval";
            this.tsOval.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsOval.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsOval.Visible = false;
            this.tsOval.Click += new System.EventHandler(this.tsOval_Click);
            // 
            // tsSplines
            // 
            this.tsSplines.AutoSize = false;
            this.tsSplines.Font = new System.Drawing.Font("Arial", 11.25F);
            this.tsSplines.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsSplines.Image = ((System.Drawing.Image)(resources.GetObject("tsSplines.Image")));
            this.tsSplines.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.tsSplines.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSplines.Margin = new System.Windows.Forms.Padding(0);
            this.tsSplines.Name = "tsSplines";
            this.tsSplines.Size = new System.Drawing.Size(70, 90);
            this.tsSplines.Text = "Spline";
            this.tsSplines.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsSplines.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsSplines.Visible = false;
            this.tsSplines.Click += new System.EventHandler(this.tsSplines_Click);
            // 
            // tsZoom
            // 
            this.tsZoom.AutoSize = false;
            this.tsZoom.BackColor = System.Drawing.Color.Transparent;
            this.tsZoom.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tsZoom.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsZoom.Image = ((System.Drawing.Image)(resources.GetObject("tsZoom.Image")));
            this.tsZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsZoom.Margin = new System.Windows.Forms.Padding(0);
            this.tsZoom.Name = "tsZoom";
            this.tsZoom.Size = new System.Drawing.Size(70, 90);
            this.tsZoom.Text = "Zoom\r\n";
            this.tsZoom.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsZoom.ToolTipText = "Zoom Tool";
            this.tsZoom.Click += new System.EventHandler(this.tsZoom_Click);
            // 
            // tsPan
            // 
            this.tsPan.AutoSize = false;
            this.tsPan.BackColor = System.Drawing.Color.Transparent;
            this.tsPan.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tsPan.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsPan.Image = ((System.Drawing.Image)(resources.GetObject("tsPan.Image")));
            this.tsPan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsPan.Margin = new System.Windows.Forms.Padding(0);
            this.tsPan.Name = "tsPan";
            this.tsPan.Size = new System.Drawing.Size(70, 90);
            this.tsPan.Text = "Pan\r\n";
            this.tsPan.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsPan.ToolTipText = "Pan Tool";
            this.tsPan.Click += new System.EventHandler(this.tsPan_Click);
            // 
            // tsContrast
            // 
            this.tsContrast.AutoSize = false;
            this.tsContrast.BackColor = System.Drawing.Color.Transparent;
            this.tsContrast.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tsContrast.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsContrast.Image = ((System.Drawing.Image)(resources.GetObject("tsContrast.Image")));
            this.tsContrast.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsContrast.Margin = new System.Windows.Forms.Padding(0);
            this.tsContrast.Name = "tsContrast";
            this.tsContrast.Size = new System.Drawing.Size(70, 90);
            this.tsContrast.Text = "Contrast\r\n";
            this.tsContrast.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsContrast.ToolTipText = "Window center / Window width Tool";
            this.tsContrast.Click += new System.EventHandler(this.tsContrast_Click);
            // 
            // tsScroll
            // 
            this.tsScroll.AutoSize = false;
            this.tsScroll.BackColor = System.Drawing.Color.Transparent;
            this.tsScroll.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tsScroll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsScroll.Image = ((System.Drawing.Image)(resources.GetObject("tsScroll.Image")));
            this.tsScroll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsScroll.Margin = new System.Windows.Forms.Padding(0);
            this.tsScroll.Name = "tsScroll";
            this.tsScroll.Size = new System.Drawing.Size(70, 90);
            this.tsScroll.Text = "Scroll\r\n";
            this.tsScroll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsScroll.ToolTipText = "Scroll Tool";
            this.tsScroll.Click += new System.EventHandler(this.tsScroll_Click);
            // 
            // tsCine
            // 
            this.tsCine.AutoSize = false;
            this.tsCine.BackColor = System.Drawing.Color.Transparent;
            this.tsCine.Enabled = false;
            this.tsCine.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tsCine.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsCine.Image = ((System.Drawing.Image)(resources.GetObject("tsCine.Image")));
            this.tsCine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsCine.Margin = new System.Windows.Forms.Padding(0);
            this.tsCine.Name = "tsCine";
            this.tsCine.Size = new System.Drawing.Size(70, 90);
            this.tsCine.Text = "Cine\r\n";
            this.tsCine.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsCine.ToolTipText = "Cine Tool";
            this.tsCine.Click += new System.EventHandler(this.tsCine_Click);
            // 
            // toolStripSeparatorTools
            // 
            this.toolStripSeparatorTools.AutoSize = false;
            this.toolStripSeparatorTools.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(117)))), ((int)(((byte)(126)))));
            this.toolStripSeparatorTools.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(117)))), ((int)(((byte)(126)))));
            this.toolStripSeparatorTools.Name = "toolStripSeparatorTools";
            this.toolStripSeparatorTools.Size = new System.Drawing.Size(6, 94);
            // 
            // tsPrevSeries
            // 
            this.tsPrevSeries.AutoSize = false;
            this.tsPrevSeries.BackColor = System.Drawing.Color.Transparent;
            this.tsPrevSeries.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tsPrevSeries.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsPrevSeries.Image = ((System.Drawing.Image)(resources.GetObject("tsPrevSeries.Image")));
            this.tsPrevSeries.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsPrevSeries.Margin = new System.Windows.Forms.Padding(2);
            this.tsPrevSeries.Name = "tsPrevSeries";
            this.tsPrevSeries.Size = new System.Drawing.Size(70, 90);
            this.tsPrevSeries.Text = "Previous\r\nseries";
            this.tsPrevSeries.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsPrevSeries.ToolTipText = "View previous series  of the study";
            this.tsPrevSeries.Click += new System.EventHandler(this.tsPrevSeries_Click);
            // 
            // tsPrevFrame
            // 
            this.tsPrevFrame.AutoSize = false;
            this.tsPrevFrame.BackColor = System.Drawing.Color.Transparent;
            this.tsPrevFrame.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tsPrevFrame.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsPrevFrame.Image = ((System.Drawing.Image)(resources.GetObject("tsPrevFrame.Image")));
            this.tsPrevFrame.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsPrevFrame.Margin = new System.Windows.Forms.Padding(2);
            this.tsPrevFrame.Name = "tsPrevFrame";
            this.tsPrevFrame.Size = new System.Drawing.Size(70, 90);
            this.tsPrevFrame.Text = "Previous\r\nframe";
            this.tsPrevFrame.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsPrevFrame.ToolTipText = "View previous frame  of the file";
            this.tsPrevFrame.Click += new System.EventHandler(this.tsPrevFrame_Click);
            // 
            // tsNextFrame
            // 
            this.tsNextFrame.AutoSize = false;
            this.tsNextFrame.BackColor = System.Drawing.Color.Transparent;
            this.tsNextFrame.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tsNextFrame.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsNextFrame.Image = ((System.Drawing.Image)(resources.GetObject("tsNextFrame.Image")));
            this.tsNextFrame.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsNextFrame.Margin = new System.Windows.Forms.Padding(2);
            this.tsNextFrame.Name = "tsNextFrame";
            this.tsNextFrame.Size = new System.Drawing.Size(70, 90);
            this.tsNextFrame.Text = "Next\r\nframe";
            this.tsNextFrame.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsNextFrame.ToolTipText = "View next frame  of the file";
            this.tsNextFrame.Click += new System.EventHandler(this.tsNextFrame_Click);
            // 
            // tsNextSeries
            // 
            this.tsNextSeries.AutoSize = false;
            this.tsNextSeries.BackColor = System.Drawing.Color.Transparent;
            this.tsNextSeries.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tsNextSeries.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.tsNextSeries.Image = ((System.Drawing.Image)(resources.GetObject("tsNextSeries.Image")));
            this.tsNextSeries.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsNextSeries.Margin = new System.Windows.Forms.Padding(2);
            this.tsNextSeries.Name = "tsNextSeries";
            this.tsNextSeries.Size = new System.Drawing.Size(70, 90);
            this.tsNextSeries.Text = "Next\r\nseries";
            this.tsNextSeries.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsNextSeries.ToolTipText = "View next series  of the study";
            this.tsNextSeries.Click += new System.EventHandler(this.tsNextSeries_Click);
            // 
            // toolStripSeparatorNavigation
            // 
            this.toolStripSeparatorNavigation.AutoSize = false;
            this.toolStripSeparatorNavigation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(117)))), ((int)(((byte)(126)))));
            this.toolStripSeparatorNavigation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(117)))), ((int)(((byte)(126)))));
            this.toolStripSeparatorNavigation.Name = "toolStripSeparatorNavigation";
            this.toolStripSeparatorNavigation.Size = new System.Drawing.Size(6, 94);
            // 
            // ofd
            // 
            this.ofd.Multiselect = true;
            // 
            // pnlSelectStudy
            // 
            this.pnlSelectStudy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(40)))), ((int)(((byte)(68)))));
            this.pnlSelectStudy.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSelectStudy.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.pnlSelectStudy.Location = new System.Drawing.Point(0, 25);
            this.pnlSelectStudy.Name = "pnlSelectStudy";
            this.pnlSelectStudy.Size = new System.Drawing.Size(899, 180);
            this.pnlSelectStudy.TabIndex = 93;
            // 
            // pnlPatients
            // 
            this.pnlPatients.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(46)))), ((int)(((byte)(50)))));
            this.pnlPatients.Controls.Add(this.patView);
            this.pnlPatients.Controls.Add(this.lblCurrentPatient);
            this.pnlPatients.Controls.Add(this.lblPatients);
            this.pnlPatients.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPatients.Location = new System.Drawing.Point(0, 171);
            this.pnlPatients.Margin = new System.Windows.Forms.Padding(4);
            this.pnlPatients.Name = "pnlPatients";
            this.pnlPatients.Padding = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.pnlPatients.Size = new System.Drawing.Size(1424, 172);
            this.pnlPatients.TabIndex = 0;
            // 
            // lblCurrentPatient
            // 
            this.lblCurrentPatient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(195)))), ((int)(((byte)(199)))));
            this.lblCurrentPatient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCurrentPatient.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCurrentPatient.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentPatient.ForeColor = System.Drawing.Color.Black;
            this.lblCurrentPatient.Location = new System.Drawing.Point(60, 6);
            this.lblCurrentPatient.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCurrentPatient.Name = "lblCurrentPatient";
            this.lblCurrentPatient.Padding = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.lblCurrentPatient.Size = new System.Drawing.Size(1357, 25);
            this.lblCurrentPatient.TabIndex = 95;
            this.lblCurrentPatient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCurrentPatient.Visible = false;
            this.lblCurrentPatient.Click += new System.EventHandler(this.lblPatients_Click);
            // 
            // lblPatients
            // 
            this.lblPatients.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(195)))), ((int)(((byte)(199)))));
            this.lblPatients.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPatients.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblPatients.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPatients.ForeColor = System.Drawing.Color.White;
            this.lblPatients.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblPatients.ImageIndex = 0;
            this.lblPatients.ImageList = this.imgListSmallButtonsHor;
            this.lblPatients.Location = new System.Drawing.Point(7, 6);
            this.lblPatients.Margin = new System.Windows.Forms.Padding(0);
            this.lblPatients.Name = "lblPatients";
            this.lblPatients.Padding = new System.Windows.Forms.Padding(8, 2, 0, 0);
            this.lblPatients.Size = new System.Drawing.Size(53, 160);
            this.lblPatients.TabIndex = 93;
            this.lblPatients.Text = "       ";
            this.lblPatients.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tt.SetToolTip(this.lblPatients, "Hide list of patients/studies");
            this.lblPatients.Click += new System.EventHandler(this.lblPatients_Click);
            // 
            // imgListSmallButtonsHor
            // 
            this.imgListSmallButtonsHor.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSmallButtonsHor.ImageStream")));
            this.imgListSmallButtonsHor.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListSmallButtonsHor.Images.SetKeyName(0, "CollapseNew.png");
            this.imgListSmallButtonsHor.Images.SetKeyName(1, "CollapseNewBlue.png");
            this.imgListSmallButtonsHor.Images.SetKeyName(2, "ExpandNew.png");
            this.imgListSmallButtonsHor.Images.SetKeyName(3, "ExpandNewBlue.png");
            // 
            // pnlSeries
            // 
            this.pnlSeries.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(46)))), ((int)(((byte)(50)))));
            this.pnlSeries.Controls.Add(this.serView);
            this.pnlSeries.Controls.Add(this.panel1);
            this.pnlSeries.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSeries.Location = new System.Drawing.Point(0, 343);
            this.pnlSeries.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSeries.Name = "pnlSeries";
            this.pnlSeries.Padding = new System.Windows.Forms.Padding(7, 0, 1, 0);
            this.pnlSeries.Size = new System.Drawing.Size(213, 642);
            this.pnlSeries.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(74)))), ((int)(((byte)(81)))));
            this.panel1.Controls.Add(this.lblSeries);
            this.panel1.Controls.Add(this.btnCloseStudy);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(7, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(205, 34);
            this.panel1.TabIndex = 96;
            // 
            // lblSeries
            // 
            this.lblSeries.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(74)))), ((int)(((byte)(81)))));
            this.lblSeries.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSeries.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSeries.ForeColor = System.Drawing.Color.White;
            this.lblSeries.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblSeries.ImageIndex = 0;
            this.lblSeries.ImageList = this.imgListSmallButtonsVert;
            this.lblSeries.Location = new System.Drawing.Point(0, 0);
            this.lblSeries.Margin = new System.Windows.Forms.Padding(0);
            this.lblSeries.Name = "lblSeries";
            this.lblSeries.Padding = new System.Windows.Forms.Padding(8, 2, 0, 0);
            this.lblSeries.Size = new System.Drawing.Size(163, 34);
            this.lblSeries.TabIndex = 94;
            this.lblSeries.Text = "      ";
            this.lblSeries.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tt.SetToolTip(this.lblSeries, "Hide list of series/sequences/files in selected study");
            this.lblSeries.Click += new System.EventHandler(this.lblSeries_Click);
            // 
            // imgListSmallButtonsVert
            // 
            this.imgListSmallButtonsVert.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSmallButtonsVert.ImageStream")));
            this.imgListSmallButtonsVert.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListSmallButtonsVert.Images.SetKeyName(0, "CollapseNewHor.png");
            this.imgListSmallButtonsVert.Images.SetKeyName(1, "ExpandNewHor.png");
            // 
            // btnCloseStudy
            // 
            this.btnCloseStudy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(74)))), ((int)(((byte)(81)))));
            this.btnCloseStudy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCloseStudy.BackgroundImage")));
            this.btnCloseStudy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCloseStudy.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnCloseStudy.FlatAppearance.BorderSize = 0;
            this.btnCloseStudy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCloseStudy.Font = new System.Drawing.Font("Arial Black", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCloseStudy.ForeColor = System.Drawing.Color.White;
            this.btnCloseStudy.Location = new System.Drawing.Point(167, 4);
            this.btnCloseStudy.Margin = new System.Windows.Forms.Padding(0);
            this.btnCloseStudy.Name = "btnCloseStudy";
            this.btnCloseStudy.Size = new System.Drawing.Size(29, 27);
            this.btnCloseStudy.TabIndex = 95;
            this.btnCloseStudy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tt.SetToolTip(this.btnCloseStudy, "Close current study");
            this.btnCloseStudy.UseVisualStyleBackColor = false;
            this.btnCloseStudy.Visible = false;
            this.btnCloseStudy.Click += new System.EventHandler(this.btnCloseStudy_Click);
            // 
            // tmrSelectStudy
            // 
            this.tmrSelectStudy.Interval = 500;
            this.tmrSelectStudy.Tick += new System.EventHandler(this.tmrSelectStudy_Tick);
            // 
            // lblSequences
            // 
            this.lblSequences.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(74)))), ((int)(((byte)(81)))));
            this.lblSequences.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSequences.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSequences.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSequences.ForeColor = System.Drawing.Color.White;
            this.lblSequences.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblSequences.ImageIndex = 1;
            this.lblSequences.ImageList = this.imgListSmallButtonsHor;
            this.lblSequences.Location = new System.Drawing.Point(1, 1);
            this.lblSequences.Margin = new System.Windows.Forms.Padding(0);
            this.lblSequences.Name = "lblSequences";
            this.lblSequences.Padding = new System.Windows.Forms.Padding(3, 2, 0, 0);
            this.lblSequences.Size = new System.Drawing.Size(40, 196);
            this.lblSequences.TabIndex = 93;
            this.lblSequences.Text = "       ";
            this.lblSequences.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tt.SetToolTip(this.lblSequences, "Hide list of sequences/files in selected series");
            this.lblSequences.Click += new System.EventHandler(this.lblSequences_Click);
            // 
            // tsToEnd
            // 
            this.tsToEnd.BackColor = System.Drawing.Color.Transparent;
            this.tsToEnd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tsToEnd.Image = ((System.Drawing.Image)(resources.GetObject("tsToEnd.Image")));
            this.tsToEnd.Location = new System.Drawing.Point(275, 2);
            this.tsToEnd.Margin = new System.Windows.Forms.Padding(4);
            this.tsToEnd.Name = "tsToEnd";
            this.tsToEnd.Padding = new System.Windows.Forms.Padding(1);
            this.tsToEnd.Size = new System.Drawing.Size(53, 49);
            this.tsToEnd.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.tsToEnd.TabIndex = 18;
            this.tsToEnd.TabStop = false;
            this.tt.SetToolTip(this.tsToEnd, "Go to end");
            this.tsToEnd.Click += new System.EventHandler(this.tsToEnd_Click);
            // 
            // tsToStart
            // 
            this.tsToStart.BackColor = System.Drawing.Color.Transparent;
            this.tsToStart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tsToStart.Image = ((System.Drawing.Image)(resources.GetObject("tsToStart.Image")));
            this.tsToStart.Location = new System.Drawing.Point(211, 4);
            this.tsToStart.Margin = new System.Windows.Forms.Padding(4);
            this.tsToStart.Name = "tsToStart";
            this.tsToStart.Padding = new System.Windows.Forms.Padding(1);
            this.tsToStart.Size = new System.Drawing.Size(53, 49);
            this.tsToStart.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.tsToStart.TabIndex = 17;
            this.tsToStart.TabStop = false;
            this.tt.SetToolTip(this.tsToStart, "Go to start");
            this.tsToStart.Click += new System.EventHandler(this.tsToStart_Click);
            // 
            // tsStop
            // 
            this.tsStop.BackColor = System.Drawing.Color.Transparent;
            this.tsStop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tsStop.Image = ((System.Drawing.Image)(resources.GetObject("tsStop.Image")));
            this.tsStop.Location = new System.Drawing.Point(139, 4);
            this.tsStop.Margin = new System.Windows.Forms.Padding(4);
            this.tsStop.Name = "tsStop";
            this.tsStop.Padding = new System.Windows.Forms.Padding(1);
            this.tsStop.Size = new System.Drawing.Size(53, 49);
            this.tsStop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.tsStop.TabIndex = 1;
            this.tsStop.TabStop = false;
            this.tt.SetToolTip(this.tsStop, "Stop playing and close Cine tools bar");
            this.tsStop.Click += new System.EventHandler(this.tsStop_Click);
            this.tsStop.MouseEnter += new System.EventHandler(this.tsPlay_MouseEnter);
            this.tsStop.MouseLeave += new System.EventHandler(this.tsPlay_MouseLeave);
            // 
            // tsPlay
            // 
            this.tsPlay.BackColor = System.Drawing.Color.Transparent;
            this.tsPlay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tsPlay.Image = ((System.Drawing.Image)(resources.GetObject("tsPlay.Image")));
            this.tsPlay.Location = new System.Drawing.Point(75, 4);
            this.tsPlay.Margin = new System.Windows.Forms.Padding(4);
            this.tsPlay.Name = "tsPlay";
            this.tsPlay.Padding = new System.Windows.Forms.Padding(1);
            this.tsPlay.Size = new System.Drawing.Size(53, 49);
            this.tsPlay.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.tsPlay.TabIndex = 0;
            this.tsPlay.TabStop = false;
            this.tt.SetToolTip(this.tsPlay, "Play");
            this.tsPlay.Click += new System.EventHandler(this.tsPlay_Click);
            this.tsPlay.MouseEnter += new System.EventHandler(this.tsPlay_MouseEnter);
            this.tsPlay.MouseLeave += new System.EventHandler(this.tsPlay_MouseLeave);
            // 
            // tsPause
            // 
            this.tsPause.BackColor = System.Drawing.Color.Transparent;
            this.tsPause.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tsPause.Image = ((System.Drawing.Image)(resources.GetObject("tsPause.Image")));
            this.tsPause.Location = new System.Drawing.Point(75, 4);
            this.tsPause.Margin = new System.Windows.Forms.Padding(4);
            this.tsPause.Name = "tsPause";
            this.tsPause.Padding = new System.Windows.Forms.Padding(1);
            this.tsPause.Size = new System.Drawing.Size(53, 49);
            this.tsPause.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.tsPause.TabIndex = 16;
            this.tsPause.TabStop = false;
            this.tt.SetToolTip(this.tsPause, "Pause");
            this.tsPause.Visible = false;
            this.tsPause.Click += new System.EventHandler(this.tsPause_Click);
            // 
            // lblCloseFullScreen
            // 
            this.lblCloseFullScreen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCloseFullScreen.AutoSize = true;
            this.lblCloseFullScreen.BackColor = System.Drawing.Color.Black;
            this.lblCloseFullScreen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCloseFullScreen.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCloseFullScreen.ForeColor = System.Drawing.Color.Yellow;
            this.lblCloseFullScreen.Location = new System.Drawing.Point(1373, 28);
            this.lblCloseFullScreen.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCloseFullScreen.Name = "lblCloseFullScreen";
            this.lblCloseFullScreen.Size = new System.Drawing.Size(35, 37);
            this.lblCloseFullScreen.TabIndex = 112;
            this.lblCloseFullScreen.Text = "X";
            this.tt.SetToolTip(this.lblCloseFullScreen, "Close full-screen view");
            this.lblCloseFullScreen.Visible = false;
            this.lblCloseFullScreen.Click += new System.EventHandler(this.lblCloseFullScreen_Click);
            // 
            // pnlSequences
            // 
            this.pnlSequences.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(46)))), ((int)(((byte)(50)))));
            this.pnlSequences.Controls.Add(this.childrenThumbView);
            this.pnlSequences.Controls.Add(this.lblSequences);
            this.pnlSequences.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSequences.Location = new System.Drawing.Point(213, 788);
            this.pnlSequences.Margin = new System.Windows.Forms.Padding(4);
            this.pnlSequences.Name = "pnlSequences";
            this.pnlSequences.Padding = new System.Windows.Forms.Padding(1, 1, 7, 0);
            this.pnlSequences.Size = new System.Drawing.Size(1211, 197);
            this.pnlSequences.TabIndex = 3;
            // 
            // tsCineTools
            // 
            this.tsCineTools.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(46)))), ((int)(((byte)(50)))));
            this.tsCineTools.Controls.Add(this.tsToEnd);
            this.tsCineTools.Controls.Add(this.tsToStart);
            this.tsCineTools.Controls.Add(this.label1);
            this.tsCineTools.Controls.Add(this.lblCurrentFrameRate);
            this.tsCineTools.Controls.Add(this.label11);
            this.tsCineTools.Controls.Add(this.label10);
            this.tsCineTools.Controls.Add(this.label9);
            this.tsCineTools.Controls.Add(this.label8);
            this.tsCineTools.Controls.Add(this.label7);
            this.tsCineTools.Controls.Add(this.label6);
            this.tsCineTools.Controls.Add(this.label5);
            this.tsCineTools.Controls.Add(this.label4);
            this.tsCineTools.Controls.Add(this.label3);
            this.tsCineTools.Controls.Add(this.cbLoopMode);
            this.tsCineTools.Controls.Add(this.label2);
            this.tsCineTools.Controls.Add(this.tbFrameRate);
            this.tsCineTools.Controls.Add(this.tsStop);
            this.tsCineTools.Controls.Add(this.tsPlay);
            this.tsCineTools.Controls.Add(this.tsPause);
            this.tsCineTools.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsCineTools.Location = new System.Drawing.Point(0, 112);
            this.tsCineTools.Margin = new System.Windows.Forms.Padding(4);
            this.tsCineTools.Name = "tsCineTools";
            this.tsCineTools.Size = new System.Drawing.Size(1424, 59);
            this.tsCineTools.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(337, 14);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(122, 22);
            this.label1.TabIndex = 2;
            this.label1.Text = "Frame Rate:";
            // 
            // lblCurrentFrameRate
            // 
            this.lblCurrentFrameRate.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCurrentFrameRate.ForeColor = System.Drawing.Color.White;
            this.lblCurrentFrameRate.Location = new System.Drawing.Point(347, 34);
            this.lblCurrentFrameRate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCurrentFrameRate.Name = "lblCurrentFrameRate";
            this.lblCurrentFrameRate.Size = new System.Drawing.Size(113, 20);
            this.lblCurrentFrameRate.TabIndex = 15;
            this.lblCurrentFrameRate.Text = "1";
            this.lblCurrentFrameRate.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(46)))), ((int)(((byte)(50)))));
            this.label11.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(716, 37);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(33, 16);
            this.label11.TabIndex = 14;
            this.label11.Text = "105";
            this.label11.Click += new System.EventHandler(this.FrameRateLabelClick);
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(46)))), ((int)(((byte)(50)))));
            this.label10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(685, 37);
            this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(25, 16);
            this.label10.TabIndex = 13;
            this.label10.Text = "90";
            this.label10.Click += new System.EventHandler(this.FrameRateLabelClick);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(46)))), ((int)(((byte)(50)))));
            this.label9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(651, 37);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(25, 16);
            this.label9.TabIndex = 12;
            this.label9.Text = "75";
            this.label9.Click += new System.EventHandler(this.FrameRateLabelClick);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(46)))), ((int)(((byte)(50)))));
            this.label8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(615, 37);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(25, 16);
            this.label8.TabIndex = 11;
            this.label8.Text = "60";
            this.label8.Click += new System.EventHandler(this.FrameRateLabelClick);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(46)))), ((int)(((byte)(50)))));
            this.label7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(580, 37);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(25, 16);
            this.label7.TabIndex = 10;
            this.label7.Text = "45";
            this.label7.Click += new System.EventHandler(this.FrameRateLabelClick);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(46)))), ((int)(((byte)(50)))));
            this.label6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(545, 37);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(25, 16);
            this.label6.TabIndex = 9;
            this.label6.Text = "30";
            this.label6.Click += new System.EventHandler(this.FrameRateLabelClick);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(46)))), ((int)(((byte)(50)))));
            this.label5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(509, 37);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(25, 16);
            this.label5.TabIndex = 8;
            this.label5.Text = "15";
            this.label5.Click += new System.EventHandler(this.FrameRateLabelClick);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(46)))), ((int)(((byte)(50)))));
            this.label4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(748, 37);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 16);
            this.label4.TabIndex = 7;
            this.label4.Text = "120";
            this.label4.Click += new System.EventHandler(this.FrameRateLabelClick);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(46)))), ((int)(((byte)(50)))));
            this.label3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(479, 37);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "1";
            this.label3.Click += new System.EventHandler(this.FrameRateLabelClick);
            // 
            // cbLoopMode
            // 
            this.cbLoopMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLoopMode.FormattingEnabled = true;
            this.cbLoopMode.Items.AddRange(new object[] {
            "Start over",
            "Reverse order"});
            this.cbLoopMode.Location = new System.Drawing.Point(916, 17);
            this.cbLoopMode.Margin = new System.Windows.Forms.Padding(4);
            this.cbLoopMode.Name = "cbLoopMode";
            this.cbLoopMode.Size = new System.Drawing.Size(133, 24);
            this.cbLoopMode.TabIndex = 5;
            this.cbLoopMode.SelectedIndexChanged += new System.EventHandler(this.cbLoopMode_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(795, 20);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(122, 22);
            this.label2.TabIndex = 4;
            this.label2.Text = "Loop Mode:";
            // 
            // tbFrameRate
            // 
            this.tbFrameRate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(46)))), ((int)(((byte)(50)))));
            this.tbFrameRate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tbFrameRate.LargeChange = 15;
            this.tbFrameRate.Location = new System.Drawing.Point(468, 2);
            this.tbFrameRate.Margin = new System.Windows.Forms.Padding(0);
            this.tbFrameRate.Maximum = 120;
            this.tbFrameRate.Name = "tbFrameRate";
            this.tbFrameRate.Size = new System.Drawing.Size(315, 56);
            this.tbFrameRate.SmallChange = 15;
            this.tbFrameRate.TabIndex = 3;
            this.tbFrameRate.TickFrequency = 15;
            this.tbFrameRate.Value = 1;
            // 
            // pb1
            // 
            this.pb1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pb1.Location = new System.Drawing.Point(15, 946);
            this.pb1.Margin = new System.Windows.Forms.Padding(4);
            this.pb1.Name = "pb1";
            this.pb1.Size = new System.Drawing.Size(1399, 28);
            this.pb1.TabIndex = 108;
            this.pb1.Visible = false;
            // 
            // menuFlipRotate
            // 
            this.menuFlipRotate.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuFlipRotate.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.flipHorozontallyToolStripMenuItem,
            this.flipVerticallyToolStripMenuItem,
            this.rotate90DegToolStripMenuItem,
            this.rotate90DegToolStripMenuItem1});
            this.menuFlipRotate.Name = "menuFlipRotate";
            this.menuFlipRotate.Size = new System.Drawing.Size(185, 100);
            // 
            // flipHorozontallyToolStripMenuItem
            // 
            this.flipHorozontallyToolStripMenuItem.Name = "flipHorozontallyToolStripMenuItem";
            this.flipHorozontallyToolStripMenuItem.Size = new System.Drawing.Size(184, 24);
            this.flipHorozontallyToolStripMenuItem.Text = "Flip horizontally";
            this.flipHorozontallyToolStripMenuItem.Click += new System.EventHandler(this.flipHorozontallyToolStripMenuItem_Click);
            // 
            // flipVerticallyToolStripMenuItem
            // 
            this.flipVerticallyToolStripMenuItem.Name = "flipVerticallyToolStripMenuItem";
            this.flipVerticallyToolStripMenuItem.Size = new System.Drawing.Size(184, 24);
            this.flipVerticallyToolStripMenuItem.Text = "Flip vertically";
            this.flipVerticallyToolStripMenuItem.Click += new System.EventHandler(this.flipVerticallyToolStripMenuItem_Click);
            // 
            // rotate90DegToolStripMenuItem
            // 
            this.rotate90DegToolStripMenuItem.Name = "rotate90DegToolStripMenuItem";
            this.rotate90DegToolStripMenuItem.Size = new System.Drawing.Size(184, 24);
            this.rotate90DegToolStripMenuItem.Text = "Rotate 90 deg.";
            this.rotate90DegToolStripMenuItem.Click += new System.EventHandler(this.rotate90DegToolStripMenuItem_Click);
            // 
            // rotate90DegToolStripMenuItem1
            // 
            this.rotate90DegToolStripMenuItem1.Name = "rotate90DegToolStripMenuItem1";
            this.rotate90DegToolStripMenuItem1.Size = new System.Drawing.Size(184, 24);
            this.rotate90DegToolStripMenuItem1.Text = "Rotate -90 deg.";
            this.rotate90DegToolStripMenuItem1.Click += new System.EventHandler(this.rotate90DegToolStripMenuItem1_Click);
            // 
            // menuSplit
            // 
            this.menuSplit.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuSplit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemOnePart,
            this.toolStripMenuItemTwoPart,
            this.toolStripMenuItemFourParts});
            this.menuSplit.Name = "menuButtonGroups";
            this.menuSplit.Size = new System.Drawing.Size(145, 82);
            // 
            // toolStripMenuItemOnePart
            // 
            this.toolStripMenuItemOnePart.Checked = true;
            this.toolStripMenuItemOnePart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItemOnePart.Name = "toolStripMenuItemOnePart";
            this.toolStripMenuItemOnePart.Size = new System.Drawing.Size(144, 26);
            this.toolStripMenuItemOnePart.Tag = "1";
            this.toolStripMenuItemOnePart.Text = "One part";
            // 
            // toolStripMenuItemTwoPart
            // 
            this.toolStripMenuItemTwoPart.Name = "toolStripMenuItemTwoPart";
            this.toolStripMenuItemTwoPart.Size = new System.Drawing.Size(144, 26);
            this.toolStripMenuItemTwoPart.Tag = "2";
            this.toolStripMenuItemTwoPart.Text = "Two parts";
            // 
            // toolStripMenuItemFourParts
            // 
            this.toolStripMenuItemFourParts.Name = "toolStripMenuItemFourParts";
            this.toolStripMenuItemFourParts.Size = new System.Drawing.Size(144, 26);
            this.toolStripMenuItemFourParts.Tag = "4";
            this.toolStripMenuItemFourParts.Text = "Four parts";
            // 
            // spFirstLevel
            // 
            this.spFirstLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(46)))), ((int)(((byte)(50)))));
            this.spFirstLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spFirstLevel.Location = new System.Drawing.Point(213, 343);
            this.spFirstLevel.Margin = new System.Windows.Forms.Padding(13, 4, 4, 4);
            this.spFirstLevel.Name = "spFirstLevel";
            this.spFirstLevel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spFirstLevel.Panel1
            // 
            this.spFirstLevel.Panel1.BackColor = System.Drawing.Color.Black;
            this.spFirstLevel.Panel1.Controls.Add(this.spSecondLevel1);
            // 
            // spFirstLevel.Panel2
            // 
            this.spFirstLevel.Panel2.BackColor = System.Drawing.Color.Black;
            this.spFirstLevel.Panel2.Controls.Add(this.spSecondLevel2);
            this.spFirstLevel.Size = new System.Drawing.Size(1211, 445);
            this.spFirstLevel.SplitterDistance = 225;
            this.spFirstLevel.SplitterWidth = 5;
            this.spFirstLevel.TabIndex = 110;
            // 
            // spSecondLevel1
            // 
            this.spSecondLevel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(46)))), ((int)(((byte)(50)))));
            this.spSecondLevel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spSecondLevel1.Location = new System.Drawing.Point(0, 0);
            this.spSecondLevel1.Margin = new System.Windows.Forms.Padding(4);
            this.spSecondLevel1.Name = "spSecondLevel1";
            // 
            // spSecondLevel1.Panel1
            // 
            this.spSecondLevel1.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(46)))), ((int)(((byte)(50)))));
            this.spSecondLevel1.Panel1.Controls.Add(this.imgView);
            this.spSecondLevel1.Panel1.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            // 
            // spSecondLevel1.Panel2
            // 
            this.spSecondLevel1.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(46)))), ((int)(((byte)(50)))));
            this.spSecondLevel1.Panel2.Controls.Add(this.imgViewAdd1);
            this.spSecondLevel1.Panel2.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.spSecondLevel1.Size = new System.Drawing.Size(1211, 225);
            this.spSecondLevel1.SplitterDistance = 580;
            this.spSecondLevel1.SplitterWidth = 5;
            this.spSecondLevel1.TabIndex = 3;
            // 
            // spSecondLevel2
            // 
            this.spSecondLevel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(46)))), ((int)(((byte)(50)))));
            this.spSecondLevel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spSecondLevel2.Location = new System.Drawing.Point(0, 0);
            this.spSecondLevel2.Margin = new System.Windows.Forms.Padding(4);
            this.spSecondLevel2.Name = "spSecondLevel2";
            // 
            // spSecondLevel2.Panel1
            // 
            this.spSecondLevel2.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(46)))), ((int)(((byte)(50)))));
            this.spSecondLevel2.Panel1.Controls.Add(this.imgViewAdd2);
            this.spSecondLevel2.Panel1.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            // 
            // spSecondLevel2.Panel2
            // 
            this.spSecondLevel2.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(46)))), ((int)(((byte)(50)))));
            this.spSecondLevel2.Panel2.Controls.Add(this.imgViewAdd3);
            this.spSecondLevel2.Panel2.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.spSecondLevel2.Size = new System.Drawing.Size(1211, 215);
            this.spSecondLevel2.SplitterDistance = 580;
            this.spSecondLevel2.SplitterWidth = 5;
            this.spSecondLevel2.TabIndex = 4;
            // 
            // pbDoing
            // 
            this.pbDoing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pbDoing.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(46)))), ((int)(((byte)(50)))));
            this.pbDoing.Image = ((System.Drawing.Image)(resources.GetObject("pbDoing.Image")));
            this.pbDoing.Location = new System.Drawing.Point(187, 948);
            this.pbDoing.Margin = new System.Windows.Forms.Padding(4);
            this.pbDoing.Name = "pbDoing";
            this.pbDoing.Size = new System.Drawing.Size(56, 21);
            this.pbDoing.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbDoing.TabIndex = 109;
            this.pbDoing.TabStop = false;
            this.pbDoing.Visible = false;
            // 
            // pbError
            // 
            this.pbError.BackColor = System.Drawing.Color.Black;
            this.pbError.Image = ((System.Drawing.Image)(resources.GetObject("pbError.Image")));
            this.pbError.Location = new System.Drawing.Point(1380, 368);
            this.pbError.Margin = new System.Windows.Forms.Padding(4);
            this.pbError.Name = "pbError";
            this.pbError.Size = new System.Drawing.Size(40, 37);
            this.pbError.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbError.TabIndex = 20;
            this.pbError.TabStop = false;
            this.pbError.Visible = false;
            // 
            // imgListToolButtons
            // 
            this.imgListToolButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListToolButtons.ImageStream")));
            this.imgListToolButtons.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListToolButtons.Images.SetKeyName(0, "SeriesLayoutCloseToolButton.png");
            this.imgListToolButtons.Images.SetKeyName(1, "SeriesLayoutOpenToolButton.png");
            this.imgListToolButtons.Images.SetKeyName(2, "SplitButtonClose.png");
            this.imgListToolButtons.Images.SetKeyName(3, "SplitButtonOpen.png");
            this.imgListToolButtons.Images.SetKeyName(4, "MeasureClose.png");
            this.imgListToolButtons.Images.SetKeyName(5, "MeasureOpen.png");
            // 
            // mnuOvalShapes
            // 
            this.mnuOvalShapes.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mnuOvalShapes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsOvalCircle,
            this.tsOvalEllipse});
            this.mnuOvalShapes.Name = "mnuOvalShapes";
            this.mnuOvalShapes.Size = new System.Drawing.Size(122, 52);
            // 
            // tsOvalCircle
            // 
            this.tsOvalCircle.Name = "tsOvalCircle";
            this.tsOvalCircle.Size = new System.Drawing.Size(121, 24);
            this.tsOvalCircle.Text = "Circle";
            this.tsOvalCircle.Click += new System.EventHandler(this.tsCircle_Click);
            // 
            // tsOvalEllipse
            // 
            this.tsOvalEllipse.Name = "tsOvalEllipse";
            this.tsOvalEllipse.Size = new System.Drawing.Size(121, 24);
            this.tsOvalEllipse.Text = "Ellipse";
            this.tsOvalEllipse.Click += new System.EventHandler(this.tsEllipse_Click);
            // 
            // mnuSplines
            // 
            this.mnuSplines.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mnuSplines.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLinear,
            this.tsCurve});
            this.mnuSplines.Name = "mnuOvalShapes";
            this.mnuSplines.Size = new System.Drawing.Size(119, 52);
            // 
            // tsLinear
            // 
            this.tsLinear.Name = "tsLinear";
            this.tsLinear.Size = new System.Drawing.Size(118, 24);
            this.tsLinear.Text = "Linear";
            this.tsLinear.Click += new System.EventHandler(this.tsLinear_Click);
            // 
            // tsCurve
            // 
            this.tsCurve.Name = "tsCurve";
            this.tsCurve.Size = new System.Drawing.Size(118, 24);
            this.tsCurve.Text = "Curve";
            this.tsCurve.Click += new System.EventHandler(this.tsCurve_Click);
            // 
            // mnuMeasurements
            // 
            this.mnuMeasurements.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mnuMeasurements.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsDistance,
            this.tsAngle,
            this.tsDensity,
            this.toolStripSeparator1,
            this.tsText,
            this.toolStripSeparator2,
            this.tsCircle,
            this.tsEllipse,
            this.toolStripSeparator3,
            this.tsPolyline,
            this.tsInterpolated});
            this.mnuMeasurements.Name = "mnuOvalShapes";
            this.mnuMeasurements.Size = new System.Drawing.Size(215, 258);
            this.mnuMeasurements.VisibleChanged += new System.EventHandler(this.mnuMeasurements_VisibleChanged);
            // 
            // tsDistance
            // 
            this.tsDistance.Image = ((System.Drawing.Image)(resources.GetObject("tsDistance.Image")));
            this.tsDistance.Name = "tsDistance";
            this.tsDistance.Size = new System.Drawing.Size(214, 26);
            this.tsDistance.Text = "Distance";
            this.tsDistance.Click += new System.EventHandler(this.tsDistance_Click);
            // 
            // tsAngle
            // 
            this.tsAngle.Image = ((System.Drawing.Image)(resources.GetObject("tsAngle.Image")));
            this.tsAngle.Name = "tsAngle";
            this.tsAngle.Size = new System.Drawing.Size(214, 26);
            this.tsAngle.Text = "Angle";
            this.tsAngle.Click += new System.EventHandler(this.tsAngle_Click);
            // 
            // tsDensity
            // 
            this.tsDensity.Image = ((System.Drawing.Image)(resources.GetObject("tsDensity.Image")));
            this.tsDensity.Name = "tsDensity";
            this.tsDensity.Size = new System.Drawing.Size(214, 26);
            this.tsDensity.Text = "Optical Density";
            this.tsDensity.Click += new System.EventHandler(this.tsDensity_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(211, 6);
            // 
            // tsText
            // 
            this.tsText.Image = ((System.Drawing.Image)(resources.GetObject("tsText.Image")));
            this.tsText.Name = "tsText";
            this.tsText.Size = new System.Drawing.Size(214, 26);
            this.tsText.Text = "Text";
            this.tsText.Click += new System.EventHandler(this.tsText_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(211, 6);
            // 
            // tsCircle
            // 
            this.tsCircle.Image = ((System.Drawing.Image)(resources.GetObject("tsCircle.Image")));
            this.tsCircle.Name = "tsCircle";
            this.tsCircle.Size = new System.Drawing.Size(214, 26);
            this.tsCircle.Text = "Circle";
            this.tsCircle.Click += new System.EventHandler(this.tsCircle_Click_1);
            // 
            // tsEllipse
            // 
            this.tsEllipse.Image = ((System.Drawing.Image)(resources.GetObject("tsEllipse.Image")));
            this.tsEllipse.Name = "tsEllipse";
            this.tsEllipse.Size = new System.Drawing.Size(214, 26);
            this.tsEllipse.Text = "Ellipse";
            this.tsEllipse.Click += new System.EventHandler(this.tsEllipse_Click_1);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(211, 6);
            // 
            // tsPolyline
            // 
            this.tsPolyline.Image = ((System.Drawing.Image)(resources.GetObject("tsPolyline.Image")));
            this.tsPolyline.Name = "tsPolyline";
            this.tsPolyline.Size = new System.Drawing.Size(214, 26);
            this.tsPolyline.Text = "Polyline";
            this.tsPolyline.Click += new System.EventHandler(this.tsPolyline_Click);
            // 
            // tsInterpolated
            // 
            this.tsInterpolated.Image = ((System.Drawing.Image)(resources.GetObject("tsInterpolated.Image")));
            this.tsInterpolated.Name = "tsInterpolated";
            this.tsInterpolated.Size = new System.Drawing.Size(214, 26);
            this.tsInterpolated.Text = "Interpolated";
            this.tsInterpolated.Click += new System.EventHandler(this.tsInterpolated_Click);
            // 
            // splitSelector
            // 
            this.splitSelector.BackColor = System.Drawing.Color.White;
            this.splitSelector.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitSelector.Location = new System.Drawing.Point(435, 63);
            this.splitSelector.Margin = new System.Windows.Forms.Padding(5);
            this.splitSelector.Name = "splitSelector";
            this.splitSelector.ResetSeriesLayout = null;
            this.splitSelector.Size = new System.Drawing.Size(111, 103);
            this.splitSelector.TabIndex = 111;
            this.splitSelector.TableSize = 2;
            this.splitSelector.Visible = false;
            // 
            // imgView
            // 
            this.imgView.AddSeriesToViewHandler = null;
            this.imgView.BackColor = System.Drawing.Color.Black;
            this.imgView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgView.ExecuteImageAction = null;
            this.imgView.IsActive = true;
            this.imgView.Location = new System.Drawing.Point(3, 2);
            this.imgView.Margin = new System.Windows.Forms.Padding(0);
            this.imgView.Name = "imgView";
            this.imgView.OnCinePauseAction = null;
            this.imgView.OnCineStopAction = null;
            this.imgView.OnCloseFileSent = null;
            this.imgView.OnFileSent = null;
            this.imgView.OnImageClick = null;
            this.imgView.OnStartFileSent = null;
            this.imgView.Padding = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.imgView.RefreshTagsInImageViews = null;
            this.imgView.RefreshThumbnailsHandler = null;
            this.imgView.ScrollImageThumbnailHandler = null;
            this.imgView.Size = new System.Drawing.Size(574, 221);
            this.imgView.TabIndex = 2;
            this.imgView.Tag = "LT";
            // 
            // imgViewAdd1
            // 
            this.imgViewAdd1.AddSeriesToViewHandler = null;
            this.imgViewAdd1.BackColor = System.Drawing.Color.Black;
            this.imgViewAdd1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgViewAdd1.ExecuteImageAction = null;
            this.imgViewAdd1.IsActive = false;
            this.imgViewAdd1.Location = new System.Drawing.Point(3, 2);
            this.imgViewAdd1.Margin = new System.Windows.Forms.Padding(0);
            this.imgViewAdd1.Name = "imgViewAdd1";
            this.imgViewAdd1.OnCinePauseAction = null;
            this.imgViewAdd1.OnCineStopAction = null;
            this.imgViewAdd1.OnCloseFileSent = null;
            this.imgViewAdd1.OnFileSent = null;
            this.imgViewAdd1.OnImageClick = null;
            this.imgViewAdd1.OnStartFileSent = null;
            this.imgViewAdd1.Padding = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.imgViewAdd1.RefreshTagsInImageViews = null;
            this.imgViewAdd1.RefreshThumbnailsHandler = null;
            this.imgViewAdd1.ScrollImageThumbnailHandler = null;
            this.imgViewAdd1.Size = new System.Drawing.Size(620, 221);
            this.imgViewAdd1.TabIndex = 3;
            this.imgViewAdd1.Tag = "RT";
            // 
            // imgViewAdd2
            // 
            this.imgViewAdd2.AddSeriesToViewHandler = null;
            this.imgViewAdd2.BackColor = System.Drawing.Color.Black;
            this.imgViewAdd2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgViewAdd2.ExecuteImageAction = null;
            this.imgViewAdd2.IsActive = false;
            this.imgViewAdd2.Location = new System.Drawing.Point(3, 2);
            this.imgViewAdd2.Margin = new System.Windows.Forms.Padding(0);
            this.imgViewAdd2.Name = "imgViewAdd2";
            this.imgViewAdd2.OnCinePauseAction = null;
            this.imgViewAdd2.OnCineStopAction = null;
            this.imgViewAdd2.OnCloseFileSent = null;
            this.imgViewAdd2.OnFileSent = null;
            this.imgViewAdd2.OnImageClick = null;
            this.imgViewAdd2.OnStartFileSent = null;
            this.imgViewAdd2.RefreshTagsInImageViews = null;
            this.imgViewAdd2.RefreshThumbnailsHandler = null;
            this.imgViewAdd2.ScrollImageThumbnailHandler = null;
            this.imgViewAdd2.Size = new System.Drawing.Size(574, 211);
            this.imgViewAdd2.TabIndex = 3;
            this.imgViewAdd2.Tag = "LB";
            // 
            // imgViewAdd3
            // 
            this.imgViewAdd3.AddSeriesToViewHandler = null;
            this.imgViewAdd3.BackColor = System.Drawing.Color.Black;
            this.imgViewAdd3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgViewAdd3.ExecuteImageAction = null;
            this.imgViewAdd3.IsActive = false;
            this.imgViewAdd3.Location = new System.Drawing.Point(3, 2);
            this.imgViewAdd3.Margin = new System.Windows.Forms.Padding(0);
            this.imgViewAdd3.Name = "imgViewAdd3";
            this.imgViewAdd3.OnCinePauseAction = null;
            this.imgViewAdd3.OnCineStopAction = null;
            this.imgViewAdd3.OnCloseFileSent = null;
            this.imgViewAdd3.OnFileSent = null;
            this.imgViewAdd3.OnImageClick = null;
            this.imgViewAdd3.OnStartFileSent = null;
            this.imgViewAdd3.Padding = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.imgViewAdd3.RefreshTagsInImageViews = null;
            this.imgViewAdd3.RefreshThumbnailsHandler = null;
            this.imgViewAdd3.ScrollImageThumbnailHandler = null;
            this.imgViewAdd3.Size = new System.Drawing.Size(620, 211);
            this.imgViewAdd3.TabIndex = 3;
            this.imgViewAdd3.Tag = "RB";
            // 
            // ctrlContrastPresetsList
            // 
            this.ctrlContrastPresetsList.BackColor = System.Drawing.Color.White;
            this.ctrlContrastPresetsList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctrlContrastPresetsList.Location = new System.Drawing.Point(804, 133);
            this.ctrlContrastPresetsList.Margin = new System.Windows.Forms.Padding(5);
            this.ctrlContrastPresetsList.Name = "ctrlContrastPresetsList";
            this.ctrlContrastPresetsList.Padding = new System.Windows.Forms.Padding(1);
            this.ctrlContrastPresetsList.SelectLUTHandler = null;
            this.ctrlContrastPresetsList.SelectPresetHandler = null;
            this.ctrlContrastPresetsList.Size = new System.Drawing.Size(466, 184);
            this.ctrlContrastPresetsList.TabIndex = 19;
            this.ctrlContrastPresetsList.Visible = false;
            // 
            // seriesLayoutSelector
            // 
            this.seriesLayoutSelector.BackColor = System.Drawing.Color.White;
            this.seriesLayoutSelector.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.seriesLayoutSelector.Location = new System.Drawing.Point(804, 59);
            this.seriesLayoutSelector.Margin = new System.Windows.Forms.Padding(5);
            this.seriesLayoutSelector.Name = "seriesLayoutSelector";
            this.seriesLayoutSelector.ResetSeriesLayout = null;
            this.seriesLayoutSelector.Size = new System.Drawing.Size(111, 103);
            this.seriesLayoutSelector.TabIndex = 6;
            this.seriesLayoutSelector.TableSize = 4;
            this.seriesLayoutSelector.Visible = false;
            // 
            // childrenThumbView
            // 
            this.childrenThumbView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(74)))), ((int)(((byte)(81)))));
            this.childrenThumbView.CurrentObjectIndex = 0;
            this.childrenThumbView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.childrenThumbView.IsHorizontal = true;
            this.childrenThumbView.Location = new System.Drawing.Point(41, 1);
            this.childrenThumbView.Margin = new System.Windows.Forms.Padding(0);
            this.childrenThumbView.Name = "childrenThumbView";
            this.childrenThumbView.OnCloseFileSent = null;
            this.childrenThumbView.OnFileSent = null;
            this.childrenThumbView.OnStartFileSent = null;
            this.childrenThumbView.Padding = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.childrenThumbView.Size = new System.Drawing.Size(1163, 196);
            this.childrenThumbView.TabIndex = 95;
            this.tt.SetToolTip(this.childrenThumbView, "List of sequences/files in selected series");
            // 
            // serView
            // 
            this.serView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(74)))), ((int)(((byte)(81)))));
            this.serView.CurrentObjectIndex = 0;
            this.serView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.serView.IsHorizontal = false;
            this.serView.Location = new System.Drawing.Point(7, 34);
            this.serView.Margin = new System.Windows.Forms.Padding(0);
            this.serView.Name = "serView";
            this.serView.OnCloseFileSent = null;
            this.serView.OnFileSent = null;
            this.serView.OnStartFileSent = null;
            this.serView.Padding = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.serView.Size = new System.Drawing.Size(205, 608);
            this.serView.TabIndex = 2;
            this.tt.SetToolTip(this.serView, "List of series in selected study");
            // 
            // patView
            // 
            this.patView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(195)))), ((int)(((byte)(199)))));
            this.patView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.patView.Location = new System.Drawing.Point(60, 31);
            this.patView.Margin = new System.Windows.Forms.Padding(5);
            this.patView.Name = "patView";
            this.patView.OnCloseFileSent = null;
            this.patView.OnFileSent = null;
            this.patView.OnStartFileSent = null;
            this.patView.Padding = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.patView.Size = new System.Drawing.Size(1357, 135);
            this.patView.TabIndex = 94;
            this.tt.SetToolTip(this.patView, "List of patients/studies");
            // 
            // ViewContainer
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(46)))), ((int)(((byte)(50)))));
            this.Controls.Add(this.lblCloseFullScreen);
            this.Controls.Add(this.splitSelector);
            this.Controls.Add(this.spFirstLevel);
            this.Controls.Add(this.pbDoing);
            this.Controls.Add(this.pb1);
            this.Controls.Add(this.pbError);
            this.Controls.Add(this.ctrlContrastPresetsList);
            this.Controls.Add(this.seriesLayoutSelector);
            this.Controls.Add(this.pnlSequences);
            this.Controls.Add(this.pnlSeries);
            this.Controls.Add(this.pnlPatients);
            this.Controls.Add(this.tsCineTools);
            this.Controls.Add(this.tsMain);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ViewContainer";
            this.Size = new System.Drawing.Size(1424, 985);
            this.Load += new System.EventHandler(this.ViewContainer_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.ViewContainer_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.ViewContainer_DragEnter);
            this.Resize += new System.EventHandler(this.ViewContainer_Resize);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.menuButtonGroups.ResumeLayout(false);
            this.pnlPatients.ResumeLayout(false);
            this.pnlSeries.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tsToEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsToStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsPlay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsPause)).EndInit();
            this.pnlSequences.ResumeLayout(false);
            this.tsCineTools.ResumeLayout(false);
            this.tsCineTools.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbFrameRate)).EndInit();
            this.menuFlipRotate.ResumeLayout(false);
            this.menuSplit.ResumeLayout(false);
            this.spFirstLevel.Panel1.ResumeLayout(false);
            this.spFirstLevel.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spFirstLevel)).EndInit();
            this.spFirstLevel.ResumeLayout(false);
            this.spSecondLevel1.Panel1.ResumeLayout(false);
            this.spSecondLevel1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spSecondLevel1)).EndInit();
            this.spSecondLevel1.ResumeLayout(false);
            this.spSecondLevel2.Panel1.ResumeLayout(false);
            this.spSecondLevel2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spSecondLevel2)).EndInit();
            this.spSecondLevel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbDoing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbError)).EndInit();
            this.mnuOvalShapes.ResumeLayout(false);
            this.mnuSplines.ResumeLayout(false);
            this.mnuMeasurements.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
