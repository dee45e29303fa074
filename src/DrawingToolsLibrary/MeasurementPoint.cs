/*
 * Keeps one measurement point in three coordinate spaces tied to an ImageManipulator:
 * OriginalPoint in image pixels before flip, rotation and zoom, AbsolutePoint relative to the
 * image start, and RealPoint on the drawing surface. SetPointsByOriginal is the forward mapping
 * and is rerun after each shift or display change, so OriginalPoint is the value that carries over
 * across zoom, flip and rotation. The Point constructor maps a clicked position the other way.
 * UpdatePoints moves the point by screen deltas and keeps sub-pixel remainders between calls.
 */
using DICOMViewLibrary;
using System.Drawing;

namespace DrawingToolsLibrary
{
    public class MeasurementPoint
    {
        protected ImageManipulator _ImageManipulator;
        public Point RealPoint;
        public Point AbsolutePoint;
        public Point OriginalPoint;
        /// <summary>
        /// Fractions of an image pixel left over from rounding in UpdatePoints, each within half a
        /// pixel of zero.
        /// </summary>
        private double _XShiftRemainder;
        private double _YShiftRemainder;
        /// <summary>
        /// Each coordinate is rounded to a whole number, then multiplied by ScaleDownFactor and
        /// truncated: X 10.4 with factor 2 gives 10 * 2 = 20. AbsolutePoint is not set on this
        /// path.
        /// </summary>
        public MeasurementPoint(PointF position, ImageManipulator imgMan)
        {
            _ImageManipulator = imgMan;
            OriginalPoint = new Point((int)(System.Math.Round((double)position.X, 0) * _ImageManipulator.ScaleDownFactor),
                            (int)(System.Math.Round((double)position.Y, 0) * _ImageManipulator.ScaleDownFactor));
            SetPointsByOriginal();
        }
        /// <summary>
        /// Works in the reverse order of SetPointsByOriginal: RotatedStartPoint and zoom are
        /// removed first, and flip and rotation are handed to DisplayParameters.AdjustPoint last.
        /// At zoom 2 with start X 40, screen X 140 gives absolute 100 and 50 before the adjustment.
        /// With a null manipulator only RealPoint is set.
        /// </summary>
        public MeasurementPoint(Point position, ImageManipulator imgMan)
        {
            _ImageManipulator = imgMan;
            RealPoint = position;
            if (_ImageManipulator != null)
            {
                AbsolutePoint = new Point(position.X - _ImageManipulator.RotatedStartPoint.X, position.Y - _ImageManipulator.RotatedStartPoint.Y);
                OriginalPoint = new Point((int)System.Math.Round((double)(AbsolutePoint.X / _ImageManipulator.EffectiveZoom), 0),
                                    (int)System.Math.Round((double)(AbsolutePoint.Y / _ImageManipulator.EffectiveZoom), 0));
                OriginalPoint = DisplayParameters.AdjustPoint(_ImageManipulator.OriginalCenterPoint, OriginalPoint, _ImageManipulator.CurrentDisplayParameters.FlipHorizontally, _ImageManipulator.CurrentDisplayParameters.FlipVertically, _ImageManipulator.CurrentDisplayParameters.Rotate);
            }
        }
        /// <summary>
        /// Takes coordinates relative to the image start: the rounded values become AbsolutePoint,
        /// and RealPoint adds StartPoint, not RotatedStartPoint. OriginalPoint is left unchanged.
        /// </summary>
        public MeasurementPoint(double X, double Y, ImageManipulator imgMan)
        {
            _ImageManipulator = imgMan;
            AbsolutePoint = new Point((int)System.Math.Round(X, 0), (int)System.Math.Round(Y, 0));
            if (_ImageManipulator != null)
            {
                RealPoint = new Point((int)System.Math.Round(X, 0) + _ImageManipulator.StartPoint.X, (int)System.Math.Round(Y,0) + _ImageManipulator.StartPoint.Y);
            }
        }

        public void UpdatePoints(double XShift, double YShift)
        {

            // A screen shift becomes an image shift: 10 at zoom 2 moves 5 pixels. The part lost to
            // rounding is carried to the next call, so small shifts add up.
            double xShift = XShift / _ImageManipulator.EffectiveZoom + _XShiftRemainder;
            double yShift = YShift / _ImageManipulator.EffectiveZoom + _YShiftRemainder;
            int xStep = (int)System.Math.Round(xShift, 0);
            int yStep = (int)System.Math.Round(yShift, 0);
            _XShiftRemainder = xShift - xStep;
            _YShiftRemainder = yShift - yStep;
            OriginalPoint.X += xStep;
            OriginalPoint.Y += yStep;
            SetPointsByOriginal();
        }

        /// <summary>
        /// A move to a target, or a new drag, starts without the part carried from earlier shifts.
        /// </summary>
        public void ClearShiftRemainder()
        {
            _XShiftRemainder = 0;
            _YShiftRemainder = 0;
        }

        /// <summary>
        /// Recomputes RealPoint from OriginalPoint with the manipulator's current zoom, flip and
        /// rotation.
        /// </summary>
        public void ResetScale(double Factor)
        {
            SetPointsByOriginal();
        }
        
        /// <summary>
        /// Needs a non-null ImageManipulator. Flips mirror about OriginalCenterPoint: with centre X
        /// 100, X 30 becomes 30 + (100 - 30) * 2 = 170. Rotation about the same centre follows,
        /// then zoom is applied and rounded (170 at zoom 1.5 gives 255), then RotatedStartPoint is
        /// added (start X 20 gives RealPoint X 275). Only RealPoint changes; AbsolutePoint is not
        /// updated here.
        /// </summary>
        public void SetPointsByOriginal()
        {
            Point tmpPoint = OriginalPoint;
            if (_ImageManipulator.CurrentDisplayParameters.FlipHorizontally)
            {
                tmpPoint.X = OriginalPoint.X
                + (_ImageManipulator.OriginalCenterPoint.X - OriginalPoint.X) * 2;
            }
            if (_ImageManipulator.CurrentDisplayParameters.FlipVertically)
            {
                tmpPoint.Y = OriginalPoint.Y
                + (_ImageManipulator.OriginalCenterPoint.Y - OriginalPoint.Y) * 2;
            }
            if (_ImageManipulator.CurrentDisplayParameters.Rotate != DICOMCommon.eRotateDirection.RotateNone)
            {
                tmpPoint = DisplayParameters.RotatePoint(tmpPoint, _ImageManipulator.OriginalCenterPoint, _ImageManipulator.CurrentDisplayParameters.Rotate);
            }
            if (_ImageManipulator.EffectiveZoom!=1)
            {
                tmpPoint.X = (int)System.Math.Round(tmpPoint.X * _ImageManipulator.EffectiveZoom,0);
                tmpPoint.Y = (int)System.Math.Round(tmpPoint.Y * _ImageManipulator.EffectiveZoom,0);
            }
            
            RealPoint.X = tmpPoint.X + _ImageManipulator.RotatedStartPoint.X;
            RealPoint.Y = tmpPoint.Y + _ImageManipulator.RotatedStartPoint.Y;
        }
        /// <summary>
        /// Same flip and rotate steps as SetPointsByOriginal, but it starts from AbsolutePoint,
        /// mirrors about CenterPoint, applies no zoom and adds StartPoint instead of
        /// RotatedStartPoint.
        /// </summary>
        public void depr_SetRealPointByAbsolute()
        {
            Point AP = AbsolutePoint;
            if (_ImageManipulator.CurrentDisplayParameters.FlipHorizontally)
            {
                AP.X =  AbsolutePoint.X
                + (_ImageManipulator.CenterPoint.X - AbsolutePoint.X) * 2;
            }
            if (_ImageManipulator.CurrentDisplayParameters.FlipVertically)
            {
                AP.Y = AbsolutePoint.Y 
                + (_ImageManipulator.CenterPoint.Y - AbsolutePoint.Y) * 2;
            }
            if (_ImageManipulator.CurrentDisplayParameters.Rotate != DICOMCommon.eRotateDirection.RotateNone)
            {
                AP = DisplayParameters.RotatePoint(AP, _ImageManipulator.CenterPoint, _ImageManipulator.CurrentDisplayParameters.Rotate);
            }
            RealPoint.X = AP.X + _ImageManipulator.StartPoint.X;
            RealPoint.Y = AP.Y + _ImageManipulator.StartPoint.Y;
        }
    }
}
