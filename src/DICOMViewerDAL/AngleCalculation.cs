using System;
using System.Drawing;

namespace DICOMViewerDAL
{
    /// <summary>
    /// Computes the angle at vertex pnt2 between the rays to pnt1 and pnt3, in whole degrees from 0
    /// to 180.
    /// </summary>
    public class AngleCalculation : ICalculation
    {
        public ImageFile Source
        {
            get;
            set;
        }

        public CalculationType MyType { get; set; }


        public bool IsAvailable
        {
            get
            {
                return true;
            }
        }

        public AngleCalculation()
        {
            MyType = CalculationType.Angle;
        }

        /// <summary>
        /// No implementation
        /// </summary>
        /// <param name="imagePoint"></param>
        /// <returns></returns>
        public virtual double Calculate(PointF imagePoint)
        {
            return 0;
        }
        /// <summary>
        /// No implementation
        /// </summary>
        /// <param name="pnt1"></param>
        /// <param name="pnt2"></param>
        /// <returns></returns>
        public double Calculate(PointF pnt1, PointF pnt2)
        {
            // Returns -1 for any input, because an angle needs three points.
            return -1;
        }

        public double Calculate(PointF pnt1, PointF pnt2, PointF pnt3)
        {
            double x2 = pnt2.X, y2 = pnt2.Y;
            double x1 = pnt1.X, y1 = pnt1.Y;
            double x3 = pnt3.X, y3 = pnt3.Y;

            double dx21 = x1 - x2;
            double dy21 = y1 - y2;
            double dx31 = x3 - x2;
            double dy31 = y3 - y2;

            // Both directions swap the Atan2 arguments the same way, so their difference keeps its
            // magnitude. The result is rounded to whole degrees before folding. For pnt1 (1,0),
            // pnt2 (0,0) and pnt3 (0,1), this gives 90 - 0 = 90.
            double angle = Math.Abs(Math.Round((Math.Atan2(dx21, dy21) - Math.Atan2(dx31, dy31)) * 180 / Math.PI));

            // The raw difference can reach 360, so values above 180 are folded to the interior
            // angle. For example, 270 becomes 90.
            return angle > 180 ? 360 - angle : angle;
        }


        /// <summary>
        /// Load the CURRENT DICOM Object
        /// Not used in this calculation
        /// </summary>
        /// <returns></returns>
        public bool LoadCurrentDICOMObject()
        {
            return true;
        }

        /// <summary>
        /// Calculate the area between two given points using this calculation
        /// </summary>
        public double CalculateArea(PointF pnt1, PointF pnt2)
        {
            return 0;
        }

        public double CalculateArea(PointF pnt1, PointF pnt2, PointF pnt3, PointF pnt4)
        {
            return 0;
        }
    }
}
