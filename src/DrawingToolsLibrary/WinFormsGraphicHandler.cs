/*
 * Concrete WinForms factory for figures. CreateContainer wraps the given PictureBox in a
 * WinFormsContainer. Each Create method builds the matching WinForms figure and passes it that
 * shared _container, so every figure draws into the same picture box. CreateContainer receives the
 * mouse handlers as objects and casts them back to MouseEventHandler before wiring them to the
 * container.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DrawingToolsLibrary
{
    // Factory of all Shape-derived figures. A variation of Abstract Factory.
    public class WinFormsGraphicHandler : BaseGraphicHandler, IGraphicHandler
    {
        public WinFormsGraphicHandler(object ContainerSource, MouseEventHandler parentMouseUp=null, MouseEventHandler parentMouseMove=null) : base(ContainerSource, parentMouseUp, parentMouseMove) { }

        protected override void CreateContainer(object ContainerSource, object parentMouseUp=null, object parentMouseMove=null) {            
            // A source that is not a PictureBox, or a handler of another delegate type, becomes
            // null through the as casts.
            _container = new WinFormsContainer(ContainerSource as PictureBox ,parentMouseUp as MouseEventHandler,parentMouseMove as MouseEventHandler);
        }

        public LineFigure CreateLine(Point StartPoint, Point EndPoint, List<IShape> listToAdd, ShapeInfo pShapeInfo, Color clr, bool IsDash, double LineWidth)
        {
            return new WinFormsLineFigure(  StartPoint, EndPoint, listToAdd, pShapeInfo, clr, IsDash, LineWidth, _container);
        }

        public CrossFigure CreateCross( Point CenterPoint, List<IShape> listToAdd, ShapeInfo pShapeInfo, Color clr)
        {
            return new WinFormsCrossFigure(  CenterPoint, listToAdd, pShapeInfo, clr, _container);
        }

        /// <summary>
        /// Takes the color before the shape list and forwards them in that order to
        /// WinFormsSquareFigure, whose constructor reorders them for its base.
        /// </summary>
        public SquareFigure CreateSquare( Point CenterPoint, Color clr, List<IShape> listToAdd, ShapeInfo pShapeInfo, int RectSize)
        {
            return new WinFormsSquareFigure(CenterPoint, listToAdd, clr, pShapeInfo, RectSize, _container);
        }
        
        public LabelFigure CreateLabel( Color clr, List<IShape> listToAdd)
        {
            return new WinFormsLabelFigure( listToAdd, clr, _container);
        }

        /// <summary>
        /// dashed defaults to false; when true it is passed on to draw a dashed border.
        /// </summary>
        public OvalFigure CreateOval( Point CenterPoint, Color clr, List<IShape> listToAdd, ShapeInfo pShapeInfo, int width, int height , bool dashed = false)
        {
            return new WinFormsOvalFigure(CenterPoint, listToAdd, clr, pShapeInfo, width, height , _container,dashed);
        }
        
    }
}
