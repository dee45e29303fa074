/*
 * Describes one DICOM image for display, while GSPSInfo records the GSPS file, series, instance
 * and frame list that apply to an image. The full ImageFile constructor copies the scanned values,
 * turns the orientation string into patient-direction letters through ParseImageOrientation and
 * GetOrientation, splits the pixel spacing through ParsePixelSpacing, and parses the rescale
 * strings into numbers. It also loads ultrasound regions through Functions when they are
 * available, and keeps only the presentation modules that match this image. The default
 * constructor sets placeholder values only, and nothing is recomputed later unless the public
 * Parse methods are called again.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using DICOMIZERInterfaces;

namespace DICOMViewerDAL
{
    //GSPSInfo is saved in the DB per each image of that GSPS
    public class GSPSInfo
    {
        public string FilePath;
        public string SeriesUID;
        public string SOPInstanceUID;
        public string FrameNumber; //FrameNumber is a csv list of frame numbers

        public GSPSInfo(string filePath, string seriesUID, string sOPInstanceUID, string frameNumber)
        {
            FilePath = filePath;
            SeriesUID = seriesUID;
            SOPInstanceUID = sOPInstanceUID;
            FrameNumber = frameNumber;
        }
    }
    public class ImageFile
    {
        /// <summary>
        /// Starts empty and is only ever appended to; the full constructor adds the matching
        /// modules, and the default constructor leaves it empty.
        /// </summary>
        public List<DICOMPresentationModule> MyDICOMPresentationModules = new List<DICOMPresentationModule>();

        public IThumbnail ParentInfo;
        public string FilePath;
        public int NumberOfFrames;
        public int Columns;
        public int Rows;
        public int? RepresentativeFrameNumber;
        public string ImgOrientXLeft;
        public string ImgOrientXRight;
        public string ImgOrientYUp;
        public string ImgOrientYDown;
        public bool BlackAndWhite;
        public bool IsJPEG;
        public bool IsECG;
        public bool IsPDF;
        public bool IsVideo;
        public bool IsSR;
        public bool IsGSPS;
        public bool IsError;
        public int FrameRate;
        public byte[] FrameImage;
        public double PixelSpacingX;
        public double PixelSpacingY;
        public bool IsCT;
        /// <summary>
        /// Raw text as read; the matching Value fields hold the parsed numbers, which are 0.0 when
        /// the text does not parse.
        /// </summary>
        public string RescaleIntercept;
        public string RescaleSlope;
        public string RescaleType;
        public double RescaleInterceptValue;
        public double RescaleSlopeValue;

        public System.DateTime? InstanceCreationDT;

        public List<IUSRegion> USRegionsList;

        public GSPSInfo MyGSPSInfo;

        //Some unique identifiers. 
        public string SeriesUID;
        public string SOPInstanceUID;
        public string SOPClassUID;

        #region c'tors

        /// <summary>
        /// Placeholder image: one 1024 x 768 frame, spacing -1.0 and empty orientation labels;
        /// USRegionsList, SeriesUID and SOPClassUID stay null.
        /// </summary>
        public ImageFile()
        {
            ParentInfo = null;
            FilePath = string.Empty;
            NumberOfFrames = 1;
            Columns = 1024;
            Rows = 768;
            RepresentativeFrameNumber = 0;
            ImgOrientXLeft = string.Empty;
            ImgOrientXRight = string.Empty;
            ImgOrientYUp = string.Empty;
            ImgOrientYDown = string.Empty;
            BlackAndWhite = true;
            IsJPEG = false;
            IsPDF = false;
            IsVideo = false;
            IsECG = false;
            IsSR = false;
            IsGSPS = false;
            IsError = false;
            FrameRate = 1;
            FrameImage = null;
            PixelSpacingX = -1.0;
            PixelSpacingY = -1.0;
            IsCT = false;
            RescaleIntercept = "";
            RescaleSlope = "";
            RescaleType = "";
            RescaleInterceptValue = 0.0;
            RescaleSlopeValue = 0.0;
            SOPInstanceUID = "";
            MyGSPSInfo = null;
            InstanceCreationDT = null;
        }

        /// <summary>
        /// ImageOrientation and pPixelSpacing must not be null, because both are split without a
        /// null check; an empty string is accepted and leaves the labels empty and the spacing at
        /// -1.0.
        /// </summary>
        public ImageFile(IThumbnail pParentInfo, string pFilePath, int pNumberOfFrames, int pColumns, int pRows, int pRepresentativeFrameNumber,
            string ImageOrientation, bool pBlackAndWhite, bool pIsJPEG, bool pIsPDF,
            int pFrameRate, byte[] pFrameImage, bool pIsVideo, bool pIsSR, string pPixelSpacing,
            bool pIsCT, bool pIsECG, bool pIsGSPS, bool pIsError, string pRescaleIntercept, string pRescaleSlope, string pRescaleType,
            int FileID, DICOMViewerDS.US_REGIONSDataTable tblRegions, string serieInstanceUID, string sopInstanceUID, string sopClassUID,
            List<DICOMPresentationModule> DICOMPresentationModules, GSPSInfo myGSPSInfo, System.DateTime? pInstanceCreationDT)
        {
            ParentInfo = pParentInfo;
            FilePath = pFilePath;
            NumberOfFrames = pNumberOfFrames;
            Columns = pColumns;
            Rows = pRows;
            RepresentativeFrameNumber = pRepresentativeFrameNumber;
            BlackAndWhite = pBlackAndWhite;
            IsJPEG = pIsJPEG;
            IsPDF = pIsPDF;
            IsVideo = pIsVideo;
            IsSR = pIsSR;
            IsGSPS = pIsGSPS;
            IsError = pIsError;
            FrameRate = pFrameRate;
            FrameImage = pFrameImage;
            ParseImageOrientation(ImageOrientation);
            ParsePixelSpacing(pPixelSpacing);
            IsCT = pIsCT;
            IsECG = pIsECG;
            RescaleIntercept = pRescaleIntercept;
            RescaleSlope = pRescaleSlope;
            RescaleType = pRescaleType;
            RescaleInterceptValue = 0.0;
            // TryParse overwrites the 0.0 set above and also writes 0 on failure, so an empty or
            // non-numeric intercept or slope yields 0.0.
            double.TryParse(pRescaleIntercept, out RescaleInterceptValue);
            RescaleSlopeValue = 0.0;
            double.TryParse(pRescaleSlope, out RescaleSlopeValue);

            if (tblRegions != null)
            {
                // Regions are fetched from Functions.USRegionsHandler for this FileID only when a
                // table was passed and regions are available; otherwise USRegionsList stays null,
                // so readers must check it.
                if (Functions.USRegionsAvailable)
                {
                    USRegionsList = Functions.USRegionsHandler.GetRegions(tblRegions, FileID);
                }
            }

            if (DICOMPresentationModules != null)
            {
                // Only modules whose IsMySOPInstance accepts this image's series and instance UIDs
                // are kept; a null list leaves MyDICOMPresentationModules empty.
                foreach (DICOMPresentationModule dp in DICOMPresentationModules)
                {
                    if (dp.IsMySOPInstance(serieInstanceUID, sopInstanceUID))
                    {
                        MyDICOMPresentationModules.Add(dp);
                    }
                }
            }

            SOPInstanceUID = sopInstanceUID;
            SeriesUID = serieInstanceUID;
            SOPClassUID = sopClassUID;
            MyGSPSInfo = myGSPSInfo;
            InstanceCreationDT = pInstanceCreationDT;
        }

        #endregion c'tors

        #region functions

        /// <summary>
        /// Expects two values split by a backslash, e.g. "0.5\0.7" gives Y = 0.5 and X = 0.7. Fewer
        /// than two values leaves both at -1.0. A value that is present but does not parse becomes
        /// 0. A null argument gets past the empty check and fails at Split.
        /// </summary>
        public void ParsePixelSpacing(string PixelSpacing)
        {
            // Cleared before any check, so an early return never leaves values from an earlier
            // call.
            PixelSpacingX = -1.0;
            PixelSpacingY = -1.0;
            if (PixelSpacing == string.Empty)
                return;
            string[] splitStr = PixelSpacing.Split(new string[] { "\\" }, System.StringSplitOptions.RemoveEmptyEntries);
            if (splitStr.Length < 2)
                return;
            // Pixel Spacing gives the row spacing (vertical) first, then the column spacing.
            double.TryParse(splitStr[1], out PixelSpacingX);
            // Any values after the second are ignored.
            double.TryParse(splitStr[0], out PixelSpacingY);
        }
        
        //This function determines the image orientation
        public void ParseImageOrientation(string ImageOrientation)
        {
            // The six backslash-separated values are the row direction cosines (x, y, z) followed
            // by the column direction cosines; fewer than six clears all four labels, and a null
            // string throws here. For example, "1\0\0\0\1\0" gives XRight "L", XLeft "R", YDown
            // "P" and YUp "A".
            string[] splitStr = ImageOrientation.Split(new string[] { "\\" },
                                            System.StringSplitOptions.RemoveEmptyEntries);
            if (splitStr.Length < 6)
            {
                ImgOrientXLeft = string.Empty;
                ImgOrientXRight = string.Empty;
                ImgOrientYUp = string.Empty;
                ImgOrientYDown = string.Empty;
            }
            else
            {
                double xR = 0.0; double.TryParse(splitStr[0], out xR);
                double yR = 0.0; double.TryParse(splitStr[1], out yR);
                double zR = 0.0; double.TryParse(splitStr[2], out zR);
                // The row direction's letters become ImgOrientXRight, and their opposites are
                // appended to ImgOrientXLeft, which is not cleared first.
                ImgOrientXRight = GetOrientation(xR, yR, zR, ref ImgOrientXLeft);

                double xD = 0.0; double.TryParse(splitStr[3], out xD);
                double yD = 0.0; double.TryParse(splitStr[4], out yD);
                double zD = 0.0; double.TryParse(splitStr[5], out zD);
                // Same for the column direction: its letters become ImgOrientYDown and the
                // opposites are appended to ImgOrientYUp.
                ImgOrientYDown = GetOrientation(xD, yD, zD, ref ImgOrientYUp);
            }
        }

        /// <summary>
        /// Builds up to three letters, largest remaining component first, and the sign picks
        /// between L/R, P/A and H/F. For example, with (0.8, -0.6, 0), x wins and gives L with
        /// opposite R, then y gives A with opposite P, then z is 0 and the loop stops, returning
        /// "LA" with "RP" appended to OppositOrientation.
        /// </summary>
        private string GetOrientation(double x, double y, double z, ref string OppositOrientation) 
        {
            //each iteration add one letter to the orientation string.
            string strOrientation = string.Empty;
            char charL = (x < 0.0 ? 'R' : 'L'); //This is the letter and its opposite that denote 'Left'.
            char charP = (y < 0.0 ? 'A' : 'P');
            char charH = (z < 0.0 ? 'F' : 'H');
            char charIL = (x < 0.0 ? 'L' : 'R');
            char charIP = (y < 0.0 ? 'P' : 'A');
            char charIH = (z < 0.0 ? 'H' : 'F');
            // Magnitudes decide only the order, since the letters were fixed from the signs above;
            // a component is zeroed once used, so it cannot win again.
            double _x = System.Math.Abs(x);
            double _y = System.Math.Abs(y);
            double _z = System.Math.Abs(z);
            for (int i = 0; i < 3; i++)
            {
                // The comparisons are strict, so two equal largest components end the loop with no
                // letter, and (0.707, 0.707, 0) returns an empty string; values at or below 0.0001
                // never add a letter.
                if (_x > 0.0001 && _x > _y && _x > _z)
                {
                    strOrientation += charL.ToString();
                    OppositOrientation += charIL.ToString();
                    _x = 0;
                }
                else if (_y > 0.0001 && _y > _x && _y > _z)
                { 
                    strOrientation += charP.ToString();
                    OppositOrientation += charIP.ToString();
                    _y = 0;
                }
                else if (_z > 0.0001 && _z > _x && _z > _y)
                { 
                    strOrientation += charH.ToString();
                    OppositOrientation += charIH.ToString();
                    _z = 0;
                }
                else //happens when two or all cosines are so small that they're technically 0 - not a normal case
                    break;
            }
            return strOrientation;
        }

        #endregion functions
    }

}
