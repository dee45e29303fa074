/*
 * Points the configured remote application at a dcmqrscp archive that holds one image.
 * GlobalObjects.StartQueryParameters is set so the page queries as soon as it is shown, and the
 * test waits for the study row. Selecting the row and calling Next must leave the move request in
 * GlobalObjects. The finally block resets the globals and the static configuration that the test
 * sets.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DICOMCommon;
using DICOMIZER;
using MODALIZERPlus;
using Xunit;

namespace MODALIZERPLUS.Tests
{
    /// <summary>The query/retrieve page against dcmqrscp.</summary>
    [Collection("GlobalObjects.specialPaths")]
    public class QueryRetrieveFormTests : PeerTests
    {
        [Fact]
        public void TheStartQueryListsTheStudyOfDcmqrscp()
        {
            ushort port = StartArchive(Image(folder, "a.dcm", "1.2.3.4.1.3"), FreePort());
            ConfigurationHandler config = ArchiveFormsTests.Configure(folder);
            // The entry at the returned index is edited in memory, and the page must still pick up
            // the new port, as the assertion on SelectedStorage shows.
            RemoteApplicationElement server = config.Load_Remote_Applications_List(out RemoteApplicationsConfigurationHandler section, out int index)[index];
            server.TargetAE = "QRSCP";
            server.TargetPort = port;
            GlobalObjects.StartQueryParameters = new DicomQueryEntry { PatientID = "PID1" };
            try
            {
                using (QueryRetrieveForm page = new QueryRetrieveForm(null))
                {
                    Assert.Equal(port, page.SelectedStorage.TargetPort);
                    page.Show();
                    DataGridView grid = (DataGridView)page.Controls.Find("dgvStudies", true)[0];
                    // The button reads SEARCH again once the query ends, and requiring a grid row
                    // keeps the wait going until results arrive.
                    ArchiveFormsTests.Until(() => page.Controls.Find("btnRunQuery", true)[0].Text == "SEARCH" && grid.Rows.Count > 0);
                    Assert.Equal("PID1", page.Controls.Find("PatIDEdit", true)[0].Text);
                    DicomQueryEntry study = Assert.Single((List<DicomQueryEntry>)grid.DataSource);
                    Assert.Equal("1.2.3.4 Doe^Jane 20240102", study.StudyUID + " " + study.PatientName + " " + study.StudyDate);

                    // The retrieve hands the viewer the study and the folder through GlobalObjects.
                    grid.Rows[0].Selected = true;
                    page.Next();
                    Assert.Equal("1.2.3.4", GlobalObjects.MoveQuery.StudyUID);
                    Assert.Equal(GlobalObjects.specialPaths.DefaultRetrieve, GlobalObjects.MoveDestinationFolder);
                    Assert.False(GlobalObjects.UseListener);
                }
            }
            finally
            {
                GlobalObjects.StartQueryParameters = null;
                GlobalObjects.MoveQuery = null;
                // Program keeps the configuration in a static field. Clearing it by reflection
                // makes the next test load its own.
                typeof(DAL).Assembly.GetType("DICOMIZER.Program").GetField("config").SetValue(null, null);
            }
        }
    }
}
