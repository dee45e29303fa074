/*
 * Turns a procedure's loaded media into DICOM files on disk. The constructor prepares the output
 * folder tree and six per-type series, and LoadMedias sorts each media into one of them.
 * WriteDICOMFiles then walks the series in list order and builds each object from procedure,
 * series, instance and media tags, applies templates, asks the user before overwriting, saves the
 * file and may save a presentation-state file beside it. The procedure info is shared state: its
 * output path, series number, template-derived fields and final counts are written back into it.
 * LoadMedias must run before WriteDICOMFiles, or nothing is saved.
 */
using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using rzdcxLib;
using System.Security;
using System.Data.SQLite;


namespace DICOMCommon
{
    public class MediaStudy
    {
        private ProcedureInfo _ProcedureInfo;
        private ConversionParameters _parameters;
        private List<MediaSeries> _MediaSeries;
        private MediaSeries _ImagesSeries;
        private MediaSeries _J2kSeries;
        private MediaSeries _VideoSeries;
        private MediaSeries _PDFSeries;
        private MediaSeries _SRReportSeries;
        private MediaSeries _PDFReportSeries;
        private OverrideAction _OverrideAction = OverrideAction.None;

        private UpdateProgressBar _UpdateProgressBar = null;

        public MediaStudy(ProcedureInfo prInfo, ConversionParameters parameters, UpdateProgressBar pUpdateProgressBar)
        {
            _UpdateProgressBar = pUpdateProgressBar;

            // A missing root folder is created, and any failure here, including the inner "not
            // valid" check, surfaces as the single "can not be created" ApplicationException.
            string outputFolder = parameters.outputFolder;
            if (!Directory.Exists(outputFolder))
            {
                try
                {
                    Directory.CreateDirectory(outputFolder);
                    if (!Directory.Exists(outputFolder))
                        throw new ApplicationException("Destination folder is not valid!!!");
                }
                catch (Exception ex)
                {
                    throw new ApplicationException("Destination folder can not be created!!!");
                }
            }

            if (parameters.useLocalArchive)
            {
                // With a local archive, each study gets its own subfolder named by its
                // StudyInstanceUID.
                outputFolder = outputFolder + Path.DirectorySeparatorChar + prInfo.StudyInstanceUID;
                Directory.CreateDirectory(outputFolder);
            }
            // OutputPath is recorded before the DICOMDIR subfolders are appended, so the procedure
            // keeps the study-level root rather than the PT001/ST001 folder.
            prInfo.OutputPath = outputFolder;
            bool isDicomdir = (parameters.conversionAction == ConversionAction.CreateDICOMDIR);
            if (isDicomdir)
            {
                outputFolder = outputFolder + Path.DirectorySeparatorChar + "PT001" + Path.DirectorySeparatorChar + "ST001";
                Directory.CreateDirectory(outputFolder);
            }

            _ProcedureInfo = prInfo;
            _parameters = parameters;
            _MediaSeries = new List<MediaSeries>();

            // Series numbers are offsets from the procedure's SeriesNumber; for example, 3 gives
            // images 3, SR 4, PDF report 5, PDF 6, video 7 and J2K 8. The list order, not the
            // number, decides the order in which WriteDICOMFiles writes them.
            int len = _ProcedureInfo.SeriesNumber;
            _ImagesSeries = new MediaSeries(len, outputFolder, parameters.useLocalArchive, isDicomdir);
            _MediaSeries.Add(_ImagesSeries);
            _J2kSeries = new MediaSeries(len + 5, outputFolder, parameters.useLocalArchive, isDicomdir);
            _MediaSeries.Add(_J2kSeries);
            _VideoSeries = new MediaSeries(len + 4, outputFolder, parameters.useLocalArchive, isDicomdir);
            _MediaSeries.Add(_VideoSeries);
            _PDFSeries = new MediaSeries(len + 3, outputFolder, parameters.useLocalArchive, isDicomdir);
            _MediaSeries.Add(_PDFSeries);
            _SRReportSeries = new MediaSeries(len + 1, outputFolder, parameters.useLocalArchive, isDicomdir);
            _MediaSeries.Add(_SRReportSeries);
            _PDFReportSeries = new MediaSeries(len + 2, outputFolder, parameters.useLocalArchive, isDicomdir);
            _MediaSeries.Add(_PDFReportSeries);
        }

        // Load all medias into the series depending on their type
        public void LoadMedias(List < BaseMedia> AllMedias)
        {
            foreach (BaseMedia media in AllMedias)
            {
                switch (media.Type)
                {
                    case MediaTypes.Image:
                        _ImagesSeries.AddMedia(media);
                        break;
                    case MediaTypes.Jpeg2000:
                        _J2kSeries.AddMedia(media);
                        break;
                    case MediaTypes.Video:
                        _VideoSeries.AddMedia(media);
                        break;
                    case MediaTypes.PDF:
                        PDFMedia pdf = media as PDFMedia;
                        // PDFs whose path contains TAKEN_IMAGES share the report series with
                        // PDF-format text reports; all other PDFs go to the plain PDF series.
                        if (pdf.Path.Contains("TAKEN_IMAGES"))
                            _PDFReportSeries.AddMedia(media);
                        else
                            _PDFSeries.AddMedia(media);
                        break;
                    case MediaTypes.TextReport:
                        TextReportMedia media_report = media as TextReportMedia;
                        // Format and title are copied from the parameters before routing, so a
                        // report's series matches the format it will later be written in.
                        media_report.MyFormat = _parameters.repFormat;
                        media_report.ReportTitle = _parameters.reportTitle;
                        if(_parameters.repFormat == ReportFormat.SR)
                            _SRReportSeries.AddMedia(media_report);
                        else
                            _PDFReportSeries.AddMedia(media_report);
                        break;
                }
            }
        }

        // write our dicom files
        public void WriteDICOMFiles()
        {
            // position counts written files across all series and drives the progress bar, while
            // local_position restarts at 1 per series and numbers instances and file names.
            int position = 1;
            int countMedias = 0;
            int countSeries = 0;
            foreach (MediaSeries series in _MediaSeries)
            {
                // Empty series are skipped entirely, so they create no folder and are not counted
                // in NumOfSeries.
                if (series.MediaList.Count == 0)
                    continue;

                ++countSeries;
                // Create the series folder
                if (!Directory.Exists(series.OutputPath))
                    Directory.CreateDirectory(series.OutputPath);
                
                int local_position = 1;
                // This stays false except in the image and J2K series when multiframe is enabled.
                bool isMultiframe = false;

                foreach (BaseMedia media in series.MediaList)
                {
                    // Set information on the series
                    media.OutputPath = series.OutputPath;

                    // Create the DICOM Object
                    DCXOBJ output = media.CreateOutputDICOM();
                    // Procedure tags are written first, then series tags, then instance tags, and
                    // media-specific values follow further down.
                    _ProcedureInfo.ToDICOM(output);
                    series.ToDICOM(output);

                    DateTime fileCreateDate = DateTime.MinValue;
                    if (media is FileMedia)
                        fileCreateDate = (media as FileMedia).FileCreation;

                    // Setting the instance tags
                    DICOMFileWriter.InsertInstanceElements(output, local_position, fileCreateDate);

                    if ((media is TextReportMedia) && (media as TextReportMedia).MyFormat == ReportFormat.SR)
                    {
                        // SR-format text reports get Modality SR here, after the procedure and
                        // series values have been applied.
                        DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.Modality, false, "SR");
                    }

                    if (series == _ImagesSeries)
                    {
                        if (_parameters.isMultiframe)
                        {
                            isMultiframe = true;
                            // In multiframe mode the first media's object receives every file of
                            // the series as frames, so one file stands for the whole series.
                            DICOMFileWriter.InsertMultiframeImage(output, series.GetFilePaths(), series.GetComments(), series.OutputPath, series._pureJpeg);
                        }
                        else
                        {
                            // Setting the conversion format must happen before media.ToDICOM
                            // below, which runs only for non-multiframe media.
                            if (media is ImageMedia)
                                (media as ImageMedia).MyConversionFormat = _parameters.convFormat;
                        }
                    }
                    if (series == _J2kSeries)
                    {
                        if (_parameters.isMultiframe)
                        {
                            isMultiframe = true;
                            DICOMFileWriter.InsertMultiframeJpeg2000(output, series.MediaList, series.GetComments(), series.OutputPath);
                        }
                        else
                        {
                            if (media is Jpeg2000Media)
                                (media as Jpeg2000Media).MyConversionFormat = _parameters.convFormat;
                        }
                    }
                    if (isMultiframe)
                    {
                        // A multiframe object skips media.ToDICOM, so its UIDs are read back from
                        // the output instead; the presentation-state call below references them.
                        media.SeriesInstanceUID = DCXFunctions.GetElementValueAsString(output, (uint)DICOM_TAGS_ENUM.SeriesInstanceUID, "");
                        media.SOPInstanceUID = DCXFunctions.GetElementValueAsString(output, (uint)DICOM_TAGS_ENUM.SOPInstanceUID, "");
                        media.SOPClassUID = DCXFunctions.GetElementValueAsString(output, (uint)DICOM_TAGS_ENUM.SOPClassUID, "");
                    }
                    else
                    {
                        media.ToDICOM(output);
                    }

                    // handle templates of demographic data
                    HandleTemplates(output, media);

                    // This flag is set before the overwrite prompt, so a media whose file the user
                    // declines to replace is still marked converted.
                    media.Converted = true;

                    string path = media.BuildFileName(local_position, (_parameters.conversionAction == ConversionAction.CreateDICOMDIR), _parameters.useLocalArchive);

                    // handling overriding of existing files
                    if (File.Exists(path) && DICOMFileWriter._ObtainOverrideActionFromUser != null && _OverrideAction != OverrideAction.YesToAll)
                    {
                        // use sync invoke cause of obtaining User action
                        _OverrideAction = DICOMFileWriter._ObtainOverrideActionFromUser.Invoke(path);
                        // The answer is kept in a field, so YesToAll suppresses all later prompts,
                        // including in later WriteDICOMFiles calls on this instance. No skips this
                        // file but still advances local_position, leaving a gap in numbering;
                        // position is not advanced.
                        if (_OverrideAction == OverrideAction.No)
                        {
                            ++local_position;
                            continue;
                        }
                        // Cancel returns at once, leaving NumOfImages and NumOfSeries at their
                        // previous values.
                        if (_OverrideAction == OverrideAction.Cancel)
                            return;
                    }
                    output.saveFile(path);

                    // When a presentation-state builder is attached, a second object gets fresh
                    // series and instance UIDs. The post-increment hands it the current procedure
                    // SeriesNumber and bumps that number for the next one.
                    if (media.setPresentationModule != null)
                    {
                        DCXUID uidTool = new DCXUID();
                        string series_uid = uidTool.CreateUID(UID_TYPE.UID_TYPE_SERIES);
                        string instance_uid = uidTool.CreateUID(UID_TYPE.UID_TYPE_INSTANCE);

                        DCXOBJ output2 = media.setPresentationModule.Invoke(_ProcedureInfo.AccNo, 
                            _ProcedureInfo.PatientInfo.PatientBirthDate,
                            _ProcedureInfo.PatientInfo.Patient_ID,
                            _ProcedureInfo.PatientInfo.Patient_Name,
                            _ProcedureInfo.PatientInfo.PatientSex,
                            series_uid, (_ProcedureInfo.SeriesNumber++).ToString(),
                            instance_uid,
                            _ProcedureInfo.StudyDate,
                            _ProcedureInfo.StudyTime, _ProcedureInfo.StudyId, _ProcedureInfo.StudyInstanceUID, 
                            media.SOPClassUID, media.SeriesInstanceUID, media.SOPInstanceUID);

                        // The presentation state is saved next to its image under the same name
                        // with a GSPS_ prefix, e.g. IMG1.dcm becomes GSPS_IMG1.dcm.
                        var path2 = Path.Combine(Path.GetDirectoryName(path), "GSPS_" + Path.GetFileName(path));
                        output2.saveFile(path2);
                    }

                    // For PDF-format text reports, any tmp.pdf left in the target folder is
                    // removed after saving.
                    if(media is TextReportMedia && (media as TextReportMedia).MyFormat == ReportFormat.PDF)
                    {
                        string po = Path.Combine(new FileInfo(path).DirectoryName, "tmp.pdf");
                        if(File.Exists(po))
                            File.Delete(po);
                    }

                    // OutputPath changes from the series folder to the final file path once the
                    // file is written.
                    media.OutputPath = path;
                    // A multiframe series counts as one media and stops after its first file,
                    // since that file already holds every frame.
                    if (isMultiframe)
                    {
                        countMedias++;
                        break;
                    }
                    // Progress is reported only below FilesCount - 1; with 10 files, positions 1
                    // through 8 are reported.
                    if (_UpdateProgressBar != null && position < GlobalObjects.CurrentProcedure.FilesCount - 1)
                    {
                        _UpdateProgressBar.Invoke(position);
                    }
                    ++local_position;
                    ++position;
                    ++countMedias;
                }
            }
            // These totals cover only what was processed in this run, with multiframe series
            // counting once.
            _ProcedureInfo.NumOfImages = countMedias;
            _ProcedureInfo.NumOfSeries = countSeries;
        }

        /// <summary>
        /// When templates are on, the general template is applied first and the type-specific one
        /// second, so the specific template can override it. J2K media match no case and get only
        /// the general template.
        /// </summary>
        private void HandleTemplates(DCXOBJ output, BaseMedia media)
        {
            if (_parameters.useTemplate)
            {
                // first handle general template
                // we will extract patient demographic data from it
                
                HandleOneTemplate(output, _parameters.templatePath);

                string template_path = "";
                switch (media.Type)
                {
                    case MediaTypes.Image:
                        {
                            template_path = _parameters.imageTemplatePath; break;
                        }
                    case MediaTypes.PDF:
                        {
                            template_path = _parameters.PDFTemplatePath; break;
                        }
                    case MediaTypes.Video:
                        {
                            template_path = _parameters.videoTemplatePath; break;
                        }
                    case MediaTypes.TextReport:
                        {
                            template_path = _parameters.SRTemplatePath; break;
                        }
                }

                // check if it a specific file for media type
                if (template_path != "")
                    HandleOneTemplate(output, template_path);


            }
        }

        /// <summary>
        /// InsertTemplate fills the four ref values from the template. Only non-empty ones
        /// overwrite the procedure info, and this happens after ProcedureInfo.ToDICOM already ran
        /// for this object.
        /// </summary>
        private void HandleOneTemplate(DCXOBJ output, string TemplatePath)
        {
            string aModality = "";
            string anInstitution = "";
            string BodyPartExamined = "";
            string ReqProcedureName = "";

            DICOMFileWriter.InsertTemplate(output, TemplatePath, ref aModality, ref anInstitution, ref BodyPartExamined, ref ReqProcedureName);
            if (aModality != "")
                _ProcedureInfo.Modality = aModality;
            if (anInstitution != "")
                _ProcedureInfo.InstitutionName = anInstitution;
            if (BodyPartExamined != "")
                _ProcedureInfo.BodyPartExamined = BodyPartExamined;
            if (ReqProcedureName != "")
                _ProcedureInfo.RequestedProcedureDescription = ReqProcedureName;
        }
    }
}
