/*
 * Moves the displayed image by dragging. MouseDown records the press point, and each MouseMove
 * compares the pointer with that point. Only when the image does not fit the view, an image is
 * present, the move exceeds 5 pixels on either axis and the manipulator allows the new shift are
 * the display shift and start point moved by the delta. A true result tells the caller to redraw.
 */
using System;
using System.IO;
using System.Drawing;

namespace DICOMViewLibrary
{
    public class PanUserTool : IUserToolInterface
    {
        private ImageManipulator _ImageManipulator;

        /// <summary>
        /// Set on press and cleared on release; moves without a press are ignored.
        /// </summary>
        bool mouseDown = false;
        int lastX;
        int lastY;

        public PanUserTool(ImageManipulator imgMan)
        {
            this._ImageManipulator = imgMan;
        }

        public MemoryStream GetCursor()
        {
            return new MemoryStream(Properties.ImageManipulatorResources.PanCursor);
        }

        public UserTools GetMyType()
        {
            return UserTools.Pan;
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
            if (_ImageManipulator.ImageNotFit() == true)
            {
                if (mouseDown && _ImageManipulator.HasImage)
                {
                    // The delta is measured from the last applied point rather than the previous
                    // event, so small moves add up until they pass the threshold.
                    double deltaY = MouseY - lastY;
                    double deltaX = MouseX - lastX;

                    // Ignore small drift from the start point.
                    if (Math.Abs(deltaX) > 5 || Math.Abs(deltaY) > 5)
                    {

                        // Check if all the image will be visible.
                        if (_ImageManipulator.IsShiftAllowed(_ImageManipulator.CurrentDisplayParameters.ShiftX + (int)deltaX, _ImageManipulator.CurrentDisplayParameters.ShiftY + (int)deltaY))
                        {

                            // The shift is tested with IsShiftAllowed before it is stored, so a
                            // rejected move leaves the display parameters unchanged.
                            _ImageManipulator.CurrentDisplayParameters.ShiftX += (int)deltaX;
                            _ImageManipulator.CurrentDisplayParameters.ShiftY += (int)deltaY;

                            _ImageManipulator.ShiftStartPoint((int)deltaX, (int)deltaY);

                            // Example: after a press at (100,100), a move to (103,102) changes
                            // nothing; a move to (107,100) shifts the image by (7,0) and makes
                            // (107,100) the new reference.
                            lastX = MouseX;
                            lastY = MouseY;
                            // Move the image by the value of what moved.
                            return true;
                        }
                    }
                }
                // Returned when no shift was applied, so the caller skips redrawing.
                return false;
            }
            else return false;
        }
    }
}
