// Stand-in for the DICOM toolkit's network requestor (rzdcxLib.DCXREQ), written from the program's
// call sites and PS3.4/PS3.7: C-ECHO, C-STORE, C-FIND, C-MOVE, C-GET, MPPS N-CREATE/N-SET and storage
// commitment. Events are raised on the calling thread; an exception thrown by a handler aborts the
// association and reaches the caller.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace rzdcxLib
{
    public class DCXREQ
    {
        public const string StudyRootFind = "1.2.840.10008.5.1.4.1.2.2.1", StudyRootMove = "1.2.840.10008.5.1.4.1.2.2.2",
            StudyRootGet = "1.2.840.10008.5.1.4.1.2.2.3", WorklistFind = "1.2.840.10008.5.1.4.31";

        /// <summary>Storage SOP classes proposed for the C-STORE sub-operations of a C-GET.</summary>
        static readonly string[] GetStorageClasses =
        {
            "1.2.840.10008.5.1.4.1.1.1", "1.2.840.10008.5.1.4.1.1.1.1", "1.2.840.10008.5.1.4.1.1.1.2", "1.2.840.10008.5.1.4.1.1.1.3",
            "1.2.840.10008.5.1.4.1.1.2", "1.2.840.10008.5.1.4.1.1.3.1", "1.2.840.10008.5.1.4.1.1.4", "1.2.840.10008.5.1.4.1.1.6.1",
            "1.2.840.10008.5.1.4.1.1.7", "1.2.840.10008.5.1.4.1.1.7.4", "1.2.840.10008.5.1.4.1.1.12.1", "1.2.840.10008.5.1.4.1.1.12.2",
            "1.2.840.10008.5.1.4.1.1.20", "1.2.840.10008.5.1.4.1.1.77.1.1.1", "1.2.840.10008.5.1.4.1.1.77.1.4", "1.2.840.10008.5.1.4.1.1.77.1.4.1",
            "1.2.840.10008.5.1.4.1.1.88.11", "1.2.840.10008.5.1.4.1.1.88.22", "1.2.840.10008.5.1.4.1.1.88.59", "1.2.840.10008.5.1.4.1.1.104.1",
            "1.2.840.10008.5.1.4.1.1.128", "1.2.840.10008.5.1.4.1.1.481.1", "1.2.840.10008.5.1.4.1.1.13.1.3", "1.2.840.10008.5.1.4.1.1.66",
        };

        public DCXSEC SecurityContext { private get; set; }

        public event IDCXREQEvents_OnFileSentEventHandler OnFileSent;
        public event IDCXREQEvents_OnQueryResponseRecievedEventHandler OnQueryResponseRecieved;
        public event IDCXREQEvents_OnMoveResponseRecievedExEventHandler OnMoveResponseRecievedEx;
        public event IDCXREQEvents_OnGetResponseRecievedEventHandler OnGetResponseRecieved;
        public event IDCXREQEvents_OnStoreSetupEventHandler OnStoreSetup;
        public event IDCXREQEvents_OnStoreDoneEventHandler OnStoreDone;

        static PresentationContext Context(string abstractSyntax, params string[] ts)
        {
            return new PresentationContext { AbstractSyntax = abstractSyntax, Proposed = (ts.Length == 0 ? new[] { DatasetCodec.ExplicitLE, DatasetCodec.ImplicitLE } : ts).ToList() };
        }

        /// <summary>Opens an association, runs body on it and releases it; any failure aborts it and is thrown as a COMException.</summary>
        T Run<T>(string localAE, string remoteAE, string host, ushort port, List<PresentationContext> contexts, Func<Association, T> body)
        {
            Association a = null;
            try
            {
                a = Association.Connect(host, port, localAE, remoteAE, contexts, SecurityContext);
                T result = body(a);
                a.Release();
                return result;
            }
            catch (Exception e) when (!(e is System.Threading.ThreadAbortException))
            {
                DCXAPP.Log(LOG_LEVEL.LOG_LEVEL_ERROR, e.Message);
                if (a != null) a.Abort();
                if (e is COMException && !(e is NetException)) throw; // a handler's own exception, as it was
                throw new COMException(e.Message, e);
            }
            finally
            {
                if (a != null) a.Dispose();
            }
        }

        /// <summary>Sends a request and waits for its final response, handing each pending one to pending.</summary>
        static Message Request(Association a, PresentationContext pc, DCXOBJ command, DCXOBJ data, Action<Message> pending = null)
        {
            a.Send(pc.Id, command, data == null ? null : DatasetCodec.Encode(data, pc.TransferSyntax));
            while (true)
            {
                Message m = a.Receive();
                if (m == null)
                    throw new NetException("The peer released the association during a request");
                if ((m.Field & Dimse.ResponseBit) != 0 && !Dimse.IsPending(m.Status))
                    return m;
                pending?.Invoke(m);
            }
        }

        static void Check(Message rsp, string what)
        {
            if (Dimse.IsFailure(rsp.Status))
                throw new COMException(string.Format("{0} failed with status 0x{1:X4} {2}", what, rsp.Status, Dimse.Text(rsp.Command, 0x00000902)).Trim());
        }

        public void Echo(string localAE, string remoteAE, string host, ushort port)
        {
            Run(localAE, remoteAE, host, port, new List<PresentationContext> { Context(Dimse.Verification) }, a =>
            {
                PresentationContext pc = a.Context(Dimse.Verification);
                Check(Request(a, pc, Dimse.Command(Dimse.CEcho, a.NextMessageId(), 0x00000002, Dimse.Verification), null), "C-ECHO");
                return true;
            });
        }

        /// <summary>
        /// Stores the files on one association, each in its own transfer syntax (or explicit/implicit
        /// VR little endian for the uncompressed ones), raising OnFileSent for each. Returns true when
        /// every file was stored.
        /// </summary>
        public bool Send(string localAE, string remoteAE, string host, ushort port, string[] files)
        {
            var infos = new List<Tuple<string, string, string, string>>(); // file, class, instance, ts
            var contexts = new List<PresentationContext>();
            foreach (string f in files)
            {
                string cls, inst, ts;
                try { DatasetCodec.ReadMeta(f, out cls, out inst, out ts); }
                catch (Exception) { cls = inst = ts = ""; }
                infos.Add(Tuple.Create(f, cls, inst, ts));
                string[] proposed = DatasetCodec.IsEncapsulated(ts) ? new[] { ts } : new[] { DatasetCodec.ExplicitLE, DatasetCodec.ImplicitLE };
                if (cls != "" && !contexts.Any(c => c.AbstractSyntax == cls && c.Proposed[0] == proposed[0]) && contexts.Count < 128)
                    contexts.Add(Context(cls, proposed));
            }
            if (contexts.Count == 0)
                contexts.Add(Context(Dimse.Verification));
            return Run(localAE, remoteAE, host, port, contexts, a =>
            {
                bool all = true;
                foreach (var info in infos)
                {
                    bool ok = false;
                    PresentationContext pc = a.Contexts.FirstOrDefault(c => c.AbstractSyntax == info.Item2 && c.TransferSyntax != null
                        && (DatasetCodec.IsEncapsulated(info.Item4) ? c.TransferSyntax == info.Item4 : !DatasetCodec.IsEncapsulated(c.TransferSyntax)));
                    if (pc == null)
                        DCXAPP.Log(LOG_LEVEL.LOG_LEVEL_ERROR, "Not sent " + info.Item1 + ": " + (info.Item2 == "" ? "cannot be read" : "no presentation context accepted for " + info.Item2 + " in " + info.Item4));
                    else
                    {
                        DCXOBJ obj = null;
                        try { obj = new DCXOBJ(); obj.openFile(info.Item1); }
                        catch (COMException e) { obj = null; DCXAPP.Log(LOG_LEVEL.LOG_LEVEL_ERROR, "Not sent " + info.Item1 + ": " + e.Message); }
                        if (obj != null)
                        {
                            DCXOBJ rq = Dimse.Command(Dimse.CStore, a.NextMessageId(), 0x00000002, info.Item2, 0x00000700, (ushort)0, 0x00001000, info.Item3);
                            ok = !Dimse.IsFailure(Request(a, pc, rq, obj).Status);
                        }
                    }
                    all &= ok;
                    OnFileSent?.Invoke(ok, info.Item1);
                }
                return all;
            });
        }

        /// <summary>C-FIND with the identifier at the given information model (e.g. StudyRootFind or WorklistFind); raises OnQueryResponseRecieved per match.</summary>
        public void Query(string localAE, string remoteAE, string host, ushort port, string sopClassUid, DCXOBJ identifier)
        {
            Run(localAE, remoteAE, host, port, new List<PresentationContext> { Context(sopClassUid) }, a =>
            {
                PresentationContext pc = a.Context(sopClassUid);
                DCXOBJ rq = Dimse.Command(Dimse.CFind, a.NextMessageId(), 0x00000002, sopClassUid, 0x00000700, (ushort)0);
                Message rsp = Request(a, pc, rq, identifier, m =>
                {
                    if (m.Data != null)
                        OnQueryResponseRecieved?.Invoke(DatasetCodec.Decode(m.Data, a.Context(m.ContextId).TransferSyntax));
                });
                Check(rsp, "C-FIND");
                return true;
            });
        }

        /// <summary>C-MOVE (study root) of the identifier's instances to moveDestinationAE; raises OnMoveResponseRecievedEx per response.</summary>
        public void Move(string localAE, string remoteAE, string host, ushort port, string moveDestinationAE, DCXOBJ identifier)
        {
            Retrieve(localAE, remoteAE, host, port, moveDestinationAE, identifier, null);
        }

        /// <summary>
        /// C-MOVE to this application (localAE) with a storage listener on localStoragePort for the
        /// sub-operations while the move runs; raises OnStoreSetup/OnStoreDone per received instance.
        /// </summary>
        public void MoveAndStore(string localAE, string remoteAE, string host, ushort port, DCXOBJ identifier, ushort localStoragePort)
        {
            TcpListener listener = new TcpListener(IPAddress.Parse(DCXACC.ListenAddress), localStoragePort);
            try
            {
                listener.Start();
            }
            catch (SocketException e)
            {
                throw new COMException("Cannot listen on port " + localStoragePort + ": " + e.Message);
            }
            try { Retrieve(localAE, remoteAE, host, port, localAE, identifier, listener); }
            finally { listener.Stop(); }
        }

        void Retrieve(string localAE, string remoteAE, string host, ushort port, string destination, DCXOBJ identifier, TcpListener listener)
        {
            Run(localAE, remoteAE, host, port, new List<PresentationContext> { Context(StudyRootMove) }, a =>
            {
                PresentationContext pc = a.Context(StudyRootMove);
                a.Send(pc.Id, Dimse.Command(Dimse.CMove, a.NextMessageId(), 0x00000002, StudyRootMove, 0x00000700, (ushort)0, 0x00000600, destination),
                    DatasetCodec.Encode(identifier, pc.TransferSyntax));
                Association store = null;
                Stopwatch idle = Stopwatch.StartNew();
                bool done = false;
                try
                {
                    // One thread serves both associations, so that the events come on the caller's thread.
                    while (!done || store != null)
                    {
                        if (a.Poll(0) && !done)
                        {
                            Message m = a.Receive();
                            if (m == null) throw new NetException("The peer released the association during C-MOVE");
                            MoveProgress(m);
                            done = !Dimse.IsPending(m.Status);
                            if (done) Check(m, "C-MOVE");
                        }
                        else if (store != null && store.Poll(0))
                        {
                            Message m = store.Receive();
                            if (m == null) { store.Dispose(); store = null; }
                            else Serve(store, m);
                        }
                        else if (store == null && listener != null && listener.Pending())
                        {
                            store = Association.Receive(listener.AcceptTcpClient(), SecurityContext);
                            StoreScp.Negotiate(store);
                            store.Accept();
                        }
                        else
                        {
                            if (idle.Elapsed.TotalSeconds > Math.Max(DCXAPP.Timeout, 1))
                                throw new NetException("Timed out waiting for the C-MOVE responses");
                            System.Threading.Thread.Sleep(2);
                            continue;
                        }
                        idle.Restart();
                    }
                }
                catch (Exception)
                {
                    if (store != null) { store.Abort(); store.Dispose(); }
                    throw;
                }
                return true;
            });
        }

        /// <summary>C-GET (study root) with the C-STORE sub-operations on the same association; raises OnGetResponseRecieved and OnStoreSetup/OnStoreDone.</summary>
        public void Get(string localAE, string remoteAE, string host, ushort port, DCXOBJ identifier)
        {
            List<PresentationContext> contexts = new List<PresentationContext> { Context(StudyRootGet) };
            contexts.AddRange(GetStorageClasses.Select(c => { PresentationContext pc = Context(c); pc.ScpRole = true; return pc; }));
            Run(localAE, remoteAE, host, port, contexts, a =>
            {
                PresentationContext pc = a.Context(StudyRootGet);
                DCXOBJ rq = Dimse.Command(Dimse.CGet, a.NextMessageId(), 0x00000002, StudyRootGet, 0x00000700, (ushort)0);
                Message rsp = Request(a, pc, rq, identifier, m =>
                {
                    if (m.Field == Dimse.CStore) Serve(a, m);
                    else GetProgress(m);
                });
                GetProgress(rsp);
                Check(rsp, "C-GET");
                return true;
            });
        }

        static void Progress(Message m, Action<ushort, ushort, ushort, ushort, ushort> raise)
        {
            raise(m.Status, Dimse.US(m.Command, 0x00001020), Dimse.US(m.Command, 0x00001021), Dimse.US(m.Command, 0x00001022), Dimse.US(m.Command, 0x00001023));
        }

        void MoveProgress(Message m) { Progress(m, (s, r, c, f, w) => OnMoveResponseRecievedEx?.Invoke(s, r, c, f, w)); }
        void GetProgress(Message m) { Progress(m, (s, r, c, f, w) => OnGetResponseRecieved?.Invoke(s, r, c, f, w)); }

        void Serve(Association a, Message m)
        {
            StoreScp.Serve(a, m, name => { OnStoreSetup?.Invoke(ref name); return name; },
                (name, status) => { bool accept = true; OnStoreDone?.Invoke(name, status, ref accept); return accept; });
        }

        /// <summary>N-CREATE of a Modality Performed Procedure Step; returns its SOP instance UID.</summary>
        public string MPPS_Create(string localAE, string remoteAE, string host, ushort port, DCXOBJ attrs)
        {
            return Run(localAE, remoteAE, host, port, new List<PresentationContext> { Context(Dimse.Mpps) }, a =>
            {
                string uid = Dimse.NewUid();
                Message rsp = Request(a, a.Context(Dimse.Mpps), Dimse.Command(Dimse.NCreate, a.NextMessageId(), 0x00000002, Dimse.Mpps, 0x00001000, uid), attrs);
                Check(rsp, "MPPS N-CREATE");
                string given = Dimse.Text(rsp.Command, 0x00001000);
                return given != "" ? given : uid;
            });
        }

        /// <summary>N-SET of the Modality Performed Procedure Step mppsUid.</summary>
        public void MPPS_Set(string localAE, string remoteAE, string host, ushort port, DCXOBJ attrs, string mppsUid)
        {
            Run(localAE, remoteAE, host, port, new List<PresentationContext> { Context(Dimse.Mpps) }, a =>
            {
                Check(Request(a, a.Context(Dimse.Mpps), Dimse.Command(Dimse.NSet, a.NextMessageId(), 0x00000003, Dimse.Mpps, 0x00001001, mppsUid), attrs), "MPPS N-SET");
                return true;
            });
        }

        /// <summary>
        /// Storage commitment (push model) of the files ("a;b;"): N-ACTION, then waits up to timeout
        /// seconds for the N-EVENT-REPORT on the same association. failedInstances lists the paths of
        /// the files not committed. Returns the transaction UID.
        /// </summary>
        public string CommitFilesAndWaitForResult(string localAE, string remoteAE, string host, ushort port, string files, int timeout,
            out bool completed, out bool success, out string remoteAET, out string failedInstances)
        {
            var byInstance = new Dictionary<string, string>();
            DCXOBJ action = new DCXOBJ();
            string transaction = Dimse.NewUid();
            Dimse.Put(action, 0x00081195, "UI", transaction);
            DCXELM refs = new DCXELM();
            refs.Init(0x00081199);
            foreach (string f in (files ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string cls, inst, ts;
                try { DatasetCodec.ReadMeta(f, out cls, out inst, out ts); }
                catch (Exception e) { throw new COMException("Cannot read " + f + ": " + e.Message); }
                byInstance[inst] = f;
                DCXOBJ item = new DCXOBJ();
                Dimse.Put(item, 0x00081150, "UI", cls);
                Dimse.Put(item, 0x00081155, "UI", inst);
                refs.items.Add(item);
            }
            action.elements[0x00081199] = refs;
            bool done = false, ok = false;
            string failed = "";
            Run(localAE, remoteAE, host, port, new List<PresentationContext> { Context(Dimse.Commitment) }, a =>
            {
                PresentationContext pc = a.Context(Dimse.Commitment);
                Check(Request(a, pc, Dimse.Command(Dimse.NAction, a.NextMessageId(), 0x00000003, Dimse.Commitment, 0x00001001, Dimse.CommitmentInstance, 0x00001008, (ushort)1), action), "Storage commitment N-ACTION");
                a.Timeout = timeout;
                Message report;
                try { report = a.Receive(); }
                catch (NetException) { return false; } // no result in time
                a.Timeout = DCXAPP.Timeout;
                if (report == null || report.Field != Dimse.NEventReport)
                    return false;
                a.Send(report.ContextId, Dimse.Response(report, 0), null);
                DCXOBJ result = report.Data == null ? new DCXOBJ() : DatasetCodec.Decode(report.Data, a.Context(report.ContextId).TransferSyntax);
                DCXELM failedSeq = result.GetElement(0x00081198);
                foreach (DCXOBJ item in failedSeq == null || failedSeq.items == null ? new List<DCXOBJ>() : failedSeq.items)
                {
                    string inst = item.Text(0x00081155), f;
                    failed += (byInstance.TryGetValue(inst, out f) ? f : inst) + ";";
                }
                done = true;
                ok = Dimse.US(report.Command, 0x00001002) == 1 && failed == "";
                return true;
            });
            completed = done;
            success = ok;
            remoteAET = remoteAE;
            failedInstances = failed;
            return transaction;
        }
    }
}
