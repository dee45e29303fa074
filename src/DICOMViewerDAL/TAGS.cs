/*
 * Maps the keywords of the attributes the file collection reads to their tag numbers, each packing
 * the group into the high 16 bits and the element into the low 16 bits.
 */
namespace DICOMViewerDAL
{
    /// <summary>
    /// The tags the file collection reads, by their standard keywords (PS3.6), valued with the
    /// tag number (group in the high 16 bits).
    /// </summary>
    public enum TAGS
    {
        SpecificCharacterSet = 0x00080005,
        ImageType = 0x00080008,
        InstanceCreationDate = 0x00080012,
        InstanceCreationTime = 0x00080013,
        SOPClassUID = 0x00080016,
        SOPInstanceUID = 0x00080018,
        StudyDate = 0x00080020,
        AcquisitionDate = 0x00080022,
        StudyTime = 0x00080030,
        AcquisitionTime = 0x00080032,
        AccessionNumber = 0x00080050,
        Modality = 0x00080060,
        InstitutionName = 0x00080080,
        StudyDescription = 0x00081030,
        SeriesDescription = 0x0008103E,
        PatientName = 0x00100010,
        PatientID = 0x00100020,
        PatientBirthDate = 0x00100030,
        PatientSex = 0x00100040,
        StudyInstanceUID = 0x0020000D,
        SeriesInstanceUID = 0x0020000E,
        StudyID = 0x00200010,
        SeriesNumber = 0x00200011,
        InstanceNumber = 0x00200013,
        ImagePositionPatient = 0x00200032,
        ImageOrientationPatient = 0x00200037,
        FrameOfReferenceUID = 0x00200052,
        SliceLocation = 0x00201041,
        ImageComments = 0x00204000,
        PhotometricInterpretation = 0x00280004,
        NumberOfFrames = 0x00280008,
        Rows = 0x00280010,
        Columns = 0x00280011,
        /// <summary>
        /// 0x00280030 is group 0x0028, element 0x0030; every group here is below 0x8000, so each
        /// value fits in a positive int.
        /// </summary>
        PixelSpacing = 0x00280030,
        RescaleIntercept = 0x00281052,
        RescaleSlope = 0x00281053,
        RescaleType = 0x00281054,
        /// <summary>
        /// Enum values come from the tag numbers, not from their place in the list, so this entry
        /// sitting after group 0x0028 changes nothing.
        /// </summary>
        RecommendedDisplayFrameRate = 0x00082144,
        RepresentativeFrameNumber = 0x00286010,
        ReferencedFileID = 0x00041500,
        MIMETypeOfEncapsulatedDocument = 0x00420012
    }
}
