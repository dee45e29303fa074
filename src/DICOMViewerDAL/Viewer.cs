/*
 * Passes viewer events through an observer pattern: ViewerHandler sends a ViewerInfo with a
 * ViewerAction to every registered observer. ViewerModel keeps the current patient, study, series,
 * image and sequence. It turns each ReadFile event into a finer action such as LoadFirstImage,
 * AddSeries or AddImage, which it passes to its ReadFile delegate. ViewerInteractions maps each
 * action to the matching delegate. A StartLoad event should come before a batch of ReadFile
 * events, since it clears the state that decides which file counts as the first.
 */
using System;
using System.Collections.Generic;

namespace DICOMViewerDAL
{
    /// <summary>
    /// Flat description of one file or selection event: patient, study, series and instance
    /// identifiers plus display strings, passed unchanged through observers and delegates.
    /// </summary>
    public class ViewerInfo
    {
        public string PatientID;
        public string PatientDisplayString;
        public string StudyInstanceUID;
        public string StudyDisplayString;
        public string SeriesInstanceUID;
        public string SeriesNumber;
        public string Modality;
        public string SOPInstanceUID;
        public bool IsSequence;
        public string SequenceString;


        /// <summary>
        /// Left null by both constructors; callers set it when they need to pass more data.
        /// </summary>
        public Object AdditionalInfo = null;

        /// <summary>
        /// All strings start empty rather than null, so the comparisons in ViewerModel never meet
        /// null for a default instance.
        /// </summary>
        public ViewerInfo()
        {
            PatientID = "";
            PatientDisplayString = "";
            StudyInstanceUID = "";
            StudyDisplayString = "";
            SeriesInstanceUID = "";
            SOPInstanceUID = "";
            IsSequence = false;
            SequenceString = "";
            SeriesNumber = "";
            Modality = "";
        }

        public ViewerInfo(string pPatientID,
                            string pPatientDisplayString,
                            string pStudyInstanceUID,
                            string pStudyDisplayString,
                            string pSeriesInstanceUID,
                            string pSopInstanceUID,
                            bool pIsCTorMR,
                            string pSequenceString,
                            string pSeriesNumber,
                            string pModality)
        {
            PatientID = pPatientID;
            PatientDisplayString = pPatientDisplayString;
            StudyInstanceUID = pStudyInstanceUID;
            StudyDisplayString = pStudyDisplayString;
            SeriesInstanceUID = pSeriesInstanceUID;
            SOPInstanceUID = pSopInstanceUID;
            IsSequence = pIsCTorMR;
            SequenceString = pSequenceString;
            SeriesNumber = pSeriesNumber;
            Modality = pModality;
        }
    }

    public class ViewerHandler : IViewerSubject
    {
        /// <summary>
        /// Observers in registration order. Duplicates are allowed, and each copy is notified.
        /// </summary>
        private List<IViewerObserver> observers = new List<IViewerObserver>();

        public void RegisterObserver(IViewerObserver o)
        {
            observers.Add(o);
        }

        /// <summary>
        /// Removes only the first matching registration; removing an observer that is not
        /// registered does nothing.
        /// </summary>
        public void RemoveObserver(IViewerObserver o)
        {
            observers.Remove(o);
        }

        public void NotifyObservers(ViewerInfo info, ViewerAction action)
        {
            // Notification runs in reverse registration order. Walking backward lets an observer
            // remove itself during Update without shifting an observer not yet called onto an
            // index already passed.
            for (int i = observers.Count - 1; i >= 0; i--)
            {
                observers[i].Update(info, action);
            }
        }
    }

    public class ViewerModel : IViewerObserver
    {
        /// <summary>
        /// State of the active item. An empty patient ID means nothing is loaded yet, and an empty
        /// series UID means the next file of the active study becomes the first image.
        /// </summary>
        private string _CurrentPatientID;
        private string _CurrentStudyUID;
        private string _CurrentSeriesUID;
        private string _CurrentImageUID;
        private bool _IsCurrentSequence;
        private string _CurrentSequenceString;
        private ReadFile _ReadFileHandler;
        private SelectStudy _SelectStudyHandler;
        private SelectSeries _SelectSeriesHandler;
        private SelectChild _SelectChildHandler;

        public ReadFile ReadFileHandler
        {
            get { return _ReadFileHandler; }
            set { _ReadFileHandler = value; }
        }
        public SelectStudy SelectStudyHandler
        {
            get { return _SelectStudyHandler; }
            set { _SelectStudyHandler = value; }
        }
        public SelectSeries SelectSeriesHandler
        {
            get { return _SelectSeriesHandler; }
            set { _SelectSeriesHandler = value; }
        }
        public SelectChild SelectChildHandler
        {
            get { return _SelectChildHandler; }
            set { _SelectChildHandler = value; }
        }

        /// <summary>
        /// Keeps the current selection in step with events: SelectStudy sets patient and study,
        /// SelectSeries sets the series, and SelectChild sets the image and sequence flag, each
        /// leaving the other fields as they are. Only ReadFile produces an outgoing call; actions
        /// not listed are ignored.
        /// </summary>
        public void Update(ViewerInfo info, ViewerAction action)
        {
            switch (action)
            {
                case ViewerAction.StartLoad:
                    {
                        // Clears every field, so the next ReadFile is classified as the first
                        // image of a new load.
                        _CurrentPatientID = "";
                        _CurrentStudyUID = "";
                        _CurrentSeriesUID = "";
                        _CurrentImageUID = "";
                        _IsCurrentSequence = false;
                        _CurrentSequenceString = "";
                        break;
                    }
                case ViewerAction.ReadFile:
                    {
                        ReadFileToView(info);
                        break;
                    }
                case ViewerAction.LoadFirstImage:
                    {
                        break;
                    }
                case ViewerAction.SelectChild:
                    {
                        // SelectChild leaves the sequence string unchanged, so sequence detection
                        // in ReadFileToView still compares against the string recorded at the
                        // first image.
                        _CurrentImageUID = info.SOPInstanceUID;
                        _IsCurrentSequence = info.IsSequence;
                        break;
                    }
                case ViewerAction.SelectSeries:
                    {
                        _CurrentSeriesUID = info.SeriesInstanceUID;
                        break;
                    }
                case ViewerAction.SelectStudy:
                    {
                        _CurrentPatientID = info.PatientID;
                        _CurrentStudyUID = info.StudyInstanceUID;
                        break;
                    }
            }
        }

        /// <summary>
        /// Classifies a read file against the current state and hands the result to the ReadFile
        /// delegate. Trace after StartLoad: file A (patient P, study S, series 1) gives
        /// LoadFirstImage and becomes current. File B in series 2 gives AddSeries. File C in series
        /// 1, not a sequence, gives AddImage. A file of patient Q gives AddFileToInactiveStudy.
        /// </summary>
        private void ReadFileToView(ViewerInfo info)
        {
            ViewerAction localAction;

            // A file is part of the active study when nothing is loaded yet, or when both patient
            // ID and study UID match the current ones. Any other file goes to an inactive study.
            if (_CurrentPatientID == "" ||
                (info.PatientID == _CurrentPatientID &&
                info.StudyInstanceUID == _CurrentStudyUID))
            {
                // Only the first file of the active study records its identifiers; later files
                // leave the state unchanged.
                if (_CurrentSeriesUID == "")
                {
                    _CurrentImageUID = info.SOPInstanceUID;
                    _IsCurrentSequence = info.IsSequence;
                    _CurrentSeriesUID = info.SeriesInstanceUID;
                    _CurrentStudyUID = info.StudyInstanceUID;
                    _CurrentPatientID = info.PatientID;
                    _CurrentSequenceString = info.SequenceString;
                    localAction = ViewerAction.LoadFirstImage;
                }
                else
                {
                    // A file in another series of the active study is added as a new series, and
                    // the current series does not change.
                    if (info.SeriesInstanceUID != _CurrentSeriesUID)
                    {
                        localAction = ViewerAction.AddSeries;
                    }
                    else
                    {
                        // Within the current series, sequence files are told apart by
                        // SequenceString: a different string starts a new sequence, and the same
                        // one adds a frame to it.
                        if (!info.IsSequence)
                        {
                            localAction = ViewerAction.AddImage;
                        }
                        else
                        {
                            if (info.SequenceString != _CurrentSequenceString)
                            {
                                localAction = ViewerAction.AddSequence;
                            }
                            else
                            {
                                localAction = ViewerAction.AddSequenceFrame;
                            }
                        }
                    }
                }
            }
            else
            {
                localAction = ViewerAction.AddFileToInactiveStudy;
            }
            // With no handler set, the computed action is discarded.
            if (_ReadFileHandler != null)
            {
                _ReadFileHandler(info, localAction);
            }
        }
    }


    /// <summary>
    /// Turns each action into one call on the delegate stored for it, skipping delegates that are
    /// null. Actions with no case here, such as StartLoad or ReadFile, cause no call.
    /// </summary>
    public class ViewerInteractions : IViewerObserver
    {
        private AddFirstImage _AddFirstImageHandler;
        private AddInactiveFile _AddInactiveFileHandler;
        private AddSeries _AddSeriesHandler;
        private AddImage _AddImageHandler;
        private AddSequence _AddSequenceHandler;
        private AddSequenceFrame _AddSequenceFrameHandler;
        private SelectStudy _SelectStudyHandler;
        private SelectSeries _SelectSeriesHandler;
        private SelectChild _SelectChildHandler;

        public AddFirstImage AddFirstImageHandler
        {
            get { return _AddFirstImageHandler; }
            set { _AddFirstImageHandler = value; }
        }
        public AddInactiveFile AddInactiveFileHandler
        {
            get { return _AddInactiveFileHandler; }
            set { _AddInactiveFileHandler = value; }
        }
        public AddSeries AddSeriesHandler
        {
            get { return _AddSeriesHandler; }
            set { _AddSeriesHandler = value; }
        }
        public AddImage AddImageHandler
        {
            get { return _AddImageHandler; }
            set { _AddImageHandler = value; }
        }
        public AddSequence AddSequenceHandler
        {
            get { return _AddSequenceHandler; }
            set { _AddSequenceHandler = value; }
        }
        public AddSequenceFrame AddSequenceFrameHandler
        {
            get { return _AddSequenceFrameHandler; }
            set { _AddSequenceFrameHandler = value; }
        }
        public SelectStudy SelectStudyHandler
        {
            get { return _SelectStudyHandler; }
            set { _SelectStudyHandler = value; }
        }
        public SelectSeries SelectSeriesHandler
        {
            get { return _SelectSeriesHandler; }
            set { _SelectSeriesHandler = value; }
        }
        public SelectChild SelectChildHandler
        {
            get { return _SelectChildHandler; }
            set { _SelectChildHandler = value; }
        }

        /// <summary>
        /// Each case passes the ViewerInfo through unchanged; the delegate decides what the view
        /// does with it.
        /// </summary>
        public void Update(ViewerInfo info, ViewerAction action)
        {
            switch (action)
            {
                case ViewerAction.LoadFirstImage:
                    {
                        if (_AddFirstImageHandler != null)
                        {
                            _AddFirstImageHandler(info);
                        }
                        break;
                    }
                case ViewerAction.AddFileToInactiveStudy:
                    {
                        if (_AddInactiveFileHandler != null)
                        {
                            _AddInactiveFileHandler(info);
                        }
                        break;
                    }
                case ViewerAction.AddSeries:
                    {
                        if (_AddSeriesHandler != null)
                        {
                            _AddSeriesHandler(info);
                        }
                        break;
                    }
                case ViewerAction.AddImage:
                    {
                        if (_AddImageHandler != null)
                        {
                            _AddImageHandler(info);
                        }
                        break;
                    }
                case ViewerAction.AddSequence:
                    {
                        if (_AddSequenceHandler != null)
                        {
                            _AddSequenceHandler(info);
                        }
                        break;
                    }
                case ViewerAction.AddSequenceFrame:
                    {
                        if (_AddSequenceFrameHandler != null)
                        {
                            _AddSequenceFrameHandler(info);
                        }
                        break;
                    }
                case ViewerAction.SelectChild:
                    {
                        if (_SelectChildHandler != null)
                        {
                            _SelectChildHandler(info);
                        }
                        break;
                    }
                case ViewerAction.SelectSeries:
                    {
                        if (_SelectSeriesHandler != null)
                        {
                            _SelectSeriesHandler(info);
                        }
                        break;
                    }
                case ViewerAction.SelectStudy:
                    {
                        if (_SelectStudyHandler != null)
                        {
                            _SelectStudyHandler(info);
                        }
                        break;
                    }
            }
        }
    }
}
