/*
 * Checks the imaging library the program uses against DICOM files that dcmtk writes. Lines builds
 * dcmdump-style text for a one-frame monochrome secondary capture, and Dcmtk.Make turns it into a
 * file. Each test then loads that file, or a dcmtk conversion of it, and checks what the library
 * reports. Render turns the bitmap the library fills into byte triples so that tests can compare
 * grey levels. The DICOMDIR test walks patients, studies, series and leaves, passing the keys read
 * at each level to the next.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using rzdcxLib;
using Xunit;

namespace MODALIZERPLUS.Tests
{
    public class ImageTests
    {
        /// <summary>
        /// Every image shares the patient, the study UID and a window of 500/1000. bits sets
        /// stored, allocated and high bit (bits − 1) and picks OB for 8 and OW otherwise. pixels is
        /// a backslash-separated hex list, rows times columns long.
        /// </summary>
        static string[] Lines(string instance, string series, int bits, int columns, int rows, string pixels) => new[]
        {
            "(0008,0016) UI =SecondaryCaptureImageStorage",
            "(0008,0018) UI [" + instance + "]",
            "(0008,0060) CS [OT]",
            "(0010,0010) PN [Doe^Jane]",
            "(0010,0020) LO [P1]",
            "(0020,000d) UI [1.2.3.200]",
            "(0020,000e) UI [" + series + "]",
            "(0028,0002) US 1",
            "(0028,0004) CS [MONOCHROME2]",
            "(0028,0010) US " + rows,
            "(0028,0011) US " + columns,
            "(0028,0100) US " + bits,
            "(0028,0101) US " + bits,
            "(0028,0102) US " + (bits - 1),
            "(0028,0103) US 0",
            "(0028,1050) DS [500]",
            "(0028,1051) DS [1000]",
            "(7fe0,0010) " + (bits == 8 ? "OB " : "OW ") + pixels,
        };

        /// <summary>The blue, green and red bytes of every pixel, read back from a 24-bit bitmap filled by GetBitmap.</summary>
        static byte[][] Render(DCXIMG img)
        {
            using (Bitmap bmp = new Bitmap(img.width, img.Height, PixelFormat.Format24bppRgb))
            {
                BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
                img.GetBitmap(0, data.Stride * data.Height, (ulong)(long)data.Scan0);
                byte[] raw = new byte[data.Stride * data.Height];
                Marshal.Copy(data.Scan0, raw, 0, raw.Length);
                bmp.UnlockBits(data);
                // Bitmap rows are padded to a four-byte stride, so pixel p starts at (p / width) ×
                // stride + (p % width) × 3. In the 3 by 2 image the stride is 12, so pixel 4
                // starts at byte 12 + 3 = 15.
                return Enumerable.Range(0, img.width * img.Height)
                    .Select(p => raw.Skip(p / img.width * data.Stride + p % img.width * 3).Take(3).ToArray()).ToArray();
            }
        }

        [Fact]
        public void Monochrome16BitRendersThroughTheWindow()
        {
            string file = Dcmtk.Make(Dcmtk.NewFolder(), "mono16.dcm", "+te",
                Lines("1.2.3.200.1.1", "1.2.3.200.1", 16, 3, 2, "0000\\0064\\0096\\00c8\\00fa\\03e8"));
            DCXIMG img = new DCXIMG();
            img.LoadFile(file);
            Assert.Equal(3, img.width);
            Assert.Equal(2, img.Height);
            // The window comes from tags (0028,1050) and (0028,1051) written by Lines, and no VOI
            // lookup table is present to replace it.
            img.GetWindow(out double center, out double width);
            Assert.Equal(new[] { 500.0, 1000.0 }, new[] { center, width });
            Assert.Null(img.VOILookupTables);

            img.SetWindow(150.5, 201); // values 50 and below are black, 250 and above white
            byte[][] pixels = Render(img);
            // The linear window is black up to 150.5 − 0.5 − 200 / 2 = 50 and white above 250; in
            // between it is ((x − 150) / 200 + 0.5) × 255. So 100 gives 63.75, rounded to 64, and
            // 250 gives exactly 255.
            int[] expected = { 0, 64, 128, 191, 255, 255 }; // 0, 100, 150, 200, 250, 1000
            for (int p = 0; p < expected.Length; p++)
            {
                // One grey step either way allows for rounding, and equal blue, green and red
                // confirm a grey output.
                Assert.InRange(pixels[p][0], expected[p] - 1, expected[p] + 1);
                Assert.Equal(pixels[p][0], pixels[p][1]);
                Assert.Equal(pixels[p][0], pixels[p][2]);
            }
        }

        [Fact]
        public void JpegCompressedImageDecodesToCloseValues()
        {
            string folder = Dcmtk.NewFolder();
            // Values rise by 8 along a row and by 4 per row, from 0 up to 15 × 8 + 15 × 4 = 180,
            // so a flat decoded image would fail the ±8 check.
            int[] values = Enumerable.Range(0, 256).Select(i => (i % 16) * 8 + (i / 16) * 4).ToArray();
            string file = Dcmtk.Make(folder, "plain.dcm", "+te",
                Lines("1.2.3.200.1.2", "1.2.3.200.1", 8, 16, 16, string.Join("\\", values.Select(v => v.ToString("x2")))));
            string jpeg = Path.Combine(folder, "jpeg.dcm");
            Dcmtk.Run("dcmcjpeg", "+eb \"" + file + "\" \"" + jpeg + "\"");
            Assert.Contains("=JPEGBaseline", Dcmtk.Run("dcmdump", "\"" + jpeg + "\""));

            DCXIMG img = new DCXIMG();
            img.LoadFile(jpeg);
            Assert.Equal(16, img.width);
            Assert.Equal(16, img.Height);
            // With centre 127.5 and width 256 the formula gives ((x − 127) / 255 + 0.5) × 255 = x
            // + 0.5, so output greys track the decoded values and ±8 covers the JPEG loss.
            img.SetWindow(127.5, 256); // the identity for 8-bit values
            byte[][] pixels = Render(img);
            for (int p = 0; p < values.Length; p++)
                Assert.InRange(pixels[p][0], values[p] - 8, values[p] + 8);
        }

        [Fact]
        public void J2kCodestreamBecomesTheEncapsulatedFrameWithItsHeaderProperties()
        {
            byte[] cs =
            {
                0xFF, 0x4F, 0xFF, 0x51, 0, 41, 0, 0, 0, 0, 0, 40, 0, 0, 0, 30, 0, 0, 0, 0, 0, 0, 0, 0, // SOC, SIZ: 40 x 30
                0, 0, 0, 40, 0, 0, 0, 30, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 11, 1, 1, // one tile, one 12-bit component
                0xFF, 0x52, 0, 12, 0, 0, 0, 1, 0, 5, 4, 4, 0, 0, // COD: no MCT, 9-7 wavelet
                0xFF, 0x90, 0, 10, 0, 0, 0, 0, 0, 0, 0, 1, 0xFF, 0xD9,
            };
            string path = Path.Combine(Dcmtk.NewFolder(), "a.j2k");
            File.WriteAllBytes(path, cs);
            DCXOBJ obj = new DCXOBJ();
            // SetJ2kFrames reads the raw codestream file and fills J2KProps from its header, with
            // 16 bits allocated for the 12 stored.
            obj.SetJ2kFrames(path, TRANSFER_SYNTAX.TS_JPEG_2000);
            ENCAPSULATED_J2K_PROPS p = obj.J2KProps;
            Assert.Equal(new uint[] { 30, 40, 1, 12, 16, 0 }, new[] { p.Rows, p.Columns, p.SamplesPerPixel, p.BitsStored, p.BitsAllocated, p.PixelRepresenation });
            Assert.Equal(IMAGE_PHOTOMETRIC_INTERPRETATION.IPI_MONOCHROME2, p.PhotometricInterpretation);
            Assert.Equal(DWT_TYPE.DWT_CDF_9_7, p.dwt);
            Assert.Equal(1, p.lossyCompressed);
            byte[] frame = new byte[obj.GetEncapsulatedFrameLength(0)];
            System.IntPtr memory = Marshal.AllocHGlobal(frame.Length);
            obj.GetEncapsulatedFrameData(0, (ulong)(long)memory, frame.Length);
            Marshal.Copy(memory, frame, 0, frame.Length);
            Marshal.FreeHGlobal(memory);
            Assert.Equal(cs.Concat(new byte[] { 0 }), frame); // padded to an even length
        }

        [Fact]
        public void DicomdirCreatedOverAFolderListsItsFilesAgain()
        {
            string folder = Dcmtk.NewFolder();
            string sub = Path.Combine(folder, "SE1");
            Dcmtk.Make(sub, "IM1", "+te", Lines("1.2.3.200.1.3", "1.2.3.200.1", 16, 1, 1, "0001"));
            Dcmtk.Make(sub, "IM2", "+te", Lines("1.2.3.200.2.1", "1.2.3.200.2", 16, 1, 1, "0002"));
            // The dump2dcm text files are removed, so the scan meets only the two DICOM files.
            foreach (string dump in Directory.GetFiles(sub, "*.txt"))
                File.Delete(dump);

            // The third argument is written into the DICOMDIR, and the dcmdump output below must
            // show it.
            new DCXDICOMDIRClass().ScanAndCreate(folder, APPLICATION_PROFILE.AP_GENERAL_PURPOSE, "RZ MODALIZERPLUS", false);
            Assert.Contains("[RZ MODALIZERPLUS]", Dcmtk.Run("dcmdump", "\"" + Path.Combine(folder, "DICOMDIR") + "\""));

            DCXDICOMDIR dir = new DCXDICOMDIR();
            dir.Init(Path.Combine(folder, "DICOMDIR"));
            List<string> files = new List<string>();
            // Each level is opened with the keys read above it: Patient ID (0010,0020), Study
            // Instance UID (0020,000D) and Series Instance UID (0020,000E). Each leaf gives its
            // Referenced File ID (0004,1500).
            for (DCXOBJIterator patients = dir.getPatientIterator(); !patients.AtEnd(); patients.Next())
            {
                string patient = patients.Get().getElementByTag(0x00100020).Value.ToString();
                for (DCXOBJIterator studies = dir.getStudyIterator(patient); !studies.AtEnd(); studies.Next())
                {
                    string study = studies.Get().getElementByTag(0x0020000D).Value.ToString();
                    for (DCXOBJIterator series = dir.getSeriesIterator(patient, study); !series.AtEnd(); series.Next())
                    {
                        string uid = series.Get().getElementByTag(0x0020000E).Value.ToString();
                        for (DCXOBJIterator leaves = dir.getSeriesLeafIterator(patient, study, uid); !leaves.AtEnd(); leaves.Next())
                            files.Add(uid + " " + leaves.Get().getElementByTag(0x00041500).Value);
                    }
                }
            }
            // File IDs are relative to the folder, with a backslash between components. Sorting
            // makes the check independent of the order in which the series are listed.
            Assert.Equal(new[] { "1.2.3.200.1 SE1\\IM1", "1.2.3.200.2 SE1\\IM2" }, files.OrderBy(f => f));
        }
    }
}
