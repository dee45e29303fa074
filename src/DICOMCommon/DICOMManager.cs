/*
 * Shared contracts for the DICOM side of the program: security roles, a listener that raises
 * connection and new-file events, a procedure that collects media and prepares a study, and the
 * delegate types through which long operations report progress, ask the user questions and signal
 * send results. Implementations hand these delegates to callers, or take them from callers, so the
 * GUI can follow imports, sends and conversions without the worker code knowing about forms. The
 * enums that close the file fix the choices for conversion format, retrieve method, report format,
 * procedure state and conversion action.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.IO.Compression;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using DICOMIZER;
using System.Data.Common;
using rzdcxLib;

namespace DICOMCommon
{
    /// <summary>
    /// Values are pinned explicitly, so an int cast gives 0 to 3 whatever order the members are
    /// declared in.
    /// </summary>
    public enum SecurityType
    {
        StorageClient = 0,
        MWLClient = 1,
        Listener = 2,
        SelfClient = 3
    }

    /// <summary>
    /// Members carry explicit values; INFINITLY is 0, so default(Timeouts) equals INFINITLY.
    /// </summary>
    internal enum Timeouts
    {
        INFINITLY = 0x00,
        LOOP_TIMEOUT = 0x01,
        DEFAULT_TIMEOUT = 0xb4
    }

    /// <summary>
    /// Start takes a flag for TLS; IsRunning has no setter here, so callers can only read it.
    /// </summary>
    public interface IListener
    {
        event OnConnectionStarted OnConnectionStartedEvent;
        event OnConnectionEnded OnConnectionEndedEvent;
        event OnNewFile OnNewFileEvent;

        void Start(bool UseTLS);
        void Stop();
        void AbortActiveAssociations();

        bool IsRunning { get; }
    }

    /// <summary>
    /// PrepareStudy reports progress through the supplied UpdateProgressBar callback, while MyState
    /// is settable so callers can move a procedure between the ProcedureState values.
    /// </summary>
    public interface IProcedure
    {
        void AddMedia(BaseMedia media);
        void AddReport(string ReportText, bool UseUnicode);
        MediaStudy PrepareStudy(ConversionParameters parameters, UpdateProgressBar pUpdateProgressBar);
        ProcedureInfo GetProcedureInfo();
        string[] GetFilesToSend();
        List<FileMedia> GetAllTakenFiles();
        FileMedia GetMediaByFilePath(string path, string original);
        void DeleteMedia(string path);
        void InvertImages();

        List<ConversionAction> AllAvailableConversionActions { get; }
        ProcedureState MyState { get; set; }
        int FilesCount { get; }
    }

    public delegate void OnConnectionStarted();

    public delegate void OnConnectionEnded();

    /// <summary>
    /// Receives the archive row describing the new item together with the name the file was stored
    /// under.
    /// </summary>
    public delegate void OnNewFile(ArchiveItem rowInfo, string StoredFileName);

    public delegate System.ComponentModel.BindingList<ArchiveItem> GetLocalArchiveData();
    public delegate void DICOMListenerOnError(Exception ex);

    public delegate bool ShowMessage(string MessText, string Caption, bool IsError, bool AskYesNo);

    public delegate void UpdateProgressBar(int newValue);

    /// <summary>
    /// RebuildLAOnly defaults to false, so callers passing three arguments get a full import;
    /// progress flows out through the RebuildUpdatingHook.
    /// </summary>
    public delegate int ImportFilesToLA(string[] files, bool DeleteSource, RebuildUpdatingHook updateGui, bool RebuildLAOnly = false);

    /// <summary>
    /// Receives the total count first and the number processed so far second.
    /// </summary>
    public delegate void RebuildUpdatingHook(int TotalAmount, int Proceeded);

    public delegate void OnStartFileSentHandler(int MaxValue);

    public delegate void OnFileSentEventHandler(bool Succ, string FilePath);

    public delegate void OnCloseFileSentHandler(bool Succ, string ErrMess);

    public delegate void OnConnectionEvent(string callingTitle, string calledTitle, string callingHost);

    /// <summary>
    /// Takes patient, study, series and instance identifiers plus the referenced SOP class, series
    /// and instance UIDs, all as strings, and returns the resulting DCXOBJ.
    /// </summary>
    public delegate DCXOBJ dSetPresentationModule(string accNum, string patBD, string patID, string patName, string patSex, string serUID, string serNum,
                                                    string sopUID, string stDate, string stTime, string stID, string stUID, string refSOPClassUID, string refSeriesInstanceUID, string refSOPInstanceUID);
    public delegate OverrideAction ObtainOverrideActionFromUser(string outfile);
    
    /// <summary>
    /// None is the first member and so the default value; an unassigned OverrideAction reads as
    /// None, not No.
    /// </summary>
    public enum OverrideAction { None, Yes, YesToAll, No, Cancel }

    public enum ConversionFormat
    {
        JPEG,
        J2K,
        Uncompressed,
        Automatic
    }

    public enum RetriveMethod
    {
        CMove,
        CGet
    }
    public enum ReportFormat
    {
        SR,
        PDF
    }

    public enum ProcedureState
    {
        InProgress,
        Canceled,
        Completed
    }

    public enum ConversionAction
    {
        Convert,
        CreateDICOMDIR,
        ConvertAndSend
    }
}
