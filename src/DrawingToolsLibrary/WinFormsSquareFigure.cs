/*
 * WinForms square marker. The base builds its single rectangle through CreateRectangle, and
 * UpdatePosition recenters that rectangle in place.
 */
using Microsoft.VisualBasic.PowerPacks;
using System.Collections.Generic;

using Point = System.Drawing.Point;
using Color = System.Drawing.Color;

namespace DrawingToolsLibrary
{
    /// <summary>
    /// Rectangle avec un contour transparent
    /// </summary>
    public class WinFormsSquareFigure : SquareFigure
    {

        public WinFormsSquareFigure(Point CenterPoint, List<IShape> listToAdd, Color clr, ShapeInfo pShapeInfo, int RectSize, IContainer pContainer) : base(CenterPoint, clr,  listToAdd, pShapeInfo, RectSize, pContainer)
        {
        }
        public override IShape CreateRectangle(Point CenterPoint, Color clr, int RectSize)
        {
            return WinFormsShape.CreateRectangle(CenterPoint,  clr, RectSize);
        }

        public override void UpdatePosition(Point CenterPoint)
        {
            // Width is used for both the left and top offsets. CreateRectangle sets width and
            // height both to RectSize, so the square stays centered: width 6 at (20,20) puts the
            // corner at (17,17).
            var rect = (_shapes[0] as WinFormsRectangle).WinShape as RectangleShape;
            rect.Left = CenterPoint.X - rect.Width / 2;
            rect.Top = CenterPoint.Y - rect.Width / 2;
        }
    }
}
