/*
 * WinForms straight-line figure. The base creates its single line through CreateLine, and
 * UpdatePosition rewrites that line's endpoints in place without recreating it.
 */
using Microsoft.VisualBasic.PowerPacks;
using System.Collections.Generic;

using Point = System.Drawing.Point;
using Color = System.Drawing.Color;

namespace DrawingToolsLibrary
{
    public class WinFormsLineFigure : LineFigure
    {
        public WinFormsLineFigure(Point StartPoint, Point EndPoint, List<IShape> listToAdd, ShapeInfo pShapeInfo,Color clr, bool IsDash, double LineWidth, IContainer pContainer) : base(StartPoint, EndPoint, listToAdd , pShapeInfo, clr, IsDash, LineWidth ,pContainer)
        {
        }

        public override IShape CreateLine(Point startPoint, Point endPoint, Color clr, bool IsDash, double LineWidth)
        {
            return WinFormsShape.CreateLine( startPoint, endPoint, clr, IsDash ,LineWidth);
        }

        public override void UpdatePosition(Point StartPoint, Point EndPoint)
        {
            // Endpoints are copied as given, so start and end may be in any order.
            var line = (_shapes[0] as WinFormsLine).WinShape as LineShape;
            line.X1 = StartPoint.X;
            line.Y1 = StartPoint.Y;
            line.X2 = EndPoint.X;
            line.Y2 = EndPoint.Y;
        }
    }
}
