/*
 * Shows one media file as a 122 by 122 pixel WinForms tile, with a background picture, a tooltip
 * listing the file's properties, a delete icon and a shortened comment label. The constructor
 * picks the picture and tooltip text by media type: a fixed logo for video and PDF, and otherwise
 * a thumbnail scaled to fit 112 pixels on its longer side. Clicks on the tile, the delete icon,
 * the comment label or the edit icon go to the delegates passed in at construction, each called
 * with this control, so the owner decides what they do.
 */
using System;
using System.Windows.Forms;
using DICOMCommon;

namespace DICOMIZER
{
    public class FileThumbnailControl : UserControl
    {
        /// <summary>
        /// Any of these three callbacks may be null, and each handler then skips its call.
        /// </summary>
        private DeleteFileFromList _DeleteFileFromList = null;
        private DisplayFile _DisplayFile = null;
        private EditComment _EditComment = null;
        private FileMedia _FileInfo;
        private bool _Selected = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip tt;
        private System.Windows.Forms.PictureBox btnDelete;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.PictureBox pbEditComment;

        public FileMedia FileInfo
        {
            get
            {
                return _FileInfo;
            }
        }

        /// <summary>
        /// The setter only records the flag and recolors this tile; nothing here clears the
        /// selection of other tiles.
        /// </summary>
        public bool Selected
        {
            get
            {
                return _Selected;
            }
            set
            {
                _Selected = value;

                if (_Selected)
                {
                    this.BackColor = System.Drawing.Color.FromArgb(104, 125, 146);
                }
                else
                {
                    this.BackColor = System.Drawing.Color.FromArgb(216, 224, 230);
                }
            }
        }

        public FileThumbnailControl(FileMedia fi, DeleteFileFromList pDeleteFileFromList, DisplayFile pDisplayFile, EditComment pEditComment)
        {
            _DeleteFileFromList = pDeleteFileFromList;
            _DisplayFile = pDisplayFile;
            _EditComment = pEditComment;
            // InitializeComponent must run before the tooltip and label are used, and _FileInfo
            // must be set before UpdateCommentLabel reads it.
            InitializeComponent();
            _FileInfo = fi;
            UpdateCommentLabel();

            if (fi.Type == DICOMCommon.MediaTypes.Video)
            {
                VideoMedia vm = fi as VideoMedia;
                tt.SetToolTip(this, "Type: MPEG" +
                              "\r\nWidth: " + vm.VIDEO_PROPS.width +
                              "\r\nHeight: " + vm.VIDEO_PROPS.Height +
                              "\r\nNumber of frames: " + vm.VIDEO_PROPS.NumberOfFrames +
                              "\r\nFrame duration: " + vm.VIDEO_PROPS.FrameDurationMiliSec + " ms" +
                              "\r\nPath: " + vm.OriginalPath);
                this.BackgroundImage = MODALIZERPlus.Properties.Resources.VideoLogo;
            }
            else if (fi.Type == DICOMCommon.MediaTypes.PDF)
            {
                tt.SetToolTip(this, "Type: " + fi.Type.ToString() +
                              "\r\nPath: " + fi.OriginalPath);
                this.BackgroundImage = MODALIZERPlus.Properties.Resources.PDFLogo;
            }
            else
            {
                ImageMedia im = fi as ImageMedia;
                tt.SetToolTip(this, "Columns: " + im.Columns +
                              "\r\nRows: " + im.Rows +
                              "\r\nType: " + im.Type.ToString() +
                              "\r\nPath: " + im.OriginalPath);
                System.Drawing.Image imThumb = null;
                try
                {
                    if (fi.Type == MediaTypes.Jpeg2000)
                        imThumb = Jpeg2000Media.PreviewJ2K(im.Path, MODALIZERPlus.Properties.Resources.J2KLOGO);
                    else
                        imThumb = System.Drawing.Image.FromFile(im.Path);
                    int newWidth = 112;
                    int newHeight = 112;

                    // A landscape image of 800 columns by 600 rows gives a ratio of about 1.33, so
                    // the thumbnail is 112 by 84; a portrait image of 600 by 800 gives 84 by 112.
                    // Zero rows keeps 112 by 112.
                    if (Convert.ToDecimal(im.Rows) > 0)
                    {
                        decimal imAspectRatio = Convert.ToDecimal(im.Columns) / Convert.ToDecimal(im.Rows);

                        if (imAspectRatio > 1)
                        {
                            newHeight = (int)((decimal)newWidth / imAspectRatio);
                        }
                        else
                        {
                            newWidth = (int)((decimal)newHeight * imAspectRatio);
                        }
                    }

                    // GetThumbnailImage returns a new image, so the source can be disposed in
                    // finally. The abort callback is required by the API but is not used here.
                    System.Drawing.Image im2 = imThumb.GetThumbnailImage(newWidth, newHeight, () => false, IntPtr.Zero);
                    this.BackgroundImage = im2;
                }
                catch (System.Exception ex)
                {
                    // On a load or scaling failure the error is shown in a dialog, and the tile
                    // keeps no background image.
                    MessageForm mf = new MessageForm(ex.Message, MessageType.Error, MessageButtons.OK, "", false, "");
                    mf.ShowDialog(this);
                }
                finally
                {
                    if (imThumb != null)
                    {
                        imThumb.Dispose();
                    }
                }
            }
        }

        public System.Drawing.Image GetThumbnailImage()
        {
            return this.BackgroundImage;
        }

        public void UpdateCommentLabel()
        {
            // A comment longer than 20 characters is cut to its first 15 plus "...", so a
            // 25-character comment shows 18 characters. The tooltip always carries the full text.
            if (_FileInfo.Comment.Length > 20)
                lblComment.Text = _FileInfo.Comment.Substring(0, 15) + "...";
            else
                lblComment.Text = _FileInfo.Comment;

            tt.SetToolTip(lblComment, _FileInfo.Comment);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (_DeleteFileFromList != null)
            {
                _DeleteFileFromList(this);
            }
        }

        /// <summary>
        /// The display callback runs before this tile is marked selected.
        /// </summary>
        private void FileThumbnailControl_Click(object sender, EventArgs e)
        {
            if (_DisplayFile != null)
            {
                _DisplayFile(this);
            }
            Selected = true;
        }

        /// <summary>
        /// A double-click on the label and a click on the edit icon both invoke the same comment
        /// callback.
        /// </summary>
        private void lblComment_DoubleClick(object sender, EventArgs e)
        {
            if (_EditComment != null)
            {
                _EditComment(this);
            }
        }

        private void pbEditComment_Click(object sender, EventArgs e)
        {
            if (_EditComment != null)
            {
                _EditComment(this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This layout puts the delete icon at the top right and the edit icon and comment along
        /// the bottom. The starting back color equals the unselected color used by Selected.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileThumbnailControl));
            this.tt = new System.Windows.Forms.ToolTip(this.components);
            this.btnDelete = new System.Windows.Forms.PictureBox();
            this.pbEditComment = new System.Windows.Forms.PictureBox();
            this.lblComment = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbEditComment)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.Location = new System.Drawing.Point(105, 1);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(16, 16);
            this.btnDelete.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnDelete.TabIndex = 1;
            this.btnDelete.TabStop = false;
            this.tt.SetToolTip(this.btnDelete, "Remove file from the list");
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // pbEditComment
            // 
            this.pbEditComment.BackColor = System.Drawing.Color.Transparent;
            this.pbEditComment.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbEditComment.Image = ((System.Drawing.Image)(resources.GetObject("pbEditComment.Image")));
            this.pbEditComment.Location = new System.Drawing.Point(2, 104);
            this.pbEditComment.Name = "pbEditComment";
            this.pbEditComment.Size = new System.Drawing.Size(16, 16);
            this.pbEditComment.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbEditComment.TabIndex = 3;
            this.pbEditComment.TabStop = false;
            this.tt.SetToolTip(this.pbEditComment, "Edit comment");
            this.pbEditComment.Click += new System.EventHandler(this.pbEditComment_Click);
            // 
            // lblComment
            // 
            this.lblComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblComment.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblComment.Location = new System.Drawing.Point(20, 106);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(100, 18);
            this.lblComment.TabIndex = 2;
            this.lblComment.Text = "Image taken by xxxxx...";
            this.lblComment.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblComment.DoubleClick += new System.EventHandler(this.lblComment_DoubleClick);
            // 
            // FileThumbnailControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(216, 224, 230);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.pbEditComment);
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.btnDelete);
            this.Name = "FileThumbnailControl";
            this.Size = new System.Drawing.Size(122, 122);
            this.Click += new System.EventHandler(this.FileThumbnailControl_Click);
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbEditComment)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
