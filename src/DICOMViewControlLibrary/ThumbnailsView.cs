/*
 * Shows a scrolling strip of DICOMThumbnail controls, one per child of a parent DICOM collection,
 * and tracks which child is current. DisplayParentObject either rebuilds the whole strip or
 * appends a single new last child. PreviousObject and NextObject move the current index, then
 * ViewChildrenOfSelectedThumbnail finds that child's thumbnail and selects it. Three collections
 * must stay in step: _currentList holds the data objects, _ObjectThumbnails the created controls,
 * and pnlThumbs.Controls the controls on screen. SetPACSParameters and CreateObserver should run
 * before any thumbnail is built, because thumbnail creation reads the PACS settings and _fColl.
 * Derived classes fill in the virtual hooks for parent thumbnails, observer handlers and the
 * first-loaded flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


using DICOMCommon;

using DICOMViewerDAL;

namespace DICOMViewControlLibrary
{
    /// <summary>
    /// The delegates, PACS settings and security object held here are handed on to every thumbnail
    /// this control creates.
    /// </summary>
    public class ThumbnailsView : UserControl
    {
        OnFileSentEventHandler _OnFileSent;
        OnStartFileSentHandler _OnStartFileSent;
        OnCloseFileSentHandler _OnCloseFileSent;
        protected string _LocalAE;
        protected List<ServerInfo> _Servers;
        protected int _TimeOut;
        protected string _PathToLogs;
        /// <summary>
        /// Index into _currentList, not into _ObjectThumbnails or the panel's controls; the two can
        /// differ because some created thumbnails are never put on the panel.
        /// </summary>
        protected int _CurObjectIdx;
        /// <summary>
        /// Children of the parent object being displayed; it stays null until DisplayParentObject
        /// first runs.
        /// </summary>
        protected List<IThumbnail> _currentList;
        protected DicomSecurity _DicomSecurity;

        protected FlowLayoutPanel pnlThumbs;

        public bool IsHorizontal
        {
            // True maps to top-to-bottom flow, false to left-to-right.
            get => pnlThumbs.FlowDirection == FlowDirection.TopDown;
            set => pnlThumbs.FlowDirection = value ? FlowDirection.TopDown : FlowDirection.LeftToRight;
        }
        public OnFileSentEventHandler OnFileSent
        {
            get => _OnFileSent;
            set => _OnFileSent = value;
        }
        public OnStartFileSentHandler OnStartFileSent
        {
            get => _OnStartFileSent;
            set => _OnStartFileSent = value;
        }
        public OnCloseFileSentHandler OnCloseFileSent
        {
            get => _OnCloseFileSent;
            set => _OnCloseFileSent = value;
        }
        public int CurrentObjectIndex
        {
            get => _CurObjectIdx;
            set => _CurObjectIdx = value;
        }
        public int CurrentObjectsCount
        {
            get
            {
                // Reports 1 rather than 0 while no list has been loaded.
                return _currentList != null ? _currentList.Count : 1;
            }
        }

        protected DICOMViewerDAL.DICOMFilesCollection _fColl = null;
        /// <summary>
        /// Every thumbnail created so far, including hidden ones and ones kept off the panel;
        /// FindLoadedObject searches this list so controls can be reused.
        /// </summary>
        protected List<DICOMThumbnail> _ObjectThumbnails = new List<DICOMThumbnail>();

        /// <summary>
        /// Invoked without a null check in SelectChild and DisplayParentObject, so it must be
        /// assigned before those run.
        /// </summary>
        public DisplayChildren dDisplayChildren = null;
        public RefreshMainContainer dRefreshMainContainer = null;

        protected ViewerInteractions _ViewerInteractions = null;

        public ThumbnailsView()
        {
            // Double buffering and user painting reduce flicker while many thumbnail controls
            // redraw.
            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }

        public void CreateObserver(DICOMViewerDAL.DICOMFilesCollection fColl)
        {
            _fColl = fColl;
            _ViewerInteractions = new ViewerInteractions();
            // Derived classes attach their handlers first, so the observer is fully wired before
            // the collection's handler starts using it.
            AttachObserverHandlers();
            _fColl.ViewerInteractionsHandler.RegisterObserver(_ViewerInteractions);
        }

        protected virtual void AttachObserverHandlers()
        {

        }

        /// <summary>
        /// Walks the panel's controls from last to first and returns the first selected one found,
        /// or null when none is selected.
        /// </summary>
        public DICOMThumbnail GetSelectedThumbnail()
        {
            DICOMThumbnail retObj;
            for(int c = pnlThumbs.Controls.Count - 1; c >= 0; c--)
            {
                retObj = pnlThumbs.Controls[c] as DICOMThumbnail;
                if(retObj.IsSelected)
                {
                    return retObj;
                }
            }
            return null;
        }

        protected void SelectChild(ViewerInfo info)
        {
            // Clears every highlight before the new child's contents are shown.
            ResetAllObjects();
            dDisplayChildren((info.AdditionalInfo as IThumbnail), false, _PathToLogs, true);
        }

        public void ClearAll()
        {
            // Thumbnails are hidden, not removed, so they stay in _ObjectThumbnails and on the
            // panel and can be reused by FindLoadedObject.
            for (int c = _ObjectThumbnails.Count - 1; c >= 0; c--)
            {
                _ObjectThumbnails[c].Visible = false;
            }



            Refresh();

            dRefreshMainContainer?.Invoke(false);
        }

        public int GetThumbnailsTotalSize()
        {
            // Example: 5 children with IsHorizontal true give 5 * 134 = 670; with it false, 5 *
            // 148 = 740. The result is 0 before any list is loaded.
            int retValue = 0;
            if(_currentList != null)
            {
                if(IsHorizontal)
                {
                    return (_currentList.Count * ThumbTotalWidth); 
                }
                else
                {
                    return (_currentList.Count * ThumbTotalHeight);
                }
            }
            return retValue;
        }

        /// <summary>
        /// Public static fields, so a change applies to every instance.
        /// </summary>
        public static int ThumbWidth = 120;
        public static int ThumbHeight = 120;
        public static int ThumbTotalHeight = 148;
        public static int ThumbTotalWidth = 134;

        /// <summary>
        /// Expects _currentList to be loaded. It does nothing when no thumbnail has been created
        /// for the first child.
        /// </summary>
        public void SetFirstThumbnailImage(Bitmap bit)
        {
            if(_currentList.Count > 0)
            {
                DICOMThumbnail newObj = null;
                newObj = FindLoadedObject(_currentList[0]);
                if(newObj != null)
                    newObj.SetThumbnailImage(bit);
            }
        }

        public bool IsFirstThumbnailImageLoaded()
        {
            // An empty list counts as loaded. A first child with no created thumbnail counts as
            // not loaded.
            if(_currentList.Count > 0)
            {
                DICOMThumbnail newObj = null;
                newObj = FindLoadedObject(_currentList[0]);
                return newObj != null ? (newObj.IsThumbnailImageLoaded()) : false; 
            }
            else
            {
                return true;
            }
        }

        public void DisplayParentObject(IGenericDICOMCollection parObject, string pPathToLogs, bool ReloadAll)
        {
            if(ReloadAll)
            {
                // Full rebuild: the index returns to the first child, old thumbnails are hidden
                // and the first-loaded flag is cleared, so the first child can be selected again.
                _CurObjectIdx = 0;

                ClearAll();

                _currentList = parObject.GetChildren();

                SetFirstLoaded(false);

                if (_currentList != null && _currentList.Count > 0)
                {
                    IThumbnail obj = null;
               
                    for (int c = 0; c < _currentList.Count; c++)
                    {
                        obj = _currentList[c];
                        LoadThumbnailToView(obj, pPathToLogs);
                    }
                }
            }
            else
            {
                // Incremental path: only the child counts are compared, and items are matched with
                // EqualTo.
                if (_currentList == null)
                    _currentList = new List<IThumbnail>();

                List<IThumbnail> newList = parObject.GetChildren();

                if(newList.Count != _currentList.Count)
                {
                   
                    // Walks the new list from the end. A missing item in the last position is
                    // appended on its own. Any other missing item forces a full rebuild. Example:
                    // current A,B,C and new A,B,C,D gives D, which is appended. New A,X,B,C
                    // reaches X at index 1, which is not last, so everything is rebuilt.
                    for (int c = newList.Count - 1; c >= 0; c--)
                    {
                        IThumbnail newObj = newList[c];

                        bool bFound = false;
                        bool LastObject = (c == (newList.Count -1));

                        for (int y = _currentList.Count - 1; y >= 0; y--)
                        {                            
                            if (newObj.EqualTo(_currentList[y]))
                            {
                                bFound = true;
                                break;
                            }
                        }
                        
                        if (!bFound)
                        {                           
                            if(LastObject)
                            {
                                // Appended thumbnails are always built with the image-list
                                // constructor.
                                DICOMThumbnail dTh = AddChildThumbnail(newObj, true, pPathToLogs);
                                if (dTh != null)
                                {
                                    dTh.OnFileSent = _OnFileSent;
                                    dTh.OnStartFileSent = _OnStartFileSent;
                                    dTh.OnCloseFileSent = _OnCloseFileSent;
                                    dTh.dDisplayChildren = dDisplayChildren;
                                    _ObjectThumbnails.Add(dTh);
                                    dTh.Visible = true;
                                    pnlThumbs.Controls.Add(dTh);
                                    pnlThumbs.Refresh();
                                }
                            }
                            else
                            {
                                //We recreate all
                                pnlThumbs.Controls.Clear();
                                // Both the panel and _ObjectThumbnails are emptied so the
                                // recursive call creates fresh controls instead of reusing hidden
                                // ones.
                                _ObjectThumbnails.Clear();

                                DisplayParentObject(parObject, pPathToLogs, true);
                            }
                            
                        }
                    }

                    // Taken again from the parent, so later calls compare against the latest
                    // children.
                    _currentList = parObject.GetChildren();                
                    
                }   
                else
                {
                    // With equal counts, nothing is rebuilt and the first child's contents are
                    // shown again.
                    if(_currentList.Count > 0)
                        dDisplayChildren(_currentList[0], false, pPathToLogs, false);
                }
                
            }
          
        }

        public void PreviousObject()
        {
            if (_currentList != null)
            {
                // Moves back only while the index is above 0 and still inside the list.
                if (_CurObjectIdx > 0 && CurrentObjectIndex <= _currentList.Count - 1)
                {
                    _CurObjectIdx--;
                    ViewChildrenOfSelectedThumbnail(false);
                }
            }
        }

        public void NextObject()
        {
            if (_currentList != null)
            {
                // Example: with 4 children and index 3, nothing happens; with index 2 it moves to
                // 3 and that thumbnail is selected.
                if (_CurObjectIdx < _currentList.Count - 1)
                {
                    _CurObjectIdx++;
                    ViewChildrenOfSelectedThumbnail(false);
                }
            }
        }      

        /// <summary>
        /// Clears the highlight of every created thumbnail. With SetInvisible it also hides them
        /// all and sends the current index back to the first child.
        /// </summary>
        public void ResetAllObjects(bool SetInvisible = false)
        {
            DICOMThumbnail newObj = null;
            for (int c = _ObjectThumbnails.Count - 1; c >= 0; c--)
            {
                newObj = _ObjectThumbnails[c];
                if(newObj != null)
                {
                    newObj.ResetBackground();

                    if (SetInvisible)
                    {
                        newObj.Visible = false;
                    }
                }

            }
            if (SetInvisible)
            {
                _CurObjectIdx = 0;
            }
        }

        public void SetPACSParameters(string pLocalAE,
                                         List<ServerInfo> pServers,
                                         int pTimeOut,
                                         string pPathToLogs,
                                         DicomSecurity pDicomSecurity)
        {
            _LocalAE = pLocalAE;
            _Servers = pServers;
            _TimeOut = pTimeOut;
            _PathToLogs = pPathToLogs;
            _DicomSecurity = pDicomSecurity;
        }

        protected virtual DICOMThumbnail AddParentThumbnail(IGenericDICOMCollection thumbObj, bool FirstLoaded, string pPathToLogs)
        {
            return null;
        }

        /// <summary>
        /// Returns null when the object has no images, and callers then skip it. FirstLoaded picks
        /// the constructor that receives the image list. Both constructors read _fColl, so
        /// CreateObserver must have run first.
        /// </summary>
        public virtual DICOMThumbnail AddChildThumbnail(IThumbnail thumbObj, bool FirstLoaded, string pPathToLogs)
        {
            List<ImageFile> ListImages = thumbObj.GetImages();
            if (ListImages == null || ListImages.Count == 0)
            {                
                return null;
            }

            if (FirstLoaded)
            {
                return new DICOMThumbnail(ListImages, thumbObj, _fColl.ViewerInteractionsHandler, _LocalAE, _Servers, _TimeOut, pPathToLogs, _DicomSecurity);
            }
            else
            {
                return new DICOMThumbnail(thumbObj, _fColl.ViewerInteractionsHandler, _LocalAE, _Servers, _TimeOut, pPathToLogs, _DicomSecurity);

            }
        }

        protected virtual void SetFirstLoaded(bool WasLoaded)
        {

        }

        protected virtual bool CheckFirstLoaded()
        {
            return true;
        }

        /// <summary>
        /// Searches from the end, so the last matching thumbnail wins. Hidden thumbnails are
        /// included.
        /// </summary>
        protected DICOMThumbnail FindLoadedObject(IThumbnail newObj)
        {
            DICOMThumbnail retObj = null;
            for (int c = _ObjectThumbnails.Count - 1; c >= 0; c--)
            {
                retObj = _ObjectThumbnails[c];
                if (retObj.ObjectInfo.EqualTo(newObj))
                {
                    return retObj;
                }
            }
            return null;
        }

        /// <summary>
        /// Runs the action on the control's UI thread. Any exception from the action or the invoke
        /// is caught and ignored, so callers get no failure signal.
        /// </summary>
        protected void DoUiStuff(Action a)
        {
            try
            {
                if (InvokeRequired)
                    Invoke(new MethodInvoker(a));
                else
                    a();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Requires _CurObjectIdx to be a valid index into _currentList. Returns false when that
        /// child has no created thumbnail, for example when it had no images.
        /// </summary>
        internal bool ViewChildrenOfSelectedThumbnail(bool FirstInSet, List<DICOMPresentationModule> dpm = null)
        {
            ResetAllObjects();
            DICOMThumbnail newObj = FindLoadedObject(_currentList[_CurObjectIdx]);
            if (newObj != null)
            {
                // Each presentation module whose StudyInstanceUID matches the selected object's
                // study is added to that study's module list, skipping ones already present.
                if (dpm != null)
                {
                    Study studyInfo = null;
                    if (newObj.ObjectInfo is Series)
                    {
                        studyInfo = (newObj.ObjectInfo as Series).StudyInfo;
                    }
                    else if (newObj.ObjectInfo is ImageThumbnail)
                    {
                        studyInfo = (newObj.ObjectInfo as ImageThumbnail).StudyInfo;
                    }

                    foreach (DICOMPresentationModule module in dpm)
                    {
                        if (studyInfo != null && studyInfo.StudyInstanceUID == module.StudyInstanceUID)
                        {
                            if (!studyInfo.DICOMPresentationModules.Contains(module))
                                studyInfo.DICOMPresentationModules.Add(module);
                        }
                    }
                }

                newObj.OnObjectSelected(FirstInSet);
                // Scrolls the selected thumbnail into view in the panel.
                pnlThumbs.ScrollControlIntoView(newObj);
                return true;
            }
            return false;

        }

        void LoadThumbnailToView(object thumbObj, string pPathToLogs)
        {
            DICOMThumbnail newObj = null;

            {
                // A thumbnail left over from an earlier load is reused and only made visible
                // again.
                newObj = FindLoadedObject(thumbObj as IThumbnail);
                bool ShouldAdd = false;

                if (newObj == null)
                {
                    if (thumbObj is IGenericDICOMCollection)
                    {
                        // A child whose thumbnail index is above 0 is built with FirstLoaded true.
                        newObj = AddParentThumbnail(thumbObj as IGenericDICOMCollection, ((thumbObj as IThumbnail).GetThumbnailIndex() > 0), pPathToLogs);
                    }
                    else
                    {
                        newObj = AddChildThumbnail(thumbObj as IThumbnail, ((thumbObj as IThumbnail).GetThumbnailIndex() > 0), pPathToLogs);
                    }

                    if(newObj == null)
                    {
                        return;
                    }

                    newObj.OnFileSent = _OnFileSent;
                    newObj.OnStartFileSent = _OnStartFileSent;
                    newObj.OnCloseFileSent = _OnCloseFileSent;
                    newObj.dDisplayChildren = dDisplayChildren;

                    _ObjectThumbnails.Add(newObj);

                    ShouldAdd = true;
                    // Images with modality "PR" are still created and recorded in
                    // _ObjectThumbnails but never placed on the panel.
                    if (thumbObj is ImageThumbnail)
                    {
                        if ((thumbObj as ImageThumbnail).SeriesInfo.Modality == "PR") ShouldAdd = false;
                    }
                }
                newObj.Visible = true;
                if (ShouldAdd)
                {
                    pnlThumbs.Controls.Add(newObj);

                }

                pnlThumbs.Refresh();


                // When the hook reports that no thumbnail has been selected yet, the current child
                // (the first one after a rebuild) is selected. The flag is set only if that
                // selection succeeds, so later calls can skip this step. The base hook always
                // returns true, which skips it.
                if (!CheckFirstLoaded())
                {
                    if (ViewChildrenOfSelectedThumbnail(true))
                    {
                        SetFirstLoaded(true);
                    }
                }

                dRefreshMainContainer?.Invoke(false);

            }
        }

        /// <summary>
        /// Adds one child thumbnail at a given position. The log path is passed as an empty string.
        /// </summary>
        public void AddNewThumbnailToView(IThumbnail thumbObj, int InsertBefore = -1)
        {
            DICOMThumbnail newObj = null;

            {
                newObj = FindLoadedObject(thumbObj);

                if (newObj == null)
                {
                    newObj = AddChildThumbnail(thumbObj, true, "");

                    if (newObj == null)
                        return;

                    newObj.dDisplayChildren = dDisplayChildren;

                    // -1 or a position past the end appends. Example: with 5 thumbnails and
                    // InsertBefore 2, the new one becomes index 2 in both the list and the panel.
                    if(InsertBefore == -1 || InsertBefore > _ObjectThumbnails.Count)
                        _ObjectThumbnails.Add(newObj);
                    else
                    {
                        _ObjectThumbnails.Insert(InsertBefore, newObj);
                    }

                    // Layout is suspended so the add and the reorder cause a single layout pass.
                    pnlThumbs.SuspendLayout();

                    pnlThumbs.Controls.Add(newObj);

                    if(InsertBefore != -1)
                    {
                        pnlThumbs.Controls.SetChildIndex(newObj, InsertBefore);

                    }

                    pnlThumbs.ResumeLayout();
                    
                }
                newObj.Visible = true;                
            }
        }

        /// <summary>
        /// Applies to every created thumbnail, hidden ones included.
        /// </summary>
        public void SetSendAbility(bool allowSend)
        {
            foreach(DICOMThumbnail d in _ObjectThumbnails)
            {
                d.sendToPACSToolStripMenuItem.Enabled = allowSend;
            }
        }

        #region Visuals      

        /// <summary>
        /// Disposes the designer container, if one exists, before the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        IContainer components;

        /// <summary>
        /// The panel fills the control and scrolls automatically, and it shares the control's dark
        /// background.
        /// </summary>
        private void InitializeComponent()
        {
            pnlThumbs = new FlowLayoutPanel();
            SuspendLayout();
            // 
            // pnlThumbs
            // 
            pnlThumbs.AutoScroll = true;
            pnlThumbs.BackColor = Color.FromArgb(64, 74, 81);
            pnlThumbs.Dock = DockStyle.Fill;
            pnlThumbs.Location = new Point(0, 0);
            pnlThumbs.Margin = new Padding(0);
            pnlThumbs.Name = "pnlThumbs";
            pnlThumbs.Size = new Size(150, 300);
            pnlThumbs.TabIndex = 1;
            // 
            // ThumbnailsView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = Color.FromArgb(64, 74, 81);
            Controls.Add(pnlThumbs);
            Name = "ThumbnailsView";
            Size = new Size(150, 300);
            ResumeLayout(false);

        }
        #endregion

    }
}
