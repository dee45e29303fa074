/*
 * Series and Sequence are thumbnail nodes of a study tree. Each keeps the DICOM attributes it was
 * built with, builds its display text and compares itself with another node. Each asks the shared
 * DICOMFilesCollection (_DAL, kept by GenericDICOM) for its images or child thumbnails. A Series
 * picks its children from its first image: CT or MR data is grouped into Sequence nodes, and any
 * other data becomes image thumbnails. A Sequence is a subgroup of one Series, told apart by image
 * type, frame of reference and patient orientation.
 */
using rzdcxLib;
using System.Collections.Generic;
using System.Linq;

namespace DICOMViewerDAL
{
    public class Series : GenericDICOM, IGenericDICOMCollection, DICOMViewerDAL.IThumbnail
    {
        public string SeriesNumber;
        public string SeriesInstanceUID;
        public string Modality;
        public string SeriesDescription;
        /// <summary>
        /// Position given by the creator; GetThumbnailIndex returns it unchanged.
        /// </summary>
        private int _SeriesIndex;

        /// <summary>
        /// Blank series: every attribute is empty and the index is 0; no study is passed to the
        /// base.
        /// </summary>
        public Series(DICOMFilesCollection DAL) : base(DAL)
        {
            SeriesNumber = string.Empty;
            SeriesInstanceUID = string.Empty;
            Modality = string.Empty;
            SeriesDescription = string.Empty;
            _SeriesIndex = 0;
        }

		public Series(Study pStudyInfo, string pSeriesNumber, string pSeriesInstanceUID, string pModality,
					string pSeriesDescription, int pSeriesIndex, DICOMFilesCollection DAL) : base(pStudyInfo, DAL)
		{
			SeriesNumber = pSeriesNumber;
			SeriesInstanceUID = pSeriesInstanceUID;
			Modality = pModality;
			SeriesDescription = pSeriesDescription;
			_SeriesIndex = pSeriesIndex;
            _DAL = DAL;
        }

		public string GetDisplayText()
		{
            // Description "Chest", modality "CT" and number "3" give "Chest * Modality: CT *
            // Series number: 3".
            return SeriesDescription + " * Modality: " + Modality + " * Series number: " + SeriesNumber;
		}

        /// <summary>
        /// Two series match when their studies match and modality, instance UID and series number
        /// are equal; SeriesDescription and the index are not compared.
        /// </summary>
        public bool EqualTo(IThumbnail toObj)
        {
            Series o = toObj as Series;

            return this.StudyInfo.EqualTo(o.StudyInfo) &&
                    this.Modality == o.Modality &&
                    this.SeriesInstanceUID == o.SeriesInstanceUID &&
                    this.SeriesNumber == o.SeriesNumber;
        }

        /// <summary>
        /// Only the first image's SOP class is checked, together with the series' own modality, so
        /// either one marking CT or MR is enough to group by sequence. Returns null, not an empty
        /// list, when the series has no images.
        /// </summary>
        public List<DICOMViewerDAL.IThumbnail> GetChildren()
        {
            var imgs = GetImages();
            if(imgs.Count > 0)
            {
                string SOPType = imgs[0].SOPClassUID;
                bool hasSequences = SOPType == DICOMFilesCollection.CTSOPClass || SOPType == DICOMFilesCollection.MRSOPClass
                    || Modality == "CT" || Modality == "MR";
                if (hasSequences)
                {
                    // OfType turns the DAL's typed list into IThumbnail entries, dropping any
                    // element that is not one.
                    return _DAL.GetSequencesThumbnailsBySeries(this).OfType<DICOMViewerDAL.IThumbnail>().ToList();
                }
                else
                {
                    return _DAL.GetImagesThumbnailsBySeries(this).OfType<DICOMViewerDAL.IThumbnail>().ToList();
                }
            }
            return null;
        }

        public GenericDICOM GetMyInfo()
        {
            return this;
        }

        public int GetThumbnailIndex()
        {
            return _SeriesIndex;
        }

        public List<ImageFile> GetImages()
        {
            return _DAL.GetImagesBySeries(this);
        }
    }


    /// <summary>
    /// Subgroup of a Series; the full constructor takes its study from the series' StudyInfo.
    /// </summary>
    public class Sequence : GenericDICOM, DICOMViewerDAL.IThumbnail
	{
		public Series SeriesInfo;
		private int _SequenceIndex;
		public string ImageType;
		public string ImageOrientationPatient;
		public string FrameOfReferenceUID;
        /// <summary>
        /// Key joining frame of reference, image type and orientation with '*'; it stays empty in
        /// the blank constructor.
        /// </summary>
        public string SequenceString;

        public Sequence(DICOMFilesCollection DAL): base(DAL)
        {
            StudyInfo = null;
            SeriesInfo = null;
            _SequenceIndex = 0;
            ImageType = string.Empty;
            ImageOrientationPatient = string.Empty;
            FrameOfReferenceUID = string.Empty;
            SequenceString = string.Empty;
        }

        public Sequence(Series pSeriesInfo, string pImageType, string pFrameOfReferenceUID,
							string pImageOrientationPatient, int pSequenceIndex, DICOMFilesCollection DAL) : base(pSeriesInfo.StudyInfo, DAL)
		{
			SeriesInfo = pSeriesInfo;
			_SequenceIndex = pSequenceIndex;
			ImageType = pImageType;
			ImageOrientationPatient = pImageOrientationPatient;
			FrameOfReferenceUID = pFrameOfReferenceUID;
            // Parts "F", "T" and "O" give "F*T*O".
            SequenceString = pFrameOfReferenceUID + "*" + pImageType + "*" + pImageOrientationPatient;
        }

		public string GetDisplayText()
		{
            // Only non-empty parts are joined, so an empty ImageType makes the text start with " *
            // ". When all three are empty, the parent series' text is shown instead.
            if (ImageType != string.Empty || FrameOfReferenceUID != string.Empty || ImageOrientationPatient != string.Empty)
            {
                string txt = "";
                if(ImageType != string.Empty)
                {
                    txt += ImageType;
                }
                if(FrameOfReferenceUID != string.Empty)
                {
                    txt += " * Frame Of Reference UID: " + FrameOfReferenceUID;
                }
                if(ImageOrientationPatient != string.Empty)
                {
                    txt += " * Image Orientation Patient: " + ImageOrientationPatient;
                }
                return txt;
            }

            return SeriesInfo.GetDisplayText();
        }

        /// <summary>
        /// Any node that is not a Sequence gives false; otherwise the study, the parent series and
        /// all three grouping attributes must match.
        /// </summary>
        public bool EqualTo(IThumbnail toObj)
        {
            var otherSeq = toObj as Sequence;
            if (otherSeq == null)
            {
                return false;
            }

            return this.StudyInfo.EqualTo(otherSeq.StudyInfo) &&
                    this.SeriesInfo.EqualTo(otherSeq.SeriesInfo) &&
                    this.ImageType == otherSeq.ImageType &&
                    this.FrameOfReferenceUID == otherSeq.FrameOfReferenceUID &&
                    this.ImageOrientationPatient == otherSeq.ImageOrientationPatient;
        }


        public List<ImageFile> GetImages()
        {
            return _DAL.GetImagesBySequence(this);
        }

        public GenericDICOM GetMyInfo()
        {
            return this;
        }

        public int GetThumbnailIndex()
        {
            return _SequenceIndex;
        }
    }
}
