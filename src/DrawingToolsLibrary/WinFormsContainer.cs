/*
 * Adapts a WinForms PictureBox as the drawing surface. PowerPacks shapes go into one
 * ShapeContainer hosted inside the picture box, while labels are added directly as picture box
 * controls. A mouse-up on the picture box is first reported to the GDIHandler's background manager
 * and then to the optional parent handler. Mouse-move goes only to the parent handler.
 */
using System.Drawing;
using System.Windows.Forms;

using Label = System.Windows.Forms.Label;
using Shape = Microsoft.VisualBasic.PowerPacks.Shape;

namespace DrawingToolsLibrary
{
    public class WinFormsContainer : IContainer
    {
        public GDIHandler gdi { get; private set; }
        
        public WinFormsContainer(PictureBox pPictureBox, MouseEventHandler parentMouseUp = null, MouseEventHandler parentMouseMove = null)
        {
            _pictureBox = pPictureBox;
            pPictureBox.Controls.Add(_shapeContainer);
            // The lambda reads gdi only when the event fires, so assigning gdi later in the
            // constructor is enough.
            pPictureBox.MouseUp += (s, e) => { gdi.backgroundManager.ManageMouseEvent(MouseEventType.MouseUp); };
            pPictureBox.MouseUp += parentMouseUp;
            pPictureBox.MouseMove += parentMouseMove;
            gdi = new GDIHandler(pPictureBox);
        }
        public void AddChild(IShape child)
        {
            // A WinFormsShape carries either a shape or a label. The shape is checked first, and a
            // label is added only when no shape is present.
            var shape = ((child as WinFormsShape).WinShape);
            if (shape != null)
            {
                _shapeContainer.Shapes.Add(shape);
                // Moves the new shape to index 0 of the shape collection.
                _shapeContainer.Shapes.SetChildIndex(shape, 0);
            }
            else
            {
                var label = ((child as WinFormsShape).WinLabel);
                if (label != null)
                    (_shapeContainer.Parent as PictureBox).Controls.Add(label);
            }
        }

        public Point PointToScreen(Point pnt)
        {
            return _pictureBox.PointToScreen(pnt);
        }
        public Point PointToClient(Point pnt)
        {
            return _pictureBox.PointToClient(pnt);
        }

        public void RemoveChild(IShape child)
        {
            // Unlike AddChild, this removes both the shape and the label when each is present.
            var shape = ((child as WinFormsShape).WinShape);
            if (shape != null)
            {
                _shapeContainer.Shapes.Remove(shape);
            }
            var label = ((child as WinFormsShape).WinLabel);
            if (label != null)
                (_shapeContainer.Parent as PictureBox).Controls.Remove(label);

        }

        private Microsoft.VisualBasic.PowerPacks.ShapeContainer _shapeContainer = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
        private Panel _panel;
        private PictureBox _pictureBox;

        public void ClearAll()
        {
            _shapeContainer.Shapes.Clear();
            var controls = (_shapeContainer.Parent as PictureBox).Controls;
            // Walking backward keeps indices valid while labels are removed; other controls,
            // including the shape container, stay.
            for (int i = controls.Count - 1; i >= 0; i--)
            {
                var ctrl = controls[i];
                if (ctrl is Label)
                    controls.Remove(ctrl);
            }
        }
    }
}
