// Stand-in for the DICOM toolkit's data element class (rzdcxLib.DCXELM), written from the
// program's call sites. Values are kept as little endian bytes; the data dictionary comes from GDCM.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace rzdcxLib
{
    public class DCXELM
    {
        internal static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        static readonly string[] TextVRs = { "AE", "AS", "CS", "DA", "DS", "DT", "IS", "LO", "LT", "PN", "SH", "ST", "TM", "UC", "UI", "UR", "UT" };
        static readonly Dictionary<int, string> dictionaryVR = new Dictionary<int, string>();

        int tag;
        internal string vr = "UN";
        internal byte[] data;
        internal List<DCXOBJ> items;
        internal List<byte[]> fragments;

        /// <summary>Resets the element to the tag, with the VR of the data dictionary and no value.</summary>
        public void Init(int tag)
        {
            this.tag = tag;
            vr = DictionaryVR(tag);
            data = null;
            items = vr == "SQ" ? new List<DCXOBJ>() : null;
            fragments = null;
        }

        public int Tag { get { return tag; } }

        public int Length
        {
            get
            {
                if (fragments != null)
                    return fragments.Sum(f => f.Length);
                return data == null ? 0 : data.Length;
            }
        }

        public VR_CODE ValueRepresentation
        {
            get
            {
                if (vr == "LT")
                    return VR_CODE.VR_CODE_LONGTEXT;
                VR_CODE code;
                return Enum.TryParse("VR_CODE_" + vr, out code) ? code : VR_CODE.VR_CODE_UN;
            }
            set
            {
                vr = value == VR_CODE.VR_CODE_LONGTEXT ? "LT" : value.ToString().Replace("VR_CODE_", "");
                if (vr.Length != 2 || vr.ToUpperInvariant() != vr)
                    vr = "UN";
                if (vr == "SQ" && items == null)
                    items = new List<DCXOBJ>();
            }
        }

        public object Value
        {
            get
            {
                if (vr == "SQ")
                    return new DCXOBJIterator(items ?? new List<DCXOBJ>());
                if (data == null || data.Length == 0)
                    return null;
                if (IsText(vr))
                    return Latin1.GetString(data).TrimEnd(' ', '\0');
                object[] values = Numbers();
                if (values == null)
                    return null;
                if (values.Length == 1)
                    return values[0];
                return string.Join("\\", values.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture)));
            }
            set
            {
                fragments = null;
                DCXOBJIterator it = value as DCXOBJIterator;
                if (it != null)
                {
                    vr = "SQ";
                    items = new List<DCXOBJ>(it.list);
                    data = null;
                    return;
                }
                if (value == null)
                    data = null;
                else if (value is DateTime)
                    data = TextBytes(FormatDate((DateTime)value));
                else if (value is byte[])
                    data = Pad((byte[])value, 0);
                else if (value is ushort[] || value is short[])
                {
                    Array a = (Array)value;
                    data = new byte[a.Length * 2];
                    Buffer.BlockCopy(a, 0, data, 0, data.Length);
                }
                else
                {
                    string s = Convert.ToString(value, CultureInfo.InvariantCulture);
                    data = IsText(vr) || IsRaw(vr) ? TextBytes(s) : EncodeNumbers(s);
                }
            }
        }

        /// <summary>The values as a typed array, or null where the VR holds no binary numbers.</summary>
        public object ValueArray
        {
            get
            {
                if (data == null || fragments != null)
                    return null;
                switch (vr)
                {
                    case "US": case "OW": return Cast<ushort>(2);
                    case "SS": return Cast<short>(2);
                    case "UL": return Cast<uint>(4);
                    case "SL": return Cast<int>(4);
                    case "AT":
                        int[] tags = new int[data.Length / 4];
                        for (int i = 0; i < tags.Length; i++)
                            tags[i] = (BitConverter.ToUInt16(data, i * 4) << 16) | BitConverter.ToUInt16(data, i * 4 + 2);
                        return tags;
                    case "FL": case "OF": return Cast<float>(4);
                    case "FD": case "OD": return Cast<double>(8);
                    case "OB": case "UN": return (byte[])data.Clone();
                    default: return null;
                }
            }
        }

        /// <summary>Loads the value from length bytes of a file, from offset on.</summary>
        public void SetValueFromFile(string path, int offset, int length)
        {
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    fs.Seek(offset, SeekOrigin.Begin);
                    byte[] buf = new byte[length];
                    int read = 0, n;
                    while (read < length && (n = fs.Read(buf, read, length - read)) > 0)
                        read += n;
                    if (read < length)
                        throw new COMException("The file " + path + " holds fewer than " + length + " bytes");
                    data = Pad(buf, 0);
                    fragments = null;
                }
            }
            catch (IOException e)
            {
                throw new COMException(e.Message);
            }
        }

        internal DCXELM Copy()
        {
            DCXELM e = (DCXELM)MemberwiseClone();
            e.data = data == null ? null : (byte[])data.Clone();
            e.items = items == null ? null : items.Select(o => o.Copy()).ToList();
            e.fragments = fragments == null ? null : fragments.Select(f => (byte[])f.Clone()).ToList();
            return e;
        }

        internal void Set(int tag, string vr)
        {
            this.tag = tag;
            this.vr = vr;
        }

        internal static bool IsText(string vr) { return Array.IndexOf(TextVRs, vr) >= 0; }
        static bool IsRaw(string vr) { return vr == "OB" || vr == "UN" || vr == "OW" || vr == "OF" || vr == "OD" || vr == "OL"; }

        internal static string DictionaryVR(int tag)
        {
            lock (dictionaryVR)
            {
                string vr;
                if (dictionaryVR.TryGetValue(tag, out vr))
                    return vr;
                vr = "UN";
                if ((tag & 0xFFFF) == 0 && tag != 0)
                    vr = "UL"; // group length
                else
                    using (gdcm.Tag t = new gdcm.Tag((uint)tag))
                    {
                        gdcm.DictEntry entry = gdcm.Global.GetInstance().GetDicts().GetDictEntry(t);
                        string s = gdcm.VR.GetVRString(entry.GetVR());
                        if (s != null && s.Length >= 2)
                            vr = s.Substring(0, 2) == "US" ? "US" : s.StartsWith("OB") ? "OW" : s.Substring(0, 2);
                        if (!gdcm.VR.IsValid(vr) || vr == "??")
                            vr = "UN";
                    }
                dictionaryVR[tag] = vr;
                return vr;
            }
        }

        string FormatDate(DateTime d)
        {
            switch (vr)
            {
                case "DA": return d.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                case "TM": return d.ToString("HHmmss", CultureInfo.InvariantCulture);
                case "DT": return d.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                default: return d.ToString(CultureInfo.InvariantCulture);
            }
        }

        byte[] TextBytes(string s)
        {
            return Pad(Latin1.GetBytes(s), (byte)(vr == "UI" || IsRaw(vr) ? 0 : ' '));
        }

        static byte[] Pad(byte[] b, byte pad)
        {
            if (b.Length % 2 == 0)
                return b;
            byte[] r = new byte[b.Length + 1];
            Buffer.BlockCopy(b, 0, r, 0, b.Length);
            r[b.Length] = pad;
            return r;
        }

        T[] Cast<T>(int size)
        {
            T[] r = new T[data.Length / size];
            Buffer.BlockCopy(data, 0, r, 0, r.Length * size);
            return r;
        }

        object[] Numbers()
        {
            Array a = ValueArray as Array;
            if (a == null || vr == "OB" || vr == "UN" || vr == "OW" || vr == "OF" || vr == "OD")
                return null;
            return a.Cast<object>().ToArray();
        }

        byte[] EncodeNumbers(string s)
        {
            string[] parts = s.Split('\\');
            List<byte> r = new List<byte>();
            foreach (string p in parts)
            {
                string v = p.Trim();
                switch (vr)
                {
                    case "US": r.AddRange(BitConverter.GetBytes(ushort.Parse(v, CultureInfo.InvariantCulture))); break;
                    case "SS": r.AddRange(BitConverter.GetBytes(short.Parse(v, CultureInfo.InvariantCulture))); break;
                    case "UL": r.AddRange(BitConverter.GetBytes(uint.Parse(v, CultureInfo.InvariantCulture))); break;
                    case "SL": r.AddRange(BitConverter.GetBytes(int.Parse(v, CultureInfo.InvariantCulture))); break;
                    case "FL": r.AddRange(BitConverter.GetBytes(float.Parse(v, CultureInfo.InvariantCulture))); break;
                    case "FD": r.AddRange(BitConverter.GetBytes(double.Parse(v, CultureInfo.InvariantCulture))); break;
                    case "AT":
                        uint t = uint.Parse(v.Replace("(", "").Replace(")", "").Replace(",", ""), NumberStyles.HexNumber);
                        r.AddRange(BitConverter.GetBytes((ushort)(t >> 16)));
                        r.AddRange(BitConverter.GetBytes((ushort)t));
                        break;
                    default: r.AddRange(Latin1.GetBytes(v)); break;
                }
            }
            return Pad(r.ToArray(), 0);
        }
    }

    /// <summary>The co-class name under which the code also creates elements.</summary>
    public class DCXELMClass : DCXELM
    {
    }
}
