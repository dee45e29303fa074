/*
 * Draws a straight line between two points. When attach_control is true, it also adds a
 * transparent line-shaped control to the parent so the line can receive mouse events. UpdateLine
 * keeps the drawn line and that control on the same endpoints.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DrawingToolsLibrary
{
    public class LineGraphic : BaseGraphicObject
    {
        public override GDIObjectType ObjectType
        {
            get
            {
                return GDIObjectType.Line;
            }
        }

        Point StartPoint { get; set; }
        Point EndPoint { get; set; }

        internal LineGraphic(GDIHandler gdi, int id,Point start, Point end, Pen pen, Color enteredColor, List<BaseGraphicObject> list, Control parent, BackGroundEventManager backgroundManager, bool attach_control = false, bool visible = true)
            : base(gdi, id, pen,enteredColor, list, visible)
        {
            StartPoint = start;
            EndPoint = end;
            if (attach_control)
            {
                _control = new TransparentLineControl(id, StartPoint, EndPoint, backgroundManager);
                _control.BringToFront();
                parent.Controls.Add(_control);
            }
        }

        internal override void Render(Graphics g, bool force = false)
        {
            // With force set, the line is drawn even when hidden.
            if (Visible || force) 
                g.DrawLine(pen, StartPoint, EndPoint);
            base.Render(g, force);
        }

        public void UpdateLine(Point start, Point end)
        {
            StartPoint = start;
            EndPoint = end;
            // Without an attached control, only the drawn line moves.
            if (_control != null)
                (_control as TransparentLineControl).UpdatePoints(start,end);
        }
    }
}
