using System;
using System.Windows.Forms;

namespace DICOMIZER
{
    /// <summary>
    /// Edits the comment of one acquired file. Save writes the text into the file's comment and
    /// refreshes the tile's label; Cancel leaves both as they were.
    /// </summary>
    public partial class EditImageCommentForm : Form
    {
        private FileThumbnailControl _fromControl;

        public EditImageCommentForm(FileThumbnailControl fromControl)
        {
            InitializeComponent();
            _fromControl = fromControl;
            txtComment.Text = fromControl.FileInfo.Comment;
            lblCaption.Text = System.IO.Path.GetFileName(fromControl.FileInfo.OriginalPath);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            _fromControl.FileInfo.Comment = txtComment.Text;
            _fromControl.UpdateCommentLabel();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
