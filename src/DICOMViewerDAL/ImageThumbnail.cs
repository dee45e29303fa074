/*
 * Represents one image of a series as a thumbnail, with FrameNumber picking a frame. It keeps the
 * file path, index and display fields, and asks the DICOMFilesCollection for its ImageFile list
 * only when GetImages is called. The second constructor takes the study from the series passed in,
 * so study, series and file together identify the thumbnail in EqualTo.
 */
using System.Collections.Generic;

namespace DICOMViewerDAL
{
    public class ImageThumbnail : GenericDICOM, IThumbnail
    {
        public Series SeriesInfo;
        public string FilePath;
        public string SOPInstanceUID;
        /// <summary>
        /// Zero-based position of the file. FileNo reports it one-based, so index 0 shows as file
        /// 1.
        /// </summary>
        public int _FileIndex;
        public int FileNo
        {
            get
            {
                return _FileIndex + 1;
            }
        }

        private string InstanceNumber;
        private string ImageComments;

        public int FrameNumber;

        public DICOMPresentationModule dpm = null;

        public ImageThumbnail(DICOMFilesCollection DAL)
            : base(DAL)
        {
            // SOPInstanceUID stays null here, and StudyInfo and SeriesInfo are null, which EqualTo
            // needs to be set.
            StudyInfo = null;
            SeriesInfo = null;
            _FileIndex = 0;
            FilePath = string.Empty;
            InstanceNumber = string.Empty;
            ImageComments = string.Empty;
        }


        public ImageThumbnail(Series pSeriesInfo,
                              int pFileIndex,
                              string pFilePath,
                              string pSOPInstanceUID,
                              string pInstanceNumber,
                              string pImageComments,
                              DICOMFilesCollection DAL)
            : base(pSeriesInfo.StudyInfo, DAL)
        {
            SeriesInfo = pSeriesInfo;
            _FileIndex = pFileIndex;
            FilePath = pFilePath;
            SOPInstanceUID = pSOPInstanceUID;
            InstanceNumber = pInstanceNumber;
            ImageComments = pImageComments;
        }


        public string GetDisplayText()
        {
            string to_ret = InstanceNumber;
            // Returns the instance number, with the comments appended when there are any: "5" and
            // "scout" give "5 * scout".
            if (ImageComments != string.Empty)
            {
                to_ret += " * " + ImageComments;
            }
            return to_ret;
        }

        public bool EqualTo(IThumbnail toObj)
        {
            ImageThumbnail toImage = toObj as ImageThumbnail;
            if (toImage == null) return false;

            // Two thumbnails match only when both lack a presentation module, or both have one
            // with the same FilePath. Past that, study, series, file path and frame number must
            // all agree.
            if (dpm == null && toImage.dpm != null) return false;

            if (dpm != null && toImage.dpm == null) return false;

            if (dpm != null && toImage.dpm != null)
            {
                if (dpm.FilePath != toImage.dpm.FilePath) return false;
            }

            return StudyInfo.EqualTo(toImage.StudyInfo) &&
                    SeriesInfo.EqualTo(toImage.SeriesInfo) &&
                    FilePath == toImage.FilePath &&
                    FrameNumber == toImage.FrameNumber;
        }

        public List<ImageFile> GetImages()
        {
            return _DAL.GetOneImage(this);
        }

        public GenericDICOM GetMyInfo()
        {
            return this;
        }

        public int GetThumbnailIndex()
        {
            return _FileIndex;
        }
    }
}
