/*
 * A label shape whose color is applied to the text foreground.
 */
using Microsoft.VisualBasic.PowerPacks;

using Label = System.Windows.Forms.Label;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;

namespace DrawingToolsLibrary
{
    public class WinFormsLabel : WinFormsShape
    {
        public override void SetColor(Color clr)
        {
            WinLabel.ForeColor = clr;
        }
    }
}
