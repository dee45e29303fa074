// Stand-in for the DICOM toolkit's image class (rzdcxLib.DCXIMG), written from the program's call
// sites. GDCM decodes the pixel data (uncompressed, JPEG, JPEG-LS, JPEG 2000, RLE); this class turns
// the decoded values into 24-bit BGR rows, through rescale, window or VOI LUT, or the colour palette.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace rzdcxLib
{
    public class DCXIMG
    {
        DCXOBJ obj;
        byte[] pixels; // every frame, as decoded
        int rows, columns, frames, samples, bytes, bitsStored, highBit;
        bool signed, planar, ybr;
        string photometric;
        double slope = 1, intercept, center, windowWidth = 1;
        int voiLut = -1;
        List<DCXOBJ> luts = new List<DCXOBJ>();

        public void LoadFile(string path)
        {
            DCXOBJ o = new DCXOBJ();
            o.openFile(path);
            Load(o, path);
        }

        /// <summary>Decodes a dataset held in memory, through a temporary file that GDCM reads.</summary>
        internal void Load(DCXOBJ o)
        {
            string tmp = Path.GetTempFileName();
            try
            {
                DCXOBJ copy = o.Copy();
                if (o.Text(0x00080016) == "" || o.Text(0x00080018) == "")
                {
                    // GDCM reads an image more surely with a SOP class: secondary capture.
                    Set(copy, 0x00080016, "1.2.840.10008.5.1.4.1.1.7");
                    Set(copy, 0x00080018, new DCXUID().CreateUID(UID_TYPE.UID_TYPE_INSTANCE));
                }
                copy.saveFile(tmp);
                Load(o, tmp);
            }
            finally
            {
                File.Delete(tmp);
            }
        }

        void Load(DCXOBJ o, string path)
        {
            if (o.GetElement(0x7FE00010) == null || o.Text(0x00280010) == "" || o.Text(0x00280011) == "")
                throw new COMException("No image in " + path);
            obj = o;
            using (gdcm.ImageReader reader = new gdcm.ImageReader())
            {
                reader.SetFileName(path.Replace('\\', Path.DirectorySeparatorChar)); // GDCM sees no MONO_IOMAP
                if (!reader.Read())
                    throw new COMException("Failed to read the image of " + path);
                gdcm.Image image = reader.GetImage();
                gdcm.PixelFormat pf = image.GetPixelFormat();
                columns = (int)image.GetDimension(0);
                rows = (int)image.GetDimension(1);
                frames = image.GetNumberOfDimensions() > 2 ? (int)image.GetDimension(2) : 1;
                samples = pf.GetSamplesPerPixel();
                bytes = pf.GetBitsAllocated() / 8;
                bitsStored = pf.GetBitsStored();
                highBit = pf.GetHighBit();
                signed = pf.GetPixelRepresentation() == 1;
                planar = image.GetPlanarConfiguration() == 1;
                if ((bytes != 1 && bytes != 2) || bitsStored < 1 || bitsStored > 8 * bytes || (samples != 1 && samples != 3))
                    throw new COMException("Unsupported pixel format " + pf.GetScalarTypeAsString());
                pixels = new byte[image.GetBufferLength()];
                if (!image.GetBuffer(pixels))
                    throw new COMException("Failed to decode the pixel data of " + path);
                // Read after decoding: the JPEG 2000 decoder hands back RGB, the others keep YBR.
                photometric = image.GetPhotometricInterpretation().GetString().Trim();
                ybr = photometric.StartsWith("YBR_FULL");
            }
            if (pixels.Length < (long)rows * columns * samples * bytes * frames)
                throw new COMException("The pixel data of " + path + " is too short");
            slope = Number(o, 0x00281053, 0, 1);
            intercept = Number(o, 0x00281052, 0, 0);
            DCXELM seq = o.GetElement(0x00283010);
            luts = seq == null || seq.items == null ? new List<DCXOBJ>() : seq.items;
            center = Number(o, 0x00281050, 0, double.NaN);
            windowWidth = Number(o, 0x00281051, 0, double.NaN);
            if (double.IsNaN(center) || double.IsNaN(windowWidth) || windowWidth < 1)
            {
                voiLut = luts.Count > 0 ? 0 : -1;
                // No window in the dataset: one over the range of the values.
                int n = 1 << bitsStored, min = int.MaxValue, max = int.MinValue;
                bool[] seen = new bool[n];
                for (int i = 0; i + bytes <= pixels.Length; i += bytes)
                    seen[Index(i)] = true;
                for (int k = 0; k < n; k++)
                    if (seen[k])
                    {
                        int v = Stored(k);
                        min = Math.Min(min, v);
                        max = Math.Max(max, v);
                    }
                double a = min * slope + intercept, b = max * slope + intercept;
                center = (a + b) / 2;
                windowWidth = Math.Max(1, Math.Abs(b - a));
            }
        }

        public int width { get { return columns; } }

        public int Height { get { return rows; } }

        public void GetWindow(out double center, out double width)
        {
            center = this.center;
            width = windowWidth;
        }

        public void SetWindow(double center, double width)
        {
            this.center = center;
            windowWidth = Math.Max(1, width);
            voiLut = -1;
        }

        /// <summary>The names of the dataset's VOI LUTs, or null when it has none.</summary>
        public object VOILookupTables
        {
            get
            {
                if (luts.Count == 0)
                    return null;
                return luts.Select((l, i) => l.Text(0x00283003) != "" ? l.Text(0x00283003) : "LUT " + (i + 1)).ToArray();
            }
        }

        public int VOI_LUT { set { voiLut = value >= 0 && value < luts.Count ? value : -1; } }

        /// <summary>Writes the frame as 24-bit BGR rows, each padded to 4 bytes, at the address.</summary>
        public void GetBitmap(int frame, int bufferSize, ulong bufferAddress)
        {
            if (pixels == null)
                throw new COMException("No image loaded");
            if (frame < 0 || frame >= frames)
                throw new COMException("No frame " + frame);
            int stride = (columns * 3 + 3) & ~3;
            if (bufferSize < stride * rows || bufferAddress == 0)
                throw new COMException("The buffer is too small for the image");
            byte[] output = new byte[stride * rows];
            int count = rows * columns, start = frame * count * samples * bytes;
            if (samples == 1)
            {
                byte[][] palette = photometric == "PALETTE COLOR" ? new[] { Palette(0x1201), Palette(0x1202), Palette(0x1203) } : null;
                byte[] grey = palette == null ? GreyMap() : null;
                for (int p = 0; p < count; p++)
                {
                    int k = Index(start + p * bytes), o = (p / columns) * stride + (p % columns) * 3;
                    if (palette != null)
                        Pixel(output, o, palette[0][k], palette[1][k], palette[2][k]);
                    else
                        Pixel(output, o, grey[k], grey[k], grey[k]);
                }
            }
            else
            {
                int[] c = new int[3];
                for (int p = 0; p < count; p++)
                {
                    for (int s = 0; s < 3; s++)
                        c[s] = Index(start + (planar ? s * count + p : p * 3 + s) * bytes) >> Math.Max(0, bitsStored - 8);
                    int o = (p / columns) * stride + (p % columns) * 3;
                    if (ybr)
                        Pixel(output, o, Clamp(c[0] + 1.402 * (c[2] - 128)), Clamp(c[0] - 0.344136 * (c[1] - 128) - 0.714136 * (c[2] - 128)), Clamp(c[0] + 1.772 * (c[1] - 128)));
                    else
                        Pixel(output, o, Clamp(c[0]), Clamp(c[1]), Clamp(c[2]));
                }
            }
            Marshal.Copy(output, 0, new IntPtr((long)bufferAddress), output.Length);
        }

        static void Pixel(byte[] output, int o, byte r, byte g, byte b)
        {
            output[o] = b;
            output[o + 1] = g;
            output[o + 2] = r;
        }

        static byte Clamp(double v) { return (byte)Math.Max(0, Math.Min(255, Math.Round(v))); }

        /// <summary>The stored bits of the sample at a byte offset, as an unsigned index.</summary>
        int Index(int offset)
        {
            int raw = bytes == 1 ? pixels[offset] : BitConverter.ToUInt16(pixels, offset);
            return (raw >> Math.Max(0, highBit + 1 - bitsStored)) & ((1 << bitsStored) - 1);
        }

        /// <summary>The value of stored bits, sign-extended for signed pixels.</summary>
        int Stored(int index)
        {
            return signed && index >= 1 << (bitsStored - 1) ? index - (1 << bitsStored) : index;
        }

        /// <summary>The grey of every stored value: rescale, then the VOI LUT or the window, then MONOCHROME1 inverts.</summary>
        byte[] GreyMap()
        {
            byte[] map = new byte[1 << bitsStored];
            DCXOBJ lut = voiLut >= 0 ? luts[voiLut] : null;
            int[] desc = lut == null ? null : Words(lut.GetElement(0x00283002), signed);
            int[] data = lut == null ? null : Words(lut.GetElement(0x00283006), false);
            double lo = center - 0.5 - (windowWidth - 1) / 2, hi = center - 0.5 + (windowWidth - 1) / 2;
            for (int k = 0; k < map.Length; k++)
            {
                double m = Stored(k) * slope + intercept, g;
                if (desc != null && desc.Length >= 3 && data != null && data.Length > 0)
                {
                    int i = (int)Math.Max(0, Math.Min(data.Length - 1, Math.Round(m) - desc[1]));
                    g = data[i] * 255.0 / ((1 << Math.Max(1, Math.Min(16, desc[2]))) - 1);
                }
                else
                    g = m <= lo ? 0 : m > hi ? 255 : windowWidth <= 1 ? 255 : ((m - (center - 0.5)) / (windowWidth - 1) + 0.5) * 255;
                map[k] = Clamp(photometric == "MONOCHROME1" ? 255 - g : g);
            }
            return map;
        }

        /// <summary>One colour of the palette, to 8 bits, for every stored value.</summary>
        byte[] Palette(int dataElement)
        {
            int[] desc = Words(obj.GetElement(0x00280000 | (dataElement - 0x100)), signed);
            int[] data = Words(obj.GetElement(0x00280000 | dataElement), false);
            if (desc == null || desc.Length < 3 || data == null || data.Length == 0)
                throw new COMException("Missing palette colour lookup table");
            byte[] map = new byte[1 << bitsStored];
            for (int k = 0; k < map.Length; k++)
            {
                int v = data[Math.Max(0, Math.Min(data.Length - 1, Stored(k) - desc[1]))];
                map[k] = (byte)(desc[2] > 8 ? v >> 8 : v & 0xFF);
            }
            return map;
        }

        /// <summary>16-bit words of an element; the second is signed when asked (a LUT descriptor's first input value).</summary>
        static int[] Words(DCXELM e, bool secondSigned)
        {
            if (e == null || e.data == null)
                return null;
            int[] r = new int[e.data.Length / 2];
            for (int i = 0; i < r.Length; i++)
                r[i] = i == 1 && secondSigned ? BitConverter.ToInt16(e.data, 2) : BitConverter.ToUInt16(e.data, i * 2);
            return r;
        }

        static void Set(DCXOBJ o, int tag, string value)
        {
            DCXELM e = new DCXELM();
            e.Init(tag);
            e.Value = value;
            o.insertElement(e);
        }

        static double Number(DCXOBJ o, int tag, int index, double fallback)
        {
            string[] parts = o.Text(tag).Split('\\');
            double v;
            return index < parts.Length && double.TryParse(parts[index].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : fallback;
        }
    }
}
