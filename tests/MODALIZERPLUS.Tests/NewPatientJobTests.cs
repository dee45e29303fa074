/*
 * Runs the new patient job through its pages as a user would. NewPatientForm takes the typed name
 * and ID, and a JPEG and a PDF are added to GlobalObjects.CurrentProcedure. ConvertForm then
 * converts them to JPEG 2000 DICOM and sends them to a storage commitment server started under
 * mono. The test waits until the procedure is Completed and the progress bar is hidden. It then
 * checks the study status in the database, the sent files, the server's storage folder and the
 * patient and study tags in each file.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DICOMCommon;
using DICOMIZER;
using Xunit;

namespace MODALIZERPLUS.Tests
{
    /// <summary>The new patient job: the typed patient, its files converted, kept, sent and committed.</summary>
    [Collection("GlobalObjects.specialPaths")]
    public class NewPatientJobTests : PeerTests
    {
        [Fact]
        public void NewPatientFilesAreConvertedArchivedSentAndCommitted()
        {
            MODALIZERPlus.ConfigurationHandler config = ArchiveFormsTests.Configure(folder);
            // With commitment on, the study status in the database is expected to end as
            // Committed.
            config.ResetOneBooleanSettingValue("Commit", true);
            // The convert page warns of a UTF-8 system code page through StartForm unless UseUnicode is on.
            config.ResetOneBooleanSettingValue("UseUnicode", true);
            string exe = Path.Combine(Path.GetDirectoryName(typeof(PeerTests).Assembly.Location), "MppsCommitScp.exe");
            ushort port = Start("mono", p => "\"" + exe + "\" SCP " + p + " \"" + folder + "\" " + Host);
            string jpg = Path.Combine(folder, "a.jpg"), pdf = Path.Combine(folder, "doc.pdf");
            using (Bitmap b = new Bitmap(32, 24))
                b.Save(jpg, ImageFormat.Jpeg);
            File.WriteAllText(pdf, "%PDF-1.4\n%%EOF\n");

            using (NewPatientForm patient = new NewPatientForm(null))
            {
                patient.Controls.Find("LastNameEdit", true)[0].Text = "Doe";
                patient.Controls.Find("PatIDEdit", true)[0].Text = "PID12";
                // The media are added to GlobalObjects.CurrentProcedure next, so this page has to
                // run first.
                patient.Next();
            }
            foreach (string file in new[] { jpg, pdf })
                GlobalObjects.CurrentProcedure.AddMedia(MediaFactory.CreateFromFile(file, false, file));
            using (ConvertForm convert = new ConvertForm(null))
            {
                convert.Show();
                ((RadioButton)convert.Controls.Find("rbSendToPACS", true)[0]).Checked = true;
                ((RadioButton)convert.Controls.Find("radioDicomJ2k", true)[0]).Checked = true;
                convert.Controls.Find("dicomsFolder", true)[0].Text = Path.Combine(folder, "out");
                ((ComboBox)convert.Controls.Find("cbRemotes", true)[0]).DataSource = new List<ServerInfo> { new ServerInfo("SCP", Host, port) };
                convert.Next();
                ArchiveFormsTests.Until(() => GlobalObjects.CurrentProcedure.MyState == ProcedureState.Completed && !convert.Controls.Find("pb1", true)[0].Visible);
            }
            ProcedureInfo info = GlobalObjects.CurrentProcedure.GetProcedureInfo();
            string[] sent = GlobalObjects.CurrentProcedure.GetFilesToSend();
            // CurrentProcedure is cleared only after its info and file list are taken, so the next
            // test in the collection starts without a procedure.
            GlobalObjects.CurrentProcedure = null;

            Assert.Equal("Committed", new DAL().FindStudyByUID(info.StudyInstanceUID).Status.ToString());
            Assert.Equal(2, sent.Length);
            // The server's storage folder should hold one stored file for each sent file.
            Assert.Equal(2, Directory.GetFiles(Path.Combine(folder, "storage")).Length);
            string[] dumps = sent.Select(f => Dcmtk.Run("dcmdump", "\"" + f + "\"")).ToArray();
            Assert.All(dumps, d => Assert.Contains("[Doe]", d));
            Assert.All(dumps, d => Assert.Contains("[" + info.StudyInstanceUID + "]", d));
            Assert.Contains(dumps, d => d.Contains("=JPEG2000"));
        }
    }
}
