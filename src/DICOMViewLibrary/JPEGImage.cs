/*
 * Opens a DICOM file through the rzdcxLib object, copies one encapsulated frame's raw bytes into a
 * managed buffer and decodes them with a GDI+ Bitmap. The decoded frame is kept in a single cached
 * bitmap. GetFrameBitmap reuses it when the same frame is asked for again and otherwise replaces
 * it through ExtractFrameImage. LoadFile must run first, since it opens the file and decodes frame
 * 0 to learn the image size. Window, LUT and property members do nothing here, and CleanMemory
 * releases both the COM object and the cached bitmap.
 */
using DICOMViewerDAL;
using rzdcxLib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace DICOMViewLibrary
{
    public class JPEGImage : IBaseImage
    {
        /// <summary>
        /// Holds the opened DICOM object; null means no image is loaded, and ExtractFrameImage then
        /// returns null.
        /// </summary>
        private DCXOBJ _InitImg = null;

        public List<DICOMPresentationModule> DICOMPresentationModules
        {
            get
            {
                return _DICOMPresentationModules;
            }
        }
        private List<DICOMPresentationModule> _DICOMPresentationModules = null;

        /// <summary>
        /// Starts at -1 so that no frame number matches before the first extraction; it is set only
        /// after a frame has been decoded.
        /// </summary>
        private int _LastExtractedFrameNum = -1;
        private int _ImgWidth = 0;
        private int _ImgHeight = 0;

        /// <summary>
        /// The only cached frame, owned by this class: it is disposed whenever another frame is
        /// extracted or CleanMemory runs, so a bitmap returned earlier becomes unusable after that.
        /// </summary>
        private Bitmap bitmap;
        private string _SOPInstanceUID;

        /// <summary>
        /// Width and Height ignore assignment; their values come from frame 0 when LoadFile runs.
        /// </summary>
        public int Width
        {
            get
            {
                return _ImgWidth;
            }
            set
            {

            }
        }

        public int Height
        {
            get
            {
                return _ImgHeight;
            }
            set
            {

            }
        }

        public bool IsLUT
        {
            get
            {
                return false;
            }
            set
            {

            }
        }

        public double ScaleDownRelation
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// resModule may be null, in which case IsGSPSSelected reports false. Frame 0 is decoded at
        /// once, so the cache holds frame 0 and the size fields are set.
        /// </summary>
        public void LoadFile(string imgPath, string SOPInstanceUID, List<DICOMPresentationModule> resModule)
        {
            _InitImg = new DCXOBJ();
            try
            {
                _InitImg.openFile(imgPath);
            }
            finally
            {

            }
            _DICOMPresentationModules = resModule;
            _SOPInstanceUID = SOPInstanceUID;

            bitmap = this.ExtractFrameImage(0);

            _ImgWidth = this.bitmap.Width;
            _ImgHeight = this.bitmap.Height;
        }

        public void InitImage()
        {
            // Only drops the reference so that IsImageLoaded returns false; unlike CleanMemory it
            // neither releases the COM object nor disposes the bitmap.
            _InitImg = null;
        }

        public bool IsImageLoaded()
        {
            return (_InitImg != null);
        }

        public bool IsGSPSSelected()
        {
            return (_DICOMPresentationModules != null);
        }

        public string GetGSPSFilePath()
        {
            // Reads only the first module and throws if the list is null or empty, so callers
            // check IsGSPSSelected first.
            return _DICOMPresentationModules[0].FilePath;
        }

        /// <summary>
        /// annFontSize is not used. Asking again for the last extracted frame returns the same
        /// cached Bitmap instance without decoding it again.
        /// </summary>
        public Bitmap GetFrameBitmap(int FrameNum, float annFontSize = 10)
        {
            if (_LastExtractedFrameNum == FrameNum)   //if frame image is already extracted return it!
            {
                return this.bitmap;
            }
            else
            {
                return ExtractFrameImage(FrameNum);
            }

        }
        unsafe private Bitmap ExtractFrameImage(int FrameNum)
        {
            if (_InitImg == null)
            {
                return null;
            }
            else
            {
                // The length is queried first so that the managed buffer can be sized exactly for
                // the native copy.
                int pLength = _InitImg.GetEncapsulatedFrameLength(FrameNum);

                byte[] frameData = new byte[pLength];

                // Pinning with fixed stops the garbage collector from moving the array while the
                // native call writes to the address passed as a number.
                fixed (byte* bufferPointer = frameData)
                {

                    void* BufferAddr = bufferPointer;

                    //get frame data
                    _InitImg.GetEncapsulatedFrameData(FrameNum, (ulong)BufferAddr, pLength);
                }

                // The stream is not disposed, because a GDI+ Bitmap built from a stream needs the
                // stream to stay open for the bitmap's lifetime.
                MemoryStream ms = new MemoryStream(frameData);
                if (bitmap!= null)
                {
                    this.bitmap.Dispose();
                }
                this.bitmap = new Bitmap(ms, false);


                _LastExtractedFrameNum = FrameNum;

                return this.bitmap;
            }
        }
        /// <summary>
        /// Draws the stored frame bytes into toDraw, scaled to fit and centred. Example: for a
        /// 100x100 target and a 200x100 frame, ratioX is 0.5 and ratioY is 1, so ratio is 0.5 and
        /// the image is drawn at 100x50 from (0,25).
        /// </summary>
        public static void DrawImageFromMemory(ImageFile imgInfo, ref Bitmap toDraw)
        {
            MemoryStream ms = new MemoryStream(imgInfo.FrameImage);
            Bitmap myBitmap = new Bitmap(ms, false);

            float ratioX = 1;
            float ratioY = 1;

            //mimic thumbnail in original image size
            ratioX = (float)toDraw.Width / (float)myBitmap.Width;
            ratioY = (float)toDraw.Height / (float)myBitmap.Height;

            float ratio = Math.Min(ratioX, ratioY);

            int newWidth = (int)(myBitmap.Width * ratio);
            int newHeight = (int)(myBitmap.Height * ratio);

            using (Graphics g = Graphics.FromImage(toDraw))
            {
                // Painting the whole target black first makes the bars left beside or above the
                // scaled image black.
                g.FillRectangle(Brushes.Black, new Rectangle(0, 0, toDraw.Width, toDraw.Height));
                g.DrawImage(myBitmap,
                            new Rectangle((toDraw.Width - newWidth) / 2, (toDraw.Height - newHeight) / 2, newWidth, newHeight),
                            new Rectangle(0, 0, myBitmap.Width, myBitmap.Height), GraphicsUnit.Pixel);
            }
            myBitmap.Dispose();
        }
        public void SetWindow(double WC, double WW, float annFontSize = 10)
        {
        }

        /// <summary>
        /// No windowing exists for these images, so both values come back as 0.
        /// </summary>
        public void GetWindow(out double wc, out double ww)
        {
            ww = 0;
            wc = 0;
        }

        public void CleanMemory()
        {
            // The COM object is released explicitly; after this, IsImageLoaded is false and frame
            // extraction returns null until LoadFile runs again.
            if (_InitImg != null)
            {
                DICOMCommon.DCXFunctions.ReleaseComObject(_InitImg);
                _InitImg = null;
            }

            if(bitmap!= null)
            {
                this.bitmap.Dispose();
                this.bitmap = null;
            }
        }

        /// <summary>
        /// Property and LUT members are stubs: SetProperty returns false, GetProperty returns an
        /// empty string and GetLUTS returns null.
        /// </summary>
        public bool SetProperty(string PropertyName, string PropertyValue)
        {
            return false;
        }

        public string GetProperty(string PropertyName)
        {
            return "";
        }

        public string[] GetLUTS()
        {
            return null;
        }

        public void SelectLUT(int LUTIndex)
        {
        }
    }

}
