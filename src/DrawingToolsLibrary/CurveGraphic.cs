/*
 * Two shapes built from a list of points: one draws a smooth cardinal spline through them, the
 * other draws straight segments between them. Both report the Curve object type. The whole point
 * array can be replaced between renders.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DrawingToolsLibrary
{
    public class CurveGraphic:BaseGraphicObject
    {
        public override GDIObjectType ObjectType { get { return GDIObjectType.Curve; } }
        Point[] Points { get; set; }

        internal CurveGraphic(GDIHandler gdi, int id, Point[] data, Pen pPen, Color enteredColor,  List<BaseGraphicObject> list, bool visible = true)
            : base(gdi, id, pPen, enteredColor,list, visible)
        {
            Points = data;
        }

        public void UpdatePoints(Point[] newData)
        {
            // Stores the caller's array reference, so later changes to that array show up on the
            // next render.
            Points = newData;
        }

        internal override void Render(Graphics g, bool force = false)
        {
            // At least two points are needed. With fewer, nothing is drawn, but the base Render is
            // still called.
            if ((Points.Length>1) && (Visible || force))
                  g.DrawCurve(pen, Points);
            base.Render(g,force);
        }
    }

    public class PolyLineGraphic : BaseGraphicObject
    {
        public override GDIObjectType ObjectType { get { return GDIObjectType.Curve; } }
        Point[] Points { get; set; }

        internal PolyLineGraphic(GDIHandler gdi, int id, Point[] data, Pen pen, Color enteredColor, List<BaseGraphicObject> list, bool visible = true)
            : base(gdi, id, pen, enteredColor, list, visible)
        {
            Points = data;
        }

        public void UpdatePoints(Point[] newData)
        {
            Points = newData;
        }

        internal override void Render(Graphics g, bool force = false)
        {
            // Same two-point minimum as the spline version.
            if ((Points.Length > 1) && (Visible || force))
                g.DrawLines(pen, Points);
            base.Render(g, force);
        }
    }
}
