/*
 * Plain data holders. ConversionParameters carries the settings for one conversion run: the
 * action, output format, target folder, quality, template paths and report options. ArchiveFilter
 * carries archive query criteria, where each check flag says whether its matching date field is
 * used.
 */
using System;

namespace DICOMCommon
{
    public class ConversionParameters
    {
        public ConversionAction conversionAction;
        public ConversionFormat convFormat;
        public string outputFolder;
        public bool isMultiframe;
        public int compressionQuality;
        public bool useTemplate;
        public string templatePath;

        public string imageTemplatePath;
        public string PDFTemplatePath;
        public string videoTemplatePath;
        public string SRTemplatePath;
        public string reportTitle;
        public ReportFormat repFormat;
        public bool useLocalArchive;
        public bool useUnicode;
        public bool invert;
    }



    /// <summary>
    /// String criteria start empty and all three date checks start off, so a new filter has no
    /// criterion set until a caller fills one in.
    /// </summary>
    public class ArchiveFilter
    {
        public string Patient_Name = "";
        public string Patient_ID = "";
        public bool checkDateExact = false;
        public bool checkDateFrom = false; 
        public bool checkDateTo = false;
        public string AccessionNumber = "";
        public DateTime dateExact;
        public DateTime dateStartDate;
        public DateTime dateEndDate;
        public string Institution_Name = "";
        public string Study_Description = "";
        public string Modality = "";
        public string Body_Part_Examined = "";
    }
}
