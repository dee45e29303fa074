using System;
using System.Drawing;
using rzdcxLib;
using DICOMCommon;

namespace DICOMViewerDAL
{
    #region Main Class

    /// <summary>
    /// Defines a Presentation module in DICOM.
    /// </summary>
    public class DICOMPresentationModule : DICOMCommon.IDicomizable
    {
        /// <summary>
        /// Decides how patient ID and name are read in FromDICOM and which flag they get in
        /// ToDICOM.
        /// </summary>
        private string _Charset = "ASCII";

        private string _FilePath = "";

        /// <summary>
        /// 
        /// Specifies the globally unique identifier for this instance.
        /// 
        /// </summary>
        private string _SopInstanceUID = "";

        private string _SeriesInstanceUID = "";

        private string _SeriesNumber="1";

        /// <summary>
        /// 
        /// Specifies the globally unique identifier for the study.
        /// 
        /// </summary>
        private string _StudyInstanceUID = "";

        /// <summary>
        /// 
        /// Studies are independent of patients. A study may have one or more series of images.
        /// 
        /// </summary>
        private string _StudyID = "";

        private string _StudyDate = "";

        private string _StudyTime = "";

        private string _AccessionNumber = "";

        private string _PatientID = "";

        private string _PatientName = "";

        private string _PatientSex = "";

        private string _PatientBirthDate = "";

        /// <summary>
        /// 
        /// Contains the Attributes that identify Images to which the Presentation State applies.
        /// 
        /// </summary>
        private ReferencedSeriesModule _ReferencedSeriesModule = new ReferencedSeriesModule();

        /// <summary>
        /// 
        /// Contains the definition of the graphical or textual annotations.
        /// 
        /// </summary>
        private GraphicAnnotationModule _GraphicAnnotationModule = new GraphicAnnotationModule();
        #endregion

        #region Exposed Properties
        public string FilePath
        {
            get
            {
                return _FilePath;
            }
            set
            {
                _FilePath = value;
            }
        }

        /// <summary>
        /// 
        /// Specifies the globally unique identifier for this instance.
        /// 
        /// </summary>
        public string SopInstanceUID
        {
            get
            {
                return _SopInstanceUID;
            }
            set
            {
                _SopInstanceUID = value;
            }
        }

        public string SeriesInstanceUID
        {
            get
            {
                return _SeriesInstanceUID;
            }
            set
            {
                _SeriesInstanceUID = value;
            }
        }

        public string SeriesNumber
        {
            get
            {
                return _SeriesNumber;
            }
            set
            {
                _SeriesNumber = value;
            }
        }

        /// <summary>
        /// 
        /// Specifies the globally unique identifier for the study.
        /// 
        /// </summary>
        public string StudyInstanceUID
        {
            get
            {
                return _StudyInstanceUID;
            }
            set
            {
                _StudyInstanceUID = value;
            }
        }

        /// <summary>
        /// 
        /// Studies are independent of patients. A study may have one or more series of images.
        /// 
        /// </summary>
        public string StudyID
        {
            get
            {
                return _StudyID;
            }
            set
            {
                _StudyID = value;
            }
        }

        public string StudyDate
        {
            get
            {
                return _StudyDate;
            }
            set
            {
                _StudyDate = value;
            }
        }

        public string StudyTime
        {
            get
            {
                return _StudyTime;
            }
            set
            {
                _StudyTime = value;
            }
        }

        public string AccessionNumber
        {
            get
            {
                return _AccessionNumber;
            }
            set
            {
                _AccessionNumber = value;
            }
        }

        public string PatientID
        {
            get
            {
                return _PatientID;
            }
            set
            {
                _PatientID = value;
            }
        }

        public string PatientName
        {
            get
            {
                return _PatientName;
            }
            set
            {
                _PatientName = value;
            }
        }

        public string PatientSex
        {
            get
            {
                return _PatientSex;
            }
            set
            {
                _PatientSex = value;
            }
        }

        public string PatientBirthDate
        {
            get
            {
                return _PatientBirthDate;
            }
            set
            {
                _PatientBirthDate = value;
            }
        }

        /// <summary>
        /// 
        /// Contains the Attributes that identify Images to which the Presentation State applies.
        /// 
        /// </summary>
        public ReferencedSeriesModule ReferencedSeriesModule
        {
            // There is no setter. The module is created with this object, and callers change it
            // through the returned reference.
            get
            {
                return _ReferencedSeriesModule;
            }
        }

        /// <summary>
        /// The UID of the first referenced series.
        /// </summary>
        public string FirstReferencedSeries
        {
            get
            {
                return _ReferencedSeriesModule.FirstSeriesUID;
            }
        }

        /// <summary>
        /// The SOP instance UID of the first referenced image.
        /// </summary>
        public string FirstReferencedSopUID
        {
            get
            {
                return _ReferencedSeriesModule.FirstSopUID;
            }
        }

        /// <summary>
        /// Finds the first frame referenced by the annotations for the given image.
        /// </summary>
        /// <param name="SeriesUID">(input) the series uid</param>
        /// <param name="SopInstanceUID">(input) the sop instance uid</param>
        public int FindFirstReferencedFrame(string SeriesUID, string SopInstanceUID)
        {
            // Delegates to the annotation module. The result depends only on the annotations read
            // or added so far.
            return _GraphicAnnotationModule.FindFirstReferencedFrame(SeriesUID, SopInstanceUID);
        }

        /// <summary>
        /// 
        /// Contains the definition of the graphical or textual annotations.
        /// 
        /// </summary>
        public GraphicAnnotationModule GraphicAnnotationModule
        {
            // There is no setter. Changes made through this reference are what DrawOnBitmap and
            // ToDICOM use.
            get
            {
                return _GraphicAnnotationModule;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor method.
        /// </summary>
        public DICOMPresentationModule(bool useUnicode, string charset = "ISO_IR_192")
        {
            // With useUnicode false the character set is "", not the "ASCII" field default. Both
            // constructors replace the initial value, so "ASCII" never survives construction.
            _Charset = useUnicode ? charset : "";
        }

        /// <summary>
        /// Constructor method.
        /// </summary>
        public DICOMPresentationModule(string FilePath)
        {
            // Opens the file with RZDCX and imports it, so the character set comes from the file.
            // FilePath is not set by this constructor and stays "".
            DCXOBJ dummy=new DCXOBJ();
            dummy.openFile(FilePath);
            FromDICOM(dummy);
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// 
        /// Checks if the annotation belongs to the current series
        /// 
        /// </summary>
        /// <param name="patientID"> (input) the patient ID</param>
        /// <param name="studyInstanceUID"> (input) the study uid</param>
        public bool IsMyStudy(string patientID, string studyInstanceUID)
        {
            // Both values must match exactly, using ordinal and case-sensitive string equality. A
            // presentation state with empty fields matches empty arguments.
            return this.PatientID == patientID && this.StudyInstanceUID == studyInstanceUID;
        }

        /// <summary>
        /// 
        /// Checks if the annotation belongs to a specific frame
        /// 
        /// </summary>
        /// <param name="seriesInstanceUID"> (input)the series uid</param>
        /// <param name="sopInstanceUID"> (input)the sop instance uid</param>
        public bool IsMySOPInstance(string seriesInstanceUID, string sopInstanceUID)
        {
            // Decided by the referenced series list, not by the series and SOP Instance UIDs
            // stored on this object.
            return this._ReferencedSeriesModule.IfInstanceBelongsToMe(seriesInstanceUID, sopInstanceUID); ;
        }

        /// <summary>
        /// 
        /// Draws all the annotations that could be drawn on a Bitmap
        /// objects which cannot be converted to a Bitmap are not drawn
        /// 
        /// </summary>
        /// <param name="bm">(input)the bitmap to draw on (it is modified in place)</param>
        /// <param name="SOPInstanceUID">(input)the current SOP instance UID</param>
        /// <param name="fontSize">(input)the font size for the text to draw</param>
        public void DrawOnBitmap(Bitmap bm, string SOPInstanceUID, int FrameNum, float fontSize = 10f)
        {
            // The bitmap is changed in place. Annotations that cannot be drawn on a Bitmap are
            // skipped, and the frame number selects which annotations apply.
            _GraphicAnnotationModule.DrawOnBitmap(bm, SOPInstanceUID, FrameNum, fontSize);
        }

        /// <summary>
        /// 
        /// Importer
        /// 
        /// </summary>
        /// <param name="input"> (input) the source of the import</param>
        public void FromDICOM(DCXOBJ input)
        {
            // Rejects anything whose Modality is not "PR" before any field is assigned, so a
            // failed import leaves this object unchanged. The file-path constructor throws here
            // too.
            if (DCXFunctions.GetElementValueAsString(input, (int)DICOM_TAGS_ENUM.Modality, "") != "PR") throw (new Exception("Not DICOM presentation"));
            // Must be read before the patient ID and name below, because those two reads are given
            // _Charset. Moving it later would decode them with the previous value.
            this._Charset = DCXFunctions.GetElementValueAsString(input, (int)DICOM_TAGS_ENUM.SpecificCharacterSet, "");
            this._StudyInstanceUID = DCXFunctions.GetElementValueAsString(input, (int)DICOM_TAGS_ENUM.studyInstanceUID, "");
            this._StudyID = DCXFunctions.GetElementValueAsString(input, (int)DICOM_TAGS_ENUM.StudyID, "");
            this._StudyDate = DCXFunctions.GetElementValueAsString(input, (int)DICOM_TAGS_ENUM.StudyDate, "");
            this._StudyTime = DCXFunctions.GetElementValueAsString(input, (int)DICOM_TAGS_ENUM.StudyTime, "");
            this._AccessionNumber = DCXFunctions.GetElementValueAsString(input, (int)DICOM_TAGS_ENUM.AccessionNumber, "");
            // Only patient ID and patient name are read with the character set. Every other
            // element is read with "", because UIDs, dates and codes are stored as plain text.
            this._PatientID = DCXFunctions.GetElementValueAsString(input, (int)DICOM_TAGS_ENUM.patientID, _Charset);
            this._PatientName = DCXFunctions.GetElementValueAsString(input, (int)DICOM_TAGS_ENUM.PatientsName, _Charset);
            this._PatientSex = DCXFunctions.GetElementValueAsString(input, (int)DICOM_TAGS_ENUM.PatientsSex, "");
            this._PatientBirthDate = DCXFunctions.GetElementValueAsString(input, (int)DICOM_TAGS_ENUM.PatientsBirthDate, "");
            this._SeriesInstanceUID = DCXFunctions.GetElementValueAsString(input, (int)DICOM_TAGS_ENUM.seriesInstanceUID, "");
            this._SopInstanceUID = DCXFunctions.GetElementValueAsString(input, (int)DICOM_TAGS_ENUM.sopInstanceUID, "");

            this._ReferencedSeriesModule.FromDICOM(input);
            this._GraphicAnnotationModule.FromDICOM(input);
        }

        /// <summary>
        /// 
        /// Exporter
        /// 
        /// </summary>
        /// <param name="output"> (input) the destination</param>
        public void ToDICOM(DCXOBJ output)
        {
            // Writing "PR" lets the output pass the Modality check in FromDICOM when it is read
            // back.
            DCXFunctions.InsertElement(output, rzdcxLib.DICOM_TAGS_ENUM.Modality, false, "PR");

            DCXFunctions.InsertElement(output, rzdcxLib.DICOM_TAGS_ENUM.studyInstanceUID, false, _StudyInstanceUID);
            DCXFunctions.InsertElement(output, rzdcxLib.DICOM_TAGS_ENUM.StudyID, false, _StudyID);
            DCXFunctions.InsertElement(output, rzdcxLib.DICOM_TAGS_ENUM.StudyDate, false, _StudyDate);
            DCXFunctions.InsertElement(output, rzdcxLib.DICOM_TAGS_ENUM.StudyTime, false, _StudyTime);
            DCXFunctions.InsertElement(output, rzdcxLib.DICOM_TAGS_ENUM.AccessionNumber, false, _AccessionNumber);

            // The flag is true only when a character set is held. After the non-Unicode
            // constructor _Charset is "", so these two elements get the same false flag as the
            // rest.
            DCXFunctions.InsertElement(output, rzdcxLib.DICOM_TAGS_ENUM.patientID, (_Charset!=""), _PatientID);
            DCXFunctions.InsertElement(output, rzdcxLib.DICOM_TAGS_ENUM.PatientsName, (_Charset!=""), _PatientName);
            DCXFunctions.InsertElement(output, rzdcxLib.DICOM_TAGS_ENUM.PatientsSex, false, _PatientSex);
            DCXFunctions.InsertElement(output, rzdcxLib.DICOM_TAGS_ENUM.PatientsBirthDate, false, _PatientBirthDate);
            DCXFunctions.InsertElement(output, rzdcxLib.DICOM_TAGS_ENUM.seriesInstanceUID, false, _SeriesInstanceUID);

            DCXFunctions.InsertElement(output, rzdcxLib.DICOM_TAGS_ENUM.SeriesNumber, false, _SeriesNumber);
            // This is the standard Grayscale Softcopy Presentation State Storage SOP Class UID. It
            // is always written, whatever was read in.
            DCXFunctions.InsertElement(output, rzdcxLib.DICOM_TAGS_ENUM.sopClassUid, false, "1.2.840.10008.5.1.4.1.1.11.1");

            //sop instance UID
            DCXUID uid = new DCXUID();
            // A new SOP Instance UID is generated on every export, so two exports of the same
            // object get different UIDs. The UID read by FromDICOM is not written out, and
            // SopInstanceUID is not updated to the new value.
            string tmp_SOPInstanceUID = uid.CreateUID(UID_TYPE.UID_TYPE_INSTANCE);
            DCXFunctions.InsertElement(output, rzdcxLib.DICOM_TAGS_ENUM.sopInstanceUID, false, tmp_SOPInstanceUID);
            // Instance number is always "1". The series number comes from SeriesNumber, which
            // defaults to "1".
            DCXFunctions.InsertElement(output, rzdcxLib.DICOM_TAGS_ENUM.InstanceNumber, false, "1");

            // The two child modules write their own elements into the same output after the header
            // elements above.
            this._ReferencedSeriesModule.ToDICOM(output);
            this._GraphicAnnotationModule.ToDICOM(output);
        }

        /// <summary>
        /// creates a new empty graphic annotation and inserts the image to which it refers into the list
        /// </summary>
        /// <param name="output">(input/output) the object where the annotation will be stored</param>
        /// <param name="refSeries">(input) the series UID of the referenced frame</param>
        /// <param name="refSOPClass">(input) the SOP class of the referenced frame</param>
        /// <param name="refInstance">(input) the SOP instance uid of the referenced frame</param>
        public void GetGraphicPresentationTags(DCXOBJ output, string refSeries, string refSOPClass, string refInstance, int refFrame = 1)
        {
            // Sets the referenced image on the annotation module, then writes only that module. No
            // patient, study or series elements go into the output. refFrame defaults to 1.
            _GraphicAnnotationModule.SetReferencedInstance(refSeries, refSOPClass, refInstance,refFrame);
            _GraphicAnnotationModule.ToDICOM(output);
        }

        /// <summary>
        /// Records one image in the referenced series list without adding any annotation.
        /// </summary>
        public void AddReferencedImage(string pSeriesInstanceUID, string pSOPInstanceUID, string pSOPClassUID)
        {
            _ReferencedSeriesModule.AddInstance(pSeriesInstanceUID, pSOPInstanceUID, pSOPClassUID);
        }

        /// <summary>
        /// Passed straight to the annotation module. No image reference is added here.
        /// </summary>
        public void AddDisplaydArea(PointF TopLeftCorner, PointF BottomRightCorner)
        {
            _GraphicAnnotationModule.AddDisplaydArea(TopLeftCorner, BottomRightCorner);
        }

        public void AddText(string text, PointF TopLeftCorner, PointF BottomRightCorner, string pSeriesInstanceUID, string pSOPInstanceUID, string pSOPClassUID, int FrameNo)
        {
            // The image is added to the referenced series only when a SOP Instance UID is given.
            // With "" the text is still stored as an annotation, but no image reference is
            // recorded. The same rule applies to every Add method below.
            if (pSOPInstanceUID != "") AddReferencedImage(pSeriesInstanceUID, pSOPInstanceUID, pSOPClassUID);
            _GraphicAnnotationModule.AddText(text, TopLeftCorner, BottomRightCorner, pSeriesInstanceUID, pSOPInstanceUID, pSOPClassUID, FrameNo);
        }

        public void AddPoint(PointF Position, string pSeriesInstanceUID, string pSOPInstanceUID, string pSOPClassUID, int FrameNo)
        {
            if (pSOPInstanceUID != "") AddReferencedImage(pSeriesInstanceUID, pSOPInstanceUID, pSOPClassUID);
            _GraphicAnnotationModule.AddPoint(Position, pSeriesInstanceUID, pSOPInstanceUID, pSOPClassUID, FrameNo);
        }

        public void AddLine(PointF TopLeftCorner, PointF BottomRightCorner, string pSeriesInstanceUID, string pSOPInstanceUID, string pSOPClassUID, int FrameNo)
        {
            if (pSOPInstanceUID != "") AddReferencedImage(pSeriesInstanceUID, pSOPInstanceUID, pSOPClassUID);
            _GraphicAnnotationModule.AddLine(TopLeftCorner, BottomRightCorner, pSeriesInstanceUID, pSOPInstanceUID, pSOPClassUID, FrameNo);
        }

        public void AddRectangle(PointF TopLeftCorner, PointF BottomRightCorner, bool Filled, string pSeriesInstanceUID, string pSOPInstanceUID, string pSOPClassUID, int FrameNo)
        {
            if (pSOPInstanceUID != "") AddReferencedImage(pSeriesInstanceUID, pSOPInstanceUID, pSOPClassUID);
            _GraphicAnnotationModule.AddRectangle(TopLeftCorner, BottomRightCorner, Filled, pSeriesInstanceUID, pSOPInstanceUID, pSOPClassUID, FrameNo);
        }

        public void AddPolyline(PointF[] points, bool Filled, string pSeriesInstanceUID, string pSOPInstanceUID, string pSOPClassUID, int FrameNo)
        {
            if (pSOPInstanceUID != "") AddReferencedImage(pSeriesInstanceUID, pSOPInstanceUID, pSOPClassUID);
            _GraphicAnnotationModule.AddPolyline(points, Filled, pSeriesInstanceUID, pSOPInstanceUID, pSOPClassUID, FrameNo);
        }

        public void AddCircle(PointF center, PointF pointOnCircumference, bool Filled, string pSeriesInstanceUID, string pSOPInstanceUID, string pSOPClassUID, int FrameNo)
        {
            if (pSOPInstanceUID != "") AddReferencedImage(pSeriesInstanceUID, pSOPInstanceUID, pSOPClassUID);
            _GraphicAnnotationModule.AddCircle(center, pointOnCircumference, Filled, pSeriesInstanceUID, pSOPInstanceUID, pSOPClassUID, FrameNo);
        }

        public void AddEllipse(PointF TopLeftCorner, PointF BottomRightCorner, bool Filled, string pSeriesInstanceUID, string pSOPInstanceUID, string pSOPClassUID, int FrameNo)
        {
            if (pSOPInstanceUID != "") AddReferencedImage(pSeriesInstanceUID, pSOPInstanceUID, pSOPClassUID);
            _GraphicAnnotationModule.AddEllipse(TopLeftCorner, BottomRightCorner, Filled, pSeriesInstanceUID, pSOPInstanceUID, pSOPClassUID, FrameNo);
        }

        /// <summary>
        /// This overload takes the four extreme points instead of two corners. The reference rule
        /// is the same as for the two-corner overload.
        /// </summary>
        public void AddEllipse(PointF left, PointF right, PointF Top, PointF bottom, bool Filled, string pSeriesInstanceUID, string pSOPInstanceUID, string pSOPClassUID, int FrameNo)
        {
            if (pSOPInstanceUID != "") AddReferencedImage(pSeriesInstanceUID, pSOPInstanceUID, pSOPClassUID);
            _GraphicAnnotationModule.AddEllipse(left, right, Top, bottom, Filled, pSeriesInstanceUID, pSOPInstanceUID, pSOPClassUID, FrameNo);
        }

        public void AddInterpolated(PointF[] points, bool Filled, string pSeriesInstanceUID, string pSOPInstanceUID, string pSOPClassUID, int FrameNo)
        {
            if (pSOPInstanceUID != "") AddReferencedImage(pSeriesInstanceUID, pSOPInstanceUID, pSOPClassUID);
            _GraphicAnnotationModule.AddInterpolated(points, Filled, pSeriesInstanceUID, pSOPInstanceUID, pSOPClassUID, FrameNo);
        }

        #endregion
    }

}
