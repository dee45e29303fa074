/*
 * Models a procedure as a list of media items plus its ProcedureInfo, with the operations used to
 * add, find, remove, invert and collect those media for conversion and sending. Setting MyState
 * runs a hook for InProgress, Canceled or Completed. BasicProcedure leaves the hooks empty, and
 * ScheduledProcedure uses them to create, complete or cancel an MPPS step. Every subclass
 * constructor sets MyState to InProgress, so OnStart runs during construction. The allowed
 * conversion actions come from a virtual method that the base constructor calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Resources;

namespace DICOMCommon
{
    /// <summary>
    /// Basic class - accomodate the main properties of the medical procedure
    /// </summary>
    public class BasicProcedure : DICOMCommon.IProcedure
    {
        protected List<BaseMedia> _AllMedias;
        protected ProcedureInfo _ProcedureInfo;
        /// <summary>
        /// Filled by SetAvailableConversionActions while the base constructor runs.
        /// </summary>
        protected List<ConversionAction> _AllAvailableConversionActions;

        public List<ConversionAction> AllAvailableConversionActions { get { return _AllAvailableConversionActions; } }
        /// <summary>
        /// Counts every media item, converted or not, including a text report.
        /// </summary>
        public int FilesCount { get { return _AllMedias.Count; } }

        protected ProcedureState _MyState;
        public ProcedureState MyState
        {
            get { return _MyState; }
            set
            {
                // The state is stored before its hook runs, so a hook sees the new state. There is
                // no equality check: assigning the same state again reruns its hook, and states
                // other than the three listed are only stored.
                _MyState = value;
                switch (_MyState)
                {
                    case ProcedureState.InProgress:
                        OnStart();
                        break;
                    case ProcedureState.Canceled:
                        OnCancel();
                        break;
                    case ProcedureState.Completed:
                        OnCompleted();
                        break;
                }
            }
        }

        public BasicProcedure(ProcedureInfo pProcedureInfo)
        {
            _ProcedureInfo = pProcedureInfo;
            _AllMedias = new List<BaseMedia>();
            // This virtual call runs before any subclass constructor body, so an override must not
            // rely on fields a subclass sets in its constructor; the override in
            // QueryAdditionProcedure only rebuilds the list.
            SetAvailableConversionActions();
        }
        protected virtual void SetAvailableConversionActions()
        {
            _AllAvailableConversionActions = new List<ConversionAction>();
            _AllAvailableConversionActions.Add(ConversionAction.Convert);
            _AllAvailableConversionActions.Add(ConversionAction.ConvertAndSend);
            _AllAvailableConversionActions.Add(ConversionAction.CreateDICOMDIR);
        }

        public ProcedureInfo GetProcedureInfo()
        {
            return _ProcedureInfo;
        }

        /// <summary>
        /// Returns output paths of converted media only, in the order they were added; the array is
        /// empty if nothing is converted.
        /// </summary>
        public string[] GetFilesToSend()
        {
            List<string> proceduresToReturn = new List<string>();
            foreach (BaseMedia m in _AllMedias)
            {
                if (m.Converted)
                {
                    proceduresToReturn.Add(m.OutputPath);
                }
            }
            return proceduresToReturn.ToArray();
        }


        public List<FileMedia> GetAllTakenFiles()
        {
            List<FileMedia> toReturn = new List<FileMedia>();
            foreach (BaseMedia m in _AllMedias)
            {
                if (m is FileMedia)
                {
                    toReturn.Add(m as FileMedia);
                }
            }
            return toReturn;
        }

        public void AddMedia(BaseMedia media)
        {
            // Null is ignored instead of stored, so loops such as GetFilesToSend, which read
            // m.Converted, never meet a null item.
            if (media != null)
                _AllMedias.Add(media);
        }

        public void AddReport(string ReportText, bool UseUnicode)
        {
            // At most one text report is kept: an existing report gets the new text, and
            // UseUnicode is then not applied; otherwise a new report is appended.
            foreach (BaseMedia m in _AllMedias)
            {
                if (m is TextReportMedia) 
                {
                    (m as TextReportMedia).ReportText = ReportText;
                    return;
                }
            }
            _AllMedias.Add(new TextReportMedia(ReportText, UseUnicode)); 
        }

        public FileMedia GetMediaByFilePath(string path, string original)
        {
            foreach (BaseMedia m in _AllMedias)
            {
                if (m is FileMedia)
                {
                    // Matches on either the current path or the original path; the first match in
                    // list order wins, and null means no match.
                    if ((m as FileMedia).Path == path || (m as FileMedia).OriginalPath == original)
                        return (m as FileMedia);
                }
            }
            
            return null;
        }

        public void DeleteMedia(string path)
        {
            foreach (BaseMedia m in _AllMedias)
            {
                if (m is FileMedia)
                {
                    if ((m as FileMedia).Path == path)
                    { 
                        // Returning right after Remove ends the foreach before it steps on,
                        // because continuing to enumerate a List after changing it throws
                        // InvalidOperationException. Only the first item with that path is
                        // removed.
                        _AllMedias.Remove(m); 
                        return;
                    }
                }
            }
        }


        public List<BaseMedia> GetAllConvertedInstances()
        {
            List<BaseMedia> filesToSend = new List<BaseMedia>();
            foreach (BaseMedia m in _AllMedias)
            {
                if (m.Converted)
                {
                    filesToSend.Add(m);
                }
            }
            return filesToSend;
        }

        public MediaStudy PrepareStudy(ConversionParameters parameters, UpdateProgressBar pUpdateProgressBar)
        {
            MediaStudy toReturn = new MediaStudy(_ProcedureInfo, parameters, pUpdateProgressBar);
            // The whole media list is handed over, including items that are not converted.
            toReturn.LoadMedias(_AllMedias);
            return toReturn;
        }

        protected virtual void OnStart()
        {

        }
        protected virtual void OnCompleted()
        {

        }
        protected virtual void OnCancel()
        {

        }

        /// <summary>
        /// Only ImageMedia items are changed; all other media are skipped.
        /// </summary>
        public void InvertImages()
        {
            foreach (BaseMedia m in _AllMedias)
            {
                if (m is ImageMedia)
                {
                    (m as ImageMedia).FastInvert();
                }
            }
        }
    }

    public class ScheduledProcedure : BasicProcedure
    {
        /// <summary>
        /// Fixed at construction; it has no setter.
        /// </summary>
        private bool _SendMPPS;
        private MPPS _MPPS = null;
        public bool SendMPPS
        {
            get { return _SendMPPS; }
        }
        public bool IsMPPSValid
        {
            // _MPPS is assigned in the constructor before any other use, so this getter never
            // reads a null field.
            get { return _MPPS.IsValid; }
        }

        public ScheduledProcedure(ProcedureInfo pProcedureInfo, bool IfSendMPPS, NetConnectionInfo MWLConnection, DicomSecurity pDicomSecurity, bool inUseUnicode)
            : base(pProcedureInfo)
        {
            _SendMPPS = IfSendMPPS;
            // _MPPS must exist before the next line, because setting MyState runs OnStart, which
            // calls _MPPS.Create when sending is enabled.
            _MPPS = new MPPS(MWLConnection, pProcedureInfo, pDicomSecurity, inUseUnicode);
            MyState = ProcedureState.InProgress;
        }

        protected override void OnStart()
        {
            if (_SendMPPS)
            {
                _MPPS.Create();
            }
        }
        protected override void OnCompleted()
        {
            if (_SendMPPS)
            {
                // Completion is reported only when sending is enabled and the MPPS is valid, and
                // it carries only the converted instances.
                if (_MPPS.IsValid)
                {
                    _MPPS.SendMPPS(MPPS.PPSState.COMPLETED, GetAllConvertedInstances()); 
                }
            }
        }
        protected override void OnCancel()
        {
            if (_SendMPPS)
            {
                if (_MPPS.IsValid)
                {  
                    // Cancel goes out under the same two conditions as completion: sending enabled
                    // and a valid MPPS.
                    _MPPS.Cancel();    
                }
            }

        }
    }

    public class ManualProcedure : BasicProcedure
    {
        public ManualProcedure(ProcedureInfo pProcedureInfo)
            : base(pProcedureInfo)
        {
            MyState = ProcedureState.InProgress;
        }
    }

    public class AdditionProcedure : BasicProcedure
    {
        public AdditionProcedure(ProcedureInfo pProcedureInfo) : base(pProcedureInfo)
        {
            MyState = ProcedureState.InProgress;
        }
    }

    public class QueryAdditionProcedure : AdditionProcedure
    {
        public QueryAdditionProcedure(ProcedureInfo pProcedureInfo) : base(pProcedureInfo)
        {
            // The AdditionProcedure constructor has already set InProgress, so this second
            // assignment runs OnStart again; for this class that hook is empty.
            MyState = ProcedureState.InProgress;
        }

        /// <summary>
        /// Limits this procedure to convert-and-send, replacing the base list of three actions.
        /// </summary>
        protected override void SetAvailableConversionActions()
        {
            _AllAvailableConversionActions = new List<ConversionAction>();
            _AllAvailableConversionActions.Add(ConversionAction.ConvertAndSend);
        }
    }

    public class LocalArchiveAdditionProcedure : AdditionProcedure
    {
        public LocalArchiveAdditionProcedure(ProcedureInfo pProcedureInfo) : base(pProcedureInfo)
        {
            MyState = ProcedureState.InProgress;
        }
    }
}
