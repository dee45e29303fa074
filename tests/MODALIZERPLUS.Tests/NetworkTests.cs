using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using rzdcxLib;
using Xunit;

namespace MODALIZERPLUS.Tests
{
    /// <summary>The toolkit stand-in's network classes against dcmtk's tools, all on 127.0.0.1.</summary>
    public class NetworkTests : IDisposable
    {
        const string Host = "127.0.0.1";
        readonly List<Process> peers = new List<Process>();
        readonly string folder = Dcmtk.NewFolder();

        public NetworkTests()
        {
            DCXACC.ListenAddress = Host;
            new DCXAPP().ConnectionTimeout = 10;
        }

        public void Dispose()
        {
            foreach (Process p in peers)
                if (!p.HasExited) { p.Kill(); p.WaitForExit(); }
        }

        internal static ushort FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            ushort port = (ushort)((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>Starts a server program and waits until its port takes connections.</summary>
        internal ushort Start(string program, Func<ushort, string> arguments, string workingDirectory = null)
        {
            ushort port = FreePort();
            Process p = Process.Start(new ProcessStartInfo(program, arguments(port)) { UseShellExecute = false, WorkingDirectory = workingDirectory ?? folder });
            peers.Add(p);
            for (int i = 0; i < 100; i++, Thread.Sleep(100))
                try { using (new TcpClient(Host, port)) return port; }
                catch (SocketException) { Assert.False(p.HasExited, program + " exited"); }
            throw new TimeoutException(program + " did not start");
        }

        internal static string Image(string folder, string name, string instance, string syntax = "+te") => Dcmtk.Make(folder, name, syntax,
            "(0008,0016) UI =SecondaryCaptureImageStorage",
            "(0008,0018) UI [" + instance + "]",
            "(0008,0020) DA [20240102]",
            "(0008,0060) CS [OT]",
            "(0010,0010) PN [Doe^Jane]",
            "(0010,0020) LO [PID1]",
            "(0020,000d) UI [1.2.3.4]",
            "(0020,000e) UI [1.2.3.4.1]",
            "(0008,1140) SQ (Sequence with explicit length #=1)",
            "  (fffe,e000) na (Item with explicit length #=1)",
            "    (0008,1155) UI [1.2.3.9]",
            "  (fffe,e00d) na (ItemDelimitationItem for re-encoding)",
            "(fffe,e0dd) na (SequenceDelimitationItem for re-encoding)",
            "(0028,0002) US 1", "(0028,0004) CS [MONOCHROME2]", "(0028,0010) US 2", "(0028,0011) US 2",
            "(0028,0100) US 8", "(0028,0101) US 8", "(0028,0102) US 7", "(0028,0103) US 0",
            "(7fe0,0010) OB 01\\02\\03\\04");

        /// <summary>
        /// The element lines of dcmdump's listing of the dataset (not the meta group), without the
        /// sequence and item lines, whose lengths may be explicit or undefined.
        /// </summary>
        internal static string Dataset(string file) => string.Join("\n", Dcmtk.Run("dcmdump", "-q \"" + file + "\"")
            .Split(new[] { "# Dicom-Data-Set" }, StringSplitOptions.None)[1].Split('\n')
            .Where(l => l.Trim().StartsWith("(") && !l.Contains("(fffe,") && !l.Contains(" SQ ")));

        [Fact]
        public void EchoReachesStorescp()
        {
            ushort port = Start("storescp", p => "-aet STORESCP " + p);
            new DCXREQ().Echo("TEST", "STORESCP", Host, port);
        }

        [Fact]
        public void EchoToAClosedPortThrows()
        {
            Assert.Throws<COMException>(() => new DCXREQ().Echo("TEST", "NOBODY", Host, FreePort()));
        }

        [Fact]
        public void StoredFileArrivesWithTheSameDataset()
        {
            string output = Path.Combine(folder, "out");
            Directory.CreateDirectory(output);
            string file = Image(folder, "a.dcm", "1.2.3.4.1.1");
            ushort port = Start("storescp", p => "-aet STORESCP -od \"" + output + "\" " + p);
            DCXREQ req = new DCXREQ();
            var sent = new List<string>();
            req.OnFileSent += (ok, name) => sent.Add(ok + " " + name);
            Assert.True(req.Send("TEST", "STORESCP", Host, port, new[] { file }));
            Assert.Equal(new[] { "True " + file }, sent);
            Assert.Equal(Dataset(file), Dataset(Directory.GetFiles(output).Single()));
        }

        [Fact]
        public void ListenerReceivesAFileFromStorescu()
        {
            string file = Image(folder, "a.dcm", "1.2.3.4.1.2", "+ti");
            string received = Path.Combine(folder, "received.dcm");
            ushort port = FreePort();
            DCXACC acc = new DCXACC();
            string calling = null, done = null;
            acc.OnConnection += (string callingAE, string calledAE, string host, ref bool accept) => calling = callingAE + ">" + calledAE;
            acc.OnStoreSetup += (ref string name) => name = received;
            acc.OnStoreDone += (string name, bool ok, ref bool accept) => done = name + " " + ok;
            try
            {
                Task<bool> served = Task.Run(() => acc.WaitForConnection("LISTENER", port, 20));
                Thread.Sleep(300);
                Dcmtk.Run("storescu", "-aet SCU -aec LISTENER " + Host + " " + port + " \"" + file + "\"");
                Assert.True(served.Result);
            }
            finally { acc.Stop(); }
            Assert.Equal("SCU>LISTENER", calling);
            Assert.Equal(received + " True", done);
            Assert.Equal(Dataset(file), Dataset(received));
        }

        [Fact]
        public void ListenerTimesOutWhenIdle()
        {
            DCXACC acc = new DCXACC();
            bool timedOut = false;
            acc.OnTimeout += () => timedOut = true;
            try { Assert.False(acc.WaitForConnection("LISTENER", FreePort(), 1)); }
            finally { acc.Stop(); }
            Assert.True(timedOut);
        }
    }
}
