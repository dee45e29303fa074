/*
 * Reads a UTF-8 file made by dump2dcm through DCXFunctions, then writes changes back. The name
 * must decode whether the character set is passed with a space or an underscore, and an absent
 * element gives an empty string. Inserted text and numbers must show in dcmdump's output of the
 * saved file. GetLengthForTagAndValue must reject non-numeric Rows text with a negative result and
 * an error, and give 8 for an eight-character date.
 */
using System.IO;
using DICOMCommon;
using rzdcxLib;
using Xunit;

namespace MODALIZERPLUS.Tests
{
    public class DCXFunctionsTests
    {
        [Fact]
        public void TextIsDecodedAndEncodedByTheCharacterSetTheCallersPass()
        {
            string folder = Dcmtk.NewFolder();
            string file = Dcmtk.Make(folder, "utf8.dcm", "+te",
                "(0008,0005) CS [ISO_IR 192]",
                "(0008,0016) UI =SecondaryCaptureImageStorage",
                "(0008,0018) UI [1.2.3.4]",
                "(0010,0010) PN [Müller^Zoë]");
            DCXOBJ obj = new DCXOBJ();
            obj.openFile(file);

            Assert.Equal("Müller^Zoë", DCXFunctions.GetElementValueAsString(obj, (int)DICOM_TAGS_ENUM.PatientsName, "ISO_IR 192"));
            Assert.Equal("Müller^Zoë", DCXFunctions.GetElementValueAsString(obj, (int)DICOM_TAGS_ENUM.PatientsName, "ISO_IR_192"));
            Assert.Equal("", DCXFunctions.GetElementValueAsString(obj, (int)DICOM_TAGS_ENUM.AccessionNumber, "ISO_IR 192"));

            DCXFunctions.InsertElement(obj, DICOM_TAGS_ENUM.PatientsName, true, "Ünal^Şule");
            DCXFunctions.InsertElement(obj, DICOM_TAGS_ENUM.Rows, 64);
            string saved = Path.Combine(folder, "saved.dcm");
            obj.saveFile(saved);
            // +U8 makes dcmdump print text as UTF-8, so the non-ASCII name can be matched.
            string dump = Dcmtk.Run("dcmdump", "+U8 \"" + saved + "\"");
            Assert.Contains("[Ünal^Şule]", dump);
            Assert.Contains("(0028,0010) US 64", dump);

            string error;
            Assert.True(DCXFunctions.GetLengthForTagAndValue(DICOM_TAGS_ENUM.Rows, "abc", out error) < 0);
            Assert.NotEqual("", error);
            Assert.Equal(8, DCXFunctions.GetLengthForTagAndValue(DICOM_TAGS_ENUM.StudyDate, "20240102", out error));
        }
    }
}
