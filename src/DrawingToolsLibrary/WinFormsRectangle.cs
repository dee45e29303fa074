/*
 * A filled rectangle whose color sets the fill, not the border, which CreateRectangle makes
 * transparent. GetPoint reports its top-left corner.
 */
using Microsoft.VisualBasic.PowerPacks;

using Point = System.Drawing.Point;
using Cursors = System.Windows.Forms.Cursors;
using Color = System.Drawing.Color;

namespace DrawingToolsLibrary
{
    public class WinFormsRectangle : WinFormsShape
    {
        public override void SetColor(Color clr)
        {
            (WinShape as RectangleShape).BackColor = clr;
        }

        public override Point GetPoint()
        {
            return new Point((WinShape as RectangleShape).Left, (WinShape as RectangleShape).Top);
        }

        public override void SetCursorHand(bool IsHand) { (WinShape as RectangleShape).Cursor = IsHand ? Cursors.Hand : Cursors.Default; }
    }
}
