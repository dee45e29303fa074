/*
 * Drives the program's edit forms, the DICOM template editor, the start form's listener and the
 * certificate picker as a user would, then checks the results on disk, over the network or in the
 * archive database. Modal dialogs are closed by handlers on Shown or by WinForms timers that close
 * message boxes or pick from the dialog. Configuration tests save, then read the file again
 * through a new handler so that only persisted values are compared. Tests share the special paths
 * collection, and the listener test sets and resets the global licence flag.
 */
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml.Linq;
using DICOMCommon;
using DICOMIZER;
using MODALIZERPlus;
using rzdcxLib;
using Xunit;

namespace MODALIZERPLUS.Tests
{
    /// <summary>The settings' edit forms, through the program's configuration.</summary>
    [Collection("GlobalObjects.specialPaths")]
    public class SettingsFormsTests : PeerTests
    {
        /// <summary>
        /// Find searches nested containers too; indexing [0] throws if no control has that name.
        /// </summary>
        static void Type(Form form, string box, string text) => form.Controls.Find(box, true)[0].Text = text;

        [Fact]
        public void ANewCustomActionIsSavedIntoTheConfigurationAndReadAgain()
        {
            ConfigurationHandler config = ConfigurationTests.Load(XDocument.Load(ConfigurationTests.Installed));
            CustomActionsConfigurationHandler actions;
            config.Load_Custom_Actions_List(out actions);

            // The form gets a fresh element and never has its start point set, so the MWL value
            // checked below is what the save produces for it.
            EditCustomActionForm form = new EditCustomActionForm(false, new CustomActionElement(), actions, -1);
            Type(form, "txtTitle", "Patient notes");
            Type(form, "txtCommand", "notes-$PatientID$.txt");
            ((CheckBox)form.Controls.Find("chbReplaceParameters", true)[0]).Checked = true;
            // ShowDialog blocks until the dialog closes, so the Save click has to be raised from
            // inside the dialog's own Shown event.
            form.Shown += (s, e) => ((Button)form.Controls.Find("btnSave", true)[0]).PerformClick();
            Assert.Equal(DialogResult.OK, form.ShowDialog());
            config.Save();

            // A new handler reads the saved file, so nothing held in memory by the first handler
            // can make the checks pass.
            ConfigurationHandler again = new ConfigurationHandler(GlobalObjects.specialPaths.Executable, out string res);
            again.IsUserLevel = false;
            // Assert.Single fails if the installed configuration already held an action or the
            // save wrote this one twice.
            CustomActionElement saved = Assert.Single(again.Load_Custom_Actions_List(out actions));
            Assert.Equal((int)StartFromIndex.MWL, saved.StartFrom);
            Assert.Equal("Patient notes", saved.Title);
            Assert.Equal("notes-$PatientID$.txt", saved.Command);
            Assert.True(saved.ReplaceParameters);
        }

        [Fact]
        public void ATemplateWithASequenceInEachItemIsSavedWithEachSequenceInItsOwnItem()
        {
            string folder = Dcmtk.NewFolder();
            string item = "  (fffe,e000) na (Item with explicit length #=2)";
            // Builds one item of the outer sequence: an inner sequence holding one image UID,
            // followed by a series UID placed after that inner sequence.
            string[] nested(string image, string series) => new[]
            {
                item,
                "    (0008,1140) SQ (Sequence with explicit length #=1)",
                "      (fffe,e000) na (Item with explicit length #=1)",
                "        (0008,1155) UI [" + image + "]",
                "      (fffe,e00d) na (ItemDelimitationItem for re-encoding)",
                "    (fffe,e0dd) na (SequenceDelimitationItem for re-encoding)",
                "    (0020,000e) UI [" + series + "]",
                "  (fffe,e00d) na (ItemDelimitationItem for re-encoding)",
            };
            // The outer sequence gets two such items, so each item carries a separate inner
            // sequence that has to stay in its own item.
            string template = Dcmtk.Make(folder, "template.dcm", "+te", new[] { "(0008,0016) UI =SecondaryCaptureImageStorage", "(0008,1115) SQ (Sequence with explicit length #=2)" }
                .Concat(nested("1.2.3.1", "1.2.3.10")).Concat(nested("1.2.3.2", "1.2.3.20"))
                .Concat(new[] { "(fffe,e0dd) na (SequenceDelimitationItem for re-encoding)" }).ToArray());

            DICOMObjectEditControl editor = new DICOMObjectEditControl();
            Assert.True(editor.LoadTemplate(template, false, false));
            string saved = Path.Combine(folder, "saved.dcm");
            editor.DICOMObjectSaveTags(saved, false);

            string dump = Dcmtk.Run("dcmdump", "\"" + saved + "\"");
            int first = dump.IndexOf("[1.2.3.1]"), firstSeries = dump.IndexOf("[1.2.3.10]"), second = dump.IndexOf("[1.2.3.2]");
            Assert.True(first >= 0 && first < firstSeries && firstSeries < second && second < dump.IndexOf("[1.2.3.20]"), dump);
        }

        [Fact]
        public void ANewStorageServerEchoesThroughItsFormAndIsSavedAsTheDefault()
        {
            // Runs storescp with the title STORE16 on a port handed to the lambda, and returns
            // that port.
            ushort port = Start("storescp", p => "-aet STORE16 " + p);
            ConfigurationHandler config = ArchiveFormsTests.Configure(folder);
            config.Load_Remote_Applications_List(out RemoteApplicationsConfigurationHandler servers, out int index);
            using (EditRemoteApplicationForm form = new EditRemoteApplicationForm(false, new RemoteApplicationElement(), servers, -1))
            using (Timer ok = new Timer { Interval = 100 })
            {
                // The failed echo's message is closed as a user would.
                ok.Tick += (s, e) => { foreach (Form open in Application.OpenForms.OfType<MessageForm>().ToList()) open.Close(); };
                ok.Start();
                form.Show();
                Type(form, "txtOneRemoteApplicationName", "STORE16");
                Type(form, "txtOneRemoteApplicationHost", Host);
                Button echo = (Button)form.Controls.Find("btnEcho", true)[0];
                // A free port with no listener is expected to show image 1 for a failed echo. Then
                // the storescp port is expected to show image 0.
                foreach (var peer in new[] { (FreePort(), 1), (port, 0) })
                {
                    Type(form, "txtOneRemoteApplicationPort", peer.Item1.ToString());
                    // Clearing the image makes the wait below see this click's result rather than
                    // the one from the earlier peer.
                    echo.ImageIndex = -1;
                    echo.PerformClick();
                    ArchiveFormsTests.Until(() => echo.ImageIndex != -1 && echo.Enabled);
                    Assert.Equal(peer.Item2, echo.ImageIndex);
                }
                ((Button)form.Controls.Find("btnSaveRemoteApplication", true)[0]).PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            config.Save();

            ConfigurationHandler again = new ConfigurationHandler(GlobalObjects.specialPaths.Executable, out string res);
            again.IsUserLevel = false;
            // The index returned by the load points at the default application, which is the one
            // being checked.
            RemoteApplicationElement saved = again.Load_Remote_Applications_List(out servers, out index)[index];
            // All three fields are compared as one string so a failure shows every value. The
            // literal address only matches if Host is 127.0.0.1.
            Assert.Equal("STORE16 127.0.0.1 " + port, saved.TargetAE + " " + saved.TargetHostName + " " + saved.TargetPort);
        }

        [Fact]
        public void TheListenerStartedByTheStartFormFilesAReceivedStudyInTheArchiveAndStartsAgainAtOnce()
        {
            ArchiveFormsTests.Configure(folder);
            ushort port = FreePort();
            // The test begins behind the licence check, as an accepted activation leaves it.
            GlobalObjects.HasLicense = true;
            using (StartForm start = new StartForm(null))
            using (Timer ok = new Timer { Interval = 100 })
            {
                ok.Tick += (s, e) => { foreach (Form open in Application.OpenForms.OfType<MessageForm>().ToList()) open.Close(); };
                ok.Start();
                try
                {
                    // Listens on the free port as LISTEN and receives into the folder's listen
                    // directory.
                    start.StartListener(Path.Combine(folder, "listen"), "LISTEN", port, false);
                    Assert.Equal("STARTED", start.ListenerStatus);
                    Dcmtk.Run("storescu", "-aec LISTEN " + Host + " " + port + " \"" + Image(folder, "a.dcm", "1.2.3.4.1.3") + "\"");
                    // Polls until the stored image's study appears in the archive database.
                    ArchiveFormsTests.Until(() => new DAL().FindStudyByUID("1.2.3.4") != null);
                    // The association just served leaves no listener on the port, nor does a peer
                    // that has connected and not yet spoken: a restart listens at once.
                    using (new System.Net.Sockets.TcpClient(Host, port))
                    {
                        // The client connection is still open and silent while the listener stops
                        // and starts again on the same port.
                        start.StopListener();
                        start.StartListener(Path.Combine(folder, "listen"), "LISTEN", port, false);
                        Assert.Equal("STARTED", start.ListenerStatus);
                    }
                }
                finally
                {
                    start.StopListener();
                    // The licence flag is reset so later tests in the collection start without it.
                    GlobalObjects.HasLicense = false;
                }
            }
        }

        [Fact]
        public void TheCertificateChoiceListsTheStoreAndAnswersForThePick()
        {
            // Adds a certificate with a persisted RSA key to a store. The store and the key are
            // returned for cleanup.
            X509Certificate2 certificate = StoreCertificate("mpchoice", out X509Store store, out var rsaKey);
            using (Timer pick = new Timer { Interval = 100 })
            {
                // The user picks the certificate and clicks OK.
                pick.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Select certificate");
                    // The timer keeps ticking until the picker opens.
                    if (dialog == null) return;
                    // Stopping before the click keeps a later tick from acting on the dialog
                    // again.
                    pick.Stop();
                    dialog.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Single(i => i.Text == "CN=mpchoice").Selected = true;
                    dialog.AcceptButton.PerformClick();
                };
                pick.Start();
                // SelectCertificate blocks until the picker closes and returns the chosen
                // certificate's thumbprint. The finally block drops the persisted key and removes
                // the certificate from the store even if the assertion fails.
                try { Assert.Equal(certificate.Thumbprint, Certificator.SelectCertificate(DCXSEC_CERT_STORE.DCXSEC_CERT_STORE_CURRENT_USER)); }
                finally { rsaKey.PersistKeyInCsp = false; rsaKey.Clear(); store.Remove(certificate); store.Close(); }
            }
        }
    }
}
