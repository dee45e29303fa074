/*
 * Shows the pending tag edits of a TagEditRecordCollection in a grid, filtered by level and
 * action, and lets the user revert edits or change one edit's new value. Load fills both combo
 * boxes, and each combo change, or the control becoming visible, rebuilds the grid from the
 * filtered list. Reverting removes records from the shared collection and calls
 * RefreshTreeViewHandler so the owner can redraw. Editing is opened by double-clicking a row,
 * which unlocks only that row's New Value cell. That cell is checked on validation against the
 * tag's allowed value length. Hiding the control calls RefreshTreeViewHandler and then
 * CloseReviewHandler.
 */
using DICOMCommon;
using DICOMViewerDAL;
using rzdcxLib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DICOMViewControlLibrary
{
    public partial class ReviewChangesControl : UserControl
    {
        /// <summary>
        /// Shared with the caller and changed in place by reverts; it must be set through the
        /// collection constructor before any binding, because filteredTable reads editTable.All.
        /// </summary>
        TagEditRecordCollection editTable = null;
        public Action RefreshTreeViewHandler { get; set; }
        public Action<bool> ToggleHideHandler { get; set; }
        /// <summary>
        /// A combo entry whose Value is null ("All") or no selection lets every record through. For
        /// example, Level "Series" with Action "All" keeps only SeriesLevel records. A new list is
        /// built on each read, so the grid never holds a live view of the collection.
        /// </summary>
        private List<TagEditRecord> filteredTable { get => 
                (from r in editTable.All
                 where (cmbLevel.SelectedItem == null || (cmbLevel.SelectedItem as ComboItem<TagEditLevel?>).Value == null ||
              r.tagEditLevel == (cmbLevel.SelectedItem as ComboItem<TagEditLevel?>).Value.Value) &&
                 (cmbType.SelectedItem == null || (cmbType.SelectedItem as ComboItem<TagEditType?>).Value == null ||
              r.tagEditType == (cmbType.SelectedItem as ComboItem<TagEditType?>).Value.Value)
                 select r).ToList();
        } 
        public Action CloseReviewHandler { get; set; }

        /// <summary>
        /// The grid row whose New Value cell is unlocked, and its edit ID; -1 when none is
        /// unlocked.
        /// </summary>
        private int CurrentRowIndex, CurrentEditID;
        public ReviewChangesControl()
        {
            InitializeComponent();
        }

        public ReviewChangesControl(TagEditRecordCollection edits, bool showDeleted = false) : this()
        {
            // Columns come only from the designer, matched to record properties by
            // DataPropertyName.
            dataGridView1.AutoGenerateColumns = false;
            this.editTable = edits;
            dataGridView1.RowHeadersVisible = false;
        }

        private void InitLevelCombo()
        {
            // Replaces the designer's plain string items with ComboItem entries, which
            // filteredTable needs for its casts. Setting SelectedIndex raises SelectedIndexChanged
            // and so binds the grid.
            cmbLevel.Items.Clear();
            cmbLevel.Items.Add(new ComboItem<TagEditLevel?>("All", null));
            cmbLevel.Items.Add(new ComboItem<TagEditLevel?>("Instance", TagEditLevel.InstanceLevel));
            cmbLevel.Items.Add(new ComboItem<TagEditLevel?>("Series", TagEditLevel.SeriesLevel));
            cmbLevel.Items.Add(new ComboItem<TagEditLevel?>("Study", TagEditLevel.StudyLevel));
            cmbLevel.SelectedIndex = 0;
        }

        private void InitTypeCombo()
        {
            cmbType.Items.Clear();
            cmbType.Items.Add(new ComboItem<TagEditType?>("All", null));
            cmbType.Items.Add(new ComboItem<TagEditType?>("Added", TagEditType.NewTag));
            cmbType.Items.Add(new ComboItem<TagEditType?>("Updated", TagEditType.EditTag));
            cmbType.Items.Add(new ComboItem<TagEditType?>("Deleted", TagEditType.DeleteTag));
            cmbType.SelectedIndex = 0;
        }

        private void ReviewChangesControl_Load(object sender, EventArgs e)
        {
            this.InitLevelCombo();
            this.InitTypeCombo();
        }

        private void DataBind()
        {
            dataGridView1.DataSource = filteredTable;
            // Sizes the first four columns (hidden ID, Action, Apply To, Tag) to their content;
            // the remaining columns share the leftover width in Fill mode.
            dataGridView1.AutoResizeColumn(0, DataGridViewAutoSizeColumnMode.AllCells);
            dataGridView1.AutoResizeColumn(1, DataGridViewAutoSizeColumnMode.AllCells);
            dataGridView1.AutoResizeColumn(2, DataGridViewAutoSizeColumnMode.AllCells);
            dataGridView1.AutoResizeColumn(3, DataGridViewAutoSizeColumnMode.AllCells);
            Refresh();
        }


        private void tsRemove_Click(object sender, EventArgs e)
        {            
            // Several selected cells can belong to one row, so rows are deduplicated before
            // removal to avoid removing the same edit twice.
            List<DataGridViewRow> selectedRows = new List<DataGridViewRow>();
            if (dataGridView1.SelectedCells != null && dataGridView1.SelectedCells.Count > 0)
            {
                foreach (DataGridViewCell selCell in dataGridView1.SelectedCells)
                {
                    if (selCell.OwningRow != null && !selectedRows.Contains(selCell.OwningRow))
                        selectedRows.Add(selCell.OwningRow);
                }
            }
            foreach (DataGridViewRow row in selectedRows)
            {
                // Column 0 is the hidden EditID column, the key that the collection's Remove
                // takes.
                int editID = Convert.ToInt32(row.Cells[0].Value);
                editTable.Remove(editID);
                RefreshTreeViewHandler?.Invoke();
            }
            // Rebinds after all removals, because the grid is bound to a list copy that still
            // holds the removed records.
            DataBind();                      
        }
  
        private void cmbLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataBind();
        }
        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataBind();
        }

        private void ReviewChangesControl_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding passes control back to the owner; showing again rebinds so that edits made
            // while hidden appear.
            if (!this.Visible)
            {           
                RefreshTreeViewHandler?.Invoke();
                CloseReviewHandler();
            }
            else
            {
                DataBind(); 
            }

        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        private void dataGridView1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            var row = dataGridView1.Rows[e.RowIndex];
            // Double-clicking a locked row unlocks its New Value cell and relocks any earlier one;
            // double-clicking the unlocked row locks it again. The count check skips relocking
            // when a rebind has left fewer rows than the stored index.
            if (row.Cells["clmNewValue"].ReadOnly)
            {
                if (CurrentRowIndex < dataGridView1.Rows.Count)
                    StopEditing();
                CurrentRowIndex = e.RowIndex;
                CurrentEditID = Convert.ToInt32(row.Cells["clmEditID"].Value.ToString());
                row.Cells["clmNewValue"].ReadOnly = false;
            }
            else
            {
                StopEditing();
            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Moves focus into the editor at once, so typing goes straight into the cell.
            e.Control.Focus();
        }

        private void StopEditing()
        {
            // Skipped when nothing is unlocked (-1).
            if (CurrentRowIndex >= 0)
            {
                dataGridView1.Rows[CurrentRowIndex].Cells["clmNewValue"].ReadOnly = true;
                CurrentEditID = -1;
                CurrentRowIndex = -1;
            }
        }

        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Validates only the unlocked New Value cell; all other cells pass unchanged.
            if (e.RowIndex == CurrentRowIndex && dataGridView1.Columns[e.ColumnIndex].Name == "clmNewValue")
            {
                var row = dataGridView1.Rows[e.RowIndex];
                DICOM_TAGS_ENUM parsedTag;
                // The Tag Name cell is parsed case-insensitively as a DICOM_TAGS_ENUM name; if it
                // does not parse, the value is accepted without a check.
                if (Enum.TryParse(row.Cells["clmTagName"].Value.ToString(), true, out parsedTag))
                {
                    string errorText = "";
                    var lengthOfValue = DCXFunctions.GetLengthForTagAndValue(parsedTag, e.FormattedValue.ToString(), out errorText);
                    // A negative length or any error text rejects the value: the message is shown
                    // and e.Cancel keeps focus in the cell until a valid value is entered.
                    if (lengthOfValue < 0 || errorText != "")
                    {
                        MessageForm messageForm = new MessageForm("Could not set the value '" + e.FormattedValue.ToString()
                            + "' to the tag '" + parsedTag.ToString() + "':" + "\r\n" + errorText
                            , MessageType.Error, MessageButtons.OK, "");
                        messageForm.ShowDialog(this);
                        e.Cancel = true;
                    }
                }
            }
        }
    }
}
