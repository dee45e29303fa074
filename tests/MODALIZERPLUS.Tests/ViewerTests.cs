/*
 * Tests DICOMViewerDAL without any window. One test loads a folder into patients, studies, series
 * and images in a set order. Another measures lines and ellipses with calibrated calculators,
 * using the image's pixel spacing. The last saves measurements as a grayscale presentation state
 * and reads them back. Image builds each 128 x 128 Secondary Capture file, and Function builds
 * analysis functions for the measurement tests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using DICOMViewerDAL;
using Xunit;

namespace MODALIZERPLUS.Tests
{
    public class ViewerTests
    {
        /// <summary>
        /// The patient ID is "ID-" plus the name, and the SOP instance UID is the series UID plus
        /// "." plus the instance number; the extra tags follow the fixed ones.
        /// </summary>
        static string Image(string folder, string name, string patient, string studyUID, string studyDate, string seriesUID, string seriesNumber, string instance, params string[] more)
        {
            string file = Dcmtk.Make(folder, name, "+te", new[]
            {
                "(0008,0016) UI =SecondaryCaptureImageStorage",
                "(0008,0018) UI [" + seriesUID + "." + instance + "]",
                "(0008,0020) DA [" + studyDate + "]",
                "(0008,0030) TM [101500]",
                "(0008,0060) CS [OT]",
                "(0010,0010) PN [" + patient + "]",
                "(0010,0020) LO [ID-" + patient + "]",
                "(0010,0030) DA [19700101]",
                "(0010,0040) CS [F]",
                "(0020,000d) UI [" + studyUID + "]",
                "(0020,000e) UI [" + seriesUID + "]",
                "(0020,0011) IS [" + seriesNumber + "]",
                "(0020,0013) IS [" + instance + "]",
                "(0028,0010) US 128",
                "(0028,0011) US 128",
            }.Concat(more).ToArray());
            // Deletes any name.txt left beside the image, so a load of the whole folder finds only
            // the images.
            File.Delete(Path.Combine(folder, name + ".txt"));
            return file;
        }

        /// <summary>An analysis function made the way ToolsHandler makes each of its functions.</summary>
        static AnalysisFunction Function(int id, CalculationType type, MeasurementTools tool, MeasurementSpecs[] specs, string[] units)
        {
            // Each spec is paired with the unit at the same index, so units must be at least as
            // long as specs.
            var dbmt = new DBMeasurementTool(tool, specs.Select((s, i) => new DBMeasurementSpec(s, tool, units[i])).ToList());
            return new AnalysisFunction(id, dbmt, tool.ToString(), "Calibrated", CalculatorFactory.CreateCalculator(type));
        }

        static AnalysisFunction Distance() => Function(1, CalculationType.CalibratedDistance, MeasurementTools.Distance, new[] { MeasurementSpecs.MM }, new[] { "mm" });

        /// <summary>
        /// The ellipse has three results: the two axes in mm and the area in cm^2, in the order
        /// that Calculate's index and CalculateArea use.
        /// </summary>
        static AnalysisFunction Ellipse() => Function(9, CalculationType.CalibratedEllipse, MeasurementTools.Ellipse,
            new[] { MeasurementSpecs.MM, MeasurementSpecs.MM, MeasurementSpecs.CM_SQUARED }, new[] { "mm", "mm", "cm^2" });

        /// <summary>
        /// The major axis runs from (0,50) to (100,50), 100 pixels; the minor axis from (50,30) to
        /// (50,70), 40 pixels.
        /// </summary>
        static readonly PointF[] EllipsePoints = { new PointF(0, 50), new PointF(100, 50), new PointF(50, 30), new PointF(50, 70) };

        [Fact]
        public void AFolderLoadsIntoPatientsStudiesSeriesAndImagesInOrder()
        {
            string folder = Dcmtk.NewFolder();
            Image(folder, "a1", "Alpha^A", "1.2.9.1", "20200101", "1.2.9.1.1", "1", "1");
            Image(folder, "a2", "Alpha^A", "1.2.9.2", "20210505", "1.2.9.2.2", "2", "1");
            // Series 1.2.9.2.1 gets instances 3, 1 and 2 in file order a3, a4, a5, and a3 alone
            // has a Representative Frame Number of 2.
            Image(folder, "a3", "Alpha^A", "1.2.9.2", "20210505", "1.2.9.2.1", "1", "3", "(0028,6010) US 2");
            Image(folder, "a4", "Alpha^A", "1.2.9.2", "20210505", "1.2.9.2.1", "1", "1");
            Image(folder, "a5", "Alpha^A", "1.2.9.2", "20210505", "1.2.9.2.1", "1", "2");
            Image(folder, "b1", "Beta^B", "1.2.9.3", "20190303", "1.2.9.3.1", "1", "1", @"(0020,0037) DS [1.0\0.0\0.0\0.0\0.9999\-0.0123]");

            var files = new DICOMFilesCollection();
            // SetId is copied into each history item the load adds.
            files.SetId = 7;
            var loaded = new List<HistoryItem>();
            List<Study> studies = files.LoadFiles(true, new[] { folder }, ref loaded);

            // Six files give three studies: two for Alpha and one for Beta.
            Assert.Equal(3, studies.Count);
            Assert.Equal(6, loaded.Count);
            Assert.All(loaded, item => Assert.Equal(7, item.SetId));

            List<Patient> patients = files.GetPatients();
            Assert.Equal(new[] { "Beta^B", "Alpha^A" }, patients.Select(p => p.PatientName));
            List<Study> alpha = files.GetStudiesByPatient(patients[1]);
            // Alpha's 2021 study comes before its 2020 one.
            Assert.Equal(new[] { "1.2.9.2", "1.2.9.1" }, alpha.Select(s => s.StudyInstanceUID));
            List<Series> series = files.GetSeriesByStudy(alpha[0]);
            // Series are ordered by series number, so number 1 comes before number 2.
            Assert.Equal(new[] { "1.2.9.2.1", "1.2.9.2.2" }, series.Select(s => s.SeriesInstanceUID));
            List<ImageFile> images = files.GetImagesBySeries(series[0]);
            // Images are ordered by instance number (1, 2, 3), not by file name.
            Assert.Equal(new[] { "a4", "a5", "a3" }, images.Select(i => Path.GetFileName(i.FilePath)));
            Assert.Equal(2, images[2].RepresentativeFrameNumber);
            // A missing Representative Frame Number reads as 0.
            Assert.Equal(0, images[0].RepresentativeFrameNumber);
            Series beta = files.GetSeriesByStudy(files.GetStudiesByPatient(patients[0])[0])[0];
            // The orientation is written as 1.0\0.0\... and read back with the numbers
            // reformatted, e.g. 1.0 becomes 1.
            Assert.Equal(@"1\0\0\0\0.9999\-0.0123", files.GetSequencesThumbnailsBySeries(beta).Single().ImageOrientationPatient);
        }

        [Fact]
        public void LineAndEllipseAreMeasuredInMillimetresFromThePixelSpacing()
        {
            string folder = Dcmtk.NewFolder();
            Image(folder, "img", "Gamma^C", "1.2.9.4", "20220202", "1.2.9.4.1", "1", "1", "(0028,0030) DS [0.5\\0.5]");
            var files = new DICOMFilesCollection();
            var loaded = new List<HistoryItem>();
            ImageFile image = files.GetImagesByStudy(files.LoadFiles(true, new[] { folder }, ref loaded)[0]).Single();

            AnalysisFunction line = Distance(), ellipse = Ellipse();
            AnalysisFunction pixels = Function(3, CalculationType.NonCalibratedDistance, MeasurementTools.Distance, new[] { MeasurementSpecs.PIXELS }, new[] { "px" });
            AnalysisFunction ultrasound = Function(2, CalculationType.US2DDistance, MeasurementTools.Distance, new[] { MeasurementSpecs.MM }, new[] { "mm" });
            foreach (AnalysisFunction f in new[] { line, ellipse, pixels, ultrasound })
                f.SetFileInfo(image);
            // With a pixel spacing present, the calibrated line and ellipse are available, and the
            // pixel and ultrasound distances are not.
            Assert.True(line.IsAvailable);
            Assert.True(ellipse.IsAvailable);
            Assert.False(pixels.IsAvailable);
            Assert.False(ultrasound.IsAvailable);

            // (10,20)-(40,60) is 50 pixels.
            CalculationResult length = line.Calculate(new PointF(10, 20), new PointF(40, 60), 0);
            // 50 pixels at 0.5 mm per pixel is 25 mm.
            Assert.Equal(25.0, length.Value, 6);
            Assert.Equal("mm", length.spec.Units);

            // As EllipseMeasurement calls them: major axis, minor axis, area.
            PointF[] p = EllipsePoints;
            // The last argument picks the result: 0 gives the major axis, 100 px x 0.5 = 50 mm; 1
            // gives the minor axis, 40 px x 0.5 = 20 mm.
            Assert.Equal(50.0, ellipse.Calculate(p[0], p[1], 0).Value, 6);
            Assert.Equal(20.0, ellipse.Calculate(p[2], p[3], 1).Value, 6);
            CalculationResult area = ellipse.CalculateArea(p[0], p[1], p[2], p[3]);
            // The semi-axes are 25 mm and 10 mm, so the area is pi x 25 x 10 = 785.4 mm^2, which
            // divided by 100 gives 7.854 cm^2.
            Assert.Equal(Math.PI * 25 * 10 / 100, area.Value, 6);
            Assert.Equal("cm^2", area.spec.Units);
        }

        [Fact]
        public void ThePresentationStateOfTheMeasurementsReadsBackWithTheSameGraphics()
        {
            string folder = Dcmtk.NewFolder();
            string file = Image(folder, "img", "Delta^D", "1.2.9.5", "20230303", "1.2.9.5.1", "1", "1", "(0028,0030) DS [0.5\\0.5]");
            var files = new DICOMFilesCollection();
            var loaded = new List<HistoryItem>();
            Study study = files.LoadFiles(true, new[] { file }, ref loaded)[0];
            ImageFile image = files.GetImagesByStudy(study).Single();

            // 1.2.840.10008.5.1.4.1.1.7 is the Secondary Capture Image Storage class that Image
            // writes, and the last argument, 0, is the frame.
            var line = new Measurement(Distance(), file, "ID-Delta^D", "1.2.9.5", "1.2.9.5.1", "1.2.9.5.1.1", "1.2.840.10008.5.1.4.1.1.7", 0);
            line.AddPoint(10, 20);
            line.AddPoint(40, 60);
            // The values are set directly; the saved text is built from them, not from the points.
            line.AddValue((int)MeasurementSpecs.MM, 25);
            var ellipse = new Measurement(Ellipse(), file, "ID-Delta^D", "1.2.9.5", "1.2.9.5.1", "1.2.9.5.1.1", "1.2.840.10008.5.1.4.1.1.7", 0);
            foreach (PointF p in EllipsePoints)
                ellipse.AddPoint(p.X, p.Y);
            ellipse.AddValue((int)MeasurementSpecs.MM, 50);
            ellipse.AddValue((int)MeasurementSpecs.MM, 20);
            ellipse.AddValue((int)MeasurementSpecs.CM_SQUARED, 7.854);
            study.Measurements.Add(line);
            study.Measurements.Add(ellipse);
            // Path.Combine with an empty second part returns the folder itself.
            string gsps = study.SaveMeasurementsAsPresentationModule(Path.Combine(folder, ""), true, false);

            string dump = Dcmtk.Run("dcmdump", "\"" + gsps + "\"");
            Assert.Contains("=GrayscaleSoftcopyPresentationStateStorage", dump);
            // (0070,0001) is the Graphic Annotation Sequence that holds the drawn measurements.
            Assert.Contains("(0070,0001) SQ", dump);

            var reread = new DICOMFilesCollection();
            // The image and the presentation state are loaded together, so the state is attached
            // to the image's study.
            Study back = reread.LoadFiles(true, new[] { file, gsps }, ref loaded).Single(s => s.StudyInstanceUID == "1.2.9.5");
            DICOMPresentationModule dpm = back.DICOMPresentationModules.Single();
            Assert.Equal(gsps, dpm.FilePath);
            AnnotationSet set = dpm.GraphicAnnotationModule.AnnotationSets.Single();
            Assert.Equal("1.2.9.5.1", set.ReferencedImages.SeriesInstanceUID);
            // The measurements were made on frame 0, and the saved reference names frame 1.
            Assert.Equal("1", set.ReferencedImages.MyInstances.Single().ReferencedFrameNumber);
            Assert.Equal(new[] { GraphicObjectType.Polyline, GraphicObjectType.Ellipse }, set.GraphicObjectAnnotations.Select(g => g.annType).ToArray());
            Assert.Equal(new[] { new PointF(10, 20), new PointF(40, 60) }, set.GraphicObjectAnnotations[0]._GraphicData);
            Assert.Equal(EllipsePoints, set.GraphicObjectAnnotations[1]._GraphicData);
            // The area value 7.854 is written as "7.85 cm^2", while the whole values keep no
            // decimals.
            Assert.Equal(new[] { "25 mm", "50 mm", "20 mm", "7.85 cm^2" }, set.TextAnnotations.Select(t => t.UnformattedTextValue));
            Assert.Equal(new PointF(41, 45), set.TextAnnotations[0].BoundingBoxTopLeftHandCorner);
            Assert.Equal(file, reread.GetImagesByGSPS(dpm).Single().FilePath);
            // The frame is looked up by the series UID and the image's SOP instance UID.
            Assert.Equal(1, dpm.FindFirstReferencedFrame("1.2.9.5.1", "1.2.9.5.1.1"));
        }
    }
}
