/*
 * Cine tool that takes no part in mouse interaction: it only owns a CineParameters sized to the
 * image manipulator's frame count, which callers read or replace through CurrentCineParameters.
 */
using System.Drawing;
using System.IO;

namespace DICOMViewLibrary
{
    public class CineUserTool : IUserToolInterface
    {
        private ImageManipulator _ImageManipulator;

        private CineParameters _CurrentParameters;
        public CineParameters CurrentCineParameters
        {
            get { return _CurrentParameters; }
            set { _CurrentParameters = value; }
        }
        /// <summary>
        /// No custom cursor is supplied; null is returned.
        /// </summary>
        public MemoryStream GetCursor() { return null; }

        public CineUserTool(ImageManipulator imgMan)
        {
            _ImageManipulator = imgMan;
            _CurrentParameters = new CineParameters(imgMan.FramesCount);
        }

        public UserTools GetMyType()
        {
            return UserTools.Cine;
        }

        public void MouseDown(int MouseX, int MouseY)
        {
        }

        public void MouseUp(int MouseX, int MouseY)
        {
        }

        /// <summary>
        /// Always returns false, so moving the mouse never reports a change.
        /// </summary>
        public bool MouseMove(int MouseX, int MouseY, ref Bitmap BitmapToDraw)
        {
            return false;
        }
    }
}
