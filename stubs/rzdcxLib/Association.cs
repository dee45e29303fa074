// Stand-in for the DICOM toolkit's network engine (part of rzdcxLib): the upper layer protocol of
// PS3.8 (A-ASSOCIATE, P-DATA, A-RELEASE, A-ABORT) over TCP, or TLS when a DCXSEC is given, and
// DIMSE messages (PS3.7) on top of it. Shared by DCXREQ (requestor) and DCXACC (acceptor).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("MppsCommitScp")]

namespace rzdcxLib
{
    /// <summary>A protocol or network failure, as opposed to an exception thrown by an event handler.</summary>
    internal class NetException : COMException
    {
        internal NetException(string message) : base(message) { }
    }

    internal class PresentationContext
    {
        internal byte Id;
        internal string AbstractSyntax;
        internal List<string> Proposed = new List<string>();
        internal string TransferSyntax; // the accepted one, or null
        internal bool ScpRole;          // the requestor asks to act as SCP (C-GET storage, commitment reports)
    }

    /// <summary>One DIMSE message: the command set and, where one follows, the dataset bytes.</summary>
    internal class Message
    {
        internal byte ContextId;
        internal DCXOBJ Command;
        internal byte[] Data;
        internal ushort Field { get { return Dimse.US(Command, 0x00000100); } }
        internal ushort Status { get { return Dimse.US(Command, 0x00000900); } }
    }

    internal class Association : IDisposable
    {
        const string AppContext = "1.2.840.10008.3.1.1.1";
        const int OurMaxPdu = 65536;

        readonly TcpClient tcp;
        readonly Stream stream;
        int peerMaxPdu = 16384;
        internal string CallingAE, CalledAE, RemoteHost;
        internal List<PresentationContext> Contexts = new List<PresentationContext>();
        ushort nextMessageId = 1;

        Association(TcpClient tcp, Stream stream)
        {
            this.tcp = tcp;
            this.stream = stream;
            Timeout = DCXAPP.Timeout;
        }

        /// <summary>Seconds a read may wait; 0 or less waits for ever.</summary>
        internal int Timeout
        {
            set { tcp.ReceiveTimeout = tcp.SendTimeout = value > 0 ? value * 1000 : 0; }
        }

        internal ushort NextMessageId() { return nextMessageId++; }

        /// <summary>True when data waits to be read, after waiting up to the given milliseconds.</summary>
        internal bool Poll(int ms) { return tcp.Available > 0 || tcp.Client.Poll(ms * 1000, SelectMode.SelectRead); }

        internal static Association Connect(string host, ushort port, string callingAE, string calledAE, List<PresentationContext> contexts, DCXSEC sec)
        {
            DCXAPP.Log(LOG_LEVEL.LOG_LEVEL_INFO, "Requesting an association from " + callingAE + " to " + calledAE + " at " + host + ":" + port);
            TcpClient tcp = new TcpClient();
            try
            {
                if (!tcp.ConnectAsync(host, port).Wait(Math.Max(DCXAPP.Timeout, 1) * 1000))
                    throw new NetException("Timed out connecting to " + host + ":" + port);
            }
            catch (AggregateException e)
            {
                tcp.Close();
                throw new NetException("Cannot connect to " + host + ":" + port + ": " + e.InnerException.Message);
            }
            Association a = null;
            try
            {
                tcp.NoDelay = true;
                tcp.ReceiveTimeout = tcp.SendTimeout = Math.Max(DCXAPP.Timeout, 1) * 1000;
                a = new Association(tcp, sec == null ? tcp.GetStream() : sec.AuthenticateAsClient(tcp.GetStream(), host));
                a.CallingAE = callingAE;
                a.CalledAE = calledAE;
                a.RemoteHost = host;
                a.Contexts = contexts;
                for (int i = 0; i < contexts.Count; i++)
                    contexts[i].Id = (byte)(2 * i + 1);
                a.SendRequest();
                a.ReadAnswer();
                a.LogContexts("Association accepted by " + calledAE);
                return a;
            }
            catch (Exception e)
            {
                if (a != null) a.Dispose(); else tcp.Close();
                if (e is COMException) throw;
                throw new NetException("Association with " + calledAE + " at " + host + ":" + port + " failed: " + e.Message);
            }
        }

        /// <summary>Reads the A-ASSOCIATE-RQ of a connection taken by a listener; answer with Accept or Reject.</summary>
        internal static Association Receive(TcpClient tcp, DCXSEC sec)
        {
            tcp.NoDelay = true;
            tcp.ReceiveTimeout = tcp.SendTimeout = Math.Max(DCXAPP.Timeout, 1) * 1000;
            Association a = new Association(tcp, sec == null ? tcp.GetStream() : sec.AuthenticateAsServer(tcp.GetStream()));
            a.RemoteHost = ((System.Net.IPEndPoint)tcp.Client.RemoteEndPoint).Address.ToString();
            byte type;
            byte[] pdu = a.ReadPdu(out type);
            if (type != 1)
                throw new NetException("Expected an A-ASSOCIATE-RQ");
            a.CalledAE = Encoding.ASCII.GetString(pdu, 4, 16).Trim();
            a.CallingAE = Encoding.ASCII.GetString(pdu, 20, 16).Trim();
            var roles = new Dictionary<string, bool>();
            foreach (var item in Items(pdu, 68, pdu.Length))
            {
                if (item.Key == 0x20)
                {
                    PresentationContext pc = new PresentationContext { Id = item.Value[0] };
                    foreach (var sub in Items(item.Value, 4, item.Value.Length))
                        if (sub.Key == 0x30) pc.AbstractSyntax = Uid(sub.Value);
                        else if (sub.Key == 0x40) pc.Proposed.Add(Uid(sub.Value));
                    a.Contexts.Add(pc);
                }
                else if (item.Key == 0x50)
                    a.ReadUserInfo(item.Value, roles);
            }
            foreach (PresentationContext pc in a.Contexts)
                pc.ScpRole = pc.AbstractSyntax != null && roles.ContainsKey(pc.AbstractSyntax) && roles[pc.AbstractSyntax];
            DCXAPP.Log(LOG_LEVEL.LOG_LEVEL_INFO, "Association requested by " + a.CallingAE + " at " + a.RemoteHost + " to " + a.CalledAE);
            return a;
        }

        /// <summary>Answers A-ASSOCIATE-AC; contexts whose TransferSyntax is null are refused.</summary>
        internal void Accept()
        {
            MemoryStream ms = new MemoryStream();
            ms.Write(new byte[] { 0, 1, 0, 0 }, 0, 4);
            ms.Write(AE(CalledAE), 0, 16);
            ms.Write(AE(CallingAE), 0, 16);
            ms.Write(new byte[32], 0, 32);
            WriteItem(ms, 0x10, Ascii(AppContext));
            foreach (PresentationContext pc in Contexts)
            {
                MemoryStream p = new MemoryStream();
                p.Write(new byte[] { pc.Id, 0, (byte)(pc.TransferSyntax == null ? 3 : 0), 0 }, 0, 4);
                WriteItem(p, 0x40, Ascii(pc.TransferSyntax ?? pc.Proposed.FirstOrDefault() ?? DatasetCodec.ImplicitLE));
                WriteItem(ms, 0x21, p.ToArray());
            }
            WriteItem(ms, 0x50, UserInfo(Contexts.Where(c => c.ScpRole && c.TransferSyntax != null)));
            WritePdu(2, ms.ToArray());
            LogContexts("Association accepted for " + CallingAE);
        }

        void LogContexts(string what)
        {
            DCXAPP.Log(LOG_LEVEL.LOG_LEVEL_INFO, what);
            DCXAPP.Log(LOG_LEVEL.LOG_LEVEL_DEBUG, "Presentation contexts: " + string.Join(", ", Contexts.Select(c => c.AbstractSyntax + " " + (c.TransferSyntax ?? "refused"))));
        }

        /// <summary>Answers A-ASSOCIATE-RJ (rejected permanently by the service user, for the given reason).</summary>
        internal void Reject(byte reason)
        {
            DCXAPP.Log(LOG_LEVEL.LOG_LEVEL_WARNING, "Association requested by " + CallingAE + " rejected");
            WritePdu(3, new byte[] { 0, 1, 1, reason });
        }

        void SendRequest()
        {
            MemoryStream ms = new MemoryStream();
            ms.Write(new byte[] { 0, 1, 0, 0 }, 0, 4);
            ms.Write(AE(CalledAE), 0, 16);
            ms.Write(AE(CallingAE), 0, 16);
            ms.Write(new byte[32], 0, 32);
            WriteItem(ms, 0x10, Ascii(AppContext));
            foreach (PresentationContext pc in Contexts)
            {
                MemoryStream p = new MemoryStream();
                p.Write(new byte[] { pc.Id, 0, 0, 0 }, 0, 4);
                WriteItem(p, 0x30, Ascii(pc.AbstractSyntax));
                foreach (string ts in pc.Proposed)
                    WriteItem(p, 0x40, Ascii(ts));
                WriteItem(ms, 0x20, p.ToArray());
            }
            WriteItem(ms, 0x50, UserInfo(Contexts.Where(c => c.ScpRole).GroupBy(c => c.AbstractSyntax).Select(g => g.First())));
            WritePdu(1, ms.ToArray());
        }

        void ReadAnswer()
        {
            byte type;
            byte[] pdu = ReadPdu(out type);
            if (type == 3)
                throw new NetException(string.Format("Association rejected by {0} (result {1}, source {2}, reason {3})", CalledAE, pdu[1], pdu[2], pdu[3]));
            if (type != 2)
                throw new NetException("Association refused by " + CalledAE);
            foreach (var item in Items(pdu, 68, pdu.Length))
            {
                if (item.Key == 0x21)
                {
                    PresentationContext pc = Contexts.FirstOrDefault(c => c.Id == item.Value[0]);
                    if (pc == null) continue;
                    pc.TransferSyntax = null;
                    if (item.Value[2] == 0)
                        foreach (var sub in Items(item.Value, 4, item.Value.Length))
                            if (sub.Key == 0x40) pc.TransferSyntax = Uid(sub.Value);
                }
                else if (item.Key == 0x50)
                    ReadUserInfo(item.Value, new Dictionary<string, bool>());
            }
        }

        byte[] UserInfo(IEnumerable<PresentationContext> scpRoles)
        {
            MemoryStream u = new MemoryStream();
            WriteItem(u, 0x51, BigEndian((uint)OurMaxPdu, 4));
            WriteItem(u, 0x52, Ascii(gdcm.FileMetaInformation.GetImplementationClassUID()));
            foreach (PresentationContext pc in scpRoles)
            {
                byte[] uid = Ascii(pc.AbstractSyntax);
                WriteItem(u, 0x54, BigEndian((uint)uid.Length, 2).Concat(uid).Concat(new byte[] { 0, 1 }).ToArray());
            }
            WriteItem(u, 0x55, Ascii("MODALIZERPLUS"));
            return u.ToArray();
        }

        void ReadUserInfo(byte[] value, Dictionary<string, bool> roles)
        {
            foreach (var sub in Items(value, 0, value.Length))
                if (sub.Key == 0x51)
                {
                    uint max = (uint)((sub.Value[0] << 24) | (sub.Value[1] << 16) | (sub.Value[2] << 8) | sub.Value[3]);
                    // PS3.8 takes a maximum length of 0 as no limit. Here 0, and any value above 1
                    // MiB, becomes 1 MiB.
                    peerMaxPdu = max == 0 || max > 1 << 20 ? 1 << 20 : (int)Math.Max(max, 1024);
                }
                else if (sub.Key == 0x54)
                {
                    int n = (sub.Value[0] << 8) | sub.Value[1];
                    roles[Uid(sub.Value.Skip(2).Take(n).ToArray())] = sub.Value[2 + n + 1] == 1;
                }
        }

        // ---- DIMSE ----

        /// <summary>Sends a command, and the dataset bytes when given, in P-DATA-TF PDUs no larger than the peer takes.</summary>
        internal void Send(byte contextId, DCXOBJ command, byte[] data)
        {
            Dimse.Put(command, 0x00000800, "US", (ushort)(data == null ? 0x0101 : 0x0000));
            DCXAPP.Log(LOG_LEVEL.LOG_LEVEL_INFO, "Sending " + Dimse.Describe(command));
            SendPdvs(contextId, DatasetCodec.EncodeCommand(command), true);
            if (data != null)
                SendPdvs(contextId, data, false);
        }

        void SendPdvs(byte contextId, byte[] data, bool command)
        {
            int max = peerMaxPdu - 6;
            int offset = 0;
            do
            {
                int n = Math.Min(max, data.Length - offset);
                bool last = offset + n == data.Length;
                byte[] pdu = new byte[6 + n];
                BigEndian((uint)(n + 2), 4).CopyTo(pdu, 0);
                pdu[4] = contextId;
                pdu[5] = (byte)((command ? 1 : 0) | (last ? 2 : 0));
                Buffer.BlockCopy(data, offset, pdu, 6, n);
                WritePdu(4, pdu);
                offset += n;
            } while (offset < data.Length);
        }

        /// <summary>The next DIMSE message, or null when the peer asks to release (which is answered).</summary>
        internal Message Receive()
        {
            MemoryStream command = new MemoryStream(), data = null;
            Message m = new Message();
            while (true)
            {
                byte type;
                byte[] pdu = ReadPdu(out type);
                if (type == 5)
                {
                    DCXAPP.Log(LOG_LEVEL.LOG_LEVEL_INFO, "Association released by the peer");
                    WritePdu(6, new byte[4]);
                    return null;
                }
                if (type == 7)
                    throw new NetException("Association aborted by " + (CalledAE ?? "the peer"));
                if (type != 4)
                    throw new NetException("Unexpected PDU type " + type);
                for (int pos = 0; pos + 6 <= pdu.Length;)
                {
                    int len = (pdu[pos] << 24) | (pdu[pos + 1] << 16) | (pdu[pos + 2] << 8) | pdu[pos + 3];
                    m.ContextId = pdu[pos + 4];
                    byte control = pdu[pos + 5];
                    MemoryStream target = (control & 1) != 0 ? command : (data = data ?? new MemoryStream());
                    target.Write(pdu, pos + 6, len - 2);
                    pos += 4 + len;
                    if ((control & 2) == 0)
                        continue;
                    if ((control & 1) != 0)
                    {
                        m.Command = DatasetCodec.Decode(command.ToArray(), DatasetCodec.ImplicitLE);
                        DCXAPP.Log(Dimse.IsPending(m.Status) ? LOG_LEVEL.LOG_LEVEL_DEBUG : LOG_LEVEL.LOG_LEVEL_INFO, "Received " + Dimse.Describe(m.Command));
                        if (Dimse.US(m.Command, 0x00000800) == 0x0101)
                            return m;
                    }
                    else
                    {
                        m.Data = data.ToArray();
                        return m;
                    }
                }
            }
        }

        internal PresentationContext Context(byte id)
        {
            PresentationContext pc = Contexts.FirstOrDefault(c => c.Id == id);
            if (pc == null || pc.TransferSyntax == null)
                throw new NetException("Message on a presentation context that was not accepted");
            return pc;
        }

        /// <summary>The first accepted context for the abstract syntax, or a COMException.</summary>
        internal PresentationContext Context(string abstractSyntax, string ts = null)
        {
            PresentationContext pc = Contexts.FirstOrDefault(c => c.AbstractSyntax == abstractSyntax && c.TransferSyntax != null && (ts == null || c.TransferSyntax == ts));
            if (pc == null)
                throw new NetException("The presentation context was not negotiated: the peer accepted none for " + abstractSyntax);
            return pc;
        }

        internal void Release()
        {
            DCXAPP.Log(LOG_LEVEL.LOG_LEVEL_INFO, "Releasing the association");
            WritePdu(5, new byte[4]);
            try
            {
                byte type;
                do ReadPdu(out type); while (type == 4);
            }
            catch (Exception) { } // the peer may close at once
        }

        internal void Abort()
        {
            DCXAPP.Log(LOG_LEVEL.LOG_LEVEL_WARNING, "Aborting the association");
            try { WritePdu(7, new byte[4]); } catch (Exception) { }
        }

        public void Dispose()
        {
            try { stream.Dispose(); } catch (Exception) { }
            tcp.Close();
        }

        // ---- PDUs ----

        void WritePdu(byte type, byte[] body)
        {
            byte[] pdu = new byte[6 + body.Length];
            pdu[0] = type;
            BigEndian((uint)body.Length, 4).CopyTo(pdu, 2);
            body.CopyTo(pdu, 6);
            stream.Write(pdu, 0, pdu.Length);
            stream.Flush();
        }

        byte[] ReadPdu(out byte type)
        {
            byte[] head = ReadExactly(6);
            type = head[0];
            uint len = (uint)((head[2] << 24) | (head[3] << 16) | (head[4] << 8) | head[5]);
            // A PDU longer than 64 MiB ends the association with an error, a limit that PS3.8 does
            // not set.
            if (len > (1 << 26))
                throw new NetException("PDU too long");
            return ReadExactly((int)len);
        }

        byte[] ReadExactly(int n)
        {
            byte[] buf = new byte[n];
            for (int read = 0; read < n;)
            {
                int r;
                try { r = stream.Read(buf, read, n - read); }
                catch (IOException e) { throw new NetException("Network error or timeout: " + e.Message); }
                if (r <= 0)
                    throw new NetException("Connection closed by the peer");
                read += r;
            }
            return buf;
        }

        static IEnumerable<KeyValuePair<byte, byte[]>> Items(byte[] b, int pos, int end)
        {
            while (pos + 4 <= end)
            {
                int len = (b[pos + 2] << 8) | b[pos + 3];
                yield return new KeyValuePair<byte, byte[]>(b[pos], b.Skip(pos + 4).Take(len).ToArray());
                pos += 4 + len;
            }
        }

        static void WriteItem(Stream s, byte type, byte[] value)
        {
            s.WriteByte(type);
            s.WriteByte(0);
            s.Write(BigEndian((uint)value.Length, 2), 0, 2);
            s.Write(value, 0, value.Length);
        }

        static byte[] BigEndian(uint v, int size)
        {
            byte[] r = new byte[size];
            for (int i = 0; i < size; i++)
                r[i] = (byte)(v >> (8 * (size - 1 - i)));
            return r;
        }

        static byte[] AE(string ae) { return Encoding.ASCII.GetBytes((ae ?? "").PadRight(16).Substring(0, 16)); }
        static byte[] Ascii(string s) { return Encoding.ASCII.GetBytes(s); }
        static string Uid(byte[] b) { return Encoding.ASCII.GetString(b).TrimEnd('\0', ' '); }
    }

    /// <summary>Building and reading DIMSE command sets (PS3.7 section 9 and 10).</summary>
    internal static class Dimse
    {
        internal const ushort CStore = 0x0001, CGet = 0x0010, CFind = 0x0020, CMove = 0x0021, CEcho = 0x0030,
            NEventReport = 0x0100, NSet = 0x0120, NAction = 0x0130, NCreate = 0x0140, ResponseBit = 0x8000;
        internal const string Verification = "1.2.840.10008.1.1", Commitment = "1.2.840.10008.1.20.1",
            CommitmentInstance = "1.2.840.10008.1.20.1.1", Mpps = "1.2.840.10008.3.1.2.3.3";

        static readonly Dictionary<int, string> Names = new Dictionary<int, string> { { CStore, "C-STORE" }, { CGet, "C-GET" }, { CFind, "C-FIND" },
            { CMove, "C-MOVE" }, { CEcho, "C-ECHO" }, { 0x0FFF, "C-CANCEL" }, { NEventReport, "N-EVENT-REPORT" }, { NSet, "N-SET" }, { NAction, "N-ACTION" }, { NCreate, "N-CREATE" } };

        /// <summary>A command for the log: its name, SOP class and instance, and a response's status.</summary>
        internal static string Describe(DCXOBJ c)
        {
            int field = US(c, 0x00000100);
            string name, ids = " " + Text(c, 0x00000002) + Text(c, 0x00000003) + " " + Text(c, 0x00001000) + Text(c, 0x00001001);
            if (!Names.TryGetValue(field & ~ResponseBit, out name))
                name = "0x" + field.ToString("X4");
            return (field & ResponseBit) == 0 ? name + "-RQ" + ids.TrimEnd()
                : string.Format("{0}-RSP{1} status 0x{2:X4} {3}", name, ids.TrimEnd(), US(c, 0x00000900), Text(c, 0x00000902)).TrimEnd();
        }

        internal static bool IsPending(ushort status) { return status == 0xFF00 || status == 0xFF01; }
        internal static bool IsFailure(ushort status) { return status != 0 && !IsPending(status) && (status & 0xF000) != 0xB000 && status != 0xFE00 && status != 0x0107 && status != 0x0116; }

        /// <summary>A request: command field, message ID, and the given (tag, value) pairs.</summary>
        internal static DCXOBJ Command(ushort field, ushort messageId, params object[] tagValues)
        {
            DCXOBJ c = new DCXOBJ();
            Put(c, 0x00000100, "US", field);
            Put(c, (field & ResponseBit) != 0 ? 0x00000120 : 0x00000110, "US", messageId);
            for (int i = 0; i < tagValues.Length; i += 2)
                Put(c, (int)tagValues[i], tagValues[i + 1] is string ? VR((int)tagValues[i]) : "US", tagValues[i + 1]);
            return c;
        }

        /// <summary>The response to a request: its SOP class and instance, the status and the given pairs.</summary>
        internal static DCXOBJ Response(Message rq, ushort status, params object[] tagValues)
        {
            DCXOBJ c = Command((ushort)(rq.Field | ResponseBit), US(rq.Command, 0x00000110), tagValues);
            string cls = Text(rq.Command, 0x00000002), inst = Text(rq.Command, 0x00001000);
            if (cls == "") cls = Text(rq.Command, 0x00000003);
            if (inst == "") inst = Text(rq.Command, 0x00001001);
            if (cls != "") Put(c, 0x00000002, "UI", cls);
            if (inst != "") Put(c, 0x00001000, "UI", inst);
            Put(c, 0x00000900, "US", status);
            return c;
        }

        static string VR(int tag) { return tag == 0x00000600 || tag == 0x00001030 ? "AE" : tag == 0x00000902 ? "LO" : "UI"; }

        internal static void Put(DCXOBJ obj, int tag, string vr, object value)
        {
            DCXELM e = new DCXELM();
            e.Set(tag, vr);
            if (value is ushort) e.data = BitConverter.GetBytes((ushort)value);
            else e.Value = value;
            obj.elements[(uint)tag] = e;
        }

        internal static ushort US(DCXOBJ obj, int tag)
        {
            DCXELM e = obj.GetElement(tag);
            return e == null || e.data == null || e.data.Length < 2 ? (ushort)0 : BitConverter.ToUInt16(e.data, 0);
        }

        internal static string Text(DCXOBJ obj, int tag)
        {
            DCXELM e = obj.GetElement(tag);
            return e == null || e.data == null ? "" : Encoding.ASCII.GetString(e.data).TrimEnd('\0', ' ');
        }

        internal static string NewUid() { return new DCXUID().CreateUID(UID_TYPE.UID_TYPE_OTHER); }
    }
}
