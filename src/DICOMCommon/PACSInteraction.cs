/*
 * Wraps the rzdcxLib request object for the network operations this program runs against a PACS:
 * storing files, running a C-FIND and asking for storage commitment, plus a disk check on a
 * failed-file list. Each call makes its own request object. Sending and finding also make a DCXAPP
 * whose logging is started before the request and flushed and stopped in a finally block, so the
 * log is closed even when the association throws. When TLS is asked for, the security context
 * comes from the DicomSecurity object for the given peer and is set before the request runs.
 */
using System;
using rzdcxLib;
namespace DICOMCommon
{
    public class PACSInteraction
    {
        /// <summary>
        /// Sends the files on one association, each in its own transfer syntax, and tells cb of
        /// each file. True when every file was stored; a failed association throws.
        /// </summary>
        public static bool SendToPACS(string[] files, string LocalAE, string TargetAE, string Host, ushort Port, int TimeOut, bool UseTLS, DicomSecurity ds, string LogPath, OnFileSentEventHandler cb)
        {
            DCXAPP app = new DCXAPP();
            app.LogLevel = GlobalObjects.LogLevel;
            // Sends always log to LastSend.log under LogPath, while Find logs to whatever name its
            // caller passes.
            app.StartLogging(System.IO.Path.Combine(LogPath, "LastSend.log"));
            app.ConnectionTimeout = TimeOut;
            DCXREQ request = new DCXREQ();
            try
            {
                // ds is only touched when UseTLS is true, so it may be null for plain connections.
                if (UseTLS)
                    request.SecurityContext = ds.GetClientSecurityContext(SecurityType.StorageClient, TargetAE, Host, Port.ToString());
                if (cb != null)
                    request.OnFileSent += (succeeded, filename) => cb(succeeded, filename);
                return request.Send(LocalAE, TargetAE, Host, Port, files);
            }
            finally
            {
                // Runs even when Send throws, so the log of a failed association is flushed and
                // closed before the exception leaves.
                app.FlushLog();
                app.StopLogging();
            }
        }

        /// <summary>
        /// Runs a C-FIND of the information model with the query identifier, handing each match to
        /// onResponse on this thread; a failure, or a cancel thrown by onResponse, is thrown.
        /// </summary>
        internal static void Find(DCXOBJ query, string informationModel, IDCXREQEvents_OnQueryResponseRecievedEventHandler onResponse, int TimeOut,
            string LocalAE, string TargetAE, string Host, ushort Port, string LogName, bool UseTLS, DicomSecurity ds, SecurityType clientType)
        {
            DCXAPP app = new DCXAPP();
            app.LogLevel = GlobalObjects.LogLevel;
            app.StartLogging(LogName);
            app.ConnectionTimeout = TimeOut;
            DCXREQ request = new DCXREQ();
            try
            {
                // As with sending, ds may be null when UseTLS is false; clientType chooses which
                // client settings are used, and MWQuery passes MWLClient.
                if (UseTLS)
                    request.SecurityContext = ds.GetClientSecurityContext(clientType, TargetAE, Host, Port.ToString());
                // The handler has to be attached before Query starts, because responses are
                // delivered through this event while Query runs.
                request.OnQueryResponseRecieved += onResponse;
                request.Query(LocalAE, TargetAE, Host, Port, informationModel, query);
            }
            finally
            {
                app.FlushLog();
                app.StopLogging();
            }
        }

        // Instance level storage commitment

        public static bool Commit(string[] files, string LocalAE, string TargetAE, string Host, ushort Port, int TimeOut, bool UseTLS, DicomSecurity ds, ref string Mess)
        {
            // The files are joined into one semicolon-terminated list, the form the commit call
            // takes; for example a.dcm and b.dcm become "a.dcm;b.dcm;", and an empty array gives
            // "".
            string committed = "";
            foreach (string f in files)
            {
                committed = committed + f + ";";
            } 
            // Declared outside the try so the finally block can release it; it stays null if the
            // constructor throws, and the null check skips the release.
            DCXREQ request = null;
            try
            {
                bool requestIsCompleted=false;
                bool commitIsSuccessfull=false;
                request = new DCXREQ();
                if (UseTLS)
                {
                    request.SecurityContext = ds.GetClientSecurityContext(SecurityType.StorageClient, TargetAE, Host, Port.ToString());
                }

                string serverAET, failedInstances;
                // Blocks until the result comes or TimeOut passes; the outcome is read from the
                // out flags and the failed-instance list, and the returned string is not used.
                string result = request.CommitFilesAndWaitForResult(LocalAE, TargetAE, Host, Port, committed, TimeOut, out requestIsCompleted, out commitIsSuccessfull, out serverAET, out failedInstances);
                // Any of three signs counts as failure: the exchange did not finish, the server
                // did not report success, or it listed failed instances even with success set.
                if (requestIsCompleted != true || commitIsSuccessfull != true || (failedInstances != null && failedInstances.Length>0))
                {
                    // Mess names the failed instances when there are any, otherwise it gets a
                    // generic message; on success Mess is left as the caller passed it.
                    if (failedInstances != null && failedInstances.Length > 0)
                    {
                        Mess = "Commit failed. Failed instances: \r\n" + failedInstances;
                    }
                    else
                    {
                        Mess = "Commit failed. \r\n";
                    }
                    return false;
                }

                return true;
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                Mess = ex.Message;
                return false;
            }
            finally
            {
                // Runs on every path, including the early false returns and the caught COM error.
                if (request != null) DICOMCommon.DCXFunctions.ReleaseComObject(request);
            }
        }

        /// <summary>
        /// Returns true as soon as any path in the semicolon list exists on disk; empty entries are
        /// dropped, so "" or ";;" gives false. failedList must not be null, because Split is called
        /// on it.
        /// </summary>
        public static bool CheckFailedFiles(string failedList)
        {
             string[] listOfFiles = failedList.Split(new string[] {";"},StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in listOfFiles)
            {
                if (System.IO.File.Exists(s))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
