// A stand-in MPPS and storage commitment SCP, for testing the program's MPPS and commitment code
// (dcmtk has no such server). Usage: MppsCommitScp AE PORT FOLDER [ADDRESS]
// It listens on ADDRESS (127.0.0.1 unless given) and serves one association at a time:
//  - C-ECHO, and C-STORE of any storage class into FOLDER/storage/<SOP instance UID>.dcm;
//  - MPPS N-CREATE and N-SET, each kept as FOLDER/mpps/<MPPS SOP instance UID>.dcm;
//  - storage commitment N-ACTION, answered on the same association by an N-EVENT-REPORT that lists
//    as committed the instances held in FOLDER/storage and the others as failed.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using rzdcxLib;

namespace MppsCommitScp
{
    static class Program
    {
        static string storage, mpps;

        static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("Usage: MppsCommitScp AE PORT FOLDER [ADDRESS]");
                return 2;
            }
            storage = Directory.CreateDirectory(Path.Combine(args[2], "storage")).FullName;
            mpps = Directory.CreateDirectory(Path.Combine(args[2], "mpps")).FullName;
            TcpListener listener = new TcpListener(IPAddress.Parse(args.Length > 3 ? args[3] : "127.0.0.1"), int.Parse(args[1]));
            listener.Start();
            Console.WriteLine("{0} listening on port {1}", args[0], args[1]);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                try { Serve(client); }
                catch (Exception e) { Console.Error.WriteLine(e.Message); }
                finally { client.Close(); }
            }
        }

        static void Serve(TcpClient client)
        {
            using (Association a = Association.Receive(client, null))
            {
                StoreScp.Negotiate(a, Dimse.Mpps, Dimse.Commitment);
                a.Accept();
                for (Message m; (m = a.Receive()) != null;)
                {
                    DCXOBJ data = m.Data == null ? new DCXOBJ() : DatasetCodec.Decode(m.Data, a.Context(m.ContextId).TransferSyntax);
                    if (m.Field == Dimse.NCreate)
                    {
                        string uid = Dimse.Text(m.Command, 0x00001000);
                        uid = uid == "" ? Dimse.NewUid() : uid;
                        string path = Path.Combine(mpps, uid + ".dcm");
                        if (!File.Exists(path))
                            Save(data, path, uid);
                        a.Send(m.ContextId, Dimse.Response(m, (ushort)(File.Exists(path) ? 0 : 0x0111), 0x00001000, uid), null);
                    }
                    else if (m.Field == Dimse.NSet)
                    {
                        string uid = Dimse.Text(m.Command, 0x00001001), path = Path.Combine(mpps, uid + ".dcm");
                        bool known = File.Exists(path);
                        if (known)
                        {
                            DCXOBJ step = new DCXOBJ();
                            step.openFile(path);
                            foreach (DCXELM e in data.elements.Values)
                                step.insertElement(e);
                            Save(step, path, uid);
                        }
                        a.Send(m.ContextId, Dimse.Response(m, (ushort)(known ? 0 : 0x0112)), null);
                    }
                    else if (m.Field == Dimse.NAction)
                    {
                        a.Send(m.ContextId, Dimse.Response(m, 0), null);
                        Report(a, m.ContextId, data);
                    }
                    else
                        StoreScp.Serve(a, m, name => Path.Combine(storage, Path.GetFileName(name)), (name, ok) => true);
                }
            }
        }

        static void Save(DCXOBJ step, string path, string uid)
        {
            Dimse.Put(step, 0x00080016, "UI", Dimse.Mpps);
            Dimse.Put(step, 0x00080018, "UI", uid);
            step.SaveReceived(path, DatasetCodec.ExplicitLE, Dimse.Mpps, uid);
        }

        /// <summary>Sends the commitment result on the association of the request and waits for its response.</summary>
        static void Report(Association a, byte contextId, DCXOBJ request)
        {
            DCXOBJ result = new DCXOBJ();
            Dimse.Put(result, 0x00081195, "UI", request.Text(0x00081195));
            DCXELM committed = new DCXELM(), failed = new DCXELM();
            committed.Init(0x00081199);
            failed.Init(0x00081198);
            DCXELM refs = request.GetElement(0x00081199);
            foreach (DCXOBJ item in refs == null ? Enumerable.Empty<DCXOBJ>() : refs.items)
            {
                DCXOBJ r = new DCXOBJ();
                Dimse.Put(r, 0x00081150, "UI", item.Text(0x00081150));
                Dimse.Put(r, 0x00081155, "UI", item.Text(0x00081155));
                bool held = File.Exists(Path.Combine(storage, item.Text(0x00081155) + ".dcm"));
                if (!held)
                    Dimse.Put(r, 0x00081197, "US", (ushort)0x0112); // no such object instance
                (held ? committed : failed).items.Add(r);
            }
            if (committed.items.Count > 0) result.elements[0x00081199] = committed;
            if (failed.items.Count > 0) result.elements[0x00081198] = failed;
            DCXOBJ rq = Dimse.Command(Dimse.NEventReport, a.NextMessageId(), 0x00000002, Dimse.Commitment, 0x00001000, Dimse.CommitmentInstance,
                0x00001002, (ushort)(failed.items.Count == 0 ? 1 : 2));
            a.Send(contextId, rq, DatasetCodec.Encode(result, a.Context(contextId).TransferSyntax));
            a.Receive();
        }
    }
}
