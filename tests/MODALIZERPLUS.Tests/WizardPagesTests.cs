/*
 * Drives the wizard's new patient page, images page and DICOMDIR export page directly, plus the
 * export handler's folder rebuild and viewer copy. Each test configures its own folder through
 * ArchiveFormsTests.Configure, sets controls found by name, and reads the result from
 * GlobalObjects.CurrentProcedure or from the files written. Tests that build a procedure set
 * CurrentProcedure back to null, and Dispose clears the static config field of DICOMIZER.Program,
 * so the next test starts without either. The collection attribute runs these tests one at a time
 * with the other tests of that collection.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DICOMCommon;
using DICOMIZER;
using Xunit;

namespace MODALIZERPLUS.Tests
{
    /// <summary>The new patient page and the export page, without StartForm.</summary>
    [Collection("GlobalObjects.specialPaths")]
    public class WizardPagesTests : System.IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder.
        /// </summary>
        readonly string folder = Dcmtk.NewFolder();

        public void Dispose()
        {
            // Reached by reflection on the type name; resetting it to null keeps the configuration
            // from leaking into later tests.
            typeof(DAL).Assembly.GetType("DICOMIZER.Program").GetField("config").SetValue(null, null);
        }

        [Fact]
        public void NewPatientMakesTheProcedureOfTheTypedFields()
        {
            ArchiveFormsTests.Configure(folder);
            using (NewPatientForm page = new NewPatientForm(null))
            {
                page.Controls.Find("LastNameEdit", true)[0].Text = "Doe";
                page.Controls.Find("FirstNameEdit", true)[0].Text = "Jane";
                page.Controls.Find("PatIDEdit", true)[0].Text = "PID9";
                ((ComboBox)page.Controls.Find("cbSex", true)[0]).SelectedItem = "F";
                // Next builds the current procedure from the typed fields; last and first names
                // are joined as "Doe^Jane", and the modality comes out as OT.
                page.Next();
            }
            ProcedureInfo info = GlobalObjects.CurrentProcedure.GetProcedureInfo();
            // Cleared so later tests do not inherit this procedure.
            GlobalObjects.CurrentProcedure = null;
            Assert.Equal("Doe^Jane PID9 F OT", info.PatientInfo.Patient_Name + " " + info.PatientInfo.Patient_ID + " " + info.PatientInfo.PatientSex + " " + info.Modality);
        }

        /// <summary>
        /// "__Internal" resolves the symbol inside the running process, here the Mono runtime,
        /// which reports these arguments as the command line.
        /// </summary>
        [DllImport("__Internal")]
        static extern int mono_runtime_set_main_args(int argc, string[] argv);

        [Fact]
        public void ImagesPageListsThePlugInsSourcesAndAddsTheCamerasImage()
        {
            ArchiveFormsTests.Configure(folder);
            using (NewPatientForm patient = new NewPatientForm(null))
            {
                patient.Controls.Find("PatIDEdit", true)[0].Text = "PID23";
                patient.Next();
            }
            // The page loads the plug-in and the acquisition programs from beside Application.ExecutablePath,
            // Mono's first command line argument: the program in the tests' folder for this test.
            string[] args = System.Environment.GetCommandLineArgs();
            // A single argument pointing at MODALIZERPLUS.exe beside the test assemblies.
            mono_runtime_set_main_args(1, new[] { Path.Combine(Path.GetDirectoryName(typeof(DAL).Assembly.Location), "MODALIZERPLUS.exe") });
            List<string> boxes = new List<string>();
            try
            {
                // Every 200 ms the timer closes any open MessageForm and records its title, so a
                // message box cannot block the test, and the test can assert that none appeared.
                using (Timer closer = new Timer { Interval = 200, Enabled = true })
                using (ImagesForm page = new ImagesForm(null) { Width = 1400, Height = 900 })
                {
                    closer.Tick += (s, e) => Application.OpenForms.OfType<MessageForm>().ToList().ForEach(m => { boxes.Add(m.Title); m.Close(); });
                    // OnClick is protected, so it is invoked by reflection to fire the Click
                    // handlers as a user click would.
                    System.Action<string> click = name => typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(page.Controls.Find(name, true)[0], new object[] { System.EventArgs.Empty });
                    page.Show();
                    click("lblAdvancedCaption");
                    // Waits until the video preview shows a frame.
                    ArchiveFormsTests.Until(() => ((PictureBox)page.Controls.Find("pbVideo", true)[0]).Image != null);
                    Assert.Equal(new[] { "Stand-in camera", "Stand-in scanner" }, ((ComboBox)page.Controls.Find("cbxSource", true)[0]).Items.Cast<string>());
                    // The button lies in its bar, where the user clicks it (Mono left it where it was while hidden).
                    Control take = page.Controls.Find("btnTakeImage", true)[0];
                    // Right between Width and the parent's client width means the left edge is at
                    // least 0 and the right edge lies inside the bar.
                    Assert.InRange(take.Right, take.Width, take.Parent.ClientSize.Width);
                    click("btnTakeImage");
                    page.Close();
                }
            }
            finally
            {
                // Restores the real arguments even when an assertion above fails.
                mono_runtime_set_main_args(args.Length, args);
            }
            FileMedia taken = Assert.Single(GlobalObjects.CurrentProcedure.GetAllTakenFiles());
            GlobalObjects.CurrentProcedure = null;
            Assert.Empty(boxes);
            Assert.Equal("Image taken by Stand-in camera", taken.Comment);
            Assert.True(File.Exists(taken.Path));
        }

        [Fact]
        public void ExportLaysTwoFoldersOutWithADicomdir()
        {
            ArchiveFormsTests.Configure(folder);
            string a = Path.Combine(folder, "a"), b = Path.Combine(folder, "b"), dest = Path.Combine(folder, "dest");
            // Removes the .txt file named after the image, so only the .dcm file sits in the
            // source folder.
            File.Delete(PeerTests.Image(a, "a.dcm", "1.2.3.4.1.3") + ".txt");
            File.Delete(PeerTests.Image(b, "b.dcm", "1.2.3.4.1.4") + ".txt");
            using (DICOMDIR page = new DICOMDIR(a, null))
            {
                ((ListBox)page.Controls.Find("lbSources", true)[0]).Items.Add(b);
                page.Controls.Find("txtDestination", true)[0].Text = dest;
                ((CheckBox)page.Controls.Find("cbCopyApplication", true)[0]).Checked = false;
                page.Show();
                page.Next();
                // The export runs after Next returns; the hidden progress bar marks its end.
                ArchiveFormsTests.Until(() => !page.Controls.Find("prBar", true)[0].Visible);
            }
            Assert.True(File.Exists(Path.Combine(dest, "DICOMDIR")));
            // One image from each of the two source folders, not counting the DICOMDIR.
            Assert.Equal(2, Directory.GetFiles(dest, "*", SearchOption.AllDirectories).Count(f => Path.GetFileName(f) != "DICOMDIR"));
        }

        [Fact]
        public void AnExportThatCannotWriteItsSeriesFolderFailsInsteadOfLeavingTheImageOut()
        {
            string src = Path.Combine(folder, "src"), dest = Path.Combine(folder, "dest");
            File.Delete(PeerTests.Image(src, "a.dcm", "1.2.3.4.1.5") + ".txt");
            Directory.CreateDirectory(Path.Combine(dest, "PT001", "ST001"));
            // A file named SE001 takes the path where the series folder would be created, so
            // creating it must fail.
            File.WriteAllText(Path.Combine(dest, "PT001", "ST001", "SE001"), "");
            // Both progress callbacks do nothing.
            DICOMDIRHandler handler = new DICOMDIRHandler(new DICOMDIRHandler.Progress(max => { }, value => { }));
            Assert.ThrowsAny<IOException>(() => handler.RebuildFolder(src, dest));
        }

        [Fact]
        public void TheViewerCopiedBesideAnExportKeepsThe64BitSQLiteLibrary()
        {
            string src = Path.Combine(folder, "app"), dest = Path.Combine(folder, "dest");
            Directory.CreateDirectory(Path.Combine(src, "Resources"));
            Directory.CreateDirectory(Path.Combine(src, "x64"));
            File.WriteAllText(Path.Combine(src, "SQLite.Interop.dll"), "32-bit");
            File.WriteAllText(Path.Combine(src, "x64", "SQLite.Interop.dll"), "64-bit");
            DICOMDIRHandler._CopyViewerToDestination(src, dest);
            // The copy from x64 must win over the root library of the same name.
            Assert.Equal("64-bit", File.ReadAllText(Path.Combine(dest, "MODALIZERPLUS", "SQLite.Interop.dll")));
        }
    }
}
