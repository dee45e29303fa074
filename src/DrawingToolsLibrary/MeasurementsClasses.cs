/*
 * Maps a measurement tool choice to a new tool object, and converts an ultrasound region's image
 * coordinates into on-screen rectangles. The factory passes the shared measurement info and
 * analysis function to the tool class that matches the identifier, and returns null for any
 * identifier it does not handle. USRegionView reads the image manipulator's start point and
 * current relation each time SetArea runs. SetArea must therefore be called again after the
 * display scale or position changes, or its rectangles go stale.
 */
using System;
using System.Linq;
using DICOMViewerDAL;
using DICOMIZERInterfaces;


namespace DrawingToolsLibrary
{
    public static class UIToolFactory
    {
        /// <summary>
        /// Every recognized tool receives the same MCI and analysis function; Distance maps to
        /// LineTool and CurvedSpline maps to CubicSplineTool. An identifier outside the listed
        /// cases reaches the default branch and returns null, so callers must handle that result.
        /// </summary>
        public static UIToolInterface CreateUITool(MeasurementTools toolID, MeasurementCommonInfo MCI, AnalysisFunction pAnalysisFunction)
        {
            UIToolInterface NewTool = null;
            switch (toolID)
            {
                case MeasurementTools.Distance:
                    NewTool = new LineTool(MCI, pAnalysisFunction);
                    break;
                case MeasurementTools.Density:
                    NewTool = new DensityTool(MCI, pAnalysisFunction);
                    break;
                case MeasurementTools.Angle:
                    NewTool = new AngleTool(MCI, pAnalysisFunction);
                    break;
                case MeasurementTools.Text:
                    NewTool = new TextTool(MCI, pAnalysisFunction);
                    break;
                case MeasurementTools.Ellipse:
                    NewTool = new EllipseTool(MCI, pAnalysisFunction);
                    break;
                case MeasurementTools.Circle:
                    NewTool = new CircleTool(MCI, pAnalysisFunction);
                    break;
                case MeasurementTools.LinearSpline:
                    NewTool = new LinearSplineTool(MCI, pAnalysisFunction);
                    break;
                case MeasurementTools.CurvedSpline:
                    NewTool = new CubicSplineTool(MCI, pAnalysisFunction);
                    break;
                default:
                    break;
            }
            return NewTool;
        }
    }



    /// <summary>
    /// On-screen area of an ultrasound region of the displayed image.
    /// </summary>
    public class USRegionView
    {

        /// <summary>
        /// Region rectangle in screen pixels, rebuilt by SetArea.
        /// </summary>
        private System.Drawing.RectangleF _bounds;
        /// <summary>
        /// Enlarged copy of _bounds, also rebuilt by SetArea.
        /// </summary>
        private System.Drawing.RectangleF _boundsWithMargins;

        /// <summary>
        /// Initializes a new instance of the <see cref="USRegionView"/> class.
        /// </summary>
        /// <param name="reg">The region.</param>
        /// <param name="imgMan">The image manipulator.</param>
        public USRegionView(DICOMIZERInterfaces.IUSRegion reg, DICOMViewLibrary.ImageManipulator imgMan)
        {
            // SetArea reads both fields, so they are assigned before it is called.
            _ImageManipulator = imgMan;
            _reg = reg;
            SetArea();
        }

        /// <summary>
        /// This method sets the area ie. scales the X andY absolue position and Width and heigth.
        /// </summary>
        public void SetArea()
        {
            // Top-left corner: the region origin is scaled by CurrentRelation, rounded to whole
            // pixels, then offset by the image start point. For example, start point (10, 20),
            // relation 0.5 and region origin (100, 40) give ab = (60, 40).
            System.Drawing.Point ab = new System.Drawing.Point(
                _ImageManipulator.StartPoint.X + (int)Math.Round(_reg.RegionLocationValue.X * _ImageManipulator.CurrentRelation, 0),
                _ImageManipulator.StartPoint.Y + (int)Math.Round(_reg.RegionLocationValue.Y * _ImageManipulator.CurrentRelation, 0));

            // Bottom-right corner: the scaled width and height are rounded separately and added to
            // ab. A region 50 wide at relation 0.5 therefore ends 25 pixels to the right of ab.
            System.Drawing.Point cd = new System.Drawing.Point(
                ab.X + (int)Math.Round(_reg.RegionLocationValue.Width * _ImageManipulator.CurrentRelation, 0),
                ab.Y + (int)Math.Round(_reg.RegionLocationValue.Height * _ImageManipulator.CurrentRelation, 0));

            int X1, Y1;
            int width, height;

            // Points are calculated to keep at the top-left corner while converting from one relation to another.
            X1 = ab.X;
            Y1 = ab.Y;



            // Width and height are taken back from the two corners, so they carry the rounding of
            // the scaled size.
            width = cd.X - ab.X;
            height = cd.Y - ab.Y;



            // Half the catching-rectangle size; integer division drops any odd remainder.
            int Delta = StaticRepository.CatchingRectangleSize / 2;

            _bounds = new System.Drawing.RectangleF((float)X1, (float)Y1, (float)width, (float)height);

            // This rectangle is shifted up and left by Delta and grown by a fixed 20 pixels in
            // each dimension, independent of Delta.
            _boundsWithMargins = new System.Drawing.RectangleF((float)X1 - Delta, (float)Y1 - Delta, (float)width + 20, (float)height + 20);

        }



        #region IUSRegion

        /// <summary>
        /// Gets the ultrasound region.
        /// </summary>
        /// <value>The ultrasound region.</value>
        public DICOMIZERInterfaces.IUSRegion USRegion { get { return _reg; } }

        public System.Drawing.RectangleF RegionPixelArea { get { return _bounds; } }
        public System.Drawing.RectangleF RegionPixelAreaWithMargins { get { return _boundsWithMargins; } }

        private DICOMViewLibrary.ImageManipulator _ImageManipulator;

        private DICOMIZERInterfaces.IUSRegion _reg;
        #endregion

    }

}
