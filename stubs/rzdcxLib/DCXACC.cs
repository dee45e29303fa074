// Stand-in for the DICOM toolkit's network acceptor (rzdcxLib.DCXACC), written from the program's
// listener and PS3.4/PS3.7: a listener on an AE title and port that answers C-ECHO, stores C-STOREs as
// Part 10 files and reports storage commitment results (N-EVENT-REPORT).
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;

namespace rzdcxLib
{
    public class DCXACC
    {
        TcpListener listener;
        ushort listenPort;
        Association active;

        /// <summary>The local address listeners bind to (all interfaces unless set).</summary>
        public static string ListenAddress { get; set; } = "0.0.0.0";

        public DCXSEC SecurityContext { private get; set; }

        public event IDCXACCEvents_OnConnectionEventHandler OnConnection;
        public event IDCXACCEvents_OnStoreSetupEventHandler OnStoreSetup;
        public event IDCXACCEvents_OnStoreDoneEventHandler OnStoreDone;
        public event IDCXACCEvents_OnTimeoutEventHandler OnTimeout;
        public event IDCXACCEvents_OnCommitResultEventHandler OnCommitResult;

        /// <summary>
        /// Listens on the port (kept open between calls until Stop) and serves one association, if
        /// one comes within timeoutSeconds; otherwise raises OnTimeout and returns false. Associations
        /// calling another AE title than aeTitle are taken too: OnConnection may refuse them.
        /// </summary>
        public bool WaitForConnection(string aeTitle, ushort port, int timeoutSeconds)
        {
            TcpListener l = listener;
            if (l == null || listenPort != port)
            {
                Stop();
                l = new TcpListener(IPAddress.Parse(ListenAddress), port);
                try { l.Start(); }
                catch (SocketException e) { throw new COMException("Cannot listen on port " + port + ": " + e.Message); }
                listener = l;
                listenPort = port;
            }
            Stopwatch wait = Stopwatch.StartNew();
            TcpClient client;
            try
            {
                while (!l.Pending())
                {
                    if (wait.Elapsed.TotalSeconds >= timeoutSeconds)
                    {
                        OnTimeout?.Invoke();
                        return false;
                    }
                    Thread.Sleep(10);
                }
                client = l.AcceptTcpClient();
            }
            catch (Exception e) when (e is ObjectDisposedException || e is InvalidOperationException || e is SocketException)
            {
                return false; // stopped meanwhile
            }
            Serve(client);
            return true;
        }

        /// <summary>Closes the port and aborts an association in progress.</summary>
        public void Stop()
        {
            TcpListener l = listener;
            listener = null;
            if (l != null) l.Stop();
            Association a = active;
            if (a != null) { a.Abort(); a.Dispose(); }
        }

        void Serve(TcpClient client)
        {
            Association a;
            try { a = Association.Receive(client, SecurityContext); }
            catch (Exception e) when (e is NetException || e is IOException || e is SocketException)
            {
                client.Close();
                return;
            }
            try
            {
                bool accept = true;
                OnConnection?.Invoke(a.CallingAE, a.CalledAE, a.RemoteHost, ref accept);
                if (!accept)
                {
                    a.Reject(1);
                    return;
                }
                StoreScp.Negotiate(a, Dimse.Commitment);
                a.Accept();
                active = a;
                for (Message m; (m = a.Receive()) != null;)
                    if (m.Field == Dimse.NEventReport && a.Context(m.ContextId).AbstractSyntax == Dimse.Commitment)
                    {
                        a.Send(m.ContextId, Dimse.Response(m, 0), null);
                        DCXOBJ r = DatasetCodec.Decode(m.Data ?? new byte[0], a.Context(m.ContextId).TransferSyntax);
                        OnCommitResult?.Invoke(Dimse.US(m.Command, 0x00001002) == 1, r.Text(0x00081195), Instances(r, 0x00081199), Instances(r, 0x00081198));
                    }
                    else
                        StoreScp.Serve(a, m, name => { OnStoreSetup?.Invoke(ref name); return name; },
                            (name, ok) => { bool keep = true; OnStoreDone?.Invoke(name, ok, ref keep); return keep; });
            }
            catch (Exception e) when (e is NetException || e is IOException || e is SocketException || e is ObjectDisposedException)
            {
                DCXAPP.Log(LOG_LEVEL.LOG_LEVEL_ERROR, e.Message);
                a.Abort();
            }
            catch (Exception e)
            {
                DCXAPP.Log(LOG_LEVEL.LOG_LEVEL_ERROR, e.Message);
                a.Abort();
                throw;
            }
            finally
            {
                active = null;
                a.Dispose();
            }
        }

        static string Instances(DCXOBJ result, int sequence)
        {
            DCXELM e = result.GetElement(sequence);
            return e == null || e.items == null ? "" : string.Concat(e.items.Select(i => i.Text(0x00081155) + ";"));
        }
    }

    /// <summary>The acceptor side shared by DCXACC, the C-MOVE/C-GET receivers of DCXREQ and the stand-in MPPS/commitment server.</summary>
    internal static class StoreScp
    {
        static readonly string[] NotStorage =
        {
            "1.2.840.10008.1.", "1.2.840.10008.3.", "1.2.840.10008.5.1.1.", "1.2.840.10008.5.1.4.1.2.", "1.2.840.10008.5.1.4.31",
            "1.2.840.10008.5.1.4.32", "1.2.840.10008.5.1.4.33", "1.2.840.10008.5.1.4.34.6", "1.2.840.10008.5.1.4.37", "1.2.840.10008.5.1.4.41",
        };

        /// <summary>
        /// Accepts verification and the given services in plain little endian, and storage in the first
        /// syntax proposed that this code can read and GDCM can write.
        /// </summary>
        internal static void Negotiate(Association a, params string[] services)
        {
            foreach (PresentationContext pc in a.Contexts)
            {
                bool service = pc.AbstractSyntax == Dimse.Verification || services.Contains(pc.AbstractSyntax);
                if (!service && (pc.AbstractSyntax == null || NotStorage.Any(p => pc.AbstractSyntax.StartsWith(p))))
                    continue;
                pc.TransferSyntax = pc.Proposed.FirstOrDefault(ts => ts == DatasetCodec.ExplicitLE || ts == DatasetCodec.ImplicitLE
                    || !service && DatasetCodec.IsEncapsulated(ts) && gdcm.TransferSyntax.GetTSType(ts) != gdcm.TransferSyntax.TSType.TS_END);
            }
        }

        /// <summary>
        /// Answers C-ECHO, or stores a C-STORE: setup maps a default path to the file name to use, done
        /// is told the outcome and says whether the instance is kept.
        /// </summary>
        internal static void Serve(Association a, Message m, Func<string, string> setup, Func<string, bool, bool> done)
        {
            if (m.Field != Dimse.CStore)
            {
                a.Send(m.ContextId, Dimse.Response(m, (ushort)(m.Field == Dimse.CEcho ? 0 : 0x0211)), null);
                return;
            }
            string cls = Dimse.Text(m.Command, 0x00000002), inst = Dimse.Text(m.Command, 0x00001000);
            string ts = a.Context(m.ContextId).TransferSyntax;
            string name = setup(Path.Combine(Path.GetTempPath(), inst + ".dcm"));
            bool ok = true;
            try
            {
                DatasetCodec.Decode(m.Data ?? new byte[0], ts).SaveReceived(name, ts, cls, inst);
            }
            catch (Exception e) when (e is COMException || e is IOException || e is ArgumentException || e is UnauthorizedAccessException)
            {
                DCXAPP.Log(LOG_LEVEL.LOG_LEVEL_ERROR, "Cannot store " + name + ": " + e.Message);
                ok = false;
            }
            bool keep = done(name, ok);
            a.Send(m.ContextId, Dimse.Response(m, (ushort)(ok && keep ? 0 : 0xC000)), null);
        }
    }
}
