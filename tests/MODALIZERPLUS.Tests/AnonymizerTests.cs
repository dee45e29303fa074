/*
 * Anonymizes two files that point at each other, written from the same dump template with the
 * options +te and +ti, in one call and then reads them back with dcmdump. The checks cover patient
 * identity, study, series and instance UIDs, references inside sequences, private elements and
 * added attributes. Value pulls single element values out of a dump so that both files can be
 * compared.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DICOMCommon;
using Xunit;

namespace MODALIZERPLUS.Tests
{
    public class AnonymizerTests
    {
        /// <summary>
        /// Builds one file's dump lines. instance becomes the SOP instance UID, patient fills both
        /// the name and the ID, and referenced goes into the (0008,1140) sequence item. Two calls
        /// with swapped UIDs therefore make each file reference the other. The birth date and the
        /// private (0009,xxxx) block give the anonymizer data to remove.
        /// </summary>
        static string[] Lines(string instance, string patient, string referenced) => new[]
        {
            "(0008,0016) UI =SecondaryCaptureImageStorage",
            "(0008,0018) UI [" + instance + "]",
            "(0008,0060) CS [OT]",
            "(0008,1030) LO [Chest]",
            "(0010,0010) PN [" + patient + "]",
            "(0010,0020) LO [ID-" + patient + "]",
            "(0010,0030) DA [19700101]",
            "(0010,1010) AS [045Y]",
            "(0020,000d) UI [1.2.3.100]",
            "(0020,000e) UI [1.2.3.100.1]",
            "(0008,1140) SQ (Sequence with explicit length #=1)",
            "  (fffe,e000) na (Item with explicit length #=2)",
            "    (0008,1150) UI =SecondaryCaptureImageStorage",
            "    (0008,1155) UI [" + referenced + "]",
            "  (fffe,e00d) na (ItemDelimitationItem for re-encoding)",
            "(fffe,e0dd) na (SequenceDelimitationItem for re-encoding)",
            "(0009,0010) LO [PRIVATE CREATOR]",
            "(0009,1001) LO [secret]",
        };

        /// <summary>
        /// Returns the bracketed value on the first line with the given tag, at any indentation, so
        /// elements inside sequence items are found too. It returns null when the tag is absent or
        /// its value is not shown in brackets, as with the =SecondaryCaptureImageStorage lines.
        /// </summary>
        static string Value(string dump, string tag)
        {
            // Multiline makes ^ match at every line start, and IgnoreCase lets a tag such as
            // 0020,000d match whatever hex case dcmdump prints.
            Match m = Regex.Match(dump, @"^\s*\(" + tag + @"\) \w\w \[([^\]]*)\]", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value : null;
        }

        [Fact]
        public void AnonymizedFilesLoseIdentityKeepTheirStudyTogetherAndStayReadable()
        {
            string folder = Dcmtk.NewFolder();
            string a = Dcmtk.Make(folder, "a.dcm", "+te", Lines("1.2.3.100.1.1", "Doe^John", "1.2.3.100.1.2"));
            string b = Dcmtk.Make(folder, "b.dcm", "+ti", Lines("1.2.3.100.1.2", "Doe^John", "1.2.3.100.1.1"));

            // Both files go through a single call, which is what lets a UID shared by the two
            // files map to one new value in each.
            Anonymizer.AnonymizeDICOMFiles(new List<string> { a, b }, true);

            string dumpA = Dcmtk.Run("dcmdump", "\"" + a + "\"");
            string dumpB = Dcmtk.Run("dcmdump", "\"" + b + "\"");
            Assert.NotEqual("Doe^John", Value(dumpA, "0010,0010"));
            // The two files of one patient get the same replacement name.
            Assert.Equal(Value(dumpA, "0010,0010"), Value(dumpB, "0010,0010"));
            Assert.NotEqual("ID-Doe^John", Value(dumpA, "0010,0020"));
            // The age the file held is kept while the birth date is blanked.
            Assert.Equal("045Y", Value(dumpA, "0010,1010"));
            // One study stays one study, with new UIDs.
            string study = Value(dumpA, "0020,000d");
            Assert.NotEqual("1.2.3.100", study);
            Assert.Equal(study, Value(dumpB, "0020,000d"));
            Assert.Equal(Value(dumpA, "0020,000e"), Value(dumpB, "0020,000e"));
            // The two instance UIDs still differ after replacement, so distinct old UIDs did not
            // collapse into one.
            Assert.NotEqual(Value(dumpA, "0008,0018"), Value(dumpB, "0008,0018"));
            // The reference inside each file's sequence follows the other file's new instance UID.
            Assert.Equal(Value(dumpB, "0008,0018"), Value(dumpA, "0008,1155"));
            Assert.Equal(Value(dumpA, "0008,0018"), Value(dumpB, "0008,1155"));
            Assert.Equal("", Value(dumpA, "0008,1030") ?? "");
            Assert.Equal("OT", Value(dumpA, "0008,0060"));
            // The private element's value is gone from the whole dump, not only from its own line.
            Assert.DoesNotContain("secret", dumpA);
            // A tag the file lacked is not added.
            Assert.Null(Value(dumpA, "0008,0050"));
            // (0012,0064) is the De-identification Method Code Sequence, which the anonymizer adds
            // to record what it did.
            Assert.Contains("(0012,0064) SQ", dumpA);
        }
    }
}
