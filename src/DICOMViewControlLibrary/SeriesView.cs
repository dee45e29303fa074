/*
 * A WinForms strip of series thumbnails that tracks the current series through the inherited
 * _CurObjectIdx and answers questions about it (PR modality, patient ID, study UID).
 * ShowStudySeries shows only the thumbnails of one study and highlights one series in it. Series
 * announced through the viewer interaction handlers are added on the UI thread by
 * AddSeriesFromViewerInfo, which calls AddOneSeries. A static flag, shared by every SeriesView,
 * records whether a first series has been loaded, and RefreshEdited sets each thumbnail's edited
 * icon from the tag edit table.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DICOMViewerDAL;

namespace DICOMViewControlLibrary
{
    public class SeriesView : ThumbnailsView
    {
        /// <summary>
        /// Static, so one value is shared by all instances; CheckFirstLoaded sets it and returns
        /// the old value, and SetFirstLoaded can put a saved value back.
        /// </summary>
        private static bool _FirstSeriesLoaded;

        System.ComponentModel.IContainer components = null;

        public SeriesView() 
        {
            InitializeComponent();
        }

        /// <summary>
        /// True only when the current thumbnail's series has modality "PR"; false when there are no
        /// thumbnails or the index is not below the count.
        /// </summary>
        public bool IsGSPSSelected()
        {
            if (this._ObjectThumbnails != null && this._ObjectThumbnails.Count > 0 && this._ObjectThumbnails.Count > this._CurObjectIdx)
            {
                return ((_ObjectThumbnails[this._CurObjectIdx].ObjectInfo) as Series).Modality == "PR";
            }
            return false;
        }
        /// <summary>
        /// Returns an empty string instead of an ID when there is no current thumbnail, using the
        /// same guard as IsGSPSSelected.
        /// </summary>
        public string GetCurrentPatientID()
        {
            if (this._ObjectThumbnails != null && this._ObjectThumbnails.Count > 0 && this._ObjectThumbnails.Count > this._CurObjectIdx)
            {
                return ((_ObjectThumbnails[this._CurObjectIdx].ObjectInfo) as Series).StudyInfo.PatientInfo.PatientID;
            }
            return "";
        }

        public string GetCurrentStudyUID()
        {
            if (this._ObjectThumbnails != null && this._ObjectThumbnails.Count > 0 && this._ObjectThumbnails.Count > this._CurObjectIdx)
            {
                return ((_ObjectThumbnails[this._CurObjectIdx].ObjectInfo) as Series).StudyInfo.StudyInstanceUID;
            }
            return "";
        }

        /// <summary>
        /// Applies the selected background to the current thumbnail again once loading has
        /// finished.
        /// </summary>
        public void OnLoadEnd()
        {
            if (this._ObjectThumbnails != null && this._ObjectThumbnails.Count > 0
              && this._ObjectThumbnails.Count > this._CurObjectIdx)
            {
                this._ObjectThumbnails[this._CurObjectIdx].SetSelectedBackground();
            }
        }

        /// <summary>
        /// Viewer select-series requests go to SelectChild, and add-series notifications go to
        /// AddSeriesFromViewerInfo.
        /// </summary>
        protected override void AttachObserverHandlers()
        {

            this._ViewerInteractions.SelectSeriesHandler = new SelectSeries(this.SelectChild);
            this._ViewerInteractions.AddSeriesHandler = new DICOMViewerDAL.AddSeries(AddSeriesFromViewerInfo);
        }

        /// <summary>
        /// Selects the current thumbnail again, passing false to OnObjectSelected.
        /// </summary>
        public void ReselectSeries()
        {
            DICOMThumbnail sel = GetSelectedThumbnail();
            sel.OnObjectSelected(false);
        }

        /// <summary>
        /// With a series: every background is cleared first, so only the match ends up highlighted;
        /// thumbnails of other studies are hidden, and the matching series becomes _CurObjectIdx.
        /// With null, all objects are reset.
        /// </summary>
        public void ShowStudySeries(Series seriesToSelect)
        {
            if (seriesToSelect != null)
            {
                DICOMThumbnail thumbnail = null;
                for (int i = 0; i < _ObjectThumbnails.Count; i++)
                {
                    thumbnail = _ObjectThumbnails[i];
                    thumbnail.ResetBackground();
                    if ((thumbnail.ObjectInfo as Series).StudyInfo.StudyInstanceUID == seriesToSelect.StudyInfo.StudyInstanceUID)
                    {
                        thumbnail.Visible = true;
                        if ((thumbnail.ObjectInfo as Series).SeriesInstanceUID == seriesToSelect.SeriesInstanceUID)
                        {
                            this._CurObjectIdx = i;
                            thumbnail.SetSelectedBackground();
                        }
                    }
                    else
                    {
                        thumbnail.Visible = false;
                    }
                }
            }
            else
            {
                base.ResetAllObjects(true);
            }
        }

        private void AddSeriesFromViewerInfo(DICOMViewerDAL.ViewerInfo info)
        {

            // The lookup and the control changes are run through DoUiStuff, because the
            // notification may come from outside the UI thread.
            base.DoUiStuff(new Action(() =>
            {
                List<Series> seriesList = this._fColl.GetSeriesByStudy(info.AdditionalInfo as Study);
                // Walks the study's series from the end and stops at the first UID match, so only
                // one series is handled per notification.
                for (int i = seriesList.Count - 1; i >= 0; i--)
                {
                    Series series = seriesList[i];
                    if (series.SeriesInstanceUID == info.SeriesInstanceUID)
                    {
                        // A series that already has a thumbnail is skipped, so repeated
                        // notifications do not create duplicates.
                        if (FindLoadedObject(series) == null)
                        {
                            // Added without selecting it, so the viewer's current series stays as
                            // it is.
                            AddOneSeries(series, this._PathToLogs, false);

                            DICOMThumbnail selThumb = GetSelectedThumbnail();
                            // When a PR series is selected and the new series is not PR, the new
                            // thumbnail is selected (with false) in its place.
                            if (selThumb != null && (selThumb.ObjectInfo as Series).Modality == "PR")
                            {
                                if (series.Modality != "PR")
                                {
                                    DICOMThumbnail thumb = FindLoadedObject(series);
                                    if (thumb != null) thumb.OnObjectSelected(false);
                                }
                            }

                           // The main container is refreshed with true only once the list holds
                           // more than one series.
                           if( this._currentList.Count>1 && this.dRefreshMainContainer != null)this.dRefreshMainContainer(true);
                        }
                        break;
                    }
                }

            }));

        }

        /// <summary>
        /// Builds a thumbnail for the series, passes on the file-send callbacks and
        /// dDisplayChildren, and adds it to both _ObjectThumbnails and the panel before any
        /// selection, so that a selection finds it there.
        /// </summary>
        public void AddOneSeries(IThumbnail series, string pPathToLogs,bool SelectNewSeriesInViewer=true)
        {
            List<ImageFile> imageList = series.GetImages();

            DICOMThumbnail thumbnail = new DICOMThumbnail(imageList, series, this._fColl.ViewerInteractionsHandler,
              this._LocalAE, this._Servers, this._TimeOut, pPathToLogs, this._DicomSecurity);
            thumbnail.OnFileSent = this.OnFileSent;
            thumbnail.OnStartFileSent = this.OnStartFileSent;
            thumbnail.OnCloseFileSent = this.OnCloseFileSent;
            thumbnail.dDisplayChildren = dDisplayChildren;
            this._ObjectThumbnails.Add(thumbnail);
            thumbnail.Visible = true;
            pnlThumbs.Controls.Add(thumbnail);

            if (SelectNewSeriesInViewer)
            {
                // The panel is redrawn before selecting, so the new thumbnail is already shown
                // when its selection runs.
                pnlThumbs.Refresh();


                thumbnail.OnObjectSelected(true);
            }
            
            _currentList.Add(series);

            // Refreshes the main container with false, and only when the new series was selected.
            if(SelectNewSeriesInViewer && this.dRefreshMainContainer != null)this.dRefreshMainContainer(false);
        }

        /// <summary>
        /// Returns null when the collection has no children. When NotFirst is true, the thumbnail
        /// gets the first child's images; otherwise it is built without an image list.
        /// </summary>
        protected override DICOMThumbnail AddParentThumbnail(IGenericDICOMCollection obj, bool NotFirst, string pPathToLogs)
        {
            List<IThumbnail> children = obj.GetChildren();
            if (children == null || children.Count == 0)
            {
                return null;
            }
            else if (NotFirst)
            {
                List<ImageFile> imageList = children[0].GetImages();
                return new DICOMThumbnail(imageList, obj as IThumbnail, this._fColl.ViewerInteractionsHandler, _LocalAE, _Servers, _TimeOut, pPathToLogs, this._DicomSecurity);
            }
            else
            {
                return new DICOMThumbnail(obj as IThumbnail, this._fColl.ViewerInteractionsHandler, _LocalAE, _Servers, _TimeOut, pPathToLogs, this._DicomSecurity);
            }
        }

        /// <summary>
        /// Test-and-set: returns whether a first series was already loaded and marks it as loaded.
        /// </summary>
        protected override bool CheckFirstLoaded()
        {
            bool bWasLoaded = _FirstSeriesLoaded;
            _FirstSeriesLoaded = true;
            return bWasLoaded;
        }

        protected override void SetFirstLoaded(bool WasLoaded)
        {
            _FirstSeriesLoaded = WasLoaded;
        }

        /// <summary>
        /// For each thumbnail holding a Series, looks up tag edits by study and series UID with "*"
        /// as the third key, and shows the edited icon when at least one edit is found.
        /// </summary>
        internal void RefreshEdited()
        {
            foreach (var thumbnail in this._ObjectThumbnails)
            {
                if (thumbnail.ObjectInfo != null && thumbnail.ObjectInfo is Series)
                {
                    Series series = thumbnail.ObjectInfo as Series;
                    Study study = series.StudyInfo;
                    TagEditRecordCollection tagEdits = TagEditRecordCollection.TagEditTable.GetEditsByUIDs(study.StudyInstanceUID, series.SeriesInstanceUID, "*");
                    thumbnail.ToggleEditedIcon(tagEdits.Count>0);
                }
            }
        }

        /// <summary>
        /// Disposes the designer components, when there are any, before the base class cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: font-based scaling, a dark background, zero margin and a 150 by 424
        /// size.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SeriesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(74)))), ((int)(((byte)(81)))));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SeriesView";
            this.Size = new System.Drawing.Size(150, 424);
            this.ResumeLayout(false);

        }
    }
}
