using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using DICOMCommon;
using Xunit;

namespace MODALIZERPLUS.Tests
{
    /// <summary>The retrieve as ViewForm runs it, and the storage listener as StartForm starts it.</summary>
    // The network code logs to the log started last in the process, so the classes that start one
    // run one at a time: a send log read beside a retrieve could miss its lines.
    [Collection("GlobalObjects.specialPaths")]
    public class RetrieveListenerTests : PeerTests
    {
        [Theory]
        [InlineData(0, "")]
        [InlineData(1, "")]
        [InlineData(0, "-xy")] // a study held as JPEG, offered in JPEG first
        public void TheRetrieveFilesTheStudyByStudyAndSeries(int retrieveMethod, string propose)
        {
            ushort local = FreePort();
            string held = Image(folder, "a.dcm", "1.2.3.4.1.3");
            if (propose != "")
                Dcmtk.Run("dcmcjpeg", "+eb +un -ot \"" + held + "\" \"" + (held = Path.Combine(folder, "j.dcm")) + "\"");
            ushort port = StartArchive(held, local, propose);
            List<string> loaded = new List<string>();
            DicomMove move = new DicomMove(null, loaded.Add, new DicomQueryEntry { StudyUID = "1.2.3.4", PatientID = "PID1" }, folder + "\\retrieve");
            move.Run(10, "MOVEDEST", "QRSCP", Host, port, local, folder, true, false, null, retrieveMethod);
            Assert.Equal("", move.ErrMessage);
            string file = Path.Combine(folder, "retrieve", "1.2.3.4", "1.2.3.4.1", "1.2.3.4.1.3.dcm");
            Assert.Equal(Dataset(held), Dataset(file));
            Assert.Equal(file, Assert.Single(loaded).Replace('\\', '/'));
            // The log that the viewer's end page shows for a failed retrieve.
            Assert.True(File.Exists(Path.Combine(folder, "LastMove.log")));
        }

        [Fact]
        public void TheListenerFilesWhatItReceivesAndFreesItsPort()
        {
            ushort port = FreePort();
            List<ArchiveItem> rows = new List<ArchiveItem>();
            IListener listener = ListenerFactory.CreateListener(folder + "\\listen", "LISTEN", port, (row, name) => rows.Add(row), null, null, false);
            listener.Start(false);
            Dcmtk.Run("storescu", "-aec LISTEN " + Host + " " + port + " \"" + Image(folder, "a.dcm", "1.2.3.4.1.3") + "\" \"" + Image(folder, "b.dcm", "1.2.3.4.1.4") + "\"");
            Dcmtk.Run("echoscu", "-aec LISTEN " + Host + " " + port);
            listener.Stop();
            Assert.Equal(new[] { "1.2.3.4.1.3.dcm", "1.2.3.4.1.4.dcm" }, Directory.GetFiles(Path.Combine(folder, "listen", "1.2.3.4", "1.2.3.4.1"), "*.dcm").Select(Path.GetFileName).OrderBy(n => n));
            Assert.All(rows, r => Assert.Equal("PID1 1.2.3.4", r.Patient_ID + " " + r.Study_Instance_UID));
            Assert.Equal(2, rows.Count);
            System.Threading.Thread.Sleep(1500);
            Assert.Throws<SocketException>(() => new TcpClient(Host, port));
        }
    }
}
