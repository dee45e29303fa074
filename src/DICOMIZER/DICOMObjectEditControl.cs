using System;
using System.Windows.Forms;
using DICOMViewerDAL;
using rzdcxLib;

namespace DICOMIZER
{
    /// <summary>
    /// The tag template editor of the settings page: the tags of a template file in a grid whose
    /// Value column can be edited, read and written through TagsListHandler.
    /// </summary>
    public partial class DICOMObjectEditControl : UserControl
    {
        private TagsListHandler _Handler = new TagsListHandler();

        public DICOMObjectEditControl()
        {
            InitializeComponent();
            dgvTags.DataSource = _Handler.TagsTable;
        }

        /// <summary>
        /// The columns exist once the grid is bound; the bookkeeping ones are hidden.
        /// </summary>
        private void dgvTags_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (string hidden in new string[] { "RowIndex", "MetaInfo", "ParentName" })
            {
                if (dgvTags.Columns.Contains(hidden))
                    dgvTags.Columns[hidden].Visible = false;
            }
        }

        /// <summary>
        /// Returns false, and leaves the tags shown as they were, when the file does not open as
        /// DICOM.
        /// </summary>
        public bool LoadTemplate(string PathToFile, bool UseUnicode, bool ShowMessage)
        {
            DCXOBJ obj = new DCXOBJ();
            try
            {
                obj.openFile(PathToFile);
            }
            catch (Exception ex)
            {
                if (ShowMessage)
                {
                    MessageForm mf = new MessageForm("Template file can not be opened!!!\r\n" + ex.Message, MessageType.Error, MessageButtons.OK);
                    mf.ShowDialog(this);
                }
                return false;
            }
            finally
            {
                DICOMCommon.DCXFunctions.ReleaseComObject(obj);
            }
            _Handler.LoadTemplate(PathToFile, false, false, UseUnicode, ShowMessage);
            return true;
        }

        public void DICOMObjectSaveTags(string FileName, bool UseUnicode)
        {
            dgvTags.EndEdit();
            _Handler.DICOMObjectSaveTags(FileName, UseUnicode);
        }

        public void ClearList()
        {
            _Handler.TagsTable.Rows.Clear();
        }

        public void UnselectTags()
        {
            dgvTags.ClearSelection();
        }
    }
}
