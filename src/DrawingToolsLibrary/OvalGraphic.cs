/*
 * Holds an ellipse's center, axis lengths and tilt, and draws it rotated about its center. The
 * owning measurement pushes new values through UpdatePosition and UpdateSize before each redraw.
 */
using System.Collections.Generic;
using System.Drawing;

namespace DrawingToolsLibrary
{
    public class OvalGraphic:BaseGraphicObject
    {
        public override GDIObjectType ObjectType
        {
            get
            {
                return GDIObjectType.Oval;
            }
        }

        Point Center { get; set; }
        int Width { get; set; }
        int Height { get; set; }
        /// <summary>
        /// In degrees, as Graphics.RotateTransform expects.
        /// </summary>
        int Tilt { get; set; }
        internal OvalGraphic(GDIHandler gdi, int id,Point  center, int major, int minor,int tilt, Pen pen, Color enteredColor, List<BaseGraphicObject> list, bool visible = true)
            : base(gdi, id, pen,enteredColor,list, visible)
        {
            Center = center;
            Width = major;
            Height = minor;
            Tilt = tilt;
        }

        internal override void Render(Graphics g, bool force = false)
        {
            if (Visible || force) 
            {// draw the ellipse around the correct center, then rotate it
                // Saving the state lets the translate and rotate be undone, so later objects drawn
                // on the same Graphics are unaffected.
                var oldtransform = g.Save();
                g.TranslateTransform(Center.X, Center.Y);
                g.RotateTransform(Tilt);
                // draw in the new (circle-centered, rotated) orientation
                g.DrawEllipse(pen, -Width/2, -Height/2, Width, Height);
                g.Restore(oldtransform);                    
            }
            base.Render(g, force);
        }

        /// <summary>
        /// Sets both axes to the value and clears the tilt, so the value is drawn as the full
        /// diameter of a circle.
        /// </summary>
        public void UpdateSize(int radius)
        {
            Width = radius;
            Height = radius;
            Tilt = 0;
        }

        public void UpdateSize(int width, int height,int tilt)
        {
            Width = width;
            Height = height;
            Tilt = tilt;
        }

        public void UpdatePosition(Point center)
        {
            Center = center;
        }
    }
}
