/*
 * Wraps either a PowerPacks Shape or a WinForms Label behind IShape. It also holds the static
 * factories that build the concrete line, rectangle, label and oval wrappers. Each mouse event
 * property stores one ToolsMouseEventHandler and hooks a private relay on the underlying shape;
 * the relay calls the stored handler with this wrapper as sender. Subclasses override color,
 * cursor and GetPoint; the base versions do nothing or return the origin.
 */
using Microsoft.VisualBasic.PowerPacks;

using Label = System.Windows.Forms.Label;
using Color = System.Drawing.Color;
using System.Windows.Forms;
using Point = System.Drawing.Point;
using DashStyle = System.Drawing.Drawing2D.DashStyle;
using BackStyle = Microsoft.VisualBasic.PowerPacks.BackStyle;
using System;

namespace DrawingToolsLibrary
{
    /// <summary>
    /// liens utiles
    /// https://stackoverflow.com/questions/46039128/how-to-track-mouse-move-in-c-sharp
    /// https://www.codeproject.com/Articles/25741/Moving-Control-on-Mouse-Drag
    /// </summary>

    public class WinFormsShape : IShape
    {
        public Shape WinShape
        {
            get { return _shape; }
            set { _shape = value; }
        }

        public Label WinLabel
        {
            get { return _label; }
            set { _label = value; }
        }

        public object Tag
        {
            // Reads null when there is no shape, as for a wrapper built by CreateLabel.
            get { return _shape != null ? _shape.Tag : null; }
            set{ _shape.Tag = value; }
        }

        /// <summary>
        /// Write-only; it affects only the shape, so a label wrapper ignores it.
        /// </summary>
        public bool Enabled { set { if (WinShape != null) { WinShape.Enabled = value; } } }

        /// <summary>
        /// Each relay passes this wrapper as sender in place of the shape, so handlers receive the
        /// IShape. The enter and leave relays pass null arguments.
        /// </summary>
        private void onMouseDown(object sender, MouseEventArgs e)
        {
            if (_MouseDown != null)
            {
                _MouseDown(this, e);
            }
        }
        private void onMouseUp(object sender, MouseEventArgs e)
        {
            if (_MouseUp != null)
            {
                _MouseUp(this, e);
            }
        }

        private void onMouseEnter(object sender, EventArgs e)
        {
            if (_MouseEnter != null)
            {
                _MouseEnter(this, null);
            }
        }
        private void onMouseLeave(object sender, EventArgs e)
        {
            if (_MouseLeave != null)
            {
                _MouseLeave(this, null);
            }
        }

        private void onMouseMove(object sender, MouseEventArgs e)
        {
            if (_MouseMove != null)
            {
                _MouseMove(this, e);
            }
        }

        public ToolsMouseEventHandler MouseDown {
            set
            {
                // Detaching before attaching keeps at most one relay on the shape. Assigning null
                // only detaches, and a new handler replaces the stored one rather than adding to
                // it.
                _shape.MouseDown -= onMouseDown;
                if (value != null)
                    _shape.MouseDown += onMouseDown;
                _MouseDown = value;
            }
        }
        
        public ToolsMouseEventHandler MouseUp
        {
            set
            {
                _shape.MouseUp -= onMouseUp;
                if (value != null)
                    _shape.MouseUp += onMouseUp;
                _MouseUp = value;
            }
        }

        public ToolsMouseEventHandler MouseMove
        {
            set
            {
                _shape.MouseMove -= onMouseMove;
                if (value != null)
                    _shape.MouseMove += onMouseMove;
                _MouseMove = value;
            }
        }

        public ToolsMouseEventHandler MouseEnter
        {
            set
            {
                _shape.MouseEnter -= onMouseEnter;
                if (value != null)
                    _shape.MouseEnter += onMouseEnter;
                _MouseEnter = value;
            }
        }

        public ToolsMouseEventHandler MouseLeave
        {
            set
            {
                _shape.MouseLeave -= onMouseLeave;
                if (value != null)
                    _shape.MouseLeave += onMouseLeave;
                _MouseLeave = value;
            }
        }

        public virtual void SetColor(Color clr)
        {
        }

        /// <summary>
        /// Applies to whichever of shape and label exists, so it serves both kinds of wrapper.
        /// </summary>
        public virtual void SetVisibility(bool IsVisible)
        {
            if (WinShape != null)
                WinShape.Visible = IsVisible;
            if (WinLabel != null)
                WinLabel.Visible = IsVisible;
        }

        public virtual Point GetPoint()
        {
            return new Point();
        }

        public virtual void SetCursorHand(bool IsHand)
        {
        }

        public static IShape CreateLine(Point startPoint, Point endPoint, Color clr, bool IsDash, double LineWidth)
        {
            {
                var result = new WinFormsLine();

                // Lines are created disabled and with a transparent selection color. The width is
                // truncated from double to int, so 2.7 becomes 2.
                var line = new LineShape
                {
                    SelectionColor = Color.Transparent,
                    BorderWidth = (int)LineWidth,
                    X1 = startPoint.X,
                    Y1 = startPoint.Y,
                    X2 = endPoint.X,
                    Y2 = endPoint.Y,
                    BorderColor = clr,
                    Enabled = false
                };
                if (IsDash)
                    line.BorderStyle = DashStyle.Dash;
                result.WinShape = line;

                return result;
            }
        }
        public static IShape CreateRectangle(Point CenterPoint, Color clr, int RectSize)
        {
            var result = new WinFormsRectangle();

            // Left and top come from integer halving: a RectSize of 5 at center (10,10) gives left
            // and top of 8.
            var rect = new RectangleShape
            {
                BackColor = clr,
                BackStyle = BackStyle.Opaque,
                BorderColor = Color.Transparent,
                Width = RectSize,
                Height = RectSize,
                Left = CenterPoint.X - RectSize / 2,
                Top = CenterPoint.Y - RectSize / 2,
                SelectionColor = Color.Transparent
            };
            result.WinShape = rect;

            return result;
        }
        public static IShape CreateLabel(Color clr)
        {
            var result = new WinFormsLabel();

            // The label is auto-sized with a transparent background in 9-point Verdana; its
            // position is set later by the figure.
            var label = new Label
            {
                AutoSize = true,
                BackColor = Color.Transparent,
                ForeColor = clr,
                Font = new System.Drawing.Font("Verdana", 9)
            };

            result.WinLabel = label;
            return result;
        }
        private static void rect_MouseDown(object sender, MouseEventArgs e)
        {
        }
        public static IShape CreateOval(Point CenterPoint, Color clr, int width, int height  , bool dashed = false)
        {
            var result = new WinFormsOval();

            // Top-left is derived from the center by integer halving of width and height. The
            // border width is fixed at 2 and the interior is transparent.
            var oval = new OvalShape
            {
                BorderColor = clr,
                BackColor = Color.Transparent,
                BackStyle = BackStyle.Opaque,
                BorderWidth = 2,
                Width = width,
                Height = height,
                Left = CenterPoint.X - width / 2,
                Top = CenterPoint.Y - height / 2,
                SelectionColor = Color.Transparent
            };
            if (dashed) oval.BorderStyle = DashStyle.Dash;
            result.WinShape = oval;
            // The new oval is made visible explicitly right after creation.
            result.SetVisibility(true);
            return result;
        }

        protected Shape _shape;

        /// <summary>
        /// These are the stored handlers that the relays call; each is set through its matching
        /// write-only property.
        /// </summary>
        private ToolsMouseEventHandler _MouseDown;
        private ToolsMouseEventHandler _MouseEnter;
        private ToolsMouseEventHandler _MouseLeave;
        private ToolsMouseEventHandler _MouseMove;
        private ToolsMouseEventHandler _MouseUp;

        /// <summary>
        /// Set only for label wrappers, where _shape stays null.
        /// </summary>
        private Label _label;
    }
}
