/*
 * Builds the DICOM objects of a conversion from its media. WriteDICOMFiles stores the Unicode
 * choice in _UseUnicode and inverts the procedure's images for the run if asked. It then lets the
 * procedure prepare and write the study; the other public methods are building blocks that add
 * patient, study, instance and media elements. Every text insert here reads _UseUnicode, so it
 * follows the latest WriteDICOMFiles call. Pixel data is either carried encapsulated as the source
 * files are, or decoded into native RGB frames. Reports become either a PDF from WriteTextPdf or a
 * Basic Text SR tree.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using rzdcxLib;

namespace DICOMCommon
{
    /// <summary>
    /// Writes the DICOM objects of a conversion: the patient, study, series and instance tags,
    /// and the images, video, PDF and reports that the media carry.
    /// </summary>
    public static class DICOMFileWriter
    {
        const string SecondaryCapture = "1.2.840.10008.5.1.4.1.1.7";
        const string MultiframeTrueColorSecondaryCapture = "1.2.840.10008.5.1.4.1.1.7.4";
        const string VideoPhotographic = "1.2.840.10008.5.1.4.1.1.77.1.4.1";
        const string EncapsulatedPDF = "1.2.840.10008.5.1.4.1.1.104.1";
        const string BasicTextSR = "1.2.840.10008.5.1.4.1.1.88.11";

        /// <summary>
        /// Message callback. InsertTemplate checks it for null before calling it.
        /// </summary>
        public static ShowMessage _ShowMessage;
        public static ObtainOverrideActionFromUser _ObtainOverrideActionFromUser;
        /// <summary>
        /// Set by each WriteDICOMFiles call and read by every text insert. When true, text is UTF-8
        /// encoded, and InsertPatientsElements declares this in Specific Character Set.
        /// </summary>
        static bool _UseUnicode;

        /// <summary>
        /// Converts every media of the procedure with the parameters. Inverting applies to this
        /// conversion only: the images are inverted before and restored after.
        /// </summary>
        public static void WriteDICOMFiles(IProcedure procedure, ConversionParameters parameters, UpdateProgressBar pUpdateProgressBar)
        {
            // Set before the study is prepared, so every insert in this run sees it.
            _UseUnicode = parameters.useUnicode;
            // Relies on a second InvertImages call undoing the first. The finally block makes that
            // call even when writing throws.
            if (parameters.invert)
                procedure.InvertImages();
            try
            {
                procedure.PrepareStudy(parameters, pUpdateProgressBar).WriteDICOMFiles();
            }
            finally
            {
                if (parameters.invert)
                    procedure.InvertImages();
            }
        }

        public static void InsertPatientsElements(DCXOBJ output, PatientInfo patient)
        {
            // The character set value itself is stored without encoding.
            if (_UseUnicode)
                DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.SpecificCharacterSet, false, "ISO_IR 192");
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.PatientsName, _UseUnicode, patient.Patient_Name);
            // A patient ID of "<null>" is written empty. Birth date and sex below are never
            // encoded.
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.patientID, _UseUnicode, patient.Patient_ID == "<null>" ? "" : patient.Patient_ID);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.PatientsBirthDate, false, patient.PatientBirthDate);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.PatientsSex, false, patient.PatientSex);
        }

        /// <summary>The study tags, and the request that a worklist item gave, in the Request Attributes Sequence.</summary>
        public static void InsertStudyElements(DCXOBJ output, ProcedureInfo procedure)
        {
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.studyInstanceUID, false, procedure.StudyInstanceUID);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.StudyDate, false, procedure.StudyDate);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.StudyTime, false, procedure.StudyTime);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.StudyID, false, procedure.StudyId);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.AccessionNumber, false, procedure.AccNo);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.Modality, false, procedure.Modality);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.InstitutionName, _UseUnicode, procedure.InstitutionName);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.BodyPartExamined, false, procedure.BodyPartExamined);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.ReferringPhysiciansName, _UseUnicode, procedure.ReferringPhysiciansName);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.StationName, false, procedure.StationName);
            // StudyDescription is taken from the requested procedure description.
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.StudyDescription, _UseUnicode, procedure.RequestedProcedureDescription);
            // The request sequence is added only when a requested procedure ID or scheduled step
            // ID exists, and then holds exactly one item.
            if (!string.IsNullOrEmpty(procedure.RequestedProcedureID) || !string.IsNullOrEmpty(procedure.ScheduledProcedureStepID))
            {
                DCXOBJ request = new DCXOBJ();
                DCXFunctions.InsertElement(request, DICOM_TAGS_ENUM.RequestedProcedureID, false, procedure.RequestedProcedureID);
                DCXFunctions.InsertElement(request, DICOM_TAGS_ENUM.RequestedProcedureDescription, _UseUnicode, procedure.RequestedProcedureDescription);
                DCXFunctions.InsertElement(request, DICOM_TAGS_ENUM.ScheduledProcedureStepID, false, procedure.ScheduledProcedureStepID);
                DCXFunctions.InsertElement(request, DICOM_TAGS_ENUM.ScheduledProcedureStepDescription, _UseUnicode, procedure.ScheduledProcedureStepDescription);
                DCXOBJIterator items = new DCXOBJIterator();
                items.Insert(request);
                DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.RequestAttributesSequence, items);
            }
        }

        /// <summary>A new SOP Instance UID, the instance number, and the content date and time of the source file.</summary>
        public static void InsertInstanceElements(DCXOBJ output, int instanceNumber, DateTime fileCreation)
        {
            // DateTime.MinValue stands for an unknown file time, so the current time is used
            // instead.
            DateTime content = fileCreation == DateTime.MinValue ? DateTime.Now : fileCreation;
            // Each call creates a fresh UID, so calling it again on the same object replaces the
            // UID.
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.sopInstanceUID, false, new DCXUID().CreateUID(UID_TYPE.UID_TYPE_INSTANCE));
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.InstanceNumber, instanceNumber);
            // Creation date and time are always the moment of writing. The DateTime values go to
            // the toolkit as objects, not as formatted strings.
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.InstanceCreationDate, DateTime.Now);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.InstanceCreationTime, DateTime.Now);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.ContentDate, content);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.ContentTime, content);
        }

        /// <summary>
        /// One image file as a secondary capture. A JPEG file is carried as it is where JPEG or
        /// automatic is asked and it is not inverted; otherwise its pixels are written as RGB and
        /// encoded as asked.
        /// </summary>
        public static void InsertImage(DCXOBJ output, string path, ConversionFormat format, bool invert)
        {
            // The SOP class is inserted before the pixel module, so the module omits Number of
            // Frames for this single-frame class.
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.SOPClassUID, false, SecondaryCapture);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.ConversionType, false, "WSD");
            // Inverting needs decoded pixels, so an inverted JPEG takes the RGB path. A JPEG asked
            // for as J2K or uncompressed takes it too.
            if (IsJpeg(path) && !invert && (format == ConversionFormat.JPEG || format == ConversionFormat.Automatic))
            {
                using (Image image = Image.FromFile(path))
                    InsertImagePixelModule(output, image.Width, image.Height, 1, IsGrey(image) ? 1 : 3, IsGrey(image) ? "MONOCHROME2" : "YBR_FULL_422");
                // The JPEG file's bytes become the single encapsulated frame, without being
                // encoded again.
                output.SetEncapsulatedFrames(new[] { path }, TRANSFER_SYNTAX.TS_JPEG);
                return;
            }
            InsertRGBFrames(output, new List<string> { path }, invert);
            // Automatic and other formats keep the RGB pixels native. JPEG and J2K have the
            // toolkit compress them.
            if (format == ConversionFormat.JPEG)
                output.ChangeTransferSyntax(TRANSFER_SYNTAX.TS_JPEG);
            else if (format == ConversionFormat.J2K)
                output.ChangeTransferSyntax(TRANSFER_SYNTAX.TS_JPEG_2000);
        }

        /// <summary>
        /// All images of a series as one multi-frame object: JPEG files as they are when every one
        /// is a JPEG, else RGB frames in the size of the first image.
        /// </summary>
        public static void InsertMultiframeImage(DCXOBJ output, List<string> files, List<string> comments, string outPath, bool pureJpeg)
        {
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.SOPClassUID, false, MultiframeTrueColorSecondaryCapture);
            InsertComments(output, comments);
            // pureJpeg is the caller's statement that every file is a JPEG. The size comes from
            // the first file only, and all frames are described as three-sample YBR_FULL_422.
            if (pureJpeg)
            {
                // Needs at least one file.
                using (Image image = Image.FromFile(files[0]))
                    InsertImagePixelModule(output, image.Width, image.Height, files.Count, 3, "YBR_FULL_422");
                // The frames follow the list order.
                output.SetEncapsulatedFrames(files.ToArray(), TRANSFER_SYNTAX.TS_JPEG);
            }
            else
                InsertRGBFrames(output, files, false);
        }

        public static void InsertMultiframeJpeg2000(DCXOBJ output, List<BaseMedia> medias, List<string> comments, string outPath)
        {
            // Media other than Jpeg2000Media are dropped. At least one must remain, because size
            // and samples come from the first.
            List<Jpeg2000Media> images = medias.OfType<Jpeg2000Media>().ToList();
            ENCAPSULATED_J2K_PROPS props = images[0].J2kInfo;
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.SOPClassUID, false, MultiframeTrueColorSecondaryCapture);
            InsertComments(output, comments);
            // One sample gives MONOCHROME2 and more give YBR_ICT; every frame is described with
            // the first image's properties.
            InsertImagePixelModule(output, (int)props.Columns, (int)props.Rows, images.Count, (int)props.SamplesPerPixel, props.SamplesPerPixel == 1 ? "MONOCHROME2" : "YBR_ICT");
            output.SetEncapsulatedFrames(images.Select(m => m.Path).ToArray(), TRANSFER_SYNTAX.TS_JPEG_2000);
        }

        /// <summary>A JPEG 2000 file as a secondary capture, its codestream carried as it is.</summary>
        public static void InsertOneJ2K(DCXOBJ output, string path)
        {
            // The pixel elements come from the toolkit's handling of the codestream. This method
            // itself adds only the SOP class and conversion type.
            output.SetJ2kFrames(path, TRANSFER_SYNTAX.TS_JPEG_2000);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.SOPClassUID, false, SecondaryCapture);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.ConversionType, false, "WSD");
        }

        /// <summary>An MPEG-2 or MPEG-4 file as a video photographic image, its stream carried as it is.</summary>
        public static void InsertVideo(DCXOBJ output, string path, ENCAPSULATED_VIDEO_PROPS props)
        {
            // The video SOP class is not SecondaryCapture, so InsertImagePixelModule always writes
            // Number of Frames here, even for one frame.
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.SOPClassUID, false, VideoPhotographic);
            InsertImagePixelModule(output, props.width, props.Height, props.NumberOfFrames, 3, "YBR_PARTIAL_420");
            // Frame Time is in milliseconds, and Cine Rate is its integer inverse per second: 40
            // ms gives 25, and 33 ms gives 30. A zero duration writes no Cine Rate.
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.FrameTime, (int)props.FrameDurationMiliSec);
            if (props.FrameDurationMiliSec > 0)
                DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.CineRate, 1000 / props.FrameDurationMiliSec);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.FrameIncrementPointer, "00181063");
            // Y is written before X, so SetAspect's X 16 and Y 15 become "15\16".
            if (props.PixelAspectRatioX > 0 && props.PixelAspectRatioY > 0)
                DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.PixelAspectRatio, false, props.PixelAspectRatioY + "\\" + props.PixelAspectRatioX);
            // The transfer syntax is offset from the MPEG-2 main-level one by the format's value
            // minus 1, so a format value of 1 selects main level. Both enums must keep the same
            // order for this to hold.
            output.SetEncapsulatedFrames(new[] { path }, (TRANSFER_SYNTAX)((int)TRANSFER_SYNTAX.TS_MPEG2_MAIN_PROFILE_AT_MAIN_LEVEL + (int)props.VideoFormat - 1));
        }

        public static void InsertPDF(DCXOBJ output, string path)
        {
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.SOPClassUID, false, EncapsulatedPDF);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.MIMETypeOfEncapsulatedDocument, false, "application/pdf");
            // The document is marked as having burned-in annotation. Its title defaults to the
            // file name, and the concept name sequence is present but has no items.
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.BurnedInAnnotation, false, "YES");
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.DocumentTitle, _UseUnicode, Path.GetFileNameWithoutExtension(path));
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.ConceptNameCodeSequence, new DCXOBJIterator());
            DCXELM document = new DCXELM();
            document.Init((int)DICOM_TAGS_ENUM.EncapsulatedDocument);
            document.ValueRepresentation = VR_CODE.VR_CODE_OB;
            // The whole file is read into memory and stored as OB without encoding.
            document.Value = File.ReadAllBytes(path);
            output.insertElement(document);
        }

        /// <summary>The report text as a PDF (tmp.pdf in the output folder, which the caller removes) in an encapsulated PDF object.</summary>
        public static void CreatePDFReport(DCXOBJ output, string title, string text, string outPath)
        {
            // Always tmp.pdf, which replaces any earlier file of that name in outPath.
            string pdf = Path.Combine(outPath, "tmp.pdf");
            // A null title or text becomes empty in the PDF.
            WriteTextPdf(pdf, title ?? "", text ?? "");
            InsertPDF(output, pdf);
            // Runs after InsertPDF so the report title replaces the file-name title "tmp".
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.DocumentTitle, _UseUnicode, title);
        }

        /// <summary>A Basic Text SR document holding the report text as one finding under the title.</summary>
        public static DCXOBJ CreateSRReport(string text, string title)
        {
            // Only the SR content is built here. Patient, study and instance elements are left to
            // the caller.
            DCXOBJ sr = new DCXOBJ();
            DCXFunctions.InsertElement(sr, DICOM_TAGS_ENUM.SOPClassUID, false, BasicTextSR);
            DCXFunctions.InsertElement(sr, DICOM_TAGS_ENUM.ValueType, false, "CONTAINER");
            // The root container uses the given title as the code meaning, or a default when the
            // title is empty; the code value is the same in both cases.
            DCXFunctions.InsertElement(sr, DICOM_TAGS_ENUM.ConceptNameCodeSequence, Codes("18748-4", "LN", string.IsNullOrEmpty(title) ? "Diagnostic Imaging Report" : title));
            DCXFunctions.InsertElement(sr, DICOM_TAGS_ENUM.ContinuityOfContent, false, "SEPARATE");
            DCXFunctions.InsertElement(sr, DICOM_TAGS_ENUM.CompletionFlag, false, "COMPLETE");
            DCXFunctions.InsertElement(sr, DICOM_TAGS_ENUM.VerificationFlag, false, "UNVERIFIED");
            // The single text item is linked to the root by CONTAINS and carries the report text,
            // UTF-8 encoded when _UseUnicode is set.
            DCXOBJ finding = new DCXOBJ();
            DCXFunctions.InsertElement(finding, DICOM_TAGS_ENUM.RelationshipType, false, "CONTAINS");
            DCXFunctions.InsertElement(finding, DICOM_TAGS_ENUM.ValueType, false, "TEXT");
            DCXFunctions.InsertElement(finding, DICOM_TAGS_ENUM.ConceptNameCodeSequence, Codes("121071", "DCM", "Finding"));
            DCXFunctions.InsertElement(finding, DICOM_TAGS_ENUM.TextValue, _UseUnicode, text);
            DCXOBJIterator content = new DCXOBJIterator();
            content.Insert(finding);
            DCXFunctions.InsertElement(sr, DICOM_TAGS_ENUM.ContentSequence, content);
            return sr;
        }

        /// <summary>
        /// Copies the elements of a template file into the output and hands back the modality,
        /// institution, body part and requested procedure that it sets.
        /// </summary>
        public static void InsertTemplate(DCXOBJ output, string path, ref string modality, ref string institution, ref string bodyPart, ref string reqProc)
        {
            // Without a template file, the ref arguments stay as the caller passed them.
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return;
            DCXOBJ template = new DCXOBJ();
            try
            {
                // Only COMException is caught. Without a message callback, the method returns
                // silently.
                template.openFile(path);
            }
            catch (COMException ex)
            {
                if (_ShowMessage != null)
                    _ShowMessage("The template " + path + " can not be read:\r\n" + ex.Message, "Template", true, false);
                return;
            }
            // Every template element is copied. Template values replace output elements with the
            // same tag, and later inserts can replace them in turn.
            for (DCXELMIterator it = template.iterator(); !it.AtEnd(); it.Next())
                output.insertElement(it.Get());
            // Read without a character set, so the text comes back as the toolkit holds it. A tag
            // missing from the template sets its ref to "".
            modality = DCXFunctions.GetElementValueAsString(template, (int)DICOM_TAGS_ENUM.Modality);
            institution = DCXFunctions.GetElementValueAsString(template, (int)DICOM_TAGS_ENUM.InstitutionName);
            bodyPart = DCXFunctions.GetElementValueAsString(template, (int)DICOM_TAGS_ENUM.BodyPartExamined);
            reqProc = DCXFunctions.GetElementValueAsString(template, (int)DICOM_TAGS_ENUM.RequestedProcedureDescription);
        }

        /// <summary>
        /// A file that is not DICOM as a DICOM object of the given patient, study and series, for
        /// the viewer; fileName is its SOP Instance UID. Null for a type that cannot be converted.
        /// </summary>
        public static DCXOBJ ConvertNonDicom(string file, string patientName, string patientID, string birthDate, string sex,
            string studyInstanceUID, string studyDate, string studyTime, string studyID, string accessionNumber,
            int seriesNumber, string seriesInstanceUID, string seriesDescription, string contentDate, string contentTime,
            ENCAPSULATED_VIDEO_PROPS videoProps, int instanceNumber, out string fileName)
        {
            fileName = null;
            // The factory picks the media type from the file. Null means the file is not
            // convertible, and no object is made.
            BaseMedia media = MediaFactory.CreateFromFile(file, false);
            if (media == null)
                return null;
            // Video properties come from the caller rather than being read from the file here.
            if (media is VideoMedia)
                (media as VideoMedia).VIDEO_PROPS = videoProps;
            DCXOBJ output = media.CreateOutputDICOM();
            // Patient and study text is stored as given, without character set encoding.
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.PatientsName, false, patientName);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.patientID, false, patientID);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.PatientsBirthDate, false, birthDate);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.PatientsSex, false, sex);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.studyInstanceUID, false, studyInstanceUID);
            // A null study date or time falls back to the content date or time.
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.StudyDate, false, studyDate ?? contentDate);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.StudyTime, false, studyTime ?? contentTime);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.StudyID, false, studyID);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.AccessionNumber, false, accessionNumber);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.Modality, false, "OT");
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.SeriesNumber, seriesNumber);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.seriesInstanceUID, false, seriesInstanceUID);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.SeriesDescription, false, seriesDescription);
            // Content date and time come from DateTime.Now. contentDate and contentTime only fill
            // in missing study values.
            InsertInstanceElements(output, instanceNumber, DateTime.Now);
            media.ToDICOM(output);
            // Read after ToDICOM, so the returned name is the UID of the finished object.
            fileName = DCXFunctions.GetElementValueAsString(output, (int)DICOM_TAGS_ENUM.sopInstanceUID);
            return output;
        }

        static void InsertImagePixelModule(DCXOBJ output, int columns, int rows, int frames, int samples, string photometric)
        {
            // Every image is declared 8-bit unsigned, with high bit 7.
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.Rows, rows);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.Columns, columns);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.SamplesPerPixel, samples);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.PhotometricInterpretation, false, photometric);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.BitsAllocated, 8);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.BitsStored, 8);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.HighBit, 7);
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.PixelRepresentation, 0);
            // Colour pixels are declared interleaved, pixel by pixel, which is how InsertRGBFrames
            // lays them out.
            if (samples > 1)
                DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.PlanarConfiguration, 0);
            // && binds tighter than ||. The tag is written for more than one frame, or for one
            // frame when a SOP class is present and is not plain SecondaryCapture. So InsertImage
            // omits it, while the multi-frame and video classes include it.
            if (frames > 1 || output.GetElement((int)DICOM_TAGS_ENUM.SOPClassUID) != null
                && DCXFunctions.GetElementValueAsString(output, (int)DICOM_TAGS_ENUM.SOPClassUID) != SecondaryCapture)
                DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.NumberOfFrames, frames);
        }

        /// <summary>The images as native RGB frames, each drawn at the size of the first.</summary>
        static void InsertRGBFrames(DCXOBJ output, List<string> files, bool invert)
        {
            int width = 0, height = 0;
            List<byte> pixels = new List<byte>();
            foreach (string file in files)
            {
                using (Image source = Image.FromFile(file))
                {
                    // The first image fixes the frame size.
                    if (width == 0)
                    {
                        width = source.Width;
                        height = source.Height;
                    }
                    // Drawing into a 24-bit bitmap turns any source format, indexed or with alpha,
                    // into three bytes per pixel and scales it to the frame size.
                    using (Bitmap frame = new Bitmap(width, height, PixelFormat.Format24bppRgb))
                    {
                        using (Graphics g = Graphics.FromImage(frame))
                            g.DrawImage(source, 0, 0, width, height);
                        BitmapData data = frame.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                        // Stride can exceed width*3 because rows are padded. Only the first
                        // width*3 bytes of each row are read.
                        byte[] row = new byte[data.Stride];
                        for (int y = 0; y < height; y++)
                        {
                            Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, data.Stride);
                            for (int x = 0; x < width; x++)
                                for (int c = 2; c >= 0; c--) // GDI+ rows are BGR
                                    pixels.Add(invert ? (byte)(255 - row[x * 3 + c]) : row[x * 3 + c]);
                        }
                        frame.UnlockBits(data);
                    }
                }
            }
            // The total is width x height x 3 x frames: two 640x480 frames give 1,843,200 bytes.
            InsertImagePixelModule(output, width, height, files.Count, 3, "RGB");
            DCXELM pixelData = new DCXELM();
            pixelData.Init((int)DICOM_TAGS_ENUM.PixelData);
            // OB is set explicitly for the raw 8-bit pixel bytes.
            pixelData.ValueRepresentation = VR_CODE.VR_CODE_OB;
            pixelData.Value = pixels.ToArray();
            output.insertElement(pixelData);
        }

        static void InsertComments(DCXOBJ output, List<string> comments)
        {
            // Blank comments and those starting with "Attached " are left out. The rest are joined
            // one per line, and nothing is inserted if none remain.
            string text = string.Join("\r\n", comments.Where(c => !string.IsNullOrWhiteSpace(c) && !c.StartsWith("Attached ")));
            if (text != "")
                DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.ImageComments, _UseUnicode, text);
        }

        static DCXOBJIterator Codes(string value, string scheme, string meaning)
        {
            // A one-item code sequence. Only the meaning is UTF-8 encoded when _UseUnicode is set.
            DCXOBJ code = new DCXOBJ();
            DCXFunctions.InsertElement(code, DICOM_TAGS_ENUM.CodeValue, false, value);
            DCXFunctions.InsertElement(code, DICOM_TAGS_ENUM.codingSchemedDesignator, false, scheme);
            DCXFunctions.InsertElement(code, DICOM_TAGS_ENUM.codeMeaning, _UseUnicode, meaning);
            DCXOBJIterator items = new DCXOBJIterator();
            items.Insert(code);
            return items;
        }

        static bool IsJpeg(string path)
        {
            // Only the extension is checked, not the file content.
            string ext = Path.GetExtension(path).ToUpperInvariant();
            return ext == ".JPG" || ext == ".JPEG";
        }

        static bool IsGrey(Image image)
        {
            // Greyscale needs both an 8-bit indexed format and the greyscale flag.
            return image.PixelFormat == PixelFormat.Format8bppIndexed && (image.Flags & (int)ImageFlags.ColorSpaceGray) != 0;
        }

        /// <summary>A plain PDF of the title and the text, in Helvetica, 50 lines a page.</summary>
        static void WriteTextPdf(string path, string title, string text)
        {
            List<string> lines = new List<string>();
            // Long lines are cut every 90 characters with no word wrapping. An empty paragraph
            // still gives one blank line.
            foreach (string paragraph in text.Replace("\r\n", "\n").Split('\n'))
                for (string rest = paragraph; ; rest = rest.Substring(90))
                {
                    lines.Add(rest.Length > 90 ? rest.Substring(0, 90) : rest);
                    if (rest.Length <= 90)
                        break;
                }
            // Lines over 50, rounded up, with at least one page: 120 lines give (120 + 49) / 50 =
            // 3 pages.
            int pages = Math.Max(1, (lines.Count + 49) / 50);
            // Objects are numbered by position from 1: catalog 1, page tree 2, font 3, then page p
            // at 4 + 2p with its content at 5 + 2p. The Kids list and the Contents references rely
            // on this order.
            List<string> objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", Enumerable.Range(0, pages).Select(p => (4 + p * 2) + " 0 R")) + "] /Count " + pages + " >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
            };
            // Backslashes are escaped first, so the backslashes added before parentheses are not
            // doubled.
            Func<string, string> escape = s => s.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
            for (int p = 0; p < pages; p++)
            {
                // 11-point text with 14-point leading, starting at (50, 800) on a 595 by 842 point
                // MediaBox.
                StringBuilder content = new StringBuilder("BT /F1 11 Tf 14 TL 50 800 Td ");
                if (p == 0)
                    content.Append("/F1 16 Tf (" + escape(title) + ") Tj /F1 11 Tf 0 -28 Td ");
                foreach (string line in lines.Skip(p * 50).Take(50))
                    content.Append("(" + escape(line) + ") Tj T* ");
                content.Append("ET");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + p * 2) + " 0 R >>");
                // /Length counts bytes in code page 1252, the same encoding used to write the
                // stream, so the count matches the bytes written.
                objects.Add("<< /Length " + Encoding.GetEncoding(1252).GetByteCount(content.ToString()) + " >>\nstream\n" + content + "\nendstream");
            }
            Encoding ansi = Encoding.GetEncoding(1252);
            using (MemoryStream pdf = new MemoryStream())
            {
                Action<string> write = s => { byte[] b = ansi.GetBytes(s); pdf.Write(b, 0, b.Length); };
                write("%PDF-1.4\n");
                List<long> offsets = new List<long>();
                for (int i = 0; i < objects.Count; i++)
                {
                    // Each object's byte offset is recorded before the object is written, for the
                    // cross-reference table.
                    offsets.Add(pdf.Position);
                    write((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
                }
                long xref = pdf.Position;
                // Entry 0 heads the free list. Offsets are padded to ten digits, so every entry
                // has the same fixed width.
                write("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
                foreach (long offset in offsets)
                    write(offset.ToString("0000000000") + " 00000 n \n");
                // startxref gives the offset of the xref keyword, so a reader can find the table
                // from the end of the file.
                write("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
                File.WriteAllBytes(path, pdf.ToArray());
            }
        }
    }
}
