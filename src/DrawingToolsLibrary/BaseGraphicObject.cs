/*
 * Base class for shapes drawn by a GDIHandler. On construction each object adds itself to the
 * caller's list and keeps the pen that its subclass's Render override draws with. An object may
 * also own a WinForms control that receives mouse events for it. Handlers are assigned through
 * write-only properties that wire them to that control, and changing Visible asks the handler to
 * redraw at once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DrawingToolsLibrary
{
    public class BaseGraphicObject
    {
        /// <summary>
        /// This handler is asked to redraw whenever Visible changes, so it must be set before
        /// Visible is first assigned.
        /// </summary>
        private GDIHandler GDI;

        bool _Visible = true;
        /// <summary>
        /// External event controlled mouse events
        /// </summary>
        internal Control _control;
        private EventHandler _MouseEnter;
        public EventHandler _MouseLeave;
        private MouseEventHandler _MouseUp;
        private MouseEventHandler _MouseDown;
        private MouseEventHandler _MouseMove;

        /// <summary>
        /// Each setter unhooks the previously stored handler from the control and then hooks the
        /// new one. Reassigning therefore never doubles a subscription, and assigning null just
        /// detaches it. Assigning a non-null handler needs _control to exist.
        /// </summary>
        public EventHandler MouseEnter { set { if (_MouseEnter != null) _control.MouseEnter -= _MouseEnter; _MouseEnter = value; if (_MouseEnter != null) _control.MouseEnter += _MouseEnter; } }
        public EventHandler MouseLeave { set { if (_MouseLeave != null) _control.MouseLeave -= _MouseLeave; _MouseLeave = value; if (_MouseLeave != null) _control.MouseLeave += _MouseLeave; } }
        public MouseEventHandler MouseUp { set { if (_MouseUp != null) _control.MouseUp -= _MouseUp; _MouseUp = value; if (_MouseUp != null) _control.MouseUp += _MouseUp; } }
        public MouseEventHandler MouseDown { set { if (_MouseDown != null) _control.MouseDown -= _MouseDown; _MouseDown = value; if (_MouseDown != null) _control.MouseDown += _MouseDown; } }
        public MouseEventHandler MouseMove { set { if (_MouseMove != null) _control.MouseMove -= _MouseMove; _MouseMove = value; if (_MouseMove != null) _control.MouseMove += _MouseMove; } }

        public bool isControlled { get { return _control != null; } }
        public int Id { get; private set; }
        public virtual GDIObjectType ObjectType { get { return GDIObjectType.None; } }
        /// <summary>
        /// Taken from the pen at construction. SetColor later changes only the pen, so this keeps
        /// the starting color.
        /// </summary>
        public Color color { get; private set; }
        public Color entered_color { get; private set; }

        internal Pen pen { get; private set; }

        public bool Visible
        {
            get
            {
                return _Visible;
            }

            set
            {
                _Visible = value;
                GDI.Update();
            }
        }

        /// <summary>
        /// Visible is assigned after GDI so that its setter can call Update. The object adds itself
        /// to the list last, once all fields are set.
        /// </summary>
        protected BaseGraphicObject(GDIHandler gdi, int id, Pen pPen, Color enteredColor, List<BaseGraphicObject> list, bool visible = true)
        {
            Id = id;
            GDI = gdi;
            pen = pPen;
            color = pen.Color;
            entered_color = enteredColor;
            Visible = visible;
            list.Add(this);
        }

        /// <summary>
        /// Does nothing here. Subclasses draw and then call this; with force set they draw even
        /// when hidden.
        /// </summary>
        internal virtual void Render(Graphics g, bool force = false)
        {

        }

        public void SetColor(Color clr)
        {
            pen.Color = clr;
        }
    }
}
