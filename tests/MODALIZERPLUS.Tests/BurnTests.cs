/*
 * Tests the disc burning path. Two single-image series of one study are written and given a
 * DICOMDIR. IsBurningAvailable must report exactly one recorder, whose first volume path is
 * treated as a folder. BurnWorker then runs on its background worker. The test checks that the
 * disc folder holds the DICOMDIR and both images byte for byte, and that a 100 percent progress
 * report arrives.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using DataBurning;
using DICOMCommon;
using IMAPI2.Interop;
using Xunit;

namespace MODALIZERPLUS.Tests
{
    public class BurnTests
    {
        /// <summary>
        /// These are dump2dcm input lines. The study UID is fixed, so both series belong to one
        /// study.
        /// </summary>
        static string[] Lines(string instance, string series) => new[]
        {
            "(0008,0016) UI =SecondaryCaptureImageStorage",
            "(0008,0018) UI [" + instance + "]",
            "(0008,0060) CS [OT]",
            "(0010,0010) PN [Doe^Jane]",
            "(0010,0020) LO [P1]",
            "(0020,000d) UI [1.2.3.300]",
            "(0020,000e) UI [" + series + "]",
        };

        /// <summary>
        /// Length + 1 strips the folder and its separator, leaving relative paths. They are sorted
        /// so that two trees can be compared as arrays.
        /// </summary>
        static string[] Tree(string folder) =>
            Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Select(f => f.Substring(folder.Length + 1)).OrderBy(f => f).ToArray();

        [Fact]
        public void BurnWorkerWritesTheDicomdirAndFilesOfAnExportThroughTheStandInRecorder()
        {
            string export = Dcmtk.NewFolder();
            Dcmtk.Make(Path.Combine(export, "SE1"), "IM1", "+te", Lines("1.2.3.300.1.1", "1.2.3.300.1"));
            Dcmtk.Make(Path.Combine(export, "SE2"), "IM1", "+te", Lines("1.2.3.300.2.1", "1.2.3.300.2"));
            // The dump inputs are removed, so the DICOMDIR and the tree comparison see DICOM files
            // only.
            foreach (string dump in Directory.GetFiles(export, "*.txt", SearchOption.AllDirectories))
                File.Delete(dump);
            DICOMDIRHandler.CreateDICOMDIR(export);

            List<MsftDiscRecorder2> recorders = new List<MsftDiscRecorder2>();
            Assert.True(BurnWorker.IsBurningAvailable(ref recorders));
            IDiscRecorder2 recorder = Assert.Single(recorders);
            string disc = (string)recorder.VolumePathNames[0];
            // Output left by an earlier run is removed, so Tree(disc) lists only this burn.
            if (Directory.Exists(disc))
                Directory.Delete(disc, true);

            BurnWorker.InitBurnWorker();
            List<int> percents = new List<int>();
            // The "none" value stays if completion never sets a result. A result of boxed int 0 is
            // what the assert below expects.
            object result = "none";
            ManualResetEvent done = new ManualResetEvent(false);
            // The handlers must be attached before StartBurning. The lock is needed because the
            // reports arrive on pool threads.
            BurnWorker.backgroundBurnWorker.ProgressChanged += (s, e) => { int p; BurnWorker.OnProgressChanged(e, out p); lock (percents) percents.Add(p); };
            BurnWorker.backgroundBurnWorker.RunWorkerCompleted += (s, e) => { result = e.Result; done.Set(); };
            BurnWorker.DirFolder = export;
            BurnWorker.StartBurning(recorder);
            Assert.True(BurnWorker.IsBurning);
            // The wait is bounded at 30 s, so a burn that never completes fails the test instead
            // of hanging it.
            Assert.True(done.WaitOne(30000));

            Assert.Equal(0, result);
            Assert.Equal(new[] { "DICOMDIR", Path.Combine("SE1", "IM1"), Path.Combine("SE2", "IM1") }, Tree(disc));
            foreach (string file in Tree(export))
                Assert.Equal(File.ReadAllBytes(Path.Combine(export, file)), File.ReadAllBytes(Path.Combine(disc, file)));
            Assert.Contains("[RZ MODALIZERPLUS]", Dcmtk.Run("dcmdump", "\"" + Path.Combine(disc, "DICOMDIR") + "\""));
            // Without a synchronization context the progress reports arrive on pool threads, maybe after the end.
            Assert.True(SpinWait.SpinUntil(() => { lock (percents) return percents.Contains(100); }, 5000));
        }
    }
}
