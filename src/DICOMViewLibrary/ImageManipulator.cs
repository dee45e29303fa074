/*
 * Keeps one loaded image with its ImageFile and DisplayParameters, and draws it into a bitmap that
 * the caller owns and passes by ref. LoadDICOMFile loads only when the file changes; on a load it
 * resets the display to fitted with the image's own window. It then stores the view size and frame
 * and calls Render, which draws nothing while the view size is still zero. Each Render recomputes
 * the zoom and the point and rectangle geometry that tools and annotations read. ShiftStartPoint
 * moves that geometry without drawing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DICOMViewerDAL;
using DICOMViewLibrary.Properties;

namespace DICOMViewLibrary
{
    /// <summary>
    /// Loads one image file into an IBaseImage and renders its current frame into the view's
    /// bitmap with the window, zoom, shift, flip and rotation of CurrentDisplayParameters. It keeps
    /// the geometry of the last render, which the user tools and the measurements read.
    /// </summary>
    public class ImageManipulator
    {
        /// <summary>
        /// Annotations are drawn only when this is true; it also sets the starting value of
        /// ShowAnnotations.
        /// </summary>
        private bool _IsImageView;
        private IBaseImage _ImageFromFile = null;
        private ImageFile _ImageInfo = null;
        private DisplayParameters _CurrentDisplayParameters = new DisplayParameters();
        private IUserToolInterface _CurrentUserTool = null;
        private DICOMAnnotations _Annotations;
        private DICOMOnePartAnnotations _OnePartAnnotations;
        /// <summary>
        /// Set by LoadDICOMFile, where an out-of-range frame becomes 0.
        /// </summary>
        private int _CurrentFrame = 0;
        /// <summary>
        /// Zero until LoadDICOMFile runs; Render returns early while either size is zero or less.
        /// </summary>
        private int _ViewWidth = 0;
        private int _ViewHeight = 0;
        /// <summary>
        /// The scale that fits the turned frame into the view, recomputed on every Render.
        /// </summary>
        private float _FitRelation = 1;
        /// <summary>
        /// The frame fetched by the last Render, or null when there is no image. Render copies it
        /// before flipping, so the bitmap held by the image object is not altered.
        /// </summary>
        private Bitmap _CurrentFrameBitmap = null;
        /// <summary>
        /// Created on first use by ToggleUserTextBox and kept for the object's lifetime.
        /// </summary>
        private TextBox _UserTextBox = null;
        private bool _Thumbnail = false;

        public ImageManipulator(bool isImageView)
        {
            _IsImageView = isImageView;
            // Both annotation sets are given this instance and read its image and geometry.
            _Annotations = new DICOMAnnotations(this);
            _OnePartAnnotations = new DICOMOnePartAnnotations(this);
            ShowAnnotations = isImageView;
        }

        #region Properties
        public DisplayParameters CurrentDisplayParameters
        {
            get { return _CurrentDisplayParameters; }
        }
        public ImageFile ImageInfo
        {
            get { return _ImageInfo; }
        }
        public IBaseImage ImageFromFile
        {
            get { return _ImageFromFile; }
        }
        public IUserToolInterface CurrentUserTool
        {
            get { return _CurrentUserTool; }
            set { _CurrentUserTool = value; }
        }
        /// <summary>
        /// Top-left corner of the unrotated scaled image in view coordinates.
        /// </summary>
        public Point StartPoint { get; private set; }
        /// <summary>
        /// Offset that maps points flipped and rotated about OriginalCenterPoint, then scaled, onto
        /// the view.
        /// </summary>
        public Point RotatedStartPoint { get; private set; }
        /// <summary>
        /// Centre of the scaled image, relative to StartPoint.
        /// </summary>
        public Point CenterPoint { get; private set; }
        /// <summary>
        /// Centre of the image in its own pixels.
        /// </summary>
        public Point OriginalCenterPoint { get; private set; }
        public float EffectiveZoom { get; private set; } = 1;
        /// <summary>
        /// The same value as EffectiveZoom.
        /// </summary>
        public float CurrentRelation
        {
            get { return EffectiveZoom; }
        }
        /// <summary>
        /// The image's own scale-down: stored coordinates are rendered pixels divided by it.
        /// </summary>
        public double ScaleDownFactor
        {
            // Falls back to 1 when nothing is loaded.
            get { return _ImageFromFile != null ? _ImageFromFile.ScaleDownRelation : 1; }
        }
        /// <summary>
        /// The drawn image in view coordinates.
        /// </summary>
        public Rectangle ImageRectangle { get; private set; }
        /// <summary>
        /// Width of the scaled frame before rotation, from the last Render.
        /// </summary>
        public int LastScaledWidth { get; private set; }
        public int FramesCount
        {
            // Never less than 1: a frame count of 0 or less counts as a single frame.
            get { return _ImageInfo != null && _ImageInfo.NumberOfFrames > 0 ? _ImageInfo.NumberOfFrames : 1; }
        }
        public bool HasImage
        {
            get { return _ImageFromFile != null && _ImageFromFile.IsImageLoaded(); }
        }
        public bool IsECG
        {
            get { return _ImageInfo != null && _ImageInfo.IsECG; }
        }
        public bool IsSequenceLoads { get; set; }
        public bool ShowAnnotations { get; set; }
        public DICOMOnePartAnnotations OnePartAnnotations
        {
            get { return _OnePartAnnotations; }
        }
        /// <summary>
        /// Called when a measurement finishes drawing, so the view can stop its tool.
        /// </summary>
        public Action cbStopToolAndUIOnEnd = delegate () { };
        /// <summary>
        /// The control that hosts the text box of the text tool.
        /// </summary>
        public Control UserTextHost { get; set; }
        #endregion

        /// <summary>
        /// Releases the image's memory and drops the references. The display parameters are kept
        /// here and are reset only by LoadDICOMFile.
        /// </summary>
        public void InitImage()
        {
            if (_ImageFromFile != null)
            {
                _ImageFromFile.CleanMemory();
            }
            _ImageFromFile = null;
            _ImageInfo = null;
            _CurrentFrameBitmap = null;
        }

        /// <summary>
        /// Loads the file when it is not the one shown and renders the frame into w x h. A
        /// thumbnail is rendered without annotations.
        /// </summary>
        public void LoadDICOMFile(ImageFile imgInfo, int FrameNo, int w, int h, bool Thumbnail, List<DICOMPresentationModule> dpm, ref Bitmap BitmapToDraw)
        {
            // Reloads when imgInfo differs from the stored file or nothing is loaded. Otherwise
            // only the frame, view size and thumbnail flag change, and the zoom, shift and window
            // set so far are kept.
            if (_ImageInfo != imgInfo || !HasImage)
            {
                InitImage();
                _ImageInfo = imgInfo;
                _ImageFromFile = CreateImage(imgInfo);
                try
                {
                    _ImageFromFile.LoadFile(imgInfo.FilePath, imgInfo.SOPInstanceUID, dpm);
                }
                catch (Exception)
                {
                    // A failed load is replaced by the no-image logo, in its small form for
                    // thumbnails.
                    _ImageFromFile = new LogoImage(Thumbnail ? ImageManipulatorResources.no_image_small : ImageManipulatorResources.no_image);
                }
                // A new load always starts fitted, with zoom and shift reset. The image's own
                // window is stored both as the current window and as the initial one; a LogoImage
                // reports 0 and 0.
                _CurrentDisplayParameters = new DisplayParameters();
                _CurrentDisplayParameters.FittedToScreen = true;
                double wc, ww;
                _ImageFromFile.GetWindow(out wc, out ww);
                _CurrentDisplayParameters.WindowCenter = _CurrentDisplayParameters.InitialWindowCenter = wc;
                _CurrentDisplayParameters.WindowWidth = _CurrentDisplayParameters.InitialWindowWidth = ww;
                if (!Thumbnail)
                {
                    // Annotations are loaded only for full views, never for thumbnails.
                    _Annotations.LoadAnnotations(imgInfo);
                }
            }
            // For example, FrameNo 5 on a three-frame file, or -1, selects frame 0.
            _CurrentFrame = FrameNo >= 0 && FrameNo < FramesCount ? FrameNo : 0;
            _ViewWidth = w;
            _ViewHeight = h;
            _Thumbnail = Thumbnail;
            Render(ref BitmapToDraw);
        }

        /// <summary>
        /// The first matching flag wins, in this order: PDF, video, SR, ECG, JPEG. Anything else is
        /// decoded as DCXImage with its black-and-white flag.
        /// </summary>
        private IBaseImage CreateImage(ImageFile imgInfo)
        {
            if (imgInfo.IsPDF) return new LogoImage(ImageManipulatorResources.PDFLarge);
            if (imgInfo.IsVideo) return new LogoImage(ImageManipulatorResources.VideoLogo);
            if (imgInfo.IsSR) return new LogoImage(ImageManipulatorResources.SRLogo);
            if (imgInfo.IsECG) return new LogoImage(ImageManipulatorResources.ECGLogo);
            if (imgInfo.IsJPEG) return new JPEGImage();
            DCXImage img = new DCXImage();
            img.IsBlackWhite = imgInfo.BlackAndWhite;
            return img;
        }

        /// <summary>
        /// Applies the window of CurrentDisplayParameters to the image and renders again.
        /// </summary>
        public void ApplyWindow(ref Bitmap BitmapToDraw)
        {
            if (HasImage)
            {
                // The image takes the new window first, so the annotations and the render that
                // follow use it.
                _ImageFromFile.SetWindow(_CurrentDisplayParameters.WindowCenter, _CurrentDisplayParameters.WindowWidth);
                _Annotations.UpdateManipulatorValues();
                Render(ref BitmapToDraw);
            }
        }

        /// <summary>
        /// Renders the current frame into BitmapToDraw, which is replaced when its size is not the
        /// view's.
        /// </summary>
        public void Render(ref Bitmap BitmapToDraw)
        {
            // Leaves BitmapToDraw untouched and keeps the previous geometry when the view has no
            // size.
            if (_ViewWidth <= 0 || _ViewHeight <= 0) return;
            // A bitmap of the right size is reused; otherwise the caller receives the new one
            // through ref.
            if (BitmapToDraw == null || BitmapToDraw.Width != _ViewWidth || BitmapToDraw.Height != _ViewHeight)
            {
                BitmapToDraw = new Bitmap(_ViewWidth, _ViewHeight);
            }
            using (Graphics g = Graphics.FromImage(BitmapToDraw))
            {
                // The bitmap is cleared before the frame is fetched, so with no frame the caller
                // gets plain black and the geometry from the previous render.
                g.Clear(Color.Black);
                _CurrentFrameBitmap = HasImage ? _ImageFromFile.GetFrameBitmap(_CurrentFrame) : null;
                if (_CurrentFrameBitmap == null) return;

                DisplayParameters dp = _CurrentDisplayParameters;
                int W = _CurrentFrameBitmap.Width;
                int H = _CurrentFrameBitmap.Height;
                // Only 90 and 270 swap the sides. Any other value is laid out unturned, and only
                // 180 is actually rotated below.
                bool swap = dp.Rotate == 90 || dp.Rotate == 270;
                int RW = swap ? H : W;
                int RH = swap ? W : H;
                // Example: a 512x256 frame in a 400x300 view with no rotation gives min(0.78125,
                // 1.171875) = 0.78125, so the frame is scaled to 400x200 and drawn at (0,50).
                _FitRelation = Math.Min((float)_ViewWidth / RW, (float)_ViewHeight / RH);
                // OneToOne uses scale 1 instead of the fit, and in both cases Zoom multiplies the
                // result.
                EffectiveZoom = (dp.OneToOne ? 1 : _FitRelation) * dp.Zoom;

                // sw and sh are the scaled size before turning; rw and rh are the size after
                // turning, which is what gets drawn.
                int sw = (int)Math.Round(W * EffectiveZoom);
                int sh = (int)Math.Round(H * EffectiveZoom);
                int rw = swap ? sh : sw;
                int rh = swap ? sw : sh;
                // Centres the turned image and adds the shift, using integer division.
                Point drawn = new Point((_ViewWidth - rw) / 2 + dp.ShiftX, (_ViewHeight - rh) / 2 + dp.ShiftY);
                OriginalCenterPoint = new Point(W / 2, H / 2);
                CenterPoint = new Point(sw / 2, sh / 2);
                // Example with Rotate 90: a 512x256 frame in a 400x300 view gives a fit of 300/512
                // = 0.5859375, sw=300, sh=150, rw=150, rh=300, drawn=(125,0) and
                // StartPoint=(50,75).
                StartPoint = new Point((_ViewWidth - sw) / 2 + dp.ShiftX, (_ViewHeight - sh) / 2 + dp.ShiftY);
                // Top-left of the image turned about its centre, in image pixels.
                PointF turned = swap ? new PointF(OriginalCenterPoint.X - H / 2f, OriginalCenterPoint.Y - W / 2f) : PointF.Empty;
                // In the 90-degree example, turned is (256-128, 128-256) = (128,-128), and scaled
                // that is (75,-75). RotatedStartPoint is therefore (125-75, 0+75) = (50,75), the
                // same as StartPoint.
                RotatedStartPoint = new Point(drawn.X - (int)Math.Round(turned.X * EffectiveZoom), drawn.Y - (int)Math.Round(turned.Y * EffectiveZoom));
                ImageRectangle = new Rectangle(drawn, new Size(rw, rh));
                LastScaledWidth = sw;

                // The flips and the turn act on a copy, so the image's frame bitmap, or a shared
                // logo, stays unturned.
                using (Bitmap turnedBitmap = new Bitmap(_CurrentFrameBitmap))
                {
                    // Flips first, then the clockwise turn, as MeasurementPoint maps points.
                    if (dp.FlipHorizontally && dp.FlipVertically) turnedBitmap.RotateFlip(RotateFlipType.RotateNoneFlipXY);
                    else if (dp.FlipHorizontally) turnedBitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    else if (dp.FlipVertically) turnedBitmap.RotateFlip(RotateFlipType.RotateNoneFlipY);
                    // The order of the flip and then the turn matters: doing it the other way
                    // round mirrors a turned image along the wrong axis.
                    if (dp.Rotate == 90) turnedBitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    else if (dp.Rotate == 180) turnedBitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    else if (dp.Rotate == 270) turnedBitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    // The whole turned bitmap is stretched into ImageRectangle, whose size already
                    // matches the turned sides.
                    g.DrawImage(turnedBitmap, ImageRectangle, new Rectangle(0, 0, turnedBitmap.Width, turnedBitmap.Height), GraphicsUnit.Pixel);
                }
                // The manipulator values are refreshed before the rectangles are laid out, and
                // each annotation set computes its rectangles before drawing.
                if (ShowAnnotations && _IsImageView && !_Thumbnail)
                {
                    _Annotations.UpdateManipulatorValues();
                    _Annotations.CalculateRectangles(_ImageInfo.BlackAndWhite, g, _ViewWidth, _ViewHeight);
                    _Annotations.DrawAnnotations(g);
                    _OnePartAnnotations.CalculateRectangles(_ImageInfo.BlackAndWhite, g, _ViewWidth, _ViewHeight);
                    _OnePartAnnotations.DrawAnnotations(g);
                }
            }
        }

        /// <summary>
        /// Zooms by Step percent and renders again.
        /// </summary>
        public void Zoom(int Step, ref Bitmap BitmapToDraw)
        {
            // Step is a percentage of the current zoom: at 1.0, Step 10 gives 1.1 and Step -10
            // gives 0.9.
            float newZoom = _CurrentDisplayParameters.Zoom * (100 + Step) / 100f;
            // Results outside 0.05 to 20 leave the zoom and the bitmap unchanged; Step -100 gives
            // 0 and is refused.
            if (newZoom < 0.05f || newZoom > 20) return;
            _CurrentDisplayParameters.Zoom = newZoom;
            _CurrentDisplayParameters.FittedToScreen = false;
            Render(ref BitmapToDraw);
        }

        public bool ImageNotFit()
        {
            // Compares against the last render, not the current parameters.
            return ImageRectangle.Width > _ViewWidth || ImageRectangle.Height > _ViewHeight;
        }

        /// <summary>
        /// A shift is allowed while the image still covers the centre of the view.
        /// </summary>
        public bool IsShiftAllowed(int ShiftX, int ShiftY)
        {
            // Example: with a 400x200 image rectangle, a total shift of up to 200 across and 100
            // down is allowed.
            return Math.Abs(ShiftX) <= ImageRectangle.Width / 2 && Math.Abs(ShiftY) <= ImageRectangle.Height / 2;
        }

        public void ShiftStartPoint(int DeltaX, int DeltaY)
        {
            // Render recomputes these from ShiftX and ShiftY, so the move lasts past the next
            // render only if the display parameters get the same delta.
            StartPoint = new Point(StartPoint.X + DeltaX, StartPoint.Y + DeltaY);
            RotatedStartPoint = new Point(RotatedStartPoint.X + DeltaX, RotatedStartPoint.Y + DeltaY);
            ImageRectangle = new Rectangle(ImageRectangle.X + DeltaX, ImageRectangle.Y + DeltaY, ImageRectangle.Width, ImageRectangle.Height);
        }

        public bool IsGSPSSelected()
        {
            return HasImage && _ImageFromFile.IsGSPSSelected();
        }

        public Bitmap GetCurrentFrameBitmap()
        {
            // Null before the first render and when no image is loaded.
            return _CurrentFrameBitmap;
        }

        public void SaveSnapShot(string FilePath)
        {
            Bitmap bmp = null;
            // Renders at the current view size with annotations as currently set. With no view
            // size, bmp stays null and nothing is saved.
            Render(ref bmp);
            if (bmp != null)
            {
                bmp.Save(FilePath, ImageFormat.Png);
                bmp.Dispose();
            }
        }

        public bool SetPropertyInImage(string PropertyName, string PropertyValue)
        {
            // Returns false when nothing is loaded.
            return HasImage && _ImageFromFile.SetProperty(PropertyName, PropertyValue);
        }

        /// <summary>
        /// Shows the text box of the text tool at Position with Text, or hides it.
        /// </summary>
        public void ToggleUserTextBox(Point Position, bool Hide, string Text)
        {
            if (_UserTextBox == null)
            {
                // Without a host nothing is created, and a later call tries again.
                if (UserTextHost == null) return;
                _UserTextBox = new TextBox();
                _UserTextBox.Multiline = true;
                _UserTextBox.Size = new Size(150, 40);
                _UserTextBox.Visible = false;
                UserTextHost.Controls.Add(_UserTextBox);
            }
            if (Hide)
            {
                _UserTextBox.Visible = false;
            }
            else
            {
                _UserTextBox.Location = Position;
                _UserTextBox.Text = Text;
                _UserTextBox.Visible = true;
                _UserTextBox.BringToFront();
                // Focus goes to the box so that typing starts there at once.
                _UserTextBox.Focus();
            }
        }

        /// <summary>
        /// The text typed in the text box; Position is its bottom-right corner.
        /// </summary>
        public string GetUserTextBoxValue(out Point Position)
        {
            // Before the box exists, the result is an empty string at Point.Empty.
            if (_UserTextBox == null)
            {
                Position = Point.Empty;
                return "";
            }
            // Right and Bottom are in the host's coordinates.
            Position = new Point(_UserTextBox.Right, _UserTextBox.Bottom);
            return _UserTextBox.Text;
        }

        public void ToggleUserTextAnnotationUI(Point Position, bool Hide, string Text)
        {
            ToggleUserTextBox(Position, Hide, Text);
        }
    }

    /// <summary>
    /// Stands for a file kind that the viewer has no renderer for (PDF, video, SR, ECG) and shows
    /// its logo.
    /// </summary>
    public class LogoImage : IBaseImage
    {
        /// <summary>
        /// GetFrameBitmap hands out this same bitmap for every frame.
        /// </summary>
        private Bitmap _Logo;
        private bool _Loaded = false;

        public LogoImage(Bitmap Logo)
        {
            _Logo = Logo;
        }

        /// <summary>
        /// The setters ignore the value, so the size is always the logo's.
        /// </summary>
        public int Width { get { return _Logo.Width; } set { } }
        public int Height { get { return _Logo.Height; } set { } }
        public double ScaleDownRelation { get { return 1; } }
        public bool IsLUT { get { return false; } set { } }
        public List<DICOMPresentationModule> DICOMPresentationModules { get { return null; } }

        /// <summary>
        /// The path and modules are ignored; loading only marks the image as loaded.
        /// </summary>
        public void LoadFile(string imgPath, string SOPInstanceUID, List<DICOMPresentationModule> resModule)
        {
            _Loaded = true;
        }

        public void InitImage() { _Loaded = false; }
        public bool IsImageLoaded() { return _Loaded; }
        public Bitmap GetFrameBitmap(int FrameNum, float annFontSize = 10) { return _Logo; }
        public void SetWindow(double WC, double WW, float annFontSize = 10) { }
        public void SelectLUT(int LUTIndex) { }
        public bool IsGSPSSelected() { return false; }
        public string GetGSPSFilePath() { return ""; }

        /// <summary>
        /// A window of 0 and 0, which LoadDICOMFile stores as the initial window; SetWindow ignores
        /// any change.
        /// </summary>
        public void GetWindow(out double wc, out double ww)
        {
            wc = 0;
            ww = 0;
        }

        /// <summary>
        /// Only clears the loaded flag; the logo bitmap itself is kept.
        /// </summary>
        public void CleanMemory() { _Loaded = false; }
        public bool SetProperty(string PropertyName, string PropertyValue) { return false; }
        public string GetProperty(string PropertyName) { return ""; }
        public string[] GetLUTS() { return null; }
    }
}
