/*
 * Steps through frames by vertical dragging. After MouseDown records the press point, a move of
 * more than 20 pixels up calls the ScrollImage delegate with false and one of more than 20 pixels
 * down calls it with true. The reference point then moves to the pointer, so each further step
 * needs another 20 pixels.
 */
using System.IO;
using System.Drawing;

namespace DICOMViewLibrary
{
    public class ScrollUserTool : IUserToolInterface
    {
        private ImageManipulator _ImageManipulator;

        bool mouseDown = false;
        int lastX;
        int lastY;


        /// <summary>
        /// Set from outside; while it is null, a drag past the threshold calls nothing but still
        /// resets the reference point and returns true.
        /// </summary>
        private ScrollImage _ScrollImage = null;
        public ScrollImage ScrollImage
        {
            get
            {
                return _ScrollImage;
            }
            set
            {
                _ScrollImage = value;
            }
        }

        public ScrollUserTool(ImageManipulator imgMan)
        {
            this._ImageManipulator = imgMan;
        }

        public MemoryStream GetCursor()
        {
            return new MemoryStream(Properties.ImageManipulatorResources.ScrollCursor);
        }

        public UserTools GetMyType()
        {
            return UserTools.Scroll;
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

        /// <summary>
        /// deltaX is computed but not used; only vertical movement matters.
        /// </summary>
        public bool MouseMove(int MouseX, int MouseY, ref Bitmap BitmapToDraw)
        {
            if (mouseDown)
            {
                double deltaY = MouseY - lastY;
                double deltaX = MouseX - lastX;

                // Example: after a press at y=200, a move to y=175 gives deltaY -25 and calls
                // ScrollImage(false), while a move to y=185 gives -15 and does nothing.
                if (deltaY < -20)
                {
                    //NEXT FRAME
                    if (_ScrollImage != null)
                    {
                        _ScrollImage(false);
                    }
                }
                else if (deltaY > 20)
                {
                    //PREVIOUS FRAME
                    if (_ScrollImage != null)
                    {
                        _ScrollImage(true);
                    }
                }
                else
                {
                    return false;
                }

                lastX = MouseX;
                lastY = MouseY;
                return true;
            }
            else return false;
        }
    }
}
