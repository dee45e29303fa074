using System.Windows.Forms;
using System.Xml.Linq;
using DICOMCommon;
using DICOMIZER;
using MODALIZERPlus;
using Xunit;

namespace MODALIZERPLUS.Tests
{
    /// <summary>The settings' edit forms, through the program's configuration.</summary>
    [Collection("GlobalObjects.specialPaths")]
    public class SettingsFormsTests
    {
        static void Type(Form form, string box, string text) => form.Controls.Find(box, true)[0].Text = text;

        [Fact]
        public void ANewCustomActionIsSavedIntoTheConfigurationAndReadAgain()
        {
            ConfigurationHandler config = ConfigurationTests.Load(XDocument.Load(ConfigurationTests.Installed));
            CustomActionsConfigurationHandler actions;
            config.Load_Custom_Actions_List(out actions);

            EditCustomActionForm form = new EditCustomActionForm(false, new CustomActionElement(), actions, -1);
            Type(form, "txtTitle", "Patient notes");
            Type(form, "txtCommand", "notes-$PatientID$.txt");
            ((CheckBox)form.Controls.Find("chbReplaceParameters", true)[0]).Checked = true;
            form.Shown += (s, e) => ((Button)form.Controls.Find("btnSave", true)[0]).PerformClick();
            Assert.Equal(DialogResult.OK, form.ShowDialog());
            config.Save();

            ConfigurationHandler again = new ConfigurationHandler(GlobalObjects.specialPaths.Executable, out string res);
            again.IsUserLevel = false;
            CustomActionElement saved = Assert.Single(again.Load_Custom_Actions_List(out actions));
            Assert.Equal((int)StartFromIndex.MWL, saved.StartFrom);
            Assert.Equal("Patient notes", saved.Title);
            Assert.Equal("notes-$PatientID$.txt", saved.Command);
            Assert.True(saved.ReplaceParameters);
        }
    }
}
