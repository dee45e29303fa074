/*
 * Base class that holds the Study an item belongs to and the DICOMFilesCollection it queries; an
 * item counts as a placeholder only when its Study does.
 */
namespace DICOMViewerDAL
{
    public class GenericDICOM
    {
        public Study StudyInfo;


        public bool isPlaceHolder => StudyInfo != null && StudyInfo.isPlaceHolder;


        protected DICOMFilesCollection _DAL = null;

        public GenericDICOM(DICOMFilesCollection DAL)
        {
            StudyInfo = null;
            _DAL = DAL;
        }

        public GenericDICOM(Study pStudyInfo, DICOMFilesCollection DAL)
        {
            StudyInfo = pStudyInfo;
            _DAL = DAL;
        }
    }
}
