/*
 * Holds one view's window, zoom, pan, flip and rotation settings, and maps points through the same
 * flips and right-angle rotations about a centre.
 */
namespace DICOMViewLibrary
{
	using System;
	using System.Drawing;

	public class DisplayParameters
	{
		public double WindowCenter;
		public double WindowWidth;
		public float Zoom;
		public int ShiftX;
		public int ShiftY;
		public bool FittedToScreen;
		public bool OneToOne;
		public double InitialWindowCenter;
		public double InitialWindowWidth;
		public bool FlipHorizontally;
		public bool FlipVertically;
		public int Rotate;	// 0 - no rotation, 90 - rotated 90 degrees, 180 - rotated 180 degrees, 270 - rotated 270 degrees

		public DisplayParameters()
		{
			WindowCenter = 0;
			WindowWidth = 0;
			Zoom = 1;
			ShiftX = 0;
			ShiftY = 0;
			FittedToScreen = false;
			OneToOne = false;
			InitialWindowCenter = 0;
			InitialWindowWidth = 0;
			FlipHorizontally = false;
			FlipVertically = false;
			Rotate = 0;
		}

		/// <summary>
		/// Mirrors the point through the centre, then rotates it. At 0 or 180 each flip acts on its
		/// own axis. At 90 or 270 the flips act on the swapped axis and the turn is Rotate + 180,
		/// so 90 turns by 270 and 270 by 450, a quarter turn. Any other Rotate value returns the
		/// point unchanged.
		/// </summary>
		public static Point AdjustPoint(Point centerPoint, Point pointToRotate, bool FlipHorizontally, bool FlipVertically, int Rotate)
		{
			Point dummy;

			dummy = pointToRotate;
			if (FlipHorizontally)
			{
				if ((Rotate == 0) || (Rotate == 180))
					dummy.X = pointToRotate.X + (centerPoint.X - pointToRotate.X) * 2;
			}
			if (FlipVertically)
			{
				if ((Rotate == 0) || (Rotate == 180))
					dummy.Y = pointToRotate.Y + (centerPoint.Y - pointToRotate.Y) * 2;
			}

			if (Rotate != 0)
			{
				switch (Rotate)
				{
					case 90:
					case 270:
						if (FlipHorizontally)
						{
							dummy.Y = pointToRotate.Y + (centerPoint.Y - pointToRotate.Y) * 2;
						}
						if (FlipVertically)
						{
							dummy.X = pointToRotate.X + (centerPoint.X - pointToRotate.X) * 2;
						}
						dummy = RotatePoint(dummy, centerPoint, Rotate + 180);
						break;
					case 180:
						dummy = RotatePoint(dummy, centerPoint, Rotate);
						break;
				}
			}

			return dummy;

		}

		/// <summary>
		/// With screen Y growing downward, a positive angle turns clockwise. Rotating (150, 120) by
		/// 180 degrees about (100, 100) gives about (50, 80), and the int casts truncate toward
		/// zero rather than round.
		/// </summary>
		public static Point RotatePoint(Point pointToRotate, Point centerPoint, double angleInDegrees)
		{
			double angleInRadians = angleInDegrees * (Math.PI / 180);
			double cosTheta = Math.Cos(angleInRadians);
			double sinTheta = Math.Sin(angleInRadians);
			return new Point
			{
				X =
					(int)
					(cosTheta * (pointToRotate.X - centerPoint.X) -
					sinTheta * (pointToRotate.Y - centerPoint.Y) + centerPoint.X),
				Y =
					(int)
					(sinTheta * (pointToRotate.X - centerPoint.X) +
					cosTheta * (pointToRotate.Y - centerPoint.Y) + centerPoint.Y)
			};
		}
	}
}
