/*
 * Tests the viewer's WinForms controls inside real forms, each on its own STA thread made by
 * OnUiThread. Each test makes small DICOM files with Dcmtk.Make and hands them to a ViewContainer,
 * ImageView or another control. Loading runs partly off the UI thread, so WaitFor polls while
 * pumping messages until the expected controls or image appear. Find walks the control tree to
 * reach child controls, and reflection reaches private fields and handlers. Modal edit forms and
 * message boxes are answered by WinForms timers, which tick on the same thread while those forms
 * run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DICOMViewControlLibrary;
using DICOMViewerDAL;
using Xunit;

namespace MODALIZERPLUS.Tests
{
    /// <summary>The viewer's controls in a form (run under xvfb-run); with the other form tests, as libgdiplus measures text on one thread at a time.</summary>
    [Collection("GlobalObjects.specialPaths")]
    public class ViewerScreenTests
    {
        /// <summary>The program's folders, as Program.Main sets them before any viewer opens.</summary>
        static ViewerScreenTests()
        {
            // Only the first class in the collection to run creates the paths; a value set earlier
            // in the process is kept.
            if (DICOMCommon.GlobalObjects.specialPaths == null)
                DICOMCommon.GlobalObjects.specialPaths = new DICOMCommon.SpecialPaths("DALVONEX", "MODALIZER_PLUS_v7", "MODALIZERPLUS");
        }

        /// <summary>An 8-bit 4 x 4 monochrome image with a ramp of pixel values.</summary>
        static string Image(string folder, string name, string seriesUID, string seriesNumber, params string[] more) =>
            Dcmtk.Make(folder, name, "+te", more.Concat(new[]
            {
                "(0008,0016) UI =SecondaryCaptureImageStorage",
                "(0008,0018) UI [" + seriesUID + ".1]",
                "(0008,0060) CS [OT]",
                "(0010,0010) PN [Screen^Test]",
                "(0010,0020) LO [S1]",
                "(0020,000d) UI [1.2.77]",
                "(0020,000e) UI [" + seriesUID + "]",
                "(0020,0011) IS [" + seriesNumber + "]",
                "(0020,0013) IS [1]",
                "(0028,0002) US 1",
                "(0028,0004) CS [MONOCHROME2]",
                "(0028,0010) US 4",
                "(0028,0011) US 4",
                "(0028,0100) US 8",
                "(0028,0101) US 8",
                "(0028,0102) US 7",
                "(0028,0103) US 0",
                "(0028,1050) DS [128]",
                "(0028,1051) DS [256]",
                "(7fe0,0010) OB 00\\10\\20\\30\\40\\50\\60\\70\\80\\90\\a0\\b0\\c0\\d0\\e0\\f0",
            }).ToArray());

        /// <summary>Runs the body on its own UI thread, as the program runs its forms.</summary>
        static void OnUiThread(Action body)
        {
            // An exception thrown on the worker thread would never reach xUnit, so it is captured
            // here and rethrown on the test thread after Join.
            Exception failure = null;
            Thread th = new Thread(() => { try { body(); } catch (Exception e) { failure = e; } });
            // WinForms controls need a single-threaded apartment, and the DoEvents calls and
            // timers in the tests run on this thread's message queue.
            th.SetApartmentState(ApartmentState.STA);
            th.Start();
            th.Join();
            // The wrapper keeps the UI thread's exception, with its stack, as InnerException.
            if (failure != null) throw new Exception(failure.Message, failure);
        }

        /// <summary>
        /// Polls up to 300 times, 50 ms apart, for about 15 s in all, pumping messages each time so
        /// that work posted back from loader threads can run. On timeout it returns without
        /// failing, and the caller's next assertion reports the problem.
        /// </summary>
        static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 300 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // One more pump runs any message posted in the same step that made the condition true.
            Application.DoEvents();
        }

        /// <summary>
        /// Searches depth-first over every descendant, not the parent itself, and lists each match
        /// before its own children; callers use Single where exactly one such control must exist.
        /// </summary>
        static IEnumerable<T> Find<T>(Control parent) where T : Control =>
            parent.Controls.Cast<Control>().SelectMany(c => (c is T ? new[] { (T)c } : new T[0]).Concat(Find<T>(c)));

        /// <summary>
        /// Samples 40 pixels of the bitmap's middle row, starting 20 left of centre; a bitmap
        /// narrower than 40 pixels would make GetPixel throw.
        /// </summary>
        static Color[] Pixels(PictureBox pb)
        {
            // The cast assumes the PictureBox holds a Bitmap, which the view renders into it.
            Bitmap bmp = (Bitmap)pb.Image;
            return Enumerable.Range(0, 40).Select(i => bmp.GetPixel(bmp.Width / 2 - 20 + i, bmp.Height / 2)).ToArray();
        }

        /// <summary>An ImageView in a form, showing the file's image as its series' thumbnail row hands it over.</summary>
        static ImageView ShowInView(Form form, string file)
        {
            // Loads the file the way a folder load does, then passes the first image of the first
            // series, as a thumbnail row would.
            var files = new DICOMFilesCollection();
            var loaded = new List<HistoryItem>();
            // LoadFiles returns one Study per study found, and [0] is the study built from the
            // single file.
            Study study = files.LoadFiles(true, new[] { file }, ref loaded)[0];
            var view = new ImageView { Dock = DockStyle.Fill };
            form.Controls.Add(view);
            // Show creates the window handles, and the pump lets the docked view take its size
            // before ShowObject runs.
            form.Show();
            Application.DoEvents();
            view.ShowObject(files.GetSeriesByStudy(study)[0].GetChildren()[0]);
            return view;
        }

        [Fact]
        public void AViewContainerLoadsTwoSeriesAndShowsAThumbnailForEach()
        {
            string folder = Dcmtk.NewFolder();
            // Both images belong to study 1.2.77, so they form one study with two series, numbered
            // 1 and 2.
            string[] paths = { Image(folder, "one", "1.2.77.1", "1"), Image(folder, "two", "1.2.77.2", "2") };
            OnUiThread(() =>
            {
                using (Form form = new Form { Size = new Size(1200, 900) })
                {
                    var container = new ViewContainer { Dock = DockStyle.Fill };
                    form.Controls.Add(container);
                    form.Show();
                    // Thumbnails load asynchronously, so the counts below are only read after
                    // WaitFor.
                    container.LoadFromDragDrop(paths, false, false, null);
                    SeriesView series = Find<SeriesView>(container).Single();
                    WaitFor(() => Find<DICOMThumbnail>(series).Count() == 2);

                    DICOMThumbnail[] thumbs = Find<DICOMThumbnail>(series).ToArray();
                    // Thumbnail order is not checked, so the UIDs are sorted before they are
                    // compared.
                    Assert.Equal(new[] { "1.2.77.1", "1.2.77.2" }, thumbs.Select(t => ((Series)t.ObjectInfo).SeriesInstanceUID).OrderBy(u => u));
                    Assert.All(thumbs, t => Assert.True(t.IsThumbnailImageLoaded() && t.Visible));
                    // Exactly one thumbnail is selected, and the active ImageView must show that
                    // thumbnail's series.
                    Assert.Single(thumbs, t => t.IsSelected);
                    ImageView main = Find<ImageView>(container).Single(v => v.IsActive);
                    WaitFor(() => main.ImageManipulator.HasImage);
                    Assert.Equal(((Series)thumbs.Single(t => t.IsSelected).ObjectInfo).SeriesInstanceUID, main.ImageManipulator.ImageInfo.SeriesUID);
                }
            });
        }

        [Fact]
        public void AViewContainerOpensTheImagesADicomdirNames()
        {
            string folder = Dcmtk.NewFolder(), images = System.IO.Path.Combine(folder, "IMG"), dicomdir = System.IO.Path.Combine(folder, "DICOMDIR");
            Image(images, "ONE", "1.2.77.5", "1");
            Image(images, "TWOXDCM", "1.2.77.6", "2");
            // dcmmkdir reads the files from the folder given by +id and writes the DICOMDIR named
            // by +D, and --invent fills in attributes the images lack. The file IDs IMG/ONE and
            // IMG/TWOXDCM are relative to that folder.
            Dcmtk.Run("dcmmkdir", "+id \"" + folder + "\" +D \"" + dicomdir + "\" --invent IMG/ONE IMG/TWOXDCM");
            // dcmmkdir writes no extension; the second file ID is given one, as other writers do.
            System.IO.File.Move(System.IO.Path.Combine(images, "TWOXDCM"), System.IO.Path.Combine(images, "TWO.DCM"));
            byte[] bytes = System.IO.File.ReadAllBytes(dicomdir);
            // ASCII decoding yields one character per byte, so the string index is also the byte
            // offset into the file.
            int at = System.Text.Encoding.ASCII.GetString(bytes).IndexOf("TWOXDCM");
            // at points at the "T" of TWOXDCM, so at+3 is the "X"; replacing it gives TWO.DCM. The
            // value keeps its length, so no length field or offset in the DICOMDIR changes.
            bytes[at + 3] = (byte)'.';
            System.IO.File.WriteAllBytes(dicomdir, bytes);
            OnUiThread(() =>
            {
                using (Form form = new Form { Size = new Size(1200, 900) })
                {
                    var container = new ViewContainer { Dock = DockStyle.Fill };
                    form.Controls.Add(container);
                    form.Show();
                    container.LoadFromDragDrop(new[] { dicomdir }, false, false, null);
                    SeriesView series = Find<SeriesView>(container).Single();
                    WaitFor(() => Find<DICOMThumbnail>(series).Count() == 2);

                    Assert.Equal(new[] { "1.2.77.5", "1.2.77.6" }, Find<DICOMThumbnail>(series).Select(t => ((Series)t.ObjectInfo).SeriesInstanceUID).OrderBy(u => u));
                    ImageView main = Find<ImageView>(container).Single(v => v.IsActive);
                    WaitFor(() => main.ImageManipulator.HasImage);
                    // Which of the two series becomes active is not fixed; the test only requires
                    // one of them.
                    Assert.StartsWith("1.2.77.", main.ImageManipulator.ImageInfo.SeriesUID);
                }
            });
        }

        [Fact]
        public void AThumbnailSendThatCannotConnectEndsInAFailedSendWithItsError()
        {
            string file = Image(Dcmtk.NewFolder(), "send", "1.2.77.7", "1");
            var files = new DICOMFilesCollection();
            var loaded = new List<HistoryItem>();
            Study study = files.LoadFiles(true, new[] { file }, ref loaded)[0];
            // Nothing listens on a port from FreePort, so the send cannot connect.
            var closedPort = new DICOMCommon.ServerInfo("CLOSED", PeerTests.Host, PeerTests.FreePort());
            // The thumbnail is built without a form; its list of servers holds only the closed
            // one.
            var thumb = new DICOMThumbnail(files.GetSeriesByStudy(study)[0], new ViewerHandler(), "VIEWER", new List<DICOMCommon.ServerInfo> { closedPort }, 5, Dcmtk.NewFolder(), new DICOMCommon.DicomSecurity());
            var closed = new ManualResetEvent(false);
            string error = null;
            thumb.OnCloseFileSent = (succ, message) => { if (!succ) error = message; closed.Set(); };
            // The first context menu item sends to the only listed server.
            thumb.ContextMenuStrip.Items[0].PerformClick();
            // The event stays set once the callback runs, so the wait passes whether the callback
            // comes on another thread or before PerformClick returns. The 20 s limit keeps a hung
            // send from blocking the run.
            Assert.True(closed.WaitOne(20000));
            // The failure message must name the host address it tried.
            Assert.Contains("127.0.0.1", error);
        }

        [Fact]
        public void AWindowChangeOnAnImageViewChangesTheRenderedPixels()
        {
            string file = Image(Dcmtk.NewFolder(), "window", "1.2.77.3", "1");
            OnUiThread(() =>
            {
                using (Form form = new Form { Size = new Size(400, 400) })
                {
                    ImageView view = ShowInView(form, file);
                    PictureBox pb = Find<PictureBox>(view).First();
                    Color[] before = Pixels(pb);
                    // At the default window (centre 128, width 256), the ramp of 0 to 240 shows
                    // pixels that are not black.
                    Assert.Contains(before, c => c.R != 0);

                    // The narrow window sends more of the ramp to black; the last assertion counts
                    // the pixels with zero red.
                    view.SelectPreset(40, 200);
                    Color[] after = Pixels(pb);

                    Assert.Equal(40, view.ImageManipulator.CurrentDisplayParameters.WindowWidth);
                    Assert.NotEqual(before, after);
                    Assert.True(after.Count(c => c.R == 0) > before.Count(c => c.R == 0));
                }
            });
        }

        [Fact]
        public void ATagEditedInTheTagViewerAndUndoneInTheReviewIsRestored()
        {
            // The image also carries a Referenced Image Sequence with one item, so the tag viewer
            // has a sequence row to add a tag into.
            string file = Image(Dcmtk.NewFolder(), "tags", "1.2.77.4", "1", "(0008,1140) SQ (Sequence with undefined length #=1)",
                "(fffe,e000) na (Item with undefined length #=1)", "(0008,1155) UI [1.2.77.9]", "(fffe,e00d) na (ItemDelimitationItem)", "(fffe,e0dd) na (SequenceDelimitationItem)");
            OnUiThread(() =>
            {
                using (Form form = new Form { Size = new Size(1200, 600) })
                {
                    ImageView view = ShowInView(form, file);
                    // The first item of the image's context menu opens the TagViewer inside the
                    // view.
                    Find<PictureBox>(view).First().ContextMenuStrip.Items[0].PerformClick();
                    TagViewer tags = Find<TagViewer>(view).Single();
                    TreeView tree = Find<TreeView>(tags).First();
                    // The Tag attribute holds the tag in decimal: 1048592 is 0x00100010, which is
                    // Patient's Name.
                    Func<TreeNode> nameRow = () => tree.Nodes.Cast<TreeNode>().First(n => n.Tag is XmlNode x && x.Attributes["Tag"]?.Value == "1048592");
                    Assert.Contains("Screen^Test", nameRow().Text);

                    // The user types a new tag within the sequence, then cancels.
                    var cancel = new System.Windows.Forms.Timer { Interval = 200 };
                    // The timer ticks while the invoked handler waits on the edit form. It does
                    // nothing until the form is open, then stops so that it acts only once.
                    cancel.Tick += (s, e) =>
                    {
                        Form edit = Application.OpenForms.OfType<EditTagForm>().FirstOrDefault();
                        if (edit == null) return;
                        cancel.Stop();
                        ((HexTextBox)typeof(EditTagForm).GetField("hexTag", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(edit)).TagValue = 0x00081150;
                        ((TextBox)typeof(EditTagForm).GetField("txtValue", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(edit)).Text = "1.2.3";
                        ((Button)typeof(EditTagForm).GetField("btnCancel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(edit)).PerformClick();
                    };
                    cancel.Start();
                    // 528704 is 0x00081140, the sequence row, so the new tag is added inside it.
                    tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Tag is XmlNode x && x.Attributes["Tag"]?.Value == "528704");
                    typeof(TagViewer).GetMethod("addTagWithinSequenceToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tags, new object[] { null, EventArgs.Empty });
                    // A cancelled edit leaves no record under the study, series and instance UIDs
                    // that Image gives the file.
                    Assert.Empty(TagEditRecordCollection.TagEditTable.GetEditsByUIDs("1.2.77", "1.2.77.4", "1.2.77.4.1").All);

                    // The user answers the edit form: a new name, then Save.
                    var answer = new System.Windows.Forms.Timer { Interval = 200 };
                    answer.Tick += (s, e) =>
                    {
                        Form edit = Application.OpenForms.OfType<EditTagForm>().FirstOrDefault();
                        if (edit == null) return;
                        answer.Stop();
                        ((TextBox)typeof(EditTagForm).GetField("txtValue", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(edit)).Text = "Edited^Name";
                        ((Button)typeof(EditTagForm).GetField("btnSaveRemoteApplication", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(edit)).PerformClick();
                    };
                    answer.Start();
                    // EditTag opens the edit form for the name row; the answer timer saves the new
                    // value.
                    typeof(TagViewer).GetMethod("EditTag", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tags, new object[] { nameRow(), Point.Empty });

                    // Exactly one edit record exists, holding the saved value, and the tree row
                    // shows it.
                    TagEditRecord record = TagEditRecordCollection.TagEditTable.GetEditsByUIDs("1.2.77", "1.2.77.4", "1.2.77.4.1").All.Single();
                    Assert.Equal("Edited^Name", record.NewValue);
                    Assert.Contains("Edited^Name", nameRow().Text);

                    // The review lists the edit; removing it undoes it.
                    Find<ToolStrip>(view).First(t => t.Items.ContainsKey("tsReviewChanges")).Items["tsReviewChanges"].PerformClick();
                    // The review control opens inside the tag viewer; the pump below lets its grid
                    // fill.
                    ReviewChangesControl review = Find<ReviewChangesControl>(tags).Single();
                    Application.DoEvents();
                    DataGridView grid = Find<DataGridView>(review).Single();
                    // The row whose first cell holds the record's EditId is selected, so tsRemove
                    // acts on that edit.
                    grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToInt32(r.Cells[0].Value) == record.EditId).Cells[1].Selected = true;
                    grid.ContextMenuStrip.Items["tsRemove"].PerformClick();

                    // Removing the edit deletes its record and restores the original name in the
                    // tree.
                    Assert.Empty(TagEditRecordCollection.TagEditTable.GetEditsByUIDs("1.2.77", "1.2.77.4", "1.2.77.4.1").All);
                    Assert.Contains("Screen^Test", nameRow().Text);
                }
            });
        }
        [Fact]
        public void TheSaveChoicesOfAStudyFromAKnownServerSendToThatServer()
        {
            string file = Image(Dcmtk.NewFolder(), "back", "1.2.77.10", "1");
            OnUiThread(() =>
            {
                var loaded = new List<HistoryItem>();
                // No form is shown; the save control only needs the study and the server list.
                Study study = new DICOMFilesCollection().LoadFiles(true, new[] { file }, ref loaded)[0];
                // Each server uses its name both as its first and as its last argument, on the
                // same host and port, so only the name tells FIRST and SOURCE apart.
                Func<string, DICOMCommon.ServerInfo> server = name => new DICOMCommon.ServerInfo(name, "127.0.0.1", 104, name);
                var servers = new List<DICOMCommon.ServerInfo> { server("FIRST"), server("SOURCE") };
                study.SourceServer = server("SOURCE");
                study.StudySource = StudySources.QueryRetrive;
                // Assert.Same requires the list's own SOURCE object, not the first entry at index
                // 0 and not an equal copy.
                using (var save = new StudySaveControl(study, false, servers, 0, "ME", 30, null, false, "", null, false, TagEditRecordCollection.TagEditTable))
                    Assert.Same(servers[1], ((ComboBox)typeof(StudySaveControl).GetField("cbStorageServers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(save)).SelectedItem);
            });
        }

        [Fact]
        public void TheImagesLutIsChosenFromThePresetListAndCineStartsAtItsFrameRate()
        {
            // Three 4 x 4 frames with an inverting VOI LUT and a recommended frame rate of 5.
            string file = Dcmtk.Make(Dcmtk.NewFolder(), "lutcine", "+te +l 100000",
                "(0008,0016) UI =SecondaryCaptureImageStorage", "(0008,0018) UI [1.2.77.8.1]", "(0008,2144) IS [5]",
                "(0010,0010) PN [Lut^Test]", "(0020,000d) UI [1.2.78]", "(0020,000e) UI [1.2.77.8]",
                "(0028,0002) US 1", "(0028,0004) CS [MONOCHROME2]", "(0028,0008) IS [3]", "(0028,0010) US 4", "(0028,0011) US 4",
                "(0028,0100) US 8", "(0028,0101) US 8", "(0028,0102) US 7", "(0028,0103) US 0", "(0028,1050) DS [128]", "(0028,1051) DS [256]",
                "(0028,3010) SQ (Sequence with undefined length #=1)", "(fffe,e000) na (Item with undefined length #=3)",
                "(0028,3002) US 256\\0\\8", "(0028,3003) LO [Inverse]",
                "(0028,3006) US " + string.Join("\\", Enumerable.Range(0, 256).Select(i => 255 - i)),
                "(fffe,e00d) na (ItemDelimitationItem)", "(fffe,e0dd) na (SequenceDelimitationItem)",
                "(7fe0,0010) OB " + string.Join("\\", Enumerable.Range(0, 48).Select(i => (i * 5).ToString("x2"))));
            // The three frames take 48 bytes, with values i * 5 (0 to 235). The LUT descriptor
            // gives 256 entries starting at 0 with 8 bits, and entry i holds 255 - i.
            OnUiThread(() =>
            {
                using (Form form = new Form { Size = new Size(1600, 1000) })
                {
                    var container = new ViewContainer { Dock = DockStyle.Fill };
                    form.Controls.Add(container);
                    form.Show();
                    container.LoadFromDragDrop(new[] { file }, false, false, null);
                    ImageView main = Find<ImageView>(container).Single(v => v.IsActive);
                    WaitFor(() => main.ImageManipulator.HasImage);
                    Func<string, object> field = name => typeof(ViewContainer).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(container);
                    var presets = (ToolStripButton)field("tsContrastPresets");
                    var cine = (ToolStripButton)field("tsCine");
                    // Both buttons must be enabled because the image has a VOI LUT and more than
                    // one frame.
                    Assert.True(presets.Enabled && cine.Enabled);

                    PictureBox pb = Find<PictureBox>(main).First();
                    // The centre pixel before the LUT is applied, to compare against its inverse.
                    Color before = ((Bitmap)pb.Image).GetPixel(pb.Image.Width / 2, pb.Image.Height / 2);
                    presets.PerformClick();
                    var list = (ContrastPresetsListControl)field("ctrlContrastPresetsList");
                    ListBox luts = Find<ListBox>(list).Single();
                    Assert.True(list.Visible && luts.Visible);
                    // The list offers only the LUT from the file, under its explanation "Inverse".
                    Assert.Equal(new object[] { "Inverse" }, luts.Items.Cast<object>());
                    luts.SelectedIndex = 0;
                    // Setting SelectedIndex raises SelectedIndexChanged but not Click, so the
                    // click handler is invoked directly.
                    typeof(ContrastPresetsListControl).GetMethod("lstLUTs_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { luts, EventArgs.Empty });
                    Color after = ((Bitmap)pb.Image).GetPixel(pb.Image.Width / 2, pb.Image.Height / 2);
                    Assert.False(list.Visible);
                    // The inverting LUT maps a value v to 255 - v; the tolerance of 1 allows for
                    // rounding.
                    Assert.Equal(255 - before.R, after.R, 1.0);

                    // Cine starts at the image's Recommended Display Frame Rate of 5, and both the
                    // label and the track bar show it.
                    cine.PerformClick();
                    Assert.Equal("5", ((Label)field("lblCurrentFrameRate")).Text);
                    Assert.Equal(5, ((TrackBar)field("tbFrameRate")).Value);
                }
            });
        }

        [Fact]
        public void ALoadThatFindsNothingEndsWithTheViewersMessageAndTheViewerStaysUsable()
        {
            string empty = Dcmtk.NewFolder();
            OnUiThread(() =>
            {
                using (Form form = new Form { Size = new Size(1200, 900) })
                using (var answer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    var container = new ViewContainer { Dock = DockStyle.Fill };
                    form.Controls.Add(container);
                    form.Show();
                    var said = new List<string>();
                    // Each tick closes every open MessageForm and records the text of its first
                    // label that is not a link.
                    answer.Tick += (s, e) =>
                    {
                        foreach (MessageForm m in Application.OpenForms.OfType<MessageForm>().ToList())
                        {
                            said.Add(Find<Label>(m).First(l => !(l is LinkLabel)).Text);
                            m.Close();
                        }
                    };
                    answer.Start();
                    // The loader thread's entries, for an empty folder and for a history set that loaded nothing.
                    foreach (var load in new[] { ("LoadFolderToView", (object)empty), ("LoadFilesToView", new string[0]) })
                        typeof(ViewContainer).GetMethod(load.Item1, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(container, new[] { load.Item2 });
                    // Each of the two loads shows exactly one message; LoadFolderToView is given
                    // the empty folder, and LoadFilesToView an empty array.
                    Assert.Equal(2, said.Count);
                    Assert.All(said, text => Assert.StartsWith("Check that you are trying to view valid DICOM file", text));
                    // The open-folder button is enabled again after the failed loads, so the
                    // viewer can still be used.
                    Assert.True(((ToolStripButton)typeof(ViewContainer).GetField("tsOpenFolder", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(container)).Enabled);
                }
            });
        }

        [Fact]
        public void ACommandLineLoadOfAFileItCannotViewEndsOnTheUiThread()
        {
            string bad = System.IO.Path.Combine(Dcmtk.NewFolder(), "bad.txt");
            System.IO.File.WriteAllText(bad, "not DICOM");
            OnUiThread(() =>
            {
                // As at a command-line start: the viewer's form is not shown yet and has no handle.
                using (Form form = new Form { Size = new Size(1200, 900) })
                using (var answer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    var container = new ViewContainer { Dock = DockStyle.Fill };
                    form.Controls.Add(container);
                    var onUiThread = new List<bool>();
                    // !InvokeRequired is true only when the message form runs on this thread.
                    answer.Tick += (s, e) => Application.OpenForms.OfType<MessageForm>().ToList().ForEach(m => { onUiThread.Add(!m.InvokeRequired); m.Close(); });
                    answer.Start();
                    // The form was never shown, so the container has no handle, as it has when the
                    // program starts from a command line.
                    container.LoadFromDragDrop(new[] { bad }, false, false, null);
                    WaitFor(() => onUiThread.Count > 0);
                    // Exactly one message appears, and it is on the UI thread.
                    Assert.Equal(new[] { true }, onUiThread);
                }
            });
        }
    }
}
