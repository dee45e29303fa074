using System;
using System.Linq;
using DICOMCommon;
using rzdcxLib;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using System.Runtime.InteropServices;


namespace DICOMViewerDAL
{
    /// <summary>
    /// GSPS specific class, to show referenced images.  This identifies images and optionally frames that the annotations belong to
    /// </summary>
    public class ReferencedImagesSeries : RelationshipSeries
    {
       
        /// <summary>
        /// constructor to build it from values 
        /// </summary>
        /// <param name="pSeriesInstanceUID"></param>
        public ReferencedImagesSeries(string pSeriesInstanceUID) : base(pSeriesInstanceUID) 
        {
            // This constructor must set the sequence tag itself. The DICOM-object constructor
            // passes it to the base instead.
            _MySequenceTag = DICOM_TAGS_ENUM.ReferencedImageSequence;
        }


        /// <summary>
        /// constructor to build it from a dicom object
        /// </summary>
        /// <param name="obj"></param>
        public ReferencedImagesSeries(DCXOBJ obj) : base(obj, DICOM_TAGS_ENUM.ReferencedImageSequence)
        {
           
        }

        /// <summary>
        /// no additional tags to add at the series level
        /// </summary>
        /// <param name="series_item"></param>
        protected override void InsertAdditionalSeriesLevelTags(DCXOBJ series_item)
        {
            
        }

        /// <summary>
        /// determine if I am referencing the referenced sop and frame
        /// </summary>
        /// <param name="SOPInstanceUID"></param>
        /// <param name="FrameNum"></param>
        /// <returns></returns>
        public bool IsMySOPAndFrame(string SOPInstanceUID, int FrameNum)
        { 
            bool _rv = false;

            //loop through my instances 
            foreach (RelationshipSOPInstance i in MyInstances)
            {
                if (i.SOPInstanceUID != SOPInstanceUID)
                { 
                    // The same SOP may be listed more than once with different frames, so the
                    // search goes on.
                    continue; 
                }

                //if referenced row exists then check if it matches the framenum
                if ((i.ReferencedFrameNumber != null) && (i.ReferencedFrameNumber != ""))
                {
                    // Compared as text, so a stored "3" matches frame 3 but "03" does not.
                    if (i.ReferencedFrameNumber.Split('\\').Any(f => f.Trim() == FrameNum.ToString()))
                    {
                        _rv = true;
                        break;
                    }
                    else
                        continue; //move onto the next referenced instance
                }

                //here when it matches the sop instance and there is no referenced frame number attached
                //meaning it applies to all framenums
                _rv = true;
                break; //break out now no need to continue
            } //end foreach MyInstances
            return _rv;
        }

       
    }

    /// <summary>
    /// GSPS Specific Module - Holds reference images series information and adds GSPS specific tags
    /// </summary>
    public class ReferencedSeriesModule : RelationshipModule
    {
      

        /// <summary>
        /// constructor
        /// </summary>
        public ReferencedSeriesModule() : base(DICOM_TAGS_ENUM.ReferencedSeriesSequence)
        {
           
        }      

        /// <summary>
        /// add no additional tags
        /// </summary>
        /// <param name="output"></param>
        protected override void InsertAdditionalModuleLevelTags(DCXOBJ output)
        {
       
        }


        /// <summary>
        /// get a new relationship series
        /// </summary>
        /// <param name="pSeriesInstanceUID"></param>
        /// <returns></returns>
        protected override RelationshipSeries GetNewSeries(string pSeriesInstanceUID)
        {
            // Factory overrides so the base module builds its series entries as
            // ReferencedImagesSeries.
            return new ReferencedImagesSeries(pSeriesInstanceUID);
        }


        /// <summary>
        /// get a new relationship series
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        protected override RelationshipSeries GetNewSeries(DCXOBJ obj)
        {
            return new ReferencedImagesSeries(obj);
        }
    }

    /// <summary>
    /// displayed area structure to hold across threads
    /// </summary>
    public class DisplayedAreaDrawingInfo
    {
        public PointF StartPoint;
        public float Width;
        public float Height;
        public DisplayedAreaDrawingInfo()
        { }
    }
    
    /// <summary>
    /// own class to represent displayed area, which contains all the necessary information to draw annotations in the displayed area.  
    /// the displayed area contains a top left hand corner and a bottom right hand corner, which is half of a rectangle.  It also contains
    /// the PresentationPixelAspectRatio (default = 1) and a presentation size mode (DISPLAY ON MONITOR, TO SCALE, SCALE TO FIT, MAGNIFY)
    /// </summary>
    public class DisplayedArea
    {
        #region private members
        //all of these attributes are pulled from the DCXOBJ
       //required
        private string _PresentationSizeMode;   

        //required (2)
        private PointF _DisplayedAreaTopLeftHandCorner;
        private PointF _DisplayedAreaBottomRightHandCorner;

        //optional (1)
        private string _PresentationPixelAspectRatio;
       #endregion

        #region access to member properties 

        /// <summary>
        /// referenced images this displayed area applies to
        /// </summary>
        public ReferencedImagesSeries ReferencedImages
        {
            get { return _ReferencedImages; }
            set { _ReferencedImages = value; }
        }
        private ReferencedImagesSeries _ReferencedImages = null;

        #endregion
        
        #region Constructors
       
        /// <summary>
        /// constructor to build it from an dicom object
        /// </summary>
        /// <param name="Obj"></param>
        public DisplayedArea( DCXOBJ Obj)
        {
            #region get optional values for all data

            //both optional
            _PresentationPixelAspectRatio = DCXFunctions.GetElementValueAsString(Obj, (int)DICOM_TAGS_ENUM.PresentationPixelAspectRatio, "");
            _PresentationSizeMode = DCXFunctions.GetElementValueAsString(Obj, (int)DICOM_TAGS_ENUM.PresentationSizeMode, "");
            #endregion

            #region required values for displayed area
             
            DCXELM _tmpelm = Obj.GetElement((int)DICOM_TAGS_ENUM.DisplayedAreaTopLeftHandCorner);
            // Corners absent from the object stay at (0,0).
            if (_tmpelm != null)
                _DisplayedAreaTopLeftHandCorner = DCXFunctions.GetPointFromValueArray(_tmpelm);

            _tmpelm = Obj.GetElement((int)DICOM_TAGS_ENUM.DisplayedAreaBottomRightHandCorner );
            if (_tmpelm != null)
                _DisplayedAreaBottomRightHandCorner = DCXFunctions.GetPointFromValueArray(_tmpelm);
            #endregion
            #region referenced image parameters
            _tmpelm = Obj.GetElement((int)DICOM_TAGS_ENUM.ReferencedImageSequence);
            if (_tmpelm != null)
            {
                _ReferencedImages = new ReferencedImagesSeries(Obj);
            }
            #endregion


            // The passed DICOM object is released here. The caller must not use it after this
            // constructor, and everything read from it, including the referenced images, must be
            // built before this line.
            if (Obj != null) DICOMCommon.DCXFunctions.ReleaseComObject(Obj);
        }

        /// <summary>
        /// construct it from values
        /// </summary>
        /// <param name="TopLeftCorner"></param>
        /// <param name="BottomRightCorner"></param>
        public DisplayedArea(PointF TopLeftCorner, PointF BottomRightCorner)
        {
            _DisplayedAreaTopLeftHandCorner = TopLeftCorner;
            _DisplayedAreaBottomRightHandCorner = BottomRightCorner;
            // C# literal for 1\1, the backslash-separated ratio pair 1:1.
            _PresentationPixelAspectRatio = "1\\1";
            _PresentationSizeMode = "SCALE TO FIT";
        }
#endregion

        /// <summary>
        /// gets the displayed area drawing info for updating external forms
        /// </summary>
        /// <returns></returns>
        public DisplayedAreaDrawingInfo GetMyDrawingInfo()
        {
            DisplayedAreaDrawingInfo _rv = new DisplayedAreaDrawingInfo();
            _rv.StartPoint = _DisplayedAreaTopLeftHandCorner;
            // Width and height are the corner differences with no clamping, e.g. top left (1,1)
            // and bottom right (512,512) give 511 by 511. Swapped corners give negative sizes.
            _rv.Width = _DisplayedAreaBottomRightHandCorner.X - _DisplayedAreaTopLeftHandCorner.X;
            _rv.Height = _DisplayedAreaBottomRightHandCorner.Y - _DisplayedAreaTopLeftHandCorner.Y;
            return _rv;
        }

        
        /// <summary>
        /// pull the values out to put into a dicom object
        /// </summary>
        /// <returns></returns>
        public DCXOBJ GetMyDICOM()
        {
            // The returned object belongs to the caller.
            DCXOBJ _rv = new rzdcxLib.DCXOBJClass();
            DCXELM _tmpelm;
            _tmpelm = (DCXELM)new rzdcxLib.DCXELMClass();

            DCXFunctions.InsertElement(_rv, DICOM_TAGS_ENUM.PresentationPixelAspectRatio, false, _PresentationPixelAspectRatio);
            DCXFunctions.InsertElement(_rv, DICOM_TAGS_ENUM.PresentationSizeMode, false, _PresentationSizeMode);
            DCXFunctions.InsertElement(_rv, DICOM_TAGS_ENUM.DisplayedAreaTopLeftHandCorner, false, BasicAnnotation.GetStringForValueArray(new PointF[] { _DisplayedAreaTopLeftHandCorner }));
            DCXFunctions.InsertElement(_rv, DICOM_TAGS_ENUM.DisplayedAreaBottomRightHandCorner, false, BasicAnnotation.GetStringForValueArray(new PointF[] { _DisplayedAreaBottomRightHandCorner}));
            return _rv;
        }
    }

    /// <summary>
    /// graphic layer module for gsps containing required fields to build the graphic layer.
    /// </summary>
    public class GraphicLayerModule
    {
      

        #region Private Variables
        //required
        private string _GraphicLayer = "LAYER 1";
        private int _GraphicLayerOrder = 1;
        /// <summary>
        /// 65535 is the top of the 16-bit grayscale range.
        /// </summary>
        private uint _GraphicLayerRecommendedDisplayGrayscaleValue = UInt16.MaxValue;
        
        //this is optional, but everyone is using it so filling it
        private string _GraphicLayerDescription = "For annotations";
        #endregion

        #region constructors
        /// <summary>
        /// empty constructor
        /// </summary>
        public GraphicLayerModule() 
        {
                     
        }

        /// <summary>
        /// constructor to build it from a dicom object
        /// </summary>
        /// <param name="Obj"></param>
        public GraphicLayerModule(DCXOBJ Obj) 
        {
            // Absent layer name or description become empty strings, not the field defaults.
            _GraphicLayer = DCXFunctions.GetElementValueAsString(Obj, (int)DICOM_TAGS_ENUM.GraphicLayer, "");
            _GraphicLayerDescription = DCXFunctions.GetElementValueAsString(Obj, (int)DICOM_TAGS_ENUM.GraphicLayerDescription, "");
            string _tmpnum = DCXFunctions.GetElementValueAsString(Obj, (int)DICOM_TAGS_ENUM.GraphicLayerOrder, "");
            // A failed parse writes 0, replacing the default order 1.
            int.TryParse(_tmpnum, out _GraphicLayerOrder);
            _tmpnum = DCXFunctions.GetElementValueAsString(Obj, (int)DICOM_TAGS_ENUM.GraphicLayerRecommendedDisplayGrayscaleValue, "");
            // A failed parse writes 0, replacing the default 65535.
            uint.TryParse(_tmpnum, out _GraphicLayerRecommendedDisplayGrayscaleValue);
        }
        #endregion

        /// <summary>
        /// pull out the elements into a dicom object
        /// </summary>
        /// <returns></returns>
        public DCXOBJ GetMyDICOM()
        {
            DCXOBJ _rv = new rzdcxLib.DCXOBJClass();
            DCXELM _tmpelm;
            _tmpelm = (DCXELM)new rzdcxLib.DCXELMClass();

            DCXFunctions.InsertElement(_rv, DICOM_TAGS_ENUM.GraphicLayer, false, _GraphicLayer);
            DCXFunctions.InsertElement(_rv, DICOM_TAGS_ENUM.GraphicLayerDescription, false, _GraphicLayerDescription);
            DCXFunctions.InsertElement(_rv, DICOM_TAGS_ENUM.GraphicLayerOrder, false, _GraphicLayerOrder.ToString());
            DCXFunctions.InsertElement(_rv, DICOM_TAGS_ENUM.GraphicLayerRecommendedDisplayGrayscaleValue, false, _GraphicLayerRecommendedDisplayGrayscaleValue.ToString());
            return _rv;
        }
    }
}
