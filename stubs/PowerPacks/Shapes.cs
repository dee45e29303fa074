// Stand-in for the shapes of Microsoft.VisualBasic.PowerPacks, written from the calls of
// src/DrawingToolsLibrary: the shapes are drawn by their ShapeContainer, which also raises their
// mouse events.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks
{
    public enum BackStyle
    {
        Transparent, Opaque
    }

    /// <summary>
    /// A shape on a ShapeContainer. Disabled or hidden shapes get no mouse events.
    /// </summary>
    public abstract class Shape : Component
    {
        private Color _BorderColor = SystemColors.WindowText;
        private DashStyle _BorderStyle = DashStyle.Solid;
        private int _BorderWidth = 1;
        private bool _Visible = true;

        public Color BorderColor { get { return _BorderColor; } set { _BorderColor = value; Invalidate(); } }
        public DashStyle BorderStyle { get { return _BorderStyle; } set { _BorderStyle = value; Invalidate(); } }
        public int BorderWidth { get { return _BorderWidth; } set { _BorderWidth = value; Invalidate(); } }
        public bool Visible { get { return _Visible; } set { _Visible = value; Invalidate(); } }
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
        public Cursor Cursor { get; set; }
        public Color SelectionColor { get; set; } = SystemColors.Highlight;
        /// <summary>
        /// The setter is internal here, so only ShapeCollection.Add and Remove change a shape's
        /// container. In PowerPacks, Parent can also be set by callers.
        /// </summary>
        public ShapeContainer Parent { get; internal set; }

        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event EventHandler MouseEnter;
        public event EventHandler MouseLeave;

        internal abstract void Draw(Graphics g);
        internal abstract bool HitTest(Point p);

        internal void RaiseMouseDown(MouseEventArgs e) { MouseDown?.Invoke(this, e); }
        internal void RaiseMouseUp(MouseEventArgs e) { MouseUp?.Invoke(this, e); }
        internal void RaiseMouseMove(MouseEventArgs e) { MouseMove?.Invoke(this, e); }
        internal void RaiseMouseEnter() { MouseEnter?.Invoke(this, EventArgs.Empty); }
        internal void RaiseMouseLeave() { MouseLeave?.Invoke(this, EventArgs.Empty); }

        protected void Invalidate()
        {
            Parent?.InvalidateParent();
        }

        protected Pen CreateBorderPen()
        {
            return new Pen(BorderColor, BorderWidth) { DashStyle = BorderStyle };
        }
    }

    public class LineShape : Shape
    {
        private int _X1, _Y1, _X2, _Y2;

        public int X1 { get { return _X1; } set { _X1 = value; Invalidate(); } }
        public int Y1 { get { return _Y1; } set { _Y1 = value; Invalidate(); } }
        public int X2 { get { return _X2; } set { _X2 = value; Invalidate(); } }
        public int Y2 { get { return _Y2; } set { _Y2 = value; Invalidate(); } }

        internal override void Draw(Graphics g)
        {
            using (Pen pen = CreateBorderPen())
                g.DrawLine(pen, X1, Y1, X2, Y2);
        }

        /// <summary>
        /// Within the line's width plus 2 pixels of the segment.
        /// </summary>
        internal override bool HitTest(Point p)
        {
            double dx = X2 - X1, dy = Y2 - Y1, len2 = dx * dx + dy * dy;
            double t = len2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - X1) * dx + (p.Y - Y1) * dy) / len2));
            double ex = X1 + t * dx - p.X, ey = Y1 + t * dy - p.Y;
            return Math.Sqrt(ex * ex + ey * ey) <= BorderWidth / 2.0 + 2;
        }
    }

    /// <summary>
    /// A shape given by its bounds.
    /// </summary>
    public abstract class SimpleShape : Shape
    {
        private Rectangle _Bounds = new Rectangle(0, 0, 75, 23);
        private Color _BackColor = Color.Transparent;
        private BackStyle _BackStyle = BackStyle.Transparent;

        public int Left { get { return _Bounds.Left; } set { SetBounds(value, Top, Width, Height); } }
        public int Top { get { return _Bounds.Top; } set { SetBounds(Left, value, Width, Height); } }
        public int Width { get { return _Bounds.Width; } set { SetBounds(Left, Top, value, Height); } }
        public int Height { get { return _Bounds.Height; } set { SetBounds(Left, Top, Width, value); } }
        public Color BackColor { get { return _BackColor; } set { _BackColor = value; Invalidate(); } }
        public BackStyle BackStyle { get { return _BackStyle; } set { _BackStyle = value; Invalidate(); } }

        public void SetBounds(int x, int y, int width, int height)
        {
            _Bounds = new Rectangle(x, y, width, height);
            Invalidate();
        }

        protected Rectangle Bounds { get { return _Bounds; } }

        protected bool Filled { get { return BackStyle == BackStyle.Opaque && BackColor.A > 0; } }
    }

    public class OvalShape : SimpleShape
    {
        internal override void Draw(Graphics g)
        {
            if (Filled)
                using (Brush brush = new SolidBrush(BackColor))
                    g.FillEllipse(brush, Bounds);
            using (Pen pen = CreateBorderPen())
                g.DrawEllipse(pen, Bounds);
        }

        /// <summary>
        /// On the border (within its width plus 2 pixels), or anywhere inside when filled.
        /// </summary>
        internal override bool HitTest(Point p)
        {
            double a = Width / 2.0, b = Height / 2.0;
            if (a <= 0 || b <= 0)
                return false;
            double nx = (p.X - (Left + a)) / a, ny = (p.Y - (Top + b)) / b;
            double r = Math.Sqrt(nx * nx + ny * ny);
            double tolerance = (BorderWidth / 2.0 + 2) / Math.Min(a, b);
            return Filled ? r <= 1 + tolerance : Math.Abs(r - 1) <= tolerance;
        }
    }

    public class RectangleShape : SimpleShape
    {
        internal override void Draw(Graphics g)
        {
            if (Filled)
                using (Brush brush = new SolidBrush(BackColor))
                    g.FillRectangle(brush, Bounds);
            if (BorderColor.A > 0)
                using (Pen pen = CreateBorderPen())
                    g.DrawRectangle(pen, Bounds);
        }

        internal override bool HitTest(Point p)
        {
            Rectangle r = Bounds;
            r.Inflate(BorderWidth / 2 + 1, BorderWidth / 2 + 1);
            return r.Contains(p);
        }
    }
}
