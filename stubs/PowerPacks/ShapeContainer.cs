// Stand-in for Microsoft.VisualBasic.PowerPacks.ShapeContainer: a control added to the control
// that shows the shapes. It draws its shapes in that parent's Paint event and turns the parent's
// mouse events into the shapes' events, so the parent keeps its own mouse handling.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks
{
    public class ShapeContainer : Control
    {
        private Control _HookedParent;
        private Shape _Hovered;
        private Shape _Pressed;
        private Cursor _ParentCursor;

        public ShapeContainer()
        {
            // The container stays zero-sized and does its work through its parent's Paint and
            // mouse events, which OnParentChanged hooks. The PowerPacks ShapeContainer is instead
            // a control of its own that draws the shapes on its own surface and receives their
            // mouse events itself.
            Size = Size.Empty;
            Shapes = new ShapeCollection(this);
        }

        public ShapeCollection Shapes { get; private set; }

        internal void InvalidateParent()
        {
            Parent?.Invalidate();
        }

        protected override void OnParentChanged(System.EventArgs e)
        {
            base.OnParentChanged(e);
            if (_HookedParent != null)
            {
                _HookedParent.Paint -= Parent_Paint;
                _HookedParent.MouseDown -= Parent_MouseDown;
                _HookedParent.MouseMove -= Parent_MouseMove;
                _HookedParent.MouseUp -= Parent_MouseUp;
                _HookedParent.MouseLeave -= Parent_MouseLeave;
            }
            _HookedParent = Parent;
            if (_HookedParent != null)
            {
                _HookedParent.Paint += Parent_Paint;
                _HookedParent.MouseDown += Parent_MouseDown;
                _HookedParent.MouseMove += Parent_MouseMove;
                _HookedParent.MouseUp += Parent_MouseUp;
                _HookedParent.MouseLeave += Parent_MouseLeave;
            }
        }

        /// <summary>
        /// The first shape of the collection is drawn last, on top.
        /// </summary>
        private void Parent_Paint(object sender, PaintEventArgs e)
        {
            for (int i = Shapes.Count - 1; i >= 0; i--)
                if (Shapes[i].Visible)
                    Shapes[i].Draw(e.Graphics);
        }

        /// <summary>
        /// The topmost enabled, visible shape under the point, or null.
        /// </summary>
        public Shape ShapeAt(Point p)
        {
            for (int i = 0; i < Shapes.Count; i++)
                if (Shapes[i].Visible && Shapes[i].Enabled && Shapes[i].HitTest(p))
                    return Shapes[i];
            return null;
        }

        private void Parent_MouseDown(object sender, MouseEventArgs e)
        {
            _Pressed = ShapeAt(e.Location);
            _Pressed?.RaiseMouseDown(e);
        }

        /// <summary>
        /// While a button is held, the shape pressed gets the moves; otherwise the shape under
        /// the mouse, with enter and leave as it changes.
        /// </summary>
        private void Parent_MouseMove(object sender, MouseEventArgs e)
        {
            if (_Pressed != null)
            {
                _Pressed.RaiseMouseMove(e);
                return;
            }
            SetHovered(ShapeAt(e.Location));
            _Hovered?.RaiseMouseMove(e);
        }

        private void Parent_MouseUp(object sender, MouseEventArgs e)
        {
            Shape target = _Pressed ?? ShapeAt(e.Location);
            _Pressed = null;
            target?.RaiseMouseUp(e);
        }

        private void Parent_MouseLeave(object sender, System.EventArgs e)
        {
            SetHovered(null);
        }

        private void SetHovered(Shape shape)
        {
            if (shape == _Hovered)
                return;
            if (_Hovered != null)
            {
                if (_Hovered.Cursor != null && Parent != null)
                    Parent.Cursor = _ParentCursor;
                _Hovered.RaiseMouseLeave();
            }
            _Hovered = shape;
            if (_Hovered != null)
            {
                if (_Hovered.Cursor != null && Parent != null)
                {
                    _ParentCursor = Parent.Cursor;
                    Parent.Cursor = _Hovered.Cursor;
                }
                _Hovered.RaiseMouseEnter();
            }
        }

        internal void Forget(Shape shape)
        {
            if (_Hovered == shape) SetHovered(null);
            if (_Pressed == shape) _Pressed = null;
        }
    }

    /// <summary>
    /// The shapes of a container, topmost first.
    /// </summary>
    public class ShapeCollection
    {
        private readonly List<Shape> _List = new List<Shape>();
        private readonly ShapeContainer _Owner;

        internal ShapeCollection(ShapeContainer owner)
        {
            _Owner = owner;
        }

        public int Count { get { return _List.Count; } }

        public Shape this[int index] { get { return _List[index]; } }

        public void Add(Shape shape)
        {
            shape.Parent?.Shapes.Remove(shape);
            shape.Parent = _Owner;
            _List.Add(shape);
            _Owner.InvalidateParent();
        }

        public void Remove(Shape shape)
        {
            if (_List.Remove(shape))
            {
                _Owner.Forget(shape);
                shape.Parent = null;
                _Owner.InvalidateParent();
            }
        }

        public void SetChildIndex(Shape shape, int index)
        {
            if (_List.Remove(shape))
            {
                _List.Insert(System.Math.Min(index, _List.Count), shape);
                _Owner.InvalidateParent();
            }
        }

        public void Clear()
        {
            foreach (Shape shape in _List.ToArray())
                Remove(shape);
        }
    }
}
