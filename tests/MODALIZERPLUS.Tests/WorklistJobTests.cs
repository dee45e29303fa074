/*
 * Queries the wlmscpfs worklist, takes the item for patient PID2 and builds a ProcedureInfo from
 * it. It then creates a ScheduledProcedure with MPPS on, against a server started under mono that
 * writes each step it receives into the mpps folder. The step file is read after creation and
 * again after MyState is set to Completed. The same query object then runs against a port with no
 * server, and against storescp, which lacks the worklist service.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DICOMCommon;
using Xunit;

namespace MODALIZERPLUS.Tests
{
    /// <summary>A procedure started from a worklist item of wlmscpfs, reported to the MPPS stand-in.</summary>
    [Collection("GlobalObjects.specialPaths")]
    public class WorklistJobTests : PeerTests
    {
        [Fact]
        public void AProcedureFromTheWorklistReportsItsStepInProgressAndCompleted()
        {
            GlobalObjects.specialPaths = new SpecialPaths("DALVONEX", "MODALIZER_PLUS_v7", "MODALIZERPLUS_TESTS");
            // The logs folder for these paths is created before any network call.
            Directory.CreateDirectory(GlobalObjects.specialPaths.Logs);
            MWQuery query = new MWQuery("", "", "", false, "WLM", "", false, false, "", "", "", "", "", false);
            var entries = new List<MWQueryEntry>();
            query.MWQueryResultUpdatingHookHandler += (entry, cancel, error) => entries.Add(entry);
            query.Run(10, "TEST", "WLM", Host, StartWorklist(), Path.Combine(folder, "worklist.log"), false, null);
            // Single fails on no match and on more than one.
            MWQueryEntry item = entries.Single(e => e.PatientID == "PID2");

            // The procedure as ModalityWorkListForm.Next makes it, with automatic MPPS.
            var info = new ProcedureInfo { AccNo = item.AccessionNumber, StudyInstanceUID = item.StudyUID, Modality = item.Modality,
                RequestedProcedureID = item.RequestedProcedureID, ScheduledProcedureStepID = item.ScheduledProcedureStepID };
            info.PatientInfo.Patient_ID = item.PatientID;
            info.PatientInfo.Patient_Name = item.PatientName;
            string exe = Path.Combine(Path.GetDirectoryName(typeof(WorklistJobTests).Assembly.Location), "MppsCommitScp.exe");
            ushort mppsPort = Start("mono", p => "\"" + exe + "\" SCP " + p + " \"" + folder + "\" " + Host);
            var connection = new NetConnectionInfo { CallingAETitle = "TEST", CalledETitle = "SCP", Host = Host, Port = mppsPort, Timeout = 10 };
            var procedure = new ScheduledProcedure(info, true, connection, null, false);

            Assert.True(procedure.IsMPPSValid);
            // The constructor alone leaves exactly one step file, marked as in progress.
            string step = Assert.Single(Directory.GetFiles(Path.Combine(folder, "mpps")));
            string dump = Dcmtk.Run("dcmdump", "\"" + step + "\"");
            Assert.Contains("[IN PROGRESS]", dump);
            Assert.Contains("[ACC2]", dump);
            Assert.Contains("[RP2]", dump);
            // Setting the state is enough to rewrite the same step file as completed, as the
            // second dump shows.
            procedure.MyState = ProcedureState.Completed;
            Assert.Contains("[COMPLETED]", Dcmtk.Run("dcmdump", "\"" + step + "\""));

            // A worklist server that does not answer fails the query, which the form reports.
            Assert.ThrowsAny<System.Exception>(() => query.Run(5, "TEST", "WLM", Host, FreePort(), Path.Combine(folder, "none.log"), false, null));
            // One without the worklist service: the form says "Service Not Supported by Peer" on these words.
            Assert.Contains("presentation context was not negotiated", Assert.ThrowsAny<System.Exception>(() =>
                query.Run(5, "TEST", "STORESCP", Host, Start("storescp", p => p.ToString()), Path.Combine(folder, "none.log"), false, null)).Message);
        }
    }
}
