using System.Collections.Generic;
using System.IO;
using System.Linq;
using rzdcxLib;

namespace DICOMCommon
{
    /// <summary>
    /// One series of converted media: its number, its own Series Instance UID and folder, and the
    /// media that go into it.
    /// </summary>
    public class MediaSeries
    {
        private readonly int _SeriesNumber;
        private readonly string _SeriesInstanceUID;
        private readonly List<BaseMedia> _MediaList = new List<BaseMedia>();
        /// <summary>True while every image of the series is a JPEG file, which a multiframe object can carry as it is.</summary>
        public bool _pureJpeg = true;

        public List<BaseMedia> MediaList { get { return _MediaList; } }
        public string OutputPath { get; private set; }

        /// <summary>
        /// DICOMDIR series go to SE and the series number in three digits (SE001), archive series
        /// to a folder named by the Series Instance UID; other series write into the output folder.
        /// </summary>
        public MediaSeries(int seriesNumber, string outputFolder, bool useLocalArchive, bool isDicomdir)
        {
            _SeriesNumber = seriesNumber;
            _SeriesInstanceUID = new DCXUID().CreateUID(UID_TYPE.UID_TYPE_SERIES);
            if (isDicomdir)
                OutputPath = Path.Combine(outputFolder, "SE" + seriesNumber.ToString("000"));
            else if (useLocalArchive)
                OutputPath = Path.Combine(outputFolder, _SeriesInstanceUID);
            else
                OutputPath = outputFolder;
        }

        public void AddMedia(BaseMedia media)
        {
            _MediaList.Add(media);
            FileMedia file = media as FileMedia;
            if (file == null || (file.Extension.ToUpper().TrimStart('.') != "JPG" && file.Extension.ToUpper().TrimStart('.') != "JPEG"))
                _pureJpeg = false;
        }

        public void ToDICOM(DCXOBJ output)
        {
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.SeriesInstanceUID, false, _SeriesInstanceUID);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.SeriesNumber, _SeriesNumber);
        }

        public List<string> GetFilePaths()
        {
            return _MediaList.OfType<FileMedia>().Select(m => m.Path).ToList();
        }

        public List<string> GetComments()
        {
            return _MediaList.Select(m => m.Comment).ToList();
        }
    }
}
