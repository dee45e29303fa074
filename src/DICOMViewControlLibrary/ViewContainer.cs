using System;
using System.Drawing;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DICOMCommon;
using DICOMViewLibrary;

namespace DICOMViewControlLibrary
{
    /// <summary>
    /// User control, which contains DICOM view
    /// </summary>
    public partial class ViewContainer : UserControl
    {
        /// <summary>
        /// Executes the image action UI level
        /// </summary>
        /// <param name="act">The act.</param>
        private void ExecuteImgAction(ImageActions act)
        {
            // A second Cine click while cine is already the current tool does nothing, so cine is
            // never toggled off here. Only Stop does that. Any action whose enum name contains
            // "Start" goes through the reset block below, so renaming an enum member changes how
            // it behaves.
            if ((_CurrentImageView.ImageManipulator.CurrentUserTool is CineUserTool) && (act == ImageActions.StartCine))
            {
            }
            else
            {
                //on start action - reset everything
                if (act.ToString().Contains("Start"))
                {
                    //reset all buttons
                    tsZoom.BackColor = Color.Transparent;
                    tsPan.BackColor = Color.Transparent;
                    tsScroll.BackColor = Color.Transparent;
                    tsCine.BackColor = Color.Transparent;
                    tsContrast.BackColor = Color.Transparent;
                    //measurements
                    tsMeasurements.BackColor = Color.Transparent;
                    tsDistance.BackColor = Color.Transparent;
                    tsAngle.BackColor = Color.Transparent;
                    tsText.BackColor = Color.Transparent;
                    tsDensity.BackColor = Color.Transparent;
                    tsCircle.BackColor = Color.Transparent;
                    tsEllipse.BackColor = Color.Transparent;
                    tsPolyline.BackColor = Color.Transparent;
                    tsInterpolated.BackColor = Color.Transparent;
                    //measurementment tool
                    tsDistanceTool.BackColor = Color.Transparent;
                    tsAngleTool.BackColor = Color.Transparent;
                    tsOpticalDensityTool.BackColor = Color.Transparent;
                    tsComment.BackColor = Color.Transparent;
                    tsOval.BackColor = Color.Transparent;
                    tsSplines.BackColor = Color.Transparent;

                    //if the selected button is the same as this one - reset everything
                    if (_SelectedImageAction == act)
                    {
                        // Clicking the active button again stops its tool with every button
                        // already cleared above. The early return skips the switch, so the tool is
                        // not restarted.
                        _CurrentImageView.StopCurrentTool(false);
                        _SelectedImageAction = ImageActions.None;
                        return;
                    }
                    // Both handlers are detached on every Start action and reattached only by
                    // StartCine. The frame-rate and loop-mode controls therefore reach the view
                    // only while cine is set up, and no handler is subscribed twice.
                    tbFrameRate.ValueChanged -= tbFrameRate_ValueChanged;
                    cbLoopMode.SelectedIndexChanged -= cbLoopMode_SelectedIndexChanged;
                    // Any other Start action ends cine and hides the cine toolbar.
                    if (_CurrentImageView.ImageManipulator.CurrentUserTool is CineUserTool)
                    {
                        tsCineTools.Visible = false;
                        StopCINE();
                    }

                    // Each measurement is stopped unless it is the one being started. The one
                    // being started is not stopped here, because a repeat click already returned
                    // above.
                    if (!(act == ImageActions.StartDistance))
                    {
                        _CurrentImageView.StopDistance(false);
                    }
                    if (!(act == ImageActions.StartAngle))
                    {
                        _CurrentImageView.StopAngle(false);
                    }
                    if (!(act == ImageActions.StartOpticalDensity))
                    {
                        _CurrentImageView.StopOpticalDensity(false);
                    }
                    if (!(act == ImageActions.StartText))
                    {
                        _CurrentImageView.StopText(false);
                    }
                    if (!(act == ImageActions.StartEllipse))
                    {
                        _CurrentImageView.StopEllipse(false);
                    }
                    if (!(act == ImageActions.StartCircle))
                    {
                        _CurrentImageView.StopCircle(false);
                    }
                    if (!(act == ImageActions.StartLinear))
                    {
                        _CurrentImageView.StopLinear(false);
                    }
                    if (!(act == ImageActions.StartCurve))
                    {
                        _CurrentImageView.StopCurve(false);
                    }

                    // The action is recorded before the switch so the next click on the same
                    // button toggles it off. This happens even when the tool below is not started
                    // because its Tag is null or -1.
                    _SelectedImageAction = act;
                }

                switch (act)
                {
                    case ImageActions.ToggleAnnotations:
                        _CurrentImageView.ToggleAnnotations();
                        break;
                    case ImageActions.ResetDisplayParams:
                        _CurrentImageView.ResetDisplayParams();
                        break;
                    case ImageActions.StartDistance:
                        // Tag holds the tool id passed to the view. A null or -1 Tag leaves the
                        // tool unstarted and all buttons cleared. Any Tag that is not a boxed int
                        // makes the cast throw InvalidCastException.
                        if (tsDistance.Tag != null && (int)tsDistance.Tag != -1)
                        {
                            // A measurement runs with no user tool, so the zoom, pan, scroll or
                            // contrast tool that was active is dropped.
                            _CurrentImageView.ImageManipulator.CurrentUserTool = null;
                            tsDistanceTool.BackColor = _SelectedToolButtonBackColor;
                            tsMeasurements.BackColor = _SelectedToolButtonBackColor;
                            tsDistance.BackColor = _SelectedToolButtonBackColor;
                            _CurrentImageView.StartDistance((int)tsDistance.Tag);
                        }
                        break;
                    case ImageActions.StartAngle:
                        if (tsAngle.Tag != null && (int)tsAngle.Tag != -1)
                        {
                            _CurrentImageView.ImageManipulator.CurrentUserTool = null;
                            tsAngleTool.BackColor = _SelectedToolButtonBackColor;
                            tsMeasurements.BackColor = _SelectedToolButtonBackColor;
                            tsAngle.BackColor = _SelectedToolButtonBackColor;
                            _CurrentImageView.StartAngle((int)tsAngle.Tag);
                        }
                        break;
                    case ImageActions.StartOpticalDensity:
                        if (tsDensity.Tag != null && (int)tsDensity.Tag != -1)
                        {
                            _CurrentImageView.ImageManipulator.CurrentUserTool = null;
                            tsOpticalDensityTool.BackColor = _SelectedToolButtonBackColor;
                            tsMeasurements.BackColor = _SelectedToolButtonBackColor;
                            tsDensity.BackColor = _SelectedToolButtonBackColor;
                            _CurrentImageView.StartOpticalDensity((int)tsDensity.Tag);
                        }
                        break;
                    case ImageActions.StartText:
                        if (tsText.Tag != null && (int)tsText.Tag != -1)
                        {
                            _CurrentImageView.ImageManipulator.CurrentUserTool = null;
                            tsComment.BackColor = _SelectedToolButtonBackColor;
                            tsMeasurements.BackColor = _SelectedToolButtonBackColor;
                            tsText.BackColor = _SelectedToolButtonBackColor;
                            _CurrentImageView.StartText((int)tsText.Tag);
                        }
                        break;
                    case ImageActions.StartEllipse:
                        if (tsEllipse.Tag != null && (int)tsEllipse.Tag != -1)
                        {
                            _CurrentImageView.ImageManipulator.CurrentUserTool = null;
                            // Ellipse and circle share the tsOval group button.
                            tsOval.BackColor = _SelectedToolButtonBackColor;
                            tsMeasurements.BackColor = _SelectedToolButtonBackColor;
                            tsEllipse.BackColor = _SelectedToolButtonBackColor;
                            _CurrentImageView.StartEllipse((int)tsEllipse.Tag);
                        }
                        break;
                    case ImageActions.StartCircle:
                        if (tsCircle.Tag != null && (int)tsCircle.Tag != -1)
                        {
                            _CurrentImageView.ImageManipulator.CurrentUserTool = null;
                            tsOval.BackColor = _SelectedToolButtonBackColor;
                            tsMeasurements.BackColor = _SelectedToolButtonBackColor;
                            tsCircle.BackColor = _SelectedToolButtonBackColor;
                            _CurrentImageView.StartCircle((int)tsCircle.Tag);
                        }
                        break;
                    case ImageActions.StartLinear:
                        if (tsPolyline.Tag != null && (int)tsPolyline.Tag != -1)
                        {
                            _CurrentImageView.ImageManipulator.CurrentUserTool = null;
                            // Polyline and interpolated curves share the tsSplines group button.
                            tsSplines.BackColor = _SelectedToolButtonBackColor;
                            tsMeasurements.BackColor = _SelectedToolButtonBackColor;
                            tsPolyline.BackColor = _SelectedToolButtonBackColor;
                            _CurrentImageView.StartLinear((int)tsPolyline.Tag);
                        }
                        break;
                    case ImageActions.StartCurve:
                        if (tsInterpolated.Tag != null && (int)tsInterpolated.Tag != -1)
                        {
                            _CurrentImageView.ImageManipulator.CurrentUserTool = null;
                            tsSplines.BackColor = _SelectedToolButtonBackColor;
                            tsMeasurements.BackColor = _SelectedToolButtonBackColor;
                            tsInterpolated.BackColor = _SelectedToolButtonBackColor;
                            _CurrentImageView.StartCurve((int)tsInterpolated.Tag);
                        }
                        break;
                    case ImageActions.StartContrast:
                        tsContrast.BackColor = _SelectedToolButtonBackColor;
                        _CurrentImageView.StartContrast();
                        break;
                    case ImageActions.StartZoom:
                        tsZoom.BackColor = _SelectedToolButtonBackColor;
                        _CurrentImageView.StartZoom();
                        break;
                    case ImageActions.StartPan:
                        tsPan.BackColor = _SelectedToolButtonBackColor;
                        _CurrentImageView.StartPan();
                        break;
                    case ImageActions.StartScroll:
                        tsScroll.BackColor = _SelectedToolButtonBackColor;
                        _CurrentImageView.StartScroll();
                        break;
                    case ImageActions.StartCine:
                        tsCine.BackColor = _SelectedToolButtonBackColor;
                        ResetCineToolBars();
                        tsCineTools.Visible = true;
                        // Snapshot stays disabled while cine runs. StopCINE enables it again.
                        tsSnapShot.Enabled = false;
                        //in case that we are zoomed, return the original size
                        _CurrentImageView.ResetImageSize();
                        // Cine starts at the image's own frame rate.
                        tbFrameRate.Value = Math.Min(tbFrameRate.Maximum, Math.Max(1, _CurrentImageView.ImageManipulator.ImageInfo?.FrameRate ?? 1));
                        lblCurrentFrameRate.Text = tbFrameRate.Value.ToString();
                        // Loop mode is applied after cine starts and before the handlers are
                        // reattached. Setting it therefore does not fire
                        // cbLoopMode_SelectedIndexChanged a second time.
                        _CurrentImageView.StartCine(tbFrameRate.Value);
                        SetLoopMode();
                        tbFrameRate.ValueChanged += tbFrameRate_ValueChanged;
                        cbLoopMode.SelectedIndexChanged += cbLoopMode_SelectedIndexChanged;
                        // Playback always begins from the first frame.
                        _CurrentImageView.GoToStart();
                        StartPlaying();
                        break;
                    case ImageActions.ZoomIn2:
                        _CurrentImageView.ZoomIn();
                        break;
                    case ImageActions.ZoomOut2:
                        _CurrentImageView.ZoomOut();
                        break;
                    case ImageActions.FlipHorizontally:
                        _CurrentImageView.FlipHorizontally();
                        break;
                    case ImageActions.FlipVertically:
                        _CurrentImageView.FlipVertically();
                        break;
                    case ImageActions.Rotate90:
                        _CurrentImageView.Rotate90();
                        break;
                    case ImageActions.RotateMinus90:
                        _CurrentImageView.RotateMinus90();
                        break;
                    case ImageActions.OneToOne:
                        _CurrentImageView.OneToOne();
                        break;
                    case ImageActions.FitToScreen:
                        _CurrentImageView.FitToScreen();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Checks the state of the next button
        /// </summary>
        private void CheckNextButton()
        {
            // Next is enabled only when the study has child objects and measurements.
            if (patView.HasChildren && patView.HasMeasurements)
                setParFormNextButton(true, false, false, true);
            else
                setParFormNextButton(false, false, false, true);
        }
        /// <summary>
        /// Scrolls the image.
        /// </summary>
        /// <param name="Next">if set to <c>true</c> - scrolls to the next image, else scrolls to the previous image.</param>
        private void ScrollImage(bool Next)
        {
            // Frame scrolling is blocked while a GSPS object is selected, and the cine button
            // checks the same condition.
            if (!serView.IsGSPSSelected())
            {
                _CurrentImageView.ScrollImage(Next);
            }
        }

        /// <summary>
        /// Drags the drop.
        /// </summary>
        /// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>
        private void ViewContainer_DragDrop(object sender, DragEventArgs e)
        {
            // Drops are ignored while tsOpenHistory is disabled, so its enabled state also gates
            // drag-and-drop loading.
            if (!tsOpenHistory.Enabled) return;
            Array fileNameArray = (Array)e.Data.GetData(DataFormats.FileDrop);
            if (fileNameArray != null)
            {
                SetActivePartFromDragDrop(e);
                // Each dropped item is cast to string, so a non-string element throws.
                string[] Paths = new string[fileNameArray.Length];
                int ind = 0;
                foreach (string fileName in fileNameArray)
                {
                    Paths[ind] = fileName;
                    ind++;
                }
                _FromLocalArchive = false;
                _FromQR = false;
                _servInfo = null;
                SetOpenButtonsEnabledStatus(false);
                // Loading runs off the UI thread. The thread is marked background so it does not
                // keep the process alive on exit. Open buttons are disabled first so no second
                // load starts meanwhile.
                Thread th = new Thread(LoadFilesToView);
                th.IsBackground = true;
                th.Start(Paths);
            }
        }

        /// <summary>
        /// Maps a drop point to one of the split views. spFirstLevel splits top from bottom,
        /// spSecondLevel1 splits the top row and spSecondLevel2 the bottom row. For example, a drop
        /// at client point (500, 400) with spFirstLevel at (0, 30) and splitter distance 300 gives
        /// vert = 370, which is the bottom row. If spSecondLevel2 splits at 400, horiz = 500
        /// selects imgViewAdd3.
        /// </summary>
        private void SetActivePartFromDragDrop(DragEventArgs e)
        {
            // With a single view nothing is retargeted and the current view receives the files.
            if (!spSecondLevel1.Panel2Collapsed || !spFirstLevel.Panel2Collapsed)
            {
                ImageView target = imgView;
                // DragEventArgs gives screen coordinates, so they are converted before being
                // compared with the splitter distances.
                Point clientpoint = PointToClient(new Point(e.X, e.Y));
                int horiz = clientpoint.X - spFirstLevel.Left;
                int vert = clientpoint.Y - spFirstLevel.Top;
                if (!spFirstLevel.Panel2Collapsed)
                {
                    if (vert < spFirstLevel.SplitterDistance)
                    {
                        if (!spSecondLevel1.Panel2Collapsed)
                        {
                            if (horiz >= spSecondLevel1.SplitterDistance)
                                target = imgViewAdd1;
                        }
                    }
                    else
                    {
                        if (horiz < spSecondLevel2.SplitterDistance)
                            target = imgViewAdd2;
                        else
                            target = imgViewAdd3;
                    }
                }
                else
                {
                    if (horiz >= spSecondLevel1.SplitterDistance)
                        target = imgViewAdd1;
                }

                // SelectSplitPart is called only when the target is not already active.
                if (!target.IsActive)
                    SelectSplitPart(target, false);
            }

        }


        /// <summary>
        /// Drags the enter.
        /// </summary>
        /// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>
        private void ViewContainer_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops show the copy cursor, and everything else is refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }
        /// <summary>
        /// Sets the size of the thumbnail panes.
        /// </summary>
        private void SetThumbnailPanesLayout()
        {
            // Layout is suspended so the size changes below cause one layout pass.
            pnlSequences.SuspendLayout();
            int SizeForOneRow = serView.GetThumbnailsTotalSize();
            // When the thumbnails need more height than the panel offers, a vertical scroll bar
            // appears and the panel keeps the full ScrolledWidth. Without the bar the panel
            // shrinks by the bar width. For example, ScrolledWidth 200 with a 17-pixel bar gives
            // 183. The 3 pixels are a margin below the label.
            if (SizeForOneRow > pnlSeries.Height - lblSeries.Height - 3)
            {
                // scroll bar is on
                CurrentSerWidth = ScrolledWidth;
            }
            else
            {
                CurrentSerWidth = ScrolledWidth - SystemInformation.VerticalScrollBarWidth;
            }
            // A collapsed series panel keeps its width, and only CurrentSerWidth is updated.
            if (_SeriesExpanded)
            {
                pnlSeries.Width = CurrentSerWidth;
                // The label leaves 36 pixels at the right for the close button, which sits 5
                // pixels past the label.
                lblSeries.Width = pnlSeries.Width - 36;
                btnCloseStudy.Left = lblSeries.Width + 5;
            }

            // While a GSPS object is selected, the sequence panel keeps its current visibility.
            if (!serView.IsGSPSSelected())
            {
                pnlSequences.Visible = childrenThumbView.CurrentObjectsCount >= 1;
            }
            if (pnlSequences.Visible)
            {
               SetBottomPanelLayout();
            }
            pbDoing.Left = pnlSeries.Width + 10;
            if (pnlSequences.Visible)
            {
                // The progress indicator sits 25 pixels above the sequence panel when that panel
                // is shown. Otherwise its Top is unchanged.
                pbDoing.Top = pnlSequences.Top - pbDoing.Height - 25;
            }
            pnlSequences.ResumeLayout();
        }

        private void SetBottomPanelLayout()
        {
            int SizeForOneRow = childrenThumbView.GetThumbnailsTotalSize();
            // This is the horizontal counterpart of the series panel sizing. The panel keeps
            // ScrolledHeight only when a horizontal scroll bar is shown, and otherwise loses the
            // bar height.
            if (SizeForOneRow > pnlSequences.Width - lblSequences.Width - 3)
            {           // scroll bar is on
                CurrentSeqHeight = ScrolledHeight;
            }
            else
            {
                CurrentSeqHeight = ScrolledHeight - System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight;
            }
            if (_SequencesExpanded)
            {
                pnlSequences.Height = CurrentSeqHeight;
            }
        }
        /// <summary>
        /// Called when [select study timer click].
        /// </summary>
        private void OnSelectStudyTimerClick()
        {
            // The timer works as a one-shot delay and is stopped after a single tick. The
            // patient-info callback is optional.
            _CurrentImageView.SetFocusOnMe();
            if (_CINEOpened)
            {
                _CurrentImageView.ResetImageSize();
            }
            Refresh();
            tmrSelectStudy.Stop();
            if (_UpdatePatientInfo != null) _UpdatePatientInfo(patView.GetCurrentPatient());            
        }
        /// <summary>
        /// Stops the CINE and sets the coresponding variables
        /// </summary>
        private void StopCINE(bool ResetFrame = true)
        {
            // Clearing _SelectedImageAction lets the next Cine click start playback again instead
            // of being read as a toggle-off.
            _CurrentImageView.ResetCurrentUserTool(UserTools.Cine, ResetFrame);
            tsCine.BackColor = Color.Transparent;
            tsCineTools.Visible = false;
            tsSnapShot.Enabled = true;
            _SelectedImageAction = ImageActions.None;
        }
        /// <summary>
        /// Starts the CINE playing.
        /// </summary>
        private void StartPlaying()
        {
            _CurrentImageView.PlayCine();
            tsPlay.Visible = false;
            tsPause.Visible = true;
        }
        /// <summary>
        /// Called when [cine stop action].
        /// </summary>
        private void OnCineStopAction(bool ResetFrame = true) //action, that is fired when the cine play ends
        {
            tsPlay.Visible = true;
            tsPause.Visible = false;
        }
        /// <summary>
        /// Resets the buttons in CINE toolbar.
        /// </summary>
        private void ResetCineToolBars()
        {
            // The MouseLeave handler is reused to clear hover styling. Both controls must be
            // PictureBox, otherwise the as-cast gives null and the handler throws.
            tsPlay_MouseLeave(tsPlay, null);
            tsPlay_MouseLeave(tsStop, null);
        }
        /// <summary>
        /// Sets the loop mode.
        /// </summary>
        private void SetLoopMode()
        {
            // SelectedIndex is cast directly to LoopMode, so the combo item order must match the
            // enum values. An index of -1 passes -1 through.
            _CurrentImageView.SetCineLoopMode((LoopMode)cbLoopMode.SelectedIndex);
            if (_UpdateLoopMode != null)
            {
                _UpdateLoopMode(cbLoopMode.SelectedIndex);
            }
        }
        /// <summary>
        /// Handles the Click event of the tsCine control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsCine_Click(object sender, EventArgs e)
        {
            if (!serView.IsGSPSSelected())
            {
                ExecuteImgAction(ImageActions.StartCine);
            }
        }
        /// <summary>
        /// Changes the image of the cursor, when over the play button
        /// </summary>
        private void tsPlay_MouseEnter(object sender, EventArgs e)
        {
            (sender as PictureBox).BackColor = Color.White;
            (sender as PictureBox).BorderStyle = BorderStyle.FixedSingle;
        }
        /// <summary>
        /// Handles the MouseLeave event of the tsPlay control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsPlay_MouseLeave(object sender, EventArgs e)
        {
            (sender as PictureBox).BackColor = Color.Transparent;
            (sender as PictureBox).BorderStyle = BorderStyle.None;
        }
        /// <summary>
        /// Called when [frame rate value changed].
        /// </summary>
        void tbFrameRate_ValueChanged(object sender, EventArgs e)
        {
            // A frame rate of zero is shown and applied as 1, so the view never receives zero.
            int val = tbFrameRate.Value > 0 ? tbFrameRate.Value : 1;
            lblCurrentFrameRate.Text = val.ToString();
            _CurrentImageView.SetCineTimerPeriod(val);
        }
        /// <summary>
        /// Handles the Click event of the tsStop control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsStop_Click(object sender, EventArgs e)
        {
            StopCINE();
        }
        /// <summary>
        /// Handles the Click event of the tsPlay control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsPlay_Click(object sender, EventArgs e)
        {
            StartPlaying();
        }
        /// <summary>
        /// Handles the Click event of the tsPause control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsPause_Click(object sender, EventArgs e)
        {
            _CurrentImageView.PauseCine();
            OnCineStopAction();
        }
        /// <summary>
        /// Handles the Click event of the tsToStart control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsToStart_Click(object sender, EventArgs e)
        {
            _CurrentImageView.GoToStart();
        }
        /// <summary>
        /// Handles the Click event of the tsToEnd control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsToEnd_Click(object sender, EventArgs e)
        {
            _CurrentImageView.GoToEnd();
        }
        /// <summary>
        /// Handles the SelectedIndexChanged event of the cbLoopMode control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cbLoopMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetLoopMode();
        }
        /// <summary>
        /// Handles the Click event of the FrameRateLabel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void FrameRateLabelClick(object sender, EventArgs e)
        {
            // The label text must be an integer. Convert throws FormatException otherwise, and
            // TrackBar.Value throws ArgumentOutOfRangeException outside Minimum to Maximum. The
            // value change reaches the view only while cine handlers are attached.
            tbFrameRate.Value = Convert.ToInt32((sender as Label).Text);
        }
        /// <summary>
        /// Handles the Tick event of the tmrSelectStudy control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tmrSelectStudy_Tick(object sender, EventArgs e)
        {
            OnSelectStudyTimerClick();
        }
        /// <summary>
        /// Handles the Click event of the tsOpenFolder control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsOpenFolder_Click(object sender, EventArgs e)
        {
            // The previous folder is preselected. _LastOpenedFolder changes only after OK, once
            // the load thread has started.
            if (_LastOpenedFolder != "")
            {
                fbd.SelectedPath = _LastOpenedFolder;
            }
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                SetOpenButtonsEnabledStatus(false);
                Thread th = new Thread(LoadFolderToView);
                th.IsBackground = true;
                th.Start(fbd.SelectedPath);
                _LastOpenedFolder = fbd.SelectedPath;
            }
        }

        /// <summary>
        /// The click handler ignores its arguments, so null is passed.
        /// </summary>
        internal void OpenFilesDialog()
        {
            tsOpenFiles_Click(null, null);
        }


        /// <summary>
        /// Handles the Click event of the tsOpenFiles control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsOpenFiles_Click(object sender, EventArgs e)
        {
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // Files picked here count as local, so archive and query/retrieve flags and server
                // info are cleared before loading.
                _FromLocalArchive = false;
                _FromQR = false;
                _servInfo = null;
                SetOpenButtonsEnabledStatus(false);
                Thread th = new Thread(LoadFilesToView);
                th.IsBackground = true;
                th.Start(ofd.FileNames);
            }
        }
        /// <summary>
        /// Handles the Click event of the tsAnnotations control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsAnnotations_Click(object sender, EventArgs e)
        {
            ExecuteImgAction(ImageActions.ToggleAnnotations);
        }
        /// <summary>
        /// Handles the Click event of the tsContrast control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsContrast_Click(object sender, EventArgs e)
        {
            ExecuteImgAction(ImageActions.StartContrast);
        }
        /// <summary>
        /// Handles the Click event of the tsContrastPresets control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsContrastPresets_Click(object sender, EventArgs e)
        {
            if (!ctrlContrastPresetsList.Visible)
            {
                // The preset list is right-aligned to its button and clamped so it never starts
                // left of the control. It only opens here, and SelectPreset or SelectLUT closes
                // it.
                ctrlContrastPresetsList.Left = tsContrastPresets.Bounds.Right - ctrlContrastPresetsList.Width;
                if (ctrlContrastPresetsList.Left < 0) ctrlContrastPresetsList.Left = 0;
                ctrlContrastPresetsList.Top = tsContrastPresets.Bounds.Bottom;
                ctrlContrastPresetsList.SetValues(_CurrentImageView.ImageManipulator.CurrentDisplayParameters.WindowCenter, _CurrentImageView.ImageManipulator.CurrentDisplayParameters.WindowWidth, _CurrentImageView.ImageManipulator.ImageFromFile?.GetLUTS());
                ctrlContrastPresetsList.Visible = true;
                ctrlContrastPresetsList.BringToFront();
            }
        }
        /// <summary>
        /// Handles the Click event of the tsZoom control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsZoom_Click(object sender, EventArgs e)
        {
            ExecuteImgAction(ImageActions.StartZoom);
        }
        /// <summary>
        /// Handles the Click event of the tsPan control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsPan_Click(object sender, EventArgs e)
        {
            ExecuteImgAction(ImageActions.StartPan);
        }
        /// <summary>
        /// Handles the Click event of the tsZoomIn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsZoomIn_Click(object sender, EventArgs e)
        {
            ExecuteImgAction(ImageActions.ZoomIn2);
        }
        /// <summary>
        /// Handles the Click event of the tsZoomOut control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsZoomOut_Click(object sender, EventArgs e)
        {
            ExecuteImgAction(ImageActions.ZoomOut2);
        }
        /// <summary>
        /// Handles the Click event of the tsOneToOne control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsOneToOne_Click(object sender, EventArgs e)
        {
            ExecuteImgAction(ImageActions.OneToOne);
        }
        /// <summary>
        /// Handles the Click event of the tsFit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsFit_Click(object sender, EventArgs e)
        {
            ExecuteImgAction(ImageActions.FitToScreen);
        }
        /// <summary>
        /// Handles the Click event of the tsPrevFrame control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsPrevFrame_Click(object sender, EventArgs e)
        {
            ScrollImage(false);
        }
        /// <summary>
        /// Handles the Click event of the tsNextFrame control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsNextFrame_Click(object sender, EventArgs e)
        {
            ScrollImage(true);
        }
        /// <summary>
        /// Handles the Click event of the tsPrevSeries control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsPrevSeries_Click(object sender, EventArgs e)
        {
            serView.PreviousObject();
        }
        /// <summary>
        /// Handles the Click event of the tsNextSeries control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsNextSeries_Click(object sender, EventArgs e)
        {
            serView.NextObject();
        }
        /// <summary>
        /// Handles the Click event of the tsReset control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsReset_Click(object sender, EventArgs e)
        {
            ExecuteImgAction(ImageActions.ResetDisplayParams);
        }
        /// <summary>
        /// Handles the Click event of the tsScroll control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsScroll_Click(object sender, EventArgs e)
        {
            ExecuteImgAction(ImageActions.StartScroll);
            // The scroll tool's callback is routed through ScrollImage so mouse scrolling also
            // honours the GSPS check. After a toggle-off, no ScrollUserTool is present and nothing
            // is hooked.
            if (_CurrentImageView.ImageManipulator.CurrentUserTool != null)
            {
                if (_CurrentImageView.ImageManipulator.CurrentUserTool is ScrollUserTool)
                {
                    (_CurrentImageView.ImageManipulator.CurrentUserTool as ScrollUserTool).ScrollImage = ScrollImage;
                }
            }
        }
        /// <summary>
        /// Handles the Click event of the tsSeriesLayout control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsSeriesLayout_Click(object sender, EventArgs e)
        {
            // The button toggles the layout selector. Image 0 marks it open and image 1 closed,
            // and ResetSeriesLayout sets image 1 again.
            if (!seriesLayoutSelector.Visible)
            {
                seriesLayoutSelector.Left = tsSeriesLayout.Bounds.Left;
                seriesLayoutSelector.Top = tsSeriesLayout.Bounds.Bottom;
                seriesLayoutSelector.ResetSelected(true);
                seriesLayoutSelector.Visible = true;
                tsSeriesLayout.Image = imgListToolButtons.Images[0];
            }
            else
            {
                seriesLayoutSelector.Visible = false;
                tsSeriesLayout.Image = imgListToolButtons.Images[1];
            }
        }
        /// <summary>
        /// Resets the series layout.
        /// </summary>
        /// <param name="Columns">The columns.</param>
        /// <param name="Rows">The rows.</param>
        private void ResetSeriesLayout(int Columns, int Rows)
        {
            // In a grid of more than one cell, an active distance, density or angle tool is
            // switched off by calling ExecuteImgAction with the same action again, which reaches
            // the toggle-off branch. Its tool button is then disabled.
            tsSeriesLayout.Image = imgListToolButtons.Images[1];
            _CurrentImageView.SetSeriesLayout(Columns, Rows);
            if (Columns > 1 || Rows > 1)
            {
                if (_SelectedImageAction == ImageActions.StartDistance) ExecuteImgAction(ImageActions.StartDistance);
                tsDistanceTool.Enabled = false;
                if (_SelectedImageAction == ImageActions.StartOpticalDensity) ExecuteImgAction(ImageActions.StartOpticalDensity);
                tsOpticalDensityTool.Enabled = false;
                if (_SelectedImageAction == ImageActions.StartAngle) ExecuteImgAction(ImageActions.StartAngle);
                tsAngleTool.Enabled = false;
            }
            else
            {
                // On a 1x1 layout each tool button is enabled from its own Tag, not from the
                // measurement menu item's Tag.
                tsDistanceTool.Enabled = tsDistanceTool.Tag != null && (int)tsDistanceTool.Tag != -1;
                tsOpticalDensityTool.Enabled = tsOpticalDensityTool.Tag != null && (int)tsOpticalDensityTool.Tag != -1;
                tsAngleTool.Enabled = tsAngleTool.Tag != null && (int)tsAngleTool.Tag != -1;
            }
        }
        /// <summary>
        /// Selects the preset.
        /// </summary>
        /// <param name="WW">The WW.</param>
        /// <param name="WC">The WC.</param>
        private void SelectPreset(int WW, int WC)
        {
            ctrlContrastPresetsList.Visible = false;
            // The preset list closes on every selection. When either value is 1000000000 the view
            // is left unchanged.
            if (WW != 1000000000 && WC != 1000000000)
                _CurrentImageView.SelectPreset(WW, WC);
        }
        /// <summary>
        /// Selects the custom LUT.
        /// </summary>
        /// <param name="LUTIndex">Index of the LUT.</param>
        private void SelectLUT(int LUTIndex)
        {
            ctrlContrastPresetsList.Visible = false;
            _CurrentImageView.SelectLUT(LUTIndex);
        }
        /// <summary>
        /// Sets the layouts after the control is resized
        /// </summary>
        private void ViewContainer_Resize(object sender, EventArgs e)
        {
            SetThumbnailPanesLayout();
            // The error icon sits 5 pixels inside imgView's right edge and one icon height below
            // its top.
            pbError.Left = imgView.Right - pbError.Width - 5;
            pbError.Top = imgView.Top + pbError.Height;
        }
        /// <summary>
        /// Invisibles the one button group
        /// </summary>
        /// <param name="gr">The gr.</param>
        public void SetOneButtonGroupInvisible(ButtonsGroup gr)
        {
            // The menu item is unchecked to stay in step with the hidden buttons. Unlike a menu
            // click, no visibility-changed callback is raised.
            SetButtonGroupVisibilty(gr, false);
            switch (gr)
            {
                case ButtonsGroup.Open:
                    openButtonsVisibleToolStripMenuItem.Checked = false;
                    break;
                case ButtonsGroup.Image:
                    generalImageButtonsVisibleToolStripMenuItem.Checked = false;
                    break;
                case ButtonsGroup.Zoom:
                    imageSizeButtonsVisibleToolStripMenuItem.Checked = false;
                    break;
                case ButtonsGroup.Tools:
                    toolsButtonsVisibleToolStripMenuItem.Checked = false;
                    break;
                case ButtonsGroup.Navigation:
                    navigationButtonsVisibleToolStripMenuItem.Checked = false;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Sets the button group visibilty.
        /// </summary>
        /// <param name="gr">The gr.</param>
        /// <param name="IsVisible">if set to <c>true</c> [is visible].</param>
        private void SetButtonGroupVisibilty(ButtonsGroup gr, bool IsVisible)
        {
            switch (gr)
            {
                // All is a no-op here.
                case ButtonsGroup.All:
                    break;
                case ButtonsGroup.Open:
                    tsOpenFiles.Visible = IsVisible;
                    tsOpenFolder.Visible = IsVisible;
                    // The history button is touched only when the database is available, and the
                    // snapshot button is shown only in the snapshot build.
                    if (GlobalObjects.DataBaseAvailable) tsOpenHistory.Visible = IsVisible;
                    toolStripSeparatorOpen.Visible = IsVisible;
                    tsSnapShot.Visible = IsVisible && GlobalObjects.IsSnapShotVersion;
                    break;
                case ButtonsGroup.Image:
                    tsReset.Visible = IsVisible;
                    tsSplit.Visible = IsVisible;
                    tsAnnotations.Visible = IsVisible;
                    toolStripSeparatorImage.Visible = IsVisible;
                    break;
                case ButtonsGroup.Zoom:
                    tsZoomIn.Visible = IsVisible;
                    tsZoomOut.Visible = IsVisible;
                    tsFit.Visible = IsVisible;
                    tsOneToOne.Visible = IsVisible;
                    tsFlipRotate.Visible = IsVisible;
                    tsContrastPresets.Visible = IsVisible;
                    tsSeriesLayout.Visible = IsVisible;
                    toolStripSeparatorSize.Visible = IsVisible;
                    break;
                case ButtonsGroup.Tools:
                    // With measurements disabled, tsMeasurements keeps its state. The sub-tool
                    // buttons are hidden even when the group is being shown.
                    if (!_MeasurementsDisabled)
                    {
                        tsMeasurements.Visible = IsVisible;
                        //dirty hack to prevent bad visibility of buttons
                        tsDistanceTool.Visible = false;
                        tsAngleTool.Visible = false;
                        tsOpticalDensityTool.Visible = false;
                        tsComment.Visible = false;
                        tsOval.Visible = false;
                        tsSplines.Visible = false;
                    }
                    tsContrast.Visible = IsVisible;
                    tsPan.Visible = IsVisible;
                    tsZoom.Visible = IsVisible;
                    tsCine.Visible = IsVisible;
                    tsScroll.Visible = IsVisible;
                    toolStripSeparatorTools.Visible = IsVisible;
                    break;
                case ButtonsGroup.Navigation:
                    tsNextFrame.Visible = IsVisible;
                    tsNextSeries.Visible = IsVisible;
                    tsPrevFrame.Visible = IsVisible;
                    tsPrevSeries.Visible = IsVisible;
                    toolStripSeparatorNavigation.Visible = IsVisible;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Menus the button groups_ item clicked.
        /// </summary>
        private void menuButtonGroups_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The menu item Tag must convert to Int16 and match a ButtonsGroup value. The new
            // visibility is the inverse of Checked as read at click time.
            ButtonsGroup gr = (ButtonsGroup)Convert.ToInt16(e.ClickedItem.Tag);
            bool IsVisible = !((e.ClickedItem as ToolStripMenuItem).Checked);
            SetButtonGroupVisibilty(gr, IsVisible);
            if (_OnGroupVisibilityChanged != null) _OnGroupVisibilityChanged(gr, IsVisible);
        }

        public bool IsECGImage()
        {
            return _CurrentImageView.ImageManipulator.IsECG;
        }

        //Sets the value of an element in dicom image
        /// <summary>
        /// Sets the property in the image.
        /// </summary>
        public bool SetPropertyInImage(string PropertyName, string PropertyValue)
        {
            // "Colors" also recolours the ECG annotations before the property is written. The
            // result comes only from the manipulator.
            if (PropertyName == "Colors")
            {
                _CurrentImageView.SetECGAnnotationsColor(PropertyValue);
            }
            return _CurrentImageView.ImageManipulator.SetPropertyInImage(PropertyName, PropertyValue);
        }
        /// <summary>
        /// Handles the Click event of the tsDistanceTool control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsDistanceTool_Click(object sender, EventArgs e)
        {
            ExecuteImgAction(ImageActions.StartDistance);
        }

        internal void OpenHistoryDialog()
        {
            tsOpenHistory_Click(null, null);
        }

        /// <summary>
        /// Handles the Click event of the tsOpenHistory control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsOpenHistory_Click(object sender, EventArgs e)
        {
            // The history dialog is positioned from the parent form's grandparent bounds. If any
            // level is missing, an empty rectangle is passed.
            Rectangle ri = new Rectangle(0, 0, 0, 0);
            if (ParentForm != null)
            {
                if (ParentForm.Parent != null)
                {
                    if (ParentForm.Parent.Parent != null)
                    {
                        ri = ParentForm.Parent.Parent.Bounds;
                    }
                }
            }

            HistoryForm h = new HistoryForm(_HistoryHandler, OpenHistoryItem, ri, _GetServerInfo);
            h.ShowDialog();
        }

        private void OpenHistoryItem(string[] paths, bool FromLA, ServerInfo serv)
        {
            // Origin flags and server info are set before the thread starts so the loader sees
            // them.
            _FromLocalArchive = FromLA;
            _servInfo = serv;
            SetOpenButtonsEnabledStatus(false);
            Thread th = new Thread(LoadFilesToView);
            th.IsBackground = true;
            th.Start(paths);
        }

        #region HistoryOperations

        private void StartFileSentCounter(int MaxValue)
        {
            // The counter is reset on the calling thread at once, and the bar is set up through
            // DoUiStuff.
            SentCounter = 0;
            DoUiStuff(new Action(delegate ()
            {
                pb1.Visible = true;
                pb1.Maximum = MaxValue;
                pb1.Value = 0;
                this.Refresh();
            }));
        }

        private void CloseFileSentCounter(bool SendSucc, string ErrMess)
        {
            DoUiStuff(new Action(delegate ()
            {
                if (this != null)
                {
                    pb1.Visible = false;
                    this.Refresh();
                }

                // The message type is 0 on success and 2 on failure. Error text is appended on its
                // own line only when it is not empty.
                MessageType mt = (MessageType)(SendSucc ? 0 : 2);
                string message = SendSucc ? "Files were stored by the PACS." : "At least one DICOM file was not stored by the PACS." + (ErrMess != "" ? "\r\n" + ErrMess : "");
                // The dialog is given the LastSend.log path in the logs folder.
                MessageForm mf = new MessageForm(message, mt, MessageButtons.OK, System.IO.Path.Combine(GlobalObjects.PathToLogs, "LastSend.log"));
                mf.ShowDialog();
            }));
        }

        private void OnFileSent(bool Succ, string FilePath)
        {
            // The count is raised before the UI update is queued, so every sent file is counted
            // even when the bar is not updated.
            SentCounter++;
            DoUiStuff(new Action(delegate ()
            {
                if (this != null)
                {
                    // SentCounter is read when the delegate runs, not when it was queued. Values
                    // above Maximum are skipped because ProgressBar.Value throws
                    // ArgumentOutOfRangeException outside Minimum to Maximum.
                    if (SentCounter <= pb1.Maximum)
                    {
                        if (!pb1.Visible)
                            pb1.Visible = true;
                        pb1.Value = SentCounter;
                    }

                }
            }));
        }

        private void StartOneFileSentCounter(int MaxValue)
        {
            DoUiStuff(new Action(delegate ()
            {
                pb1.Visible = true;
                pb1.Maximum = MaxValue;
                // The single-file counter starts the bar at 1 and leaves SentCounter unchanged.
                pb1.Value = 1;
                this.Refresh();
            }));
        }
        #endregion HistoryOperations
    }
}
