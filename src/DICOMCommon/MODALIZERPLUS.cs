/*
 * Receives DICOM instances over the network and files them by study and series, runs study-level
 * queries and retrievals against a remote node, and holds the TLS settings these operations use. A
 * DICOMListener, made by ListenerFactory, runs a background thread that accepts associations. For
 * each incoming C-STORE the toolkit asks FileSaver for a temporary file name. FileSaver then reads
 * that file, moves it to storagePath\StudyUID\SeriesUID\SopUID.dcm and returns its header fields
 * as an ArchiveItem. DicomMove uses the same FileSaver steps when it retrieves a study by C-GET or
 * C-MOVE, and DICOMQuery turns each study-root C-FIND response into a DicomQueryEntry.
 * DicomSecurity keeps one listener setting and a list of per-destination client settings, each
 * turned into a new rzdcxLib security context on request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Xml.Serialization;
using System.Web.Services;
using System.Diagnostics;
using System.Net.Sockets;
using System.Resources;
using System.IO;
using System.Security.Cryptography;

namespace DICOMCommon
{
    public static class ListenerFactory
    {
        /// <summary>
        /// Builds a listener and attaches whichever handlers are not null. The listener is returned
        /// without Start being called, so no port is opened here.
        /// </summary>
        public static IListener CreateListener(string pMonitorPath, string pAETitle, ushort pPort
            , OnNewFile   onNewFile, DICOMListenerOnError onError, DicomSecurity pDicomSecurity ,bool   pUseUnicode)
        {
            DICOMListener newListener=   new DICOMListener(pMonitorPath, pAETitle, pPort, pDicomSecurity, pUseUnicode);
            if (onError != null)
                newListener.OnErrorHandler += onError;
            if (onNewFile != null)
                newListener.OnNewFileEvent += onNewFile;
            return newListener;
        }
    }
}
namespace DICOMCommon
{
    internal partial class DICOMListener : IListener
    {
        /// <summary>
        /// The acceptor is created by the worker thread and kept in this field so that Stop,
        /// running on another thread, can close it. It is null until the first worker has started.
        /// </summary>
        rzdcxLib.DCXACC acc;
        public event OnConnectionEvent OnConnection;
        public event DICOMListenerOnError OnErrorHandler;
        public event OnConnectionStarted OnConnectionStartedEvent;
        public event OnConnectionEnded OnConnectionEndedEvent;
        public event OnNewFile OnNewFileEvent;

        /// <summary>
        /// This is the worker loop's condition: Start sets it, Stop clears it, and the worker
        /// clears it itself when the port cannot be opened.
        /// </summary>
        private bool _IsRunning = false;
        private bool _UseTLS = false;
        /// <summary>
        /// Charset name handed to FileSaver.StoreDoneCb for text fields: "UTF-8" when the listener
        /// is built with pUseUnicode, otherwise "ASCII".
        /// </summary>
        private string _Charset = "";

        protected System.Threading.Thread _WorkerThread;
        private bool IsTimeout  = false;
        private bool AbortActive = false;
        private FileSaver  fSaver;
        /// <summary>
        /// Read from the FileSaver, so it carries the single trailing backslash added in the
        /// constructor.
        /// </summary>
        private string MonitorPath
        {
            get { return fSaver.m_storagePath; }
        }
        private string AETitle;
        private ushort Port;
        private DicomSecurity _DicomSecurity;

        public bool IsRunning
        {
            get
            {
                return _IsRunning;
            }
        }
        
        /// <summary>
        /// Only stores settings; no network work starts until Start. A monitor path with or without
        /// a trailing backslash ends up with exactly one, and the FileSaver creates the folder at
        /// once if it is missing.
        /// </summary>
        public DICOMListener(string pMonitorPath, string pAETitle, ushort pPort, DicomSecurity pDicomSecurity, bool pUseUnicode)
        {
            _Charset = pUseUnicode ? "UTF-8":"ASCII";
            _DicomSecurity = pDicomSecurity;
            fSaver = new FileSaver(pMonitorPath+ (pMonitorPath.EndsWith("\\")?"": "\\"));
            AETitle = pAETitle;
            Port = pPort;
        }
        public void Start(bool pUseTLS)
        {
            // Recreates the folder in case it was removed after construction.
            if (!System.IO.Directory.Exists(MonitorPath))
            {
                System.IO.Directory.CreateDirectory(MonitorPath);
            }
            // The flags are reset before a thread is started, so a new worker sees _IsRunning as
            // true when its loop begins.
            _UseTLS = pUseTLS;
            _IsRunning = true;
            IsTimeout = false;
            AbortActive = false;
            // A new thread is made only when none exists, or when the previous one never started
            // or has finished. If Start is called while a worker is alive, it only resets the
            // flags above, and the running worker keeps the TLS choice it read when it started.
            if (_WorkerThread == null || (_WorkerThread.ThreadState &
            (System.Threading.ThreadState.Unstarted | System.Threading.ThreadState.Stopped)) != 0)
            {
                _WorkerThread = new
                    System.Threading.Thread(this.WorkerMethod);
                // A background thread does not keep the process alive on exit.
                _WorkerThread.IsBackground = true;
                _WorkerThread.Start();
                // Joining the current thread only waits out the timeout, so this pauses the caller
                // for 500 ms and gives the new worker time to begin waiting for connections.
                System.Threading.Thread.CurrentThread.Join(500);
            }
        }
        public void Stop()
        {
            // Cleared first so that the worker loop exits after its current wait.
            _IsRunning = false;
            if (_WorkerThread != null && _WorkerThread.IsAlive)
            {
                try
                {
                    // Closing the port ends the worker's wait at once, so a restart can listen
                    // on it again. An association in progress is aborted.
                    if (acc != null)
                        acc.Stop();

                    // This pauses the caller for one second, giving the worker time to see the
                    // cleared flag and leave its loop. The reference is then dropped so that the
                    // next Start creates a new thread.
                    System.Threading.Thread.CurrentThread.Join(1000);
                    _WorkerThread = null;
                }
                catch (System.Exception ex)
                {

                }
            }
        }

        /// <summary>
        /// Serves associations one after the other until Stop, waking every second to see the
        /// flag. A port that cannot be opened ends the listener; a failed association is reported
        /// and the next one is served.
        /// </summary>
        private void WorkerMethod()
        {
            // Created on the worker thread itself. The handlers below are the toolkit's callbacks
            // for the stages of each association.
            acc = new rzdcxLib.DCXACC();
            acc.OnConnection += OnConnectionEventHandler;
            acc.OnStoreSetup += OnStoreSetupEventHandler;
            acc.OnStoreDone += OnStoreDoneEventHandler;
            acc.OnTimeout += OnTimeoutEventHandler;
            acc.OnCommitResult += OnCommitResultEventHandler;
            // Becomes true after the first WaitForConnection call that returns normally. Before
            // that, a failure means the port or the TLS setup is unusable, and the worker ends.
            bool listening = false;
            try
            {
                // With TLS, the listener settings must already be registered in DicomSecurity; see
                // GetListenerSecurityContext.
                if (_UseTLS)
                    acc.SecurityContext = _DicomSecurity.GetListenerSecurityContext();
                while (_IsRunning)
                {
                    try
                    {
                        // Each call waits about one second, as set by the last argument. A call
                        // that returns without an association just loops back to recheck
                        // _IsRunning.
                        acc.WaitForConnection(AETitle, Port, 1);
                        listening = true;
                    }
                    catch (Exception ex)
                    {
                        // Before the first success, the exception goes to the outer handler and
                        // stops the listener. After it, the exception is reported and the loop
                        // goes on to the next association.
                        if (!listening)
                            throw;
                        if (OnErrorHandler != null)
                            OnErrorHandler(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                // Marks the listener as stopped so IsRunning reports false, then reports the
                // cause.
                _IsRunning = false;
                if (OnErrorHandler != null)
                    OnErrorHandler(ex);
            }
            finally
            {
                // Runs on every exit path, so the port is closed even after a failure. Stop may
                // already have closed it.
                acc.Stop();
            }
        }

        public void AbortActiveAssociations()
        {
            AbortActive = true;
        }

        /// <summary>
        /// Every association is accepted. Subscribers to OnConnection learn the calling title,
        /// called title and host, but they cannot refuse the association.
        /// </summary>
        private void OnConnectionEventHandler(string callingTitle, string calledTitle, string callingHost, ref bool acceptConnection)
        {
            if (OnConnection != null)
                OnConnection(callingTitle, calledTitle, callingHost);
            acceptConnection = true;
        }
        /// <summary>
        /// Hands the toolkit this listener's next temporary name: the storage path plus dcm1.dcm,
        /// dcm2.dcm and so on.
        /// </summary>
        private void OnStoreSetupEventHandler(ref string filename)
        {
            filename = fSaver.StoreSetupCb(); 
        }
        private void OnTimeoutEventHandler()
        {
            IsTimeout = true;
        }
        
        /// <summary>
        /// Runs after each C-STORE. FileSaver moves the temporary file into its study and series
        /// folder and reads the header, and m_newFile then holds the final path passed to
        /// subscribers. An item whose patient ID and study UID both read empty is passed on as
        /// null. Whenever this method returns, the store is accepted; an exception from StoreDoneCb
        /// propagates before accept is set.
        /// </summary>
        private void OnStoreDoneEventHandler(string filename, bool status, ref bool accept)
        {
            ArchiveItem newinfo = null;
            fSaver.StoreDoneCb(filename, _Charset, out newinfo);
            if ("" == newinfo.Patient_ID && "" == newinfo.Study_Instance_UID)
            {
                newinfo = null; // no header reading!!
            }
            if (OnNewFileEvent != null)
            {
                OnNewFileEvent(newinfo, fSaver.m_newFile);
            }
            accept = true;
        }


        private void OnCommitResultEventHandler(bool status, string transactionUID, string succeededInstances, string failedInstances)
        {

        }
    }

    /// <summary>
    /// Owns one storage folder and is used by the setup and done callbacks of a single listener or
    /// a single move. StoreSetupCb hands out temporary names, and StoreDoneCb moves each file into
    /// place and leaves its final path in m_newFile, which callers read right after. Names are
    /// built by plain concatenation, so the storage path must end in a backslash, as both callers
    /// ensure.
    /// </summary>
    public class FileSaver
    {
    /// <summary>
    /// Counts the names handed out, starting from zero, so the first temporary file is dcm1.dcm. It
    /// is never reset, so names stay distinct for the life of this object.
    /// </summary>
    private int  _filecount = 0;
    /// <summary>
    /// Final path of the most recently stored file. It is set by StoreDoneCb and read by the
    /// callbacks right after that call returns.
    /// </summary>
    public string m_newFile;
	public string m_storagePath;
        public FileSaver(string p_storagePath)
	{
		// A null or empty path is rejected before any folder is touched.
		if(p_storagePath == null||p_storagePath == string.Empty)
			throw new System.ApplicationException("storage path is empty!");
		m_storagePath = p_storagePath;
        if (!System.IO.Directory.Exists(m_storagePath))
		    System.IO.Directory.CreateDirectory(m_storagePath);
	}

    /// <summary>
    /// The counter is incremented before use. With three earlier calls, this returns m_storagePath
    /// + "dcm4.dcm".
    /// </summary>
    public string StoreSetupCb()
    {
        return m_storagePath + "dcm" + (++_filecount).ToString() + ".dcm";  
    }

    /// <summary>
    /// GetFullPath normalizes both paths, so segments such as .. are resolved before the prefix
    /// check. The separator is appended so that a sibling folder whose name merely begins with the
    /// storage folder's name fails: a path in store2 does not start with store\. The comparison
    /// ignores case.
    /// </summary>
    private bool IsInsideStoragePath(string path)
    {
        string basePath = Path.GetFullPath(m_storagePath);
        if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            basePath += Path.DirectorySeparatorChar;
        return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
    }



    /// <summary>
    /// Opens the received file and reads its identifiers, then moves it to
    /// m_storagePath\StudyUID\SeriesUID\SopUID.dcm and returns its header fields in rowInfo.
    /// m_newFile is set before the move. An existing file at the target is deleted first, so a
    /// resent instance replaces the earlier copy.
    /// </summary>
    public void StoreDoneCb(string FileName, string charset, out ArchiveItem  rowInfo)
    { 
         
        rzdcxLib.DCXOBJ pTest = new rzdcxLib.DCXOBJClass();
        
        pTest.openFile(FileName);

        // The study and SOP UIDs are read with an empty third argument. The patient text fields
        // below are read with the caller's charset instead.
        string studyInstanceUID = DCXFunctions.GetElementValueAsString(pTest, (int)rzdcxLib.DICOM_TAGS_ENUM.studyInstanceUID, string.Empty);
        string seriesInstanceUID; 
        try
        {
            // Read directly from the element rather than through DCXFunctions. A missing element
            // or value throws and gives the folder name Undefined, so all such instances of a
            // study share one folder.
            seriesInstanceUID = pTest.getElementByTag((int)rzdcxLib.DICOM_TAGS_ENUM.seriesInstanceUID).Value.ToString();
        }
        catch (System.Exception e)
        {
            // default value in case there is an error:
            seriesInstanceUID = "Undefined";
        }

        string sopInstanceUID = DCXFunctions.GetElementValueAsString(pTest, (int)rzdcxLib.DICOM_TAGS_ENUM.sopInstanceUID, string.Empty);

        string patientID = DCXFunctions.GetElementValueAsString(pTest, (int)rzdcxLib.DICOM_TAGS_ENUM.patientID, charset);
        // The text <null> for the patient ID is treated as no value.
        if (patientID == "<null>")
            patientID = string.Empty;
        // For study UID 1.2 and series UID 1.2.3, the folder is m_storagePath + "1.2\1.2.3".
        string fullPath = m_storagePath + studyInstanceUID + "\\" + seriesInstanceUID;
        // The UIDs come from the received file, so an identifier containing .. could place the
        // folder or the file outside storage. Both the folder and the final file name are
        // therefore checked.
        if (!IsInsideStoragePath(fullPath) || !IsInsideStoragePath(fullPath + "\\" + sopInstanceUID + ".dcm"))
        {
            // The file object is released before throwing. The temporary file stays where the
            // toolkit wrote it.
            DCXFunctions.ReleaseComObject(pTest);
            throw new ApplicationException("Received file identifiers do not form a path inside the storage folder!");
        }
        // CreateDirectory also succeeds when the folder already exists and returns its
        // DirectoryInfo, so this branch is taken whenever the call does not throw.
        if (System.IO.Directory.CreateDirectory(fullPath) != null)
        {
            m_newFile = fullPath + "\\" + sopInstanceUID + ".dcm";
        }

        // The arguments are positional in ArchiveItem's constructor. Only the header values are
        // read here; the constants and DateTime.Now fill the other slots in order, so any change
        // to that parameter order must be mirrored here.
        rowInfo = new ArchiveItem(-1
        , patientID
        , DCXFunctions.GetElementValueAsString(pTest, (int)rzdcxLib.DICOM_TAGS_ENUM.PatientsName, charset)
        , DCXFunctions.GetElementValueAsString(pTest, (int)rzdcxLib.DICOM_TAGS_ENUM.PatientsSex, string.Empty)
        , DCXFunctions.GetElementValueAsString(pTest, (int)rzdcxLib.DICOM_TAGS_ENUM.PatientsBirthDate, string.Empty)
        , studyInstanceUID
        , DCXFunctions.GetElementValueAsString(pTest, (int)rzdcxLib.DICOM_TAGS_ENUM.StudyDate, string.Empty)
        , string.Empty
        , DateTime.Now
        , DCXFunctions.GetElementValueAsString(pTest, (int)rzdcxLib.DICOM_TAGS_ENUM.AccessionNumber, string.Empty)
        , String.Empty
        , string.Empty
        , -1
        , DCXFunctions.GetElementValueAsString(pTest, (int)rzdcxLib.DICOM_TAGS_ENUM.InstitutionName, charset)
        , 1
        , 1
    , DCXFunctions.GetElementValueAsString(pTest, (int)rzdcxLib.DICOM_TAGS_ENUM.StudyDescription, charset)
    , DCXFunctions.GetElementValueAsString(pTest, (int)rzdcxLib.DICOM_TAGS_ENUM.Modality, string.Empty)
    , DCXFunctions.GetElementValueAsString(pTest, (int)rzdcxLib.DICOM_TAGS_ENUM.BodyPartExamined, string.Empty)
    );
        // Released before the delete and the move. From here on, only the file on disk is used.
        DCXFunctions.ReleaseComObject(pTest);
        // File.Move throws when the destination exists, so an earlier copy of the same SOP
        // instance is removed first.
        if (System.IO.File.Exists(m_newFile))
        {
            System.IO.File.Delete(m_newFile);
        }
        try
        {
            System.IO.File.Move(FileName, m_newFile);
        }
        catch (Exception e)
        {
            // Wraps the failure with the original as its inner exception. By this point the header
            // has been read and the target folder created.
            throw new ApplicationException("Cannot Move file!", e);
        }
    }
}

}
namespace DICOMCommon
{
    /// <summary>
    /// Retrieves one study, named by a DicomQueryEntry, into a destination folder and reports
    /// progress through the delegates given to the constructor. Cancel only sets a flag; the
    /// response handler turns that flag into an exception inside the toolkit's call.
    /// </summary>
    public class DicomMove
    {
        private bool _useUnicode;
        private FileSaver fSaver;

        #region Functions to Register.
        public delegate void MoveProgress(ushort status, ushort remaining, ushort completed, ushort failed, ushort warning, string ErrorMess);
        public delegate void OnMoveOperationEnded(DicomMove	move,ushort status,ushort remaining,ushort completed,ushort failed,ushort warning);
        public delegate void StoreProgress(string storedFileName);

        #endregion
        private DicomQueryEntry _qe;
        private RetriveMethod _RetriveMethod;
        /// <summary>
        /// Stays empty until Run fails or a response reports failed instances. A later response or
        /// exception can overwrite it.
        /// </summary>
        private string _errMsg = "";
        public string DestinationFolder
        {
            get { return  fSaver.m_storagePath; }
        }

        public bool WasCanceled()
        {
            return _Canceled;
        }

        public string ErrMessage
        {
            get { return _errMsg; }
        }
 
        /// <summary>
        /// Set by Cancel and read by the response handler and by Run's error handling.
        /// </summary>
        private bool _Canceled = false;
        /// <summary>
        /// Counts the cancel exceptions already thrown. Any response arriving after one was thrown
        /// aborts the current thread.
        /// </summary>
        private int _CancelCount = 0;

        private DicomMove.MoveProgress _moveProgress = null;
        private DicomMove.StoreProgress _storeProgress = null;
        /// <summary>
        /// Either delegate may be null. The folder is given one trailing backslash and is created
        /// at once by FileSaver if missing.
        /// </summary>
        public DicomMove(DicomMove.MoveProgress updateFunc
            , DicomMove.StoreProgress loadFunc, DicomQueryEntry QE,
            string StoreDirectory, bool useUnicode = false)
        {
            _moveProgress = updateFunc;
            _storeProgress = loadFunc;
            _CancelCount = 0;
            _qe = QE;
            fSaver = new FileSaver(StoreDirectory + (StoreDirectory.EndsWith("\\") ? "" : "\\"));
            _useUnicode = useUnicode;
        }


        public void Cancel()
        {
            _Canceled = true;
        }

        /// <summary>
        /// Retrieves the study: by C-GET, or by C-MOVE to this application. In external
        /// application mode (no running listener) the move receives its own C-STOREs on
        /// storageLocalPort; otherwise the listener receives them. Errors end in ErrMessage.
        /// </summary>
        public void Run(int TimeOut, string LocalAE, string TargetAE, string Host, ushort Port, ushort StorageLocalPort, string LogPath, bool ExtAppMode, bool UseTLS, DicomSecurity ds, int RetrieveMethod)
        {
            // The int is cast to RetriveMethod. Only CGet selects C-GET; any other value leads to
            // a move.
            _RetriveMethod = (RetriveMethod)RetrieveMethod;
            rzdcxLib.DCXAPP app = new rzdcxLib.DCXAPP();
            app.LogLevel = GlobalObjects.LogLevel;
            // The log file name within LogPath is fixed, so every Run logs to the same file name.
            app.StartLogging(System.IO.Path.Combine(LogPath, "LastMove.log"));
            app.ConnectionTimeout = TimeOut;
            rzdcxLib.DCXREQ request = new rzdcxLib.DCXREQ();
            try
            {
                // With TLS, client settings are looked up by StorageClient, TargetAE, Host and
                // Port. When no entry matches, the context assigned is null.
                if (UseTLS)
                    request.SecurityContext = ds.GetClientSecurityContext(SecurityType.StorageClient, TargetAE, Host, Port.ToString());
                request.OnMoveResponseRecievedEx += OnMoveResponseRecievedEx;
                // C-GET responses carry the same counters as C-MOVE responses, so both go to one
                // handler.
                request.OnGetResponseRecieved += OnMoveResponseRecievedEx;
                request.OnStoreSetup += OnStoreSetupEventHandler;
                request.OnStoreDone += OnStoreDoneEventHandler;
                // C-GET brings the instances back on the same association, and MoveAndStore
                // receives them on StorageLocalPort. Otherwise the move destination is LocalAE
                // itself, and the listener has to receive the stores.
                if (_RetriveMethod == RetriveMethod.CGet)
                    request.Get(LocalAE, TargetAE, Host, Port, CreateRetriveQuery());
                else if (ExtAppMode)
                    request.MoveAndStore(LocalAE, TargetAE, Host, Port, CreateRetriveQuery(), StorageLocalPort);
                else
                    request.Move(LocalAE, TargetAE, Host, Port, LocalAE, CreateRetriveQuery());
            }
            catch (Exception ex)
            {
                // A cancel surfaces here as the COMException thrown from the response handler, so
                // it leaves no error text. WasCanceled tells a cancel apart from a clean finish.
                _errMsg = _Canceled ? "" : ex.Message;
            }
            finally
            {
                // Runs whether or not the retrieve failed, so the log is always flushed and
                // closed.
                app.FlushLog();
                app.StopLogging();
            }
        }

        /// <summary>
        /// Builds a study-level key from the patient name, patient ID and study UID of the entry
        /// given to the constructor. One element object is re-initialized for each tag and inserted
        /// after its value is set.
        /// </summary>
        private rzdcxLib.DCXOBJ CreateRetriveQuery()
        {
            rzdcxLib.DCXOBJ retObj = new rzdcxLib.DCXOBJClass();
            rzdcxLib.DCXELM retElm = new rzdcxLib.DCXELMClass();

            retElm.Init((int)rzdcxLib.DICOM_TAGS_ENUM.QueryRetrieveLevel);
            retElm.Value = "STUDY";
            retObj.insertElement(retElm);

            retElm.Init((int)rzdcxLib.DICOM_TAGS_ENUM.PatientsName);
            retElm.Value = _qe.PatientName;
            retObj.insertElement(retElm);

            retElm.Init((int)rzdcxLib.DICOM_TAGS_ENUM.patientID);
            retElm.Value = _qe.PatientID;
            retObj.insertElement(retElm);

            retElm.Init((int)rzdcxLib.DICOM_TAGS_ENUM.studyInstanceUID);
            retElm.Value = _qe.StudyUID;
            retObj.insertElement(retElm);
            return retObj;
        }

        private void OnStoreDoneEventHandler(string filename, bool status, ref bool accept)
        {
            ArchiveItem newinfo = null;
            // The charset names passed here, ISO_IR_192 or ASCII, differ from the listener's UTF-8
            // or ASCII.
            fSaver.StoreDoneCb(filename, _useUnicode ? "ISO_IR_192" : "ASCII", out  newinfo);

            if ("" == newinfo.Patient_ID && "" == newinfo.Study_Instance_UID)
            {
                newinfo = null; // no header reading!!
            }

            if (_storeProgress != null)
            {
                _storeProgress(fSaver.m_newFile);
            }
            // Unlike the listener, a store is accepted only when the header gave a patient ID or a
            // study UID. Even so, by then the file has already been moved and reported.
            accept = (newinfo != null);
        }

        private void OnStoreSetupEventHandler(ref string filename)
        {
            filename = fSaver.StoreSetupCb();
        }

        /// <summary>
        /// Runs once for each pending or final response. On the first call after Cancel, progress
        /// is still reported, and then a COMException with the fixed cancel code is thrown back
        /// into the toolkit. If the toolkit calls again after that, the calling thread is aborted.
        /// </summary>
        private void OnMoveResponseRecievedEx(ushort status, ushort remaining, ushort completed, ushort failed, ushort warning)
        {
            if (_CancelCount > 0)
                System.Threading.Thread.CurrentThread.Abort();
            
            if (_moveProgress != null)
            {
                _moveProgress(status, remaining, completed, failed, warning, "");
            }
            // For example, failed 2 and remaining 3 give "5 instances are missing". The message is
            // rewritten on every response that reports failures, so the last such response wins.
            if (failed > 0)
            {
                _errMsg = "The Retrieve operation ended but not all instances were stored locally. "
                    + String.Format("{0} instances are missing.", (failed + remaining));
            }
            if (_Canceled)
            {
                _CancelCount++;
                int DCXERR_CANCELED = -2147467260;
                throw new System.Runtime.InteropServices.COMException("C-MOVE canceled by User", DCXERR_CANCELED);
            }
        }

    }
}

namespace DICOMCommon
{
        /// <summary>
        /// One study-level query result. It can be read by field name for sorting and compared
        /// field by field, and DicomMove also uses it to build its retrieve key.
        /// </summary>
        public class DicomQueryEntry
        {
            public string PatientName
            {
                get;
                set;
            }
            public string PatientID
            {
                get;
                set;
            }
            public string PatientBirthDate
            {
                get;
                set;
            }
            public string PatientSex
            {
                get;
                set;
            }
            public string StudyID
            {
                get;
                set;
            }
            public string StudyUID
            {
                get;
                set;
            }
            public string StudyDescription
            {
                get;
                set;
            }
            public string StudyDate
            {
                get;
                set;
            }
            public string StudyTime
            {
                get;
                set;
            }
            public string ModalitiesInStudy
            {
                get;
                set;
            }
            public string AccessionNumber
            {
                get;
                set;
            }
            public string ReferringPhysiciansName
            {
                get;
                set;
            }
            public string NumberOfStudyRelatedSeries
            {
                get;
                set;
            }
            public string NumberOfStudyRelatedInstances
            {
                get;
                set;
            }

	    /// <summary>
	    /// default constructor
	    /// </summary>
	    public DicomQueryEntry()
	    {
	   
		    // Seven fields start empty. StudyUID, StudyID, StudyTime, StudyDescription,
		    // ReferringPhysiciansName and both counts stay null.
		    PatientName = "";
		    PatientID = "";
		    PatientBirthDate = "";
		    PatientSex = "";
		    StudyDate = "";
		    ModalitiesInStudy = "";
		    AccessionNumber = "";
	    }

	    /// <summary>
	    /// Copies every property except StudyDescription, which stays null in the copy.
	    /// </summary>
	    public  DicomQueryEntry(DicomQueryEntry fromQE)
	    {
		    PatientID = fromQE.PatientID;
		    PatientName = fromQE.PatientName;
		    PatientBirthDate = fromQE.PatientBirthDate;
		    PatientSex = fromQE.PatientSex;
		    AccessionNumber = fromQE.AccessionNumber;
		    ModalitiesInStudy = fromQE.ModalitiesInStudy;
		    StudyUID = fromQE.StudyUID;
            ReferringPhysiciansName = fromQE.ReferringPhysiciansName;
            NumberOfStudyRelatedSeries = fromQE.NumberOfStudyRelatedSeries;
            NumberOfStudyRelatedInstances = fromQE.NumberOfStudyRelatedInstances;
            StudyID = fromQE.StudyID;
            StudyDate = fromQE.StudyDate;
            StudyTime = fromQE.StudyTime;
	    }
	    /// <summary>
	    /// Compares eleven fields with ordinal string equality. StudyDescription and the two counts
	    /// are ignored, so entries that differ only in those count as equal.
	    /// </summary>
	    public bool IsEqual(DicomQueryEntry newRec)
	    {
            if(PatientID == newRec.PatientID
            && PatientName == newRec.PatientName 
            && PatientBirthDate == newRec.PatientBirthDate
            && PatientSex == newRec.PatientSex
            && AccessionNumber == newRec.AccessionNumber
            && ModalitiesInStudy == newRec.ModalitiesInStudy
            && StudyUID == newRec.StudyUID
                && ReferringPhysiciansName == newRec.ReferringPhysiciansName
            && StudyID == newRec.StudyID
            && StudyDate == newRec.StudyDate
            && StudyTime == newRec.StudyTime
            )
            {
                return true;
            }
            else return false;

	    }

	    /// <summary>
	    /// Order "ASC" puts this entry first; any other text, including null, swaps the operands to
	    /// give a descending result. String.Compare is culture-sensitive here, and null sorts
	    /// before any string. An unknown field name gives "" on both sides and therefore 0.
	    /// </summary>
	    public int Compare(DicomQueryEntry toCompare, string byField, string Order)
	    {
            string compareField = GetValueByFieldName(byField);
            string toCompareField = toCompare.GetValueByFieldName(byField);
            if (Order == "ASC")
            {
                return String.Compare(compareField, toCompareField);
            }
            else
            {
                return String.Compare(toCompareField, compareField);
            }

		    
	    }

	    /// <summary>
	    /// Matching is case-sensitive and follows the property names. StudyDescription has no case,
	    /// so it reads as "".
	    /// </summary>
	    public string GetValueByFieldName(string byField)
	    {
		    switch(byField)
		    {

                case "PatientID": return PatientID;
                case "PatientName": return PatientName;
                case "PatientBirthDate": return PatientBirthDate;
                case "PatientSex": return PatientSex;
                case "AccessionNumber": return AccessionNumber;
                case "ModalitiesInStudy": return ModalitiesInStudy;
                case "StudyUID": return StudyUID;
                case "ReferringPhysiciansName": return ReferringPhysiciansName;
                case "StudyID": return StudyID;
                case "StudyDate": return StudyDate;
                case "StudyTime": return StudyTime;
                case "NumberOfStudyRelatedSeries": return NumberOfStudyRelatedSeries;
                case "NumberOfStudyRelatedInstances": return NumberOfStudyRelatedInstances;
                
                default: return "";
		    }
	    }
        	/// <summary>
	    /// constructor based on query result
	    /// </summary>
	    public DicomQueryEntry(rzdcxLib.DCXOBJ study)
	    {
		    // The response's own SpecificCharacterSet is read first and passed when reading the
		    // patient ID and name, the description and the referring physician. The other fields
		    // are read with an empty third argument.
		    string charset = DCXFunctions.GetElementValueAsString(study,(int)rzdcxLib.DICOM_TAGS_ENUM. SpecificCharacterSet,"");
		    PatientID = DCXFunctions.GetElementValueAsString(study,(int)rzdcxLib.DICOM_TAGS_ENUM.patientID
                , charset);
            if (PatientID == "<null>")
                PatientID = string.Empty;
            PatientName = DCXFunctions.GetElementValueAsString(study,(int)rzdcxLib.DICOM_TAGS_ENUM.PatientsName, charset);
            PatientBirthDate = DCXFunctions.GetElementValueAsString(study,(int)rzdcxLib.DICOM_TAGS_ENUM.PatientsBirthDate,"");
            PatientSex = DCXFunctions.GetElementValueAsString(study, (int)rzdcxLib.DICOM_TAGS_ENUM.PatientsSex, "");
            AccessionNumber = DCXFunctions.GetElementValueAsString(study, (int)rzdcxLib.DICOM_TAGS_ENUM.AccessionNumber,"");
            ModalitiesInStudy = DCXFunctions.GetElementValueAsString(study, (int)rzdcxLib.DICOM_TAGS_ENUM.ModalitiesInStudy, "");
            // Spaces are removed, then at most one trailing backslash: "CT\ MR\" becomes "CT\MR".
            ModalitiesInStudy = ModalitiesInStudy.Replace(" ", "");
            if (ModalitiesInStudy.Length > 0)
            {
                if (ModalitiesInStudy.Substring(ModalitiesInStudy.Length - 1, 1) == "\\")
                    ModalitiesInStudy = ModalitiesInStudy.Substring(0, ModalitiesInStudy.Length - 1);
            }
            StudyUID = DCXFunctions.GetElementValueAsString(study, (int)rzdcxLib.DICOM_TAGS_ENUM.studyInstanceUID, "");
            StudyDescription = DCXFunctions.GetElementValueAsString(study, (int)rzdcxLib.DICOM_TAGS_ENUM.StudyDescription, charset);
            ReferringPhysiciansName = DCXFunctions.GetElementValueAsString(study, (int)rzdcxLib.DICOM_TAGS_ENUM.ReferringPhysiciansName, charset);
            NumberOfStudyRelatedSeries = DCXFunctions.GetElementValueAsString(study, (int)rzdcxLib.DICOM_TAGS_ENUM.NumberOfStudyRelatedSeries, "");
            // An empty series count becomes "1", while an empty instance count stays empty.
            if (NumberOfStudyRelatedSeries == "")
                NumberOfStudyRelatedSeries = "1";
            NumberOfStudyRelatedInstances = DCXFunctions.GetElementValueAsString(study, (int)rzdcxLib.DICOM_TAGS_ENUM.NumberOfStudyRelatedInstances, "");
            StudyID = DCXFunctions.GetElementValueAsString(study, (int)rzdcxLib.DICOM_TAGS_ENUM.StudyID, "");
            StudyDate = DCXFunctions.GetElementValueAsString(study, (int)rzdcxLib.DICOM_TAGS_ENUM.StudyDate, "");
            StudyTime = DCXFunctions.GetElementValueAsString(study, (int)rzdcxLib.DICOM_TAGS_ENUM.StudyTime, "");
	    }

	    /// <summary>
	    /// Inserts thirteen keys with empty values so the server returns each of those attributes.
	    /// DICOMQuery then adds the match values on top.
	    /// </summary>
	    static public rzdcxLib.DCXOBJ CreateQueryObject()
	    {
		    rzdcxLib.DCXOBJ queryObj = new rzdcxLib.DCXOBJClass();
		    DCXFunctions.InsertElement(queryObj,rzdcxLib.DICOM_TAGS_ENUM. patientID,false,"");
		    DCXFunctions.InsertElement(queryObj,rzdcxLib.DICOM_TAGS_ENUM. PatientsName,false,"");
		    DCXFunctions.InsertElement(queryObj,rzdcxLib.DICOM_TAGS_ENUM. PatientsBirthDate,false,"");
		    DCXFunctions.InsertElement(queryObj,rzdcxLib.DICOM_TAGS_ENUM. PatientsSex,false,"");
		    DCXFunctions.InsertElement(queryObj,rzdcxLib.DICOM_TAGS_ENUM. AccessionNumber,false,"");
		    DCXFunctions.InsertElement(queryObj,rzdcxLib.DICOM_TAGS_ENUM. ModalitiesInStudy,false,"");
		    DCXFunctions.InsertElement(queryObj,rzdcxLib.DICOM_TAGS_ENUM. studyInstanceUID,false,"");
            DCXFunctions.InsertElement(queryObj, rzdcxLib.DICOM_TAGS_ENUM.ReferringPhysiciansName, false, "");
            DCXFunctions.InsertElement(queryObj,rzdcxLib.DICOM_TAGS_ENUM. NumberOfStudyRelatedSeries,false,"");
            DCXFunctions.InsertElement(queryObj,rzdcxLib.DICOM_TAGS_ENUM. NumberOfStudyRelatedInstances,false,"");
            DCXFunctions.InsertElement(queryObj,rzdcxLib.DICOM_TAGS_ENUM. StudyID,false,"");
            DCXFunctions.InsertElement(queryObj,rzdcxLib.DICOM_TAGS_ENUM. StudyDate,false,"");
            DCXFunctions.InsertElement(queryObj, rzdcxLib.DICOM_TAGS_ENUM.StudyTime, false, "");
		    return queryObj;
	    }
    }
}
namespace DICOMCommon
{
	/// <summary>
	/// Holds query results in the order they were added. The list itself is exposed, so callers
	/// change it through QueryEntries.
	/// </summary>
	public class DicomQueryResultsList
	{
		List<DicomQueryEntry> _QueryEntries;

		public List<DicomQueryEntry> QueryEntries
		{
			get{return _QueryEntries;}
		}
		public DicomQueryResultsList()
		{
			_QueryEntries = new List<DicomQueryEntry>();
		}

	}
}
namespace DICOMCommon
{
    public partial class DICOMQuery
    {
        /// <summary>
        /// The Study Root Query/Retrieve Information Model FIND SOP class UID from the DICOM
        /// standard, passed to PACSInteraction.Find.
        /// </summary>
        public const String StudyRootInformationModelFIND = "1.2.840.10008.5.1.4.1.2.2.1";

        /// <summary>
        /// Called once per response with the new entry, the cancel flag at that moment and an empty
        /// message.
        /// </summary>
        public delegate void QueryResultUpdatingHook(DicomQueryEntry newRec, bool Cancel, string ErrMess);
        public event QueryResultUpdatingHook QueryResultUpdatingHookHandler;

        public bool WasCanceled()
        {
            return _Canceled;
        }

       
        public string PatientName
        {
            get;
            set;
        }
        public string PatientID
        {
            get;
            set;
        }
        public string PatientSex
        {
            get;
            set;
        }
        public string AccessionNumber
        {
            get;
            set;
        }
        public string StudyDate
        {
            get;
            set;
        }
        public string BirthDate
        {
            get;
            set;
        }
        public string Modality
        {
            get;
            set;
        }
        private bool _Canceled = false;
        private int _CancelCount = 0;

        bool _UseUnicode = false;

        /// <summary>
        /// BirthDate and PatientSex start empty; in a C-FIND, an empty key matches any value.
        /// </summary>
        public DICOMQuery(string inPatientName, string inPatientID, string inAccessionNumber, string inStudyDate, string modality, bool inUseUnicode)
        {
            _UseUnicode = inUseUnicode;
            PatientID = inPatientID;
            PatientName = inPatientName;
            AccessionNumber = inAccessionNumber;
            StudyDate = inStudyDate;
            BirthDate = "";
            PatientSex = "";
            Modality = modality;
        }
       
        public DICOMQuery(string inPatientName, string inPatientID, string inAccessionNumber, string inStudyDate, string inBirthDate, string inSex, string modality, bool inUseUnicode)
        {
            _UseUnicode = inUseUnicode;
            PatientID = inPatientID;
            PatientName = inPatientName;
            AccessionNumber = inAccessionNumber;
            StudyDate = inStudyDate;
            BirthDate = inBirthDate;
            PatientSex = inSex;
            Modality = modality;

        }
        public void Cancel()
        {
            _Canceled = true;
        }
        public void Run(int TimeOut, string LocalAE, string TargetAE, string Host, ushort Port, string LogName, bool useTLS, DicomSecurity ds)
        {
            // Builds the study-level request and runs the C-FIND. Each response arrives in
            // OnStudyQueryResponseRecieved.
            PerformQuery(BuildRetrieveQuery(), TimeOut, LocalAE, TargetAE, Host, Port, LogName, useTLS, ds);
        }
        void PerformQuery(rzdcxLib.DCXOBJ query, int TimeOut, string LocalAE, string TargetAE, string Host, ushort Port, string LogName, bool useTLS, DicomSecurity ds)
        {
            PACSInteraction.Find(query, StudyRootInformationModelFIND, OnStudyQueryResponseRecieved, TimeOut, LocalAE, TargetAE, Host, Port, LogName, useTLS, ds, SecurityType.StorageClient);
        }

        rzdcxLib.DCXOBJ BuildRetrieveQuery()
        {
            rzdcxLib.DCXOBJ queryDS = DicomQueryEntry.CreateQueryObject();
            // In DICOM, ISO_IR 192 is UTF-8 and ISO_IR 100 is Latin-1. This tells the server how
            // the name and ID below are encoded.
            if (_UseUnicode)
                DCXFunctions.InsertElement(queryDS, rzdcxLib.DICOM_TAGS_ENUM.SpecificCharacterSet
                    , false, "ISO_IR 192");
            else
                DCXFunctions.InsertElement(queryDS, rzdcxLib.DICOM_TAGS_ENUM.SpecificCharacterSet
                , false, "ISO_IR 100");

            // One element object is re-initialized for each tag. Name and ID are set through
            // SetElementStringValue with the unicode flag; the remaining keys are set as plain
            // strings.
            rzdcxLib.DCXELM retElm = new rzdcxLib.DCXELMClass();

            retElm.Init((int)rzdcxLib.DICOM_TAGS_ENUM.QueryRetrieveLevel);
            retElm.Value = "STUDY";
            queryDS.insertElement(retElm);

            retElm.Init((int)rzdcxLib.DICOM_TAGS_ENUM.PatientsName);
           
            DCXFunctions.SetElementStringValue(retElm, _UseUnicode, PatientName, "");
            queryDS.insertElement(retElm);

            retElm.Init((int)rzdcxLib.DICOM_TAGS_ENUM.patientID);
            DCXFunctions.SetElementStringValue(retElm, _UseUnicode, PatientID, "");
            queryDS.insertElement(retElm);

            retElm.Init((int)rzdcxLib.DICOM_TAGS_ENUM.PatientsSex);
            retElm.Value = PatientSex;
            queryDS.insertElement(retElm);

            retElm.Init((int)rzdcxLib.DICOM_TAGS_ENUM.AccessionNumber);
            retElm.Value = AccessionNumber;
            queryDS.insertElement(retElm);

            retElm.Init((int)rzdcxLib.DICOM_TAGS_ENUM.StudyDate);
            retElm.Value = StudyDate;
            queryDS.insertElement(retElm);

            retElm.Init((int)rzdcxLib.DICOM_TAGS_ENUM.PatientsBirthDate);
            retElm.Value = BirthDate;
            queryDS.insertElement(retElm);

            retElm.Init((int)rzdcxLib.DICOM_TAGS_ENUM.ModalitiesInStudy);
            retElm.Value = Modality;
            queryDS.insertElement(retElm);
            return queryDS;
        }

        /// <summary>
        /// The hook sees every response, including the one on which a cancel is thrown. After
        /// Cancel, the next response throws a COMException with the fixed cancel code to end the
        /// query inside the toolkit, and any response after that aborts the current thread.
        /// </summary>
        private void OnStudyQueryResponseRecieved(rzdcxLib.DCXOBJ obj)
        {
            DicomQueryEntry newRec = new DicomQueryEntry(obj);

            if(QueryResultUpdatingHookHandler!=null)
            QueryResultUpdatingHookHandler(newRec, _Canceled, "");

            if (_CancelCount > 0)
                System.Threading.Thread.CurrentThread.Abort();


            if (_Canceled)
            {
                _CancelCount++;
                int DCXERR_CANCELED = -2147467260;
                throw new System.Runtime.InteropServices.COMException("Query canceled", DCXERR_CANCELED);
            }
        }
    }
}
namespace DICOMCommon
{
	/// <summary>
	/// Holds the listener's TLS settings. GetSecurityContext builds a new rzdcxLib.DCXSEC from them
	/// on every call, so a change made through SetMyData applies to contexts created afterwards.
	/// </summary>
	public class ListenerSecurity
	{
		public ListenerSecurity(string signature, rzdcxLib.DCXSEC_VERIFICATION_METHOD pVerificationMethod, string pPathToClientCertificates, bool pMutualAuthentication, rzdcxLib.DCXSEC_CERT_STORE pStoreLocation)
		{
            SetMyData(signature, pVerificationMethod, pPathToClientCertificates, pMutualAuthentication, pStoreLocation);
		}

        /// <summary>
        /// Replaces all five settings at once; the constructor uses it too.
        /// </summary>
        public	void  SetMyData(string signature, rzdcxLib.DCXSEC_VERIFICATION_METHOD pVerificationMethod, string pPathToClientCertificates, bool pMutualAuthentication, rzdcxLib.DCXSEC_CERT_STORE pStoreLocation)
        {
            _certSignature = signature;
            _VerificationMethod = pVerificationMethod;
            _PathToClientCertificates = pPathToClientCertificates;
            _MutualAuthentication = pMutualAuthentication;
            _StoreLocation = pStoreLocation;
        }

		private	string _certSignature = "";		
		private rzdcxLib.DCXSEC_VERIFICATION_METHOD _VerificationMethod = rzdcxLib.DCXSEC_VERIFICATION_METHOD.DCXSEC_VERIFICATION_METHOD_NONE;
		private string _PathToClientCertificates = "";
		private bool _MutualAuthentication = false;
		private rzdcxLib.DCXSEC_CERT_STORE _StoreLocation = rzdcxLib.DCXSEC_CERT_STORE.DCXSEC_CERT_STORE_CURRENT_USER;



		public rzdcxLib.DCXSEC GetSecurityContext()
		{
            rzdcxLib.DCXSEC secObj = new rzdcxLib.DCXSECClass();
			secObj.CertStore = _StoreLocation;
			secObj.CertThumbprint = _certSignature; 
			// The stored client-certificate value is what the toolkit receives as
			// AcceptedThumbprints.
			secObj.AcceptedThumbprints =  _PathToClientCertificates;
			secObj.VerificationMethod = _VerificationMethod;
			secObj.MutualAuthentication = _MutualAuthentication;
			return secObj;
		}
	}

}
namespace DICOMCommon
{
/// <summary>
/// TLS settings for one outgoing destination, keyed by client type, AE title, host and port. Unlike
/// ListenerSecurity, its context carries no mutual-authentication setting.
/// </summary>
public class ClientSecurity
	{
		private SecurityType _ClientType; 

		private string _AETitle = "";
		private string _Host = "";
		private string _Port = "";
		private rzdcxLib.DCXSEC_VERIFICATION_METHOD _VerificationMethod = rzdcxLib.DCXSEC_VERIFICATION_METHOD.DCXSEC_VERIFICATION_METHOD_NONE;
		private string _RemoteCertificate = "";
        private rzdcxLib.DCXSEC_CERT_STORE _StoreLocation = rzdcxLib.DCXSEC_CERT_STORE.DCXSEC_CERT_STORE_CURRENT_USER;
		private	string _certSignature = "";		

		public ClientSecurity(SecurityType pClientType, string pAETitle, string pHost, string pPort, string certSignature, rzdcxLib.DCXSEC_VERIFICATION_METHOD pVerificationMethod, string pRemoteCertificate, 
            rzdcxLib.DCXSEC_CERT_STORE  pStoreLocation)
		{
			_ClientType =pClientType ;
			_AETitle = pAETitle;
			_Host = pHost;
			_Port = pPort;
			SetMyData(certSignature, pVerificationMethod, pRemoteCertificate, pStoreLocation);
		}

		public	void SetMyData(string certSignature, rzdcxLib.DCXSEC_VERIFICATION_METHOD pVerificationMethod, string pRemoteCertificate, rzdcxLib.DCXSEC_CERT_STORE  pStoreLocation)
		{
			_certSignature = certSignature;
			_StoreLocation=  pStoreLocation;
			_VerificationMethod=pVerificationMethod;
			_RemoteCertificate = pRemoteCertificate;
		}

		/// <summary>
		/// All four parts must match exactly. String == is ordinal and case-sensitive, so "Host"
		/// and "host" are different keys.
		/// </summary>
		public bool IsEqual(SecurityType pClientType, string pAETitle, string pHost, string pPort)
		{
			return  (_ClientType == pClientType && _AETitle == pAETitle && _Host == pHost && _Port == pPort);
		}


		public rzdcxLib.DCXSEC GetSecurityContext ()
		{
            rzdcxLib.DCXSEC secObj = new rzdcxLib.DCXSECClass();
			secObj.CertStore = _StoreLocation;
			secObj.CertThumbprint =_certSignature; 
			// The remote-certificate value is what the toolkit receives as AcceptedThumbprints.
			secObj.AcceptedThumbprints = _RemoteCertificate;
			secObj.VerificationMethod = _VerificationMethod;
			return secObj;
		}

	}
}
namespace DICOMCommon
{
    /// <summary>
    /// Registry of TLS settings: one entry for the listener and any number for clients, each added
    /// or updated in place.
    /// </summary>
    public class DicomSecurity
    {
        private ListenerSecurity _ListenerSecurity;
        /// <summary>
        /// The int is cast to DCXSEC_VERIFICATION_METHOD without a check, so callers must pass
        /// values of that enumeration.
        /// </summary>
        public void SetListenerSecurity(string signature, int pVerificationMethod, string pPathToClientCertificates,  bool pMutualAuthentication, rzdcxLib.DCXSEC_CERT_STORE  pStoreLocation)
        {
            if (_ListenerSecurity != null)
            {
                _ListenerSecurity.SetMyData(signature, ( rzdcxLib.DCXSEC_VERIFICATION_METHOD)pVerificationMethod, pPathToClientCertificates, pMutualAuthentication, pStoreLocation);
            }
            else
                _ListenerSecurity = new ListenerSecurity(signature, (rzdcxLib.DCXSEC_VERIFICATION_METHOD)pVerificationMethod, pPathToClientCertificates, pMutualAuthentication, pStoreLocation);
        }

        List<ClientSecurity> _ClientSecurities = new List<ClientSecurity>();
        /// <summary>
        /// Adds or updates by the four-part key: a matching entry is updated, otherwise a new one
        /// is appended. As long as the list is changed only here, no two entries share a key.
        /// </summary>
        public void SetClientSecurity(SecurityType pClientType, string pAETitle, string pHost, string pPort
            , string certSignature, int pVerifyCertificate, string pRemoteCertificate, rzdcxLib.DCXSEC_CERT_STORE  pStoreLocation)
        {
            ClientSecurity method = FindClientSecurity(pClientType, pAETitle, pHost, pPort);
            if (method != null)
                method.SetMyData(certSignature, (rzdcxLib.DCXSEC_VERIFICATION_METHOD)pVerifyCertificate, pRemoteCertificate, pStoreLocation);
            else
                _ClientSecurities.Add(new ClientSecurity(pClientType, pAETitle, pHost, pPort, certSignature, (rzdcxLib.DCXSEC_VERIFICATION_METHOD)pVerifyCertificate, pRemoteCertificate, pStoreLocation));
        }
        /// <summary>
        /// Linear search that returns the first matching entry, or null when none matches.
        /// </summary>
        private ClientSecurity FindClientSecurity(SecurityType pClientType, string pAETitle, string pHost, string pPort)
        {
            ClientSecurity theMethod = null;
            foreach (ClientSecurity method in _ClientSecurities)
            {
                if (method.IsEqual(pClientType, pAETitle, pHost, pPort))
                    return method;
            }
            return theMethod;
        }

        /// <summary>
        /// Requires SetListenerSecurity to have run first; until then _ListenerSecurity is null and
        /// this call throws NullReferenceException.
        /// </summary>
        public rzdcxLib.DCXSEC GetListenerSecurityContext()
        {
            return _ListenerSecurity.GetSecurityContext();
        }


        /// <summary>
        /// Returns null when no client entry matches the four-part key.
        /// </summary>
        public rzdcxLib.DCXSEC GetClientSecurityContext(SecurityType pClientType, string pAETitle, string pHost, string pPort)
        {
            rzdcxLib.DCXSEC secObj = null;
            ClientSecurity method = FindClientSecurity(pClientType, pAETitle, pHost, pPort);
            if (method != null)
                secObj = method.GetSecurityContext();
            return secObj;
        }
    }
}

namespace DICOMCommon
{
    /// <summary>
    /// Plain holder of an ID, a tag and a count, with no behaviour of its own.
    /// </summary>
    public class SequenceCounter
    {
        public string ID;
        public string Tag;
        public int Counter;
    }
}
