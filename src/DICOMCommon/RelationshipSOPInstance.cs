/*
 * Holds one reference to a DICOM instance (class UID, instance UID and an optional frame number),
 * read from a sequence item or built from strings, and turns it back into a new item object.
 */
using rzdcxLib;

namespace DICOMCommon
{
    public class RelationshipSOPInstance
    {
        public string SOPClassUID { get; set; }
        public string SOPInstanceUID { get; set; }
        public string ReferencedFrameNumber { get; set; }

        public RelationshipSOPInstance(DCXOBJ obj)
        {
            // Missing elements come back as "" here, while the string constructors can leave the
            // frame number null.
            SOPClassUID = DCXFunctions.GetElementValueAsString(obj, (int)DICOM_TAGS_ENUM.ReferencedSOPClassUID,"");
            SOPInstanceUID = DCXFunctions.GetElementValueAsString(obj, (int)DICOM_TAGS_ENUM.ReferencedSOPInstanceUID, "");
            ReferencedFrameNumber = DCXFunctions.GetElementValueAsString(obj, (int)DICOM_TAGS_ENUM.ReferencedFrameNumber, "");
        }

        /// <summary>
        /// The argument order is instance UID first, then class UID; the frame number stays null.
        /// </summary>
        public RelationshipSOPInstance(string pSOPInstanceUID, string pSOPClassUID)
        {
            SOPClassUID = pSOPClassUID;
            SOPInstanceUID = pSOPInstanceUID;
        }

        public RelationshipSOPInstance(string pSOPInstanceUID, string pSOPClassUID, string FrameNo)
        {
            SOPClassUID = pSOPClassUID;
            SOPInstanceUID = pSOPInstanceUID;
            ReferencedFrameNumber = FrameNo;
        }

        public DCXOBJ GetMyDICOM()
        {
            DCXOBJ outObj = new DCXOBJ();
            DCXELM outElem = new DCXELM();
            DCXFunctions.InsertElement(outObj, DICOM_TAGS_ENUM.ReferencedSOPClassUID, false, SOPClassUID);
            DCXFunctions.InsertElement(outObj, DICOM_TAGS_ENUM.ReferencedSOPInstanceUID, false, SOPInstanceUID);
            // The frame number is written only when it has a value, so a null or "" from any
            // constructor gives an item with just the two UIDs.
            if (ReferencedFrameNumber != null && ReferencedFrameNumber!="") DCXFunctions.InsertElement(outObj, DICOM_TAGS_ENUM.ReferencedFrameNumber, false, ReferencedFrameNumber);
            return outObj;
        }
    }

}
