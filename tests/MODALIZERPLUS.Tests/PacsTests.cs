using System.Collections.Generic;
using System.IO;
using System.Linq;
using DICOMCommon;
using Xunit;

namespace MODALIZERPLUS.Tests
{
    /// <summary>The program's own network calls against dcmtk's servers.</summary>
    // The network code logs to the log started last in the process, so the classes that start one
    // run one at a time: a send log read beside a retrieve could miss its lines.
    [Collection("GlobalObjects.specialPaths")]
    public class PacsTests : PeerTests
    {
        [Fact]
        public void SendToPACSStoresEveryFileAndReportsEach()
        {
            string output = Path.Combine(folder, "out");
            Directory.CreateDirectory(output);
            string[] files = { Image(folder, "a.dcm", "1.2.3.4.2.1"), Image(folder, "b.dcm", "1.2.3.4.2.2", "+ti") };
            ushort port = Start("storescp", p => "-aet STORESCP -od \"" + output + "\" " + p);
            var reported = new List<string>();

            bool sent = PACSInteraction.SendToPACS(files, "TEST", "STORESCP", Host, port, 10, false, null, folder, (ok, file) => { if (ok) reported.Add(file); });

            Assert.True(sent);
            Assert.Equal(files, reported);
            Assert.Equal(2, Directory.GetFiles(output).Length);
            // storescp takes no JPEG: the file left without a context is named in the send log.
            string jpeg = Path.Combine(folder, "j.dcm");
            Dcmtk.Run("dcmcjpeg", "\"" + files[0] + "\" \"" + jpeg + "\"");
            GlobalObjects.LogLevel = rzdcxLib.LOG_LEVEL.LOG_LEVEL_INFO; // the program's default
            Assert.False(PACSInteraction.SendToPACS(new[] { files[1], jpeg }, "TEST", "STORESCP", Host, port, 10, false, null, folder, null));
            Assert.Contains("Not sent " + jpeg, File.ReadAllText(Path.Combine(folder, "LastSend.log")));
            Assert.Throws<System.Runtime.InteropServices.COMException>(() =>
                PACSInteraction.SendToPACS(files, "TEST", "STORESCP", Host, FreePort(), 10, false, null, folder, null));
        }

        [Fact]
        public void WorklistQueryListsTheScheduledProcedures()
        {
            ushort port = StartWorklist();
            MWQuery query = new MWQuery("", "", "", false, "WLM", "", false, false, "", "", "", "", "", false);
            var entries = new List<MWQueryEntry>();
            query.MWQueryResultUpdatingHookHandler += (entry, cancel, error) => entries.Add(entry);

            query.Run(10, "TEST", "WLM", Host, port, Path.Combine(folder, "worklist.log"), false, null);

            Assert.Equal(new[] { "PID1 ACC1 RP1", "PID2 ACC2 RP2" },
                entries.Select(e => e.PatientID + " " + e.AccessionNumber + " " + e.RequestedProcedureID).OrderBy(e => e));
        }
    }
}
