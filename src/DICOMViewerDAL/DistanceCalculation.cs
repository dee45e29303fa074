using System.Drawing;
using DICOMIZERInterfaces;

namespace DICOMViewerDAL
{
    /// <summary>
    /// Distance between two points; results here are in pixels.
    /// </summary>
    internal class DistanceCalculation : ICalculation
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
                return false;
            }
        }

        public virtual double Calculate(PointF imagePoint)
        {
            return 0;
        }

        public virtual double Calculate(PointF pnt1, PointF pnt2)
        {
            return Functions.CalculateDistanceBetweenTwoPoints(pnt1.X, pnt1.Y, pnt2.X, pnt2.Y);
        }

        public virtual double Calculate(PointF pnt1, PointF pnt2, PointF pnt3)
        {
            return 0;
        }

        public virtual double CalculateArea(PointF pnt1, PointF pnt2)
        {
            return 0;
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

    /// <summary>
    /// Distance in millimetres from the image's pixel spacing.
    /// </summary>
    internal class CalibratedDistanceCalculation : DistanceCalculation
    {
        public override bool IsAvailable
        {
            get
            {
                return Source.PixelSpacingX != -1 && Source.PixelSpacingY != -1;
            }
        }
        public override double Calculate(PointF pnt1, PointF pnt2)
        {
            // Each axis is scaled by its own spacing, so non-square pixels are handled.
            return Functions.CalculateDistanceBetweenTwoPoints(pnt1.X * Source.PixelSpacingX, pnt1.Y * Source.PixelSpacingY,
                                                               pnt2.X * Source.PixelSpacingX, pnt2.Y * Source.PixelSpacingY);
        }
    }

    internal class NonCalibratedDistanceCalculation : DistanceCalculation
    {
        public override bool IsAvailable
        {
            get
            {
                return (Source.PixelSpacingX == -1) || (Source.PixelSpacingY == -1);
            }
        }
    }

    /// <summary>
    /// Distance in millimetres inside one ultrasound region, from the region's physical deltas.
    /// Points outside every region, or in two different regions, give 0.
    /// </summary>
    internal class US2DDistanceCalculation : DistanceCalculation
    {
        public override bool IsAvailable
        {
            get
            {
                return Source.USRegionsList != null && Source.USRegionsList.Count > 0;
            }
        }
        public override double Calculate(PointF pnt1, PointF pnt2)
        {
            foreach (IUSRegion reg in Source.USRegionsList)
            {
                RectangleF area = reg.RegionLocationValue;
                if (area.Contains(pnt1) && area.Contains(pnt2))
                    return Functions.CalculateDistanceBetweenTwoPoints(pnt1.X * reg.PhysicalDeltaX, pnt1.Y * reg.PhysicalDeltaY,
                                                                       pnt2.X * reg.PhysicalDeltaX, pnt2.Y * reg.PhysicalDeltaY);
            }
            return 0;
        }
    }

    /// <summary>
    /// Ellipse given by the two ends of its major axis and the two ends of its minor axis; results
    /// here are in pixels.
    /// </summary>
    internal class EllipseCalculation : DistanceCalculation
    {
        /// <summary>
        /// Axes of 10 and 4 give an area of about 31.42.
        /// </summary>
        public override double CalculateArea(PointF pnt1, PointF pnt2, PointF pnt3, PointF pnt4)
        {
            return System.Math.PI * (Calculate(pnt1, pnt2) / 2) * (Calculate(pnt3, pnt4) / 2);
        }
    }

    internal class CalibratedEllipseCalculation : EllipseCalculation
    {
        private PointF CalibratePoint(PointF point)
        {
            return new PointF((float)(point.X * Source.PixelSpacingX), (float)(point.Y * Source.PixelSpacingY));
        }

        public override bool IsAvailable
        {
            get
            {
                return Source.PixelSpacingX != -1 && Source.PixelSpacingY != -1;
            }
        }
        public override double Calculate(PointF pnt1, PointF pnt2)
        {
            return base.Calculate(CalibratePoint(pnt1), CalibratePoint(pnt2));
        }
        public override double CalculateArea(PointF pnt1, PointF pnt2, PointF pnt3, PointF pnt4)
        {
            // The axes are in millimetres (Calculate is calibrated); square millimetres to square
            // centimetres.
            return base.CalculateArea(pnt1, pnt2, pnt3, pnt4) / 100.0;
        }
    }

    internal class NonCalibratedEllipseCalculation : EllipseCalculation
    {
        public override bool IsAvailable
        {
            get
            {
                return (Source.PixelSpacingX == -1) || (Source.PixelSpacingY == -1);
            }
        }
    }
}
