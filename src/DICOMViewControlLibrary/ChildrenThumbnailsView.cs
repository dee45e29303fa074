/*
 * Thumbnail strip for the images or sequences inside one series. ShowSeriesThumbnails filters the
 * thumbnails that already exist by study and series UID and highlights the current one. The
 * handlers wired in AttachObserverHandlers add thumbnails as images or sequences arrive from the
 * viewer. _currentList mirrors the displayed order, and AddChildThumbnailOnLoad keeps it in step
 * with the view. The first-loaded flag is static, so every instance of this view shares it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DICOMCommon;
using DICOMViewerDAL;

namespace DICOMViewControlLibrary
{
    public partial class ChildrenThumbnailsView : ThumbnailsView
    {
        /// <summary>
        /// Because this is static, setting or clearing it through any instance changes it for every
        /// ChildrenThumbnailsView.
        /// </summary>
        static bool _FirstChildLoaded = false;

        public ChildrenThumbnailsView()
        {
            // Double buffering and user painting reduce flicker while many thumbnail controls are
            // shown or hidden.
            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            InitializeComponent();
        }

        /// <summary>
        /// Toggles Visible on every existing thumbnail instead of rebuilding controls; a null
        /// series resets them through ResetAllObjects. When m is given, the images returned for
        /// that presentation module decide visibility instead of the plain series match.
        /// </summary>
        public void ShowSeriesThumbnails(Series SeriesInf, bool IsSequence, string SquenceString, string SopInstanceUID, DICOMPresentationModule m)
        {
            if (SeriesInf != null)
            {
                List<ImageFile> gilist = null;
                if (m != null)
                {
                    gilist = this._fColl.GetImagesByGSPS(m);
                }

                // _currentList is replaced with the series' children before the loop, so later
                // insertions index into this list.
                _currentList = SeriesInf.GetChildren();
                DICOMThumbnail uc;
                for (int i = 0; i < _ObjectThumbnails.Count; i++)
                {
                    uc = _ObjectThumbnails[i];
                    // Clears any earlier highlight. Only a thumbnail that matches the requested
                    // sequence string or SOP UID is highlighted again, and _CurObjectIdx keeps the
                    // index of the last one matched.
                    uc.ResetBackground();
                    bool visible = false;
                    if (IsSequence)
                    {
                        if ((uc.ObjectInfo is Sequence))
                        {
                            if ((uc.ObjectInfo as Sequence).StudyInfo.StudyInstanceUID == SeriesInf.StudyInfo.StudyInstanceUID &&
                                (uc.ObjectInfo as Sequence).SeriesInfo.SeriesInstanceUID == SeriesInf.SeriesInstanceUID)
                            {
                                visible = true;
                                if ((uc.ObjectInfo as Sequence).SequenceString == SquenceString)
                                {
                                    _CurObjectIdx = i;
                                    uc.SetSelectedBackground();
                                }
                            }
                        }
                        else
                            visible = false;
                    }
                    else
                    {
                        if ((uc.ObjectInfo is ImageThumbnail))
                        {
                            ImageThumbnail it = (uc.ObjectInfo as ImageThumbnail);
                            if (gilist == null)
                            {
                                // Without a presentation module, thumbnails whose display text
                                // contains "From GSPS" are hidden, so only the plain images of the
                                // series appear.
                                if (it.StudyInfo.StudyInstanceUID == SeriesInf.StudyInfo.StudyInstanceUID &&
                                    it.SeriesInfo.SeriesInstanceUID == SeriesInf.SeriesInstanceUID &&
                                    !it.GetDisplayText().Contains("From GSPS"))
                                {

                                    visible = true;
                                    if (it.SOPInstanceUID == SopInstanceUID)
                                    {
                                        _CurObjectIdx = i;
                                        uc.SetSelectedBackground();
                                    }
                                }
                            }
                            else
                            {
                                ImageFile item;
                                // A GSPS-derived thumbnail is shown if any returned image has the
                                // same study and shares its series UID; with an empty list,
                                // nothing in this branch is shown or selected.
                                for (int j = gilist.Count - 1; j >= 0; j--)
                                {
                                    item = gilist[j];
                                    if ((item.ParentInfo as Series).StudyInfo.StudyInstanceUID == SeriesInf.StudyInfo.StudyInstanceUID &&
                                       item.SeriesUID == it.SeriesInfo.SeriesInstanceUID &&
                                       it.GetDisplayText().Contains("From GSPS"))
                                    {
                                        visible = true;
                                    }

                                    // Selection here depends only on the SOP UID, not on the match
                                    // above.
                                    if (it.SOPInstanceUID == SopInstanceUID)
                                    {
                                        _CurObjectIdx = i;
                                        uc.SetSelectedBackground();
                                    }
                                }
                            }
                        }
                        else
                            visible = false;
                    }
                    uc.Visible = visible;
                }
            }
            else
            {
                ResetAllObjects(true);
            }
        }

        /// <summary>
        /// Routes viewer events to this view: child selection, new images and new sequences.
        /// </summary>
        protected override void AttachObserverHandlers()
        {
            _ViewerInteractions.SelectChildHandler = new SelectChild(SelectChild);
            _ViewerInteractions.AddImageHandler = new AddImage(AddImageFromViewerInfo);
            _ViewerInteractions.AddSequenceHandler = new AddSequence(AddSequenceFromViewerInfo);
        }

        /// <summary>
        /// Runs on the UI thread through DoUiStuff. The series is rebuilt from the info so the
        /// collection can return its thumbnails in order, and that order decides where the new
        /// image goes.
        /// </summary>
        private void AddImageFromViewerInfo(ViewerInfo info)
        {
            DoUiStuff(() =>
            {
                Series newSeries = new Series(info.AdditionalInfo as Study, info.SeriesNumber, info.SeriesInstanceUID, info.Modality, "", 0, _fColl);
                List<ImageThumbnail> gilist = _fColl.GetImagesThumbnailsBySeries(newSeries);
                // Common case: the new image is the last one in the series, so it is appended
                // unless it is already loaded.
                if (gilist[gilist.Count - 1].SOPInstanceUID == info.SOPInstanceUID)
                {
                    if (FindLoadedObject(gilist[gilist.Count - 1]) == null)
                    {
                        AddChildThumbnailOnLoad(gilist[gilist.Count - 1]);
                    }

                }
                else
                {
                    for (int i = 0; i < gilist.Count; i++)
                    {
                        if (gilist[i].SOPInstanceUID == info.SOPInstanceUID)
                        {
                            if (FindLoadedObject(gilist[i]) == null)
                            {
                                // The image is inserted at its series position. For example, at i
                                // = 2 in a list of five, the entries now at 3 to 5 get their
                                // _FileIndex raised by one, so the file indexes still match the
                                // positions.
                                AddChildThumbnailOnLoad(gilist[i], i);
                                for (int j = i + 1; j < _currentList.Count; j++)
                                    ((_currentList[j] as ImageThumbnail)._FileIndex)++;
                            }
                            // Stops after the first SOP UID match, whether that image was added or
                            // was already loaded.
                            break;
                        }
                    }
                }
            });
        }

        private void AddSequenceFromViewerInfo(ViewerInfo info)
        {
            DoUiStuff(() =>
            {
                Series newSeries = new Series(info.AdditionalInfo as Study, info.SeriesNumber, info.SeriesInstanceUID, info.Modality, "", 0, _fColl);
                List<Sequence> gslist = _fColl.GetSequencesThumbnailsBySeries(newSeries);
                // Searches from the end, so the last sequence with a matching string is added, and
                // then the method returns.
                for (int i = gslist.Count - 1; i >= 0; i--)
                {
                    if (gslist[i].SequenceString == info.SequenceString)
                    {
                        AddChildThumbnailOnLoad(gslist[i]);
                        return;
                    }
                }
            });
        }

        /// <summary>
        /// An InsertBefore of -1, or one past the end of _currentList, appends; otherwise the
        /// thumbnail goes in at that index in both the view and the list.
        /// </summary>
        private void AddChildThumbnailOnLoad(IThumbnail th, int InsertBefore = -1)
        {
            if (_currentList == null) _currentList = new List<IThumbnail>();

            AddNewThumbnailToView(th, InsertBefore);
            if (InsertBefore == -1 || InsertBefore > _currentList.Count)
            {
                _currentList.Add(th);
            }
            else
            {
                _currentList.Insert(InsertBefore, th);
            }
            // The container refresh is requested only once the list holds more than one thumbnail.
            if (_currentList.Count > 1 && dRefreshMainContainer != null) dRefreshMainContainer.Invoke(true);
        }

        /// <summary>
        /// Returns null when the object has no images, so callers must handle a missing control.
        /// For image thumbnails, the first image's representative frame is set to the thumbnail's
        /// frame number. NotFirst picks the constructor that also receives the image list.
        /// </summary>
        public override DICOMThumbnail AddChildThumbnail(IThumbnail thumbObj, bool NotFirst, string pPathToLogs)
        {
            List<ImageFile> _images = thumbObj.GetImages();
            if (_images == null || _images.Count == 0) return null;
            if (thumbObj is ImageThumbnail)
            {
                _images[0].RepresentativeFrameNumber = new int?((thumbObj as ImageThumbnail).FrameNumber);
            }
            if (NotFirst)
            {
                return new DICOMThumbnail(_images, thumbObj, _fColl.ViewerInteractionsHandler, _LocalAE, _Servers, _TimeOut, pPathToLogs, this._DicomSecurity);
            }
            else
            {
                return new DICOMThumbnail(thumbObj, _fColl.ViewerInteractionsHandler, _LocalAE, _Servers, _TimeOut, pPathToLogs, this._DicomSecurity);
            }
        }

        /// <summary>
        /// Walks the panel's controls from last to first and selects the first image thumbnail
        /// whose presentation module path equals GSPSPath and whose first image has the SOP UID
        /// FirstSop. Returns false when none matches.
        /// </summary>
        public bool SelectThumbnailBySopUIDAndGSPS(string FirstSop, string GSPSPath)
        {
            DICOMThumbnail uc;
            for (int i = this.pnlThumbs.Controls.Count - 1; i >= 0; i--)
            {
                uc = (this.pnlThumbs.Controls[i] as DICOMThumbnail);
                if (uc.ObjectInfo is ImageThumbnail)
                {
                    ImageThumbnail it = (uc.ObjectInfo as ImageThumbnail);
                    if (it.dpm != null && it.dpm.FilePath == GSPSPath && it.GetImages()[0].SOPInstanceUID == FirstSop)
                    {
                        uc.OnObjectSelected(false);
                        return true;
                    }
                }
            }
            return false;
        }

        protected override bool CheckFirstLoaded()
        {
            return _FirstChildLoaded;
        }

        protected override void SetFirstLoaded(bool WasLoaded)
        {
            _FirstChildLoaded = WasLoaded;
        }

        internal void RefreshEdited()
        {
            foreach (DICOMThumbnail thumb in this._ObjectThumbnails)
            {
                if (thumb.ObjectInfo != null && thumb.ObjectInfo is ImageThumbnail)
                {
                    ImageThumbnail it = (thumb.ObjectInfo as ImageThumbnail);
                    // Looks up in-memory tag edits by study, series and SOP UID; any edit shows
                    // the edited icon, and none hides it.
                    var memoryEdits = TagEditRecordCollection.TagEditTable.GetEditsByUIDs(it.StudyInfo.StudyInstanceUID, it.SeriesInfo.SeriesInstanceUID, it.SOPInstanceUID);
                    thumb.ToggleEditedIcon(memoryEdits.Count > 0);
                }
            }
        }
    }
}
