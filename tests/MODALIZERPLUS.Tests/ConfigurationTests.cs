/*
 * Tests that the installed configuration file loads and is read correctly. Load writes a given XML
 * document to both the common and the per-user configuration paths of a fixed SpecialPaths, then
 * builds a ConfigurationHandler over them. The first test reads the installed file as it is. The
 * second strips two sections and one setting, loads once, then builds a second handler to check
 * they come back with defaults.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DICOMCommon;
using MODALIZERPlus;
using Xunit;

namespace MODALIZERPLUS.Tests
{
    /// <summary>
    /// Test classes that set the static GlobalObjects.specialPaths share this collection, so xUnit
    /// does not run them in parallel.
    /// </summary>
    [Collection("GlobalObjects.specialPaths")]
    public class ConfigurationTests
    {
        /// <summary>The configuration installed with the program, as the build puts it beside the assembly.</summary>
        internal static string Installed => Path.Combine(Path.GetDirectoryName(typeof(ConfigurationTests).Assembly.Location), "MODALIZERPLUS.exe.config");

        internal static ConfigurationHandler Load(XDocument installed)
        {
            GlobalObjects.specialPaths = new SpecialPaths("DALVONEX", "MODALIZER_PLUS_v7", "MODALIZERPLUS");
            // The same document goes to both files, so each level the handler may read holds
            // identical content.
            foreach (string file in new[] { GlobalObjects.specialPaths.ConfigurationFileCommon, GlobalObjects.specialPaths.ConfigurationFilePerUser })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                installed.Save(file);
            }
            string res;
            ConfigurationHandler config = new ConfigurationHandler(GlobalObjects.specialPaths.Executable, out res);
            // Any text in res is the constructor's error message, so only an empty string passes.
            Assert.Equal("", res);
            config.IsUserLevel = false;
            return config;
        }

        [Fact]
        public void TheInstalledConfigurationGivesTheServersOnThisMachine()
        {
            ConfigurationHandler config = Load(XDocument.Load(Installed));
            Assert.NotEqual("", config.GetStringValue("LocalAEEdit"));
            Assert.NotEqual("", config.GetStringValue("MWLocalAEEdit"));
            int defaultIndex;
            // The out index picks the default entry from the returned server list.
            ServerInfo pacs = config.LoadRemoteServers(out defaultIndex)[defaultIndex];
            Assert.Equal("127.0.0.1", pacs.TargetHostName);
            Assert.Equal("127.0.0.1", config.LoadMWLServers(out defaultIndex)[defaultIndex].TargetHostName);
            FormattedReportsConfigurationHandler reports;
            Assert.Equal("BasicReportTemplate.rtf", config.Load_Formatted_Reports_List(out reports).Single().Path);
        }

        [Fact]
        public void SectionsTheUpgradeAddsLoadAgainAtTheNextStart()
        {
            XDocument installed = XDocument.Load(Installed);
            foreach (string section in new[] { "FormattedReports", "CustomActions" })
            {
                installed.Root.Element(section).Remove();
                // The matching declaration under configSections is removed as well, so none is
                // left for a missing section.
                installed.Root.Element("configSections").Elements().Single(e => (string)e.Attribute("name") == section).Remove();
            }
            installed.Root.Element("appSettings").Elements().Single(e => (string)e.Attribute("key") == "MWLocalAEEdit").Remove();
            // This first handler's result is discarded. The second handler, built from the same
            // executable path, must find the template "Basic", no custom actions, and the machine
            // name as MWLocalAEEdit.
            Load(installed);

            ConfigurationHandler again = new ConfigurationHandler(GlobalObjects.specialPaths.Executable, out string res);
            Assert.Equal("", res);
            again.IsUserLevel = false;
            FormattedReportsConfigurationHandler reports;
            Assert.Equal("Basic", again.Load_Formatted_Reports_List(out reports).Single().TemplateName);
            CustomActionsConfigurationHandler actions;
            Assert.Empty(again.Load_Custom_Actions_List(out actions));
            Assert.Equal(System.Environment.MachineName, again.GetStringValue("MWLocalAEEdit"));
        }
    }
}
