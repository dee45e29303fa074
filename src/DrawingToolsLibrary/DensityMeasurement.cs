/*
 * Implements a single-point density measurement: one click places a cross with a value label 2 px
 * right of and 15 px above it. Every view change or drag moves the point, then the cross and label
 * are repositioned with that same offset. Calculate stores the point in original image coordinates
 * and shows the analysis value for it, or N/A when any step fails. Other constructors rebuild the
 * measurement from a saved annotation point or from a stored Measurement.
 */
using System;
using DICOMViewerDAL;
using System.Linq;
using System.Drawing;

namespace DrawingToolsLibrary
{
    public class DensityMeasurement : UIMeasurementBase, UIMeasurementInterface
    {
        #region Private Members

        private MeasurementPoint _crossPoint;
        public MeasurementPoint CrossPoint { get => _crossPoint; }
        private CrossGraphic _cross;
        private LabelGraphic _ValueText;
        #endregion
        #region  test
        Random _random = new Random();
        #endregion
        #region Ctor
        public DensityMeasurement(Point MousePosition, DensityTool pDensityTool, MeasurementCommonInfo MCI, ToolCurrentData pCurrentData) : base(MCI, pCurrentData)
        {
            // A single click completes the measurement.
            _DrawingClicksAmount = 1;
            _mesTool = pDensityTool;
            _crossPoint = new MeasurementPoint(MousePosition, MCI.iImageManipulator);
            _Points.Add(_crossPoint);

            _cross = MCI.GDI.AddCross(_graphic_objects, _crossPoint.RealPoint, StaticRepository.CrossSize, Color.YellowGreen, Color.Orange, StaticRepository.LineWidth, GraphicPart.Point);
            // The label is anchored at (+2, -15) from the cross; every repositioning below repeats
            // this offset.
            _ValueText = MCI.GDI.AddLabel(_graphic_objects, new Point(_crossPoint.RealPoint.X + 2, _crossPoint.RealPoint.Y - 15), Size.Empty, "", Color.Cyan, StaticRepository.LineWidth, false);
        }
        public DensityMeasurement(PointF point, MeasurementCommonInfo mci, ToolCurrentData currentData, UIToolInterface pTool, string gspsPath) : base(mci, currentData)
        {
            _mesTool = pTool;
            InteractiveCalculation = true;
            GSPSPath = gspsPath;
            _crossPoint = new MeasurementPoint(point, mci.iImageManipulator);

            _Points.Add(_crossPoint);

            _cross = MCI.GDI.AddCross(_graphic_objects, _crossPoint.RealPoint, StaticRepository.CrossSize, Color.OrangeRed, Color.Orange, StaticRepository.LineWidth, GraphicPart.Point);
            _ValueText = MCI.GDI.AddLabel(_graphic_objects, new Point(_crossPoint.RealPoint.X + 2, _crossPoint.RealPoint.Y - 15), Size.Empty, "", Color.Cyan, StaticRepository.LineWidth, false);
        }

        /// <summary>
        /// Built through the base constructor from a stored measurement; no cross or label is
        /// created here.
        /// </summary>
        public DensityMeasurement(Measurement mes, DensityTool pDensityTool, MeasurementCommonInfo MCI, double Zoom, ToolCurrentData pCurrentData) : base(MCI, mes, pDensityTool, Zoom, pCurrentData)
        {
            _DrawingClicksAmount = 1;
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// The base moves the point, then the cross and label follow at the fixed offset.
        /// </summary>
        public override void ResetScale(double Factor)
        {
            base.ResetScale(Factor);
            _cross.UpdatePosition(_crossPoint.RealPoint);
            _ValueText.UpdatePosition(new Point(_crossPoint.RealPoint.X + 2, _crossPoint.RealPoint.Y - 15));
        }
        public override void SetFlipRotate()
        {
            base.SetFlipRotate();
            _cross.UpdatePosition(_crossPoint.RealPoint);
            _ValueText.UpdatePosition(new Point(_crossPoint.RealPoint.X + 2, _crossPoint.RealPoint.Y - 15));
        }
        /// <summary>
        /// Removes only the label graphics from the display; the cross stays.
        /// </summary>
        public override void RemoveLabels()
        {
            foreach (var c in _graphic_objects.Where(o => o is LabelGraphic))
                MCI.GDI.RemoveGraphicObject(c);
        }
        public override void Shift(double ShiftX, double ShiftY)
        {
            base.Shift(ShiftX, ShiftY);
            _cross.UpdatePosition(_crossPoint.RealPoint);
            _ValueText.UpdatePosition(new Point(_crossPoint.RealPoint.X + 2, _crossPoint.RealPoint.Y - 15));
        }
        public override void Zoom(double Zoom)
        {
            base.Zoom(Zoom);
            _cross.UpdatePosition(_crossPoint.RealPoint);
            _ValueText.UpdatePosition(new Point(_crossPoint.RealPoint.X + 2, _crossPoint.RealPoint.Y - 15));
        }
        public override void OnDrawingClick(Point MousePosition, int ClicksNumber, double Zoom, out bool IsLastClick)
        {
            base.OnDrawingClick(MousePosition, ClicksNumber, Zoom, out IsLastClick);
        }

        public override void Calculate(bool AddPoints, double Zoom, bool FromMouseUp)
        {
            BeforeSave(AddPoints, Zoom);

            // When updating rather than adding points, the stored point is overwritten with
            // original coordinates divided by ScaleDownFactor.
            if (!AddPoints)
            {
                _DBMeasurement.Points[0].X = _crossPoint.OriginalPoint.X / MCI.iImageManipulator.ScaleDownFactor;
                _DBMeasurement.Points[0].Y = _crossPoint.OriginalPoint.Y / MCI.iImageManipulator.ScaleDownFactor;
            }
            PointF point = new PointF((float)_crossPoint.OriginalPoint.X, (float)_crossPoint.OriginalPoint.Y);
            // Any exception from getting the frame bitmap, reading the pixel (GetPixel throws for
            // coordinates outside the bitmap) or the analysis call skips storing a value and shows
            // N/A.
            try
            {

                Bitmap bitmap = MCI.iImageManipulator.GetCurrentFrameBitmap();
                Color pixelColor = bitmap.GetPixel((int)Math.Round(point.X, 0), (int)Math.Round(point.Y, 0));
                // Value for the point in original coordinates, stored under its spec ID before the
                // label shows the measurement's display string.
                var cr = myCurrentData.myAnalysisFunction.Calculate(point);
                _DBMeasurement.AddValue((int)cr.spec.MeasurementSpecID, cr.Value);
                _ValueText.UpdateText(_DBMeasurement.DisplayString);
            }
            catch (Exception)
            {
                _ValueText.UpdateText("N/A");
            }
        }

        #endregion

        /// <summary>
        /// Dragging moves the single point and repositions the cross and label directly.
        /// </summary>
        public override void UpdateShapes(Point oldMousePosition, Point newMousePosition)
        {
            var shifts = CalculateShifts(oldMousePosition, newMousePosition);
            var ShiftX = shifts.X;
            var ShiftY = shifts.Y;
            _crossPoint.UpdatePoints(ShiftX, ShiftY);
            _cross.UpdatePosition(_crossPoint.RealPoint);
            _ValueText.UpdatePosition(new Point(_crossPoint.RealPoint.X + 2, _crossPoint.RealPoint.Y - 15));
        }
    }
}
