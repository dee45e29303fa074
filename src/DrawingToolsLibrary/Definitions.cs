/*
 * Declares the shape kinds, selectable shape parts and mouse event kinds used by the drawing
 * tools, plus two mouse callback delegates.
 */
using System.Windows.Forms;

namespace DrawingToolsLibrary
{
    public enum GDIObjectType
    {
        None, Line, Cross, Oval, Curve, PolyLine, All
    }

    public enum GraphicPart
    {
        None, AllShape, Start, Peak, End, Left, Right, Top, Bottom, Center, Circumference, Point
    }

    internal enum MouseEventType
    {
        MouseEnter, MouseDown, MouseMove, MouseUp, MouseLeave
    }

    public enum SelectedAnglePart
    {
        AllShapes, PeakPoint, StartPoint, EndPoint
    }

    public enum SelectedLinePart
    {
        Start, End, Middle
    }

    public enum SelectedOvalPart
    {
        AllShapes, Left, Right, Top, Bottom
    }

    public delegate void OnMouseUp();
    /// <summary>
    /// Has the same parameters as the WinForms MouseEventHandler, so handlers written for that
    /// signature fit here.
    /// </summary>
    public delegate void ToolsMouseEventHandler(object sender, MouseEventArgs e);
}
