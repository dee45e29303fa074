/*
 * A borderless WinForms dialog that adds, edits, copies or deletes one DICOM element held as an
 * XmlNode. A constructor fixes the Mode and enables only the controls that mode allows. In New
 * mode, the tag-name box and the hex tag box keep each other in step through
 * txtTagName_TextChanged and HexChanged, and each checks the tag against DICOM_TAGS_ENUM. The
 * value box is disabled for sequence elements. Save checks the value with
 * DCXFunctions.GetLengthForTagAndValue and, in existing-node modes, writes it back into the node.
 * Delete passes the node and the chosen level to DeleteTagHandler. After the form closes, callers
 * read Canceled, Changed, Deleted and, in New mode, SelectedTag and NewValue.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using DICOMViewerDAL;
using DICOMCommon;
using rzdcxLib;

namespace DICOMViewControlLibrary
{
    public class EditTagForm : Form
    {
        public int SelectedTag
        {
            get
            {
                // Returns -1 until all 8 hex digits have been typed, so a partial entry such as
                // "0010" never yields a tag.
                return hexTag.TypedDigits == 8 ? hexTag.TagValue : -1;
            }
        }
        public string NewValue
        {
            get
            {
                return txtValue.Text;
            }
        }
        public bool Changed { get { return _Changed; } }
        public bool ApplyToStudy
        {
            get
            {
                return cbApplyStudy.Checked;
            }
        }
        public bool ApplyToSeries
        {
            get
            {
                return cbApplySeries.Checked;
            }
        }

        /// <summary>
        /// Set only by a constructor; it decides which controls start enabled and which branch the
        /// Save click takes.
        /// </summary>
        public TagEditFormMode Mode { get; private set; }
        /// <summary>
        /// Invoked by btnDelete_Click without a null check, so it must be assigned before the
        /// Delete button can be clicked.
        /// </summary>
        public Action<XmlNode, TagEditLevel> DeleteTagHandler { get; internal set; }
        public Action UpdateOtherTagViewers { get; set; }

        /// <summary>
        /// Pointer position inside panel1 when the left button went down; MouseEventPrc measures
        /// drag offsets from it.
        /// </summary>
        int InitLeft;
        int InitTop;
        /// <summary>
        /// Counts drag events so that MouseEventPrc moves the form only on every fourth one.
        /// </summary>
        int MouseCount;
        XmlNode _tagNode = null;
        bool _Changed = false;
        /// <summary>
        /// Starts true, so closing the form any way other than a successful Save or Delete reports
        /// a cancel.
        /// </summary>
        public bool Canceled { get; private set; } = true;
        public bool Deleted { get; private set; } = false;

        private IContainer components = null;
        private ToolTip tt;
        private ImageList imgs;
        private Button btnCancel;
        private ToolTip toolTip1;
        private Button btnSaveRemoteApplication;
        private Panel panel2;
        private Panel panel1;
        private TextBox txtValue;
        private Label label25;
        private ImageList imageList1;
        private Label lblTag;
        private CheckBox cbApplyStudy;
        private CheckBox cbApplySeries;
        private Button btnDelete;
        private HexTextBox hexTag;
        private Label lblEnum;
        private TextBox txtTagName;
        private Label lblTagName;
        private Button btnValid;

        /// <summary>
        /// Form for a new element: only the name and hex boxes are editable, and the value box
        /// stays disabled until a known tag is entered. For a positive initTag, the hex handler is
        /// attached here, ahead of the Load event that also attaches it, before TagValue is set.
        /// </summary>
        public EditTagForm(int initTag = -1)
        {
            InitializeComponent();
            lblTag.Text = BuildFormTitle();
            Mode = TagEditFormMode.New;
            txtTagName.Enabled = true;
            hexTag.Enabled = true;
            btnValid.Enabled = true;
            txtValue.Enabled = false;
            btnDelete.Enabled = false;
            btnSaveRemoteApplication.Enabled = false;
            if (initTag > 0)
            {
                hexTag.HexChangedHandler = this.HexChanged;
                hexTag.TagValue = initTag;
            }
            else
                hexTag.Clear(true);
        }

        /// <summary>
        /// The Tag attribute is read as a decimal integer. The value comes from the first child,
        /// with line breaks folded to spaces so it fits the single-line box; Save applies the same
        /// folding when it compares.
        /// </summary>
        public EditTagForm(XmlNode tagNode, TagEditFormMode mode = TagEditFormMode.Edit)
        {
            _tagNode = tagNode;
            InitializeComponent();
            lblTag.Text = BuildFormTitle(tagNode);
            int tag = Convert.ToInt32(DICOMStructure.GetAttributeText(tagNode, "Tag"));
            hexTag.TagValue = tag;
            txtTagName.Text = ((DICOM_TAGS_ENUM)tag).ToString();
            if (tagNode.ChildNodes != null && tagNode.ChildNodes.Count > 0)
                txtValue.Text = tagNode.ChildNodes[0].InnerText.Trim().Replace("\r\n"," ").Replace("\n"," ");
            else
                txtValue.Text = "";
            Mode = mode;
            switch (mode)
            {
                case TagEditFormMode.New:
                    txtTagName.Enabled = true;
                    hexTag.Enabled = true;
                    btnValid.Enabled = true;
                    txtValue.Enabled = false;
                    btnDelete.Enabled = false;
                    btnSaveRemoteApplication.Enabled = true;
                    break;
                case TagEditFormMode.Edit:
                    txtTagName.Enabled = false;
                    hexTag.Enabled = false;
                    btnValid.Enabled = false;
                    // A Sequence node has no value of its own to edit, only its children.
                    txtValue.Enabled = tagNode.Name != "Sequence";
                    btnDelete.Enabled = true;
                    btnSaveRemoteApplication.Enabled = true;
                    break;
                case TagEditFormMode.Copy:
                    txtTagName.Enabled = false;
                    hexTag.Enabled = false;
                    btnValid.Enabled = false;
                    txtValue.Enabled = false;
                    btnDelete.Enabled = false;
                    btnSaveRemoteApplication.Text = "Copy";
                    btnSaveRemoteApplication.Enabled = true;
                    break;
                case TagEditFormMode.Delete:
                    txtTagName.Enabled = false;
                    hexTag.Enabled = false;
                    btnValid.Enabled = false;
                    txtValue.Enabled = false;
                    btnDelete.Enabled = true;
                    btnSaveRemoteApplication.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Splits the camel-case TagName into words and appends the tag in hex group,element form.
        /// For example, TagName "SOPInstanceUID" gives "SOP Instance UID", because the regex ends
        /// an upper-case run before a capital followed by a lower-case letter. A Tag of 1048592
        /// (0x00100010) gives "(0010,0010)".
        /// </summary>
        private static string BuildFormTitle(XmlNode tagNode = null)
        {
            if (tagNode != null)
            {
                string tag = DICOMStructure.GetAttributeText(tagNode, "Tag");
                int t = Convert.ToInt32(tag);
                string group = (t >> 16).ToString("X4");
                string element = (t & 0xFFFF).ToString("X4");
                string tagName = DICOMStructure.GetAttributeText(tagNode, "TagName");
                string titleStr = "";
                MatchCollection mc = Regex.Matches(tagName, "([A-Z]+(?=$|[A-Z][a-z])|[A-Z]?[a-z]+)");
                foreach (Match m in mc)
                    titleStr += m.Value + " ";
                return titleStr.Trim() + " (" + group + "," + element + ")";
            }
            return "New DICOM Element";
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Canceled = true;
            this.Close();
        }

        private void btnSaveRemoteApplication_Click(object sender, EventArgs e)
        {
            // New mode only validates the value; the caller builds the element from SelectedTag
            // and NewValue. A negative length means the value was rejected, and errorStr says why.
            if (Mode == TagEditFormMode.New)
            {
                DICOM_TAGS_ENUM tag = (DICOM_TAGS_ENUM)hexTag.TagValue;
                string value = txtValue.Text.Trim();
                string errorStr = "";
                if (DCXFunctions.GetLengthForTagAndValue(tag, value, out errorStr) < 0)
                {
                    MessageForm mf = new MessageForm("Could not set the value '" + value + "' to the tag '" + tag.ToString() + "':\r\n" + errorStr, MessageType.Error, MessageButtons.OK, "");
                    mf.ShowDialog(this);
                    txtValue.Focus();
                    return;
                }
                Canceled = false;
                this.Close();
                return;
            }
            // In Edit and Delete modes, the node is rewritten only when the folded stored value
            // differs from the trimmed text. An unchanged value just closes, with Canceled false
            // and Changed false. Copy mode always takes this branch.
            if (Mode == TagEditFormMode.Copy || _tagNode.ChildNodes[0].InnerText.Trim().Replace("\r\n"," ").Replace("\n"," ") != txtValue.Text.Trim())
            {
                DICOM_TAGS_ENUM tag = (DICOM_TAGS_ENUM)Convert.ToInt32(_tagNode.Attributes["Tag"].Value);
                string value = txtValue.Text.Trim();
                string errorStr = "";
                int newLength = 0;
                // Copy skips validation, so newLength stays 0, the Length attribute is set to 0,
                // and the node's value is left as it is.
                if (Mode != TagEditFormMode.Copy)
                    newLength = DCXFunctions.GetLengthForTagAndValue(tag, value, out errorStr);
                if (newLength >= 0)
                {
                    _tagNode.Attributes["Length"].Value = newLength.ToString();
                    if (Mode != TagEditFormMode.Copy)
                        _tagNode.ChildNodes[0].InnerText = value;
                    if (Mode == TagEditFormMode.Edit)
                    {
                        // Edit mode flags the node itself; MarkParentsAsChildEdited then flags its
                        // ancestors so that containing sequences show the change.
                        XmlAttribute att = _tagNode.OwnerDocument.CreateAttribute("Edited");
                        att.Value = "true";
                        _tagNode.Attributes.Append(att);
                    }
                    if (Mode != TagEditFormMode.Copy)
                        DICOMStructure.MarkParentsAsChildEdited(_tagNode);
                    if (Mode == TagEditFormMode.Delete)
                        btnSaveRemoteApplication.Enabled = false;
                    _Changed = true;
                }
                else
                {
                    MessageForm mf = new MessageForm("Could not set the value '" + value + "' to the tag '" + tag.ToString() + "':\r\n" + errorStr, MessageType.Error, MessageButtons.OK, "");
                    mf.ShowDialog(this);
                    txtValue.Focus();
                    return;
                }
            }
            Canceled = false;
            this.Close();
        }

        /// <summary>
        /// A left-button press starts a drag by recording the origin and showing the SizeAll
        /// cursor. MouseMove and MouseUp test for a non-arrow cursor to tell whether a drag is in
        /// progress. Right-button presses are ignored.
        /// </summary>
        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            MouseCount = 0;
            if (e.Button == MouseButtons.Right)
            {
            }
            else
            {
                Control c = sender as Control;
                c.Cursor = Cursors.SizeAll;
                InitLeft = e.X;
                InitTop = e.Y;
            }
        }

        private void panel1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
            }
            else
            {
                Control c = sender as Control;
                if (c.Cursor != Cursors.Arrow)
                {
                    MouseEventPrc(e);
                    // Restoring the arrow cursor ends the drag, so later moves are ignored.
                    c.Cursor = Cursors.Arrow;
                }
            }
        }
        private void panel1_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
            }
            else
            {
                Control c = sender as Control;
                if (c.Cursor != Cursors.Arrow)
                {
                    MouseEventPrc(e);
                }
            }
        }

        /// <summary>
        /// Shifts the form by the pointer's offset from the press point. The origin stays valid
        /// because panel1 moves with the form. Example: with a press at (10,10), the fourth call
        /// with the pointer at (25,12) moves the form 15 right and 2 down. The first three calls
        /// only count.
        /// </summary>
        private void MouseEventPrc(MouseEventArgs e)
        {
            if (MouseCount < 3)
            {
                MouseCount++;
            }
            else
            {
                MouseCount = 0;
                this.Left = this.Left + e.X - InitLeft;
                this.Top = this.Top + e.Y - InitTop;
            }
        }

        /// <summary>
        /// A study-wide change includes the series, so ticking Study forces Series on and locks it.
        /// Unticking Study only unlocks Series and leaves it ticked.
        /// </summary>
        private void cbApplyStudy_CheckedChanged(object sender, EventArgs e)
        {
            if (cbApplyStudy.Checked)
            {
                cbApplySeries.Checked = true;
                cbApplySeries.Enabled = false;
            }
            else
                cbApplySeries.Enabled = true;
        }

        /// <summary>
        /// Sets the text and runs the same Save path, so a rejected value still shows the error
        /// dialog, and an accepted one closes the form.
        /// </summary>
        public void Edit(string newValue)
        {
            txtValue.Text = newValue;
            btnSaveRemoteApplication_Click(null, null);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {                    
            // The widest ticked scope wins: Study, then Series, then the single instance.
            TagEditLevel level;
            if (ApplyToStudy)
                level = TagEditLevel.StudyLevel;
            else if (ApplyToSeries)
                level = TagEditLevel.SeriesLevel;
            else
                level = TagEditLevel.InstanceLevel;

            DeleteTagHandler(_tagNode, level);
            UpdateOtherTagViewers?.Invoke();
            Deleted = true;
            Canceled = false;
            // Changed is cleared because a deletion is reported through Deleted instead.
            _Changed = false;
            Close();
        }


        private void EditTagForm_Load(object sender, EventArgs e)
        {
            // Every public static member of DICOM_TAGS_ENUM is one of its named values, so the
            // list offers each known tag name for completion.
            MemberInfo[] members = typeof(DICOM_TAGS_ENUM).GetMembers(BindingFlags.Static | BindingFlags.Public);
            AutoCompleteStringCollection acsc = new AutoCompleteStringCollection();
            for (int i = 0; i < members.Length; i++)
            {
                acsc.Add(members[i].Name);
            }
            txtTagName.AutoCompleteCustomSource = acsc;
            hexTag.HexChangedHandler = this.HexChanged;
        }
        private void HexChanged(int TagEnum, string group, string element)
        {
            // Enum ToString returns digits, possibly with a minus sign, for a value that has no
            // name. A leading digit or '-' therefore marks an unknown tag.
            string strEnm = ((DICOM_TAGS_ENUM)hexTag.TagValue).ToString();
            if (strEnm.Length > 0 && !char.IsDigit(strEnm[0]) && strEnm[0] != '-' && hexTag.TypedDigits == 8)
            {
                // The name box's handler is detached while writing, so txtTagName_TextChanged does
                // not parse the name again and write back into hexTag.
                txtTagName.TextChanged -= txtTagName_TextChanged;
                txtTagName.Text = strEnm;
                txtTagName.TextChanged += txtTagName_TextChanged;
                btnValid.ImageIndex = 0;
                DCXELM dcxElm = new DCXELM();
                dcxElm.Init(TagEnum);
                // An element whose value representation ends in "SQ" holds child items rather than
                // a value, so the value box is disabled.
                bool isSequence = dcxElm.ValueRepresentation.ToString().EndsWith("SQ");
                txtValue.Enabled = !isSequence;
                if (!isSequence)
                    txtValue.Focus();
                btnSaveRemoteApplication.Enabled = true;

            }
            else
            {
                txtTagName.TextChanged -= txtTagName_TextChanged;
                txtTagName.Text = "";
                txtTagName.TextChanged += txtTagName_TextChanged;
                btnValid.ImageIndex = 1;
                txtValue.Enabled = false;
                btnSaveRemoteApplication.Enabled = false;
            }
        }

        private void txtTagName_TextChanged(object sender, EventArgs e)
        {            
            // Spaces are removed and case is ignored, so a name typed with spaces or in any case
            // can still match an enum member.
            string tagName = txtTagName.Text.Replace(" ", "").Trim();
            DICOM_TAGS_ENUM tag;
            if (Enum.TryParse(tagName, true, out tag))
            {
                DCXELM dcxElm = new DCXELM();
                dcxElm.Init((int)tag);
                bool isSequence = dcxElm.ValueRepresentation.ToString().EndsWith("SQ");
                hexTag.TagValue = (int)tag;
                btnValid.ImageIndex = 0;
                txtValue.Enabled = !isSequence;
                btnSaveRemoteApplication.Enabled = true;
                txtValue.Focus();
            }
            else
            {
                hexTag.Clear(false);
                btnValid.ImageIndex = 1;
                txtValue.Enabled = false;
                btnSaveRemoteApplication.Enabled = false;
                txtTagName.Focus();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. btnValid shows image 0 from imgs for a recognised tag and image 1
        /// otherwise. panel1 fills the borderless form and carries the drag handlers. panel2 docks
        /// the action buttons and scope checkboxes along the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EditTagForm));
            this.imgs = new ImageList(this.components);
            this.tt = new ToolTip(this.components);
            this.btnCancel = new Button();
            this.btnSaveRemoteApplication = new Button();
            this.panel2 = new Panel();
            this.btnDelete = new Button();
            this.cbApplySeries = new CheckBox();
            this.cbApplyStudy = new CheckBox();
            this.panel1 = new Panel();
            this.btnValid = new Button();
            this.hexTag = new HexTextBox();
            this.lblEnum = new Label();
            this.txtTagName = new TextBox();
            this.lblTagName = new Label();
            this.lblTag = new Label();
            this.txtValue = new TextBox();
            this.label25 = new Label();
            this.toolTip1 = new ToolTip(this.components);
            this.imageList1 = new ImageList(this.components);
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgs
            // 
            this.imgs.ImageStream = (ImageListStreamer)resources.GetObject("imgs.ImageStream");
            this.imgs.TransparentColor = Color.Transparent;
            this.imgs.Images.SetKeyName(0, "EchoOK.png");
            this.imgs.Images.SetKeyName(1, "EchoFailed.png");
            // 
            // tt
            // 
            this.tt.AutoPopDelay = 20000;
            this.tt.InitialDelay = 500;
            this.tt.ReshowDelay = 100;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnCancel.BackColor = Color.FromArgb(64, 74, 81);
            this.btnCancel.Cursor = Cursors.Hand;
            this.btnCancel.FlatAppearance.BorderColor = Color.FromArgb(13, 59, 95);
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("Arial", 11.25F, FontStyle.Underline);
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(572, 2);
            this.btnCancel.Margin = new Padding(3, 2, 3, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(89, 47);
            this.btnCancel.TabIndex = 38;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextAlign = ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btnCancel, "Click to exit without making any changes");
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnSaveRemoteApplication
            // 
            this.btnSaveRemoteApplication.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnSaveRemoteApplication.BackColor = Color.FromArgb(64, 74, 81);
            this.btnSaveRemoteApplication.Cursor = Cursors.Hand;
            this.btnSaveRemoteApplication.FlatAppearance.BorderColor = Color.FromArgb(13, 59, 95);
            this.btnSaveRemoteApplication.FlatAppearance.BorderSize = 0;
            this.btnSaveRemoteApplication.FlatStyle = FlatStyle.Flat;
            this.btnSaveRemoteApplication.Font = new Font("Arial", 11.25F, FontStyle.Underline);
            this.btnSaveRemoteApplication.ForeColor = Color.White;
            this.btnSaveRemoteApplication.Location = new Point(476, 2);
            this.btnSaveRemoteApplication.Margin = new Padding(3, 2, 3, 2);
            this.btnSaveRemoteApplication.Name = "btnSaveRemoteApplication";
            this.btnSaveRemoteApplication.Size = new Size(90, 47);
            this.btnSaveRemoteApplication.TabIndex = 37;
            this.btnSaveRemoteApplication.Text = "Save";
            this.toolTip1.SetToolTip(this.btnSaveRemoteApplication, "Click to apply the changes");
            this.btnSaveRemoteApplication.UseVisualStyleBackColor = false;
            this.btnSaveRemoteApplication.Click += new EventHandler(this.btnSaveRemoteApplication_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(64, 74, 81);
            this.panel2.Controls.Add(this.btnDelete);
            this.panel2.Controls.Add(this.cbApplySeries);
            this.panel2.Controls.Add(this.cbApplyStudy);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnSaveRemoteApplication);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 187);
            this.panel2.Margin = new Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(661, 49);
            this.panel2.TabIndex = 161;
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnDelete.BackColor = Color.FromArgb(64, 74, 81);
            this.btnDelete.Cursor = Cursors.Hand;
            this.btnDelete.FlatAppearance.BorderColor = Color.FromArgb(13, 59, 95);
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.FlatStyle = FlatStyle.Flat;
            this.btnDelete.Font = new Font("Arial", 11.25F, FontStyle.Underline);
            this.btnDelete.ForeColor = Color.White;
            this.btnDelete.Location = new Point(372, 2);
            this.btnDelete.Margin = new Padding(3, 2, 3, 2);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(98, 47);
            this.btnDelete.TabIndex = 36;
            this.btnDelete.Text = "Delete";
            this.btnDelete.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.btnDelete, "Click to delete the tag");
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // cbApplySeries
            // 
            this.cbApplySeries.AutoSize = true;
            this.cbApplySeries.Font = new Font("Arial", 11.25F);
            this.cbApplySeries.ForeColor = Color.White;
            this.cbApplySeries.Location = new Point(183, 13);
            this.cbApplySeries.Name = "cbApplySeries";
            this.cbApplySeries.Size = new Size(161, 26);
            this.cbApplySeries.TabIndex = 25;
            this.cbApplySeries.Text = "Apply to Series";
            this.toolTip1.SetToolTip(this.cbApplySeries, "Apply the change for all of the instances in the series");
            this.cbApplySeries.UseVisualStyleBackColor = true;
            // 
            // cbApplyStudy
            // 
            this.cbApplyStudy.AutoSize = true;
            this.cbApplyStudy.Font = new Font("Arial", 11.25F);
            this.cbApplyStudy.ForeColor = Color.White;
            this.cbApplyStudy.Location = new Point(23, 13);
            this.cbApplyStudy.Name = "cbApplyStudy";
            this.cbApplyStudy.Size = new Size(154, 26);
            this.cbApplyStudy.TabIndex = 24;
            this.cbApplyStudy.Text = "Apply to Study";
            this.toolTip1.SetToolTip(this.cbApplyStudy, "Apply the change for all of the instances in the study");
            this.cbApplyStudy.UseVisualStyleBackColor = true;
            this.cbApplyStudy.CheckedChanged += new EventHandler(this.cbApplyStudy_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(104, 125, 146);
            this.panel1.BorderStyle = BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.btnValid);
            this.panel1.Controls.Add(this.hexTag);
            this.panel1.Controls.Add(this.lblEnum);
            this.panel1.Controls.Add(this.txtTagName);
            this.panel1.Controls.Add(this.lblTagName);
            this.panel1.Controls.Add(this.lblTag);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.txtValue);
            this.panel1.Controls.Add(this.label25);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Margin = new Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(665, 240);
            this.panel1.TabIndex = 2;
            this.panel1.MouseDown += new MouseEventHandler(this.panel1_MouseDown);
            this.panel1.MouseMove += new MouseEventHandler(this.panel1_MouseMove);
            this.panel1.MouseUp += new MouseEventHandler(this.panel1_MouseUp);
            // 
            // btnValid
            // 
            this.btnValid.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnValid.BackColor = Color.Transparent;
            this.btnValid.BackgroundImageLayout = ImageLayout.None;
            this.btnValid.FlatAppearance.BorderColor = Color.FromArgb(13, 59, 95);
            this.btnValid.FlatAppearance.BorderSize = 0;
            this.btnValid.FlatStyle = FlatStyle.Flat;
            this.btnValid.Font = new Font("Arial", 11.25F);
            this.btnValid.ForeColor = Color.White;
            this.btnValid.ImageIndex = 1;
            this.btnValid.ImageList = this.imgs;
            this.btnValid.Location = new Point(315, 95);
            this.btnValid.Margin = new Padding(4);
            this.btnValid.Name = "btnValid";
            this.btnValid.Size = new Size(32, 29);
            this.btnValid.TabIndex = 166;
            this.btnValid.TextAlign = ContentAlignment.MiddleLeft;
            this.btnValid.UseVisualStyleBackColor = false;
            // 
            // hexTag
            // 
            this.hexTag.BackColor = Color.White;
            this.hexTag.BorderStyle = BorderStyle.FixedSingle;
            this.hexTag.Font = new Font("Courier New", 11.25F);
            this.hexTag.HexChangedHandler = null;
            this.hexTag.Location = new Point(81, 95);
            this.hexTag.Margin = new Padding(4, 4, 4, 4);
            this.hexTag.Name = "hexTag";
            this.hexTag.Size = new Size(226, 29);
            this.hexTag.TabIndex = 2;
            this.hexTag.TagValue = 0;
            this.hexTag.TextAlignment = HorizontalAlignment.Left;
            this.toolTip1.SetToolTip(this.hexTag, "Search for a tag to add by it's hexadecimal notation");
            // 
            // lblEnum
            // 
            this.lblEnum.AutoSize = true;
            this.lblEnum.Font = new Font("Arial", 11.25F);
            this.lblEnum.ForeColor = Color.White;
            this.lblEnum.Location = new Point(19, 99);
            this.lblEnum.Name = "lblEnum";
            this.lblEnum.Size = new Size(41, 22);
            this.lblEnum.TabIndex = 165;
            this.lblEnum.Text = "Tag";
            // 
            // txtTagName
            // 
            this.txtTagName.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.txtTagName.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.txtTagName.Font = new Font("Courier New", 11.25F);
            this.txtTagName.Location = new Point(81, 48);
            this.txtTagName.Margin = new Padding(3, 2, 3, 2);
            this.txtTagName.Name = "txtTagName";
            this.txtTagName.Size = new Size(565, 29);
            this.txtTagName.TabIndex = 1;
            this.toolTip1.SetToolTip(this.txtTagName, "Search for a tag to add by it's name");
            this.txtTagName.TextChanged += new EventHandler(this.txtTagName_TextChanged);
            // 
            // lblTagName
            // 
            this.lblTagName.AutoSize = true;
            this.lblTagName.Font = new Font("Arial", 11.25F);
            this.lblTagName.ForeColor = Color.White;
            this.lblTagName.Location = new Point(19, 52);
            this.lblTagName.Name = "lblTagName";
            this.lblTagName.Size = new Size(60, 22);
            this.lblTagName.TabIndex = 164;
            this.lblTagName.Text = "Name";
            // 
            // lblTag
            // 
            this.lblTag.Dock = DockStyle.Top;
            this.lblTag.Font = new Font("Arial", 13.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTag.ForeColor = Color.White;
            this.lblTag.Location = new Point(0, 0);
            this.lblTag.Name = "lblTag";
            this.lblTag.Padding = new Padding(15, 0, 0, 0);
            this.lblTag.Size = new Size(661, 27);
            this.lblTag.TabIndex = 162;
            this.lblTag.Text = "Tag";
            // 
            // txtValue
            // 
            this.txtValue.Font = new Font("Courier New", 11.25F);
            this.txtValue.Location = new Point(81, 142);
            this.txtValue.Margin = new Padding(3, 2, 3, 2);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new Size(565, 29);
            this.txtValue.TabIndex = 13;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new Font("Arial", 11.25F);
            this.label25.ForeColor = Color.White;
            this.label25.Location = new Point(19, 146);
            this.label25.Name = "label25";
            this.label25.Size = new Size(57, 22);
            this.label25.TabIndex = 158;
            this.label25.Text = "Value";
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 20000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "EchoOK.png");
            this.imageList1.Images.SetKeyName(1, "EchoFailed.png");
            // 
            // EditTagForm
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(665, 240);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Margin = new Padding(4);
            this.Name = "EditTagForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "EditTagForm";
            this.Load += new EventHandler(this.EditTagForm_Load);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
