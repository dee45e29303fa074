/*
 * Shows a DICOM object's tag structure, held as an XmlDocument from DICOMStructure.LoadStructure,
 * as an owner-drawn tree with fixed-width text columns, and lets the user add, edit, copy and
 * delete tags when ReadOnly is false. LoadTemplate loads the document, replays matching pending
 * edits from TagEditTable, and then rebuilds the tree in one of two ways: as the full hierarchy
 * through AddNode, or as a flat filtered list through BuildSearchTree. Each edit marks XML nodes
 * with attributes such as Deleted, Added or ChildEdited, which tvMain_DrawNode turns into row
 * colours. Each edit is also added to TagEditTable, scoped to study, series or instance by the
 * level chosen in EditTagForm. TagEditTable must be assigned before loading or editing, because
 * these paths dereference it without a check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DICOMCommon;
using DICOMViewerDAL;
using System.Drawing;
using rzdcxLib;
using System.Reflection;
using System.Text;
using System.Globalization;

namespace DICOMViewControlLibrary
{
    public partial class TagViewer : UserControl
    {
        /// <summary>
        /// First phase of the tooltip timer. timer_Tick tells its two phases apart by comparing
        /// Interval with this value, so the two constants must stay different.
        /// </summary>
        private const int InitialToolTipDelay = 1000;
        private const int MaxToolTipDisplayTime = 4000;
        #region Public Members

        /// <summary>
        /// Called on Ctrl+H without Shift, if it is set.
        /// </summary>
        public ToggleTags ToggleTagsHandler
        {
            get { return _ToggleTags; }
            set { _ToggleTags = value; }
        }

        /// <summary>
        /// Called with false on the Left arrow key and with true on the Right arrow key.
        /// </summary>
        public ScrollImageThumbnail ScrollImageThumbnailHandler
        {
            get { return _ScrollImageThumbnailHandler; }
            set { _ScrollImageThumbnailHandler = value; }
        }

        /// <summary>
        /// While this is true, right-click menus and double-click editing do nothing. Setting it to
        /// true also hides the review panel, but only if that panel has already been created.
        /// </summary>
        public bool ReadOnly
        {
            get { return _ReadOnly; }
            set
            {
                _ReadOnly = value;
                if (_ReadOnly && _review != null)
                    _review.Visible = false;
            }
        }

        /// <summary>
        /// When false, AddNode skips nodes whose Deleted attribute is "true". When true, those rows
        /// are shown and painted LightCoral. The review control takes this value once, when it is
        /// created.
        /// </summary>
        public bool ShowDeleted { get; private set; } = false;

        /// <summary>
        /// Top-level rows minus the header row that LoadTemplate always puts at index 0. Before the
        /// first load the tree is empty, so this returns -1.
        /// </summary>
        public int Count { get => tvMain.Nodes.Count - 1; }

        #endregion

        #region private members

        /// <summary>
        /// The most recently hovered node that has tooltip text. timer_Tick reads it after the
        /// delay.
        /// </summary>
        private TreeNode toolTipNode;

        private ToggleTags _ToggleTags = null;
        private ScrollImageThumbnail _ScrollImageThumbnailHandler = null;
        /// <summary>
        /// Font for the owner-drawn row text, separate from the tree's own font.
        /// </summary>
        private Font tagFont = new Font("Courier New", 10, FontStyle.Regular);
        private Pen tagPen = new Pen(Color.Black);
        private bool _ReadOnly = true;

        /// <summary>
        /// The loaded structure. It is null until LoadTemplate runs and again after ClearList.
        /// </summary>
        private XmlDocument _doc = null;
        /// <summary>
        /// These backing fields are passed directly as out arguments to
        /// DICOMStructure.LoadStructure, which a property could not be.
        /// </summary>
        public string _currentStudyUID = null;

        public string CurrentStudyUID
        {
            get { return _currentStudyUID; }
            private set { _currentStudyUID = value; }
        }

        public string _currentSeriesUID = null;
        public string CurrentSeriesUID
        {
            get { return _currentSeriesUID; }
            private set { _currentSeriesUID = value; }
        }

        public string _currentInstanceUID = null;
        public string CurrentInstanceUID
        {
            get { return _currentInstanceUID; }
            private set { _currentInstanceUID = value; }
        }

        public string _currentSopClassUID = null;
        public string CurrentSopClassUID
        {
            get { return _currentSopClassUID; }
            private set { _currentSopClassUID = value; }
        }

        /// <summary>
        /// An empty path forces the next LoadTemplate to load. The filter fields hold trimmed,
        /// upper-cased text, so comparisons with new input are case-insensitive.
        /// </summary>
        private string CurrentPath = "";
        private string CurrentNameFilter = "";
        private string CurrentValueFilter = "";
        private string CurrentTagFilter_group = "";
        private string CurrentTagFilter_element = "";

        /// <summary>
        /// Pending edits shared with the owner. ApplyEditList replays them into each freshly loaded
        /// document, and each edit made here is appended to it.
        /// </summary>
        public TagEditRecordCollection TagEditTable;
        /// <summary>
        /// Screen coordinates of the last right-click, used to place the edit form that a
        /// context-menu command opens.
        /// </summary>
        private Point LastRightClick;
        private ToolTip toolTip = new ToolTip();
        /// <summary>
        /// Runs the two-phase tooltip: a show delay, then an auto-hide period.
        /// </summary>
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Row backgrounds are chosen in this priority order: selected, then deleted (only when
        /// ShowDeleted is on), then added, then edited, then child-edited.
        /// </summary>
        private Brush _TextBrush = Brushes.Black;
        private Brush _HeaderBrush = Brushes.Silver;
        private Brush _SelectedBrush = Brushes.Yellow;
        private Brush _DeletedBrush = Brushes.LightCoral;
        private Brush _AddedBrush = Brushes.LightGreen;
        private Brush _EditedBrush = Brushes.LightSkyBlue;
        private Brush _ChildEditedBrush = Brushes.LightSteelBlue;

        private bool _Edited = false;

        private ReviewChangesControl _review;

        /// <summary>
        /// Created on first access, hidden, docked to fill the control and brought in front of the
        /// tree. Its refresh callback force-reloads CurrentPath so that the edit table is replayed
        /// into a fresh document.
        /// </summary>
        private ReviewChangesControl review
        {
            get
            {
                if (_review == null)
                {
                    _review = new ReviewChangesControl(TagEditTable, ShowDeleted);
                    _review.RefreshTreeViewHandler = () =>
                    {
                        LoadTemplate(CurrentPath, true, "", "", "", "", true);
                        RefreshThumbnailsHandler.Invoke();
                        (this.Parent.Parent as ImageView)?.ReloadTagsInOtherViews();
                    };
                    _review.CloseReviewHandler = CloseReviewHandler;
                    _review.Visible = false;
                    this.Controls.Add(_review);
                    _review.Dock = DockStyle.Fill;
                    _review.BringToFront();
                }
                return _review;
            }
        }

        /// <summary>
        /// Any assignment, even one that leaves the value unchanged, invokes
        /// RefreshThumbnailsHandler.
        /// </summary>
        public bool Edited
        {
            get { return _Edited; }
            private set
            {
                _Edited = value;
                RefreshThumbnailsHandler?.Invoke();
            }
        }

        public Action RefreshThumbnailsHandler { get; set; }
        public Action<int, string> UpdateFiltersHandler { get; set; }

        public Action CloseReviewHandler { get; set; }

        #endregion

        #region Construct, Destruct

        /// <summary>
        /// Double buffering is turned on to reduce flicker from the owner-drawn rows. The timer
        /// tick handler drives the delayed tooltip.
        /// </summary>
        public TagViewer()
        {
            this.DoubleBuffered = true;
            InitializeComponent();
            toolTip.BackColor = Color.LightYellow;
            timer.Tick += new EventHandler(timer_Tick);
        }

        /// <summary>
        /// Drops the tree and the document. CurrentPath and the stored filters are kept.
        /// </summary>
        public void ClearList()
        {
            tvMain.Nodes.Clear();
            _doc = null;
        }

        /// <summary>
        /// Opens the edit form in Delete mode. The deletion itself runs inside the form through
        /// DeleteTagHandler, which calls DeleteTag, so this method only sets Edited. It requires a
        /// selected node.
        /// </summary>
        public void DeleteSelectedTag(Point mousePosition)
        {
            XmlNode tagNode = tvMain.SelectedNode.Tag as XmlNode;
            bool wasDeleted;
            TagEditLevel level;
            bool cancelled = ShowEditForm(mousePosition, tagNode, out level, out wasDeleted, TagEditFormMode.Delete);
            if (!cancelled & wasDeleted)
                Edited = true;
        }

        /// <summary>
        /// Soft delete: the XML node stays in the document with Deleted="true", so it can still be
        /// shown and coloured when ShowDeleted is on. The removed tree row is the selected one,
        /// which is assumed to belong to node.
        /// </summary>
        private void DeleteTag(XmlNode node, TagEditLevel level)
        {
            XmlAttribute attr = _doc.CreateAttribute("Deleted");
            attr.Value = "true";
            node.Attributes.Append(attr);
            DICOMStructure.MarkParentsAsChildEdited(node.ParentNode);

            tvMain.Nodes.Remove(tvMain.SelectedNode);

            // The scope narrows with the level. For SeriesLevel the record gets the study and
            // series UIDs and a null instance UID; for StudyLevel only the study UID is set.
            TagEditRecord rec = new TagEditRecord(TagEditType.DeleteTag, node, null
                , CurrentStudyUID, level != TagEditLevel.StudyLevel ? CurrentSeriesUID : null
                , level == TagEditLevel.InstanceLevel ? CurrentInstanceUID : null);

            this.TagEditTable.Add(rec);
            (this.Parent.Parent as ImageView)?.ReloadTagsInOtherViews();
        }

        #endregion

        /// <summary>
        /// Moves focus back to the tree.
        /// </summary>
        public void FinishEdit()
        {
            tvMain.Focus();
        }

        /// <summary>
        /// Writes the document to CurrentPath. Edited is cleared only when the save succeeds; any
        /// exception is shown in an error MessageForm and Edited stays set.
        /// </summary>
        public void SaveChanges()
        {
            try
            {
                DICOMStructure.SaveStructure(_doc, CurrentPath);
                Edited = false;
            }
            catch (System.Exception ex)
            {
                MessageForm msgForm = new MessageForm(ex.Message
                    , DICOMViewControlLibrary.MessageType.Error, MessageButtons.OK, "");
                msgForm.ShowDialog();
            }
        }

        #region Load Choices

        /// <summary>
        /// The document is reloaded when forceReload is set, when nothing has been loaded yet, or
        /// when a non-empty path differs from CurrentPath. An empty path keeps the current
        /// document. After a reload the filter arguments are neither compared nor stored, so the
        /// tree is rebuilt with the filters already held in the Current* fields.
        /// </summary>
        public void LoadTemplate(string PathToOriginal, bool ForEdit, string NameFilterText, string ValueFilterText
            , string TagEnumFilter_group = "", string TagEnumFilter_element = "", bool forceReload = false)
        {
            bool filtersChanged = false;
            if ((forceReload || CurrentPath == "")
                || (PathToOriginal != "" && PathToOriginal != CurrentPath))
            {
                _doc = DICOMStructure.LoadStructure(PathToOriginal, ForEdit, out _currentStudyUID, out _currentSeriesUID
                    , out _currentInstanceUID, out _currentSopClassUID, forceReload);

                CurrentPath = PathToOriginal;
                ApplyEditList();
                filtersChanged = true;
            }

            // Example: a name filter of " patient " is stored as "PATIENT". Only a change in a
            // normalized value triggers a rebuild.
            if (!filtersChanged && (NameFilterText.Trim().ToUpper() != CurrentNameFilter
                || ValueFilterText.Trim().ToUpper() != CurrentValueFilter
                || TagEnumFilter_group.Trim().ToUpper() != CurrentTagFilter_group
                || TagEnumFilter_element.Trim().ToUpper() != CurrentTagFilter_element))
            {
                CurrentNameFilter = NameFilterText.Trim().ToUpper();
                CurrentValueFilter = ValueFilterText.Trim().ToUpper();
                CurrentTagFilter_group = TagEnumFilter_group.Trim().ToUpper();
                CurrentTagFilter_element = TagEnumFilter_element.Trim().ToUpper();
                filtersChanged = true;
            }

            if (filtersChanged)
            {
                try
                {
                    // The tree is hidden and its layout suspended while it is cleared and
                    // refilled, so intermediate states are not painted.
                    tvMain.Visible = false;
                    tvMain.SuspendLayout();
                    this.Refresh();
                    tvMain.Nodes.Clear();

                    // This header row always sits at index 0. Its text starts with "Tag", which
                    // MouseDown and EditTag use to ignore it, and DrawNode gives it the silver
                    // header background.
                    TreeNode header = tvMain.Nodes.Add("Tag          Name                                      Value"
                        + "                                                                   Length   VR");

                    // Any active filter switches to a flat list of matching rows, each labelled
                    // with its path. With no filter, the full hierarchy is built.
                    if (CurrentNameFilter.Trim() != "" || CurrentValueFilter.Trim() != ""
                        || (CurrentTagFilter_group.Trim() != "")
                        || CurrentTagFilter_element.Trim() != "")
                    {

                        foreach (XmlNode subNode in _doc.DocumentElement.ChildNodes)
                        {
                            BuildSearchTree(subNode, "");
                        }
                    }
                    else
                    {
                        foreach (XmlNode subNode in _doc.DocumentElement.ChildNodes)
                        {
                            AddNode(tvMain.Nodes, subNode);
                        }
                    }

                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    // This runs even after an exception, so the tree is always shown again with
                    // the header row selected.
                    tvMain.SelectedNode = tvMain.Nodes[0];
                    tvMain.Visible = true;
                    tvMain.ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Replays into _doc only the pending edits whose UIDs match the loaded object. The count
        /// that ApplyEditList returns is not used.
        /// </summary>
        private void ApplyEditList()
        {
            TagEditRecordCollection StudyEdits = TagEditTable.GetEditsByUIDs(CurrentStudyUID, CurrentSeriesUID, CurrentInstanceUID);
            if (StudyEdits != null)
            {
                int cnt = StudyEdits.ApplyEditList(_doc, CurrentStudyUID, CurrentSeriesUID, CurrentInstanceUID);
            }
        }

        /// <summary>
        /// Walks the XML depth-first and adds each matching node as a top-level row, with its
        /// ancestors' names joined by "&gt;" as a prefix. A name filter takes precedence, and the
        /// tag filters are only checked when the name filter is empty. A non-matching node that is
        /// not an Item is descended into; a non-matching Item is not.
        /// </summary>
        private void BuildSearchTree(XmlNode inXmlNode, string ParentPrefix)
        {
            bool include = false;
            bool selmarked = false;
            string tagName = DICOMStructure.GetAttributeText(inXmlNode, "TagName");

            if (CurrentNameFilter != "")
            {
                if (tagName.ToUpper().Contains(CurrentNameFilter))
                {
                    include = true;
                    selmarked = true;
                }
            }
            else if (CurrentTagFilter_group != "" || CurrentTagFilter_element != "")
            {
                string tag = DICOMStructure.GetAttributeText(inXmlNode, "Tag");
                // The Tag attribute is a decimal integer. Example: "1048592" is 0x00100010, so
                // group (bits 16 to 31) is "0010" and element (the low 16 bits) is "0010"; either
                // filter matches by substring.
                int elementTag = Convert.ToInt32(tag);
                if (CurrentTagFilter_group != "")
                {
                    string group = (elementTag >> 16).ToString("X4");
                    include = group.Contains(CurrentTagFilter_group);
                    selmarked = true;
                }
                if (CurrentTagFilter_element != "")
                {
                    string element = (elementTag % 0x10000).ToString("X4");
                    // The element test is ANDed onto the result of the group test, so when both
                    // filters are set both must match.
                    include &= element.Contains(CurrentTagFilter_element);
                    selmarked = true;
                }
            }
            else
                include = true;

            if (include)
            {
                // With a value filter, an Item must also contain the value text in its first
                // child. Any other node passes only if a name or tag filter already matched it
                // (selmarked); with a value filter alone, sequences are never listed, only
                // searched through.
                if (CurrentValueFilter != "")
                {
                    if (inXmlNode.Name == "Item")
                    {
                        string txt = inXmlNode.ChildNodes[0].InnerText.ToUpper();
                        if (!txt.Contains(CurrentValueFilter))
                            include = false;
                    }
                    else if (!selmarked)
                        include = false;
                }
            }

            if (include)
            {
                // The match is added with its whole subtree, expanded.
                AddNode(tvMain.Nodes, inXmlNode, ParentPrefix, true);
            }
            else
            {
                if (inXmlNode.Name != "Item")
                {
                    for (int i = 0; i <= inXmlNode.ChildNodes.Count - 1; i++)
                    {
                        XmlNode seqNode = inXmlNode.ChildNodes[i];
                        BuildSearchTree(seqNode, ParentPrefix + tagName + ">");
                    }
                }
            }
        }

        /// <summary>
        /// Builds one fixed-width row: "(gggg,eeee)  ", the name padded to 42 characters, the value
        /// plus a left-to-right mark padded to 72, the length padded to 9, then the VR. The full
        /// tooltip text is built before truncation.
        /// </summary>
        private string BuildNodeText(XmlNode inXmlNode, string ParentPrefix
            , out string NameText, out string ValueText, out string tip)
        {
            string tagName = DICOMStructure.GetAttributeText(inXmlNode, "TagName");

            NameText = ParentPrefix + tagName;

            // Top-level rows whose name contains "Item[" are sequence items. They get no tag,
            // length or VR columns and no tooltip.
            bool itemNodeForTag = ParentPrefix == "" && NameText.Contains("Item[");
            string tag = "";
            string tagBrackets = "";
            string length = "";
            string VR = "";
            ValueText = "";
            DicEntry dic = null;

            if (!itemNodeForTag)
            {
                // Example: Tag "1048592" becomes "00100010", giving "(0010,0010)  ". The trailing
                // spaces are part of the dictionary lookup key below.
                tag = Convert.ToInt32(DICOMStructure.GetAttributeText(inXmlNode, "Tag")).ToString("X8");
                tagBrackets = "(" + tag.Substring(0, 4) + "," + tag.Substring(4, 4) + ")  ";

                // An unknown name "?" is resolved from the dictionary. A dictionary hit also
                // supplies the VR, in place of the node's own VR attribute.
                if (tagName == "?")
                {
                    dic = DICOMStructure.FindInDicByTag(tagBrackets);

                    if (dic != null)
                    {
                        NameText = ParentPrefix + dic.Name;
                    }
                }

                if (inXmlNode.Name == "Item")
                {
                    // Only Item nodes have a value. Line breaks become spaces, and any other
                    // character below 0x20 is dropped so that the row stays on one line.
                    string text = inXmlNode.ChildNodes[0].InnerText.Replace("\r\n", " ").Replace("\n", " ").Trim();
                    if (text.Length > 0)
                    {
                        StringBuilder sb = new StringBuilder();
                        for (int i = 0; i < text.Length; i++)
                        {
                            if (text[i] >= 0x20)
                            {
                                sb.Append(text[i]);
                            }
                        }
                        ValueText = sb.ToString();
                    }
                }

                length = DICOMStructure.GetAttributeText(inXmlNode, "Length");
                VR = dic != null ? dic.VR : DICOMStructure.GetAttributeText(inXmlNode, "VR");
            }

            tip = itemNodeForTag
                ? ""
                : "Tag:      " + tagBrackets.Trim() + " " + NameText
                + "\r\nValue:    " + ValueText + "\r\nLength: " + length + "\r\nVR:         " + VR;

            // Names over 40 characters are cut to 37 plus "...", and values over 70 to 67 plus
            // "...". AddNode later attaches a tooltip only when it sees "...".
            if (NameText.Length > 40)
                NameText = NameText.Substring(0, 37) + "...";
            if (ValueText.Length > 70)
                ValueText = ValueText.Substring(0, 67) + "...";

            return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}{3}{4}{5}{6}{7}", tagBrackets, NameText
                , GetEmptyInfoByIndex(NameText, 42), ValueText + '\u200E', GetEmptyInfoByIndex(ValueText, 72)
                , length, GetEmptyInfoByIndex(length, 9), VR);
        }

        /// <summary>
        /// Returns the new row, or null when no row is made. A node with no children gets a row
        /// only when it is a Sequence. An Item is a leaf row, because its child holds the value
        /// text; any other node with children recurses with an empty prefix.
        /// </summary>
        private TreeNode AddNode(TreeNodeCollection nodes, XmlNode inXmlNode, string ParentPrefix = "", bool expand = false)
        {
            // Deleted nodes are hidden unless ShowDeleted is on. Their descendants are skipped
            // along with them.
            if (!ShowDeleted && DICOMStructure.GetAttributeText(inXmlNode, "Deleted") == "true")
                return null;

            string nameText = "";
            string valueText = "";
            string tip = "";
            string text = "";
            if (inXmlNode.HasChildNodes)
            {
                text = BuildNodeText(inXmlNode, ParentPrefix, out nameText, out valueText, out tip);
                TreeNode node = nodes.Add(text);
                node.Tag = inXmlNode;

                node.ToolTipText = nameText.Contains("...") || valueText.Contains("...") ? tip : "";

                if (inXmlNode.Name != "Item")
                {
                    XmlNodeList cn = inXmlNode.ChildNodes;
                    for (int i = 0; i <= cn.Count - 1; i++)
                    {
                        XmlNode subNode = inXmlNode.ChildNodes[i];
                        AddNode(node.Nodes, subNode);
                        // ExpandAll runs after each child is added, so with expand set the whole
                        // subtree ends up expanded.
                        if (expand)
                            node.ExpandAll();
                    }
                }
                return node;
            }
            else
            {
                if (inXmlNode.Name == "Sequence")
                {
                    text = BuildNodeText(inXmlNode, ParentPrefix, out nameText, out valueText, out tip);
                    TreeNode node = nodes.Add(text);
                    node.Tag = inXmlNode;

                    node.ToolTipText = nameText.Contains("...") || valueText.Contains("...") ? tip : "";
                    return node;
                }
                else
                {
                    return null;
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns the spaces needed to pad a string to maxLength. Example: a length of "4" padded
        /// to 9 gives 8 spaces; a string already at or over maxLength gets "".
        /// </summary>
        private string GetEmptyInfoByIndex(string _string, int maxLength)
        {
            string empty = string.Empty;
            for (int i = 0; i < (maxLength - _string.Length); i++)
            {
                empty += " ";
            }
            return empty;
        }

        #region Events
        /// <summary>
        /// Paints each row 1200 px wide regardless of the control's width: a state colour, then the
        /// text, then five column boxes at fixed x offsets 0, 100, 450, 1040 and 1120.
        /// </summary>
        private void tvMain_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            Rectangle rect = new Rectangle(e.Bounds.Left, e.Bounds.Top, 1200, e.Bounds.Height);

            if (e.Node.IsSelected)
                e.Graphics.FillRectangle(_SelectedBrush, rect);
            else if (e.Node.Tag != null)
            {
                if (ShowDeleted && DICOMStructure.GetAttributeText(e.Node.Tag as XmlNode, "Deleted") == "true")
                    e.Graphics.FillRectangle(_DeletedBrush, rect);
                else if (DICOMStructure.GetAttributeText(e.Node.Tag as XmlNode, "Added") == "true")
                    e.Graphics.FillRectangle(_AddedBrush, rect);
                else if (DICOMStructure.GetAttributeText(e.Node.Tag as XmlNode, "Edited") == "true")
                    e.Graphics.FillRectangle(_EditedBrush, rect);
                else if (DICOMStructure.GetAttributeText(e.Node.Tag as XmlNode, "ChildEdited") == "true")
                    e.Graphics.FillRectangle(_ChildEditedBrush, rect);
            }
            // Any row whose text contains "Tag" receives the header background on top of its state
            // colour.
            if (e.Node.Text.Contains("Tag"))
                e.Graphics.FillRectangle(_HeaderBrush, new Rectangle(e.Bounds.Left, e.Bounds.Top, 1200, e.Bounds.Height));

            e.Graphics.DrawString(e.Node.Text, tagFont, _TextBrush
                , new Rectangle(e.Bounds.Left + 1, e.Bounds.Top + 2, 1210, e.Bounds.Height - 4));

            e.Graphics.DrawRectangle(tagPen, new Rectangle(e.Bounds.Left, e.Bounds.Top, 100, e.Bounds.Height));
            e.Graphics.DrawRectangle(tagPen, new Rectangle(e.Bounds.Left + 100, e.Bounds.Top, 350, e.Bounds.Height));
            e.Graphics.DrawRectangle(tagPen, new Rectangle(e.Bounds.Left + 450, e.Bounds.Top, 590, e.Bounds.Height));
            e.Graphics.DrawRectangle(tagPen, new Rectangle(e.Bounds.Left + 1040, e.Bounds.Top, 80, e.Bounds.Height));
            e.Graphics.DrawRectangle(tagPen, new Rectangle(e.Bounds.Left + 1120, e.Bounds.Top, 80, e.Bounds.Height));
        }

        /// <summary>
        /// SelectMe runs first on every click, whatever the button and wherever it lands. A row is
        /// selected only when the click falls inside its text bounds and the row is not the header.
        /// </summary>
        private void tvMain_MouseDown(object sender, MouseEventArgs e)
        {
            SelectMe();

            if (e.Button == MouseButtons.Right)
                LastRightClick = this.PointToScreen(e.Location);

            TreeNode theNode = tvMain.GetNodeAt(e.X, e.Y);

            if (theNode != null
                && theNode.Bounds.Contains(e.X, e.Y)
                && !theNode.Text.StartsWith("Tag"))
            {
                tvMain.SelectedNode = theNode;
            }
            else
                return;

            XmlNode selectedNode = theNode.Tag as XmlNode;

            // Context menus appear only when editing is allowed and the node is neither PixelData
            // nor deleted. Item nodes get the tag menu; other nodes get the sequence menu.
            if (!_ReadOnly && e.Button == MouseButtons.Right && !theNode.Text.StartsWith("Tag"))
            {
                ContextMenuStrip menu = null;

                if (DICOMStructure.GetAttributeText(selectedNode, "TagName") != "PixelData"
                    && DICOMStructure.GetAttributeText(selectedNode, "Deleted") != "true")
                {
                    if (selectedNode.Name == "Item")
                    {
                        menu = cmTag;
                    }
                    else
                    {
                        // The caption's "ALL" is what addTagWithinSequenceToolStripMenuItem_Click
                        // later tests to choose between adding to one item or to every item.
                        addTagWithinSequenceToolStripMenuItem.Text = DICOMStructure.GetAttributeText(selectedNode, "IsSequenceItem") == "true" 
                            ? "Add tag within sequence item" : "Add tag within ALL sequence items";
                        menu = cmSequences;
                    }
                }

                if (menu != null) menu.Show(tvMain, e.X, e.Y);
            }
        }

        /// <summary>
        /// Wired to both AfterExpand and AfterCollapse, so the whole control is repainted after
        /// either one.
        /// </summary>
        private void tvMain_AfterExpand(object sender, TreeViewEventArgs e)
        {
            this.Refresh();
        }

        /// <summary>
        /// Each hover restarts the sequence: any visible tooltip is hidden, and the delay phase
        /// starts only for rows that carry tooltip text, which are the truncated ones.
        /// </summary>
        private void tvMain_NodeMouseHover(object sender, TreeNodeMouseHoverEventArgs e)
        {
            timer.Stop();
            toolTip.Hide(this);

            if (e.Node.ToolTipText != "")
            {
                toolTipNode = e.Node;
                timer.Interval = InitialToolTipDelay;
                timer.Start();
            }
        }

        /// <summary>
        /// Delay phase: if the pointer is still over the node, the tooltip is shown 50 px above the
        /// pointer and the timer restarts for the display period. Display phase: the tooltip is
        /// hidden.
        /// </summary>
        private void timer_Tick(Object sender, EventArgs e)
        {
            timer.Stop();
            if (timer.Interval == InitialToolTipDelay)
            {
                Point pt = tvMain.PointToClient(Control.MousePosition);
                if (toolTipNode.Bounds.Contains(pt))
                {
                    toolTip.Show(toolTipNode.ToolTipText, this, new Point(pt.X, pt.Y - 50));
                    timer.Interval = MaxToolTipDisplayTime;
                    timer.Start();
                }
            }
            else
            {
                toolTip.Hide(this);
            }
        }

        /// <summary>
        /// Example first line: "Tag:\t(0010,0010) / 1048592 / " followed by the name. Only Item
        /// nodes get a Value line.
        /// </summary>
        private string GetTextForCopy(XmlNode tagNode)
        {
            StringBuilder sb = new StringBuilder();
            string tag = DICOMStructure.GetAttributeText(tagNode, "Tag");
            string tag8dig = Convert.ToInt32(tag).ToString("X8");
            sb.AppendLine("Tag:\t(" + tag8dig.Substring(0, 4) + "," + tag8dig.Substring(4, 4) + ") / " + tag + " / " + DICOMStructure.GetAttributeText(tagNode, "TagName"));
            if (tagNode.Name == "Item")
            {
                sb.AppendLine("Value:\t" + tagNode.ChildNodes[0].InnerText);
            }
            sb.AppendLine("Length:\t" + DICOMStructure.GetAttributeText(tagNode, "Length"));
            sb.AppendLine("VR:\t" + DICOMStructure.GetAttributeText(tagNode, "VR"));
            return sb.ToString();
        }

        /// <summary>
        /// Wired to both the tree and the control. Ctrl+C copies only rows that have an XML node,
        /// so the header row is never copied.
        /// </summary>
        private void tvMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && !e.Shift && e.KeyCode == Keys.H)
            {
                if (_ToggleTags != null) _ToggleTags();
            }
            else if (e.Control && e.KeyCode == Keys.C)
            {
                if (tvMain.SelectedNode != null && tvMain.SelectedNode.Tag != null)
                {
                    System.Windows.Forms.Clipboard.SetText(GetTextForCopy(tvMain.SelectedNode.Tag as XmlNode));
                }
            }
            else if (e.KeyCode == Keys.Left)
            {
                if (_ScrollImageThumbnailHandler != null) _ScrollImageThumbnailHandler(false);
            }
            else if (e.KeyCode == Keys.Right)
            {
                if (_ScrollImageThumbnailHandler != null) _ScrollImageThumbnailHandler(true);
            }
        }

        /// <summary>
        /// Replays pending edits, then asks the grandparent ImageView to select itself. Any
        /// exception is ignored, including one raised when there is no such ImageView.
        /// </summary>
        private void SelectMe()
        {
            try
            {
                ApplyEditList();

                (this.Parent.Parent as ImageView).SelectMe();
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Adds the tag to each child item of the selected sequence. Each success gets its own edit
        /// record, and each item where the tag already exists shows its own error. Selection ends
        /// on the last row added, or null if none was added.
        /// </summary>
        private void AddTagsForAllItems(int tag, TagEditLevel level, string newValue = "")
        {
            TreeNode treeNode = tvMain.SelectedNode;
            TreeNodeCollection nodes = treeNode.Nodes;

            XmlNode subNode = null;
            TreeNode addedNode = null;
            XmlNode newNode = null;

            foreach (TreeNode node in treeNode.Nodes)
            {
                subNode = node.Tag as XmlNode;

                XmlNode prevNode2;
                newNode = DICOMStructure.CreateNodeFromTag(tag, _doc, subNode, out prevNode2, true, newValue);

                if (newNode != null)
                {
                    DICOMStructure.MarkParentsAsChildEdited(newNode.ParentNode);

                    // A non-null prevNode2 means CreateNodeFromTag placed the new node inside that
                    // existing node. The new row then goes under the matching child row instead of
                    // directly under the item.
                    if (prevNode2 == null)
                        addedNode = AddNode(node.Nodes, newNode);
                    else
                    {
                        foreach (TreeNode child in node.Nodes)
                        {
                            if (child.Tag == prevNode2)
                            {
                                addedNode = AddNode(child.Nodes, newNode);
                                break;
                            }
                        }
                    }

                    TagEditRecord rec = new TagEditRecord(TagEditType.NewTag, newNode,
                        newNode.Name == "Sequence" ? null : newNode.InnerText
                        , CurrentStudyUID
                        , level != TagEditLevel.StudyLevel ? CurrentSeriesUID : null
                        , level == TagEditLevel.InstanceLevel ? CurrentInstanceUID : null);

                    this.TagEditTable.Add(rec);
                    Edited = true;
                    (this.Parent.Parent as ImageView)?.ReloadTagsInOtherViews();
                }
                else
                {
                    MessageForm msgForm = new MessageForm("Tag already exists!"
                            , DICOMViewControlLibrary.MessageType.Error, MessageButtons.OK, "");
                    msgForm.ShowDialog(this);
                }
            }

            tvMain.SelectedNode = addedNode;
            tvMain.Focus();
        }

        /// <summary>
        /// The tag goes at the root unless the selected node has VR "SQ", in which case it goes
        /// under that sequence. CreateNodeFromTag returns null when the tag already exists.
        /// </summary>
        private void AddTag(int tag, TagEditLevel level, string newValue = "")
        {
            TreeNodeCollection nodes = tvMain.Nodes;

            XmlNode subNode = null;
            if (tvMain.SelectedNode != null)
            {
                if (tvMain.SelectedNode.Tag != null)
                {
                    TreeNode treeNode = tvMain.SelectedNode;

                    if (treeNode != null)
                    {
                        XmlNode XmlNode = treeNode.Tag as XmlNode;
                        string vr = DICOMStructure.GetAttributeText(XmlNode, "VR");
                        if (vr == "SQ")
                        {
                            nodes = treeNode.Nodes;
                            subNode = XmlNode;
                        }
                    }
                }
            }

            XmlNode prevNode;
            XmlNode newNode = DICOMStructure.CreateNodeFromTag(tag, _doc, subNode, out prevNode, true, newValue);

            if (newNode != null)
            {
                DICOMStructure.MarkParentsAsChildEdited(newNode);

                TreeNode addedNode = null;

                if (prevNode == null)
                    addedNode = AddNode(nodes, newNode, "");
                else
                {
                    foreach (TreeNode child in nodes)
                    {
                        if (child.Tag == prevNode)
                        {
                            addedNode = AddNode(child.Nodes, newNode);
                            break;
                        }
                    }
                }

                // Sequences are recorded with a null value; other tags are recorded with their
                // inner text.
                TagEditRecord rec = new TagEditRecord(TagEditType.NewTag, newNode,
                    newNode.Name == "Sequence" ? null : newNode.InnerText
                    , CurrentStudyUID
                    , level != TagEditLevel.StudyLevel ? CurrentSeriesUID : null
                    , level == TagEditLevel.InstanceLevel ? CurrentInstanceUID : null);

                this.TagEditTable.Add(rec);

                tvMain.SelectedNode = addedNode;
                Edited = true;
                (this.Parent.Parent as ImageView)?.ReloadTagsInOtherViews();
            }
            else
            {
                MessageForm msgForm = new MessageForm("Tag already exists!"
                        , DICOMViewControlLibrary.MessageType.Error, MessageButtons.OK, "");
                msgForm.ShowDialog(this);
            }
            tvMain.Focus();
        }

        /// <summary>
        /// Collects the names of DICOM_TAGS_ENUM's public static members into an
        /// AutoCompleteStringCollection.
        /// </summary>
        private void TagViewer_Load(object sender, EventArgs e)
        {
            MemberInfo[] DICOM_TAGS_ENUM_Members = typeof(DICOM_TAGS_ENUM).GetMembers(BindingFlags.Static | BindingFlags.Public);
            AutoCompleteStringCollection DICOM_TAGS_AutoCompleteSource = new AutoCompleteStringCollection();
            for (int i = 0; i < DICOM_TAGS_ENUM_Members.Length; i++)
            {
                DICOM_TAGS_AutoCompleteSource.Add(DICOM_TAGS_ENUM_Members[i].Name);
            }
        }

        private void tvMain_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            EditTag(e.Node, tvMain.PointToScreen(e.Location));
        }

        /// <summary>
        /// Only value-bearing Item nodes can be edited. Meta tags, OB/OW data, PixelData and
        /// deleted nodes are refused. If the form deleted the tag, DeleteTag has already removed
        /// the row and recorded the change, so only Edited is set here.
        /// </summary>
        private void EditTag(TreeNode treeNode, Point mousePosition)
        {
            if (!_ReadOnly && !treeNode.Text.StartsWith("Tag"))
            {
                XmlNode subNode = treeNode.Tag as XmlNode;
                if (DICOMStructure.GetAttributeText(subNode, "IsMeta") != "true"
                    && DICOMStructure.GetAttributeText(subNode, "VR") != "OB"
                    && DICOMStructure.GetAttributeText(subNode, "VR") != "OW"
                    && DICOMStructure.GetAttributeText(subNode, "TagName") != "PixelData"
                    && DICOMStructure.GetAttributeText(subNode, "Deleted") != "true"
                    && subNode.Name == "Item")
                {
                    TagEditLevel level;
                    bool wasDeleted = false;
                    bool cancelled = ShowEditForm(mousePosition, subNode, out level, out wasDeleted);
                    if (!cancelled)
                    {
                        if (!wasDeleted)
                        {
                            string nameText = "";
                            string valueText = "";
                            string tip = "";
                            string ParentPrefix = "";

                            // Rows built by BuildSearchTree carry a path prefix. The text up to
                            // the last ">" is reused as the prefix so that the rebuilt row keeps
                            // it.
                            if (treeNode.Text.Contains(">"))
                            {
                                int pos = treeNode.Text.LastIndexOf(">");
                                ParentPrefix = treeNode.Text.Substring(0, pos + 1);
                            }
                            treeNode.Text = this.BuildNodeText(subNode, ParentPrefix, out nameText, out valueText, out tip);
                            treeNode.ToolTipText = nameText.Contains("...") || valueText.Contains("...") ? tip : "";

                            TagEditRecord rec = new TagEditRecord(TagEditType.EditTag, subNode, subNode.ChildNodes[0].InnerText, CurrentStudyUID
                                , level != TagEditLevel.StudyLevel ? CurrentSeriesUID : null
                                , level == TagEditLevel.InstanceLevel ? CurrentInstanceUID : null);
                            this.TagEditTable.Add(rec);

                            (this.Parent.Parent as ImageView)?.ReloadTagsInOtherViews();
                        }
                        Edited = true;
                    }
                }
            }
        }

        /// <summary>
        /// Convenience overload that discards the new value and the selected tag.
        /// </summary>
        private bool ShowEditForm(Point MousePosition, XmlNode tagNode, out TagEditLevel level
            , out bool wasDeleted, TagEditFormMode mode = TagEditFormMode.Edit)
        {
            string newValue;
            int tag;
            return ShowEditForm(MousePosition, tagNode, out level, out wasDeleted
                , out newValue, out tag, mode);
        }

        /// <summary>
        /// Shows EditTagForm modally and returns true when it was cancelled. New mode builds the
        /// form from initTag (-1 by default); other modes build it from tagNode.
        /// </summary>
        private bool ShowEditForm(Point MousePosition, XmlNode tagNode, out TagEditLevel level
            , out bool wasDeleted, out string newValue, out int tag
            , TagEditFormMode mode = TagEditFormMode.Edit, int initTag = -1)
        {
            EditTagForm editForm = null;
            if (mode != TagEditFormMode.New)
                editForm = new EditTagForm(tagNode, mode);
            else
                editForm = new EditTagForm(initTag);

            #region MoveTo

            // Example: control at screen (200,100), tree at (0,6) in the control, mouse at screen
            // (900,500). Then pt=(200,106) and pt2=(700,400), so Top=406 and Left=900. Only the
            // right edge of the primary screen is clamped: a 400 px form on a 1280 px screen moves
            // to Left=880.
            Point pt = tvMain.PointToScreen(Point.Empty);
            Point pt2 = this.PointToClient(MousePosition);
            editForm.Top = pt.Y + pt2.Y - 100;
            editForm.Left = pt.X + pt2.X;

            if (editForm.Left + editForm.Width > Screen.PrimaryScreen.Bounds.Width)
            {
                editForm.Left = Screen.PrimaryScreen.Bounds.Width - editForm.Width;
            }
            #endregion

            // Deletion is performed by the form itself through this callback, while the form is
            // open.
            editForm.DeleteTagHandler = new Action<XmlNode, TagEditLevel>(this.DeleteTag);
            if (this.Parent.Parent != null && this.Parent.Parent is ImageView)
                editForm.UpdateOtherTagViewers = new Action((this.Parent.Parent as ImageView).ReloadTagsInOtherViews);
            editForm.ShowDialog();

            // ApplyToStudy takes precedence over ApplyToSeries; with neither set, the edit applies
            // to the instance only.
            if (editForm.ApplyToStudy)
                level = TagEditLevel.StudyLevel;
            else if (editForm.ApplyToSeries)
                level = TagEditLevel.SeriesLevel;
            else
                level = TagEditLevel.InstanceLevel;

            newValue = editForm.NewValue;
            tag = editForm.SelectedTag;
            wasDeleted = editForm.Deleted;
            return editForm.Canceled;
        }
        #endregion

        private void deleteTagToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteSelectedTag(LastRightClick);
        }

        private void deleteSequenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteSelectedTag(LastRightClick);
        }

        /// <summary>
        /// Returns early when the form is cancelled. The caption set in tvMain_MouseDown decides
        /// between adding to every item of the sequence and adding through AddTag.
        /// </summary>
        private void addTagWithinSequenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int tag;
            TagEditLevel level;
            bool wasDeleted;
            string newValue;
            if (ShowEditForm(LastRightClick, null, out level, out wasDeleted, out newValue, out tag, TagEditFormMode.New)) return;
            if (addTagWithinSequenceToolStripMenuItem.Text.Contains("ALL"))
            {
                AddTagsForAllItems(tag, level, newValue);
            }
            else
                this.AddTag(tag, level, newValue);
        }

        /// <summary>
        /// When TagName contains "&gt;", the segment just before the last "&gt;" is replaced with
        /// the count of Sequence children of parNode plus one. Example: "A&gt;2&gt;X" with 3
        /// sequence siblings becomes "A&gt;4&gt;X", and the descendants' "A&gt;2&gt;" becomes
        /// "A&gt;4&gt;".
        /// </summary>
        private void SetSeqCounterInText(XmlNode parNode, XmlNode newXML)
        {
            string txt = DICOMStructure.GetAttributeText(newXML, "TagName");
            if (txt.Contains(">"))
            {
                string newText = "";
                int seqCounter = 0;
                foreach (XmlNode sq in parNode.ChildNodes)
                {
                    if (sq.Name == "Sequence")
                        seqCounter++;
                }

                int lastDelim = txt.LastIndexOf(">");

                string prefix = txt.Substring(0, lastDelim + 1);

                string sameLevel = txt.Substring(0, lastDelim);

                string suffix = txt.Substring(lastDelim);

                int lastDelim2 = sameLevel.LastIndexOf(">");

                string sameLevelPrefix = "";
                if (lastDelim2 >= 0)
                {
                    sameLevelPrefix = sameLevel.Substring(0, lastDelim2 + 1) + (seqCounter + 1).ToString();
                }
                else
                {
                    sameLevelPrefix = (seqCounter + 1).ToString();
                }

                newText = sameLevelPrefix + suffix;

                newXML.Attributes["TagName"].Value = newText;

                foreach (XmlNode insideSeq in newXML.ChildNodes)
                {
                    ReplacePrefix(insideSeq, prefix, sameLevelPrefix + ">");
                }
            }
        }

        /// <summary>
        /// string.Replace changes every occurrence of OldPrefix, not only a leading one. Recursion
        /// goes only into Sequence nodes, and every node visited must have a TagName attribute.
        /// </summary>
        private void ReplacePrefix(XmlNode n, string OldPrefix, string NewPrefix)
        {
            n.Attributes["TagName"].Value = n.Attributes["TagName"].Value.Replace(OldPrefix, NewPrefix);
            if (n.Name == "Sequence")
            {
                foreach (XmlNode sq in n.ChildNodes)
                {
                    ReplacePrefix(sq, OldPrefix, NewPrefix);
                }
            }
        }

        /// <summary>
        /// Works only on SQ nodes. A single sequence item is copied next to itself; for a whole
        /// sequence, every one of its items is copied.
        /// </summary>
        private void copySequenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode currTreeNode = tvMain.SelectedNode;
            if (currTreeNode != null)
            {
                TreeNode addedNode = null;
                XmlNode currNode = currTreeNode.Tag as XmlNode;
                string vr = DICOMStructure.GetAttributeText(currNode, "VR");
                if (vr != "SQ")
                {
                    return;
                }

                TagEditLevel level;
                bool cancelled, wasDeleted;
                cancelled = ShowEditForm(LastRightClick, currNode, out level, out wasDeleted, TagEditFormMode.Copy);
                if (!cancelled)
                {
                    Edited = true;

                    if (DICOMStructure.GetAttributeText(currNode, "IsSequenceItem") == "true")
                    {
                        addedNode = CopySequenceItem(currTreeNode.Parent, currNode, level);
                    }
                    else
                    {
                        // The items are copied into a list first because CopySequenceItem appends
                        // clones to currNode's ChildNodes. Iterating that live list would also
                        // pick up the new copies.
                        List<XmlNode> allItems = new List<XmlNode>();
                        allItems.AddRange(currNode.ChildNodes.OfType<XmlNode>());

                        foreach (XmlNode subNode in allItems)
                        {
                            addedNode = CopySequenceItem(currTreeNode, subNode, level);
                        }
                    }
                }

                tvMain.SelectedNode = addedNode != null ? addedNode : currTreeNode;
                tvMain.Focus();
            }
        }

        /// <summary>
        /// Deep-clones the item, marks the clone and all its descendants as added, gives it a new
        /// ID, and appends it after the existing siblings. Example: with 3 child nodes already
        /// present the clone is named "Item[4]". FromXml yields the edit records, all of which are
        /// added.
        /// </summary>
        private TreeNode CopySequenceItem(TreeNode parent, XmlNode original, TagEditLevel level)
        {
            XmlNode copiedNode = original.Clone();
            DICOMStructure.MarkNodeAndChildrenAsAdded(copiedNode);

            int oldSeqCounter = original.ParentNode.ChildNodes.Count;
            copiedNode.Attributes["TagName"].Value = string.Format("Item[{0}]", oldSeqCounter + 1);
            DICOMStructure.SetID(copiedNode);
            original.ParentNode.AppendChild(copiedNode);
            DICOMStructure.MarkParentsAsChildEdited(copiedNode.ParentNode);

            TagEditRecordCollection recs = TagEditRecordCollection.FromXml(TagEditType.NewTag, copiedNode
                , CurrentStudyUID
                , level != TagEditLevel.StudyLevel ? CurrentSeriesUID : null
                , level == TagEditLevel.InstanceLevel ? CurrentInstanceUID : null);
            foreach (TagEditRecord rec in recs.All)
            {
                this.TagEditTable.Add(rec);
            }

            TreeNode addedNode = AddNode(parent != null ? parent.Nodes : tvMain.Nodes, copiedNode);

            (this.Parent.Parent as ImageView)?.ReloadTagsInOtherViews();
            return addedNode;
        }

        private void editTagToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditTag(tvMain.SelectedNode, LastRightClick);
        }

        /// <summary>
        /// Clicking selects this viewer through SelectMe.
        /// </summary>
        private void pnlGender_Click(object sender, EventArgs e)
        {
            SelectMe();
        }

        /// <summary>
        /// The form opens with no node. AddTag then picks the target: the root, or the selected
        /// node when its VR is "SQ".
        /// </summary>
        private void newTagToolStripMenuItem_Click(object sender, EventArgs e)
        {
            XmlNode currNode = null;

            TagEditLevel level;
            bool cancelled, wasDeleted;
            string newValue;
            int tag;
            cancelled = ShowEditForm(LastRightClick, currNode, out level, out wasDeleted
                , out newValue, out tag, TagEditFormMode.New);
            if (!cancelled)
                this.AddTag(tag, level, newValue);
        }

        /// <summary>
        /// Forces a reload so that deleted rows are added or dropped. Because a reload skips the
        /// filter comparison, the stored filters stay in effect despite the empty arguments.
        /// </summary>
        private void showDeletedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showDeletedToolStripMenuItem.Checked = !showDeletedToolStripMenuItem.Checked;
            ShowDeleted = showDeletedToolStripMenuItem.Checked;
            LoadTemplate(CurrentPath, true, "", "", "", "", true);
        }

        internal bool ToggleReviewForm(bool forceHide = false)
        {
            // Reading review first creates the hidden panel if needed, so _review is non-null on
            // the next read and the first call shows it. forceHide always hides it.
            review.Visible = (!_review.Visible && !forceHide);

            return _review.Visible;
        }

        /// <summary>
        /// Opens the new-tag form at the centre of the control with tagValue preselected, then adds
        /// the tag through AddTag.
        /// </summary>
        internal void StartAddTag(int tagValue)
        {
            XmlNode currNode = null;
            TagEditLevel level;
            bool cancelled, wasDeleted;
            string newValue;
            int tag;
            cancelled = ShowEditForm(this.PointToScreen(new Point(this.Width / 2, this.Height / 2)), currNode, out level, out wasDeleted
                , out newValue, out tag, TagEditFormMode.New, tagValue);
            if (!cancelled)
                this.AddTag(tag, level, newValue);
        }
    }
}
