/*
 * Converts JPEG images, a PDF and a text report of one procedure into DICOM with DICOMFileWriter,
 * then checks each output through dcmdump. The checks are the patient, accession and study
 * attributes, the SOP class and transfer syntax each format gives, and multiframe output.
 * Procedure assembles the input, Parameters the settings and Jpeg a one-color test image. The last
 * test replaces the static overwrite prompt with a delegate and restores it in finally, so later
 * tests are not answered by it.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using DICOMCommon;
using Xunit;

namespace MODALIZERPLUS.Tests
{
    public class ConversionTests
    {
        /// <summary>
        /// Each file is added with its own path as the last argument. The name, patient ID and
        /// accession set here are the values the tests look for in every output file.
        /// </summary>
        static BasicProcedure Procedure(string folder, params string[] files)
        {
            ProcedureInfo info = new ProcedureInfo();
            info.PatientInfo.Patient_Name = "Doe^Jane";
            info.PatientInfo.Patient_ID = "PID7";
            info.AccNo = "ACC7";
            BasicProcedure procedure = new BasicProcedure(info);
            foreach (string file in files)
                procedure.AddMedia(MediaFactory.CreateFromFile(file, false, file));
            return procedure;
        }

        /// <summary>
        /// Output goes to an out subfolder of the given folder, so runs given different folders
        /// keep their files apart. repFormat SR is what turns the report text into a Basic Text SR.
        /// </summary>
        static ConversionParameters Parameters(string folder, ConversionFormat format, bool multiframe = false) => new ConversionParameters
        {
            conversionAction = ConversionAction.Convert,
            convFormat = format,
            outputFolder = Path.Combine(folder, "out"),
            isMultiframe = multiframe,
            repFormat = ReportFormat.SR,
            reportTitle = "Findings",
        };

        /// <summary>
        /// Writes a 32 by 24 image filled with one color. The width reappears as (0028,0011) US 32
        /// in the converted file.
        /// </summary>
        static string Jpeg(string folder, string name, Color color)
        {
            string path = Path.Combine(folder, name);
            // The Graphics is disposed before Save, so the drawing is complete when the bitmap is
            // encoded.
            using (Bitmap b = new Bitmap(32, 24))
            {
                using (Graphics g = Graphics.FromImage(b))
                    g.Clear(color);
                b.Save(path, ImageFormat.Jpeg);
            }
            return path;
        }

        [Fact]
        public void ImagesPdfAndReportBecomeDicomFilesOfTheProcedure()
        {
            string folder = Dcmtk.NewFolder();
            string pdf = Path.Combine(folder, "doc.pdf");
            // The PDF holds only a header line and an end marker. Its content is not examined by
            // the assertions.
            File.WriteAllText(pdf, "%PDF-1.4\n%%EOF\n");
            BasicProcedure procedure = Procedure(folder, Jpeg(folder, "a.jpg", Color.Red), pdf);
            procedure.AddReport("No findings.", false);

            DICOMFileWriter.WriteDICOMFiles(procedure, Parameters(folder, ConversionFormat.Automatic), null);

            // The image, the PDF and the report give one file each, hence three.
            string[] files = procedure.GetFilesToSend();
            Assert.Equal(3, files.Length);
            string[] dumps = files.Select(f => Dcmtk.Run("dcmdump", "\"" + f + "\"")).ToArray();
            // The study UID is read after writing, so it is the one the writer put into every
            // file.
            string study = procedure.GetProcedureInfo().StudyInstanceUID;
            foreach (string dump in dumps)
            {
                Assert.Contains("[Doe^Jane]", dump);
                Assert.Contains("[PID7]", dump);
                Assert.Contains("[ACC7]", dump);
                Assert.Contains("[" + study + "]", dump);
            }
            // In Automatic mode the JPEG stays compressed as baseline JPEG instead of being
            // decoded.
            Assert.Contains(dumps, d => d.Contains("=SecondaryCaptureImageStorage") && d.Contains("=JPEGBaseline") && d.Contains("(0028,0011) US 32"));
            Assert.Contains(dumps, d => d.Contains("=EncapsulatedPDFStorage") && d.Contains("[application/pdf]"));
            Assert.Contains(dumps, d => d.Contains("=BasicTextSRStorage") && d.Contains("[No findings.]") && d.Contains("(0008,0060) CS [SR]"));
        }

        [Fact]
        public void ConversionFormatsAndMultiframeGiveTheirEncodings()
        {
            string folder = Dcmtk.NewFolder();
            string red = Jpeg(folder, "red.jpg", Color.Red), blue = Jpeg(folder, "blue.jpg", Color.Blue);

            BasicProcedure uncompressed = Procedure(folder, red);
            // Each run gets its own subfolder, so GetFilesToSend()[0] is that run's only file.
            DICOMFileWriter.WriteDICOMFiles(uncompressed, Parameters(folder + "/u", ConversionFormat.Uncompressed), null);
            string dump = Dcmtk.Run("dcmdump", "\"" + uncompressed.GetFilesToSend()[0] + "\"");
            Assert.Contains("=LittleEndianExplicit", dump);
            Assert.Contains("[RGB]", dump);

            BasicProcedure j2k = Procedure(folder, red);
            DICOMFileWriter.WriteDICOMFiles(j2k, Parameters(folder + "/j", ConversionFormat.J2K), null);
            Assert.Contains("=JPEG2000", Dcmtk.Run("dcmdump", "\"" + j2k.GetFilesToSend()[0] + "\""));

            // With isMultiframe set, two images become one file holding two frames.
            BasicProcedure multiframe = Procedure(folder, red, blue);
            DICOMFileWriter.WriteDICOMFiles(multiframe, Parameters(folder + "/m", ConversionFormat.Automatic, true), null);
            string[] files = multiframe.GetFilesToSend();
            Assert.Single(files);
            dump = Dcmtk.Run("dcmdump", "\"" + files[0] + "\"");
            Assert.Contains("=MultiframeTrueColorSecondaryCaptureImageStorage", dump);
            Assert.Contains("(0028,0008) IS [2]", dump);
        }

        [Fact]
        public void ADeclinedOverwriteInADicomdirKeepsTheFileAndTheNextImageTakesTheNextName()
        {
            string folder = Dcmtk.NewFolder();
            ConversionParameters parameters = Parameters(folder, ConversionFormat.Automatic);
            // In DICOMDIR mode files get sequential names, so the second run meets the first run's
            // file and asks whether to overwrite it.
            parameters.conversionAction = ConversionAction.CreateDICOMDIR;
            BasicProcedure first = Procedure(folder, Jpeg(folder, "red.jpg", Color.Red));
            DICOMFileWriter.WriteDICOMFiles(first, parameters, null);
            string kept = first.GetFilesToSend()[0];
            byte[] before = File.ReadAllBytes(kept);

            // The user declines the first overwrite and accepts any later one.
            int asked = 0;
            // The first call answers No and every later call Yes, because asked counts calls
            // across the whole write.
            DICOMFileWriter._ObtainOverrideActionFromUser = path => asked++ == 0 ? OverrideAction.No : OverrideAction.Yes;
            try
            {
                DICOMFileWriter.WriteDICOMFiles(Procedure(folder, Jpeg(folder, "green.jpg", Color.Green), Jpeg(folder, "blue.jpg", Color.Blue)), parameters, null);
            }
            finally
            {
                // Reset in finally, since the hook is static and would otherwise answer prompts in
                // later tests.
                DICOMFileWriter._ObtainOverrideActionFromUser = null;
            }
            // The declined file is unchanged byte for byte. The run did not stop there: the next
            // image took the next name, IMG00002.
            Assert.Equal(before, File.ReadAllBytes(kept));
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(kept), "IMG00002")));
        }
    }
}
