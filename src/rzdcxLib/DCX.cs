/*
 * Declares the enums, callback delegate types and fixed-layout structs used on the managed side of
 * calls into the native library through interop. The enum values and struct field orders are
 * written out so they match what crosses the boundary. The delegates give handler signatures;
 * their string parameters travel as BSTRs, and their ref parameters let a handler write a value
 * back to the caller.
 */
using System.Runtime.InteropServices;

namespace rzdcxLib
{
    /// <summary>UID_TYPE</summary>
    public enum UID_TYPE
    {
        /// <summary>Uid type other</summary>
        UID_TYPE_OTHER,
        /// <summary>Uid type study</summary>
        UID_TYPE_STUDY,
        /// <summary>Uid type series</summary>
        UID_TYPE_SERIES,
        /// <summary>Uid type instance</summary>
        UID_TYPE_INSTANCE,
        /// <summary>Uid type scm transaction</summary>
        UID_TYPE_SCM_TRANSACTION,
        /// <summary>Uid type mpps</summary>
        UID_TYPE_MPPS,
    }

    public delegate void IDCXACCEvents_OnCommitResultEventHandler(bool status, [MarshalAs(UnmanagedType.BStr)] string transaction_uid, [MarshalAs(UnmanagedType.BStr)] string succeeded_instances, [MarshalAs(UnmanagedType.BStr)] string failed_instances);
    /// <summary>
    /// accept_connection is passed by ref, so whatever the handler assigns is the value the caller
    /// reads back after the event returns.
    /// </summary>
    public delegate void IDCXACCEvents_OnConnectionEventHandler([MarshalAs(UnmanagedType.BStr)] string calling_ae_title, [MarshalAs(UnmanagedType.BStr)] string called_ae_title, [MarshalAs(UnmanagedType.BStr)] string calling_host, ref bool accept_connection);
    /// <summary>
    /// As with the connection event, assigning accept_storage in the handler is how the answer
    /// reaches the caller, since the parameter is by ref.
    /// </summary>
    public delegate void IDCXACCEvents_OnStoreDoneEventHandler([MarshalAs(UnmanagedType.BStr)] string filename, bool storage_status, ref bool accept_storage );
    /// <summary>
    /// Because filename is a ref BSTR, a handler can replace the string and the new value is
    /// marshaled back to the caller.
    /// </summary>
    public delegate void IDCXACCEvents_OnStoreSetupEventHandler([MarshalAs(UnmanagedType.BStr)] ref string filename);
    public delegate void IDCXACCEvents_OnTimeoutEventHandler();
    public delegate void IDCXREQEvents_OnFileSentEventHandler(bool succeeded, [MarshalAs(UnmanagedType.BStr)] string filename);
    /// <summary>
    /// Has the same parameter list as the move response handler below: one status word and four
    /// 16-bit counts.
    /// </summary>
    public delegate void IDCXREQEvents_OnGetResponseRecievedEventHandler(ushort status, ushort remaining, ushort completed, ushort failed, ushort warning);
    public delegate void IDCXREQEvents_OnMoveResponseRecievedExEventHandler(ushort status, ushort remaining, ushort completed, ushort failed, ushort warning);
    /// <summary>
    /// obj is marshaled as an interface reference, so the handler receives a reference to the
    /// object, not a copied struct.
    /// </summary>
    public delegate void IDCXREQEvents_OnQueryResponseRecievedEventHandler([MarshalAs(UnmanagedType.Interface)] DCXOBJ obj);
    public delegate void IDCXREQEvents_OnStoreDoneEventHandler([MarshalAs(UnmanagedType.BStr)] string filename, bool storage_status, ref bool accept_storage);
    public delegate void IDCXREQEvents_OnStoreSetupEventHandler([MarshalAs(UnmanagedType.BStr)] ref string filename);


    /// <summary>LOG_LEVEL</summary>
    public enum LOG_LEVEL
    {
        /// <summary>
        /// Values rise from 0 to 5 in declaration order, so comparing two levels numerically ranks
        /// them in the order listed.
        /// </summary>
        LOG_LEVEL_NONE = 0,
        LOG_LEVEL_FATAL = 1,
        LOG_LEVEL_ERROR = 2,
        LOG_LEVEL_WARNING = 3,
        LOG_LEVEL_INFO = 4,
        LOG_LEVEL_DEBUG = 5,
    }

    /// <summary>VR_CODE</summary>
    public enum VR_CODE
    {
        /// <summary>
        /// Every member has an explicit value, contiguous from 0 to 43. Moving lines leaves the
        /// numbers unchanged, but editing a number changes the code seen across interop.
        /// </summary>
        VR_CODE_AE = 0,
        VR_CODE_AS = 1,
        VR_CODE_AT = 2,
        VR_CODE_CS = 3,
        VR_CODE_DA = 4,
        VR_CODE_DS = 5,
        VR_CODE_DT = 6,
        VR_CODE_FL = 7,
        VR_CODE_FD = 8,
        VR_CODE_IS = 9,
        VR_CODE_LO = 10,
        VR_CODE_LONGTEXT = 11,
        VR_CODE_OB = 12,
        VR_CODE_OF = 13,
        VR_CODE_OW = 14,
        VR_CODE_PN = 15,
        VR_CODE_SH = 16,
        VR_CODE_SL = 17,
        VR_CODE_SQ = 18,
        VR_CODE_SS = 19,
        VR_CODE_ST = 20,
        VR_CODE_TM = 21,
        VR_CODE_UI = 22,
        VR_CODE_UL = 23,
        VR_CODE_US = 24,
        VR_CODE_UT = 25,
        VR_CODE_ox = 26,
        VR_CODE_xs = 27,
        VR_CODE_lt = 28,
        VR_CODE_na = 29,
        VR_CODE_up = 30,
        VR_CODE_item = 31,
        VR_CODE_metainfo = 32,
        VR_CODE_dataset = 33,
        VR_CODE_fileFormat = 34,
        VR_CODE_dicomDir = 35,
        VR_CODE_dirRecord = 36,
        VR_CODE_pixelSQ = 37,
        VR_CODE_pixelItem = 38,
        VR_CODE_UNKNOWN = 39,
        VR_CODE_UN = 40,
        VR_CODE_PixelData = 41,
        VR_CODE_OverlayData = 42,
        VR_CODE_UNKNOWN2B = 43,
    }

    /// <summary>TRANSFER_SYNTAX</summary>
    public enum TRANSFER_SYNTAX
    {
        /// <summary>
        /// TS_OTHER is 0, so it is what an unassigned field or default(TRANSFER_SYNTAX) holds.
        /// </summary>
        TS_OTHER = 0,
        TS_LEI = 1,
        TS_LEE = 2,
        TS_BEE = 3,
        TS_LOSSLESS_JPEG_DEFAULT = 4,
        TS_LOSSLESS_JPEG_ANY_PREDICTOR = 5,
        TS_JPEG = 6,
        TS_RLE = 7,
        TS_JPEG_2000_LOSSLESS_ONLY = 8,
        TS_JPEG_2000 = 9,
        TS_JPEG_2000_P2_LOSSLESS_ONLY = 10,
        TS_JPEG_2000_P2 = 11,
        TS_MPEG2_MAIN_PROFILE_AT_MAIN_LEVEL = 12,
        TS_MPEG2_MAIN_PROFILE_AT_HIGH_LEVEL = 13,
        TS_MPEG4 = 14,
        TS_MPEG4_BD_COMP = 15,
        TS_MPEG4_4_2_2D = 16,
        TS_MPEG4_4_2_3D = 17,
        TS_MPEG4_4_2_STEREO = 18,
        TS_HEVC_MAIN_PROFILE = 19,
        TS_HEVC_MAIN_10_PROFILE = 20,
    }

    /// <summary>SR_CONTINUITY</summary>
    public enum SR_CONTINUITY
    {
        /// <summary>
        /// No member equals 0, so default(SR_CONTINUITY) is an unnamed value and Enum.IsDefined
        /// reports false for it.
        /// </summary>
        SR_SEPARATE = 1,
        SR_CONTINUOUS = 2,
    }


    /// <summary>IMAGE_PHOTOMETRIC_INTERPRETATION</summary>
    public enum IMAGE_PHOTOMETRIC_INTERPRETATION
    {
        IPI_MONOCHROME1 = 0,
        IPI_MONOCHROME2 = 1,
        IPI_RGB = 2,
        IPI_PALLETE_COLOR = 3,
        IPI_YBR_FULL = 4,
        IPI_YBR_FULL_422 = 5,
        IPI_YBR_PARIAL_422 = 6,
        IPI_YBR_PARIAL_420 = 7,
        IPI_YBR_ICT = 8,
        IPI_YBR_RCT = 9,
    }

    /// <summary>MCT_TYPE</summary>
    public enum MCT_TYPE
    {
        MCT_NONE = 0,
        MCT_RGB_TO_YBR_I = 1,
        MCT_RGB_TO_YBR_R = 2,
        MCT_KLT = 3,
        WAVELET = 4,
    }

    /// <summary>DWT_TYPE</summary>
    public enum DWT_TYPE
    {
        /// <summary>
        /// The only negative member; the enum's implicit int underlying type is what allows -1.
        /// </summary>
        DWT_OTHER_CUSTOM = -1,
        DWT_NONE = 0,
        DWT_CDF_5_3 = 1,
        DWT_CDF_9_7 = 2,
    }


    /// <summary>ENCAPSULATED_J2K_PROPS</summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct ENCAPSULATED_J2K_PROPS
    {
        /// <summary>
        /// With Pack=4, the fifteen 4-byte fields (uints and int-backed enums) take 60 bytes. The
        /// trailing short brings the total to 62, which is padded to 64, so Marshal.SizeOf reports
        /// 64.
        /// </summary>
        public uint NumberOfFrames;
        public uint Rows;
        public uint Columns;
        public uint SamplesPerPixel;
        /// <summary>
        /// The enum field is laid out as its underlying int, four bytes, in this position of the
        /// sequence.
        /// </summary>
        public IMAGE_PHOTOMETRIC_INTERPRETATION PhotometricInterpretation;
        public uint BitsAllocated;
        public uint BitsStored;
        public uint HighBit;
        public uint PixelRepresenation;
        public uint PlanarConfiguration;
        public uint PixelAspectH;
        public uint PixelAspectV;
        public DWT_TYPE dwt;
        public MCT_TYPE mct;
        public uint numComp;
        /// <summary>
        /// The only 2-byte field. Its place at the end means the padding comes after it rather than
        /// between fields.
        /// </summary>
        public short lossyCompressed;
    }

    /// <summary>VIDEO_FORMAT</summary>
    public enum VIDEO_FORMAT
    {
        /// <summary>
        /// Numbering starts at 1, so a zero-initialized ENCAPSULATED_VIDEO_PROPS has a VideoFormat
        /// that matches no member.
        /// </summary>
        MPEG2_AT_MAIN_LEVEL = 1,
        MPEG2_AT_HIGH_LEVEL = 2,
        MPEG4 = 3,
        MPEG4_BD_COMPATIBLE = 4,
        MPEG4_4_2_2D = 5,
        MPEG4_4_2_3D = 6,
        MPEG4_4_2_STEREO = 7,
        HEVC_MAIN_PROFILE = 8,
        HEVC_MAIN_10_PROFILE = 9,
    }

    /// <summary>ENCAPSULATED_VIDEO_PROPS</summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public  struct ENCAPSULATED_VIDEO_PROPS
    {
        /// <summary>
        /// The int-backed enum takes 4 bytes and the six shorts 12, giving 16 bytes, already a
        /// multiple of the 4-byte pack, so no trailing padding is added.
        /// </summary>
        public VIDEO_FORMAT VideoFormat;
        public short width;
        public short Height;
        public short PixelAspectRatioX;
        public short PixelAspectRatioY;
        public short FrameDurationMiliSec;
        public short NumberOfFrames;
    }
}
