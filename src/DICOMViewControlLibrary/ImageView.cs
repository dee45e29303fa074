/*
 * Renders the images and frames of one thumbnail object into the inherited picture box. It routes
 * the mouse to the ImageManipulator's current user tool (contrast, zoom, pan, scroll, cine) or,
 * when none is set, to the ToolsHandler's measurements; starting one kind clears the other.
 * Position is an image index plus a frame, reset by ShowObject and moved by ScrollImage,
 * GoToStart, GoToEnd and the cine timer, each through ShowCurrentImage, which loads annotations,
 * redraws and updates the ToolsHandler's file and frame.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DICOMCommon;
using DICOMViewerDAL;
using DICOMViewLibrary;
using DrawingToolsLibrary;

namespace DICOMViewControlLibrary
{
    /// <summary>
    /// The main image pane: shows the images and frames of one thumbnail object, runs the user
    /// tools, cine and the measurements of its ToolsHandler, and hosts a TagViewer for the shown
    /// file.
    /// </summary>
    public class ImageView : ScaledImage
    {
        private Panel pnlTags;
        private TagViewer tagViewer;
        private ContextMenuStrip cmImage;
        private ToolStripMenuItem tsShowTags;
        private ToolStrip tsTags;
        private ToolStripButton tsReviewChanges;
        private ToolStripButton tsCloseTags;
        private Timer tmrCine;

        private ToolsHandler _ToolsHandler;
        /// <summary>
        /// The images of the shown object. This list is never null, because every assignment
        /// replaces a null with an empty list.
        /// </summary>
        private List<ImageFile> _Images = new List<ImageFile>();
        /// <summary>
        /// Presentation modules passed to every LoadDICOMFile call; null when ShowObject got none.
        /// </summary>
        private List<DICOMPresentationModule> _dpm = null;
        private IThumbnail _CurrentObject = null;
        private int _CurrentImageIdx = 0;
        /// <summary>
        /// Frame within the image at _CurrentImageIdx; ScrollImage resets it to 0 whenever it moves
        /// the image index.
        /// </summary>
        private int _CurrentFrame = 0;
        /// <summary>
        /// Grid of the series layout; 1 by 1 shows a single image.
        /// </summary>
        private int _Columns = 1;
        private int _Rows = 1;
        private bool _IsActive = false;
        /// <summary>
        /// Records which measurement is running, so each Stop method stops only its own kind.
        /// </summary>
        private ImageActions _MeasurementAction = ImageActions.None;

        #region Handlers set by the container
        public AddSeriesToView AddSeriesToViewHandler { get; set; }
        public ExecuteImageAction ExecuteImageAction { get; set; }
        public OnCinePause OnCinePauseAction { get; set; }
        public OnCineStop OnCineStopAction { get; set; }
        public OnFileSentEventHandler OnFileSent { get; set; }
        public OnStartFileSentHandler OnStartFileSent { get; set; }
        public OnCloseFileSentHandler OnCloseFileSent { get; set; }
        /// <summary>
        /// Reloads the tags of the other panes; the argument is the pane to leave out.
        /// </summary>
        public Action<ImageView> RefreshTagsInImageViews { get; set; }
        public Action RefreshThumbnailsHandler { get; set; }
        public ScrollImageThumbnail ScrollImageThumbnailHandler { get; set; }
        #endregion

        public bool IsActive
        {
            get { return _IsActive; }
            set { _IsActive = value; }
        }

        public ToolsHandler ToolsHandler
        {
            get { return _ToolsHandler; }
        }

        public ImageView()
        {
            InitializeView();
            ImageManipulator.UserTextHost = pbDICOMImage;
            // The ToolsHandler draws on the same picture box and manipulator as the view, and
            // calls OnMeasurementMouseUp back so the container can refresh thumbnails.
            _ToolsHandler = new ToolsHandler(true, pbDICOMImage, ImageManipulator, OnMeasurementMouseUp);
            pbDICOMImage.MouseDown += pbDICOMImage_MouseDown;
            pbDICOMImage.MouseMove += pbDICOMImage_MouseMove;
            pbDICOMImage.MouseUp += pbDICOMImage_MouseUp;
            // A resize renders again at the new box size; RedrawImage returns while the box is
            // zero-sized.
            pbDICOMImage.Resize += (s, e) => RedrawImage();
        }

        #region Showing images
        /// <summary>
        /// Shows the images of a thumbnail object from its first image; for an image thumbnail,
        /// from the frame it stands for.
        /// </summary>
        public void ShowObject(IThumbnail obj, List<DICOMPresentationModule> dpm = null)
        {
            // Cine is paused through the container before the images are swapped out from under
            // it.
            if (ImageManipulator.CurrentUserTool is CineUserTool)
            {
                OnCinePauseAction?.Invoke(false);
            }
            _CurrentObject = obj;
            _Images = obj.GetImages() ?? new List<ImageFile>();
            _dpm = dpm;
            _CurrentImageIdx = 0;
            // An image thumbnail with FrameNumber 5 starts on frame 5. A FrameNumber of zero or
            // below, or any other object, starts on frame 0.
            _CurrentFrame = obj is ImageThumbnail && (obj as ImageThumbnail).FrameNumber > 0 ? (obj as ImageThumbnail).FrameNumber : 0;
            // Tells the manipulator the object is a sequence; RedrawImage passes this flag on to
            // the annotations.
            ImageManipulator.IsSequenceLoads = obj is Sequence;
            ShowCurrentImage();
        }

        /// <summary>
        /// Reads the images of the shown sequence again, as frames of it arrive while loading; the
        /// shown image stays the current one.
        /// </summary>
        public void ReloadSequenceImages()
        {
            if (!(_CurrentObject is Sequence)) return;
            // Keeps the position by SOP Instance UID, not by index. If the shown image moves from
            // index 3 to index 5 in the new list, index 5 is used; when it is not found, FindIndex
            // gives -1 and the view falls back to 0. The frame is left as it was.
            string sop = _Images.Count > 0 ? _Images[_CurrentImageIdx].SOPInstanceUID : null;
            _Images = _CurrentObject.GetImages() ?? new List<ImageFile>();
            _CurrentImageIdx = Math.Max(0, _Images.FindIndex(i => i.SOPInstanceUID == sop));
            // Only the annotations' file count is updated; nothing is redrawn here.
            ImageManipulator.OnePartAnnotations.SetFilesCount(_Images.Count);
        }

        public override void ClearImage()
        {
            _CurrentObject = null;
            _Images = new List<ImageFile>();
            // Measurements and tags are cleared before the base class clears the bitmap.
            _ToolsHandler.ClearAll();
            tagViewer.ClearList();
            base.ClearImage();
        }

        private void ShowCurrentImage()
        {
            // Nothing is loaded for an empty list or for a zero-sized box, such as a collapsed
            // pane.
            if (_Images.Count == 0 || pbDICOMImage.Width <= 0 || pbDICOMImage.Height <= 0) return;
            // Annotations are loaded for the new position before rendering so the redraw shows
            // them. The ToolsHandler then learns the file before the frame.
            ImageManipulator.OnePartAnnotations.LoadAnnotations(_Images.Count, _CurrentImageIdx, _CurrentFrame, _Images[_CurrentImageIdx]);
            RedrawImage();
            _ToolsHandler.SetFileInfo();
            _ToolsHandler.SetFrame(_CurrentFrame);
            // Tags are read only while their panel is open; ToggleTags loads them when the panel
            // opens.
            if (pnlTags.Visible) ReloadTags();
        }

        /// <summary>
        /// Renders the current image again into the picture box; in a series layout each cell
        /// shows the next image.
        /// </summary>
        public void RedrawImage()
        {
            if (_Images.Count == 0 || pbDICOMImage.Width <= 0 || pbDICOMImage.Height <= 0) return;
            // In the single view, the current bitmap is handed over by ref so the manipulator can
            // reuse or replace it.
            Bitmap bmp = pbDICOMImage.Image as Bitmap;
            if (_Columns == 1 && _Rows == 1)
            {
                ImageManipulator.LoadDICOMFile(_Images[_CurrentImageIdx], _CurrentFrame, pbDICOMImage.Width, pbDICOMImage.Height, false, _dpm, ref bmp);
            }
            else
            {
                bmp = new Bitmap(pbDICOMImage.Width, pbDICOMImage.Height);
                // Cells use integer division: a 1000x700 box in a 3x2 grid gets 333x350 cells and
                // a 1-pixel black strip on the right.
                int cellW = pbDICOMImage.Width / _Columns;
                int cellH = pbDICOMImage.Height / _Rows;
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.Black);
                    // Stops at the end of the list: with 10 images, index 8 and a 2x2 grid, only
                    // two cells are drawn and the rest stay black.
                    for (int i = 0; i < _Columns * _Rows && _CurrentImageIdx + i < _Images.Count; i++)
                    {
                        Bitmap cell = null;
                        // Cell 0 uses the pane's own manipulator, so its frame, window and tools
                        // apply. Later cells get fresh manipulators and show frame 0.
                        ImageManipulator cellManipulator = i == 0 ? ImageManipulator : new ImageManipulator(false);
                        cellManipulator.LoadDICOMFile(_Images[_CurrentImageIdx + i], i == 0 ? _CurrentFrame : 0, cellW, cellH, false, _dpm, ref cell);
                        // Cell i sits at column i % Columns and row i / Columns. For i = 4 in 3
                        // columns that is column 1, row 1, at (333, 350) with the cell sizes
                        // above.
                        g.DrawImage(cell, (i % _Columns) * cellW, (i / _Columns) * cellH);
                        // The width and height are reduced by one so the border stays inside the
                        // cell's own pixels.
                        g.DrawRectangle(Pens.Gray, (i % _Columns) * cellW, (i / _Columns) * cellH, cellW - 1, cellH - 1);
                    }
                }
            }
            ImageManipulator.OnePartAnnotations.SetCurrentImage(_CurrentImageIdx, _Columns * _Rows, ImageManipulator.IsSequenceLoads);
            // The bitmap already has the box's size, so no stretching is wanted.
            pbDICOMImage.SizeMode = PictureBoxSizeMode.Normal;
            pbDICOMImage.Image = bmp;
            pbDICOMImage.Invalidate();
            // The ToolsHandler's scale is reset after every redraw, to match the new rendering.
            _ToolsHandler.ResetScale();
        }

        public void SetSeriesLayout(int Columns, int Rows)
        {
            _Columns = Columns;
            _Rows = Rows;
            RedrawImage();
        }

        /// <summary>
        /// Steps one frame, then one image, forward or back; past either end the container moves to
        /// the next or previous thumbnail.
        /// </summary>
        public void ScrollImage(bool Next)
        {
            if (_Images.Count == 0) return;
            if (Next)
            {
                // The frame count comes from the manipulator, that is, from the image last loaded.
                // With 3 frames, Next from frame 1 shows frame 2; from frame 2 it moves to the
                // next image's frame 0.
                if (_CurrentFrame < ImageManipulator.FramesCount - 1) _CurrentFrame++;
                else if (_CurrentImageIdx < _Images.Count - 1) { _CurrentImageIdx++; _CurrentFrame = 0; }
                else { ScrollImageThumbnailHandler?.Invoke(true); return; }
            }
            else
            {
                // Going back past frame 0 lands on frame 0 of the previous image, not on its last
                // frame.
                if (_CurrentFrame > 0) _CurrentFrame--;
                else if (_CurrentImageIdx > 0) { _CurrentImageIdx--; _CurrentFrame = 0; }
                else { ScrollImageThumbnailHandler?.Invoke(false); return; }
            }
            ShowCurrentImage();
        }
        #endregion

        #region User tools
        private void SetUserTool(IUserToolInterface tool)
        {
            ImageManipulator.CurrentUserTool = tool;
            // Each tool supplies its own cursor as a stream; no tool, or no stream, gives the
            // default cursor.
            System.IO.MemoryStream cursor = tool != null ? tool.GetCursor() : null;
            pbDICOMImage.Cursor = cursor != null ? new Cursor(cursor) : Cursors.Default;
        }

        /// <summary>
        /// Every user-tool start first ends any running measurement, because mouse input goes to
        /// the user tool while one is set.
        /// </summary>
        public void StartContrast() { StopMeasurement(); SetUserTool(new ContrastUserTool(ImageManipulator)); }
        public void StartZoom() { StopMeasurement(); SetUserTool(new ZoomUserTool(ImageManipulator)); }
        public void StartPan() { StopMeasurement(); SetUserTool(new PanUserTool(ImageManipulator)); }

        public void StartScroll()
        {
            StopMeasurement();
            ScrollUserTool tool = new ScrollUserTool(ImageManipulator);
            // The scroll tool steps through images by calling back this view's ScrollImage.
            tool.ScrollImage = ScrollImage;
            SetUserTool(tool);
        }

        /// <summary>
        /// Stops the given user tool when it is the current one; cine also stops playing and, with
        /// ResetFrame, goes back to the first frame.
        /// </summary>
        public void ResetCurrentUserTool(UserTools tool, bool ResetFrame)
        {
            if (ImageManipulator.CurrentUserTool != null && ImageManipulator.CurrentUserTool.GetMyType() == tool)
            {
                if (tool == UserTools.Cine)
                {
                    // The timer is stopped before the tool is cleared. With ResetFrame, the view
                    // also returns to image 0, frame 0.
                    tmrCine.Stop();
                    if (ResetFrame) GoToStart();
                }
                SetUserTool(null);
            }
        }

        public void StopCurrentTool(bool KeepUI)
        {
            StopMeasurement();
            if (ImageManipulator.CurrentUserTool != null)
            {
                // Passes the current tool's own type, so whatever tool is set gets stopped, with
                // the frame kept.
                ResetCurrentUserTool(ImageManipulator.CurrentUserTool.GetMyType(), false);
            }
        }

        private void pbDICOMImage_MouseDown(object sender, MouseEventArgs e)
        {
            // The pane is made current before the press reaches any tool.
            SelectMe();
            if (ImageManipulator.CurrentUserTool != null)
                ImageManipulator.CurrentUserTool.MouseDown(e.X, e.Y);
            else if (_ToolsHandler.ToolStarted && !FinishSplineOnDoubleClick(e))
                _ToolsHandler.MouseDown(e.Button == MouseButtons.Right, e.Location);
        }

        private DateTime _lastToolPress = DateTime.MinValue;

        /// <summary>
        /// A double click ends the polyline or curve being drawn, whose tools end only by Finish.
        /// Its second press lands on the cross the first click placed, so no DoubleClick event
        /// comes to the image: the time between the presses is compared instead.
        /// </summary>
        private bool FinishSplineOnDoubleClick(MouseEventArgs e)
        {
            // With a double-click time of 500 ms, left presses 300 ms apart count as a second
            // press.
            bool second = e.Button == MouseButtons.Left && (DateTime.Now - _lastToolPress).TotalMilliseconds < SystemInformation.DoubleClickTime;
            // After a second press the stamp is cleared, so a third quick press starts a new pair;
            // a right press clears it too.
            _lastToolPress = e.Button == MouseButtons.Left && !second ? DateTime.Now : DateTime.MinValue;
            if (!second || !(_ToolsHandler.CurrentMesTool is UIToolBase tool) || !tool.IsDrawing) return false;
            (tool as LinearSplineTool)?.Finish();
            (tool as CubicSplineTool)?.Finish();
            // True only when a spline was finished, so that press is not also passed to the
            // ToolsHandler. Other drawing tools still receive it.
            return tool is LinearSplineTool || tool is CubicSplineTool;
        }

        private void pbDICOMImage_MouseMove(object sender, MouseEventArgs e)
        {
            if (ImageManipulator.CurrentUserTool != null)
            {
                Bitmap bmp = pbDICOMImage.Image as Bitmap;
                // MouseMove reports whether the bitmap changed. Contrast then needs the window
                // applied and pan needs a fresh render; other tools leave the bitmap as drawn.
                if (ImageManipulator.CurrentUserTool.MouseMove(e.X, e.Y, ref bmp))
                {
                    if (ImageManipulator.CurrentUserTool is ContrastUserTool)
                        ImageManipulator.ApplyWindow(ref bmp);
                    else if (ImageManipulator.CurrentUserTool is PanUserTool)
                        ImageManipulator.Render(ref bmp);
                    pbDICOMImage.Image = bmp;
                    pbDICOMImage.Invalidate();
                    // The ToolsHandler's scale is reset after the image changes, as in
                    // RedrawImage.
                    _ToolsHandler.ResetScale();
                }
            }
            else if (_ToolsHandler.ToolStarted)
                _ToolsHandler.MouseMove(e.Button == MouseButtons.Right, e.Location);
        }

        private void pbDICOMImage_MouseUp(object sender, MouseEventArgs e)
        {
            if (ImageManipulator.CurrentUserTool != null)
                ImageManipulator.CurrentUserTool.MouseUp(e.X, e.Y);
            else if (_ToolsHandler.ToolStarted)
                _ToolsHandler.MouseUp(e.Button == MouseButtons.Right, e.Location);
        }

        private void OnMeasurementMouseUp()
        {
            RefreshThumbnailsHandler?.Invoke();
        }
        #endregion

        #region Measurements
        private void StartMeasurement(ImageActions act, int afId)
        {
            // Clearing the user tool sends mouse input to the ToolsHandler, which starts with the
            // given afId.
            SetUserTool(null);
            _MeasurementAction = act;
            _ToolsHandler.StartTool(afId);
        }

        private void StopMeasurement()
        {
            // Does nothing when no measurement was started through StartMeasurement.
            if (_MeasurementAction != ImageActions.None)
            {
                _ToolsHandler.StopTool();
                _MeasurementAction = ImageActions.None;
            }
        }

        private void StopMeasurement(ImageActions act)
        {
            // Stopping another kind does nothing: StopAngle while a distance is running leaves the
            // distance running.
            if (_MeasurementAction == act) StopMeasurement();
        }

        public void StartDistance(int afId) { StartMeasurement(ImageActions.StartDistance, afId); }
        public void StartAngle(int afId) { StartMeasurement(ImageActions.StartAngle, afId); }
        public void StartOpticalDensity(int afId) { StartMeasurement(ImageActions.StartOpticalDensity, afId); }
        public void StartText(int afId) { StartMeasurement(ImageActions.StartText, afId); }
        public void StartEllipse(int afId) { StartMeasurement(ImageActions.StartEllipse, afId); }
        public void StartCircle(int afId) { StartMeasurement(ImageActions.StartCircle, afId); }
        public void StartLinear(int afId) { StartMeasurement(ImageActions.StartLinear, afId); }
        public void StartCurve(int afId) { StartMeasurement(ImageActions.StartCurve, afId); }

        public void StopDistance(bool KeepUI) { StopMeasurement(ImageActions.StartDistance); }
        public void StopAngle(bool KeepUI) { StopMeasurement(ImageActions.StartAngle); }
        public void StopOpticalDensity(bool KeepUI) { StopMeasurement(ImageActions.StartOpticalDensity); }
        public void StopText(bool KeepUI) { StopMeasurement(ImageActions.StartText); }
        public void StopEllipse(bool KeepUI) { StopMeasurement(ImageActions.StartEllipse); }
        public void StopCircle(bool KeepUI) { StopMeasurement(ImageActions.StartCircle); }
        public void StopLinear(bool KeepUI) { StopMeasurement(ImageActions.StartLinear); }
        public void StopCurve(bool KeepUI) { StopMeasurement(ImageActions.StartCurve); }
        #endregion

        #region Cine
        private CineParameters CurrentCineParameters
        {
            // Null unless the current user tool is cine, so playing, pausing the flag, rate and
            // loop settings do nothing before StartCine.
            get { return (ImageManipulator.CurrentUserTool as CineUserTool)?.CurrentCineParameters; }
        }

        public void StartCine(int FrameRate)
        {
            StopMeasurement();
            SetUserTool(new CineUserTool(ImageManipulator));
            // StartCine only sets the tool and the timer period; PlayCine starts the timer.
            SetCineTimerPeriod(FrameRate);
        }

        public void PlayCine()
        {
            if (CurrentCineParameters == null) return;
            CurrentCineParameters.Playing = true;
            tmrCine.Start();
        }

        public void PauseCine()
        {
            tmrCine.Stop();
            if (CurrentCineParameters != null) CurrentCineParameters.Playing = false;
        }

        public void SetCineTimerPeriod(int FrameRate)
        {
            if (CurrentCineParameters == null) return;
            CurrentCineParameters.CurrentFrameRate = FrameRate;
            // The interval is read from CineParameters after the rate is set. Until then, the
            // Windows Forms timer keeps its default of 100 ms.
            tmrCine.Interval = CurrentCineParameters.CurrentFrameInterval;
        }

        public void SetCineLoopMode(LoopMode mode)
        {
            if (CurrentCineParameters != null) CurrentCineParameters.CurrentLoopMode = mode;
        }

        public void GoToStart()
        {
            if (_Images.Count == 0) return;
            _CurrentImageIdx = 0;
            _CurrentFrame = 0;
            ShowCurrentImage();
        }

        public void GoToEnd()
        {
            if (_Images.Count == 0) return;
            _CurrentImageIdx = _Images.Count - 1;
            // Last frame of the last image: 5 frames give frame 4, and a single-frame image gives
            // 0.
            _CurrentFrame = Math.Max(0, _Images[_CurrentImageIdx].NumberOfFrames - 1);
            ShowCurrentImage();
        }

        /// <summary>
        /// One cine step: forward or back by the cine action. At an end, StartOver begins again and
        /// ReverseOrder turns back; with a single frame the play stops.
        /// </summary>
        private void tmrCine_Tick(object sender, EventArgs e)
        {
            CineParameters cp = CurrentCineParameters;
            if (cp == null || _Images.Count == 0)
            {
                tmrCine.Stop();
                return;
            }
            // Both ends use the frame count of the loaded image. A single image with one frame is
            // at both ends at once, and play stops.
            bool atEnd = _CurrentImageIdx == _Images.Count - 1 && _CurrentFrame >= ImageManipulator.FramesCount - 1;
            bool atStart = _CurrentImageIdx == 0 && _CurrentFrame == 0;
            if (atEnd && atStart)
            {
                PauseCine();
                OnCineStopAction?.Invoke();
                return;
            }
            if (cp.CurrentCineAction == CineAction.Next)
            {
                // Forward at the end, StartOver jumps to image 0, frame 0; any other loop mode
                // flips the direction and steps back one. With 3 one-frame images, that gives 0,
                // 1, 2, 1, 0, 1.
                if (!atEnd) ScrollImage(true);
                else if (cp.CurrentLoopMode == LoopMode.StartOver) GoToStart();
                else { cp.CurrentCineAction = CineAction.Previous; ScrollImage(false); }
            }
            else
            {
                // Going back, reaching the start always turns play forward again, whatever the
                // loop mode.
                if (!atStart) ScrollImage(false);
                else { cp.CurrentCineAction = CineAction.Next; ScrollImage(true); }
            }
        }
        #endregion

        #region Display parameters
        public void ResetImageSize()
        {
            // Sets zoom 1, no shift and fit-to-screen; the window, flips and rotation are kept.
            DisplayParameters dp = ImageManipulator.CurrentDisplayParameters;
            dp.Zoom = 1;
            dp.ShiftX = 0;
            dp.ShiftY = 0;
            dp.OneToOne = false;
            dp.FittedToScreen = true;
            RedrawImage();
        }

        public void ZoomIn()
        {
            Bitmap bmp = pbDICOMImage.Image as Bitmap;
            // Passes a zoom step of +10 (ZoomOut passes -10) and then renders again.
            ImageManipulator.Zoom(10, ref bmp);
            RedrawImage();
        }

        public void ZoomOut()
        {
            Bitmap bmp = pbDICOMImage.Image as Bitmap;
            ImageManipulator.Zoom(-10, ref bmp);
            RedrawImage();
        }

        public void OneToOne()
        {
            // The size is reset first so zoom and shift are cleared before one-to-one is set; then
            // the image is drawn again.
            ResetImageSize();
            ImageManipulator.CurrentDisplayParameters.OneToOne = true;
            ImageManipulator.CurrentDisplayParameters.FittedToScreen = false;
            RedrawImage();
        }

        public void FitToScreen()
        {
            ResetImageSize();
        }

        public void FlipHorizontally()
        {
            ImageManipulator.CurrentDisplayParameters.FlipHorizontally = !ImageManipulator.CurrentDisplayParameters.FlipHorizontally;
            RedrawImage();
        }

        public void FlipVertically()
        {
            ImageManipulator.CurrentDisplayParameters.FlipVertically = !ImageManipulator.CurrentDisplayParameters.FlipVertically;
            RedrawImage();
        }

        public void Rotate90()
        {
            ImageManipulator.CurrentDisplayParameters.Rotate = (ImageManipulator.CurrentDisplayParameters.Rotate + 90) % 360;
            RedrawImage();
        }

        public void RotateMinus90()
        {
            // Adding 270 turns back 90 while staying within 0..359: 0 becomes 270, and 90 becomes
            // 0.
            ImageManipulator.CurrentDisplayParameters.Rotate = (ImageManipulator.CurrentDisplayParameters.Rotate + 270) % 360;
            RedrawImage();
        }

        public void ToggleAnnotations()
        {
            ImageManipulator.ShowAnnotations = !ImageManipulator.ShowAnnotations;
            RedrawImage();
        }

        public void ResetDisplayParams()
        {
            DisplayParameters dp = ImageManipulator.CurrentDisplayParameters;
            // The window goes back to its initial values and flips and rotation are cleared.
            // ResetImageSize then redraws.
            dp.WindowCenter = dp.InitialWindowCenter;
            dp.WindowWidth = dp.InitialWindowWidth;
            dp.FlipHorizontally = false;
            dp.FlipVertically = false;
            dp.Rotate = 0;
            ApplyWindow();
            ResetImageSize();
        }

        /// <summary>
        /// Sets the window to the preset; width before centre, as the preset list gives them.
        /// </summary>
        public void SelectPreset(int WW, int WC)
        {
            // The preset's whole-number values replace the current window, which ApplyWindow then
            // draws.
            ImageManipulator.CurrentDisplayParameters.WindowWidth = WW;
            ImageManipulator.CurrentDisplayParameters.WindowCenter = WC;
            ApplyWindow();
        }

        public void SelectLUT(int LUTIndex)
        {
            if (!ImageManipulator.HasImage) return;
            ImageManipulator.ImageFromFile.SelectLUT(LUTIndex);
            // Drawn again without ApplyWindow: setting the window would leave the LUT.
            RedrawImage();
        }

        private void ApplyWindow()
        {
            // The window is applied to the shown bitmap, and then the image is rendered again with
            // it.
            Bitmap bmp = pbDICOMImage.Image as Bitmap;
            ImageManipulator.ApplyWindow(ref bmp);
            RedrawImage();
        }

        public void SetECGAnnotationsColor(string Colors)
        {
        }
        #endregion

        #region Selection and tags
        public void SetTipText(bool Split)
        {
            // In a split view the tip tells the user that a click selects the part; a single view
            // gets no tip.
            SetToolTipToControls(Split ? "Click to select this part of the view" : "");
        }

        public void SetFocusOnMe()
        {
            pbDICOMImage.Focus();
        }

        /// <summary>
        /// Makes this pane the container's current one.
        /// </summary>
        public void SelectMe()
        {
            // Walks up the parents to the enclosing ViewContainer; an already active pane is not
            // selected again.
            Control c = Parent;
            while (c != null && !(c is ViewContainer)) c = c.Parent;
            if (c != null && !_IsActive) (c as ViewContainer).SelectSplitPart(this);
        }

        private void ToggleTags()
        {
            pnlTags.Visible = !pnlTags.Visible;
            // The menu check mark mirrors the panel's visibility.
            tsShowTags.Checked = pnlTags.Visible;
            if (pnlTags.Visible) ReloadTags();
        }

        public void ReloadTags()
        {
            if (ImageManipulator.ImageInfo != null)
            {
                // Loads the tags of the file the manipulator has open; with no image, nothing
                // happens.
                tagViewer.LoadTemplate(ImageManipulator.ImageInfo.FilePath, true, "", "", "", "", true);
            }
        }

        public void ReloadTagsInOtherViews()
        {
            RefreshTagsInImageViews?.Invoke(this);
        }
        #endregion

        private void InitializeView()
        {
            this.pnlTags = new System.Windows.Forms.Panel();
            this.tagViewer = new DICOMViewControlLibrary.TagViewer();
            this.cmImage = new System.Windows.Forms.ContextMenuStrip();
            this.tsShowTags = new System.Windows.Forms.ToolStripMenuItem();
            this.tmrCine = new System.Windows.Forms.Timer();
            this.tsTags = new System.Windows.Forms.ToolStrip();
            this.tsReviewChanges = new System.Windows.Forms.ToolStripButton();
            this.tsCloseTags = new System.Windows.Forms.ToolStripButton();
            this.pnlTags.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTags
            // 
            this.pnlTags.Controls.Add(this.tagViewer);
            // The tag viewer is added before the top tool strip, so the strip is docked first and
            // the viewer fills the space left over.
            this.pnlTags.Controls.Add(this.tsTags);
            this.pnlTags.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTags.Name = "pnlTags";
            this.pnlTags.Size = new System.Drawing.Size(500, 150);
            this.pnlTags.Visible = false;
            // 
            // tagViewer
            // 
            this.tagViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tagViewer.Name = "tagViewer";
            this.tagViewer.ReadOnly = false;
            this.tagViewer.TagEditTable = TagEditRecordCollection.TagEditTable;
            this.tagViewer.ToggleTagsHandler = new ToggleTags(this.ToggleTags);
            // Scrolling from the tag viewer steps images in this pane, and ShowCurrentImage
            // reloads the open tags for the new image.
            this.tagViewer.ScrollImageThumbnailHandler = (next) => this.ScrollImage(next);
            this.tagViewer.RefreshThumbnailsHandler = () => this.RefreshThumbnailsHandler?.Invoke();
            this.tagViewer.CloseReviewHandler = () => this.tagViewer.ToggleReviewForm(true);
            // 
            // tsTags
            // 
            this.tsTags.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsTags.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsReviewChanges, this.tsCloseTags });
            this.tsTags.Name = "tsTags";
            // 
            // tsReviewChanges
            // 
            this.tsReviewChanges.Name = "tsReviewChanges";
            this.tsReviewChanges.Text = "Review changes";
            this.tsReviewChanges.Click += (s, e) => this.tagViewer.ToggleReviewForm();
            // 
            // tsCloseTags
            // 
            this.tsCloseTags.Name = "tsCloseTags";
            this.tsCloseTags.Text = "Close";
            this.tsCloseTags.Click += (s, e) => this.ToggleTags();
            // 
            // cmImage
            // 
            this.cmImage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsShowTags });
            this.cmImage.Name = "cmImage";
            // 
            // tsShowTags
            // 
            this.tsShowTags.Name = "tsShowTags";
            this.tsShowTags.Text = "Show tags";
            this.tsShowTags.Click += (s, e) => this.ToggleTags();
            // 
            // tmrCine
            // 
            this.tmrCine.Tick += new System.EventHandler(this.tmrCine_Tick);
            // 
            // ImageView
            // 
            this.pbDICOMImage.ContextMenuStrip = this.cmImage;
            this.Controls.Add(this.pnlTags);
            this.Name = "ImageView";
            this.pnlTags.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
