/*
 * Zooms by vertical dragging. Each move of more than 5 pixels from the last reference point calls
 * ImageManipulator.Zoom with -10 when upward or +10 when downward. It also records a state from
 * which GetCursor picks the cursor resource. Pressing or releasing the mouse resets that state to
 * 0.
 */
using System.IO;
using System.Drawing;

namespace DICOMViewLibrary
{
    public class ZoomUserTool : IUserToolInterface
    {
        private ImageManipulator _ImageManipulator;

        bool mouseDown = false;
        int lastX;
        int lastY;
        /// <summary>
        /// 0 after a press or release, 1 after a Zoom(-10) step and 2 after a Zoom(+10) step; any
        /// other value falls back to the default cursor.
        /// </summary>
        private int _ZoomState;

        public ZoomUserTool(ImageManipulator imgMan)
        {
            this._ImageManipulator = imgMan;
        }

        public UserTools GetMyType()
        {
            return UserTools.Zoom;
        }

        public MemoryStream GetCursor()
        {
            switch (_ZoomState)
            {
                case 0:
                    return new MemoryStream(Properties.ImageManipulatorResources.ZoomCursor);
                case 1:
                    return new MemoryStream(Properties.ImageManipulatorResources.ZoomOutCursor);
                case 2:
                    return new MemoryStream(Properties.ImageManipulatorResources.ZoomInCursor);
                default:
                    return new MemoryStream(Properties.ImageManipulatorResources.ZoomCursor);
            }
        }

        public void MouseDown(int MouseX, int MouseY)
        {
            mouseDown = true;
            lastX = MouseX;
            lastY = MouseY;
            _ZoomState = 0;

        }

        public void MouseUp(int MouseX, int MouseY)
        {
            mouseDown = false;
            _ZoomState = 0;


        }

        /// <summary>
        /// The step is fixed at 10 no matter how far the pointer moved. Example: moving from y=100
        /// to y=130 makes one Zoom(+10) call, not three.
        /// </summary>
        public bool MouseMove(int MouseX, int MouseY, ref Bitmap BitmapToDraw)
        {
            if (mouseDown && _ImageManipulator.HasImage)
            {
                double deltaY = MouseY - lastY;
                double deltaX = MouseX - lastX;

                int zoomVal = 10;

                if (deltaY < -5)
                {
                    _ImageManipulator.Zoom(-zoomVal, ref BitmapToDraw);
                    _ZoomState = 1;
                }
                else if (deltaY > 5)
                {
                    _ImageManipulator.Zoom(zoomVal, ref BitmapToDraw);
                    _ZoomState = 2;
                }
                else
                {
                    return false;
                }

                // Updated only after a zoom step, so moves of 5 pixels or less add up until they
                // pass the threshold.
                lastX = MouseX;
                lastY = MouseY;
                return true;

            }
            else return false;
        }
    }
}
