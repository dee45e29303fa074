/*
 * Measures circles from two image points, taking the first as the centre and the distance to the
 * second as the radius. The base class returns diameter and area in pixel units. The calibrated
 * subclass first scales the points by the source's pixel spacing. The two subclasses' IsAvailable
 * checks are exact opposites, so exactly one of them applies to a given Source.
 */
using System;
using System.Drawing;

namespace DICOMViewerDAL
{
    internal class CircleCalculation : ICalculation
    {
        public ImageFile Source
        {
            get; set;
        }
        public CalculationType MyType
        {
            get; set;
        }

        public virtual bool IsAvailable
        {
            get
            {
                // The base class is never available, so callers must pick one of the two
                // subclasses.
                return false;
            }
        }

        public virtual double Calculate(PointF imagePoint)
        {
            return 0;
        }

        public virtual double Calculate(PointF pnt1, PointF pnt2)
        {
            // The point distance is the radius; for example, (0,0) and (3,4) give 5, so the method
            // returns a diameter of 10.
            double c = Functions.CalculateDistanceBetweenTwoPoints(pnt1.X, pnt1.Y, pnt2.X, pnt2.Y);
            return (2 * c);
        }

        public virtual double Calculate(PointF pnt1, PointF pnt2, PointF pnt3)
        {
            return 0;
        }

        public virtual double CalculateArea(PointF pnt1, PointF pnt2)
        {
            double c = Functions.CalculateDistanceBetweenTwoPoints(pnt1.X, pnt1.Y, pnt2.X, pnt2.Y);
            // With the same points, the area is π·25 ≈ 78.54.
            return (Math.PI * c * c);
        }

        public virtual double CalculateArea(PointF pnt1, PointF pnt2, PointF pnt3, PointF pnt4)
        {
            return 0;
        }

        public bool LoadCurrentDICOMObject()
        {
            return true;
        }
    }

    internal class CalibratedCircleCalculation : CircleCalculation
    {
        private PointF CalibratePoint(PointF point)
        {
            // Source must be set before this runs; a spacing of 0.5 maps (3,4) to (1.5,2).
            double x = point.X * Source.PixelSpacingX;
            double y = point.Y * Source.PixelSpacingY;
            return new PointF((float)x, (float)y);
        }

        public override bool IsAvailable
        {
            get
            {
                // A spacing of -1 marks a missing calibration for that axis.
                return Source.PixelSpacingX != -1 && Source.PixelSpacingY != -1;
            }
        }
        public override double Calculate(PointF pnt1, PointF pnt2)
        {
            PointF pointMM1 = CalibratePoint(pnt1);
            PointF pointMM2 = CalibratePoint(pnt2);
            return base.Calculate(pointMM1, pointMM2);
        }
        public override double CalculateArea(PointF pnt1, PointF pnt2)
        {
            PointF pointMM1 = CalibratePoint(pnt1);
            PointF pointMM2 = CalibratePoint(pnt2);
            double result=base.CalculateArea(pointMM1, pointMM2);
            // The calibrated area is divided by 100; with a radius of 2.5 this gives 19.63/100 ≈
            // 0.196.
            return result/100.0;
        }
    }

    internal class NonCalibratedCircleCalculation : CircleCalculation
    {
        public override bool IsAvailable
        {
            get
            {
                // Available when either spacing is missing, which is exactly when the calibrated
                // class is not.
                return (Source.PixelSpacingX==-1) || (Source.PixelSpacingY==-1);
            }
        }
    }
}
