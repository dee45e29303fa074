/*
 * Draws a set of numbered graphic objects onto a WinForms control and turns mouse activity near
 * lines and crosses into events on invisible child controls. GDIHandler keeps every object in one
 * id-keyed dictionary. It creates each object with its own Pen and repaints them all from the
 * host's Paint event, throttling repaint requests. A graphic can own a TransparentControl placed
 * on the host. The square and line variants do not handle mouse input themselves but pass it to
 * one shared BackGroundEventManager. That manager tracks which control is hovered and which is
 * pressed, hit-tests crosses before lines, and raises the matching public mouse events through the
 * controls' Call* methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;

namespace DrawingToolsLibrary
{
    /// <summary>
    /// Text drawn at a point, optionally paired with a TransparentControl on the parent control;
    /// rectangle is rebuilt from Position and Size on each read.
    /// </summary>
    public class LabelGraphic : BaseGraphicObject
    {

        internal Point Position { get; private set; }
        private Size Size;

        public string text { get; private set; }
        public Rectangle rectangle {
            get { return new Rectangle(this.Position, this.Size); }
        }

        /// <summary>
        /// When attach_control is true, a control with GraphicPart.None is created at position and
        /// added to parent.Controls; only its Location is set here, and its Size changes only
        /// through UpdateSize. The pen's color is also passed to the base as the second color.
        /// </summary>
        internal LabelGraphic(GDIHandler gdi, int id, string text, Point position, Size size, Pen pen, List<BaseGraphicObject> list, Control parent, BackGroundEventManager backGroundManager,bool attach_control = false, bool visible = true) : base(gdi, id, pen, pen.Color, list,visible)
        {
            this.Position = position;
            this.Size = size;
            this.text = text;

            if (attach_control) {
                _control = new TransparentControl(Id, backGroundManager, GraphicPart.None);
                _control.Location = position;

                parent.Controls.Add(_control);
            }
        }

        internal override void Render(Graphics g, bool force = false)
        {
            // force draws the text even when the label is hidden; the base Render runs in either
            // case.
            if(Visible | force)
                g.DrawString(text,new Font(FontFamily.GenericSansSerif, 8F), Brushes.Cyan, Position.X, Position.Y);

            base.Render(g, force);
        }

        /// <summary>
        /// Moves the label and, if one is attached, its control, so the control stays over the
        /// drawn text.
        /// </summary>
        public void UpdatePosition(Point newPosition)
        {
            this.Position = newPosition;
            if(_control!=null)
                _control.Location= newPosition;
        }

        public void UpdateSize(Size newSize)
        {
            this.Size = newSize;
            if (_control != null)
                _control.Size = newSize;
        }

        /// <summary>
        /// Replaces the text only; no repaint is requested, so the change shows at the host's next
        /// Paint.
        /// </summary>
        public void UpdateText(string newText)
        {
            this.text = newText;
        }

    }

    /// <summary>
    /// Invisible child control tied to a graphic by GraphicId. Subclasses forward real mouse input
    /// to the shared manager, and the manager raises the public events back through the Call*
    /// methods.
    /// </summary>
    internal class TransparentControl : Control
    {
        protected BackGroundEventManager manager;
        protected bool isMouseInside;
        protected bool isMousePressed;

        public int GraphicId { get; private set; }
        public GraphicPart selectedGraphicPart { get; private set; }

        public TransparentControl(int graphicId, BackGroundEventManager backgroundManager, GraphicPart graphicPart = GraphicPart.None)
        {
            manager = backgroundManager;
            this.GraphicId = graphicId;

            // SupportsTransparentBackColor must be on before BackColor is set to
            // Color.Transparent; WinForms rejects a transparent back color otherwise.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
            this.selectedGraphicPart = graphicPart;
        }

        internal virtual void SetCursorHand(bool isHand) => Cursor = isHand ? Cursors.Hand : Cursors.Default;


        internal virtual Point GetPoint()=> Location;


        /// <summary>
        /// Bounds is in the parent's coordinates, so pnt is compared as a parent-relative point.
        /// </summary>
        internal virtual bool IsPointInside(Point pnt) => Bounds.Contains(pnt);


        #region Override Methods By Caller

        /// <summary>
        /// Each Call* method invokes Control's own On* handler directly, which raises the public
        /// event for subscribers. Going through the overridable handler instead would reach the
        /// subclass overrides that send the event back to the manager.
        /// </summary>
        internal void CallMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
        }

        internal void CallMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        internal void CallDoubleClick(EventArgs e) => base.OnDoubleClick(e);

        internal void CallMouseMove(MouseEventArgs e) => base.OnMouseMove(e);

        internal void CallMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }

        internal void CallMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
        }

        #endregion
    }

    
    /// <summary>
    /// Hit box for a cross; PointIndex stays -1 when no index is given.
    /// </summary>
    internal class TransparentSquareControl : TransparentControl
    {
        public int PointIndex { get; private set; }


        public TransparentSquareControl(int graphicId, BackGroundEventManager backgroundManager, GraphicPart graphicPart = GraphicPart.None, int pointIndex = -1) : base(graphicId, backgroundManager, graphicPart)
        {
            this.PointIndex = pointIndex;

        }

        /// <summary>
        /// pnt arrives relative to this control, as the manager passes PointToClient output, so
        /// Location is added back before comparing with Bounds. Example: Location (100,50), size
        /// 10x10, pnt (3,4) gives (103,54), which is inside.
        /// </summary>
        internal override bool IsPointInside(Point pnt)
        {
            Rectangle controlRectangle = this.Bounds;
            return controlRectangle.Contains(new Point(this.Location.X + pnt.X, this.Location.Y + pnt.Y));
        }

        #region Interception Methods - Only The Manager will Call them

        /// <summary>
        /// Real moves, presses and releases on the square go only to the manager, which decides
        /// which control gets the event; enter and leave are not intercepted and raise their events
        /// directly.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e) => manager.ManageMouseEvent(MouseEventType.MouseMove);

        protected override void OnMouseDown(MouseEventArgs e) => manager.ManageMouseEvent(MouseEventType.MouseDown);

        protected override void OnMouseUp(MouseEventArgs e) => manager.ManageMouseEvent(MouseEventType.MouseUp);

        #endregion

    }

    /// <summary>
    /// The control covers the line's bounding box, but IsPointInside accepts only points within
    /// tollerance pixels of the line itself.
    /// </summary>
    internal class TransparentLineControl : TransparentControl
    {
        internal Point lineStart { get; private set; }
        internal Point lineEnd { get; private set; }

        /// <summary>
        /// Largest perpendicular distance, in pixels, at which a point still counts as on the line.
        /// </summary>
        int tollerance = 10;

        public TransparentLineControl(int graphicId, Point start, Point end, BackGroundEventManager backgroundManager) : base(graphicId, backgroundManager, GraphicPart.AllShape)
        {

            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // UpdateStyles applies the changed style flags to the existing window.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
            this.BackColor = Color.Transparent;

            UpdatePoints(start, end);

        }

        /// <summary>
        /// Endpoints are in parent coordinates. Example: start (10,40) and end (70,20) give
        /// Location (10,20) and Size (60,20); a horizontal or vertical line gets zero height or
        /// width.
        /// </summary>
        internal void UpdatePoints(Point start, Point end)
        {
            lineStart = start;
            lineEnd = end;

            Location = new Point(Math.Min(lineStart.X, lineEnd.X), Math.Min(lineStart.Y, lineEnd.Y));
            Size = new Size(Math.Abs(lineEnd.X - lineStart.X), Math.Abs(lineEnd.Y - lineStart.Y));
        }

        /// <summary>
        /// Converts a point relative to this control back to parent coordinates, where lineStart
        /// and lineEnd are stored.
        /// </summary>
        internal override bool IsPointInside(Point pnt) => IsPointOnLine(new Point(Location.X + pnt.X, Location.Y + pnt.Y));

        /// <summary>
        /// Two tests: the point must lie within the line's span along its longer axis, then its
        /// perpendicular distance to the line through both endpoints must not exceed tollerance.
        /// Example: line (0,0)-(100,0) spans x 0..100 and the distance reduces to |py|, so (50,8)
        /// passes and (50,12) fails. A zero-length line divides by 0, d becomes NaN or infinity,
        /// and the result is false.
        /// </summary>
        internal bool IsPointOnLine(Point pnt)
        {
            double py = pnt.Y;
            double px = pnt.X;
            double y1 = lineStart.Y;
            double y2 = lineEnd.Y;
            double x1 = lineStart.X;
            double x2 = lineEnd.X;

            // check that the point is within the range of the line
            if (Math.Abs(y1 - y2) >= Math.Abs(x1 - x2))
            {
                // For a line at least as tall as it is wide, only y is range-checked; x is left to
                // the distance test.
                if (Math.Min(y1, y2) > py || Math.Max(y1, y2) < py)
                    return false;
            }
            else
            {
                if (Math.Min(x1, x2) > px || Math.Max(x1, x2) < px)
                    return false;
            }


            // if point is on the line, the distance from the point that is
            // perpendicular to the line is 0.  Because of floating point
            // precision, a value below Tolerance is considered on the line
            double d =
                Math.Abs((y2 - y1) * px - (x2 - x1) * py + x2 * y1 - y2 * x1) /
                Math.Sqrt((y2 - y1) * (y2 - y1) + (x2 - x1) * (x2 - x1));

            return d <= tollerance;
        }


        /// <summary>
        /// Enter, down, move and up go to the manager, which ignores MouseEnter because hovering is
        /// decided during mouse moves; leave is raised directly.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            manager.ManageMouseEvent(MouseEventType.MouseEnter);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            manager.ManageMouseEvent(MouseEventType.MouseDown);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            manager.ManageMouseEvent(MouseEventType.MouseMove);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            manager.ManageMouseEvent(MouseEventType.MouseUp);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
        }

    }
    /// <summary>
    /// Owner of all graphic objects for one host control. Ids come from a counter starting at 0
    /// that only increases, so a removed id is not handed out again.
    /// </summary>
    public class GDIHandler
    {

        private Dictionary<int, BaseGraphicObject> _graphic_objects;
        private int _graphicCounter;

        internal Control _pictureBox;
        private DateTime _last_painting_time;

        /// <summary>
        /// Each typed view builds a new dictionary by scanning all objects on every read; the
        /// manager reads _Crosses and _Lines on each mouse move. PolyLineGraphic has no view of its
        /// own.
        /// </summary>
        public IReadOnlyDictionary<int, CurveGraphic> _Curves => _graphic_objects.Values.OfType<CurveGraphic>().ToDictionary(o => o.Id);
        public IReadOnlyDictionary<int, OvalGraphic> _Ovals => _graphic_objects.Values.OfType<OvalGraphic>().ToDictionary(o => o.Id);
        public IReadOnlyDictionary<int, LineGraphic> _Lines => _graphic_objects.Values.OfType<LineGraphic>().ToDictionary(o => o.Id);
        public IReadOnlyDictionary<int, CrossGraphic> _Crosses => _graphic_objects.Values.OfType<CrossGraphic>().ToDictionary(o => o.Id);
        public IReadOnlyDictionary<int, LabelGraphic> _Labels => _graphic_objects.Values.OfType<LabelGraphic>().ToDictionary(o => o.Id);

        private int NewGraphicId => _graphicCounter++;

        internal BackGroundEventManager backgroundManager;

        /// <summary>
        /// Hooks the host's Paint event and creates the one BackGroundEventManager shared by every
        /// control this handler attaches.
        /// </summary>
        public GDIHandler(Control pb)
        {

            _graphic_objects = new Dictionary<int, BaseGraphicObject>();
            _pictureBox = pb;

            _pictureBox.Paint += _pictureBox_Paint;
            backgroundManager = new BackGroundEventManager(this);

        }
        private void _pictureBox_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            RenderObjects(e.Graphics);
        }
        /// <summary>
        /// remove the graphic object, also the attached control if any
        /// </summary>
        /// <param name="obj">the <see cref="BaseGraphicObject"/>to remove</param>
        public void RemoveGraphicObject(BaseGraphicObject obj)
        {
            // The attached control is taken off the host here because the private overload only
            // drops the dictionary entry.
            if(obj.isControlled)
                _pictureBox.Controls.Remove(obj._control);


            RemoveGraphicObject(obj.Id);
        }

        /// <summary>
        /// Removes only the graphic object; the related <see cref="TransparentControl"/> is removed by the caller
        /// </summary>
        /// <param name="object_id"></param>
        private void RemoveGraphicObject(int object_id)
        {
            // For an unknown id, Dictionary.Remove just returns false, and the repaint request
            // still follows.
            _graphic_objects.Remove(object_id);
            Update();
        }

        /// <summary>
        /// Invalidates the host at most once per 75 ms; calls inside that window are dropped, not
        /// queued. Example: requests at 0, 40 and 80 ms invalidate at 0 and 80 only. The first call
        /// passes, since _last_painting_time starts at DateTime.MinValue.
        /// </summary>
        internal void Update()
        {
            if ((DateTime.Now - _last_painting_time).TotalMilliseconds >= 75)
            {
                _last_painting_time = DateTime.Now;
                _pictureBox.Invalidate();
            }
        }




        private void RenderObjects(Graphics g)
        {

            // Objects draw in the dictionary's enumeration order with force left false; hidden
            // ones are skipped.
            foreach (BaseGraphicObject o in _graphic_objects.Values.Where(ob=>ob.Visible)) o.Render(g);
        }

        //Graphic Entities are added to their list objects
        #region  Curve

        public CurveGraphic AddCurve(List<BaseGraphicObject> list, Point[] points, Color clr, Color enteredColor,int lineWidth, bool dashed)
        {
            // Each Add method builds a new Pen from the color and width, takes the next id,
            // registers the object and returns it; none requests a repaint, so a new shape appears
            // at the next Paint.
            Pen temp = new Pen(clr, lineWidth);
            if (dashed) temp.DashStyle = DashStyle.Dash;

            CurveGraphic g = new CurveGraphic(this, NewGraphicId, points, temp, enteredColor, list);

            _graphic_objects.Add(g.Id, g);

            return g;

        }
        #endregion
        #region  PolyLine

        public PolyLineGraphic AddPolyLine(List<BaseGraphicObject> list, Point[] points, Color clr,Color enteredColor,int lineWidth, bool dashed)
        {
            Pen temp = new Pen(clr, lineWidth);
            if (dashed) temp.DashStyle = DashStyle.Dash;

            PolyLineGraphic g = new PolyLineGraphic(this, NewGraphicId, points, temp, enteredColor, list);
            
            _graphic_objects.Add(g.Id, g);

            return g;

        }
        #endregion
        #region  Oval

        public OvalGraphic AddOval(List<BaseGraphicObject> list, Point center, int width, int height, int tilt, Color clr,Color enteredColor,int lineWidth, bool dashed)
        {

            Pen temp = new Pen(clr, lineWidth);
            if (dashed) temp.DashStyle = DashStyle.Dash;

            OvalGraphic g = new OvalGraphic(this, NewGraphicId, center, width, height, tilt, temp, enteredColor, list);

            _graphic_objects.Add(g.Id, g);

            return g;

        }

        #endregion
        #region  Line
        /// <summary>
        /// attach_control decides whether the line gets a control on the host; only lines with a
        /// non-null, enabled control take part in the manager's hit-testing.
        /// </summary>
        public LineGraphic AddLine(List<BaseGraphicObject> list, Point start, Point end, Color clr, Color enteredColor,int lineWidth, bool dashed, bool attach_control)
        {
            Pen temp = new Pen(clr, lineWidth);
            if (dashed) temp.DashStyle = DashStyle.Dash;

            LineGraphic g = new LineGraphic(this, NewGraphicId, start, end, temp, enteredColor, list, _pictureBox, backgroundManager, attach_control);

            _graphic_objects.Add(g.Id, g);

            return g;
        }
        #endregion
        #region  Cross
        public CrossGraphic AddCross(List<BaseGraphicObject> list, Point center, int size, Color clr, Color enteredColor, int lineWidth, GraphicPart graphicPart, int pointIndex = -1)
        {

            // Cross pens have no dash option; graphicPart and pointIndex go to the cross's
            // constructor along with the host and the manager.
            Pen temp = new Pen(clr, lineWidth);

            CrossGraphic g = new CrossGraphic(this, NewGraphicId, center, size, temp, enteredColor, list, _pictureBox, backgroundManager, graphicPart,pointIndex);

            _graphic_objects.Add(g.Id, g);

            return g;
        }
        #endregion
        #region Label
        public LabelGraphic AddLabel(List<BaseGraphicObject> list, Point position, Size size, string text, Color clr, int lineWidth, bool attach_control = false)
        {

           
            Pen temp = new Pen(clr, lineWidth);

            LabelGraphic g = new LabelGraphic(this, NewGraphicId, text, position, size, temp, list,_pictureBox, backgroundManager, attach_control);

            _graphic_objects.Add(g.Id, g);

            return g;

        }
        #endregion


    }

    /// <summary>
    /// HoveredControl is the control under the cursor while nothing is pressed. PressedControl is
    /// the control that took a press; it keeps receiving moves until release, even after the cursor
    /// leaves it.
    /// </summary>
    internal class BackGroundEventManager
    {
        private GDIHandler GDI;

        internal TransparentControl HoveredControl = null;
        internal TransparentControl PressedControl = null;


        public BackGroundEventManager(GDIHandler gDI)
        {
            GDI = gDI;
        }

        /// <summary>
        /// The type names the raw event a control intercepted; for each raised event,
        /// Cursor.Position is converted to the target control's client coordinates.
        /// </summary>
        internal void ManageMouseEvent(MouseEventType type)
        {

            switch (type)
            {
                case MouseEventType.MouseEnter: break;
                // A press counts only on the hovered control, which becomes the pressed one; with
                // nothing hovered the press is dropped.
                case MouseEventType.MouseDown:

                    if (HoveredControl != null)
                    {
                        PressedControl = HoveredControl;

                        Point pnt = HoveredControl.PointToClient(Cursor.Position);
                        MouseEventArgs me = new MouseEventArgs(MouseButtons.Left, 1, pnt.X, pnt.Y, 0);

                        CallMouseEvent(HoveredControl, type, me);
                    }

                    break;
                case MouseEventType.MouseMove:

                    
                    // These queries are lazy and rerun each time a loop enumerates them; the loops
                    // cast each cross control to TransparentSquareControl and each line control to
                    // TransparentLineControl.
                    var crossCtrl = GDI._Crosses.Values.Where(cr => cr._control != null && cr._control.Enabled);
                    var lineCtrl = GDI._Lines.Values.Where(ln => ln._control != null && ln._control.Enabled);

                    // While a control is pressed every move goes to it, so a drag continues past
                    // the control's edge.
                    if (PressedControl != null)
                    {
                        Point pnt = PressedControl.PointToClient(Cursor.Position);
                        MouseEventArgs me = new MouseEventArgs(MouseButtons.Left, 1, pnt.X, pnt.Y, 0);

                        CallMouseEvent(PressedControl, type, me);

                    }
                    else if (HoveredControl != null)
                    {
                        //nothing is pressed: only check whether the cursor has left the current hovered control
                        Point pnt = HoveredControl.PointToClient(Cursor.Position);
                        // While the cursor stays inside, no event is raised; only leaving starts a
                        // search for a new hover target.
                        if (!HoveredControl.IsPointInside(pnt))
                        {
                            MouseEventArgs me = new MouseEventArgs(MouseButtons.None, 0, pnt.X, pnt.Y, 0);

                            //the cusor has been take away from the control, so the control must be released
                            CallMouseEvent(HoveredControl, MouseEventType.MouseLeave, me);
                            HoveredControl = null;

                            //Now we must check if it went in touch with other controls
                            foreach (TransparentSquareControl control in crossCtrl.Select(cr => cr._control))
                            {
                                // Crosses are tested before lines and the first hit wins, so a
                                // cross overlapping a line takes the hover.
                                pnt = control.PointToClient(Cursor.Position);
                                if (control.IsPointInside(pnt))
                                {
                                    me = new MouseEventArgs(MouseButtons.None, 0, pnt.X, pnt.Y, 0);
                                    HoveredControl = control;
                                    CallMouseEvent(control, MouseEventType.MouseEnter, me);

                                    break;
                                }
                                    
                            }

                            //Last chance: check if we are in touch with any line
                            if (HoveredControl == null)
                            {
                                // Lines are searched only when no cross matched.
                                foreach (TransparentLineControl control in lineCtrl.Select(ln => ln._control))
                                {
                                    pnt = control.PointToClient(Cursor.Position);
                                    if (control.IsPointInside(pnt))
                                    {
                                        me = new MouseEventArgs(MouseButtons.None, 0, pnt.X, pnt.Y, 0);
                                        HoveredControl = control;

                                        CallMouseEvent(control, MouseEventType.MouseEnter, me);

                                        break;
                                    }
                                }
                            }


                        }

                    }
                    else if (HoveredControl == null)
                    {
                        // Same search as after a leave: crosses first, then lines.
                        foreach (TransparentSquareControl control in crossCtrl.Select(cr => cr._control))
                        {
                            Point pnt = control.PointToClient(Cursor.Position);
                            if (control.IsPointInside(pnt))
                            {
                                MouseEventArgs me = new MouseEventArgs(MouseButtons.None, 0, pnt.X, pnt.Y, 0);
                                HoveredControl = control;
                                CallMouseEvent(control, MouseEventType.MouseEnter, me);

                                break;
                            }
                        }


                        //No square that catches the curss continue with Lines
                        if (HoveredControl == null)
                        {


                            //Cursor.Position is universal, so we have to call PointToClient at the control to find the mouse position WRT the top left corner of the control
                            foreach (TransparentLineControl control in lineCtrl.Select(ln => ln._control))
                            {
                                Point pnt = control.PointToClient(Cursor.Position);

                                if (control.IsPointInside(pnt))
                                {
                                    MouseEventArgs me = new MouseEventArgs(MouseButtons.None, 0, pnt.X, pnt.Y, 0);
                                    HoveredControl = control;

                                    CallMouseEvent(control, MouseEventType.MouseEnter, me);

                                    break;
                                }
                            }
                        }
                    }

                    break;
                case MouseEventType.MouseUp:
                case MouseEventType.MouseLeave:

                    {
                        // Both release and leave end a press with MouseUp on the pressed control.
                        // The hover is then released as well, so after a release the next move
                        // must find the control again and raises a fresh MouseEnter.
                        if (PressedControl != null)
                        {

                            Point pnt = PressedControl.PointToClient(Cursor.Position);
                            MouseEventArgs me = new MouseEventArgs(MouseButtons.Left, 1, pnt.X, pnt.Y, 0);


                            CallMouseEvent(PressedControl, MouseEventType.MouseUp, me);

                            PressedControl = null;

                        }
                    }

                    if (HoveredControl != null)
                    {

                        //release hover control

                        Point pnt = HoveredControl.PointToClient(Cursor.Position);
                        MouseEventArgs me = new MouseEventArgs(MouseButtons.Left, 1, pnt.X, pnt.Y, 0);

                        CallMouseEvent(HoveredControl, MouseEventType.MouseLeave, me);
                        HoveredControl = null;

                    }


                    break;

            }

        }



        /// <summary>
        /// Maps the type to the control's Call* method; a null control raises nothing.
        /// </summary>
        private void CallMouseEvent(TransparentControl control, MouseEventType type, MouseEventArgs e)
        {
            if (control != null)
            {
                switch (type)
                {
                    case MouseEventType.MouseEnter: control.CallMouseEnter(e);break;
                    case MouseEventType.MouseDown: control.CallMouseDown(e); break;
                    case MouseEventType.MouseMove: control.CallMouseMove(e); break;
                    case MouseEventType.MouseUp: control.CallMouseUp(e); break;
                    case MouseEventType.MouseLeave: control.CallMouseLeave(e); break;
                }

            }
        }

    }
}
