/*
 * Toolbar, layout and progress handlers for the viewer control. Most toolbar clicks become an
 * ImageActions value passed to ExecuteImgAction, while some buttons pop up a context menu under
 * themselves. The split feature shows or collapses panels of three SplitContainers so that one,
 * two or four ImageView panes are visible. SelectSplitPart moves the active pane
 * (_CurrentImageView), marks it with a red panel background, and then syncs the patient, series
 * and thumbnail navigation and restarts the pane's user tool. Send callbacks advance pb1 and
 * report the final result in a dialog, and an internal group of methods exposes open studies and
 * non-DICOM data to other code.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading;

using DICOMViewLibrary;
using DICOMViewerDAL;
using System.Resources;

namespace DICOMViewControlLibrary
{
    public partial class ViewContainer : UserControl
    {
        /// <summary>
        /// Final callback of a PACS send. It fills the progress bar, holds it for a second, hides
        /// it, and then shows a success or error dialog. The dialog is also given the path of
        /// LastSend.log in the logs folder. All control access happens inside the DoUiStuff
        /// delegate.
        /// </summary>
        private void CloseOneFileSentCounter(bool SendSucc,string ErrMess)
        {
            DoUiStuff(() =>
                {
                    if (this != null)
                    {
                        this.pb1.Value = this.pb1.Maximum;
                        // Refresh paints the full bar before the one-second pause, so the
                        // completed state is actually seen before the bar disappears.
                        this.Refresh();
                        Thread.Sleep(1000);
                        this.pb1.Visible = false;
                        this.Refresh();
                    }
                    MessageType mt = SendSucc ? MessageType.Success : MessageType.Error;
                    // ErrMess is appended on its own line only when it is not empty. Otherwise the
                    // error text is just the generic sentence.
                    string messText = SendSucc ? "Files were stored by the PACS." :
                        "At least one DICOM file was not stored by the PACS." + (ErrMess != "" ? "\r\n" + ErrMess : "");
                    MessageForm mf = new MessageForm(messText, mt, MessageButtons.OK, Path.Combine(
                        DICOMCommon.GlobalObjects.PathToLogs, "LastSend.log"));
                    mf.ShowDialog();
                }
                );
        }

        /// <summary>
        /// Per-file send callback that advances the bar by one. The step does not depend on Succ,
        /// so files that failed to send move the bar forward too.
        /// </summary>
        private void OnOneFileSent(bool Succ, string FilePath)
        {
            DoUiStuff(() =>
            {
                if (this != null)
                {
                    this.pb1.Value = this.pb1.Value + 1;
                    this.Refresh();
                }

            });
        }

        /// <summary>
        /// The menu is placed at the control's screen X plus the button's left edge, and 100 pixels
        /// below the control's top. The oval, spline and measurement menus use the same placement.
        /// </summary>
        private void tsFlipRotate_Click(object sender, EventArgs e)
        {
            Point ptLowerLeft = this.PointToScreen(new Point(0, 0));
            this.menuFlipRotate.Show(ptLowerLeft.X + this.tsFlipRotate.Bounds.Left, ptLowerLeft.Y + 100);
        }

        private void flipHorozontallyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ExecuteImgAction(ImageActions.FlipHorizontally);
        }

        private void flipVerticallyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ExecuteImgAction(ImageActions.FlipVertically);
        }

        private void rotate90DegToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ExecuteImgAction(ImageActions.Rotate90);
        }

        /// <summary>
        /// Despite the "1" suffix in its name, this item runs the minus-90 rotation, not a second
        /// plus-90 rotation.
        /// </summary>
        private void rotate90DegToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.ExecuteImgAction(ImageActions.RotateMinus90);       
        }

        private void tsOpticalDensityTool_Click(object sender, EventArgs e)
        {
            this.ExecuteImgAction(ImageActions.StartOpticalDensity);
        }

        /// <summary>
        /// Saves the current image to the snapshot folder as two files named by its SOP Instance
        /// UID: a copy of the source DICOM file (.dcm) and a rendered PNG. Nothing happens when the
        /// active pane has no image. The button stays disabled during the save and for one second
        /// after it, and each Update repaints the toolbar so the disabled state is visible.
        /// </summary>
        private void tsSnapShot_Click(object sender, EventArgs e)
        {
            if (this._CurrentImageView.ImageManipulator.HasImage == true)
            {
                tsSnapShot.Enabled = false;
                tsMain.Update();
                string SOPi = this._CurrentImageView.ImageManipulator.ImageInfo.SOPInstanceUID;
                // Overwrite is true, so a second snapshot of the same image replaces the earlier
                // .dcm and .png pair.
                File.Copy(this._CurrentImageView.ImageManipulator.ImageInfo.FilePath,
                    Path.Combine(DICOMCommon.GlobalObjects.PathToSnapShots, SOPi + ".dcm"), true);
                this._CurrentImageView.ImageManipulator.SaveSnapShot(
                    Path.Combine(DICOMCommon.GlobalObjects.PathToSnapShots, SOPi + ".png"));
                tsMain.Update();
                System.Threading.Thread.Sleep(1000);
                tsSnapShot.Enabled = true;
                tsMain.Update();
            }            
        }

        private void tsAngleTool_Click(object sender, EventArgs e)
        {
            this.ExecuteImgAction(ImageActions.StartAngle);
        }

        /// <summary>
        /// Toggles the split selector just below the split button. While the selector is open the
        /// button shows image 3, and image 2 when it is closed. ResetSelected(true) runs before the
        /// selector becomes visible.
        /// </summary>
        private void tsSplit_Click(object sender, EventArgs e)
        {
            if (!this.splitSelector.Visible)
            {
                this.splitSelector.Left = this.tsSplit.Bounds.Left;
                this.splitSelector.Top = this.tsSplit.Bounds.Bottom;
                this.splitSelector.ResetSelected(true);
                this.splitSelector.Visible = true;
                this.tsSplit.Image = this.imgListToolButtons.Images[3];
            }
            else
            {
                this.splitSelector.Visible = false;
                this.tsSplit.Image = this.imgListToolButtons.Images[2];
            }
        }

        /// <summary>
        /// Applies a Columns x Rows layout. The tags used in SelectSplitPart map LT to imgView, RT
        /// to imgViewAdd1, LB to imgViewAdd2 and RB to imgViewAdd3. Opening spSecondLevel1.Panel2
        /// adds the right pane of the top row, and opening spFirstLevel.Panel2 adds the bottom row.
        /// For example, 2x1 gives imgView next to imgViewAdd1, 1x2 gives imgView above imgViewAdd2,
        /// and 2x2 opens all three panels.
        /// </summary>
        private void ResetSplit(int Columns, int Rows)
        {
            this.tsSplit.Image = this.imgListToolButtons.Images[2];
            // All panels are collapsed first, so each branch below only reopens the panels its
            // layout needs.
            this.spSecondLevel1.Panel2Collapsed = true;
            this.spSecondLevel2.Panel2Collapsed = true;
            this.spFirstLevel.Panel2Collapsed = true;
            if (Columns > 1 || Rows > 1)
            {
                this.imgView.SetTipText(true);
                this.imgViewAdd1.SetTipText(true);
                this.imgViewAdd2.SetTipText(true);
                this.imgViewAdd3.SetTipText(true);

                // A red background marks the active pane. It is set here only when imgView is
                // active; the other panes get their color in SelectSplitPart.
                if (this._CurrentImageView == this.imgView)
                {
                    this.spSecondLevel1.Panel1.BackColor = Color.Red;
                }

                if (Rows == 1)
                {
                    this.spSecondLevel1.Panel2Collapsed = false;
                    // If the active pane is about to be hidden, focus moves to imgView. NoSplit is
                    // false here, which passes the guard in SelectSplitPart because a second panel
                    // was just opened.
                    if (this._CurrentImageView != this.imgView && this._CurrentImageView != this.imgViewAdd1)
                    {
                        this.SelectSplitPart(this.imgView, false);
                    }
                }
                else
                {
                    if (Columns == 1)
                    {
                        this.spSecondLevel1.Panel2Collapsed = true;
                        this.spSecondLevel2.Panel2Collapsed = true;
                        this.spFirstLevel.Panel2Collapsed = false;
                        if (this._CurrentImageView != this.imgView && this._CurrentImageView != this.imgViewAdd2)
                        {
                            this.SelectSplitPart(this.imgView, false);
                        }
                    }
                    else
                    {
                        // In the 2x2 layout all four panes are visible, so the active pane is kept
                        // whatever it is.
                        this.spSecondLevel1.Panel2Collapsed = false;
                        this.spSecondLevel2.Panel2Collapsed = false;
                        this.spFirstLevel.Panel2Collapsed = false;
                    }
                }
                
            }
            else
            {
                // Single-pane layout: the border goes back to black, and the tip text is turned
                // off on imgView. NoSplit is true because every panel is now collapsed, and
                // SelectSplitPart would otherwise ignore the call.
                this.spSecondLevel1.Panel1.BackColor = Color.Black;
                this.imgView.SetTipText(false);
                if (this._CurrentImageView != this.imgView)
                {
                    this.SelectSplitPart(this.imgView, true);
                }
            }
            // The splitters are recentered on every call while _FirstSplit is set. The flag clears
            // only after a layout with more than one column and more than one row, so 2x1 or 1x2
            // layouts keep recentering until a 2x2-style split has happened.
            if (this._FirstSplit)
            {
                this.SetSplittersToMiddle();
                if (Columns > 1 && Rows > 1)
                {
                    this._FirstSplit = false;
                }
            }
        }

        /// <summary>
        /// Keeps the vertical splitters of the top and bottom rows aligned. The other container's
        /// handler is detached while its distance is assigned, so the two handlers do not trigger
        /// each other in a loop.
        /// </summary>
        private void spSecondLevel1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (this.spSecondLevel2.SplitterDistance != this.spSecondLevel1.SplitterDistance)
            {
                this.spSecondLevel2.SplitterMoved -= spSecondLevel2_SplitterMoved;
                this.spSecondLevel2.SplitterDistance = this.spSecondLevel1.SplitterDistance;
                this.spSecondLevel2.SplitterMoved += spSecondLevel2_SplitterMoved;
            }
        }

        private void spSecondLevel2_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (this.spSecondLevel1.SplitterDistance != this.spSecondLevel2.SplitterDistance)
            {
                this.spSecondLevel1.SplitterMoved -= spSecondLevel1_SplitterMoved;
                this.spSecondLevel1.SplitterDistance = this.spSecondLevel2.SplitterDistance;
                this.spSecondLevel1.SplitterMoved += spSecondLevel1_SplitterMoved;
            }
        }

        /// <summary>
        /// Makes sender the active pane. It acts only while tsOpenHistory is enabled, and, unless
        /// NoSplit is set, only while the top-right panel or the bottom row is open. The order
        /// matters: tool backgrounds are reset and the old pane is deactivated before the switch,
        /// and mode-dependent tools, navigation and the user tool are refreshed only after it.
        /// </summary>
        public void SelectSplitPart(ImageView sender, bool NoSplit = false)
        {
            if (this.tsOpenHistory.Enabled && (NoSplit || (!NoSplit && (
                !this.spSecondLevel1.Panel2Collapsed || !this.spFirstLevel.Panel2Collapsed))))
            {
                string NewTag = sender.Tag.ToString();
                // Choosing the pane that is already active does nothing, so clicking it again
                // leaves tools and navigation untouched.
                if (this._CurrentImageView.Tag.ToString() != NewTag)
                {   
                    this.ResetAllToolsBackgrounds();

                    // The old pane's parent panel turns black. Both the old pane and sender are
                    // expected to sit directly in a SplitterPanel.
                    this._CurrentImageView.IsActive = false;
                    (this._CurrentImageView.Parent as SplitterPanel).BackColor = Color.Black;
                    switch (NewTag)
                    {
                        case "LT":
                            this._CurrentImageView = this.imgView;
                            break;
                        case "RT":
                            this._CurrentImageView = this.imgViewAdd1;
                            break;
                        case "LB":
                            this._CurrentImageView = this.imgViewAdd2;
                            break;
                        case "RB":
                            this._CurrentImageView = this.imgViewAdd3;
                            break;
                    }
                    (sender.Parent as SplitterPanel).BackColor = Color.Red;
                    this._CurrentImageView.IsActive = true;

                    this.ResetToolsByImageMode();
                    this.SelectNavigationByImageView();
                    this.StartToolByImageView();
                }
            }
        }

        /// <summary>
        /// Syncs the side views to the active pane's image; it does nothing when the pane has no
        /// ImageInfo. Study and series come from the image's parent, which is either a Sequence
        /// (which also provides its sequence string) or a thumbnail. The patient tree, series list
        /// and thumbnails are then updated. The sequences panel shows when there is more than one
        /// object or when a GSPS entry is selected, and its layout is redone whenever it is shown.
        /// </summary>
        private void SelectNavigationByImageView()
        {
            if (this._CurrentImageView.ImageManipulator.ImageInfo != null)
            {
                Study st = null;
                Series ser = null;
                bool IsSequence = false;
                string SqString = "";
                string CurrSOP = this._CurrentImageView.ImageManipulator.ImageInfo.SOPInstanceUID;
                if (this._CurrentImageView.ImageManipulator.ImageInfo.ParentInfo is Sequence)
                {
                    Sequence seq = this._CurrentImageView.ImageManipulator.ImageInfo.ParentInfo as Sequence;
                    st = seq.StudyInfo;
                    ser = seq.SeriesInfo;
                    IsSequence = true;
                    SqString = seq.SequenceString;
                }
                else
                {
                    // Any parent that is not a Sequence is read as an ImageThumbnail.
                    ImageThumbnail img = this._CurrentImageView.ImageManipulator.ImageInfo.ParentInfo as ImageThumbnail;
                    st = img.StudyInfo;
                    ser = img.SeriesInfo;
                }

                DICOMPresentationModule GrModuleDataElement = null;
                if (this._CurrentImageView.ImageManipulator.ImageFromFile.DICOMPresentationModules != null)
                {
                    // Only the first presentation module is used. It replaces the series with a
                    // "PR" series built from that module's series number and UID.
                    GrModuleDataElement = this._CurrentImageView.ImageManipulator.ImageFromFile.DICOMPresentationModules[0];
                    
                    ser = new Series(st, GrModuleDataElement.SeriesNumber, GrModuleDataElement.SeriesInstanceUID, "PR", "", 1, fColl);
                }

                this.patView.SelectPatientAndStudyRowsInTree(st);
                this.serView.ShowStudySeries(ser);
                this.childrenThumbView.ShowSeriesThumbnails(ser, IsSequence, SqString, CurrSOP, GrModuleDataElement);
                if (!this.serView.IsGSPSSelected())
                {
                    this.pnlSequences.Visible = this.childrenThumbView.CurrentObjectsCount > 1;
                }
                else
                {
                    this.pnlSequences.Visible = true;
                }
                if (this.pnlSequences.Visible)
                {
                    this.SetBottomPanelLayout();
                }
            }
        }

        /// <summary>
        /// Restarts the active pane's user tool by mapping its runtime type to the matching start
        /// action: contrast, scroll, zoom or pan. Any other tool type, or no tool, leaves the pane
        /// unchanged.
        /// </summary>
        private void StartToolByImageView()
        {
            ImageActions ia = ImageActions.None;
            if (this._CurrentImageView.ImageManipulator.CurrentUserTool != null)
            {
                if (this._CurrentImageView.ImageManipulator.CurrentUserTool is ContrastUserTool)
                {
                    ia = ImageActions.StartContrast;
                }
                else
                {
                    if (this._CurrentImageView.ImageManipulator.CurrentUserTool is ScrollUserTool)
                    {
                        ia = ImageActions.StartScroll;
                    }
                    else
                    {
                        if (this._CurrentImageView.ImageManipulator.CurrentUserTool is ZoomUserTool)
                        {
                            ia = ImageActions.StartZoom;
                        }
                        else
                        {
                            if (this._CurrentImageView.ImageManipulator.CurrentUserTool is PanUserTool)
                            {
                                ia = ImageActions.StartPan;
                            }
                        }
                    }
                }
                if (ia != ImageActions.None)
                {
                    this.ExecuteImgAction(ia);
                    // The tool type is checked again after ExecuteImgAction, and the ScrollImage
                    // handler is assigned to whichever scroll tool is current at that point.
                    if (this._CurrentImageView.ImageManipulator.CurrentUserTool is ScrollUserTool)
                    {
                        (this._CurrentImageView.ImageManipulator.CurrentUserTool as ScrollUserTool).ScrollImage = ScrollImage;
                    }
                }
            }
        }

        private void lblCloseFullScreen_Click(object sender, EventArgs e)
        {
            // Only acts while full screen is active.
            if (_isFullScreenActive) this.CloseFullScreen();
        }

        private void tsComment_Click(object sender, EventArgs e)
        {
            this.ExecuteImgAction(ImageActions.StartText);
        }

        private void tsEllipse_Click(object sender, EventArgs e)
        {
            this.ExecuteImgAction(ImageActions.StartEllipse);
        }

        private void tsCircle_Click(object sender, EventArgs e)
        {
            this.ExecuteImgAction(ImageActions.StartCircle);
        }

        private void tsOval_Click(object sender, EventArgs e)
        {
            Point ptLowerLeft = this.PointToScreen(new Point(0, 0));
            this.mnuOvalShapes.Show(ptLowerLeft.X + this.tsOval.Bounds.Left, ptLowerLeft.Y + 100);
        }

        private void tsSplines_Click(object sender, EventArgs e)
        {
            Point ptLowerLeft = this.PointToScreen(new Point(0, 0));
            this.mnuSplines.Show(ptLowerLeft.X + this.tsSplines.Bounds.Left, ptLowerLeft.Y + 100);
        }

        private void tsLinear_Click(object sender, EventArgs e)
        {
            this.ExecuteImgAction(ImageActions.StartLinear);
        }

        private void tsCurve_Click(object sender, EventArgs e)
        {
            this.ExecuteImgAction(ImageActions.StartCurve);
        }

        /// <summary>
        /// Toggles the measurement menu using IsMeasurementMenuOpen. The flag is set true by
        /// mnuMeasurements_VisibleChanged when the menu appears, and set false only here on an
        /// explicit hide.
        /// </summary>
        private void tsMeasurements_Click(object sender, EventArgs e)
        {
            if (!IsMeasurementMenuOpen)
            {
                Point ptLowerLeft = this.PointToScreen(new Point(0, 0));
                this.mnuMeasurements.Show(ptLowerLeft.X + this.tsMeasurements.Bounds.Left, ptLowerLeft.Y + 100);
            }
            else
            {
                this.mnuMeasurements.Hide();
                IsMeasurementMenuOpen = false;
            }
        }

        private void tsDistance_Click(object sender, EventArgs e)
        {
            this.ExecuteImgAction(ImageActions.StartDistance);
        }

        private void tsAngle_Click(object sender, EventArgs e)
        {
            this.ExecuteImgAction(ImageActions.StartAngle);
        }

        private void tsDensity_Click(object sender, EventArgs e)
        {
            this.ExecuteImgAction(ImageActions.StartOpticalDensity);
        }

        /// <summary>
        /// Measurement-menu items reuse the same actions as the toolbar buttons: circle and ellipse
        /// as before, polyline as StartLinear, interpolated as StartCurve, and text as StartText.
        /// </summary>
        private void tsCircle_Click_1(object sender, EventArgs e)
        {
            this.ExecuteImgAction(ImageActions.StartCircle);
        }

        private void tsEllipse_Click_1(object sender, EventArgs e)
        {
            this.ExecuteImgAction(ImageActions.StartEllipse);
        }

        private void tsPolyline_Click(object sender, EventArgs e)
        {
            this.ExecuteImgAction(ImageActions.StartLinear);
        }

        private void tsInterpolated_Click(object sender, EventArgs e)
        {
            this.ExecuteImgAction(ImageActions.StartCurve);
        }

        private void tsText_Click(object sender, EventArgs e)
        {
            this.ExecuteImgAction(ImageActions.StartText);
        }

        #region method for serv procs

        internal Study[] GetOpenStudies()
        {
            return this.patView.GetOpenStudies();
        }

        internal string[] GetNonDICOMPaths()
        {
            return this.fColl.NonDICOMPaths;
        }

        /// <summary>
        /// Before reading, it refreshes the non-DICOM study's measurements through
        /// patView.dRefreshMeasurements, so the list is current. It then groups the measurements by
        /// the media path that their converted file maps back to. For example, three measurements,
        /// two on files of media path A and one whose path converts to null, give {A: [m1, m2]}.
        /// </summary>
        internal Dictionary<string, List<Measurement>> GetNonDICOMMeasurements()
        {
            Study st = this.fColl.NonDICOMStudy;
            this.patView.dRefreshMeasurements.Invoke(st);

            Dictionary<string, List<Measurement>> MsInfosPerPath = new Dictionary<string, List<Measurement>>();

            foreach (Measurement minfo in st.Measurements)
            {
                string convPath = this.fColl.ConvertedPathToMediaPath(minfo.FilePath);
                if (convPath != null)
                {
                    // The first measurement for a path creates that path's list; later ones are
                    // appended to it.
                    if (!MsInfosPerPath.Keys.Contains(convPath)) MsInfosPerPath.Add(convPath, new List<Measurement>());
                    MsInfosPerPath[convPath].Add(minfo);
                }
            }

            return MsInfosPerPath;
        }

        internal bool IsStudyEdited(DICOMViewerDAL.Study st)
        {
            return this.fColl.IsStudyEdited(st);
        }

        /// <summary>
        /// Reloads tags in every visible pane except exclude. With the default null, all visible
        /// panes reload.
        /// </summary>
        internal void RefreshTagsInImageViews(ImageView exclude = null)
        {
            if (this.imgView.Visible && this.imgView != exclude) this.imgView.ReloadTags();
            if (this.imgViewAdd1.Visible && this.imgViewAdd1 != exclude) this.imgViewAdd1.ReloadTags();
            if (this.imgViewAdd2.Visible && this.imgViewAdd2 != exclude) this.imgViewAdd2.ReloadTags();
            if (this.imgViewAdd3.Visible && this.imgViewAdd3 != exclude) this.imgViewAdd3.ReloadTags();
        }
        #endregion

        /// <summary>
        /// The button shows image 4 while the menu is visible and image 5 otherwise. Only becoming
        /// visible touches the flag; hiding leaves it to tsMeasurements_Click.
        /// </summary>
        private void mnuMeasurements_VisibleChanged(object sender, EventArgs e)
        {
            if (this.mnuMeasurements.Visible)
            {
                this.tsMeasurements.Image = this.imgListToolButtons.Images[4];
                this.IsMeasurementMenuOpen = true;
            }
            else
            {
                this.tsMeasurements.Image = this.imgListToolButtons.Images[5];
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only on an explicit dispose, while the base
            // class is always called.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
