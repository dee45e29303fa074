using System;
using System.Runtime.InteropServices;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

namespace DICOMCommon
{
    /// <summary>
    /// The class provides access to query the worklist from the PACS
    /// </summary>
    public partial class MWQuery
    {
        /// <summary>
        /// Subscribers receive each entry with the current cancel flag, so an entry that arrives
        /// after Cancel() is still delivered with Cancel = true. ErrMess is always empty here.
        /// </summary>
        public delegate void MWQueryResultUpdatingHook(MWQueryEntry newRec, bool Cancel, string ErrMess);
        public event MWQueryResultUpdatingHook MWQueryResultUpdatingHookHandler;

        /// <summary>
        /// Set only by Cancel(). It is checked in the response callback, so a query stops at the
        /// next received item, not immediately.
        /// </summary>
        private bool _Canceled = false;
        /// <summary>
        /// Counts the responses that arrived after cancellation. Its first increment marks that the
        /// cancel exception has already been thrown once.
        /// </summary>
        private int _CancelCount = 0;
        private bool _UseUnicode = false;
        /// <summary>
        /// The property which determines whether we will apply UTF8 as SpecificCharacterSet
        /// </summary>
        public bool UseUnicode { get { return _UseUnicode; } set { _UseUnicode = value; } }

        public bool WasCanceled()
        {
            return _Canceled;
        }

        /// <summary>
        /// The station name of the device that requested the worklist for example
        /// </summary>
        public string StationName { get; set; }
        /// <summary>
        /// The date in YearMonthDay or YearMonthDay-YearMonthDay format
        /// </summary>
        public string DateRange { get; set; }
        /// <summary>
        /// The time in HourMinuteSecond or HourMinuteSecond-HourMinuteSecond format
        /// </summary>
        public string TimeRange { get; set; }
        /// <summary>
        /// The AE title of the MWL server
        /// </summary>
        public string TargetAE { get; set; }
        /// <summary>
        /// Modality of interest for the Worklist (example "OT")
        /// </summary>
        public string Modality { get; set; }
        /// <summary>
        /// Only workitems with patient name matched to this element will be received from the MWL server
        /// </summary>
        public string PatientName { get; set; }
        /// <summary>
        /// Only workitems with patient ID matched to this element will be received from the MWL server
        /// </summary>
        public string PatientID { get; set; }
        /// <summary>
        /// Only workitems with accession number matched to this element will be received from the MWL server
        /// </summary>
        public string AccessionNumber { get; set; }
        /// <summary>
        /// Only workitems with requested procedure ID matched to this element will be received from the MWL server
        /// </summary>
        public string RequestedProcedureID { get; set; }
        /// <summary>
        /// if the query is advanced - AE title, time and date ranges will be included to the request.
        /// </summary>
        public bool AdvancedFilter { get; set; }
        /// <summary>
        /// If the custom filter is enabled only worklist for today will be requested.
        /// </summary>
        public bool IsToday { get; set; }
        /// <summary>
        /// True if we want to request only the items for the  the same AE title as the device. 
        /// </summary>
        public bool ThisAE { get; set; }
        /// <summary>
        /// If ThisAE is true - only work items for this AE title will be searched
        /// </summary>
        public string ThisAETitle { get; set; }

        /// <summary>
        /// Defaults to an empty string and is trimmed in the constructor.
        /// </summary>
        public string Occupation { get; set; }
        
        public string PatientLocation { get; set; }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="MWQuery"/> class.
        /// </summary>
        /// <param name="inStationName">Name of the station.</param>
        /// <param name="inDateRange">The date range.</param>
        /// <param name="inTimeRange">The time range.</param>
        /// <param name="inAdvancedFilter">if set to <c>true</c> [in advanced filter].</param>
        /// <param name="inTargetAE">The target AE - handler of MWL</param>
        /// <param name="inModality">The modality.</param>
        /// <param name="inIsToday">if set to <c>true</c> [in is today].</param>
        /// <param name="inThisAE">if set to <c>true</c> [in this AE].</param>
        /// <param name="inThisAETitle">The in this AE title.</param>
        /// <param name="inPatientID">The in patient ID.</param>
        /// <param name="inPatientName">Name of the in patient.</param>
        /// <param name="inAccessionNumber">The in accession number.</param>
        /// <param name="inRequestedProcedureID">The in requested procedure ID.</param>
        public MWQuery(
            string inStationName,
            string inDateRange,
            string inTimeRange,
            bool inAdvancedFilter,
            string inTargetAE,
            string inModality,
            bool inIsToday,
            bool inThisAE,
            string inThisAETitle,
            string inPatientID,
            string inPatientName,
            string inAccessionNumber,
            string inRequestedProcedureID,
            bool inUseUnicode,
            string inOccupation = "",
            string inPatientLocation = "")
        {
            // Every string argument except DateRange, TimeRange and Modality is trimmed, so those
            // must not be null or the constructor throws NullReferenceException. The three
            // untrimmed values are stored exactly as given.
            _UseUnicode = inUseUnicode;
            StationName = inStationName.Trim();
            DateRange = inDateRange;
            TimeRange = inTimeRange;
            Modality = inModality;
            PatientName = inPatientName.Trim();
            PatientID = inPatientID.Trim();
            AccessionNumber = inAccessionNumber.Trim();
            RequestedProcedureID = inRequestedProcedureID.Trim();

            TargetAE = inTargetAE.Trim();
            IsToday = inIsToday;
            ThisAE = inThisAE;
            ThisAETitle = inThisAETitle.Trim();
            AdvancedFilter = inAdvancedFilter;
            Occupation = inOccupation.Trim();
            PatientLocation = inPatientLocation.Trim();
        }

        /// <summary>
        /// Sets the _Canceled private member to TRUE - so that the update of MWEntries will be halted 
        /// </summary>
        public void Cancel()
        {
           _Canceled = true;
        }

        /// <summary>
        /// The TargetAE argument is the one used for the association. The TargetAE property is
        /// stored but not read by the identifier builder.
        /// </summary>
        public void Run(int TimeOut, string LocalAE, string TargetAE, string Host, ushort Port, string LogName, bool useTLS, DicomSecurity ds)
        {
            PerformQuery(BuildQueryIdentifier(), TimeOut, LocalAE, TargetAE, Host, Port, LogName, useTLS, ds);
        }

        void PerformQuery(rzdcxLib.DCXOBJ query, int TimeOut, string LocalAE, string TargetAE, string Host, ushort Port, string LogName, bool useTLS, DicomSecurity ds)
        {
            PACSInteraction.Find(query, rzdcxLib.DCXREQ.WorklistFind, OnQueryResponseRecieved, TimeOut, LocalAE, TargetAE, Host, Port, LogName, useTLS, ds, SecurityType.MWLClient);
        }

        /// <summary>
        /// Called for each worklist item received from the server.
        /// Passes the new entry to the subscribers and aborts the query if it was canceled.
        /// </summary>
        /// <param name="obj"></param>
        private void OnQueryResponseRecieved(rzdcxLib.DCXOBJ obj)
        {
            MWQueryEntry newRec = new MWQueryEntry(obj);
            if (MWQueryResultUpdatingHookHandler != null) MWQueryResultUpdatingHookHandler(newRec, _Canceled, "");

            // A callback that arrives after the cancel exception has already been thrown aborts
            // the calling thread instead of throwing a second time.
            if (_CancelCount > 0) Thread.CurrentThread.Abort();

            if (_Canceled)
            {
                ++_CancelCount;
                // 0x80004004 is the standard COM E_ABORT HRESULT. The unchecked cast keeps the
                // negative int value without an overflow error.
                int COMException_CANCELED = unchecked((int)0x80004004);
                // Throwing out of the response callback is what stops the query. The first
                // callback after Cancel() takes this path.
                throw new System.Runtime.InteropServices.COMException("Query canceled", COMException_CANCELED);
            }
        }

        /// <summary>
        /// Build Query Identifier - Sets the Stationname, Date Range etc to the search identifier, which is then submitted to the MWL server
        /// </summary>
        /// <returns></returns>
        private rzdcxLib.DCXOBJ BuildQueryIdentifier()
        {
            rzdcxLib.DCXOBJ seqObj = null;
            rzdcxLib.DCXELM elem = null;
            rzdcxLib.DCXOBJIterator seqIter = null;
            rzdcxLib.DCXOBJ queryObject = MWQueryEntry.CreateQueryObject(this);

            // Elements inserted with no value act as return keys in a worklist query: they match
            // anything and ask the server to fill them in.
            seqObj = new rzdcxLib.DCXOBJ();
            elem = new rzdcxLib.DCXELM();
            
            elem.Init((int)rzdcxLib.DICOM_TAGS_ENUM.ScheduledStationAETitle);
            // In advanced mode the station filter is StationName. Otherwise it is ThisAETitle only
            // when ThisAE is set, and an empty value matches every station.
            if (AdvancedFilter)
                elem.Value = StationName;
            else
                elem.Value = ThisAE ? ThisAETitle : "";
            seqObj.insertElement(elem);

            elem.Init((int)rzdcxLib.DICOM_TAGS_ENUM.Modality);
            // Outside advanced mode Modality stays empty, so items of every modality are returned.
            if (AdvancedFilter) elem.Value = Modality;
            seqObj.insertElement(elem);

            elem.Init((int)rzdcxLib.DICOM_TAGS_ENUM.ScheduledProcedureStepStartDate);
            // Advanced mode sends DateRange as given, for example "YYYYMMDD-YYYYMMDD", and ignores
            // IsToday. Without either flag the date is empty and matches every day.
            if (AdvancedFilter)
                elem.Value = DateRange;
            else if (IsToday)
                elem.Value = DateTime.Now;
            seqObj.insertElement(elem);

            elem.Init((int)rzdcxLib.DICOM_TAGS_ENUM.ScheduledProcedureStepStartTime);
            // TimeRange is only applied in advanced mode.
            if (AdvancedFilter) elem.Value = TimeRange;
            seqObj.insertElement(elem);

            elem.Init((int)rzdcxLib.DICOM_TAGS_ENUM.ScheduledProcedureStepDescription);
            seqObj.insertElement(elem);
            elem.Init((int)rzdcxLib.DICOM_TAGS_ENUM.ScheduledProcedureStepID);
            seqObj.insertElement(elem);

            // This is the same object as queryObject, not a copy, so the sequence ends up inside
            // the identifier that is returned.
            rzdcxLib.DCXOBJ seqQueryObj = queryObject;
            seqIter = new rzdcxLib.DCXOBJIterator();
            seqIter.Insert(seqObj);

            // Step-level keys belong inside the Scheduled Procedure Step Sequence, here as a
            // single item, rather than at the top level of the identifier.
            elem.Init((int)rzdcxLib.DICOM_TAGS_ENUM.ScheduledProcedureStepSequence);
            elem.Value = seqIter;
            seqQueryObj.insertElement(elem);

            return queryObject;
        }
    }
}
