/*
 * Works out which VIDEO_FORMAT a video file holds by reading its bytes. ParseVideoFile picks a
 * parser from the file extension: MPEG-2 files are scanned byte by byte for start codes, while
 * MP4-style files are walked box by box down to the stsd sample description, whose avcC or hvcC
 * record yields the profile and level. When a parser finds nothing, the extension-based default is
 * returned instead. Each stream parser wraps the FileStream in a BinaryReader that closes it on
 * disposal, so a stream cannot be reused after one parser has run.
 */
using rzdcxLib;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Contexts;
using System.Security.Cryptography;
using System.Text;

namespace DICOMCommon
{
    /// <summary>
    /// UnknownProfile and Unknown both have the value 0, so they compare equal and BaseLineProfile
    /// gets 1.
    /// </summary>
    internal enum VideoProfile
    {
        UnknownProfile,
        Unknown = 0,
        BaseLineProfile,
        MainProfile,
        HighProfile,
        StereoProfile
    }
    /// <summary>
    /// As with VideoProfile, UnknownLevel and Unknown share the value 0.
    /// </summary>
    internal enum VideoLevel
    {
        UnknownLevel,
        Unknown = 0,
        MainLevel,
        HighLevel
    }

    internal class VideoFileParser
    {
        /// <summary>
        /// Returns null only for extensions outside the two groups; a recognised extension always
        /// yields a format, falling back to a default when parsing finds nothing.
        /// </summary>
        internal static VIDEO_FORMAT? ParseVideoFile(string filePath)
        {
            VIDEO_FORMAT? retVal = null;

            // "clip.MOV" becomes "mov" and takes the MP4 branch; a path with no extension gives an
            // empty string and returns null.
            string fileExtension = Path.GetExtension(filePath).ToLower().Trim('.');
            switch(fileExtension)
            {
                case "mpeg":
                case "mpg":
                case "m2v":
                    retVal = ParseMpegFile(filePath);
                    return retVal ?? VIDEO_FORMAT.MPEG2_AT_MAIN_LEVEL;

                case "mp4":
                case "m4v":
                case "hevc":
                case "mov":
                    retVal = ParseMp4File(filePath);
                    return retVal ?? VIDEO_FORMAT.MPEG4;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Looks at the file's content before its extension: bytes 4 to 7 are compared with "ftyp",
        /// and if they match, the next four bytes are taken as a brand code that selects the
        /// format.
        /// </summary>
        internal static VIDEO_FORMAT? _ParseVideoFile(string filePath)
        {
            using(FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                fs.Position = 4;
                byte[] fourCCBytes = new byte[4];
                fs.Read(fourCCBytes, 0, 4);

                string signature = Encoding.ASCII.GetString(fourCCBytes);

                string videoFormatCode = "";
                // Without an ftyp signature the brand code stays empty, no case matches, and the
                // extension switch below decides.
                if(signature == "ftyp")
                {
                    byte[] formatBytes = new byte[4];
                    fs.Read(formatBytes, 0, 4);
                    videoFormatCode = Encoding.ASCII.GetString(formatBytes);
                }

                VIDEO_FORMAT? videoFormat = null;
                fs.Position = 0;

                switch(videoFormatCode.ToLower())
                {
                    case "mpg2":
                    case "mpeg":
                    case "mp2v":
                        videoFormat = ParseMpegStream(fs);
                        return videoFormat ?? VIDEO_FORMAT.MPEG2_AT_MAIN_LEVEL;

                    case "h264":
                    case "avc1":
                    case "avc3":
                    case "mp4v":
                    case "mp4s":
                    case "mpg4":
                    case "m4s2":
                    case "mp41":
                    case "mp42":
                    case "mp43":
                    case "isom":
                    case "iso4":
                        // videoFormat is still null in this group, so these brands return MPEG4
                        // without reading anything further.
                        return videoFormat ?? VIDEO_FORMAT.MPEG4;

                    case "h265":
                    case "hevc":
                    case "hev1":
                    case "hevs":
                    case "hvc1":
                        return videoFormat ?? VIDEO_FORMAT.HEVC_MAIN_PROFILE;
                }

                // Rewinds because the signature check moved the stream past its start.
                fs.Position = 0;
                string extension = Path.GetExtension(filePath).ToLower().Trim('.');
                
                switch(extension)
                {
                    case "mpeg":
                        videoFormat = ParseMpegStream(fs);
                        return videoFormat ?? VIDEO_FORMAT.MPEG2_AT_MAIN_LEVEL;

                    case "mp4":
                        videoFormat = ParseMp4Stream(fs);
                        return videoFormat ?? VIDEO_FORMAT.MPEG4;

                    default:
                        return null;
                }
            }
        }

        private static VIDEO_FORMAT? ParseMpegFile(string path)
        {
            using(FileStream mpegFile = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                return ParseMpegStream(mpegFile);
            }
        }

        /// <summary>
        /// Scans for the three-byte start-code prefix 00 00 01 and decides from the byte that
        /// follows it. A 00 after the prefix gives main level, and B5 is read as an extension whose
        /// two following bytes are inspected. Any other byte resumes the scan, and reaching the
        /// last four bytes returns null.
        /// </summary>
        private static VIDEO_FORMAT? ParseMpegStream(FileStream fs)
        {
            using(BinaryReader br = new BinaryReader(fs))
            {
                // Stopping four bytes short of the end leaves room for the prefix and the code
                // byte that follows it.
                while(fs.Position < fs.Length - 4)
                {
                    var byte1 = br.ReadByte();
                    if(byte1 != 0x00)
                        continue;

                    var byte2 = br.ReadByte();
                    if(byte2 != 0x00)
                        continue;

                    var byte3 = br.ReadByte();
                    if(byte3 != 0x01)
                    {
                        // For input 00 00 00 01 the first three bytes fail, and stepping back two
                        // bytes restarts the match at the second zero, so the prefix is still
                        // found.
                        if(byte3 == 0x00)
                            fs.Position -= 2;
                        continue;
                    }

                    var byte4 = br.ReadByte();
                    switch(byte4)
                    {
                        case 0x00:
                            return VIDEO_FORMAT.MPEG2_AT_MAIN_LEVEL;

                        case 0xB5:
                            var byte5 = br.ReadByte();
                            var byte6 = br.ReadByte();
                            
                            // Only extensions whose first nibble is 1 are examined. For byte5 0x14
                            // and byte6 0x8A the combined value is (0x4 << 4) | 0x8 = 0x48, which
                            // maps to main level.
                            if(byte5 >> 4 == 0x01)
                            {
                                var nibble = ((byte5 & 0x0F) << 4) | byte6 >> 4;
                                switch(nibble)
                                {
                                    case 0x48:
                                        return VIDEO_FORMAT.MPEG2_AT_MAIN_LEVEL;

                                    case 0x44:
                                        return VIDEO_FORMAT.MPEG2_AT_HIGH_LEVEL;
                                }
                            }
                            // The first B5 extension settles the result; if its value matches
                            // neither case, the scan ends with null rather than continuing.
                            return null;
                    }
                }
            }

            return null;
        }


        internal static VIDEO_FORMAT? ParseMp4File(string filePath)
        {
            using(FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                return ParseMp4Stream(fs);
            }
        }

        /// <summary>
        /// Walks boxes as a flat loop: each header is a 4-byte big-endian size plus a 4-byte type,
        /// and boxBytes counts how much of the current box has been consumed so that adding boxSize
        /// - boxBytes to the position lands on the next sibling. Container boxes are entered by not
        /// skipping them, and the last non-null stsd result wins.
        /// </summary>
        internal static VIDEO_FORMAT? ParseMp4Stream(FileStream fs)
        {
            int videoTrackCount = 0;
            // Holds the end offset of the track being walked, so the parser can jump out of a
            // track once it has what it needs; 0 means no jump is pending.
            long deferredSeek = 0;
            VIDEO_FORMAT? retVal = null;

            using(BinaryReader br = new BinaryReader(fs))
            {
                while(fs.Position < fs.Length)
                {
                    long boxBytes = 8;
                    long boxSize = (long)ReadUInt32BE(br);
                    string boxtype = Encoding.ASCII.GetString(br.ReadBytes(4));

                    // A zero size makes the whole walk return null, dropping any format already
                    // found.
                    if(boxSize == 0)
                        return null;

                    // A size of 1 means a 64-bit size follows, giving a 16-byte header; for
                    // example size 1 followed by 0x20 makes a 32-byte box with 16 bytes left to
                    // skip.
                    if(boxSize == 1)
                    {
                        boxSize = (long)ReadUInt64BE(br);
                        boxBytes += 8;
                    }

                    switch(boxtype)
                    {
                        case "hdlr":
                            // Skips 8 bytes before the 4-byte handler type; together these are the
                            // 12 added to boxBytes.
                            fs.Position += 8;
                            string handlerType = Encoding.ASCII.GetString(br.ReadBytes(4));
                            boxBytes += 12;

                            // Counts video handlers in order, so the stsd of the first video track
                            // sees 1 and the second sees 2.
                            if(handlerType == "vide")
                                videoTrackCount++;

                            else if(deferredSeek > 0 && handlerType != "alis")
                            {
                                // A non-video track is left at once by jumping to the end recorded
                                // for its trak.
                                fs.Position = deferredSeek;
                                deferredSeek = 0;
                                break;
                            }

                            fs.Position += boxSize - boxBytes;
                            break;

                        case "trak":
                            // Records where the track ends but does not skip it, so the next
                            // iteration reads the trak's first child.
                            deferredSeek = fs.Position + boxSize - boxBytes;
                            break;

                        // These boxes only contain other boxes; leaving the position after their
                        // header makes the loop descend into them.
                        case "moov":
                        case "mdia":
                        case "minf":
                        case "stbl":
                            break;

                        // ParseSTSD leaves the position wherever it stopped reading, so the
                        // pending track end is used when one is set.
                        case "stsd":
                            var quality = ParseSTSD(fs, br, videoTrackCount);
                            if(quality != null)
                                retVal = (VIDEO_FORMAT)quality;

                            if(deferredSeek > 0)
                            {
                                fs.Position = deferredSeek;
                                deferredSeek = 0;
                            }
                            else
                                fs.Position += boxSize - boxBytes;
                            break;

                        default:
                            fs.Position += boxSize - boxBytes;
                            break;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Skips 8 bytes after the stsd header, then walks the boxes that follow. The loop is
        /// bounded by the stream's end rather than the stsd size, so it continues into later boxes
        /// until it meets a config box, a zero size, or the end of the file.
        /// </summary>
        private static VIDEO_FORMAT? ParseSTSD(FileStream fs, BinaryReader br, int videoTrackCount)
        {
            fs.Position += 8;

            while(fs.Position < fs.Length)
            {
                int boxBytes = 8;
                long boxSize = (long)ReadUInt32BE(br);
                string boxtype = Encoding.ASCII.GetString(br.ReadBytes(4));

                if(boxSize == 0)
                    return null;

                if(boxSize == 1)
                {
                    boxSize = (long)ReadUInt64BE(br);
                    boxBytes += 8;
                }

                switch(boxtype)
                {
                    case "avc1":
                    case "hev1":
                    case "hvc1":
                        // Skips a fixed 0x4E bytes of the sample entry so the next iteration reads
                        // the entry's first child box.
                        fs.Position += 0x4E;
                        break;

                    case "avcC":
                        return ParseAvcC(fs, videoTrackCount);

                    case "hvcC":
                        return ParseHvcC(fs);

                    default:
                        fs.Position += boxSize - boxBytes;
                        break;
                }
            }

            return null;
        }

        /// <summary>
        /// Reads four bytes from the start of the avcC record: version, profile, a flags byte and
        /// level. The profile and level are then combined with the number of video tracks seen so
        /// far. For example, profile 100 with level 40 in the only video track gives HighProfile at
        /// MainLevel, and so MPEG4.
        /// </summary>
        private static VIDEO_FORMAT? ParseAvcC(FileStream fs, int videoTrackCount)
        {
            // FileStream.ReadByte returns -1 at end of stream, which the byte cast turns into 255.
            byte version = (byte)fs.ReadByte();
            byte profile = (byte)fs.ReadByte();
            byte flags = (byte)fs.ReadByte();
            byte level = (byte)fs.ReadByte();

            // The two tests below cover every byte value, so the level always ends as MainLevel
            // (41 or below) or HighLevel (42 or above).
            VideoLevel videoLevel = VideoLevel.UnknownLevel;
            if(level <= 41)
                videoLevel = VideoLevel.MainLevel;
            if(level >= 42)
                videoLevel = VideoLevel.HighLevel;

            VideoProfile videoProfile = VideoProfile.UnknownProfile;
            switch(profile)
            {
                case 66:
                    videoProfile = VideoProfile.BaseLineProfile;
                    break;

                case 77:
                    videoProfile = VideoProfile.MainProfile;
                    break;

                case 100:
                    videoProfile = VideoProfile.HighProfile;
                    break;

                case 128:
                    videoProfile = VideoProfile.StereoProfile;
                    break;

                // Any profile byte not listed is treated as MainProfile.
                default:
                    videoProfile = VideoProfile.MainProfile;
                    break;
            }

            // A single video track gives stereo, plain or 2D formats; two video tracks at high
            // level give the 3D format. Every other combination, including two tracks at main
            // level or three or more tracks, returns null.
            if(videoTrackCount == 1)
            {
                if(videoProfile == VideoProfile.StereoProfile)
                    return VIDEO_FORMAT.MPEG4_4_2_STEREO;
                else if(videoLevel == VideoLevel.MainLevel)
                    return VIDEO_FORMAT.MPEG4;
                else if(videoLevel == VideoLevel.HighLevel)
                    return VIDEO_FORMAT.MPEG4_4_2_2D;
                else
                    return null;
            }
            else if(videoTrackCount == 2 && videoLevel == VideoLevel.HighLevel)
                return VIDEO_FORMAT.MPEG4_4_2_3D;

            return null;
        }

        /// <summary>
        /// Splits the second byte of the hvcC record into a 2-bit profile space (bits 7 to 6) and a
        /// 5-bit profile idc (mask (1 &lt;&lt; 5) - 1 = 0x1F). Only the idc decides the result:
        /// byte 0x01 gives HEVC main, 0x02 gives Main 10, and any other value returns null.
        /// </summary>
        private static VIDEO_FORMAT? ParseHvcC(FileStream fs)
        {
            byte version = (byte)fs.ReadByte();
            byte hvcProfile = (byte)fs.ReadByte();
            
            int generalProfileSpace = (hvcProfile >> 6) & 3;
            int generalProfileIdc = hvcProfile & ((1 << 5) - 1);

            byte generalLevelIdc = (byte)fs.ReadByte();

            if(generalProfileIdc == 1)
                return VIDEO_FORMAT.HEVC_MAIN_PROFILE;
            else if(generalProfileIdc == 2)
                return VIDEO_FORMAT.HEVC_MAIN_10_PROFILE;

            return null;
        }

        /// <summary>
        /// Reverses the bytes on little-endian hosts so the value is read big-endian; for example
        /// 00 00 00 18 yields 24.
        /// </summary>
        private static uint ReadUInt32BE(BinaryReader br)
        {
            byte[] bytes = br.ReadBytes(4);

            // With fewer than four bytes left, ReadBytes returns a shorter array and BitConverter
            // throws rather than returning a value.
            if(BitConverter.IsLittleEndian)
                Array.Reverse(bytes);

            return BitConverter.ToUInt32(bytes, 0);
        }

        private static UInt64 ReadUInt64BE(BinaryReader br)
        {
            byte[] bytes = br.ReadBytes(8);

            if(BitConverter.IsLittleEndian)
                Array.Reverse(bytes);

            return BitConverter.ToUInt64(bytes, 0);
        }
    }

}
