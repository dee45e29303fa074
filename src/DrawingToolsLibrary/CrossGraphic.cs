/*
 * Draws a plus-shaped marker at a center point. When asked, it also places a square transparent
 * control over the marker, tagged with the graphic part and point index, so mouse events on the
 * marker reach the measurement that owns it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DrawingToolsLibrary
{
    public class CrossGraphic : BaseGraphicObject
    {
        public override GDIObjectType ObjectType
        {

            get
            {
                return GDIObjectType.Cross;
            }
        }

        internal Point CenterPoint { get; set; }
        int size = 1;

        internal CrossGraphic(GDIHandler gdi, int id, Point center, int size, Pen pen, Color enteredColor, List<BaseGraphicObject> list, Control parent, BackGroundEventManager backgroundManager, GraphicPart graphicPart = GraphicPart.None, int pointIndex = -1, bool attach_control = true, bool visible = true)
            : base(gdi, id, pen,enteredColor ,list, visible)
        {
            CenterPoint = center;
            this.size = size;
            if (attach_control)
            {
                _control = new TransparentSquareControl(id, backgroundManager, graphicPart, pointIndex);
                // The control is 2*size on each side and centered on the point: size 6 at (50,50)
                // gives a 12x12 square whose corner is at (44,44).
                _control.Location = new Point(center.X - size, center.Y - size);
                _control.Size = new Size(2 * size, 2*size);
                parent.Controls.Add(_control);
            }
        }

        internal override void Render(Graphics g, bool force = false)
        {
            if (Visible || force)
            {
                // Each arm spans size/2 (integer division) on either side of the center: size 7
                // gives 3 pixels each way.
                g.DrawLine(pen, new Point(CenterPoint.X - size / 2, CenterPoint.Y), new Point(CenterPoint.X + size / 2, CenterPoint.Y));
                g.DrawLine(pen, new Point(CenterPoint.X, CenterPoint.Y - size / 2), new Point(CenterPoint.X, CenterPoint.Y + size / 2));
            }
            base.Render(g, force);
        }

        public void UpdatePosition(Point newCenter)
        {
            CenterPoint = newCenter;
            // Only the control's corner moves; it keeps the size set in the constructor. This
            // needs a control, which exists only when attach_control was true.
            _control.Location = new Point(newCenter.X - size / 2, newCenter.Y - size / 2);

        }
    }
}
