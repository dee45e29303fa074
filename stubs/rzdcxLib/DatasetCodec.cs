// Stand-in for the DICOM toolkit's network dataset encoding (part of rzdcxLib): writes and reads
// datasets in implicit or explicit VR little endian (PS3.5 section 7), with encapsulated pixel data
// kept as fragments. Written from the standard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace rzdcxLib
{
    internal static class DatasetCodec
    {
        internal const string ImplicitLE = "1.2.840.10008.1.2";
        internal const string ExplicitLE = "1.2.840.10008.1.2.1";
        const uint Item = 0xFFFEE000, ItemEnd = 0xFFFEE00D, SequenceEnd = 0xFFFEE0DD, Undefined = 0xFFFFFFFF;
        static readonly string[] LongVRs = { "OB", "OD", "OF", "OL", "OV", "OW", "SQ", "SV", "UC", "UN", "UR", "UT", "UV" };

        /// <summary>True for the syntaxes whose pixel data is encapsulated (anything but the plain ones).</summary>
        internal static bool IsEncapsulated(string ts)
        {
            return ts != ImplicitLE && ts != ExplicitLE && ts != "1.2.840.10008.1.2.2" && ts != "1.2.840.10008.1.2.1.99";
        }

        /// <summary>The dataset without its group 0002 and group length elements, in the given syntax.</summary>
        internal static byte[] Encode(DCXOBJ obj, string ts)
        {
            MemoryStream ms = new MemoryStream();
            Write(new BinaryWriter(ms), obj, ts != ImplicitLE, false);
            return ms.ToArray();
        }

        /// <summary>A DIMSE command set: implicit VR, with its group length first.</summary>
        internal static byte[] EncodeCommand(DCXOBJ command)
        {
            MemoryStream ms = new MemoryStream();
            Write(new BinaryWriter(ms), command, false, true);
            byte[] body = ms.ToArray();
            byte[] r = new byte[body.Length + 12];
            BitConverter.GetBytes((uint)0).CopyTo(r, 0);
            BitConverter.GetBytes(4).CopyTo(r, 4);
            BitConverter.GetBytes(body.Length).CopyTo(r, 8);
            body.CopyTo(r, 12);
            return r;
        }

        static void Write(BinaryWriter w, DCXOBJ obj, bool explicitVR, bool command)
        {
            foreach (DCXELM e in obj.elements.Values)
            {
                uint tag = (uint)e.Tag;
                if ((tag & 0xFFFF) == 0 || (!command && (tag >> 16) == 2))
                    continue;
                string vr = e.vr == "SQ" ? "SQ" : e.fragments != null ? "OB" : e.vr;
                WriteTag(w, tag);
                bool undefined = vr == "SQ" || e.fragments != null;
                byte[] data = e.data ?? new byte[0];
                if (explicitVR)
                {
                    if (data.Length > 0xFFFF && Array.IndexOf(LongVRs, vr) < 0)
                        vr = "UN";
                    w.Write(Encoding.ASCII.GetBytes(vr));
                    if (Array.IndexOf(LongVRs, vr) >= 0)
                        w.Write((ushort)0);
                    else
                    {
                        w.Write((ushort)data.Length);
                        w.Write(data);
                        continue;
                    }
                }
                else if (e.fragments != null)
                    throw new COMException("Encapsulated pixel data cannot be sent in implicit VR");
                w.Write(undefined ? Undefined : (uint)data.Length);
                if (vr == "SQ")
                {
                    foreach (DCXOBJ item in e.items ?? new List<DCXOBJ>())
                    {
                        WriteTag(w, Item); w.Write(Undefined);
                        Write(w, item, explicitVR, false);
                        WriteTag(w, ItemEnd); w.Write(0);
                    }
                    WriteTag(w, SequenceEnd); w.Write(0);
                }
                else if (e.fragments != null)
                {
                    WriteTag(w, Item); w.Write(0); // empty basic offset table
                    foreach (byte[] f in e.fragments)
                    {
                        WriteTag(w, Item); w.Write((f.Length + 1) & ~1);
                        w.Write(f);
                        if (f.Length % 2 == 1) w.Write((byte)0);
                    }
                    WriteTag(w, SequenceEnd); w.Write(0);
                }
                else
                    w.Write(data);
            }
        }

        static void WriteTag(BinaryWriter w, uint tag)
        {
            w.Write((ushort)(tag >> 16));
            w.Write((ushort)tag);
        }

        internal static DCXOBJ Decode(byte[] b, string ts)
        {
            DCXOBJ obj = new DCXOBJ();
            int pos = 0;
            Read(b, ref pos, b.Length, obj, ts != ImplicitLE);
            return obj;
        }

        static uint Tag(byte[] b, int pos) { return ((uint)BitConverter.ToUInt16(b, pos) << 16) | BitConverter.ToUInt16(b, pos + 2); }

        /// <summary>Reads elements until end, or until an item delimiter (which is consumed).</summary>
        static void Read(byte[] b, ref int pos, int end, DCXOBJ obj, bool explicitVR)
        {
            while (pos + 8 <= end)
            {
                uint tag = Tag(b, pos);
                if (tag == ItemEnd) { pos += 8; return; }
                string vr;
                uint len;
                if (explicitVR && (tag >> 16) != 0xFFFE)
                {
                    vr = Encoding.ASCII.GetString(b, pos + 4, 2);
                    if (Array.IndexOf(LongVRs, vr) >= 0) { len = BitConverter.ToUInt32(b, pos + 8); pos += 12; }
                    else { len = BitConverter.ToUInt16(b, pos + 6); pos += 8; }
                }
                else
                {
                    vr = DCXELM.DictionaryVR((int)tag);
                    len = BitConverter.ToUInt32(b, pos + 4);
                    pos += 8;
                }
                DCXELM e = new DCXELM();
                if (len == Undefined && vr != "SQ" && (tag == 0x7FE00010 || vr == "OB" || vr == "OW"))
                {
                    e.Set((int)tag, "OB");
                    e.fragments = new List<byte[]>();
                    bool table = true;
                    while (Tag(b, pos) == Item)
                    {
                        int n = (int)BitConverter.ToUInt32(b, pos + 4);
                        if (!table) e.fragments.Add(Slice(b, pos + 8, n));
                        table = false;
                        pos += 8 + n;
                    }
                    pos += 8; // sequence delimiter
                }
                else if (vr == "SQ" || len == Undefined)
                {
                    bool implicitItems = vr == "UN" || !explicitVR; // UN of undefined length holds implicit VR items
                    e.Set((int)tag, "SQ");
                    e.items = new List<DCXOBJ>();
                    int stop = len == Undefined ? end : pos + (int)len;
                    while (pos + 8 <= stop)
                    {
                        uint t = Tag(b, pos);
                        uint n = BitConverter.ToUInt32(b, pos + 4);
                        pos += 8;
                        if (t == SequenceEnd) break;
                        DCXOBJ item = new DCXOBJ();
                        Read(b, ref pos, n == Undefined ? stop : pos + (int)n, item, explicitVR && !implicitItems);
                        e.items.Add(item);
                    }
                }
                else
                {
                    e.Set((int)tag, vr);
                    e.data = Slice(b, pos, (int)len);
                    pos += (int)len;
                }
                obj.elements[tag] = e;
            }
        }

        static byte[] Slice(byte[] b, int pos, int n)
        {
            if (pos + n > b.Length)
                throw new COMException("Truncated dataset");
            byte[] r = new byte[n];
            Buffer.BlockCopy(b, pos, r, 0, n);
            return r;
        }

        /// <summary>The SOP class, instance and transfer syntax of a Part 10 file's meta group.</summary>
        internal static void ReadMeta(string path, out string sopClass, out string sopInstance, out string ts)
        {
            sopClass = sopInstance = ts = "";
            byte[] head = new byte[132 + 12];
            using (FileStream fs = File.OpenRead(path))
            {
                if (fs.Read(head, 0, head.Length) == head.Length && Encoding.ASCII.GetString(head, 128, 4) == "DICM")
                {
                    byte[] group = new byte[BitConverter.ToUInt32(head, 140)];
                    fs.Read(group, 0, group.Length);
                    DCXOBJ meta = Decode(group, ExplicitLE);
                    sopClass = meta.Text(0x00020002);
                    sopInstance = meta.Text(0x00020003);
                    ts = meta.Text(0x00020010);
                    return;
                }
            }
            DCXOBJ obj = new DCXOBJ();
            obj.openFile(path);
            sopClass = obj.Text(0x00080016);
            sopInstance = obj.Text(0x00080018);
            ts = obj.TransferSyntaxUID;
        }
    }
}
