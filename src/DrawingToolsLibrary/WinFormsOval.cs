/*
 * An oval shape colored through its border; the fill keeps its own color.
 */
using Microsoft.VisualBasic.PowerPacks;

using Color = System.Drawing.Color;
using Point = System.Drawing.Point;

namespace DrawingToolsLibrary
{
    public class WinFormsOval : WinFormsShape
    {
        public override void SetColor(Color clr)
        {
            WinShape.BorderColor = clr;
        }
    }
}
