/*
 * WinForms version of the cross marker. The base figure builds its lines through CreateLine, which
 * returns PowerPacks line shapes, and UpdatePosition moves those lines in place.
 */
using Microsoft.VisualBasic.PowerPacks;
using System.Collections.Generic;
using System.Drawing;

using Point = System.Drawing.Point;
using Color = System.Drawing.Color;

namespace DrawingToolsLibrary
{
    public class WinFormsCrossFigure : CrossFigure
    {
        public WinFormsCrossFigure(Point CenterPoint, List<IShape> listToAdd, ShapeInfo pShapeInfo,  Color clr, IContainer pContainer) : base(CenterPoint, listToAdd , pShapeInfo,  clr, pContainer)
        {
        }

        public override IShape CreateLine(Point startPoint, Point endPoint, Color clr, bool IsDash, double LineWidth)
        {
            return WinFormsShape.CreateLine( startPoint, endPoint, clr, IsDash, LineWidth);
        }

        public override void UpdatePosition(Point CenterPoint)
        {
            // _shapes[0] is taken as the horizontal arm and _shapes[1] as the vertical one; each
            // spans 6 px on either side of the center. A center at (50,40) gives a horizontal line
            // from (44,40) to (56,40) and a vertical one from (50,34) to (50,46).
            var h = (_shapes[0] as WinFormsLine).WinShape as LineShape;
            h.X1 = CenterPoint.X - 6;
            h.Y1 = CenterPoint.Y;
            h.X2 = CenterPoint.X + 6;
            h.Y2 = CenterPoint.Y;

            var v = (_shapes[1] as WinFormsLine).WinShape as LineShape;
            v.X1 = CenterPoint.X;
            v.Y1 = CenterPoint.Y - 6;
            v.X2 = CenterPoint.X;
            v.Y2 = CenterPoint.Y + 6;

        }
    }
}
