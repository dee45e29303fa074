/*
 * Shows a DICOM frame, thumbnail or still image in a black, double-buffered picture box that fills
 * the control. ViewDICOMFile draws through ImageManipulator or JPEGImage into the bitmap already
 * shown, or into a new one when none is shown, and then displays it. Clicks on the picture are
 * forwarded to OnImageClick.
 */
using DICOMViewerDAL;
using System;
using System.Drawing;
using System.Windows.Forms;
using DICOMViewLibrary;
using DICOMCommon;

namespace DICOMViewControlLibrary
{
    public partial class ScaledImage : UserControl
    {
        private ImageClick _ImageClick = null;
        public ImageClick OnImageClick { get => _ImageClick; set => _ImageClick = value; }

        private ImageManipulator _ImageManipulator;
        public ImageManipulator ImageManipulator => _ImageManipulator;

        public ScaledImage()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
            // The flag tells the manipulator whether this instance's runtime type is ImageView or
            // derives from it.
            _ImageManipulator = new ImageManipulator(this is ImageView);
            ViewContainer.SetDoubleBurrefingOnControl(this.pbDICOMImage);
        }

        public void SetToolTipToControls(string TTText)
        {
            tt.SetToolTip(pbDICOMImage, TTText);
        }

        public virtual void ClearImage()
        {
            ImageManipulator.InitImage();
            this.pbDICOMImage.Image = null;
        }

        public void ViewDICOMFile(ImageFile imgInfo, int FrameNo, bool Thumbnail)
        {
            // The shown bitmap is reused as the drawing target, so image size carries over between
            // calls until ClearImage removes it.
            Bitmap dotNetImg = (Bitmap)pbDICOMImage.Image;

            if (dotNetImg == null)
            {
                // With no image yet, a bitmap the size of the picture box is made and filled red
                // before drawing into it.
                Image image = new Bitmap(pbDICOMImage.Width, pbDICOMImage.Height);
                dotNetImg = (Bitmap)image;
                var gr = Graphics.FromImage(image);
                gr.FillRectangle(Brushes.Red, new Rectangle(0, 0, image.Width, image.Height));
            }            
            if (Thumbnail == true)
            {
                // Thumbnails are always requested at 120 by 120, whatever the control size.
                ImageManipulator.LoadDICOMFile(imgInfo, FrameNo, 120, 120, Thumbnail, null, ref dotNetImg);
            }
            else //if thumbnail not required
            {
                if (imgInfo.FrameImage == null)//for small and .net and other format images
                {
                    ImageManipulator.LoadDICOMFile(imgInfo, FrameNo, pbDICOMImage.Width, pbDICOMImage.Height, Thumbnail, null, ref dotNetImg);
                }
                else //for JPEG images
                {
                    // A frame already held in memory is drawn directly and centered unscaled;
                    // other images are rendered at the picture box size.
                    JPEGImage.DrawImageFromMemory(imgInfo, ref dotNetImg);
                    pbDICOMImage.SizeMode = PictureBoxSizeMode.CenterImage;
                }
            }
            
            pbDICOMImage.Image = dotNetImg;
            this.Refresh();
        }

        public void SetImage(Bitmap bit)
        {
            pbDICOMImage.Image = bit;
            this.Refresh();
        }

        public bool IsImageLoaded()
        {
            return pbDICOMImage.Image != null;
        }

        private void pbDICOMImage_Click(object sender, EventArgs e)
        {
            if (_ImageClick != null)
            {
                // The sender passed on is the picture box, not this control.
                _ImageClick(sender, e);
            }
        }
    }
}
