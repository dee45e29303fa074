/*
 * Declares two enums: the media kinds handled, and the targets a non-DICOM file can be attached
 * to.
 */
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Xml.Serialization;

namespace DICOMCommon
{
    public enum MediaTypes
    {
        Image,
        Video,
        PDF,
        TextReport,
        Jpeg2000
    }

    public enum AttachNonDICOMType
    {
        NewPatient,
        LocalArchive,
        CurrentlyOpen,
        ModalityWorkList
    }

}
