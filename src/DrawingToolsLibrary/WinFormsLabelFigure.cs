/*
 * WinForms text label figure. The base creates its single shape through CreateLabel, and
 * UpdatePosition and UpdateText change that label at _shapes[0].
 */
using Microsoft.VisualBasic.PowerPacks;
using System.Collections.Generic;

using Point = System.Drawing.Point;
using Color = System.Drawing.Color;
using Label = System.Windows.Forms.Label;

namespace DrawingToolsLibrary
{
    public class WinFormsLabelFigure : LabelFigure
    {
        public WinFormsLabelFigure( List<IShape> listToAdd,  Color clr, IContainer pContainer) : base(clr ,listToAdd , pContainer)
        {
        }

        public override IShape CreateLabel(Color clr)
        {
            return WinFormsShape.CreateLabel(clr);
        }

        public override void UpdatePosition(Point toPoint)
        {
            // The point becomes the label's top-left corner, not its center.
            Label l = (_shapes[0] as WinFormsLabel).WinLabel;
            l.Left = toPoint.X;
            l.Top = toPoint.Y;
            
        }

        /// <summary>
        /// The label is auto-sized, so its width follows the new text.
        /// </summary>
        public override void UpdateText(string value)
        {
            (_shapes[0] as WinFormsLabel).WinLabel.Text = value;
        }
    }
}
