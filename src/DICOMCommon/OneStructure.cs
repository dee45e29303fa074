/*
 * Pairs a loaded XML document with its file path and optional study, series, instance and SOP
 * class UIDs, which are set only here.
 */
using System.Xml;

namespace DICOMCommon
{
    public class OneStructure
    {
        public string PathToFile;
        public XmlDocument LoadedStructure;
        public string StudyInstanceUID { get; private set; }
        public string SeriesInstanceUID { get; private set; }
        public string SOPInstanceUID { get; private set; }
        public string SOPClassUID { get; private set; }
        /// <summary>
        /// The UIDs default to null, so a caller passing only a path and document gets null UID
        /// properties.
        /// </summary>
        public OneStructure(string pPathToFile, XmlDocument pLoadedStructure, string studyUID=null, string seriesUID = null, string instanceUID = null, string sopClassUID = null)
        {
            PathToFile = pPathToFile;
            LoadedStructure = pLoadedStructure;
            StudyInstanceUID = studyUID;
            SeriesInstanceUID = seriesUID;
            SOPInstanceUID = instanceUID;
            SOPClassUID = sopClassUID;
        }
    }
}
