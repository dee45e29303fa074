/*
 * Moves text between .NET strings and the DICOM toolkit's element values, and reads media metadata
 * for conversion. Reading maps the toolkit's one-character-per-byte strings back to bytes and
 * decodes them by the Specific Character Set. Writing does the reverse, and EncodingOf resolves
 * the set name for both directions. GetLengthForTagAndValue checks a value against its VR before
 * the toolkit stores it. GetVideoPropsFromFile asks for the format, then scans either an MPEG-2
 * stream or the MP4 box tree to fill one properties struct. The extension tests share one
 * normalizer, so letter case, a leading dot and surrounding blanks do not matter.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using rzdcxLib;

namespace DICOMCommon
{
    /// <summary>
    /// Helpers over the DICOM toolkit's objects. Text values pass through the toolkit one byte to
    /// one character; these helpers encode and decode them by the character set.
    /// </summary>
    public static class DCXFunctions
    {
        /// <summary>
        /// The byte-for-character bridge: Raw.GetBytes recovers the bytes behind a toolkit string,
        /// and Raw.GetString wraps encoded bytes as one character each.
        /// </summary>
        static readonly Encoding Raw = Encoding.GetEncoding(28591);
        /// <summary>
        /// Upper-case extensions without the dot, compared with the normalized form from
        /// Extension().
        /// </summary>
        static readonly string[] ImageExtensions = { "JPG", "JPEG", "BMP", "PNG", "TIF", "TIFF", "GIF" };
        static readonly string[] J2kExtensions = { "JP2", "J2K", "J2C" };
        static readonly string[] VideoExtensions = { "MPG", "MPEG", "M2V", "MP4", "M4V", "MOV" };

        /// <summary>
        /// Releases a toolkit object that came through COM; managed toolkit objects need no release.
        /// </summary>
        public static void ReleaseComObject(object o)
        {
            // Null and non-COM objects are skipped, so callers can pass any toolkit object.
            if (o != null && Marshal.IsComObject(o))
                Marshal.ReleaseComObject(o);
        }

        /// <summary>The element's value as text, decoded by the character set; "" when it is missing or empty.</summary>
        public static string GetElementValueAsString(DCXOBJ obj, int tag, string charset = "")
        {
            DCXELM el = obj == null ? null : obj.GetElement(tag);
            // A null object counts as a missing element. A sequence has no text form here, so it
            // also gives "".
            if (el == null || el.Value == null || el.ValueRepresentation == VR_CODE.VR_CODE_SQ)
                return "";
            return GetValueWithEncodingIfNeed(el, true, charset);
        }

        public static string GetElementValueAsString(DCXOBJ obj, uint tag, string charset = "")
        {
            return GetElementValueAsString(obj, (int)tag, charset);
        }

        public static string GetElementValueAsString(DCXOBJ obj, DICOM_TAGS_ENUM tag, string charset = "")
        {
            return GetElementValueAsString(obj, (int)tag, charset);
        }

        public static string GetValueWithEncodingIfNeed(DCXELM el, bool decode, string charset)
        {
            // Only string values are decoded again. Numbers, dates and other objects come back
            // through ToString unchanged, as do strings when decode is false or the set names no
            // known encoding.
            object value = el.Value;
            if (value == null)
                return "";
            string text = value.ToString();
            Encoding encoding = decode && value is string ? EncodingOf(charset) : null;
            // With UTF-8, "é" is stored as bytes C3 A9, which the toolkit hands over as two
            // characters. Raw.GetBytes restores C3 A9, and UTF8.GetString yields "é".
            return encoding == null ? text : encoding.GetString(Raw.GetBytes(text));
        }

        /// <summary>Sets a text value, encoded as UTF-8 when useUnicode is set, else by the character set.</summary>
        public static void SetElementStringValue(DCXELM el, bool useUnicode, string value, string charset)
        {
            // useUnicode overrides the charset argument. With neither set, EncodingOf("") is null
            // and the value is stored unchanged.
            Encoding encoding = useUnicode ? Encoding.UTF8 : EncodingOf(charset);
            // Only the VRs in IsText are encoded again. Null values and all other VRs go to the
            // toolkit as given.
            if (encoding == null || value == null || !IsText(el.ValueRepresentation))
                el.Value = value;
            else
                el.Value = Raw.GetString(encoding.GetBytes(value));
        }

        public static void InsertElement(DCXOBJ obj, DICOM_TAGS_ENUM tag, bool useUnicode, string value)
        {
            DCXELM el = new DCXELM();
            el.Init((int)tag);
            // The empty charset means the text is either UTF-8 encoded (useUnicode) or stored as
            // given. The object's own Specific Character Set is not consulted.
            SetElementStringValue(el, useUnicode, value, "");
            obj.insertElement(el);
        }

        /// <summary>Inserts a string, date or time, number or sequence (DCXOBJIterator), replacing the element with that tag.</summary>
        public static void InsertElement(DCXOBJ obj, DICOM_TAGS_ENUM tag, object value)
        {
            DCXELM el = new DCXELM();
            el.Init((int)tag);
            // The object goes to the toolkit as it is, with no character set encoding, unlike the
            // string overload.
            el.Value = value;
            obj.insertElement(el);
        }

        /// <summary>The encoded length of the value for the tag's VR, or -1 with the reason when the VR does not allow it.</summary>
        public static int GetLengthForTagAndValue(DICOM_TAGS_ENUM tag, string value, out string error)
        {
            error = "";
            DCXELM el = new DCXELM();
            el.Init((int)tag);
            // The VR name comes from the enum with its prefix removed, so VR_CODE_CS gives "CS".
            // The enum spells long text as LONGTEXT, so it is mapped to "LT" by hand.
            string vr = el.ValueRepresentation == VR_CODE.VR_CODE_LONGTEXT ? "LT" : el.ValueRepresentation.ToString().Replace("VR_CODE_", "");
            // Maximum characters per value, matched by index to the VR list on the next line;
            // index 2 pairs "CS" with 16. A VR not in the list gives i = -1 and no length limit.
            int[] maxLength = { 16, 4, 16, 8, 16, 26, 12, 64, 10240, 64, 16, 1024, 16, 64 };
            int i = Array.IndexOf(new[] { "AE", "AS", "CS", "DA", "DS", "DT", "IS", "LO", "LT", "PN", "SH", "ST", "TM", "UI" }, vr);
            // Each backslash-separated value is checked on its own, and null counts as "". For CS,
            // "AB\CDEFGHIJKLMNOPQRS" passes "AB" but fails on the 17-character second value.
            foreach (string part in (value ?? "").Split('\\'))
            {
                decimal number;
                if (i >= 0 && part.Length > maxLength[i])
                    error = "The value is longer than " + maxLength[i] + " characters allowed for VR " + vr;
                else if ((vr == "DS" || vr == "IS") && part.Trim() != "" && !decimal.TryParse(part.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    error = "The value is not a number";
                else if ((vr == "DA" || vr == "TM" || vr == "UI") && part.Any(c => !char.IsDigit(c) && c != '.' && c != '-'))
                    error = "The value may hold only digits for VR " + vr;
                // The first failing part ends the check with -1.
                if (error != "")
                    return -1;
            }
            // The toolkit receives the full value only after the format checks, and any exception
            // it raises becomes the error text.
            try
            {
                el.Value = value;
            }
            catch (Exception e)
            {
                error = e.Message;
                return -1;
            }
            return el.Length;
        }

        /// <summary>The first two values of the element as a point (column, row).</summary>
        public static PointF GetPointFromValueArray(DCXELM el)
        {
            // A multi-valued numeric element exposes an array. Otherwise the string form is split
            // at backslashes, so "12.5\30" gives (12.5, 30), and fewer than two values give (0,
            // 0).
            Array values = el.ValueArray as Array;
            if (values != null && values.Length >= 2)
                return new PointF(Convert.ToSingle(values.GetValue(0)), Convert.ToSingle(values.GetValue(1)));
            string[] parts = (el.Value ?? "").ToString().Split('\\');
            if (parts.Length >= 2)
                return new PointF(float.Parse(parts[0], CultureInfo.InvariantCulture), float.Parse(parts[1], CultureInfo.InvariantCulture));
            return PointF.Empty;
        }

        /// <summary>
        /// A DICOM date or time range for a query: the given day when exactDate is set, else from the
        /// start day, to the end day, or between both; date ranges when isDate is set, else time ranges.
        /// </summary>
        public static string BuildDateTimeRange(bool exactDate, DateTime date, bool useFrom, DateTime from, bool useTo, DateTime to, bool isDate)
        {
            // The invariant culture keeps digits and calendar independent of the user's locale.
            string format = isDate ? "yyyyMMdd" : "HHmmss";
            if (exactDate)
                return date.ToString(format, CultureInfo.InvariantCulture);
            // With neither bound the value is empty, which matches any value in a query.
            if (!useFrom && !useTo)
                return "";
            // An open side stays empty around the hyphen: only from gives "yyyyMMdd-", and only to
            // gives "-yyyyMMdd".
            return (useFrom ? from.ToString(format, CultureInfo.InvariantCulture) : "") + "-" + (useTo ? to.ToString(format, CultureInfo.InvariantCulture) : "");
        }

        public static bool IsFileImage(string ext) { return ImageExtensions.Contains(Extension(ext)); }

        public static bool IsFileJ2kImage(string ext) { return J2kExtensions.Contains(Extension(ext)); }

        public static bool IsFileVideo(string ext) { return VideoExtensions.Contains(Extension(ext)); }

        public static bool IsFileConvertable(string ext)
        {
            // PDF counts as convertible though it is in none of the three lists.
            return IsFileImage(ext) || IsFileJ2kImage(ext) || IsFileVideo(ext) || Extension(ext) == "PDF";
        }

        /// <summary>
        /// Reads a video file's format, frame size, frame duration and frame count: from the
        /// sequence header and picture start codes of an MPEG-2 stream, or from the video track's
        /// boxes of an MP4 file.
        /// </summary>
        public static ENCAPSULATED_VIDEO_PROPS GetVideoPropsFromFile(string path, out string error)
        {
            ENCAPSULATED_VIDEO_PROPS props = default(ENCAPSULATED_VIDEO_PROPS);
            error = "";
            try
            {
                // The whole file is read into memory for the scan.
                VIDEO_FORMAT? format = VideoFileParser.ParseVideoFile(path);
                byte[] data = File.ReadAllBytes(path);
                // Any result other than the two MPEG-2 levels, null included, goes to the MP4
                // reader.
                if (format == VIDEO_FORMAT.MPEG2_AT_MAIN_LEVEL || format == VIDEO_FORMAT.MPEG2_AT_HIGH_LEVEL)
                    ReadMpeg2(data, ref props);
                else
                    { long trackMs = 0; ReadMp4(data, 0, data.Length, ref props, ref trackMs); }
                // Width 0 means no sequence header or video track was found. Otherwise the
                // reported format replaces the marker that ReadMp4 set.
                if (format == null || props.width == 0)
                    error = "Unsupported video file " + Path.GetFileName(path);
                else
                    props.VideoFormat = format.Value;
            }
            catch (Exception e)
            {
                // Read errors, including reads past the end of a truncated box, land here; the
                // props filled so far are still returned.
                error = e.Message;
            }
            return props;
        }

        static void ReadMpeg2(byte[] d, ref ENCAPSULATED_VIDEO_PROPS props)
        {
            // Frame rates indexed by the 4-bit rate code of the sequence header: code 3 gives 25
            // fps and a 40 ms frame time. Code 0 and codes past the table leave the duration
            // unset.
            double[] rates = { 0, 24000 / 1001.0, 24, 25, 30000 / 1001.0, 30, 50, 60000 / 1001.0, 60 };
            int frames = 0;
            // i + 7 < length keeps the four bytes after a start code prefix in range.
            for (int i = 0; i + 7 < d.Length; i++)
            {
                if (d[i] != 0 || d[i + 1] != 0 || d[i + 2] != 1)
                    continue;
                // A picture start code counts one frame.
                if (d[i + 3] == 0x00)
                    frames++;
                else if (d[i + 3] == 0xB3 && props.width == 0)
                {
                    // Width and height are 12-bit fields packed into three bytes: 2D 02 40 gives
                    // width 720 and height 576. Only the first sequence header is used, because
                    // width is nonzero afterwards.
                    props.width = (short)((d[i + 4] << 4) | (d[i + 5] >> 4));
                    props.Height = (short)(((d[i + 5] & 0x0F) << 8) | d[i + 6]);
                    int aspect = d[i + 7] >> 4, rate = d[i + 7] & 0x0F;
                    int[] ratio = aspect == 2 ? new[] { 4, 3 } : aspect == 3 ? new[] { 16, 9 } : aspect == 4 ? new[] { 221, 100 } : new[] { 1, 1 };
                    // Pixel aspect is the display ratio times height over width. At 720x576, 4:3
                    // gives 2304:2160, which SetAspect reduces to 16:15. Other aspect codes give
                    // 1:1.
                    SetAspect(ref props, aspect >= 2 ? ratio[0] * props.Height : 1, aspect >= 2 ? ratio[1] * props.width : 1);
                    if (rate > 0 && rate < rates.Length)
                        props.FrameDurationMiliSec = (short)Math.Round(1000 / rates[rate]);
                }
            }
            // Counts above short.MaxValue are clamped to 32767.
            props.NumberOfFrames = (short)Math.Min(frames, short.MaxValue);
        }

        static void ReadMp4(byte[] d, int start, int end, ref ENCAPSULATED_VIDEO_PROPS props, ref long trackMs)
        {
            for (int pos = start; pos + 8 <= end;)
            {
                long size = BigEndian(d, pos, 4);
                string type = Encoding.ASCII.GetString(d, pos + 4, 4);
                int header = 8;
                // Size 1 means a 64-bit size follows the type, so the header is 16 bytes. Size 0
                // means the box runs to end.
                if (size == 1) { size = BigEndian(d, pos + 8, 8); header = 16; }
                if (size == 0) size = end - pos;
                // A size smaller than its header, or reaching past the parent, stops this level,
                // so pos can never move backwards or outside the parent.
                if (size < header || pos + size > end)
                    return;
                int body = pos + header;
                if (type == "moov" || type == "mdia" || type == "minf" || type == "stbl")
                    ReadMp4(d, body, (int)(pos + size), ref props, ref trackMs);
                else if (type == "trak")
                {
                    // Each track fills its own struct. It is kept only if its hdlr marked it as
                    // video and no track was kept before, so the first video track wins.
                    ENCAPSULATED_VIDEO_PROPS track = default(ENCAPSULATED_VIDEO_PROPS);
                    ReadMp4(d, body, (int)(pos + size), ref track, ref trackMs);
                    if (track.VideoFormat != 0 && props.width == 0)
                        props = track;
                }
                else if (type == "hdlr" && Encoding.ASCII.GetString(d, body + 8, 4) == "vide")
                    props.VideoFormat = VIDEO_FORMAT.MPEG4; // marks the video track; the caller sets the format
                else if (type == "tkhd")
                {
                    // Width and height follow the matrix at body offset 76 in version 0. In
                    // version 1 they are at 88, because its times and duration are 64-bit.
                    int at = body + (d[body] == 1 ? 88 : 76);
                    // The values are 16.16 fixed point, so 0x02800000 shifted by 16 gives 640.
                    props.width = (short)(BigEndian(d, at, 4) >> 16);
                    props.Height = (short)(BigEndian(d, at + 4, 4) >> 16);
                    SetAspect(ref props, 1, 1);
                }
                else if (type == "mdhd")
                {
                    bool v1 = d[body] == 1;
                    long timescale = BigEndian(d, body + (v1 ? 20 : 12), 4);
                    long duration = BigEndian(d, body + (v1 ? 24 : 16), v1 ? 8 : 4);
                    // 900000 units at timescale 90000 give 10000 ms. A zero timescale gives 0.
                    trackMs = timescale == 0 ? 0 : duration * 1000 / timescale;
                }
                else if (type == "stsz")
                {
                    long frames = BigEndian(d, body + 8, 4);
                    props.NumberOfFrames = (short)Math.Min(frames, short.MaxValue);
                    if (frames > 0)
                        props.FrameDurationMiliSec = (short)Math.Round((double)trackMs / frames);
                }
                pos += (int)size;
            }
        }

        static long BigEndian(byte[] d, int pos, int count)
        {
            long v = 0;
            // Most significant byte first: 00 00 01 00 gives 256.
            for (int i = 0; i < count; i++)
                v = (v << 8) | d[pos + i];
            return v;
        }

        static void SetAspect(ref ENCAPSULATED_VIDEO_PROPS props, int x, int y)
        {
            int a = x, b = y;
            // Euclid's algorithm leaves the greatest common divisor in a.
            while (b != 0) { int t = a % b; a = b; b = t; }
            // Max(a, 1) prevents division by zero when both inputs are 0, which stores 0:0.
            props.PixelAspectRatioX = (short)(x / Math.Max(a, 1));
            props.PixelAspectRatioY = (short)(y / Math.Max(a, 1));
        }

        static string Extension(string ext)
        {
            // " .jpg " becomes "JPG", and null becomes "".
            return (ext ?? "").Trim().TrimStart('.').ToUpperInvariant();
        }

        static bool IsText(VR_CODE vr)
        {
            switch (vr)
            {
                case VR_CODE.VR_CODE_LO: case VR_CODE.VR_CODE_LONGTEXT: case VR_CODE.VR_CODE_PN: case VR_CODE.VR_CODE_SH:
                case VR_CODE.VR_CODE_ST: case VR_CODE.VR_CODE_UT: case VR_CODE.VR_CODE_UN:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The encoding that a Specific Character Set value names, in the spellings the program
        /// passes ("ISO_IR 192", "ISO_IR_192", "UTF-8", multi-valued "\ISO 2022 IR 87"); null for the
        /// default repertoire, whose bytes are taken as they are.
        /// </summary>
        static Encoding EncodingOf(string charset)
        {
            // Underscores and hyphens become spaces, so "ISO_IR_192" and "ISO IR 192" compare
            // equal.
            string cs = (charset ?? "").ToUpperInvariant().Replace("_", " ").Replace("-", " ");
            // Only the last non-empty value counts: "\ISO 2022 IR 87" gives "ISO 2022 IR 87".
            string last = cs.Split('\\').Select(s => s.Trim()).LastOrDefault(s => s != "") ?? "";
            int codePage = 0;
            if (last.Contains("192") || last.StartsWith("UTF"))
                return Encoding.UTF8;
            // Each name is matched at the end of the value and pairs with the code page at the
            // same index in pages. The first match wins.
            string[] names = { "IR 100", "IR 101", "IR 109", "IR 110", "IR 144", "IR 127", "IR 126", "IR 138", "IR 148", "IR 166", "IR 13", "IR 87", "GB18030", "GBK" };
            int[] pages = { 28591, 28592, 28593, 28594, 28595, 28596, 28597, 28598, 28599, 874, 932, 50220, 54936, 936 };
            for (int i = 0; i < names.Length && codePage == 0; i++)
                if (last.EndsWith(names[i]))
                    codePage = pages[i];
            try
            {
                // No match gives null, and callers then keep characters as they are. A code page
                // the runtime cannot supply also gives null through the catch.
                return codePage == 0 ? null : Encoding.GetEncoding(codePage);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
