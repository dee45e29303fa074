/*
 * Wraps a PowerPacks line. Its color is applied as the line's border color, and its cursor
 * switches between hand and default.
 */
using Microsoft.VisualBasic.PowerPacks;
using System;
using System.Linq;

using Point = System.Drawing.Point;
using Cursors = System.Windows.Forms.Cursors;
using Color = System.Drawing.Color;

namespace DrawingToolsLibrary
{
    public class WinFormsLine : WinFormsShape
    {

        public override void SetColor(Color clr)
        {
            (WinShape as LineShape).BorderColor = clr;
        }

        public override void SetCursorHand(bool IsHand) { (WinShape as LineShape).Cursor = IsHand ? Cursors.Hand : Cursors.Default; }

        /// <summary>
        /// Returns the top-left of the line's bounding box, pairing the smaller X with the smaller
        /// Y. A line from (10,30) to (20,5) gives (10,5).
        /// </summary>
        public override Point GetPoint()
        {
            return new Point(Math.Min((WinShape as LineShape).X1, (WinShape as LineShape).X2), Math.Min((WinShape as LineShape).Y1, (WinShape as LineShape).Y2));
        }
    }
}
