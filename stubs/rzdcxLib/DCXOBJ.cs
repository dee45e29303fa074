// Stand-in for the DICOM toolkit's dataset class (rzdcxLib.DCXOBJ) and its iterators, written from
// the program's call sites. Part 10 files are read and written by GDCM (gdcm.Reader, gdcm.Writer);
// the dataset itself is held here, so that elements can be copied, replaced and removed freely.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace rzdcxLib
{
    public partial class DCXOBJ
    {
        internal const string ExplicitLittleEndian = "1.2.840.10008.1.2.1";
        const string ExplicitBigEndian = "1.2.840.10008.1.2.2";

        // Keyed by the tag as unsigned, so that groups above 7FFF sort after the others.
        internal SortedList<uint, DCXELM> elements = new SortedList<uint, DCXELM>();
        DCXOBJ meta;

        public void openFile(string path)
        {
            if (!LooksLikeDicom(path))
                throw new COMException("Not a DICOM file: " + path);
            if (ReadMetaOnly(path))
                return;
            using (gdcm.Reader reader = new gdcm.Reader())
            {
                reader.SetFileName(path.Replace('\\', Path.DirectorySeparatorChar)); // GDCM sees no MONO_IOMAP
                if (!reader.Read())
                    throw new COMException("Failed to read DICOM file " + path);
                gdcm.File file = reader.GetFile();
                gdcm.FileMetaInformation header = file.GetHeader();
                meta = new DCXOBJ();
                FromGdcm(header, meta, false);
                string ts = header.GetDataSetTransferSyntax().GetString();
                elements.Clear();
                FromGdcm(file.GetDataSet(), this, ts != null && ts.TrimEnd('\0') == ExplicitBigEndian);
                if (ts != null && ts.TrimEnd('\0') == ExplicitBigEndian)
                    Put(meta, 0x00020010, ExplicitLittleEndian); // the values are little endian from now on
            }
        }

        public void saveFile(string path)
        {
            string ts = TransferSyntaxUID;
            if (elements.Keys.All(k => (k >> 16) == 2))
            {
                SaveEmpty(path, ts);
                return;
            }
            using (gdcm.Writer writer = new gdcm.Writer())
            {
                gdcm.File file = writer.GetFile();
                ToGdcm(file.GetDataSet(), this);
                gdcm.FileMetaInformation header = file.GetHeader();
                header.SetDataSetTransferSyntax(new gdcm.TransferSyntax(gdcm.TransferSyntax.GetTSType(ts)));
                bool complete = FindUI(0x00080016) && FindUI(0x00080018);
                if (!complete)
                {
                    // Without SOP class and instance GDCM cannot make the meta header: write ours.
                    writer.CheckFileMetaInformationOff();
                    DCXOBJ m = new DCXOBJ();
                    Put(m, 0x00020001, null).data = new byte[] { 0, 1 };
                    Put(m, 0x00020002, Text(0x00080016));
                    Put(m, 0x00020003, Text(0x00080018));
                    Put(m, 0x00020010, ts);
                    Put(m, 0x00020012, gdcm.FileMetaInformation.GetImplementationClassUID());
                    ToGdcm(header, m);
                }
                writer.SetFileName(path);
                if (!writer.Write())
                    throw new COMException("Failed to write DICOM file " + path);
            }
        }

        /// <summary>
        /// GDCM aborts the process on some malformed input, so it is handed only files that start
        /// as Part 10 files do, or with a group 0002 or 0008 element.
        /// </summary>
        static bool LooksLikeDicom(string path)
        {
            if (!File.Exists(path))
                return false;
            byte[] head = new byte[132];
            using (FileStream fs = File.OpenRead(path))
                if (fs.Read(head, 0, head.Length) < 8)
                    return false;
            if (Encoding.ASCII.GetString(head, 128, 4) == "DICM")
                return true;
            ushort group = BitConverter.ToUInt16(head, 0);
            return group == 0x0002 || group == 0x0008;
        }

        /// <summary>Reads a file that holds the meta group and no dataset, which GDCM cannot read.</summary>
        bool ReadMetaOnly(string path)
        {
            byte[] b = File.ReadAllBytes(path);
            if (b.Length < 144 || Encoding.ASCII.GetString(b, 128, 4) != "DICM" || BitConverter.ToUInt32(b, 132) != 2
                || 144 + BitConverter.ToUInt32(b, 140) != b.Length)
                return false;
            meta = new DCXOBJ();
            elements.Clear();
            for (int pos = 132; pos + 8 <= b.Length;)
            {
                int tag = (BitConverter.ToUInt16(b, pos) << 16) | BitConverter.ToUInt16(b, pos + 2);
                string vr = Encoding.ASCII.GetString(b, pos + 4, 2);
                bool longLength = vr == "OB" || vr == "OW" || vr == "UN" || vr == "SQ" || vr == "UT";
                int len = longLength ? (int)BitConverter.ToUInt32(b, pos + 8) : BitConverter.ToUInt16(b, pos + 6);
                pos += longLength ? 12 : 8;
                DCXELM e = new DCXELM();
                e.Set(tag, vr);
                e.data = new byte[len];
                Buffer.BlockCopy(b, pos, e.data, 0, len);
                meta.elements[(uint)tag] = e;
                pos += len;
            }
            return true;
        }

        /// <summary>GDCM writes no empty dataset: the file gets the preamble and meta group alone.</summary>
        static void SaveEmpty(string path, string ts)
        {
            MemoryStream group = new MemoryStream();
            BinaryWriter w = new BinaryWriter(group);
            Action<ushort, string, byte[]> write = (element, vr, value) =>
            {
                w.Write((ushort)2); w.Write(element); w.Write(Encoding.ASCII.GetBytes(vr));
                if (vr == "OB") { w.Write((ushort)0); w.Write(value.Length); } else w.Write((ushort)value.Length);
                w.Write(value);
            };
            Func<string, byte[]> uid = u => Encoding.ASCII.GetBytes(u.Length % 2 == 0 ? u : u + "\0");
            write(0x0001, "OB", new byte[] { 0, 1 });
            write(0x0010, "UI", uid(ts));
            write(0x0012, "UI", uid(gdcm.FileMetaInformation.GetImplementationClassUID()));
            try
            {
                using (BinaryWriter f = new BinaryWriter(File.Create(path)))
                {
                    f.Write(new byte[128]);
                    f.Write(Encoding.ASCII.GetBytes("DICM"));
                    f.Write((ushort)2); f.Write((ushort)0); f.Write(Encoding.ASCII.GetBytes("UL")); f.Write((ushort)4);
                    f.Write((uint)group.Length);
                    f.Write(group.ToArray());
                }
            }
            catch (IOException e)
            {
                throw new COMException(e.Message);
            }
        }

        public DCXELM getElementByTag(int tag)
        {
            DCXELM e = GetElement(tag);
            if (e == null)
                throw new COMException(string.Format("Tag ({0:X4},{1:X4}) not found", (tag >> 16) & 0xFFFF, tag & 0xFFFF));
            return e;
        }

        public DCXELM getElementByTag(uint tag)
        {
            return getElementByTag((int)tag);
        }

        /// <summary>The element itself, or null when the dataset has none with that tag.</summary>
        public DCXELM GetElement(int tag)
        {
            DCXELM e;
            return elements.TryGetValue((uint)tag, out e) ? e : null;
        }

        /// <summary>Adds a copy of the element, replacing one with the same tag.</summary>
        public void insertElement(DCXELM e)
        {
            elements[(uint)e.Tag] = e.Copy();
        }

        public void RemoveElement(int tag)
        {
            elements.Remove((uint)tag);
        }

        public DCXELMIterator iterator()
        {
            return new DCXELMIterator(elements.Values.ToList());
        }

        public DCXOBJ FileMetaInfo { get { return meta ?? new DCXOBJ(); } }

        public bool FileMetaInfoExists { get { return meta != null && meta.elements.Count > 0; } }

        /// <summary>Writes a text listing of the dataset, one element a line, items indented.</summary>
        public void Dump(string path)
        {
            StringBuilder sb = new StringBuilder();
            if (FileMetaInfoExists)
                meta.DumpTo(sb, "");
            DumpTo(sb, "");
            File.WriteAllText(path, sb.ToString());
        }

        internal DCXOBJ Copy()
        {
            DCXOBJ o = new DCXOBJ();
            foreach (KeyValuePair<uint, DCXELM> kv in elements)
                o.elements.Add(kv.Key, kv.Value.Copy());
            o.meta = meta == null ? null : meta.Copy();
            return o;
        }

        internal string TransferSyntaxUID
        {
            get
            {
                DCXELM e = meta == null ? null : meta.GetElement(0x00020010);
                string ts = e == null ? null : e.Value as string;
                return string.IsNullOrEmpty(ts) ? ExplicitLittleEndian : ts;
            }
        }

        internal string Text(int tag)
        {
            DCXELM e = GetElement(tag);
            return e == null || e.Value == null ? "" : e.Value.ToString();
        }

        bool FindUI(int tag) { return Text(tag) != ""; }

        static DCXELM Put(DCXOBJ target, int tag, string value)
        {
            DCXELM e = new DCXELM();
            e.Init(tag);
            if (value != null)
                e.Value = value;
            target.elements[(uint)tag] = e;
            return e;
        }

        void DumpTo(StringBuilder sb, string indent)
        {
            foreach (DCXELM e in elements.Values)
            {
                string name = Enum.GetName(typeof(DICOM_TAGS_ENUM), e.Tag) ?? "Unknown";
                sb.AppendFormat("{0}({1:X4},{2:X4}) {3} ", indent, (e.Tag >> 16) & 0xFFFF, e.Tag & 0xFFFF, e.vr);
                if (e.vr == "SQ")
                {
                    sb.AppendFormat("(Sequence #={0}) # {1}\n", e.items.Count, name);
                    foreach (DCXOBJ item in e.items)
                    {
                        sb.Append(indent + "  (FFFE,E000) na (Item)\n");
                        item.DumpTo(sb, indent + "    ");
                    }
                    continue;
                }
                object v = e.fragments != null ? "(PixelSequence #=" + e.fragments.Count + ")" : e.Value;
                string text = v == null ? "(no value)" : e.ValueArray is byte[] || (e.ValueArray is ushort[] && e.vr == "OW") ? "(binary)" : "[" + v + "]";
                sb.AppendFormat("{0} # {1}, {2}\n", text, e.Length, name);
            }
        }

        static void FromGdcm(gdcm.DataSet ds, DCXOBJ obj, bool bigEndian)
        {
            uint next = 0;
            while (true)
            {
                gdcm.DataElement found;
                using (gdcm.Tag t = new gdcm.Tag(next))
                    found = ds.FindNextDataElement(t);
                uint tag = found.GetTag().GetElementTag();
                if (tag == 0xFFFFFFFF || tag < next)
                    break;
                gdcm.DataElement de = new gdcm.DataElement(found);
                DCXELM e = new DCXELM();
                string vr = gdcm.VR.GetVRString(de.GetVR());
                if (vr == null || vr.Length != 2 || vr == "??" || vr == "INVALID")
                    vr = DCXELM.DictionaryVR((int)tag);
                e.Set((int)tag, vr);
                gdcm.SequenceOfFragments frags = vr == "SQ" ? null : de.GetSequenceOfFragments();
                if (frags != null)
                {
                    e.fragments = new List<byte[]>();
                    for (uint i = 0; i < frags.GetNumberOfFragments(); i++)
                        e.fragments.Add(Bytes(frags.GetFragment(i).GetByteValue()));
                }
                else if (vr == "SQ" || (vr == "UN" && de.IsUndefinedLength()))
                {
                    e.Set((int)tag, "SQ");
                    e.items = new List<DCXOBJ>();
                    gdcm.SmartPtrSQ sq = de.GetValueAsSQ();
                    if (sq != null && sq.GetPointer() != null)
                        for (uint i = 1; i <= sq.GetNumberOfItems(); i++)
                        {
                            DCXOBJ item = new DCXOBJ();
                            FromGdcm(sq.GetItem(i).GetNestedDataSet(), item, bigEndian);
                            e.items.Add(item);
                        }
                }
                else
                {
                    e.data = Bytes(de.GetByteValue());
                    if (bigEndian && e.data != null)
                        Swap(e.data, vr);
                }
                obj.elements[tag] = e;
                if (tag == 0xFFFFFFFF)
                    break;
                next = tag + 1;
            }
        }

        static byte[] Bytes(gdcm.ByteValue bv)
        {
            if (bv == null)
                return null;
            uint len = bv.GetLength();
            byte[] buf = new byte[len];
            if (len > 0)
                bv.GetBuffer(buf, len);
            return buf;
        }

        static void Swap(byte[] data, string vr)
        {
            int size = vr == "US" || vr == "SS" || vr == "OW" || vr == "AT" ? 2 : vr == "UL" || vr == "SL" || vr == "FL" || vr == "OF" ? 4 : vr == "FD" || vr == "OD" ? 8 : 1;
            for (int i = 0; size > 1 && i + size <= data.Length; i += size)
                Array.Reverse(data, i, size);
        }

        static void ToGdcm(gdcm.DataSet ds, DCXOBJ obj)
        {
            foreach (DCXELM e in obj.elements.Values)
            {
                if ((e.Tag >> 16) == 2 && !(ds is gdcm.FileMetaInformation))
                    continue; // the file meta group is written in the header
                gdcm.DataElement de = new gdcm.DataElement(new gdcm.Tag((uint)e.Tag));
                de.SetVR(new gdcm.VR(gdcm.VR.GetVRType(e.vr)));
                if (e.vr == "SQ")
                {
                    gdcm.SmartPtrSQ sq = gdcm.SequenceOfItems.New();
                    sq.SetLengthToUndefined();
                    foreach (DCXOBJ item in e.items ?? new List<DCXOBJ>())
                    {
                        gdcm.Item it = new gdcm.Item();
                        it.SetVLToUndefined();
                        gdcm.DataSet nested = new gdcm.DataSet();
                        ToGdcm(nested, item);
                        it.SetNestedDataSet(nested);
                        sq.AddItem(it);
                    }
                    de.SetValue(sq.__ref__());
                    de.SetVLToUndefined();
                }
                else if (e.fragments != null)
                {
                    gdcm.SmartPtrFrag sf = gdcm.SequenceOfFragments.New();
                    foreach (byte[] f in e.fragments)
                    {
                        gdcm.Fragment frag = new gdcm.Fragment();
                        frag.SetByteValue(f, new gdcm.VL((uint)f.Length));
                        sf.AddFragment(frag);
                    }
                    de.SetValue(sf.__ref__()); // fragments keep their undefined length; GDCM asserts on SetVLToUndefined for OB
                }
                else
                {
                    byte[] data = e.data ?? new byte[0];
                    de.SetByteValue(data, new gdcm.VL((uint)data.Length));
                }
                ds.Replace(de);
            }
        }
    }

    /// <summary>The co-class name under which the code also creates datasets.</summary>
    public class DCXOBJClass : DCXOBJ
    {
    }

    /// <summary>A walk over the top-level elements of a dataset, in tag order.</summary>
    public class DCXELMIterator
    {
        readonly List<DCXELM> list;
        int pos;

        internal DCXELMIterator(List<DCXELM> list) { this.list = list; }

        public bool AtEnd() { return pos >= list.Count; }
        public DCXELM Get() { return AtEnd() ? null : list[pos]; }
        public void Next() { pos++; }
    }

    /// <summary>The items of a sequence, or a list of DICOMDIR records.</summary>
    public class DCXOBJIterator
    {
        internal readonly List<DCXOBJ> list;
        int pos;

        public DCXOBJIterator() { list = new List<DCXOBJ>(); }
        internal DCXOBJIterator(List<DCXOBJ> list) { this.list = new List<DCXOBJ>(list); }

        public bool AtEnd() { return pos >= list.Count; }
        public DCXOBJ Get() { return AtEnd() ? null : list[pos]; }
        public void Next() { pos++; }
        public void Insert(DCXOBJ item) { list.Add(item); }
    }
}
