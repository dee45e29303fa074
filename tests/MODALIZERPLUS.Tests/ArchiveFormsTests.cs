/*
 * Drives the program's local archive forms in a throwaway folder. Configure copies the shipped
 * configuration into the test profile, points local storage at folder/archive, sets the handler
 * into the program's static config by reflection and resets the archive database to the seed copy.
 * Each test then exercises one piece: the LocalArchive study grid and its patient ID filter,
 * rebuilding and importing through ArchiveRebuildingForm, the CleanLocalArchive startup routine,
 * and the history form. Until lets forms that finish work later be polled. Dispose clears the
 * static config afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DICOMCommon;
using DICOMIZER;
using DICOMViewControlLibrary;
using DICOMViewerDAL;
using MODALIZERPlus;
using Xunit;

namespace MODALIZERPLUS.Tests
{
    /// <summary>The local archive page and the rebuild dialog over a fresh copy of the seed database.</summary>
    [Collection("GlobalObjects.specialPaths")]
    public class ArchiveFormsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder.
        /// </summary>
        readonly string folder = Dcmtk.NewFolder();

        /// <summary>
        /// The installed configuration as Program.config (internal to the program, so set by
        /// reflection), the archive in folder/archive and an empty archive database.
        /// </summary>
        internal static ConfigurationHandler Configure(string folder)
        {
            // This must come first, because every path below is read from specialPaths.
            GlobalObjects.specialPaths = new SpecialPaths("DALVONEX", "MODALIZER_PLUS_v7", "MODALIZERPLUS_TESTS");
            string bin = Path.GetDirectoryName(typeof(ArchiveFormsTests).Assembly.Location);
            // The common and per-user files get the same copy, so a configuration exists at either
            // level.
            foreach (string file in new[] { GlobalObjects.specialPaths.ConfigurationFileCommon, GlobalObjects.specialPaths.ConfigurationFilePerUser })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.Copy(Path.Combine(bin, "MODALIZERPLUS.exe.config"), file, true);
            }
            // The constructor reports problems through res, and the assert below takes an empty
            // string to mean it loaded.
            ConfigurationHandler config = new ConfigurationHandler(GlobalObjects.specialPaths.Executable, out string res);
            Assert.Equal("", res);
            config.IsUserLevel = false;
            config.ResetOneSettingValue("LocalStoragePath", Path.Combine(folder, "archive"));
            config.ResetOneBooleanSettingValue("UseLocalArchive", true);
            // Program is looked up through DAL's assembly, and the null target is how a static
            // field is set. Dispose puts null back.
            typeof(DAL).Assembly.GetType("DICOMIZER.Program").GetField("config").SetValue(null, config);
            Directory.CreateDirectory(GlobalObjects.specialPaths.Logs);
            Directory.CreateDirectory(GlobalObjects.specialPaths.LocalArchiveDBFolder);
            // The copy overwrites any database left by an earlier test, so each test starts from
            // the seed.
            File.Copy(Path.Combine(bin, "MODALIZERDB.db"), GlobalObjects.specialPaths.LocalArchiveDBFile, true);
            return config;
        }

        /// <summary>Runs the message loop until the condition holds (30 s at most).</summary>
        internal static void Until(Func<bool> condition)
        {
            // The condition is checked once more after the loop, so a timeout fails the test
            // instead of returning quietly. DoEvents lets timers and marshalled callbacks run on
            // this thread.
            Stopwatch sw = Stopwatch.StartNew();
            while (!condition() && sw.Elapsed < TimeSpan.FromSeconds(30))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        public void Dispose()
        {
            typeof(DAL).Assembly.GetType("DICOMIZER.Program").GetField("config").SetValue(null, null);
        }

        [Fact]
        public void LocalArchiveListsAStudyStoredThroughDal()
        {
            Configure(folder);
            new DAL().InsertNewStudy(new ArchiveItem(0, "PID-7", "Doe^Jane", "F", "19700102", "1.2.3.4", "20240305", "", DateTime.MinValue,
                "ACC1", "PACS", "127.0.0.1", 11112, "Clinic", 1, 3, "Chest", "CR", "CHEST"));
            // The grid already holds the inserted study right after construction, so the page
            // loads studies when it is built. Find with true searches nested controls by name.
            using (LocalArchive page = new LocalArchive(null, null))
            {
                DataGridView grid = (DataGridView)page.Controls.Find("dgvStudies", true)[0];
                ArchiveItem listed = Assert.Single((BindingList<ArchiveItem>)grid.DataSource);
                Assert.Equal("1.2.3.4 Doe^Jane PID-7", listed.Study_Instance_UID + " " + listed.Patient_Name + " " + listed.Patient_ID);

                // A patient ID that matches no study leaves the grid empty after the reload,
                // showing that the edit acts as a filter.
                page.Controls.Find("PatIDEdit", true)[0].Text = "PID-8";
                page.ReloadAllStudies(false);
                Assert.Empty((BindingList<ArchiveItem>)grid.DataSource);
            }
        }

        [Fact]
        public void RebuildingIndexesTheStudyFoldersAndImportCopiesAFolderIn()
        {
            Configure(folder);
            // dump2dcm's input beside each file is removed, so the folders hold DICOM files only.
            File.Delete(PeerTests.Image(Path.Combine(folder, "archive", "1.2.3.4", "1.2.3.4.1"), "a.dcm", "1.2.3.4.1.3") + ".txt");
            using (ArchiveRebuildingForm rebuild = new ArchiveRebuildingForm(false, ""))
            {
                // Show starts the work. btnClose becomes enabled once it ends, and the label then
                // reports the count.
                rebuild.Show();
                Until(() => rebuild.Controls.Find("btnClose", true)[0].Enabled);
                Assert.Equal("1 studies were rebuilt.", rebuild.Controls.Find("lblMessage", true)[0].Text);
            }
            Assert.Equal("Doe^Jane", new DAL().FindStudyByUID("1.2.3.4").Patient_Name);

            string import = Path.Combine(folder, "import");
            File.Delete(Dcmtk.Make(import, "b.dcm", "+te", "(0008,0016) UI =SecondaryCaptureImageStorage", "(0008,0018) UI [1.2.3.6.1.1]",
                "(0010,0010) PN [Roe^Ann]", "(0010,0020) LO [PID2]", "(0020,000d) UI [1.2.3.6]", "(0020,000e) UI [1.2.3.6.1]") + ".txt");
            using (ArchiveRebuildingForm importing = new ArchiveRebuildingForm(true, import))
            {
                importing.Show();
                Until(() => importing.Controls.Find("btnClose", true)[0].Enabled);
                Assert.Equal("1 studies were imported.", importing.Controls.Find("lblMessage", true)[0].Text);
            }
            // The import copies the file under archive/study/series and names it by its SOP
            // instance UID.
            Assert.True(File.Exists(Path.Combine(folder, "archive", "1.2.3.6", "1.2.3.6.1", "1.2.3.6.1.1.dcm")));
            Assert.Equal("Roe^Ann", new DAL().FindStudyByUID("1.2.3.6").Patient_Name);
        }

        [Fact]
        public void TheCleanUpAtStartDeletesTheCommittedStudiesOnly()
        {
            ConfigurationHandler config = Configure(folder);
            // With Immediately and Commited together, the startup clean-up removes every study
            // already committed.
            config.ResetOneSettingValue("DeleteAfter", ((int)DeleteAfterMode.Immediately).ToString());
            config.ResetOneSettingValue("DeleteIf", ((int)DeleteIfMode.Commited).ToString());
            DAL dal = new DAL();
            foreach (string uid in new[] { "1.2.3.4", "1.2.3.5" })
            {
                dal.InsertNewStudy(new ArchiveItem(0, "PID-7", "Doe^Jane", "F", "19700102", uid, "20240305", "", DateTime.MinValue,
                    "", "", "", -1, "", 1, 1, "", "OT", ""));
                // Each study gets a folder under the archive, so the test can check which folders
                // the clean-up removes.
                Directory.CreateDirectory(Path.Combine(folder, "archive", uid, uid + ".1"));
            }
            // Only the first study moves to Committed; the second keeps the Stored_Locally status
            // it was inserted with.
            dal.UpdateStatus("PID-7", "1.2.3.4", StudyStatus.Committed);

            // CleanLocalArchive is static, non-public and takes no arguments, so reflection calls
            // it with a null target and no parameters.
            typeof(DAL).Assembly.GetType("DICOMIZER.Program").GetMethod("CleanLocalArchive", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, null);
            Assert.Null(dal.FindStudyByUID("1.2.3.4"));
            Assert.False(Directory.Exists(Path.Combine(folder, "archive", "1.2.3.4")));
            Assert.Equal(StudyStatus.Stored_Locally.ToString(), dal.FindStudyByUID("1.2.3.5").Status);
            Assert.True(Directory.Exists(Path.Combine(folder, "archive", "1.2.3.5")));
        }

        [Fact]
        public void FilesOpenedInTheViewerAreListedInTodaysHistoryAndReopened()
        {
            Configure(folder);
            HistoryHandler history = new HistoryHandler();
            history.OnCreation();
            string file = PeerTests.Image(folder, "a.dcm", "1.2.3.4.1.1");
            // As the viewer's LoadFilesToView records an opening: the set, then its items.
            int id = history.AddSet(new HistorySet(0, HistoryActionType.File, DateTime.Now, folder));
            history.AddItems(new List<HistoryItem> { new HistoryItem(-1, HistoryActionType.File, DateTime.Now, file, id,
                "PID1", "Doe^Jane", "", "", "1.2.3.4", "", "20240102", "", "OT", "", "1.2.3.4.1", "", "1.2.3.4.1.1", "1") });

            // The second pass uses a new handler that did nothing but OnCreation. The set is still
            // listed, so the history is stored, not only kept in memory.
            foreach (HistoryHandler handler in new[] { history, Restarted() })
            {
                string[] opened = null;
                // The callback captures the paths the form asks to open. Rectangle.Empty and null
                // fill the remaining arguments.
                using (HistoryForm form = new HistoryForm(handler, (paths, la, serv) => opened = paths, Rectangle.Empty, null))
                {
                    form.Show();
                    ((ComboBox)form.Controls.Find("cbPeriod", true)[0]).SelectedItem = HistoryPeriod.Today;
                    ListBox sets = (ListBox)form.Controls.Find("lbSets", true)[0];
                    // A set is shown by its patient name, so a single entry starting with it
                    // identifies the set added above.
                    Assert.StartsWith("Patient Name - Doe^Jane", Assert.Single(sets.Items).ToString());
                    sets.SelectedIndex = 0;
                    ((Button)form.Controls.Find("btnOpen", true)[0]).PerformClick();
                }
                Assert.Equal(new[] { file }, opened);
            }
        }

        static HistoryHandler Restarted()
        {
            HistoryHandler history = new HistoryHandler();
            history.OnCreation();
            return history;
        }
    }
}
