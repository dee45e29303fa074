/*
 * Builds figures, groups of shapes such as a line, square, cross, label or oval, on top of shape
 * and container interfaces. FigureBase holds a figure's shapes and creates each one through
 * overridable Create* methods that return null here, so a derived class supplies the real shapes.
 * The protected CreateFigure* wrappers then tag each shape with its ShapeInfo and add it to the
 * container. Each simple figure's constructor stores its new shapes in its own list and in the
 * caller's list. BaseGraphicHandler holds the container made by an overridable CreateContainer,
 * and GraphicHandlerFactory returns the WinForms handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;



namespace DrawingToolsLibrary
{
    /// <summary>
    /// Descriptor stored in a shape's Tag: description, tool and entered color; ShowHand starts
    /// true.
    /// </summary>
    public class ShapeInfo
    {
        public string Description;
        public Color EnteredColor;
        public UIToolInterface Tool;
        public bool ShowHand;
        public ShapeInfo(string pDescription, UIToolInterface pTool, Color pEnteredColor)
        {
            Description = pDescription;
            EnteredColor = pEnteredColor;
            Tool = pTool;
            ShowHand = true;
        }
    }
    public class BaseGraphicHandler
    {

        protected IContainer _container;
        public IContainer iContainer { get { return _container; } }
        
        /// <summary>
        /// The constructor calls the overridable CreateContainer, so a subclass override runs
        /// before that subclass's constructor body; the override must set _container, which
        /// ClearAll relies on.
        /// </summary>
        public BaseGraphicHandler(object ContainerSource, MouseEventHandler parentMouseUp = null, MouseEventHandler parentMouseMove = null)
        {
            CreateContainer(ContainerSource, parentMouseUp, parentMouseMove);

        }

        protected virtual void CreateContainer(object ContainerSource, object parentMouseUp = null, object parentMouseMove = null)
        {

        }

        public void ClearAll() => _container.ClearAll();
    }

    public static class GraphicHandlerFactory
    {
        /// <summary>
        /// Builds a WinFormsGraphicHandler from the container source and the optional mouse
        /// handlers.
        /// </summary>
        public static IGraphicHandler CreateGraphicHandler(bool IsWinForms, object ContainerSource, MouseEventHandler parentMouseUp = null, MouseEventHandler parentMouseMove = null)
        {
            return new WinFormsGraphicHandler(ContainerSource, parentMouseUp, parentMouseMove);
            
        }
    }
    public class FigureBase: IFigureBase
    {
        protected List<IShape> _shapes=new List<IShape>();
        public List<IShape> Shapes { get { return _shapes; } }

        private ShapeInfo _ShapeInfo = null;
        public ShapeInfo FigureShapeInfo
        {
            get { return _ShapeInfo; }
            set { _ShapeInfo = value; }
        }

        /// <summary>
        /// Removes each shape from the given container, last to first, then empties the figure's
        /// list; entries the constructors put into the caller's list stay there.
        /// </summary>
        public void Delete(IContainer fromContainer)
        {
            for (int i = _shapes.Count - 1; i >= 0; i--)
            {
                fromContainer.RemoveChild(_shapes[i]);
            }
            _shapes.Clear();
        }

        public void SetVisibility(bool Visible)
        {
        }

        public virtual IShape CreateLine(Point startPoint, Point endPoint, Color clr, bool IsDash, double LineWidth)
        {
            return null;
        }

        /// <summary>
        /// Called by instance of child classes of IFigureBase like a  ecg lead marker or 
        /// ecg r deflection finder figures.
        /// </summary>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        /// <param name="pShapeInfo"></param>
        /// <param name="clr"></param>
        /// <param name="IsDash"></param>
        /// <param name="LineWidth"></param>
        /// <param name="pContainer"></param>
        /// <returns></returns>
        protected IShape CreateFigureLine(Point startPoint, Point endPoint, ShapeInfo pShapeInfo, Color clr, bool IsDash, double LineWidth, IContainer pContainer)
        {

            // With the base CreateLine, Line is null and setting Tag throws, so a derived class
            // must override it. Each wrapper overwrites FigureShapeInfo, which therefore holds the
            // info of the latest shape created.
            IShape Line = CreateLine(startPoint, endPoint, clr, IsDash, LineWidth);
            FigureShapeInfo = pShapeInfo;
            Line.Tag = pShapeInfo;
            pContainer.AddChild(Line);

            return Line;

        }

        public virtual IShape CreateRectangle(Point CenterPoint, Color clr, int RectSize)
        {
            return null;

        }

        /// <summary>
        /// listToAdd is not used here; the figure constructors add to it themselves.
        /// </summary>
        protected IShape CreateFigureRectangle(Point CenterPoint, Color clr, List<IShape> listToAdd, ShapeInfo pShapeInfo, int RectSize, IContainer pContainer)
        {

            IShape Square = CreateRectangle(CenterPoint, clr, RectSize);
            FigureShapeInfo = pShapeInfo;
            Square.Tag = pShapeInfo;
            pContainer.AddChild(Square);

            return Square;

        }

        /// <summary>
        /// Labels get no ShapeInfo, either in Tag or in FigureShapeInfo.
        /// </summary>
        protected IShape CreateFigureLabel(Color clr, List<IShape> listToAdd, IContainer pContainer)
        {

            IShape label = CreateLabel(clr);
            pContainer.AddChild(label);

            return label;

        }


        public virtual IShape CreateLabel(Color clr)
        {
            return null;

        }

        protected IShape CreateFigureOval(Point CenterPoint, List<IShape> listToAdd, Color clr, ShapeInfo pShapeInfo, int width, int height, IContainer pContainer, bool dashed = false)
        {

            IShape Oval = CreateOval(CenterPoint, clr, width, height, dashed);
            FigureShapeInfo = pShapeInfo;

            Oval.Tag = pShapeInfo;
            pContainer.AddChild(Oval);

            return Oval;

        }

        public virtual IShape CreateOval(Point CenterPoint, Color clr, int width, int height, bool dashed = false)
        {

            return null;
        }

    }



    #region SimpleFigures
    public class LineFigure : FigureBase
    {
        public LineFigure(Point StartPoint, Point EndPoint, List<IShape> listToAdd, ShapeInfo pShapeInfo, Color clr, bool IsDash, double LineWidth, IContainer pContainer)
        {
            _shapes.Add(CreateFigureLine(StartPoint, EndPoint, pShapeInfo, clr, IsDash, LineWidth, pContainer));
            listToAdd.Add(_shapes[0]);
        }

        public virtual void UpdatePosition(Point StartPoint, Point EndPoint)
        {
        }

    }

    public class SquareFigure : FigureBase
    {
        public SquareFigure(Point CenterPoint, Color clr, List<IShape> listToAdd, ShapeInfo pShapeInfo, int RectSize, IContainer pContainer)
        {
            _shapes.Add(CreateFigureRectangle(CenterPoint, clr, listToAdd, pShapeInfo, RectSize, pContainer));
            listToAdd.Add(_shapes[0]);
        }

        public virtual void UpdatePosition(Point CenterPoint)
        {
        }
    }

    public class CrossFigure : FigureBase
    {
        IShape _crossLine1;
        IShape _crossLine2;

        /// <summary>
        /// Both strokes start as zero-length lines at the center; UpdatePosition, empty here, is
        /// the hook that gives them their extent. Because it is a virtual call from the
        /// constructor, an override runs before the derived constructor body.
        /// </summary>
        public CrossFigure(Point CenterPoint, List<IShape> listToAdd, ShapeInfo pShapeInfo, Color clr, IContainer pContainer)
        {
            _crossLine1 = CreateFigureLine(CenterPoint, CenterPoint, pShapeInfo, clr, false, StaticRepository.LineWidth, pContainer);
            _crossLine2 = CreateFigureLine(CenterPoint, CenterPoint, pShapeInfo, clr, false, StaticRepository.LineWidth, pContainer);

            _shapes.Add(_crossLine1);
            _shapes.Add(_crossLine2);

            listToAdd.Add(_shapes[0]);
            listToAdd.Add(_shapes[1]);

            UpdatePosition(CenterPoint);

        }
        public virtual void UpdatePosition(Point CenterPoint)
        {
        }
    }

    public class LabelFigure : FigureBase
    {
        public LabelFigure(Color clr, List<IShape> listToAdd, IContainer pContainer)
        {
            _shapes.Add(CreateFigureLabel(clr, listToAdd, pContainer));
            listToAdd.Add(_shapes[0]);
        }

        public virtual void UpdatePosition(Point CenterPoint)
        {

        }

        public virtual void UpdateText(String value)
        {

        }

    }

    public class OvalFigure:FigureBase
    {

        protected IShape ellipse;
        /// <summary>
        /// The ellipse is kept in its own field as well as in _shapes and the caller's list;
        /// UpdatePosition then receives the starting center.
        /// </summary>
        public OvalFigure(Point CenterPoint, List<IShape> listToAdd, Color clr, ShapeInfo pShapeInfo, int width, int height, IContainer pContainer, bool dashed = false)
        {
            ellipse = CreateFigureOval(CenterPoint, listToAdd, clr, pShapeInfo, width, height, pContainer, dashed);
            _shapes.Add(ellipse);
            listToAdd.Add(ellipse);
            UpdatePosition(CenterPoint);
        }

        public virtual void UpdatePosition(Point newCenter) { }
        public virtual void UpdateSize(int newWidth, int newHeight) { }
    }
    #endregion
}
