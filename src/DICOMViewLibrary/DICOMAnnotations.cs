/*
 * Builds and draws text overlays on a displayed image. Each AnnotationEntry holds one text, an
 * anchor corner or edge, a line index within that anchor and a right-align flag; its rectangle is
 * computed separately from the box size and the measured text height. The common base keeps the
 * entry list and one shared bold font. A subclass's LoadAnnotations fills the list,
 * CalculateRectangles then lays out every entry, and DrawAnnotations paints them. Update methods
 * only replace text and leave the computed rectangles as they are.
 */
namespace DICOMViewLibrary
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using DICOMViewerDAL;

	/// <summary>
	/// LeftShift and TopShift count whole boxes, so nonzero values move the entry into another cell
	/// of a grid of equally sized boxes.
	/// </summary>
	public class AnnotationEntry
	{
		public string EntryName;
		public Brush AnnotationBrush;
		public AnnotationPosition AnnotationPos;
		public int AreaLine;
		public bool ToRight;
		public string AnnotationText;
		public Rectangle AnnotationArea;
		public int LeftShift = 0;
		public int TopShift = 0;

		public AnnotationEntry(string pEntryName, AnnotationPosition pAnnotationPos, int pAreaLine, bool pToRight, string pAnnotationText)
		{
			EntryName = pEntryName;
			AnnotationPos = pAnnotationPos;
			AreaLine = pAreaLine;
			ToRight = pToRight;
			AnnotationText = pAnnotationText;
			// Every entry gets its own brush in one fixed colour given as an HTML hex code.
			AnnotationBrush = new SolidBrush(ColorTranslator.FromHtml("#A3BB65"));
		}

		/// <summary>
		/// Right-aligned entries sit flush with the right edge of AnnotationArea and the others
		/// start at its left, so CalculateRectangle must run first to give the text its place.
		/// </summary>
		public void DrawAnnotation(Graphics g, Font AnnotationFont)
		{
			if (ToRight)
			{
				StringFormat Fmt = new StringFormat();
				Fmt.Alignment = StringAlignment.Far;
				g.DrawString(AnnotationText, AnnotationFont, AnnotationBrush, AnnotationArea, Fmt);
			}
			else
			{
				// draw it
				g.DrawString(AnnotationText, AnnotationFont, AnnotationBrush, AnnotationArea);
			}
		}

		// calculate annotation display rectangle
		public void CalculateRectangle(int BoxWidht, int BoxHeight, int TxtHeight)
		{

			switch (AnnotationPos)
			{
				case AnnotationPosition.LeftUp:
					AnnotationArea = new Rectangle(LeftShift * BoxWidht + 5,
														 TopShift * BoxHeight + 5 + AreaLine * (TxtHeight + 5), BoxWidht / 2 - 15, TxtHeight);
					break;
				case AnnotationPosition.LeftCenter:
					AnnotationArea = new Rectangle(LeftShift * BoxWidht + 5,
														 TopShift * BoxHeight + BoxHeight / 2 - TxtHeight / 2, 20, TxtHeight);
					break;
				case AnnotationPosition.LeftDown:
					AnnotationArea = new Rectangle(LeftShift * BoxWidht + 5,
														 TopShift * BoxHeight + BoxHeight - (AreaLine + 1) * (TxtHeight + 5), BoxWidht / 2 - 15, TxtHeight);
					break;
				case AnnotationPosition.CenterUp:
					AnnotationArea = new Rectangle(LeftShift * BoxWidht + BoxWidht / 2 - 10,
														 TopShift * BoxHeight + 5, 20, TxtHeight);
					break;
				// Leaves AnnotationArea unchanged, which for a new entry is an empty rectangle.
				case AnnotationPosition.CenterCenter:
					break;
				case AnnotationPosition.CenterDown:
					AnnotationArea = new Rectangle(LeftShift * BoxWidht + BoxWidht / 2 - 10,
														 TopShift * BoxHeight + BoxHeight - TxtHeight - 5, 20, TxtHeight);
					break;
				case AnnotationPosition.RightUp:
					AnnotationArea = new Rectangle(LeftShift * BoxWidht + BoxWidht / 2 + 10,
														 TopShift * BoxHeight + 5 + AreaLine * (TxtHeight + 5), BoxWidht / 2 - 15, TxtHeight);
					break;
				case AnnotationPosition.RightCenter:
					AnnotationArea = new Rectangle(LeftShift * BoxWidht + BoxWidht - 25,
														 TopShift * BoxHeight + BoxHeight / 2 - TxtHeight / 2, 20, TxtHeight);
					break;
				case AnnotationPosition.RightDown:
					AnnotationArea = new Rectangle(LeftShift * BoxWidht + BoxWidht / 2 + 10,
														 TopShift * BoxHeight + BoxHeight - (AreaLine + 1) * (TxtHeight + 5), BoxWidht / 2 - 15, TxtHeight);
					break;
			}


		}
	}

	public class DICOMCommonAnnotations
	{
		protected ImageManipulator _ImageManipulator;
		protected List<AnnotationEntry> _Entries;
		/// <summary>
		/// One font is shared by all entries, so every line has the same measured height.
		/// </summary>
		protected Font _font = new Font("Courier New", 10F, FontStyle.Bold);

		public DICOMCommonAnnotations(ImageManipulator imgMan)
		{
			_ImageManipulator = imgMan;
			_Entries = new List<AnnotationEntry>();
		}

		/// <summary>
		/// Draws with whatever rectangles CalculateRectangles last produced.
		/// </summary>
		public void DrawAnnotations(Graphics g)
		{
			g.SmoothingMode = SmoothingMode.HighQuality;
			g.InterpolationMode = InterpolationMode.HighQualityBicubic;
			g.PixelOffsetMode = PixelOffsetMode.HighQuality;
			g.CompositingQuality = CompositingQuality.HighQuality;

			foreach (AnnotationEntry AnEnt in _Entries)
			{
				AnEnt.DrawAnnotation(g, _font);
			}
		}

		// no need to redraw ata rectangles each time, only when to be recalculated
		public void CalculateRectangles(bool BlackAndWhite, Graphics g, int ImgWidth, int ImgHeight)
		{
			// measure height
			int txtHeight = 20;
			// Every rectangle uses the height of a sample string in the shared font, and that
			// measurement always replaces the starting value of 20.
			txtHeight = (int)g.MeasureString("WWW", _font).Height;

			foreach (AnnotationEntry AnEnt in _Entries)
			{
				AnEnt.CalculateRectangle(ImgWidth, ImgHeight, txtHeight);
			}
		}

		/// <summary>
		/// Returns the first entry with that name, or null; update methods use the null to skip
		/// entries that are not loaded.
		/// </summary>
		protected AnnotationEntry FindByName(string NameToFind)
		{
			foreach (AnnotationEntry AnEnt in _Entries)
			{
				if (AnEnt.EntryName == NameToFind)
				{
					return AnEnt;
				}
			}
			return null;
		}
	}

	public class DICOMAnnotations : DICOMCommonAnnotations
	{
		public DICOMAnnotations(ImageManipulator imgMan)
			: base(imgMan) { }

		/// <summary>
		/// Clears and rebuilds every entry from the image's parent patient and study info. Dates
		/// parse only as exactly yyyyMMdd, so a birth date of 19800115 adds a short date after name
		/// and sex. Any other form, including one with a time part, throws and the date is simply
		/// left off.
		/// </summary>
		public void LoadAnnotations(ImageFile img)
		{
			string AnLine;
			Patient Pat;
			Study ThisStudy;

			_Entries.Clear();

			// patient first
			Pat = img.ParentInfo.GetMyInfo().StudyInfo.PatientInfo;
			if (Pat.PatientName == string.Empty) AnLine = "Unknown patient";
			else
			{
				AnLine = Pat.PatientName + ", " + Pat.PatientSex;
				try
				{
					DateTime DT = DateTime.ParseExact(Pat.PatientBirthDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
					AnLine += ", " + DT.ToShortDateString();
				}
				catch (Exception)
				{
					// never mind birthday
				}
			}

			_Entries.Add(new AnnotationEntry("Patient", AnnotationPosition.LeftUp, 0, false, AnLine));

			// Study
			ThisStudy = img.ParentInfo.GetMyInfo().StudyInfo;
			// The study counts as unknown only when its instance UID is empty, yet the line shows
			// the study ID.
			if (ThisStudy.StudyInstanceUID == string.Empty) AnLine = "Unknown study";
			else
			{
				AnLine = ThisStudy.StudyID;
				try
				{
					DateTime DT = DateTime.ParseExact(ThisStudy.StudyDateTime, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
					AnLine += ", " + DT.ToShortDateString();
				}
				catch (Exception)
				{
					// never mind study date
				}
			}

			_Entries.Add(new AnnotationEntry("Study", AnnotationPosition.LeftUp, 1, false, AnLine));

			// Institution
			if (ThisStudy.InstitutionName == string.Empty) AnLine = "Unknown institution";
			else AnLine = ThisStudy.InstitutionName;
			_Entries.Add(new AnnotationEntry("Institution", AnnotationPosition.RightUp, 0, true, AnLine));

			// WC, WW
			_Entries.Add(new AnnotationEntry("Window", AnnotationPosition.RightDown, 1, true, "WC: " + _ImageManipulator.CurrentDisplayParameters.WindowCenter.ToString() + ", WW: " + _ImageManipulator.CurrentDisplayParameters.WindowWidth.ToString()));

			// zoom
			_Entries.Add(new AnnotationEntry("Zoom", AnnotationPosition.RightDown, 0, true, "Zoom: " + GetZoomInPercents()));
			_Entries.Add(new AnnotationEntry("InstanceCreation", AnnotationPosition.LeftDown, 0, false, img.InstanceCreationDT.HasValue ? img.InstanceCreationDT.Value.ToString() : ""));
		}

		/// <summary>
		/// Rewrites only the Window and Zoom text from the manipulator's current values.
		/// </summary>
		public void UpdateManipulatorValues()
		{
			AnnotationEntry AnEnt;

			AnEnt = FindByName("Window");
			if (AnEnt != null)
			{
				AnEnt.AnnotationText = "WC: " + _ImageManipulator.CurrentDisplayParameters.WindowCenter.ToString() + ", WW: " + _ImageManipulator.CurrentDisplayParameters.WindowWidth.ToString();
			}

			AnEnt = FindByName("Zoom");
			if (AnEnt != null)
			{
				AnEnt.AnnotationText = "Zoom: " + GetZoomInPercents();
			}
		}

		/// <summary>
		/// The cast truncates toward zero, so an effective zoom of 1.257 shows as 125%.
		/// </summary>
		private string GetZoomInPercents()
		{
			float ThisZoom = _ImageManipulator.EffectiveZoom;
			return ((int)(ThisZoom * 100)).ToString() + "%";
		}
	}

	public class DICOMOnePartAnnotations : DICOMCommonAnnotations
	{
		private int _framesCount = 0;
		private int _filesCount = 0;

		public DICOMOnePartAnnotations(ImageManipulator imgMan)
			: base(imgMan) { }

		/// <summary>
		/// Affects only entries already in the list. It must therefore follow LoadAnnotations,
		/// which creates entries with zero shifts, and come before CalculateRectangles.
		/// </summary>
		public void SetShifts(int leftShift, int topShift)
		{
			foreach (AnnotationEntry AnEnt in _Entries)
			{
				AnEnt.LeftShift = leftShift;
				AnEnt.TopShift = topShift;
			}
		}

		/// <summary>
		/// Starts the counter as a single-image layout and puts the four orientation labels at the
		/// middle of each edge; only the right-hand label is right-aligned.
		/// </summary>
		public void LoadAnnotations(int NumOfFiles, int ImageIdx, int FrmIdx, ImageFile img)
		{
			_filesCount = NumOfFiles;
			_framesCount = img.NumberOfFrames;
			_Entries.Clear();

			_Entries.Add(new AnnotationEntry("Image", AnnotationPosition.LeftDown, 1, false, BuildFrameCounterText(ImageIdx, 1, _ImageManipulator.IsSequenceLoads)));
			_Entries.Add(new AnnotationEntry("OrientationXLeft", AnnotationPosition.LeftCenter, 0, false, img.ImgOrientXLeft));
			_Entries.Add(new AnnotationEntry("OrientationXRight", AnnotationPosition.RightCenter, 0, true, img.ImgOrientXRight));
			_Entries.Add(new AnnotationEntry("OrientationYUp", AnnotationPosition.CenterUp, 0, false, img.ImgOrientYUp));
			_Entries.Add(new AnnotationEntry("OrientationYDown", AnnotationPosition.CenterDown, 0, false, img.ImgOrientYDown));
		}

		/// <summary>
		/// SeriesLayout is the number of images shown together; above one, the counter shows a
		/// range.
		/// </summary>
		public void SetCurrentImage(int ImageIdx, int SeriesLayout, bool IsSequenceLoads)
		{
			AnnotationEntry AnEnt = FindByName("Image");
			if (AnEnt != null)
			{
				AnEnt.AnnotationText = BuildFrameCounterText(ImageIdx, SeriesLayout, IsSequenceLoads);
			}
		}

		public void SetFilesCount(int FCount)
		{
			_filesCount = FCount;
		}

		/// <summary>
		/// With 120 files, CurIdx 4 and layout 4 this gives "  5 -   8/120". At CurIdx 118 the
		/// upper end of 122 is clamped to 120. The "/total" suffix appears only for more than one
		/// file, and when sequences load only the file count is shown.
		/// </summary>
		private string BuildFrameCounterText(int CurIdx, int SeriesLayout, bool IsSequenceLoads)
		{
			if (!IsSequenceLoads)
			{
				string FCntr = "";
				if (SeriesLayout == 1)
				{
					FCntr = PadFrameNumber((CurIdx + 1).ToString());
				}
				else
				{
					int FromIdx = CurIdx + 1;
					int ToIdx = (CurIdx + SeriesLayout);
					if (ToIdx > _filesCount)
						ToIdx = _filesCount;

					FCntr = PadFrameNumber(FromIdx.ToString()) + " - " + PadFrameNumber(ToIdx.ToString());
				}

				return FCntr + (_filesCount > 1 ? "/" + _filesCount.ToString() : "");
			}
			else
			{
				return _filesCount.ToString();
			}
		}

		/// <summary>
		/// Left-pads with spaces to the digit count of the file total, so with 120 files "5"
		/// becomes "  5" and the counter keeps a steady width.
		/// </summary>
		private string PadFrameNumber(string originalFrameString)
		{
			if (originalFrameString.Length < _filesCount.ToString().Length)
			{
				int Need2Add = _filesCount.ToString().Length - originalFrameString.Length;
				for (int AddIdx = 1; AddIdx <= Need2Add; AddIdx++)
				{
					originalFrameString = " " + originalFrameString;
				}
			}
			return originalFrameString;
		}
	}
}
