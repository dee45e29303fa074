/*
 * WinForms ellipse figure. CreateOval builds the oval and keeps it in ellipse. UpdatePosition and
 * UpdateSize then move or resize that oval before passing the new value to the base figure.
 */
using Microsoft.VisualBasic.PowerPacks;
using System;
using System.Collections.Generic;

using Point = System.Drawing.Point;
using Color = System.Drawing.Color;
using System.Windows.Forms;

namespace DrawingToolsLibrary
{
    public class WinFormsOvalFigure : OvalFigure
    {
        public WinFormsOvalFigure(Point CenterPoint, List<IShape> listToAdd, Color clr, ShapeInfo pShapeInfo, int width, int height, IContainer pContainer, bool dashed=false) : base(CenterPoint, listToAdd, clr,  pShapeInfo, width, height, pContainer,dashed)
        {
        }

        public override IShape CreateOval(Point CenterPoint, Color clr, int width, int height, bool dashed = false)
        {
            ellipse = WinFormsShape.CreateOval(CenterPoint,  clr, width,height,dashed);
            return ellipse;
        }

        public override void UpdatePosition(Point newCenter)
        {
            var r = (ellipse as WinFormsOval).WinShape as OvalShape;
            // The current center is rounded with Math.Round, which rounds halves to even. Left 10
            // and Width 21 give 20.5, rounded to 20. A new center at 30 then shifts Left by 10 to
            // 20, keeping the width and height.
            var CurrentCenter = new Point((int)Math.Round(r.Left + r.Width / 2d) ,(int)Math.Round(r.Top + r.Height / 2d) );
            Point CenterShift = new Point(newCenter.X - CurrentCenter.X, newCenter.Y - CurrentCenter.Y);

            r.SetBounds(r.Left + CenterShift.X, r.Top + CenterShift.Y, r.Width, r.Height);
            
            base.UpdatePosition(newCenter);
        }

        public override void UpdateSize(int newWidth, int newHeight)
        {
            var r = (ellipse as WinFormsOval).WinShape as OvalShape;
            // Resizes around the current center. Left 10 and Width 20 give center X 20, so a new
            // width of 30 puts Left at 20 − 15 = 5.
            var CurrentCenter = new Point(r.Left + (int)Math.Round(r.Width / 2d), r.Top + (int)Math.Round(r.Height / 2d));
            r.SetBounds(CurrentCenter.X - (int)Math.Round(newWidth / 2d), CurrentCenter.Y - (int)Math.Round(newHeight / 2d), newWidth, newHeight);

            base.UpdateSize(newWidth, newHeight);
        }
    }
}
