using System;
using System.Drawing;
using rzdcxLib;

namespace DICOMCommon
{
    /// <summary>
    /// An image file (JPEG, BMP, PNG, TIFF, GIF) to convert. Rows and Columns are read when the
    /// object is built and stay "0" for a file that GDI+ cannot read.
    /// </summary>
    public class ImageMedia : FileMedia
    {
        private bool _Inverted = false;

        public ConversionFormat MyConversionFormat { get; set; }
        public string Rows { get; set; }
        public string Columns { get; set; }

        public ImageMedia(string filePath, string ext, string comment, bool useUnicode, string originalPath = "")
            : base(filePath, ext, comment, useUnicode, originalPath)
        {
            _Type = MediaTypes.Image;
            MyConversionFormat = ConversionFormat.Automatic;
            Rows = "0";
            Columns = "0";
            try
            {
                using (Image image = Image.FromFile(filePath))
                {
                    Rows = image.Height.ToString();
                    Columns = image.Width.ToString();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Marks the image to be written with inverted pixel values; a second call undoes it.</summary>
        public void FastInvert()
        {
            _Inverted = !_Inverted;
        }

        public override void ToDICOM(DCXOBJ output)
        {
            DICOMFileWriter.InsertImage(output, Path, MyConversionFormat, _Inverted);
            base.ToDICOM(output);
        }
    }
}
