/*
 * Adjusts window and level by dragging. A press records the pointer position. Each move while
 * pressed adds the horizontal delta to the window width and the vertical delta to the window
 * center of the manipulator's display parameters. Release ends the drag.
 */
using System.Drawing;
using System.IO;

using DICOMViewLibrary.Properties;

namespace DICOMViewLibrary
{
    public class ContrastUserTool : IUserToolInterface
    {
        private ImageManipulator _ImageManipulator;
        private int lastX;
        private int lastY;
        private bool mouseDown = false;
        /// <summary>
        /// Builds a new stream over the embedded cursor resource on each call.
        /// </summary>
        public MemoryStream GetCursor() { return new MemoryStream(ImageManipulatorResources.CursorContrast); }

        public ContrastUserTool(ImageManipulator imgMan)
        {
            _ImageManipulator = imgMan;       
        }

        public UserTools GetMyType()
        {
            return UserTools.Contrast;
        }

        public void MouseDown(int MouseX, int MouseY)
        {
            mouseDown = true;
            lastX = MouseX;
            lastY = MouseY;
        }

        public void MouseUp(int MouseX, int MouseY)
        {
            mouseDown = false;
        }

        public bool MouseMove(int MouseX, int MouseY, ref Bitmap BitmapToDraw)
        {
            // Nothing changes without a press or without a loaded image, and false reports that
            // nothing moved.
            if (mouseDown && _ImageManipulator.HasImage)
            {
                // Deltas are measured from the previous move, not from the press point. Moving
                // from (100,100) to (110,95) widens the window by 10 and lowers the center by 5.
                double deltaX = MouseX - lastX;
                double deltaY = MouseY - lastY;
                _ImageManipulator.CurrentDisplayParameters.WindowWidth += deltaX;
                _ImageManipulator.CurrentDisplayParameters.WindowCenter += deltaY;

                // After the deltas are applied, width is clamped to 0..65536 and center to
                // -65536..65536.
                if (_ImageManipulator.CurrentDisplayParameters.WindowWidth < 0) _ImageManipulator.CurrentDisplayParameters.WindowWidth = 0;
                if (_ImageManipulator.CurrentDisplayParameters.WindowWidth > 65536) _ImageManipulator.CurrentDisplayParameters.WindowWidth = 65536;

                if (_ImageManipulator.CurrentDisplayParameters.WindowCenter < -65536) _ImageManipulator.CurrentDisplayParameters.WindowCenter = -65536;
                if (_ImageManipulator.CurrentDisplayParameters.WindowCenter > 65536) _ImageManipulator.CurrentDisplayParameters.WindowCenter = 65536;
                
                // Storing the current position keeps the next delta incremental.
                lastX = MouseX;
                lastY = MouseY;
                return true;
            }
            else return false;
        }

    }
}
