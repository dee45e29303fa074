/*
 * Wraps one image loaded through rzdcxLib and turns its frames into 24-bit RGB bitmaps for
 * display. LoadFile must run first: it opens the file, records the size and whether VOI lookup
 * tables exist, and keeps the presentation modules it is given. GetFrameBitmap caches the last
 * bitmap and extracts again only when the frame number or the annotation font size changes.
 * SetWindow and SelectLUT change rendering on the loaded image and clear that cache, so the next
 * extraction reflects them. CleanMemory releases the loaded image, after which IsImageLoaded
 * reports false.
 */
namespace DICOMViewLibrary
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Drawing.Drawing2D;
	using System.Data.SQLite;
	using System.Runtime.InteropServices;
	using DICOMViewerDAL;

	public class DCXImage : IBaseImage
	{
		private rzdcxLib.DCXIMG _InitImg = null;
		private List<DICOMPresentationModule> _DICOMPresentationModules = null;
		private bool _IsBlackWhite = true;
		private int _LastExtractedFrameNum = -1;
		private int _ImgCount = 0;
		private Bitmap bit;
		private int _Width = 0;
		private int _Height = 0;
		private BitmapData bitmapData;
		private string _SOPInstanceUID;
		private bool _IsLUT = false;
		public double ScaleDownRelation { get; private set; } = 1.0;

		public List<DICOMPresentationModule> DICOMPresentationModules
		{
			get
			{
				return _DICOMPresentationModules;
			}
		}

		public bool IsBlackWhite
		{
			get
			{
				return _IsBlackWhite;
			}
			set
			{
				_IsBlackWhite = value;
			}
		}

		public int Width
		{
			get
			{
				return _Width;
			}
			set
			{
			}
		}

		public int Height
		{
			get
			{
				return _Height;
			}
			set
			{
			}
		}

		public bool IsLUT
		{
			get
			{
				return _IsLUT;
			}
			set
			{
				_IsLUT = value;
			}
		}

		public float AnnotationFontSize { get; private set; }

		/// <summary>
		/// If loading fails, the partly created image is released and a full collection is forced.
		/// An Exception carrying only the original message is then thrown, and the size and module
		/// fields keep their earlier values.
		/// </summary>
		public void LoadFile(string imgPath, string SOPInstanceUID, List<DICOMPresentationModule> resModule)
		{
			_LastExtractedFrameNum = -1;
			_InitImg = new rzdcxLib.DCXIMG();
			try
			{
				_InitImg.LoadFile(imgPath);
			}
			catch (Exception E)
			{
				this.CleanMemory();
				GC.GetTotalMemory(true);
				GC.Collect();
				throw new Exception(E.Message);
			}
			_Width = _InitImg.width;
			_Height = _InitImg.Height;
			this._IsLUT = _InitImg.VOILookupTables != null;
			_DICOMPresentationModules = resModule;
			_SOPInstanceUID = SOPInstanceUID;
		}

		/// <summary>
		/// True whenever LoadFile was given a module list, even an empty one.
		/// </summary>
		public bool IsGSPSSelected()
		{
			return _DICOMPresentationModules != null;
		}

		/// <summary>
		/// Reads only the first module, so the list must be non-empty; IsGSPSSelected alone does
		/// not guarantee that.
		/// </summary>
		public string GetGSPSFilePath()
		{
			return _DICOMPresentationModules[0].FilePath;
		}

		public void InitImage()
		{
			_InitImg = null;
		}

		public bool IsImageLoaded()
		{
			return _InitImg != null;
		}

		/// <summary>
		/// Returns the cached bitmap when FrameNum is negative, or when it matches the last frame
		/// at the same font size; before any extraction that cached value is null. Otherwise the
		/// library writes the frame straight into the locked pixel buffer of stride times height
		/// bytes. Any exception during extraction or resizing yields null.
		/// </summary>
		public Bitmap GetFrameBitmap(int FrameNum, float annFontSize = 10)
		{
			if (FrameNum >= 0 && ((FrameNum != _LastExtractedFrameNum || AnnotationFontSize != annFontSize)))
			{
				AnnotationFontSize = annFontSize;
				try
				{
					bit = new Bitmap(_InitImg.width, _InitImg.Height, PixelFormat.Format24bppRgb);
					bitmapData = bit.LockBits(new Rectangle(0, 0, _InitImg.width, _InitImg.Height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
					_InitImg.GetBitmap(FrameNum, bitmapData.Stride * bitmapData.Height, (UInt64)bitmapData.Scan0);
					bit.UnlockBits(bitmapData);
					_LastExtractedFrameNum = FrameNum;
					// Only colour images are scaled down. A 2000 x 2000 image has a relation of
					// 0.8 and becomes 1600 x 1600, while 3200 x 1000 gives min(0.5, 1.6) = 0.5 and
					// becomes 1600 x 500. Width and Height then report the reduced size.
					if (!_IsBlackWhite && ((bit.Width * bit.Height) > 2560000))
					{
						// resize if width x height is more than 2560000 (like 1600 x 1600)
						float Relation = CalculateRelation(1600, 1600, bit.Width, bit.Height);
						ScaleDownRelation = Relation;

						Bitmap resized = new Bitmap((int)(bit.Width * Relation), (int)(bit.Height * Relation), PixelFormat.Format24bppRgb);
						using (Graphics graph = Graphics.FromImage(resized))
						{
							graph.SmoothingMode = SmoothingMode.AntiAlias;
							graph.ScaleTransform(Relation, Relation);
							graph.DrawImage(bit, new Rectangle(0, 0, bit.Width, bit.Height),
											new Rectangle(0, 0, bit.Width, bit.Height), GraphicsUnit.Pixel);
						}
						bit.Dispose();
						bit = resized;
						_Width = bit.Width;
						_Height = bit.Height;
					}
					_ImgCount++;
					if (_ImgCount == 5)
					{
						GC.GetTotalMemory(true);
						GC.Collect();
						_ImgCount = 0;
					}

					return bit;
				}
				catch (Exception)
				{
					return null;
				}
			}
			else
			{
				return bit;
			}
		}

		/// <summary>
		/// Takes the smaller axis ratio so the result fits inside the new size and keeps the aspect
		/// ratio.
		/// </summary>
		private float CalculateRelation(float NewWidth, float NewHeight, float OldWidth, float OldHeight)
		{
			float relWidth = 1;
			float relHeight = 1;

			relWidth = NewWidth/OldWidth;
			relHeight = NewHeight/OldHeight;

			return Math.Min(relWidth, relHeight);
		}

		/// <summary>
		/// Clearing the last frame number makes GetFrameBitmap extract the same frame again with
		/// the new window. If no frame was extracted yet, the saved number is -1 and nothing is
		/// rendered.
		/// </summary>
		public void SetWindow(double WC, double WW, float annFontSize = 10)
		{
			if (_InitImg != null)
			{
				_InitImg.SetWindow(WC, WW);
			}
			int SelFNum = _LastExtractedFrameNum;
			_LastExtractedFrameNum = -1;
			GetFrameBitmap(SelFNum, annFontSize);
		}

		public void GetWindow(out double wc, out double ww)
		{
			ww = 0;
			wc = 0;
			_InitImg.GetWindow(out wc, out ww);
		}

		public void CleanMemory()
		{
			if (_InitImg != null)
			{
				DICOMCommon.DCXFunctions.ReleaseComObject(_InitImg);
				_InitImg = null;
			}
		}

		public bool SetProperty(string PropertyName, string PropertyValue)
		{
			return false;
		}

		public string GetProperty(string PropertyName)
		{
			return "";
		}

		/// <summary>
		/// Returns null when no image is loaded or the image has no VOI lookup tables.
		/// </summary>
		public string[] GetLUTS()
		{
			if (_InitImg != null)
			{
				if (_InitImg.VOILookupTables != null)
				{
					return (string[])_InitImg.VOILookupTables;
				}
			}
			return null;
		}

		public void SelectLUT(int LUTIndex)
		{
			if (_InitImg != null)
			{
				if (_InitImg.VOILookupTables != null)
				{
					_InitImg.VOI_LUT = LUTIndex;
					// The next GetFrameBitmap extracts the frame again through the chosen LUT.
					_LastExtractedFrameNum = -1;
				}
			}
		}
	}
}
