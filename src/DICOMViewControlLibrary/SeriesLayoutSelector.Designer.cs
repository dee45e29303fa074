namespace DICOMViewControlLibrary
{
    partial class SeriesLayoutSelector
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tblLayouts = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // tblLayouts
            // 
            this.tblLayouts.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Outset;
            this.tblLayouts.ColumnCount = 4;
            this.tblLayouts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblLayouts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblLayouts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblLayouts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblLayouts.Location = new System.Drawing.Point(1, 1);
            this.tblLayouts.Name = "tblLayouts";
            this.tblLayouts.RowCount = 4;
            this.tblLayouts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblLayouts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblLayouts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblLayouts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblLayouts.Size = new System.Drawing.Size(80, 80);
            this.tblLayouts.TabIndex = 0;
            this.tblLayouts.CellPaint += new System.Windows.Forms.TableLayoutCellPaintEventHandler(this.tblLayouts_CellPaint);
            this.tblLayouts.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tblLayouts_MouseMove);
            this.tblLayouts.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tblLayouts_MouseUp);
            // 
            // SeriesLayoutSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tblLayouts);
            this.Name = "SeriesLayoutSelector";
            this.Size = new System.Drawing.Size(84, 84);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tblLayouts;
    }
}
