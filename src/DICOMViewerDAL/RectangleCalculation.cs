/*
 * Measures lengths and rectangle areas from image points for the ICalculation interface, taking
 * every side length from Functions.CalculateDistanceBetweenTwoPoints.
 */
using System.Drawing;

namespace DICOMViewerDAL
{
    class RectangleCalculation:ICalculation
    {
        public ImageFile Source { get; set; }
        public CalculationType MyType { get; set; }

        public bool IsAvailable { get { return true; } }

        public double Calculate(PointF imagePoint)
        {
            return 0;
        }
        /// <summary>
        /// Both CalculateArea overloads use this to measure each side.
        /// </summary>
        public double Calculate(PointF pnt1, PointF pnt2)
        {
            return Functions.CalculateDistanceBetweenTwoPoints(pnt1.X, pnt1.Y, pnt2.X, pnt2.Y);
        }

        public double Calculate(PointF pnt1, PointF pnt2, PointF pnt3)
        {
            return 0;
        }

        /// <summary>
        /// pnt1 and pnt2 are opposite corners of an axis-aligned rectangle, and the sides run from
        /// pnt1 to (pnt1.X, pnt2.Y) and to (pnt2.X, pnt1.Y). With straight-line distance, (0, 0)
        /// and (4, 3) give sides 3 and 4 and an area of 12, whatever the corner order.
        /// </summary>
        public double CalculateArea(PointF pnt1, PointF pnt2)
        {
            PointF lefttop = pnt1;
            PointF leftbottom = new PointF(pnt1.X, pnt2.Y);
            PointF rigthTop = new PointF(pnt2.X, pnt1.Y);
            PointF rightbottom = pnt2;
            double firstSide = Calculate(lefttop, leftbottom);
            double secondSide = Calculate(lefttop, rigthTop);
            return firstSide * secondSide;


        }

        /// <summary>
        /// pnt2 and pnt3 must be the two corners next to pnt1, because the sides measured are pnt1
        /// to pnt2 and pnt1 to pnt3.
        /// </summary>
        public double CalculateArea(PointF pnt1, PointF pnt2, PointF pnt3, PointF pnt4)
        {
            double firstSide = Calculate(pnt1, pnt2);
            double secondSide = Calculate(pnt1, pnt3);
            return firstSide * secondSide;
        }

        public bool LoadCurrentDICOMObject()
        {
            return true;
        }
    }
}
