/*
 * Lets the user pick a series layout of columns by rows from a grid of square cells, TableSize by
 * TableSize. Moving the mouse tracks the cell under the pointer and repaints, highlighting every
 * cell from the top-left corner through that cell. Releasing the mouse hides the selector and
 * passes the 1-based column and row counts to ResetSeriesLayout.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DICOMViewControlLibrary
{
    public partial class SeriesLayoutSelector : UserControl
    {
        /// <summary>
        /// Cells per side; GetCellByLocation divides the table width by it to get the cell size.
        /// </summary>
        private int _TableSize = 4;
        public int TableSize {
            get => _TableSize;
            set { 
                _TableSize = value;
                tblLayouts.ColumnCount = value;
                tblLayouts.RowCount = value;
            }
        }

        /// <summary>
        /// Zero-based indexes of the hovered cell; -1 when the pointer was last outside all cells.
        /// </summary>
        private int _SelectedColumn;
        private int _SelectedRow;

        public int Columns { get => _SelectedColumn + 1; }
        public int Rows { get => _SelectedRow + 1; }

        private ResetSeriesLayout _ResetSeriesLayout;
        public ResetSeriesLayout ResetSeriesLayout { get => _ResetSeriesLayout; set => _ResetSeriesLayout = value; }

        public SeriesLayoutSelector()
        {
            InitializeComponent();
        }

        public void ResetSelected(bool SetToZero)
        {

            // Brings a -1 left by leaving the grid back to 0, or forces both to 0 when SetToZero
            // is true.
            if (_SelectedColumn == -1 || SetToZero) 
            {
                _SelectedColumn = 0;
            }
            if (_SelectedRow == -1 || SetToZero)
            {
                _SelectedRow = 0;
            }
        }

        private void tblLayouts_MouseUp(object sender, MouseEventArgs e)
        {
            Visible = false;
            if (_ResetSeriesLayout != null)
            {
                // Passes counts, not indexes, e.g. a pointer over column 2, row 0 gives 3 columns
                // by 1 row; if the last position was outside the grid, 0 by 0 is passed.
                _ResetSeriesLayout(_SelectedColumn +1, _SelectedRow+1);
            }
        }

        private void tblLayouts_MouseMove(object sender, MouseEventArgs e)
        {
            TableLayoutPanelCellPosition newTableLocation = GetCellByLocation(e.Location);
            // Repaints only when the hovered cell changes, not on every mouse move.
            if (_SelectedColumn != newTableLocation.Column || _SelectedRow != newTableLocation.Row)
            {
                _SelectedColumn = newTableLocation.Column;
                _SelectedRow = newTableLocation.Row;
                tblLayouts.Refresh();
            }
        }

        private TableLayoutPanelCellPosition GetCellByLocation(Point Location)
        {
            // Cells are treated as squares of width / TableSize pixels, e.g. width 80 and size 4
            // give 20 px, so point (45, 10) falls in column 2, row 0.
            int ColHeight = tblLayouts.Width / _TableSize;
            TableLayoutPanelCellPosition TLoc;
            for (int c = 0; c < tblLayouts.ColumnCount; c++)
            {
                for (int r = 0; r < tblLayouts.RowCount; r++)
                {
                    TLoc = new TableLayoutPanelCellPosition(c, r);
                    var rect = new Rectangle(TLoc.Column * ColHeight, TLoc.Row * ColHeight, ColHeight, ColHeight);

                    if (rect.Contains(Location))
                    {
                        return TLoc;
                    }
                }
            }
            // A point in no cell gives (-1, -1), which leaves every cell unhighlighted.
            return new TableLayoutPanelCellPosition(-1, -1);
        }

        private void tblLayouts_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            // Fills every cell within the rectangle from (0, 0) through the selected cell, so the
            // highlight shows the whole chosen layout.
            if (e.Row <= _SelectedRow && e.Column <= _SelectedColumn)
            {
                e.Graphics.FillRectangle(new SolidBrush(Color.LightBlue), e.CellBounds);
            }
        }
    }
}
