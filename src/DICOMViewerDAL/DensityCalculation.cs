using System;
using System.Drawing;
using System.Runtime.InteropServices;
using rzdcxLib;
#pragma warning disable CA1416
namespace DICOMViewerDAL
{
    /// <summary>
    /// Base for density measures. Subclasses decide availability and the formula; this class loads
    /// the raw pixel buffer and maps an image point to one stored value.
    /// </summary>
    public class DensityCalculation : ICalculation
    {
        protected Random _random = new Random();
        protected string PixelDataType = "";
        protected System.Int16[] pixelsOW = null;
        protected System.Byte[] pixelsOB = null;
        #region ICalculation Members
        /// <summary>
        /// Source image file
        /// </summary>
        public ImageFile Source { get; set; }
        /// <summary>
        /// Type of calculation
        /// </summary>
        public CalculationType MyType { get; set; }
        /// <summary>
        /// Returns true if the calculation is available
        /// </summary>
        public virtual bool IsAvailable 
        {
            get
            {
                // The base measure is never available, so LoadCurrentDICOMObject on it returns
                // false.
                return false;
            }
        }
        /// <summary>
        /// Returns density value at a given single image point according to the density calculation's type
        /// </summary>
        /// <param name="imagePoint"></param>
        /// <returns></returns>
        public virtual double Calculate(PointF imagePoint)
        {
            return 0;
        }
        /// <summary>
        /// Returns ROI = Region Of Interest's density value at a given two image points using rectangle ROI according to the 
        /// density calculation's type
        /// </summary>
        /// <param name="pnt1">Top left point of the rectangle ROI (with the smallest X and Y values)</param>
        /// <param name="pnt2">Bottom right point of the rectangle ROI</param>
        /// <returns></returns>
        public virtual double Calculate(PointF pnt1, PointF pnt2)
        {
            return 0;
        }
        /// <summary>
        /// Returns ROI = Region Of Interest's density value at a given three image points using crcle ROI according to the 
        /// density calculation's type
        /// </summary>
        /// <param name="pnt1">Point defining the center of the circle</param>
        /// <param name="pnt2">Another point on the circle </param>
        /// <param name="pnt3">Mouse position</param>
        /// <returns></returns>
        public virtual double Calculate(PointF pnt1, PointF pnt2, PointF pnt3)
        {
            return 0;
        }
        /// <summary>
        /// Area of Interest (AOI) in mm.
        /// Calculates area AOI if rectangle ROI specified with
        /// two points Top left point of the rectangle ROI (with the 
        /// smallest X and Y values), 
        /// and bottom right point of the rectangle ROI
        /// </summary>
        /// <param name="pnt1"></param>
        /// <param name="pnt2"></param>
        /// <returns></returns>
        public double CalculateArea(PointF pnt1, PointF pnt2)
        {
            return 0;
        }
        /// <summary>
        /// Area of Interest (AOI) in mm.
        /// Calculates area AOI if free polygon region ROI specified with
        /// four  points 
        /// </summary>
        /// <param name="pnt1"></param>
        /// <param name="pnt2"></param>
        /// <param name="pnt3"></param>
        /// <param name="pnt4"></param>
        /// <returns></returns>
        public double CalculateArea(PointF pnt1, PointF pnt2, PointF pnt3, PointF pnt4)
        {
            return 0;
        }
        #endregion
        /// <summary>
        /// Loads current DICOM image to memory buffers
        /// </summary>
        /// <returns></returns>
        public bool LoadCurrentDICOMObject()
        {
            // An unavailable measure skips the file read entirely and reports failure.
            if (!IsAvailable) return false;
            bool result = true;
            //create DICOM image class
            rzdcxLib.DCXOBJ DcmObject = new rzdcxLib.DCXOBJ();
            DcmObject.openFile(Source.FilePath);
            //process pixel data
            //get tags
            rzdcxLib.DCXELM TempDcmElement = DcmObject.GetElement(0x7FE00010);

            // Tag 7FE0,0010 is Pixel Data. OB holds one byte per sample and OW a 16-bit word. The
            // type chosen here decides which buffer GetPixelData reads.
            if (TempDcmElement.ValueRepresentation == rzdcxLib.VR_CODE.VR_CODE_OB)
                PixelDataType = "OB";
            if (TempDcmElement.ValueRepresentation == rzdcxLib.VR_CODE.VR_CODE_OW)
                PixelDataType = "OW";

            // Bits Allocated, Bits Stored and High Bit stay 0 when the tag or its value is absent.
            int BitsAllocated = 0;
            TempDcmElement = DcmObject.GetElement(0x00280100);
            if (TempDcmElement != null && TempDcmElement.Value != null)
            {
                BitsAllocated = Convert.ToInt32(TempDcmElement.Value);
            }

            int BitsStored = 0;
            TempDcmElement = DcmObject.GetElement(0x00280101);
            if (TempDcmElement != null && TempDcmElement.Value != null)
            {
                BitsStored = Convert.ToInt32(TempDcmElement.Value);
            }

            int HighBit = 0;
            TempDcmElement = DcmObject.GetElement(0x00280102);
            if (TempDcmElement != null && TempDcmElement.Value != null)
            {
                HighBit = Convert.ToInt32(TempDcmElement.Value);
            }

            //process pixel data itself
            try
            {
                rzdcxLib.DCXELM dcxElm = DcmObject.getElementByTag(0x7FE00010);
                if (PixelDataType == "OW")
                {
                    pixelsOW = (System.Int16[])dcxElm.ValueArray;
                }
                if (PixelDataType == "OB")
                {
                    pixelsOB = (System.Byte[])dcxElm.ValueArray;
                }
            }
            catch (Exception)
            {
                // Only the pixel extraction is guarded, so a failed cast still reaches the COM
                // release below and reports false.
                result = false;
            }
            if (DcmObject != null)
                DICOMCommon.DCXFunctions.ReleaseComObject(DcmObject);
            return result;
        }
        /// <summary>
        /// Gets pixel data for a given image point
        /// </summary>
        /// <param name="imagePoint"></param>
        /// <returns></returns>
        protected double GetPixelData(PointF imagePoint)
        {
            // The index is row-major, with coordinates truncated toward zero. With 512 columns,
            // point (10.7, 3.2) gives 10 + 512 * 3 = 1546. This needs a prior successful load, and
            // an index past the buffer throws IndexOutOfRangeException.
            int ind = (int)imagePoint.X + Source.Columns * (int)imagePoint.Y;
            if (PixelDataType == "OW")
            {
                return pixelsOW[ind];
            }
            else if (PixelDataType == "OB")
            {
                return pixelsOB[ind];
            }
            else
                return 0.0;
        }

    }
}
