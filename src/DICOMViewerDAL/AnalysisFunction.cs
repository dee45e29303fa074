using System.Drawing;

namespace DICOMViewerDAL
{
    /// <summary>
    /// Represents a hold of simple and user defined calculation
    /// </summary>
	public class AnalysisFunction
	{
        /// <summary>
        /// Does the actual math. This class pairs each result with a spec from Measurement_Tool.
        /// </summary>
        private ICalculation _Calculator;
		#region Propperties

        public int ID { get; set; }

        /// <summary>
        /// Gets or sets the measurement tool this User Defined Calculation is associated to
        /// </summary>
        public DBMeasurementTool Measurement_Tool { get; set; }
        /// <summary>
        /// Gets or sets the Name of the calculation
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the image type for which the calcultion is valid
        /// </summary>
        public string ImageType { get; set; }

        /// <summary>
        /// Requires a non-null calculator, which the constructor does not check.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                return _Calculator.IsAvailable;
            }
        }

        /// <summary>
        /// True only for the listed calculation types; every other type reports false.
        /// </summary>
        public bool IsCalibrated
        {
            get
            {
                switch (_Calculator.MyType)
                {
                    case CalculationType.CalibratedDistance:
                    case CalculationType.US2DDistance:
                    case CalculationType.HounsfieldDensity:
                    case CalculationType.CalibratedEllipse:
                    case CalculationType.CalibratedCircle:
                        return true;
                }
                return false;
            }
        }
		#endregion

        public AnalysisFunction(int AfId, DBMeasurementTool tool, string AFName, string AFImageType, ICalculation pCalculator)
        {
            ID = AfId;
            Measurement_Tool = tool;
            Name = AFName;
            ImageType = AFImageType;

            this._Calculator = pCalculator;
        }
        /// <summary>
        /// Stores the pointer to the current/new image file to calculate.
        /// </summary>
        /// <param name="img"></param>
        public void SetFileInfo(ImageFile img)
        {
            // Source is set first because LoadCurrentDICOMObject takes no arguments and works from
            // the current Source.
            _Calculator.Source = img;

            //Load the current DICOM opbject if need to
            if(!_Calculator.LoadCurrentDICOMObject())
            {
            }
        }
        /// <summary>
        /// Check if the function is valid for the current image type
        /// </summary>
        /// <param name="pImageType"></param>
        /// <returns></returns>
        public bool IsValidForImageType(string pImageType)
        {
            // An exact, case-sensitive string comparison.
            return ImageType == pImageType;
        }
        /// <summary>
        /// Calculates the measurement of 3 points using this Analysis Function
        /// </summary>
        /// <returns></returns>
        public CalculationResult Calculate(PointF pnt1, PointF pnt2, PointF pnt3)
        {
            CalculationResult result = new CalculationResult();
            result.Value = _Calculator.Calculate(pnt1, pnt2, pnt3);
            // Three-point results use the first spec, so Specs must not be empty.
            result.spec = this.Measurement_Tool.Specs[0];
            return result;

        }
        /// <summary>
        /// Calculates the area of 4 points using this Analysis Function
        /// </summary>
        /// <returns></returns>
        public CalculationResult CalculateArea(PointF pnt1, PointF pnt2, PointF pnt3, PointF pnt4)
        {
            CalculationResult result = new CalculationResult();
            result.Value = _Calculator.CalculateArea(pnt1, pnt2, pnt3, pnt4);
            // Area results use the last spec. Specs must not be empty, or the index becomes -1.
            result.spec = this.Measurement_Tool.Specs[this.Measurement_Tool.Specs.Count - 1];
            return result;
        }

        /// <summary>
        /// Calculates the area between 2 points using this Analysis Function
        /// </summary>
        /// <returns></returns>
        public CalculationResult CalculateArea(PointF pnt1, PointF pnt2)
        {
            CalculationResult result = new CalculationResult();
            result.Value = _Calculator.CalculateArea(pnt1, pnt2);
            // Same rule as the four-point area: the last spec is used.
            result.spec = this.Measurement_Tool.Specs[this.Measurement_Tool.Specs.Count - 1];
            return result;
        }

        /// <summary>
        /// Calculates the distance between 2 points using this Analysis Function
        /// </summary>
        /// <returns></returns>
        public CalculationResult Calculate(PointF pnt1, PointF pnt2, int spec_idx = 0)
        {
            CalculationResult result = new CalculationResult();
            result.Value = _Calculator.Calculate(pnt1, pnt2);
            // spec_idx defaults to the first spec and must be a valid index into Specs.
            result.spec = this.Measurement_Tool.Specs[spec_idx];
            return result;
        }
        /// <summary>
        /// Calculate the density
        /// </summary>
        /// <param name="imagePoint"></param>
        /// <returns></returns>
        public CalculationResult Calculate(PointF imagePoint)
        {
            CalculationResult result = new CalculationResult();
            result.Value = _Calculator.Calculate(imagePoint);
            // Density results use the first spec.
            result.spec = this.Measurement_Tool.Specs[0];
            return result;
        }
	}
}
