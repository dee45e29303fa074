/*
 * Runs the DICOM network classes against dcmtk server and client programs on 127.0.0.1. The tests
 * cover worklist and study queries, move and get, MPPS and storage commitment, echo with and
 * without TLS, storage in both directions, exceptions thrown from handlers and listener timeouts.
 * PeerTests starts each peer process on a free port and waits until it accepts TCP connections;
 * Dispose, which xUnit calls after each test, kills the peers. PeerTests also writes the worklist
 * files, the archive configuration and index, the certificates and the sample images. Received
 * files are compared with sent ones through Dataset, which keeps only the element lines of
 * dcmdump's output.
 */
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
    /// <summary>Tests with dcmtk's servers as peers, started on 127.0.0.1 and free ports and stopped at the end.</summary>
    public abstract class PeerTests : IDisposable
    {
        /// <summary>
        /// Peers are reached at this loopback address, and the listener binds to it.
        /// </summary>
        internal const string Host = "127.0.0.1";
        /// <summary>
        /// Holds every process started by Start, so Dispose can end the ones still running.
        /// </summary>
        readonly List<Process> peers = new List<Process>();
        /// <summary>
        /// xUnit builds a new test class object for each test, so each test gets its own folder,
        /// which is also the peers' default working directory.
        /// </summary>
        internal readonly string folder = Dcmtk.NewFolder();

        /// <summary>
        /// ListenAddress is static, so it applies to every DCXACC the test creates afterwards.
        /// </summary>
        protected PeerTests()
        {
            DCXACC.ListenAddress = Host;
            new DCXAPP().ConnectionTimeout = 10;
        }

        public void Dispose()
        {
            // Killed peers are waited for so their ports and files are released before the next
            // test. A peer that has already exited is skipped, because Kill throws on an exited
            // process.
            foreach (Process p in peers)
                if (!p.HasExited) { p.Kill(); p.WaitForExit(); }
        }

        internal static ushort FreePort()
        {
            // Binding port 0 makes the OS pick a free port. The listener is stopped again before
            // returning, so the caller binds the port afresh.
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
            // The program is started directly rather than through the shell, and its working
            // directory is the test folder unless one is given.
            Process p = Process.Start(new ProcessStartInfo(program, arguments(port)) { UseShellExecute = false, WorkingDirectory = workingDirectory ?? folder });
            peers.Add(p);
            // Polls up to 100 times, 100 ms apart, which is about 10 s. A successful connect
            // returns the port at once. A refused connect asserts that the process is still alive,
            // so a peer that crashed fails the test immediately instead of running out the loop.
            for (int i = 0; i < 100; i++, Thread.Sleep(100))
                try { using (new TcpClient(Host, port)) return port; }
                catch (SocketException) { Assert.False(p.HasExited, program + " exited"); }
            throw new TimeoutException(program + " did not start");
        }

        /// <summary>Starts wlmscpfs (AE WLM) with two worklist items, PID1/ACC1/RP1 and PID2/ACC2/RP2.</summary>
        internal ushort StartWorklist()
        {
            // wlmscpfs serves each subfolder of the -dfp folder under that subfolder's name as AE
            // title, so the .wl files go in WLM. The lockfile must exist there before wlmscpfs
            // will read the folder.
            string wl = Path.Combine(folder, "WLM");
            // Item n holds accession ACCn, patient PIDn, study 1.2.3.5.n and requested procedure
            // RPn, with one scheduled step of modality OT.
            foreach (string n in new[] { "1", "2" })
                Dcmtk.Make(wl, n + ".wl", "", "(0008,0005) CS [ISO_IR 100]", "(0008,0050) SH [ACC" + n + "]", "(0010,0010) PN [Doe^Jane" + n + "]",
                    "(0010,0020) LO [PID" + n + "]", "(0020,000d) UI [1.2.3.5." + n + "]", "(0040,1001) SH [RP" + n + "]",
                    "(0040,0100) SQ", "(fffe,e000) na", "(0008,0060) CS [OT]", "(0040,0001) AE [STATION]", "(0040,0002) DA [20240102]",
                    "(0040,0003) TM [1000]", "(0040,0009) SH [SPS" + n + "]", "(0040,0006) PN [Doc]", "(0040,0007) LO [Scan]", "(0040,0010) SH [ST]",
                    "(0040,0011) SH [Room]", "(fffe,e00d) na", "(fffe,e0dd) na", "(0010,0030) DA [19700101]", "(0010,0040) CS [F]",
                    "(0008,0090) PN [Ref]", "(0032,1060) LO [Scan]", "(0040,1003) SH [LOW]", "(0038,0050) LO [None]", "(0038,0300) LO [Ward]");
            File.WriteAllText(Path.Combine(wl, "lockfile"), "");
            // The data folder is given with -dfp, and the port comes last.
            return Start("wlmscpfs", p => "-dfp \"" + folder + "\" " + p);
        }

        /// <summary>Starts dcmqrscp (AE QRSCP) holding the file, with MOVEDEST at destinationPort as its move destination, and the options given.</summary>
        internal ushort StartArchive(string file, ushort destinationPort, string options = "")
        {
            // The archive's storage folder, which the config registers as the storage area of AE
            // QRSCP.
            string db = Path.Combine(folder, "db");
            Directory.CreateDirectory(db);
            string config = Path.Combine(folder, "dcmqrscp.cfg");
            // The port given on the command line is used instead of NetworkTCPPort. The host table
            // maps movedest to AE MOVEDEST at destinationPort, and ANY lets any calling AE use
            // QRSCP.
            File.WriteAllText(config, "NetworkTCPPort = 104\nMaxPDUSize = 16384\nMaxAssociations = 16\n"
                + "HostTable BEGIN\nmovedest = (MOVEDEST, " + Host + ", " + destinationPort + ")\nHostTable END\n"
                + "VendorTable BEGIN\nVendorTable END\nAETable BEGIN\nQRSCP " + db + " RW (10, 1024mb) ANY\nAETable END\n");
            // dcmqridx adds the file to the index in db before the server starts, so queries and
            // retrievals find it without a prior store.
            Dcmtk.Run("dcmqridx", db + " \"" + file + "\"");
            return Start("dcmqrscp", p => options + " -c \"" + config + "\" " + p);
        }

        /// <summary>
        /// Makes a certificate with its key (openssl) and adds it to the user's "My" store. Mono's
        /// store keeps no private key: it goes to the key container named by the thumbprint.
        /// </summary>
        internal System.Security.Cryptography.X509Certificates.X509Certificate2 StoreCertificate(string name,
            out System.Security.Cryptography.X509Certificates.X509Store store, out System.Security.Cryptography.RSACryptoServiceProvider rsaKey)
        {
            // Makes a key and a certificate valid for one day, then packs them into a PKCS#12 file
            // with the password test. SHA-1 and 3DES are named explicitly instead of openssl's
            // defaults.
            string key = Path.Combine(folder, "key.pem"), cert = Path.Combine(folder, "cert.pem"), p12 = Path.Combine(folder, "cert.p12");
            Dcmtk.Run("openssl", "req -x509 -newkey rsa:2048 -nodes -days 1 -subj /CN=" + name + " -keyout " + key + " -out " + cert);
            Dcmtk.Run("openssl", "pkcs12 -export -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1 -passout pass:test -in " + cert + " -inkey " + key + " -out " + p12);
            // PersistKeySet and Exportable let the private key be exported into the key container
            // below.
            var certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(p12, "test",
                System.Security.Cryptography.X509Certificates.X509KeyStorageFlags.PersistKeySet | System.Security.Cryptography.X509Certificates.X509KeyStorageFlags.Exportable);
            store = new System.Security.Cryptography.X509Certificates.X509Store(System.Security.Cryptography.X509Certificates.StoreName.My,
                System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);
            store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.ReadWrite);
            // The caller owns store and rsaKey. Afterwards it must turn off persistence, clear the
            // key and remove the certificate, as the TLS test does in finally.
            rsaKey = new System.Security.Cryptography.RSACryptoServiceProvider(new System.Security.Cryptography.CspParameters { KeyContainerName = certificate.Thumbprint });
            rsaKey.ImportParameters(((System.Security.Cryptography.RSA)certificate.PrivateKey).ExportParameters(true));
            rsaKey.PersistKeyInCsp = true;
            store.Add(certificate);
            return certificate;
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
        /// The element lines of dcmdump's listing of the dataset (not the meta group), pixel data
        /// fragments included, without the sequence and item lines (explicit or undefined length).
        /// </summary>
        internal static string Dataset(string file) => string.Join("\n", Dcmtk.Run("dcmdump", "-q \"" + file + "\"")
            .Split(new[] { "# Dicom-Data-Set" }, StringSplitOptions.None)[1].Split('\n')
            .Where(l => l.Trim().StartsWith("(") && !l.Contains(") na ") && !l.Contains(" SQ ")));

    }

    /// <summary>The toolkit stand-in's network classes against dcmtk's tools, all on 127.0.0.1.</summary>
    // Not beside SettingsFormsTests: both add a certificate to the user's store and its key container,
    // and a TLS listener run alongside has at times lost its key (Mono's btls then fails the handshake).
    [Collection("GlobalObjects.specialPaths")]
    public class NetworkTests : PeerTests
    {
        /// <summary>
        /// Builds an identifier from alternating tag and value arguments, so tagValues must have
        /// even length. A DCXOBJ value becomes a one-item sequence. An empty string leaves the
        /// element without a value, which makes it a universal matching or return key in a query.
        /// Any other value is assigned as given.
        /// </summary>
        static DCXOBJ Identifier(params object[] tagValues)
        {
            DCXOBJ obj = new DCXOBJ();
            for (int i = 0; i < tagValues.Length; i += 2)
            {
                DCXELM e = new DCXELM();
                e.Init((int)tagValues[i]);
                if (tagValues[i + 1] is DCXOBJ item)
                {
                    DCXOBJIterator items = new DCXOBJIterator();
                    items.Insert(item);
                    e.Value = items;
                }
                else if ((string)tagValues[i + 1] != "")
                    e.Value = tagValues[i + 1];
                obj.insertElement(e);
            }
            return obj;
        }

        [Fact]
        public void WorklistQueryReturnsTheItemsOfWlmscpfs()
        {
            ushort port = StartWorklist();
            // The scheduled step asks for modality OT and returns station, start date and step ID.
            // Both worklist items have modality OT, so both match.
            DCXOBJ step = Identifier(0x00080060, "OT", 0x00400001, "", 0x00400002, "", 0x00400009, "");
            DCXOBJ id = Identifier(0x00100010, "", 0x00100020, "", 0x00080050, "", 0x00400100, step);
            var found = new List<string>();
            DCXREQ req = new DCXREQ();
            // Runs once per matching response and records its patient ID and accession number.
            req.OnQueryResponseRecieved += obj => found.Add(obj.getElementByTag(0x00100020).Value + " " + obj.getElementByTag(0x00080050).Value);
            req.Query("TEST", "WLM", Host, port, DCXREQ.WorklistFind, id);
            // Sorted, so the check does not depend on the order in which wlmscpfs returns the
            // items.
            Assert.Equal(new[] { "PID1 ACC1", "PID2 ACC2" }, found.OrderBy(f => f));
        }

        [Fact]
        public void StudyQueryFindsTheStudyOfDcmqrscp()
        {
            // A find never uses the move destination, so any free port serves.
            ushort port = StartArchive(Image(folder, "a.dcm", "1.2.3.4.1.3"), FreePort());
            var found = new List<string>();
            DCXREQ req = new DCXREQ();
            req.OnQueryResponseRecieved += obj => found.Add(obj.getElementByTag(0x0020000D).Value + " " + obj.getElementByTag(0x00100010).Value);
            // PID1 is the only key with a value. The empty study UID and name are returned.
            req.Query("TEST", "QRSCP", Host, port, DCXREQ.StudyRootFind, Identifier(0x00080052, "STUDY", 0x0020000D, "", 0x00100010, "", 0x00100020, "PID1"));
            Assert.Equal(new[] { "1.2.3.4 Doe^Jane" }, found);
        }

        [Fact]
        public void MoveFromDcmqrscpArrivesAtTheLocalStoragePort()
        {
            string file = Image(folder, "a.dcm", "1.2.3.4.1.4");
            // local is both the port the archive sends to as MOVEDEST and the port MoveAndStore
            // listens on for the incoming store.
            ushort local = FreePort();
            ushort port = StartArchive(file, local);
            string received = Path.Combine(folder, "moved.dcm"), done = null;
            var progress = new List<string>();
            DCXREQ req = new DCXREQ();
            // Sets the path the incoming file is written to.
            req.OnStoreSetup += (ref string name) => name = received;
            req.OnStoreDone += (string name, bool ok, ref bool accept) => done = name + " " + ok;
            req.OnMoveResponseRecievedEx += (status, remaining, completed, failed, warning) => progress.Add(status.ToString("X4") + " " + completed + " " + failed);
            req.MoveAndStore("MOVEDEST", "QRSCP", Host, port, Identifier(0x00080052, "STUDY", 0x0020000D, "1.2.3.4"), local);
            Assert.Equal(received + " True", done);
            // The final response has status 0000 with one completed and no failed suboperations.
            Assert.Equal("0000 1 0", progress.Last());
            Assert.Equal(Dataset(file), Dataset(received));
        }

        [Fact]
        public void GetFromDcmqrscpStoresOnTheSameAssociation()
        {
            string file = Image(folder, "a.dcm", "1.2.3.4.1.5");
            ushort port = StartArchive(file, FreePort());
            string received = Path.Combine(folder, "got.dcm");
            var progress = new List<string>();
            DCXREQ req = new DCXREQ();
            req.OnStoreSetup += (ref string name) => name = received;
            req.OnGetResponseRecieved += (status, remaining, completed, failed, warning) => progress.Add(status.ToString("X4") + " " + completed);
            // A get receives its stores on the requesting association, so no listening port is
            // passed.
            req.Get("TEST", "QRSCP", Host, port, Identifier(0x00080052, "STUDY", 0x0020000D, "1.2.3.4"));
            // The last progress report shows status 0000 with one completed suboperation.
            Assert.Equal("0000 1", progress.Last());
            Assert.Equal(Dataset(file), Dataset(received));
        }

        /// <summary>Starts the stand-in MPPS and storage commitment server (AE SCP) with its files in the test folder.</summary>
        ushort StartMppsCommitScp()
        {
            // The server executable sits beside the test assembly and runs under mono. Its
            // arguments are the AE title SCP, the port, the test folder and the host.
            string exe = Path.Combine(Path.GetDirectoryName(typeof(NetworkTests).Assembly.Location), "MppsCommitScp.exe");
            return Start("mono", p => "\"" + exe + "\" SCP " + p + " \"" + folder + "\" " + Host);
        }

        [Fact]
        public void MppsCreateAndSetReachTheServer()
        {
            ushort port = StartMppsCommitScp();
            DCXREQ req = new DCXREQ();
            // 0x00400252 is Performed Procedure Step Status. MPPS_Create returns the instance UID,
            // and the server keeps the step as mpps/<uid>.dcm in the test folder.
            string uid = req.MPPS_Create("TEST", "SCP", Host, port, Identifier(0x00100010, "Doe^Jane", 0x00400252, "IN PROGRESS"));
            string step = Path.Combine(folder, "mpps", uid + ".dcm");
            Assert.Contains("[IN PROGRESS]", Dcmtk.Run("dcmdump", "\"" + step + "\""));
            // The Set sends only the status, so the patient name still present afterwards shows
            // that the server merged the Set into the stored step.
            req.MPPS_Set("TEST", "SCP", Host, port, Identifier(0x00400252, "COMPLETED"), uid);
            string dump = Dcmtk.Run("dcmdump", "\"" + step + "\"");
            Assert.Contains("[COMPLETED]", dump);
            Assert.Contains("[Doe^Jane]", dump);
        }

        [Fact]
        public void CommitmentReportsTheFilesTheServerDoesNotHold()
        {
            ushort port = StartMppsCommitScp();
            string held = Image(folder, "a.dcm", "1.2.3.4.1.6"), missing = Image(folder, "b.dcm", "1.2.3.4.1.7");
            DCXREQ req = new DCXREQ();
            // Only held is stored, so the server holds held but not missing.
            Assert.True(req.Send("TEST", "SCP", Host, port, new[] { held }));
            bool completed, success;
            string remote, failed;
            // Files are passed as a semicolon-terminated list, and failed comes back in the same
            // form. The wait limit passed is 10.
            string transaction = req.CommitFilesAndWaitForResult("TEST", "SCP", Host, port, held + ";" + missing + ";", 10, out completed, out success, out remote, out failed);
            Assert.NotEmpty(transaction);
            Assert.True(completed);
            Assert.False(success);
            Assert.Equal(missing + ";", failed);
            // A second commitment naming only the held file completes successfully with an empty
            // failed list.
            req.CommitFilesAndWaitForResult("TEST", "SCP", Host, port, held + ";", 10, out completed, out success, out remote, out failed);
            Assert.True(completed && success);
            Assert.Equal("", failed);
        }

        [Fact]
        public async Task TlsEchoBetweenRequestorAndListener()
        {
            var certificate = StoreCertificate("mptest", out var store, out var rsaKey);
            DCXACC acc = new DCXACC();
            try
            {
                // Assigning a thumbprint that matches no stored certificate throws.
                Assert.Throws<COMException>(() => new DCXSEC().CertThumbprint = "00112233445566778899AABBCCDDEEFF00112233");
                // The subject name is read from the certificate added by StoreCertificate.
                DCXSEC server = new DCXSECClass { CertThumbprint = certificate.Thumbprint };
                Assert.Equal("CN=mptest", server.CertSubjectName);
                acc.SecurityContext = server;
                ushort port = FreePort();
                Task<bool> served = Task.Run(() => acc.WaitForConnection("LISTENER", port, 20));
                // Gives the listener time to bind before the echo connects.
                Thread.Sleep(300);
                // The client asks for client-authenticated TLS and accepts only this certificate's
                // thumbprint.
                DCXSEC client = new DCXSEC { VerificationMethod = DCXSEC_VERIFICATION_METHOD.DCXSEC_VF_CLIENT_AUTH_TLS, AcceptedThumbprints = certificate.Thumbprint };
                new DCXREQ { SecurityContext = client }.Echo("TEST", "LISTENER", Host, port);
                Assert.True(await served);
            }
            finally
            {
                acc.Stop();
                // Persistence is turned off before Clear, so Clear deletes the key container
                // instead of leaving it for later tests.
                rsaKey.PersistKeyInCsp = false;
                rsaKey.Clear();
                store.Remove(certificate);
                store.Close();
            }
        }

        [Fact]
        public void EchoReachesStorescp()
        {
            // Echo throws when it fails, so this test passes if no exception is raised.
            ushort port = Start("storescp", p => "-aet STORESCP " + p);
            new DCXREQ().Echo("TEST", "STORESCP", Host, port);
        }

        [Fact]
        public void EchoToAClosedPortThrows()
        {
            // Nothing listens on a port that FreePort has just released, so the connection fails
            // and surfaces as a COMException.
            Assert.Throws<COMException>(() => new DCXREQ().Echo("TEST", "NOBODY", Host, FreePort()));
        }

        [Fact]
        public void StoredFileArrivesWithTheSameDataset()
        {
            string output = Path.Combine(folder, "out");
            Directory.CreateDirectory(output);
            string file = Image(folder, "a.dcm", "1.2.3.4.1.1");
            // storescp writes what it receives into output, which starts empty, so Single() finds
            // the one stored file.
            ushort port = Start("storescp", p => "-aet STORESCP -od \"" + output + "\" " + p);
            DCXREQ req = new DCXREQ();
            var sent = new List<string>();
            // Fires once per file with the result and the path.
            req.OnFileSent += (ok, name) => sent.Add(ok + " " + name);
            Assert.True(req.Send("TEST", "STORESCP", Host, port, new[] { file }));
            Assert.Equal(new[] { "True " + file }, sent);
            Assert.Equal(Dataset(file), Dataset(Directory.GetFiles(output).Single()));
        }

        [Fact]
        public void CompressedFileIsStoredInItsOwnTransferSyntax()
        {
            string output = Path.Combine(folder, "out");
            Directory.CreateDirectory(output);
            string file = Path.Combine(folder, "jpeg.dcm");
            // dcmcjpeg compresses with JPEG lossless when no options are given.
            Dcmtk.Run("dcmcjpeg", "\"" + Image(folder, "a.dcm", "1.2.3.4.1.8") + "\" \"" + file + "\"");
            // +xa makes storescp accept any transfer syntax it supports, so the file arrives
            // without conversion.
            ushort port = Start("storescp", p => "+xa -aet STORESCP -od \"" + output + "\" " + p);
            Assert.True(new DCXREQ().Send("TEST", "STORESCP", Host, port, new[] { file }));
            string stored = Directory.GetFiles(output).Single();
            Assert.Contains("=JPEGLossless", Dcmtk.Run("dcmdump", "-M \"" + stored + "\""));
            // The fragments arrive as they were; the basic offset table is sent empty.
            Func<string, string> withoutTable = d => System.Text.RegularExpressions.Regex.Replace(d, @"(\(7fe0,0010\)[^\n]*\n)[^\n]*\n", "$1");
            Assert.Equal(withoutTable(Dataset(file)), withoutTable(Dataset(stored)));
        }

        [Fact]
        public void AnExceptionFromAHandlerAbortsAndReachesTheCaller()
        {
            ushort port = StartArchive(Image(folder, "a.dcm", "1.2.3.4.1.9"), FreePort());
            DCXREQ req = new DCXREQ();
            // 0x80004004 is E_ABORT. Thrown from the response handler, it must end the query and
            // reach Query's caller with the same code.
            req.OnQueryResponseRecieved += obj => throw new COMException("Query canceled", unchecked((int)0x80004004));
            COMException e = Assert.Throws<COMException>(() => req.Query("TEST", "QRSCP", Host, port, DCXREQ.StudyRootFind, Identifier(0x00080052, "STUDY", 0x0020000D, "")));
            Assert.Equal(unchecked((int)0x80004004), e.ErrorCode);
            req.Echo("TEST", "QRSCP", Host, port); // the archive still serves
        }

        [Fact]
        public async Task ListenerReceivesAFileFromStorescu()
        {
            // Encoded with +ti, so the listener receives the other encoding.
            string file = Image(folder, "a.dcm", "1.2.3.4.1.2", "+ti");
            string received = Path.Combine(folder, "received.dcm");
            ushort port = FreePort();
            DCXACC acc = new DCXACC();
            string calling = null, done = null;
            // Records the calling and called AE titles of the association; accept is left
            // unchanged.
            acc.OnConnection += (string callingAE, string calledAE, string host, ref bool accept) => calling = callingAE + ">" + calledAE;
            acc.OnStoreSetup += (ref string name) => name = received;
            acc.OnStoreDone += (string name, bool ok, ref bool accept) => done = name + " " + ok;
            try
            {
                // WaitForConnection blocks until an association has been served or its limit of 20
                // runs out, so it runs on a task while storescu sends.
                Task<bool> served = Task.Run(() => acc.WaitForConnection("LISTENER", port, 20));
                Thread.Sleep(300);
                Dcmtk.Run("storescu", "-aet SCU -aec LISTENER " + Host + " " + port + " \"" + file + "\"");
                Assert.True(await served);
            }
            finally { acc.Stop(); }
            Assert.Equal("SCU>LISTENER", calling);
            Assert.Equal(received + " True", done);
            Assert.Equal(Dataset(file), Dataset(received));
        }

        [Fact]
        public void ListenerTimesOutWhenIdleAndStopFreesThePort()
        {
            DCXACC acc = new DCXACC();
            bool timedOut = false;
            acc.OnTimeout += () => timedOut = true;
            ushort port = FreePort();
            // With nobody connecting, WaitForConnection returns false once its limit of 1 passes
            // and raises OnTimeout.
            try { Assert.False(acc.WaitForConnection("LISTENER", port, 1)); }
            finally { acc.Stop(); }
            Assert.True(timedOut);
            // Binds the address and port the listener used; Start would throw a SocketException if
            // the port were still taken.
            TcpListener again = new TcpListener(IPAddress.Parse(Host), port);
            again.Start(); // Stop freed the port
            again.Stop();
        }
    }
}
