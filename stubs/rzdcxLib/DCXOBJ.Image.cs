// Stand-in for the DICOM toolkit's dataset class (rzdcxLib.DCXOBJ): the image members. A raw
// JPEG 2000 codestream (.j2k, or the codestream box of a .jp2) becomes the encapsulated frame of the
// dataset; encapsulated frames are copied out to raw memory; Image renders through DCXIMG.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace rzdcxLib
{
    public partial class DCXOBJ
    {
        ENCAPSULATED_J2K_PROPS j2kProps;
        DCXIMG decoded;

        public ENCAPSULATED_J2K_PROPS J2KProps { get { return j2kProps; } }

        /// <summary>Decodes the pixel data now; Image then hands back this decoded image.</summary>
        public void Decode()
        {
            decoded = null;
            DCXIMG img = new DCXIMG();
            img.Load(this);
            decoded = img;
        }

        /// <summary>The image of the dataset's current pixel data.</summary>
        public DCXIMG Image
        {
            get
            {
                if (decoded != null)
                    return decoded;
                DCXIMG img = new DCXIMG();
                img.Load(this);
                return img;
            }
        }

        /// <summary>Makes the codestream of a .j2k or .jp2 file the one encapsulated frame of the dataset.</summary>
        public void SetJ2kFrames(string path, TRANSFER_SYNTAX ts)
        {
            byte[] file;
            try
            {
                file = File.ReadAllBytes(path);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
            {
                throw new COMException(e.Message);
            }
            byte[] cs = Codestream(file);
            ENCAPSULATED_J2K_PROPS p = J2kHeader(cs);
            decoded = null;
            j2kProps = p;
            Put(this, 0x00280002, p.SamplesPerPixel.ToString());
            Put(this, 0x00280004, p.PhotometricInterpretation == IMAGE_PHOTOMETRIC_INTERPRETATION.IPI_MONOCHROME2 ? "MONOCHROME2"
                : p.PhotometricInterpretation == IMAGE_PHOTOMETRIC_INTERPRETATION.IPI_RGB ? "RGB"
                : p.PhotometricInterpretation == IMAGE_PHOTOMETRIC_INTERPRETATION.IPI_YBR_RCT ? "YBR_RCT" : "YBR_ICT");
            if (p.SamplesPerPixel > 1)
                Put(this, 0x00280006, "0");
            else
                RemoveElement(0x00280006);
            Put(this, 0x00280008, "1");
            Put(this, 0x00280010, p.Rows.ToString());
            Put(this, 0x00280011, p.Columns.ToString());
            Put(this, 0x00280100, p.BitsAllocated.ToString());
            Put(this, 0x00280101, p.BitsStored.ToString());
            Put(this, 0x00280102, p.HighBit.ToString());
            Put(this, 0x00280103, p.PixelRepresenation.ToString());
            DCXELM pixel = Put(this, 0x7FE00010, null);
            pixel.Set(0x7FE00010, "OB");
            pixel.fragments = new List<byte[]> { cs.Length % 2 == 0 ? cs : cs.Concat(new byte[] { 0 }).ToArray() };
            SetTransferSyntax(TransferSyntaxUIDOf(ts == TRANSFER_SYNTAX.TS_JPEG_2000_LOSSLESS_ONLY ? ts : TRANSFER_SYNTAX.TS_JPEG_2000));
        }

        public int GetEncapsulatedFrameLength(int frame)
        {
            return EncapsulatedFrame(frame).Length;
        }

        /// <summary>Copies up to length bytes of the compressed frame to the address.</summary>
        public void GetEncapsulatedFrameData(int frame, ulong bufferAddress, int length)
        {
            byte[] data = EncapsulatedFrame(frame);
            if (bufferAddress == 0 || length < 0)
                throw new COMException("Invalid buffer");
            Marshal.Copy(data, 0, new IntPtr((long)bufferAddress), Math.Min(length, data.Length));
        }

        /// <summary>One fragment a frame when there are as many as frames; otherwise all fragments are one frame.</summary>
        byte[] EncapsulatedFrame(int frame)
        {
            DCXELM pixel = GetElement(0x7FE00010);
            if (pixel == null || pixel.fragments == null)
                throw new COMException("The pixel data is not encapsulated");
            int frames;
            if (!int.TryParse(Text(0x00280008).Trim(), out frames) || frames < 1)
                frames = 1;
            if (pixel.fragments.Count == frames && frame >= 0 && frame < frames)
                return pixel.fragments[frame];
            if (frame != 0 || pixel.fragments.Count == 0)
                throw new COMException("No encapsulated frame " + frame);
            return pixel.fragments.SelectMany(f => f).ToArray();
        }

        /// <summary>The codestream: the file itself, or the contents of the jp2c box of a JP2 file.</summary>
        static byte[] Codestream(byte[] b)
        {
            if (b.Length > 2 && b[0] == 0xFF && b[1] == 0x4F)
                return b;
            long pos = 0;
            while (pos + 8 <= b.Length)
            {
                long len = BigEndian(b, (int)pos, 4);
                int head = 8;
                if (len == 1 && pos + 16 <= b.Length)
                {
                    len = (BigEndian(b, (int)pos + 8, 4) << 32) | BigEndian(b, (int)pos + 12, 4);
                    head = 16;
                }
                else if (len == 0)
                    len = b.Length - pos;
                if (len < head || pos + len > b.Length)
                    break;
                if (Encoding.ASCII.GetString(b, (int)pos + 4, 4) == "jp2c")
                {
                    byte[] cs = new byte[len - head];
                    Buffer.BlockCopy(b, (int)pos + head, cs, 0, cs.Length);
                    return cs;
                }
                pos += len;
            }
            throw new COMException("No JPEG 2000 codestream found");
        }

        /// <summary>The image properties from the SIZ and COD markers of the codestream's main header.</summary>
        static ENCAPSULATED_J2K_PROPS J2kHeader(byte[] cs)
        {
            ENCAPSULATED_J2K_PROPS p = new ENCAPSULATED_J2K_PROPS { NumberOfFrames = 1, PixelAspectH = 1, PixelAspectV = 1 };
            bool siz = false, mct = false, reversible = true;
            try
            {
                for (int pos = 2; pos + 4 <= cs.Length;)
                {
                    long marker = BigEndian(cs, pos, 2);
                    if (marker == 0xFF90 || marker == 0xFFD9)
                        break; // the first tile starts: the main header is over
                    if (marker == 0xFF51)
                    {
                        p.Columns = (uint)(BigEndian(cs, pos + 6, 4) - BigEndian(cs, pos + 14, 4));
                        p.Rows = (uint)(BigEndian(cs, pos + 10, 4) - BigEndian(cs, pos + 18, 4));
                        p.numComp = p.SamplesPerPixel = (uint)BigEndian(cs, pos + 38, 2);
                        byte ssiz = cs[pos + 40];
                        p.BitsStored = (uint)(ssiz & 0x7F) + 1;
                        p.BitsAllocated = p.BitsStored <= 8 ? 8u : 16u;
                        p.HighBit = p.BitsStored - 1;
                        p.PixelRepresenation = (uint)(ssiz >> 7);
                        siz = true;
                    }
                    else if (marker == 0xFF52)
                    {
                        mct = cs[pos + 8] != 0;
                        reversible = cs[pos + 13] == 1;
                    }
                    pos += 2 + (int)BigEndian(cs, pos + 2, 2);
                }
            }
            catch (IndexOutOfRangeException)
            {
                siz = false;
            }
            if (!siz || p.Rows == 0 || p.Columns == 0 || p.SamplesPerPixel == 0 || p.BitsStored > 16)
                throw new COMException("Not a readable JPEG 2000 codestream");
            p.dwt = reversible ? DWT_TYPE.DWT_CDF_5_3 : DWT_TYPE.DWT_CDF_9_7;
            p.lossyCompressed = (short)(reversible ? 0 : 1);
            mct = mct && p.SamplesPerPixel >= 3;
            p.mct = !mct ? MCT_TYPE.MCT_NONE : reversible ? MCT_TYPE.MCT_RGB_TO_YBR_R : MCT_TYPE.MCT_RGB_TO_YBR_I;
            p.PhotometricInterpretation = p.SamplesPerPixel == 1 ? IMAGE_PHOTOMETRIC_INTERPRETATION.IPI_MONOCHROME2
                : !mct ? IMAGE_PHOTOMETRIC_INTERPRETATION.IPI_RGB
                : reversible ? IMAGE_PHOTOMETRIC_INTERPRETATION.IPI_YBR_RCT : IMAGE_PHOTOMETRIC_INTERPRETATION.IPI_YBR_ICT;
            return p;
        }

        static long BigEndian(byte[] b, int pos, int size)
        {
            long v = 0;
            for (int i = 0; i < size; i++)
                v = (v << 8) | b[pos + i];
            return v;
        }

        /// <summary>Whether the file starts as a DICOM file does, so that GDCM may read it.</summary>
        internal static bool IsDicomFile(string path)
        {
            return LooksLikeDicom(path);
        }
    }
}
