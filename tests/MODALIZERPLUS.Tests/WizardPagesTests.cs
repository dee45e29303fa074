using System.IO;
using System.Linq;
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
        readonly string folder = Dcmtk.NewFolder();

        public void Dispose()
        {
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
                page.Next();
            }
            ProcedureInfo info = GlobalObjects.CurrentProcedure.GetProcedureInfo();
            GlobalObjects.CurrentProcedure = null;
            Assert.Equal("Doe^Jane PID9 F OT", info.PatientInfo.Patient_Name + " " + info.PatientInfo.Patient_ID + " " + info.PatientInfo.PatientSex + " " + info.Modality);
        }

        [Fact]
        public void ExportLaysTwoFoldersOutWithADicomdir()
        {
            ArchiveFormsTests.Configure(folder);
            string a = Path.Combine(folder, "a"), b = Path.Combine(folder, "b"), dest = Path.Combine(folder, "dest");
            File.Delete(PeerTests.Image(a, "a.dcm", "1.2.3.4.1.3") + ".txt");
            File.Delete(PeerTests.Image(b, "b.dcm", "1.2.3.4.1.4") + ".txt");
            using (DICOMDIR page = new DICOMDIR(a, null))
            {
                ((ListBox)page.Controls.Find("lbSources", true)[0]).Items.Add(b);
                page.Controls.Find("txtDestination", true)[0].Text = dest;
                ((CheckBox)page.Controls.Find("cbCopyApplication", true)[0]).Checked = false;
                page.Show();
                page.Next();
                ArchiveFormsTests.Until(() => !page.Controls.Find("prBar", true)[0].Visible);
            }
            Assert.True(File.Exists(Path.Combine(dest, "DICOMDIR")));
            Assert.Equal(2, Directory.GetFiles(dest, "*", SearchOption.AllDirectories).Count(f => Path.GetFileName(f) != "DICOMDIR"));
        }
    }
}
