/*
 * Holds a tool's analysis function and the context of the image in use: patient, study, series,
 * instance, SOP class, file path and frame number. TextTool passes its instance to every
 * TextMeasurement it makes.
 */
using DICOMViewerDAL;

namespace DrawingToolsLibrary
{
    public class ToolCurrentData
    {
        public AnalysisFunction myAnalysisFunction;

        public string currentPatientID;
        public string currentStudyUID;
        public string currentSeriesUID;
        public string currentSOPInstanceUID;
        public string currentSOPClassUID;
        public string currentFilePath;
        public int currentFrameNo;
        /// <summary>
        /// All strings start empty and the frame at 0, so a fresh instance holds no null strings.
        /// </summary>
        public ToolCurrentData(AnalysisFunction pAnalysisFunction)
        {
            myAnalysisFunction = pAnalysisFunction;
            currentFilePath = "";
            currentFrameNo = 0;
            currentSeriesUID = "";
            currentSOPInstanceUID = "";
            currentSOPClassUID = "";
            currentPatientID = "";
            currentStudyUID = "";            
        }
    }
}
