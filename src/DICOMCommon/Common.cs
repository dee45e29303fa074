/*
 * Holds the rows of a local study archive and turns them into filtered, sorted pages for a grid.
 * It also wraps files and text reports as media objects that fill a DICOM object through the
 * rzdcxLib COM library. LocalArchiveDataHandler pulls the full list of ArchiveItem rows from a
 * delegate, removes rows that fail an ArchiveFilter, sorts them by a field name through
 * ArchiveItem.Compare, and copies one page into CurrentPageStudies. MediaFactory picks a media
 * class from a file's extension; each class's ToDICOM inserts its own content before the shared
 * base step reads back the UIDs and adds an edited comment. BuildFileName uses SOPInstanceUID for
 * the local archive, so it should run after ToDICOM.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using rzdcxLib;

namespace DICOMCommon
{
        //this class is an item in the list of the archive 
        public class ArchiveItem
        {
            /// <summary>
            /// Backing fields for one archive row. Sorting reads every value as text through
            /// GetValueByFieldName, while filtering reads the properties directly.
            /// </summary>
            private int _Id;
            private string _PatientName;
            private string _PatientID;
            private string _PatientSex;
            private string _PatientBirthDate;
            private string _StudyInstanceUID;
            private string _StudyDate;
            private string _Status;
            private DateTime _CreationDate;
            private string _AccessionNumber;
            private string _AETitle;
            private string _Host;
            private int _Port;
            private string _InstitutionName;
            private string _StudyDescription;
            private string _ModalitiesInStudy;
            private string _BodyPartExamined;
            private int _SeriesNum;
            private int _ImagesNum;

            /// <summary>
            /// The property names are also the keys accepted by GetValueByFieldName. Renaming a
            /// property breaks sorting on that column unless the matching switch case is renamed
            /// too.
            /// </summary>
            public int    Id { get { return _Id; } set { _Id = value; } }
            public string Patient_Name { get { return _PatientName; } set { _PatientName = value; } }
            public string Patient_ID { get { return _PatientID; } set { _PatientID = value; } }
            public string Patient_Sex { get { return _PatientSex; } set { _PatientSex = value; } }
            public string Patient_Birth_Date { get { return _PatientBirthDate; } set { _PatientBirthDate = value; } }
            public string Study_Instance_UID { get { return _StudyInstanceUID; } set { _StudyInstanceUID = value; } }
            public string Study_Date { get { return _StudyDate; } set { _StudyDate = value; } }
            public string Status { get { return _Status; } set { _Status = value; } }
            public DateTime CreationDate { get { return _CreationDate; } set { _CreationDate = value; } }
            public string AccessionNumber { get { return _AccessionNumber; } set { _AccessionNumber = value; } }
            public string AETitle { get { return _AETitle; } set { _AETitle = value; } }
            public string Host { get { return _Host; } set { _Host = value; } }
            public int Port { get { return _Port; } set { _Port = value; } }
            public string Institution_Name { get { return _InstitutionName; } set { _InstitutionName = value; } }
            public string Study_Description { get { return _StudyDescription; } set { _StudyDescription = value; } }
            public string Modalities_In_Study { get { return _ModalitiesInStudy; } set { _ModalitiesInStudy = value; } }
            public string Body_Part_Examined { get { return _BodyPartExamined; } set { _BodyPartExamined = value; } }
            public int Series_Num { get { return _SeriesNum; } set { _SeriesNum = value; } }
            public int Images_Num { get { return _ImagesNum; } set { _ImagesNum = value; } }

         
            //Class constructor
            public ArchiveItem(int    pId,
                               string pPatientID,
                               string pPatientName,
                               string pPatientSex,
                               string pPatientBirthDate,
                               string pStudyInstanceUID,
                               string pStudyDate,
                               string pStatus,
                               DateTime    pCreationDate,
                               string pAccessionNumber,
                               string pAETitle,
                               string pHost,
                               int pPort, 
                               string pInstitutionName, 
                               int pSeriesNum, 
                               int pImagesNum, 
                               string pStudyDescription, 
                               string pModalitiesInStudy, 
                               string pBodyPartExamined)
            {
                // The parameter order does not follow the property order. Patient ID comes before
                // patient name, and institution name, series count and image count come before the
                // study description, so arguments must follow this signature.
                _PatientName = pPatientName;
                _PatientID = pPatientID;
                _PatientSex = pPatientSex;
                _PatientBirthDate = pPatientBirthDate;
                _Id = pId;
                _StudyInstanceUID = pStudyInstanceUID;
                _StudyDate = pStudyDate;
                _Status = pStatus;
                _CreationDate = pCreationDate;
            _AccessionNumber = pAccessionNumber;
            _AETitle = pAETitle ;
            _Host=  pHost;
            _Port = pPort;
            _InstitutionName=pInstitutionName;
            _SeriesNum = pSeriesNum;
            _ImagesNum = pImagesNum;
            _StudyDescription = pStudyDescription;
            _ModalitiesInStudy = pModalitiesInStudy;
            _BodyPartExamined = pBodyPartExamined;
        }

            public ArchiveItem(ArchiveItem fromItem)
            {
                // Every field is copied. Strings are immutable and the other fields are value
                // types, so nothing can be changed in the new item through the source item.
                _PatientName            = fromItem._PatientName;
                _PatientID              = fromItem._PatientID;
                _PatientSex             = fromItem._PatientSex;
                _PatientBirthDate       = fromItem._PatientBirthDate;
                _Id                     = fromItem._Id;
                _StudyInstanceUID       = fromItem._StudyInstanceUID;
                _StudyDate              = fromItem._StudyDate;
                _Status                 = fromItem._Status;
                _CreationDate           = fromItem._CreationDate;
                _AccessionNumber        = fromItem._AccessionNumber;
                _AETitle                = fromItem._AETitle;
                _Host                   = fromItem._Host;
                _Port                   = fromItem._Port;
                _InstitutionName        = fromItem._InstitutionName;
                _SeriesNum              = fromItem._SeriesNum;
                _ImagesNum              = fromItem._ImagesNum;
                _StudyDescription       = fromItem._StudyDescription;
            _ModalitiesInStudy          = fromItem._ModalitiesInStudy;
            _BodyPartExamined           = fromItem._BodyPartExamined;
        }

            //this function comapres two ArchiveItems by the Sort Field and the Sort Order parameters
            public int Compare(ArchiveItem toCompare, string byField, string Order)
            {
                string thisValue;

                // Both items are read through the same field key. An unknown key gives an empty
                // string on both sides, so the result is 0 and the sort leaves those items in the
                // order found.
                thisValue = GetValueByFieldName(byField);
                string toCmpValue = toCompare.GetValueByFieldName(byField);
              
                // Only the exact text "ASC" sorts ascending; any other value, including an empty
                // one, swaps the operands and sorts descending. string.Compare is culture-aware
                // and places null before any non-null text.
                if (Order == "ASC")
                    return string.Compare(thisValue,  toCmpValue);
                else
                    return string.Compare(toCmpValue, thisValue);
            }

            //Return a string value of the item by the field name
            public string GetValueByFieldName(string byField)
            {
              // Keys are the exact, case-sensitive property names; any other key, null included,
              // falls to the default and yields an empty string. Numeric fields go through
              // ToString, so a series count of 10 becomes "10" and compares before "9".
              switch(byField)
              {
                  case "Patient_ID":            return Patient_ID;
                  case "Patient_Name":          return Patient_Name;
                  case "Patient_Birth_Date":    return Patient_Birth_Date;
                  case "Patient_Sex":           return Patient_Sex;
                  case "Study_Instance_UID":    return Study_Instance_UID;
                  case "Study_Date":            return Study_Date;
                  case "Status":                return Status;
                  case "AccessionNumber":       return AccessionNumber;
                  case "AETitle":               return AETitle;
                  case "Port":                  return Port.ToString();
                  case "Host":                  return Host;
                  case "Institution_Name":      return Institution_Name;
                  case "Series_Num":            return Series_Num.ToString();
                  case "Images_Num":            return Images_Num.ToString();
                  case "Study_Description":     return Study_Description;
                  case "Modalities_In_Study":   return Modalities_In_Study;
                  case "Body_Part_Examined":    return Body_Part_Examined;
                  default:                      return "";
              }
            }
    }

        //this class handle the paging and the sorting of the locat archive pore viewing
        public class LocalArchiveDataHandler
        {
            //field and properties
            private GetLocalArchiveData _GetLocalArchiveData;
            /// <summary>
            /// Paging state. Page numbers start at 1, and the page size is the number of rows per
            /// page; with the initial size of 20, page 1 covers indices 0 to 19. SetPaging replaces
            /// both values.
            /// </summary>
            private int _TotalPageCount = 1;
            private int _PageSize= 20;

            /// <summary>
            /// _AllStudies holds the whole filtered and sorted result and is replaced by
            /// ReloadAllStudies and SortResults. _CurrentPageStudies is created once and only
            /// cleared and refilled, so anything bound to it stays attached across page changes.
            /// </summary>
            private BindingList<ArchiveItem> _AllStudies;
            private BindingList<ArchiveItem> _CurrentPageStudies;

            private int _CurrentPageNumber = 1;
            /// <summary>
            /// SortResults uses this state to choose between a new ascending sort and flipping the
            /// current order. ReloadAllStudies resets both values to empty.
            /// </summary>
            private string _CurrentSortField;
            private string _CurrentSortOrder;
            
            public BindingList<ArchiveItem> CurrentPageStudies
            {
                get { return _CurrentPageStudies; }
            }
            public int TotalPageCount
            {
                get { return _TotalPageCount; }
            }
            public int CurrentPageNumber
            {
                get { return _CurrentPageNumber ; }
            }
            public string CurrentSortOrder
            {
                get { return _CurrentSortOrder; }
            }
            /// <summary>
            /// Counts the whole filtered list, not the current page; SetPaging derives the page
            /// count from it.
            /// </summary>
            public int AllStudiesCount
            {
                get { return _AllStudies.Count; }
            }

            //class constructor
            public LocalArchiveDataHandler(GetLocalArchiveData GetLocalArchiveDataHandler)
            {
                // The delegate is stored here but not called. Data first arrives when
                // ReloadAllStudies runs, and until then both lists are empty.
                _GetLocalArchiveData = GetLocalArchiveDataHandler;
                _AllStudies = new BindingList<ArchiveItem>();
                _CurrentPageStudies = new BindingList<ArchiveItem>();
            }

            //this function reloads all the studies list from the local archive with a filter
            public void ReloadAllStudies(ArchiveFilter fltr)
            {
                // The list returned by the delegate is filtered in place, so rejected rows are
                // removed from that very list. A null filter keeps every row.
                _AllStudies = _GetLocalArchiveData();
                if (fltr != null)
                {
                    // Walks from the last index down, so removing row i never shifts rows that are
                    // still to be visited. Each rejecting check removes the row and continues, so
                    // later checks never read a removed row. Text filters match by case-sensitive
                    // substring: "SMI" keeps "SMITH" but not "Smith". An empty filter string turns
                    // its check off.
                    for (int i = _AllStudies.Count - 1; i >= 0; i--)
                    {
                        //1 - check if the filter by patient is on and if the patient name in the item is not equal to the wanted patient name
                        if (fltr.Patient_Name != "")
                        {
                            if (!_AllStudies[i].Patient_Name.Contains(fltr.Patient_Name))
                            { _AllStudies.Remove(_AllStudies[i]); continue; }
                        }

                        //2 - check if the filter by patient id is on and if the patient id in the item is not equal to the wanted id
                        if (fltr.Patient_ID != "")
                        {
                            if (!_AllStudies[i].Patient_ID.Contains(fltr.Patient_ID))
                            { _AllStudies.Remove(_AllStudies[i]); continue; }
                        }

                        //3 - handle the date filers
                        try
                        {
                            // A study date that is not exact yyyyMMdd text makes ParseExact throw.
                            // The empty catch below then skips every date check for that row, so
                            // dates do not reject it, and it still faces the remaining filters.
                            string myFormat = "yyyyMMdd";
                            var provider = System.Globalization.CultureInfo.InvariantCulture;
                            DateTime studyDate = DateTime.ParseExact(_AllStudies[i].Study_Date, myFormat, provider);
                            string studyDateString = studyDate.ToShortDateString();
                            //first try if the date is exact and remove if the dates from item are not the wanted
                            if (fltr.checkDateExact)
                            {
                                // The exact-date check and the range checks are independent. When
                                // both are on, a row must equal the exact date and also lie inside
                                // the range.
                                if (studyDate.Date != fltr.dateExact.Date)
                                { _AllStudies.Remove(_AllStudies[i]); continue; }
                            }
                            //then try if we have a period between date condition
                            if (fltr.checkDateFrom || fltr.checkDateTo)
                            {
                                // Both range bounds are inclusive and compare only the date part.
                                // With only a start bound set, every study on or after that day
                                // passes.
                                if (fltr.checkDateFrom)
                                {
                                    if (studyDate.Date < fltr.dateStartDate.Date)
                                    { _AllStudies.Remove(_AllStudies[i]); continue; }
                                }
                                if (fltr.checkDateTo)
                                {
                                    if (studyDate.Date > fltr.dateEndDate.Date)
                                    { _AllStudies.Remove(_AllStudies[i]); continue; }
                                }
                            }
                        }
                        catch { }

                        //4 - check if the filter by accession number is on and if the accession number in the item is not equal to the wanted 
                        if (fltr.AccessionNumber != "")
                        {
                            if (!_AllStudies[i].AccessionNumber.Contains(fltr.AccessionNumber))
                            { _AllStudies.Remove(_AllStudies[i]); continue; }
                        }


                        //5 - check if the filter by Institution name is on and if the Institution name in the item is not equal to the wanted 
                        if (fltr.Institution_Name != "")
                        {
                            if (!_AllStudies[i].Institution_Name.Contains(fltr.Institution_Name))
                            { _AllStudies.Remove(_AllStudies[i]); continue; }
                        }

                        //6 - check if the filter by Study Description is on and if the Study Description in the item is not equal to the wanted 
                        if (fltr.Study_Description != "")
                        {
                            if (!_AllStudies[i].Study_Description.Contains(fltr.Study_Description))
                            { _AllStudies.Remove(_AllStudies[i]); continue; }
                        }

                        //7 - check if the filter by Modality is on and if the Modality in the item is not equal to the wanted 
                        if (fltr.Modality != "")
                        {
                            if (!_AllStudies[i].Modalities_In_Study.Contains(fltr.Modality))
                            { _AllStudies.Remove(_AllStudies[i]); continue; }
                        }

                        //8 - check if the filter by Body part examined is on and if the Body part examined in the item is not equal to the wanted 
                        if (fltr.Body_Part_Examined != "")
                        {
                            if (!_AllStudies[i].Body_Part_Examined.Contains(fltr.Body_Part_Examined))
                            { _AllStudies.Remove(_AllStudies[i]); continue; }
                        }
                        
                    }
                }
                // Clearing the sort state means the next SortResults call on any field sorts
                // ascending, because the reloaded list is in the delegate's order.
                _CurrentSortField = ""; _CurrentSortOrder = "";
            }

            //this function sorts all the studies list by a sort field
            public void SortResults(string DataPropertyName)
            {
                // Choosing the current field again flips the order, and a new field starts
                // ascending. For example, "Study_Date" twice gives ASC then DESC, and
                // "Patient_Name" after that gives ASC.
                if (DataPropertyName == _CurrentSortField)
                {
                    if (_CurrentSortOrder == "ASC") _CurrentSortOrder = "DESC";
                    else _CurrentSortOrder = "ASC";
                }
                else
                {
                    _CurrentSortField = DataPropertyName;
                    _CurrentSortOrder = "ASC";
                }

                // The sort state is updated before this return, so an empty list still flips the
                // order.
                if (_AllStudies.Count == 0) return;

                // Insertion sort into a new list. Each item is inserted before the first sorted
                // item it compares below, or appended if there is none. An item equal to existing
                // ones lands after them, so rows with equal keys keep their relative order. The
                // work grows with the square of the row count.
                BindingList<ArchiveItem> sorted = new BindingList<ArchiveItem>();
                sorted.Add(_AllStudies[0]);
                bool Inserted;
                for (int i=1; i <_AllStudies.Count; i++)
                {
                    Inserted = false;
                    for (int j = 0; j<sorted.Count; j++)
                    {
                        if (_AllStudies[i].Compare(sorted[j],_CurrentSortField, _CurrentSortOrder) < 0)
                        {
                            sorted.Insert(j, _AllStudies[i]);
                            Inserted = true;
                            break;
                        }
                    }
                    if (!Inserted)
                    {
                        sorted.Add(_AllStudies[i]);
                    }
                }
                // Only the full list is reordered. The visible page changes once LoadCurrentPage
                // runs again.
                _AllStudies = sorted;
            }

            //this function set the items of the current page from the all studies list 
            public void LoadCurrentPage()
            {
                // Clearing instead of replacing keeps the same BindingList instance handed out by
                // CurrentPageStudies, and raises list-change events for bound controls.
                _CurrentPageStudies.Clear();
                //load the items of the current page from all studies and sorted list
                for (int i = (_CurrentPageNumber - 1) * _PageSize; i < _CurrentPageNumber * _PageSize; i++)
                {
                    // Page n covers indices (n-1)*size through n*size-1. With size 20, page 3
                    // covers 40 to 59; if only 45 rows exist, this check keeps just 40 to 44. Each
                    // row is added as a copy, so edits to a page row do not reach _AllStudies.
                    if (i < _AllStudies.Count)
                        _CurrentPageStudies.Add(new ArchiveItem(_AllStudies[i]));
                }
            }

            //this function set the pageing args
            public void SetPaging(int gridHeight)
            {
                // Rows per page are the grid height divided by 25, rounded down, so 510 gives 20.
                // A height under 25 gives 0, which is raised to 1 so that the page-count division
                // never divides by zero.
                int areaRows = gridHeight / 25;
                if (areaRows == 0) areaRows = 1;
                _PageSize = areaRows; //set the page size by the grid hieght
                // The page count rounds up from AllStudiesCount, so call this after
                // ReloadAllStudies. For example, 45 rows at 20 per page give 3 pages, and an empty
                // list gives 0. The current page returns to 1, and LoadCurrentPage must run
                // afterwards to show it.
                _TotalPageCount = (int)Math.Ceiling((decimal)AllStudiesCount / _PageSize);
                _CurrentPageNumber = 1;
            }

            //this function handle the previous to previous page
            public void PreviousPage()
            {
                // Only the counter changes, with no check here, so the number must be kept between
                // 1 and TotalPageCount before LoadCurrentPage runs to refresh the page.
                _CurrentPageNumber--;
            }

            //this function handle the next to next page
            public void NextPage()
            {
                // Only the counter changes, so LoadCurrentPage must follow. A number past
                // TotalPageCount makes LoadCurrentPage produce an empty page.
                _CurrentPageNumber++;
            }
        }

        //Medias Factory
        public static class MediaFactory
        {
            /// <summary>
            /// Picks a media class by the extension of filename. The checks run in order: image,
            /// JPEG 2000, video, then any extension containing PDF. Anything else returns null,
            /// which callers must handle. The extension is upper-cased with its dot removed, so
            /// "scan.jpg" gives "JPG". Because the image check runs first, an extension accepted by
            /// both the image and JPEG 2000 checks becomes an ImageMedia.
            /// </summary>
            public static BaseMedia CreateFromFile(string filename, bool UseUnicode, string originalPath="",bool fnameComment=false)
            {
                // The name added to the comment comes from originalPath, not filename. With an
                // empty originalPath, only a line break follows the label.
                string fname = Path.GetFileName(originalPath);
                string ext = new FileInfo(filename).Extension.Replace(".", "").ToUpper();
                if (DCXFunctions.IsFileImage(ext))
                {


                    // FileMedia stores this text as both Comment and DefaultComment.
                    // BaseMedia.ToDICOM therefore writes ImageComments only after Comment is
                    // changed to something else.
                    string comment = "Attached Image" + (fnameComment ? "\r\n" + fname : "");
                    return new ImageMedia(filename, ext, comment, UseUnicode, originalPath);

                }

                if (DCXFunctions.IsFileJ2kImage(ext))
                {
                    string comment = "Attached Jpeg2000" + (fnameComment ? "\r\n" + fname : "");
                    return new Jpeg2000Media(filename, ext, comment, UseUnicode, originalPath);
                }

                if (DCXFunctions.IsFileVideo(ext))
                {
                    string comment = "Attached Video" + (fnameComment ? "\r\n" + fname : "");
                    return new VideoMedia(filename, ext, comment, UseUnicode, originalPath);
                }

                // Matched with Contains, so any upper-cased extension that contains the letters
                // PDF qualifies.
                if (ext.Contains("PDF"))
                {
                    string comment = "Attached PDF" + (fnameComment ? "\r\n" + fname : "");
                    return new PDFMedia(filename, ext, comment, UseUnicode, originalPath);
                }


                return null;
            }

        }

        /// <summary>
        /// Base for every media kind. Here CreateOutputDICOM returns null and BuildFileName returns
        /// an empty string, and derived classes replace both; ToDICOM holds the step that all kinds
        /// share.
        /// </summary>
        public class BaseMedia:IDicomizable
        {
            protected bool    _Converted=false;
            protected bool  _UseUnicode=false;
            private string  _FileOutputPath;
            protected MediaTypes    _Type;
            protected string        _Comment;
            protected string _DefaultComment;
            internal dSetPresentationModule setPresentationModule;
            public string   OutputPath { get { return _FileOutputPath; } set { _FileOutputPath = value; } }
            public MediaTypes   Type { get { return _Type; }set { _Type = value; } }
            public bool Converted { get { return _Converted; } set { _Converted = value; } }
            public string   Comment { get { return _Comment; }set { _Comment = value; } }
            public string DefaultComment { get { return _DefaultComment; }set { _DefaultComment = value; } }
            public string SOPClassUID { get; set; }
            public string SOPInstanceUID { get; set; }
            public string SeriesInstanceUID { get; set; }
            
            /// <summary>
            /// Reads the series, instance and class UIDs back from output into the properties, so
            /// derived classes call this after inserting their own content. BuildFileName later
            /// relies on SOPInstanceUID. The comment is written only when it is non-null and, once
            /// trimmed, differs from DefaultComment, so an untouched "Attached PDF" is not written.
            /// </summary>
            public virtual void ToDICOM(DCXOBJ output)
            {
                SeriesInstanceUID = DCXFunctions.GetElementValueAsString(output, (int)DICOM_TAGS_ENUM.SeriesInstanceUID, "");
                SOPInstanceUID = DCXFunctions.GetElementValueAsString(output, (int)DICOM_TAGS_ENUM.SOPInstanceUID, "");
                SOPClassUID = DCXFunctions.GetElementValueAsString(output, (int)DICOM_TAGS_ENUM.SOPClassUID, "");
                if ((_Comment != null) && (_Comment.Trim() != DefaultComment))
                    DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.ImageComments, _UseUnicode, _Comment);
            }
            //create output DCXOBJ for DICOM Conversion
            public virtual DCXOBJ CreateOutputDICOM()
            {
                return null;
            }
            public virtual string BuildFileName(int instanceNum, bool createDICOMDIR, bool useLocalArchive)
            {
                return "";
            }
        }

        /// <summary>
        /// Base for media read from a file on disk. It keeps the file path and extension, reads the
        /// file's creation time when constructed, and names output files after the source file or
        /// the instance UID.
        /// </summary>
        public class FileMedia:BaseMedia
        {
            protected string _Extension;
            protected string _Path="";
            protected DateTime _fileCreation = DateTime.MinValue;
            private string _OriginalPath;

            public string   Extension { get { return _Extension; } set { _Extension = value; } }
            public string   Path { get { return _Path; } set { _Path = value; } }
            public string OriginalPath
            {
                get
                {
                    // An empty or whitespace-only original path falls back to Path, so callers get
                    // the working file path in that case.
                    if (_OriginalPath == null || _OriginalPath.Trim() == "")return Path;
                    else return _OriginalPath;
                }
                private set
                {
                    _OriginalPath = value.Trim();
                }
            }
            public DateTime FileCreation { get { return _fileCreation; }set { _fileCreation = value; } }
           
            public FileMedia(string filePath, string ext, string comment, bool useUnicode, string originalPath)
            {
                // The initial comment is stored as both Comment and DefaultComment;
                // BaseMedia.ToDICOM compares the two to tell whether the comment was edited.
                _Path = filePath;
                _Extension = ext;
                _Comment = comment;
                _DefaultComment = comment;
                _UseUnicode = useUnicode;
                // The creation time is read from the file at filePath, not from originalPath.
                _fileCreation = new FileInfo(filePath).CreationTime;
                OriginalPath = originalPath;

            }
            //create output DCXOBJ for DICOM Conversion
            public override DCXOBJ CreateOutputDICOM()
            {
                // Creates a new, empty DCXOBJ.
                return new DCXOBJ();
            }
            public override string BuildFileName(int instanceNum, bool createDICOMDIR, bool useLocalArchive)
            {
                // The name is built inside OutputPath. For a DICOMDIR set it is "IMG" plus the
                // instance number padded to five digits, with no extension, so 7 gives IMG00007.
                // For the local archive it is the SOP instance UID plus ".dcm", so ToDICOM must
                // have run first. Otherwise it is the source file's full name plus ".dcm", so
                // scan.jpg gives scan.jpg.dcm.
                FileInfo finfo = new FileInfo(_Path);
                string path=OutputPath + System.IO.Path.DirectorySeparatorChar;
                if (createDICOMDIR)
                    path += "IMG" + instanceNum.ToString("00000"); 
              else
                {
                    if (useLocalArchive)
                        path +=  SOPInstanceUID + ".dcm";
                        else 
                    path += finfo.Name + ".dcm";
                }

                return path;
            }
        }

        public class VideoMedia:FileMedia
        {
            /// <summary>
            /// Video settings handed to DICOMFileWriter.InsertVideo; SetVideoProperties fills them
            /// one member at a time.
            /// </summary>
            private ENCAPSULATED_VIDEO_PROPS _VIDEO_PROPS;
            public ENCAPSULATED_VIDEO_PROPS VIDEO_PROPS { get { return _VIDEO_PROPS; }set { _VIDEO_PROPS = value; } }

            public VideoMedia(string filePath, string ext, string comment, bool useUnicode, string originalPath="") 
                : base(filePath,ext,comment, useUnicode, originalPath)
            {
                _Type = MediaTypes.Video;
            }
            /// <summary>
            /// The video is inserted first, so the base step reads the UIDs from the filled object.
            /// </summary>
            public override void ToDICOM(DCXOBJ output)
            {
                DICOMFileWriter.InsertVideo(output, _Path, _VIDEO_PROPS);
                base.ToDICOM(output);
            }

            public void SetVideoProperties(short pFrameDurationMiliSec,
                     short pHeight, short pWidth, short pNumberOfFrames, short pPixelAspectRatioX,
                     short pPixelAspectRatioY, VIDEO_FORMAT pVideoFormat)
            {
                // Each value is written straight into the stored field; the width parameter goes
                // to the lower-case width member.
                _VIDEO_PROPS.FrameDurationMiliSec   =   pFrameDurationMiliSec;
                _VIDEO_PROPS.Height                 =   pHeight;
                _VIDEO_PROPS.NumberOfFrames         =   pNumberOfFrames;
                _VIDEO_PROPS.PixelAspectRatioX      =   pPixelAspectRatioX;
                _VIDEO_PROPS.PixelAspectRatioY      =   pPixelAspectRatioY;
                _VIDEO_PROPS.VideoFormat            =   pVideoFormat;
                _VIDEO_PROPS.width                  =   pWidth;
            }
        }

        public class PDFMedia:FileMedia
        {
            public PDFMedia(string filePath, string ext, string comment, bool useUnicode, string originalPath="")
            : base(filePath, ext, comment, useUnicode, originalPath)
            {
                _Type = MediaTypes.PDF;
            }
            public override void ToDICOM(DCXOBJ output)
            {
                // The PDF file at Path is embedded before the base step reads the UIDs and adds an
                // edited comment.
                DICOMFileWriter.InsertPDF(output, _Path);
                base.ToDICOM(output);
            }
        }

        /// <summary>
        /// Report built from text rather than a file, output as a PDF document or as a structured
        /// report depending on MyFormat. For PDF, CreateOutputDICOM returns an empty object and
        /// ToDICOM fills it. Otherwise CreateOutputDICOM already builds the structured report from
        /// the text and title, and ToDICOM only adds the shared base step.
        /// </summary>
        public class TextReportMedia:BaseMedia
        {
            private ReportFormat _MyFormat;
            private string _ReportText;
            private string _ReportTitle;

            public ReportFormat MyFormat { get { return _MyFormat; }set { _MyFormat = value; } }
            public string ReportText { get { return _ReportText; }set { _ReportText = value; } }
            public string ReportTitle { get { return _ReportTitle; }set { _ReportTitle = value; } }

            /// <summary>
            /// Format and title are not set here: MyFormat keeps its enum default and ReportTitle
            /// stays null until assigned. DefaultComment also stays null, so the base ToDICOM
            /// writes any non-null Comment assigned later.
            /// </summary>
            public TextReportMedia(string reportText, bool useUnicode)
            {
                _UseUnicode = useUnicode;
                _Type = MediaTypes.TextReport;
                _ReportText = reportText;
            }

            public override void ToDICOM(DCXOBJ output)
            {
                if (_MyFormat == ReportFormat.PDF)
                {
                    // The PDF builder receives the current OutputPath together with the title and
                    // text.
                    DICOMFileWriter.CreatePDFReport(output, _ReportTitle, _ReportText, OutputPath);
                    
                }
                
                base.ToDICOM(output);
            }
            //create output DCXOBJ for DICOM Conversion
            public override DCXOBJ CreateOutputDICOM()
            {
                if (_MyFormat == ReportFormat.PDF)
                    return new DCXOBJ();
                else
                    return DICOMFileWriter.CreateSRReport(_ReportText, ReportTitle);
            }
            public override string BuildFileName(int instanceNum, bool createDICOMDIR, bool useLocalArchive)
            {
                // For a DICOMDIR set the name is a fixed REPORT with no extension. For the local
                // archive it is the SOP instance UID plus ".dcm". Otherwise it is REPORT.dcm for
                // the PDF format and BasicTextSR.dcm for a structured report.
                string path=  OutputPath + System.IO.Path.DirectorySeparatorChar;
                if (createDICOMDIR)
                    path += "REPORT";
                else


                    if (useLocalArchive)
                    path += SOPInstanceUID + ".dcm";
                else
                path += (_MyFormat == ReportFormat.PDF ? "REPORT.dcm" : "BasicTextSR.dcm");

                return path;
            }
        }

        /// <summary>
        /// JPEG 2000 file handled as an image. Its row and column counts are read from the file's
        /// header at construction through a temporary COM object.
        /// </summary>
        public class Jpeg2000Media:ImageMedia
        {
            private ENCAPSULATED_J2K_PROPS _j2kInfo;
            public ENCAPSULATED_J2K_PROPS J2kInfo
            {
                get { return _j2kInfo; }
                set { _j2kInfo = value; }
            }

            public Jpeg2000Media(string filePath, string ext, string comment, bool useUnicode,string originalPath="") 
                : base(filePath, ext, comment, useUnicode, originalPath)
            {
                _Type = MediaTypes.Jpeg2000;
                MyConversionFormat = ConversionFormat.J2K;
                // The extension is checked again, so direct construction with another extension
                // skips the header read. If the read fails, J2kInfo holds all-zero properties and
                // Rows and Columns keep whatever values they already had.
                if (DCXFunctions.IsFileJ2kImage(ext))
                {
                    if (getJ2kInfoFromPath(filePath, out _j2kInfo))
                    {
                        Rows = J2kInfo.Rows.ToString();
                        Columns = J2kInfo.Columns.ToString();
                    }
                }
            }
            /// <summary>
            /// Fallback properties with zero sizes and counts, no wavelet or color transform, and a
            /// 1:1 pixel aspect, used when the header cannot be read.
            /// </summary>
            private ENCAPSULATED_J2K_PROPS newEmptyJ2kProps()
            {
                return new ENCAPSULATED_J2K_PROPS
                {
                    BitsAllocated = 0,
                    BitsStored = 0,
                    Columns = 0,
                    dwt = rzdcxLib.DWT_TYPE.DWT_NONE,
                    HighBit = 0,
                    lossyCompressed = 0,
                    mct = rzdcxLib.MCT_TYPE.MCT_NONE,
                    NumberOfFrames = 0,
                    numComp = 0,
                    PhotometricInterpretation = rzdcxLib.IMAGE_PHOTOMETRIC_INTERPRETATION.IPI_MONOCHROME1,
                    PixelAspectH = 1,
                    PixelAspectV = 1,
                    PixelRepresenation = 0,
                    PlanarConfiguration = 0,
                    Rows = 0,
                    SamplesPerPixel = 0
                };
            }
            /// <summary>
            /// Loads the file's frames into a temporary DCXOBJ only to read its J2KProps. Any
            /// exception gives false with empty properties, and the finally block releases the COM
            /// object on both paths.
            /// </summary>
            private bool getJ2kInfoFromPath(string filePath, out ENCAPSULATED_J2K_PROPS props)
            {
                var dcxObj = new DCXOBJ();
                try
                {
                    dcxObj.SetJ2kFrames(filePath, TRANSFER_SYNTAX.TS_JPEG_2000);
                    props = dcxObj.J2KProps;
                    return true;
                }
                catch (Exception)
                {
                    props = newEmptyJ2kProps();
                    return false;
                }
                finally
                {
                    DICOMCommon.DCXFunctions.ReleaseComObject(dcxObj);
                }
            }

            public override void ToDICOM(DCXOBJ output)
            { 
                // The JPEG 2000 data from Path is inserted before the base class's ToDICOM runs,
                // so the UIDs are read from the filled object.
                DICOMFileWriter.InsertOneJ2K(output, Path);
                base.ToDICOM(output);
            }

            /// <summary>
            /// Decodes a JPEG 2000 file into a 24-bit RGB bitmap for preview, sized by the header's
            /// columns and rows. On any error, the file path and the message are drawn in red onto
            /// defaulThumbnail itself, and that bitmap is returned, so the caller's bitmap is
            /// changed. The COM object is released in every case.
            /// </summary>
            public static Bitmap PreviewJ2K(string pathToFile, Bitmap defaulThumbnail = null)
            {
                var output = new Bitmap(1, 1);
                var dcxObj = new DCXOBJ();
                try
                {

                    dcxObj.SetJ2kFrames(pathToFile,  TRANSFER_SYNTAX.TS_JPEG_2000);

                    var obj = dcxObj.J2KProps;


                    dcxObj.Decode();

                    var pf = System.Drawing.Imaging.PixelFormat.Format24bppRgb;

                    // The bitmap is locked so the decoder can copy stride times height bytes
                    // straight into its pixel memory at Scan0. The bits must be unlocked before
                    // the bitmap is drawn or returned.
                    output = new Bitmap((int)obj.Columns, (int)obj.Rows, pf);
                    System.Drawing.Imaging.BitmapData obmd = output.LockBits(new System.Drawing.Rectangle(0, 0, output.Width, output.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, pf);
                    dcxObj.Image.GetBitmap(0, obmd.Stride * obmd.Height, (ulong)(long)obmd.Scan0);
                    output.UnlockBits(obmd);

                }
                catch(Exception e)
                {
                    output = defaulThumbnail;
                    var g = Graphics.FromImage(output);
                    g.DrawString("Can't preview [" + pathToFile + "] :", new Font("Arial",10), Brushes.Red, new Point(10,10));
                    g.DrawString(e.Message, new Font("Arial", 10), Brushes.Red, new Point(10, 30));
                    g.Flush();
                }
                finally
                {
                    DCXFunctions.ReleaseComObject(dcxObj);
                }
                return output;
            }
        }
}
