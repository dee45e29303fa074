/*
 * Sends a DICOM C-ECHO from a local AE title to a remote one and reports the result as text: empty
 * on success, otherwise "Echo failed: " followed by the exception message. Logging on a toolkit
 * application object wraps the call and is flushed and stopped in every outcome of the echo. When
 * TLS is requested, the request gets a security context chosen by the client type.
 */
using System;
using System.Windows.Forms;
using rzdcxLib;
using System.Net.Sockets;

namespace DICOMCommon
{
    public static class Echo
    {
        public static string SendEcho(string LogName, string LocalAE, string TargetAE, string Host, ushort Port, int TimeOut, bool UseTLS, DicomSecurity pDicomSecurity, SecurityType pClientType)
        {            
            string res = string.Empty;
            DCXAPP app = new DCXAPP();

            app.LogLevel = GlobalObjects.LogLevel;
            app.StartLogging(LogName);
            
            app.ConnectionTimeout = TimeOut;
            DCXREQ dcxEchoReq = new DCXREQ();
            if (UseTLS)
            {
                // A Listener type takes the listener's context; any other type gets a client
                // context built for the target AE, host and port, with the port passed as text.
                if (pClientType == SecurityType.Listener)
                {
                    dcxEchoReq.SecurityContext = pDicomSecurity.GetListenerSecurityContext();
                }
                else
                {
                    dcxEchoReq.SecurityContext = pDicomSecurity.GetClientSecurityContext(pClientType, TargetAE, Host, Port.ToString());
                }
            }
            
            try
            {
                dcxEchoReq.Echo(LocalAE, TargetAE, Host,  Port);
            }
            catch (System.Exception ex)
            {
                res = "Echo failed: " + ex.Message;
            }
            finally
            {
                app.FlushLog();
                app.StopLogging();
            }
            return res;
        }
    }
  
}
