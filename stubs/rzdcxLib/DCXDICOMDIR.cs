// Stand-in for the DICOM toolkit's DICOMDIR class (rzdcxLib.DCXDICOMDIR), written from the program's
// call sites. Reading follows the record offsets of the Directory Record Sequence; creating writes
// PATIENT, STUDY, SERIES and leaf records for the DICOM files of a folder tree, in explicit VR little
// endian with explicit lengths, so that every record offset is known before the file is written.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace rzdcxLib
{
    public class DCXDICOMDIR
    {
        static readonly string[] Levels = { "PATIENT", "STUDY", "SERIES" };
        List<DCXOBJ> roots = new List<DCXOBJ>();
        Dictionary<DCXOBJ, List<DCXOBJ>> children = new Dictionary<DCXOBJ, List<DCXOBJ>>();

        /// <summary>Reads the record tree of an existing DICOMDIR.</summary>
        public void Init(string dicomdirPath)
        {
            DCXOBJ dir = new DCXOBJ();
            dir.openFile(dicomdirPath);
            DCXELM seq = dir.GetElement(0x00041220);
            List<DCXOBJ> records = seq == null || seq.items == null ? new List<DCXOBJ>() : seq.items;
            roots = new List<DCXOBJ>();
            children = records.ToDictionary(r => r, r => new List<DCXOBJ>());
            // Every record is the target of one offset, and the records stand in the file in the
            // order of their offsets: sorting the offsets gives each record its own.
            uint first = Offset(dir, 0x00041200);
            SortedSet<uint> offsets = new SortedSet<uint>(records.SelectMany(r => new[] { Offset(r, 0x00041400), Offset(r, 0x00041420) }));
            offsets.Add(first);
            offsets.Remove(0);
            if (offsets.Count == records.Count && records.Count > 0)
            {
                Dictionary<uint, DCXOBJ> at = offsets.Zip(records, (o, r) => new { o, r }).ToDictionary(x => x.o, x => x.r);
                roots = Chain(at, first);
                foreach (DCXOBJ r in records)
                    children[r] = Chain(at, Offset(r, 0x00041420));
                return;
            }
            // No usable offsets: the records are taken as written depth first.
            DCXOBJ[] last = new DCXOBJ[3];
            foreach (DCXOBJ r in records)
            {
                int level = Array.IndexOf(Levels, r.Text(0x00041430).Trim());
                if (level < 0)
                    level = 3;
                if (level == 0)
                    roots.Add(r);
                else if (last[level - 1] != null)
                    children[last[level - 1]].Add(r);
                if (level < 3)
                    last[level] = r;
            }
        }

        public DCXOBJIterator getPatientIterator()
        {
            return new DCXOBJIterator(OfType(roots, "PATIENT"));
        }

        public DCXOBJIterator getStudyIterator(string patientId)
        {
            return new DCXOBJIterator(Patients(patientId).SelectMany(p => OfType(children[p], "STUDY")).ToList());
        }

        public DCXOBJIterator getSeriesIterator(string patientId, string studyUid)
        {
            return new DCXOBJIterator(Studies(patientId, studyUid).SelectMany(s => OfType(children[s], "SERIES")).ToList());
        }

        /// <summary>The records under the series: images and other leaves, with their ReferencedFileID.</summary>
        public DCXOBJIterator getSeriesLeafIterator(string patientId, string studyUid, string seriesUid)
        {
            return new DCXOBJIterator(Studies(patientId, studyUid).SelectMany(s => OfType(children[s], "SERIES"))
                .Where(s => s.Text(0x0020000E) == (seriesUid ?? "")).SelectMany(s => children[s]).ToList());
        }

        /// <summary>
        /// Writes folder/DICOMDIR for the DICOM files under folder, whose relative paths must be ISO
        /// 9660 names (up to 8 levels of up to 8 characters A-Z, 0-9 or _). Only the general
        /// purpose profile exists; the flag is not used.
        /// </summary>
        public void ScanAndCreate(string folder, APPLICATION_PROFILE profile, string fileSetId, bool flag)
        {
            string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar);
            if (!Directory.Exists(root))
                throw new COMException("No folder " + folder);
            Node top = new Node(null);
            foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
            {
                if (Path.GetFileName(file).ToUpperInvariant() == "DICOMDIR" || !DCXOBJ.IsDicomFile(file))
                    continue;
                DCXOBJ o = new DCXOBJ();
                try
                {
                    o.openFile(file);
                }
                catch (COMException)
                {
                    continue; // not readable as DICOM: not part of the file-set
                }
                string[] id = file.Substring(root.Length + 1).Split(Path.DirectorySeparatorChar);
                if (id.Length > 8 || !id.All(c => Regex.IsMatch(c, "^[A-Z0-9_]{1,8}$")))
                    throw new COMException("The file name " + file + " is not an ISO 9660 name for a DICOMDIR");
                Node patient = top.Child(o, 0x00100020, "PATIENT", 0x00080005, 0x00100010, 0x00100020);
                Node study = patient.Child(o, 0x0020000D, "STUDY", 0x00080020, 0x00080030, 0x00080050, 0x00081030, 0x0020000D, 0x00200010);
                Node series = study.Child(o, 0x0020000E, "SERIES", 0x00080060, 0x0020000E, 0x00200011);
                DCXOBJ leaf = MakeRecord(LeafType(o.Text(0x00080016)), o, 0x00200013);
                Set(leaf, 0x00041500, string.Join("\\", id));
                Set(leaf, 0x00041510, o.Text(0x00080016));
                Set(leaf, 0x00041511, o.Text(0x00080018));
                Set(leaf, 0x00041512, o.TransferSyntaxUID);
                series.Kids.Add(new Node(leaf));
            }
            Write(Path.Combine(root, "DICOMDIR"), top, fileSetId ?? "");
        }

        static void Write(string path, Node top, string fileSetId)
        {
            DCXOBJ meta = new DCXOBJ();
            DCXELM version = new DCXELM();
            version.Set(0x00020001, "OB");
            version.data = new byte[] { 0, 1 };
            meta.insertElement(version);
            Set(meta, 0x00020002, "1.2.840.10008.1.3.10");
            Set(meta, 0x00020003, new DCXUID().CreateUID(UID_TYPE.UID_TYPE_INSTANCE));
            Set(meta, 0x00020010, DCXOBJ.ExplicitLittleEndian);
            Set(meta, 0x00020012, gdcm.FileMetaInformation.GetImplementationClassUID());
            byte[] group = Encode(meta);
            Set(meta, 0x00020000, group.Length.ToString());
            group = Encode(meta);

            DCXOBJ ds = new DCXOBJ();
            Set(ds, 0x00041130, fileSetId);
            Set(ds, 0x00041200, "0");
            Set(ds, 0x00041202, "0");
            Set(ds, 0x00041212, "0");
            DCXELM seq = new DCXELM();
            seq.Init(0x00041220);
            ds.insertElement(seq);
            // The records follow each other depth first from the start of the sequence's value.
            List<Node> order = new List<Node>();
            top.Flatten(order);
            long pos = 132 + group.Length + Encode(ds).Length;
            foreach (Node n in order)
            {
                n.Offset = pos;
                pos += 8 + Encode(n.Record).Length;
            }
            foreach (Node n in order.Concat(new[] { top }))
                for (int i = 0; i < n.Kids.Count; i++)
                {
                    Set(n.Kids[i].Record, 0x00041400, i + 1 < n.Kids.Count ? n.Kids[i + 1].Offset.ToString() : "0");
                    Set(n.Kids[i].Record, 0x00041420, n.Kids[i].Kids.Count > 0 ? n.Kids[i].Kids[0].Offset.ToString() : "0");
                }
            if (top.Kids.Count > 0)
            {
                Set(ds, 0x00041200, top.Kids[0].Offset.ToString());
                Set(ds, 0x00041202, top.Kids[top.Kids.Count - 1].Offset.ToString());
            }
            ds.GetElement(0x00041220).items.AddRange(order.Select(n => n.Record));
            try
            {
                using (FileStream f = File.Create(path))
                {
                    f.Write(new byte[128], 0, 128);
                    f.Write(Encoding.ASCII.GetBytes("DICM"), 0, 4);
                    f.Write(group, 0, group.Length);
                    byte[] body = Encode(ds);
                    f.Write(body, 0, body.Length);
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                throw new COMException(e.Message);
            }
        }

        /// <summary>Explicit VR little endian with explicit lengths, items included.</summary>
        static byte[] Encode(DCXOBJ o)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            foreach (DCXELM e in o.elements.Values)
            {
                byte[] value = e.data ?? new byte[0];
                if (e.vr == "SQ")
                {
                    MemoryStream items = new MemoryStream();
                    foreach (DCXOBJ item in e.items ?? new List<DCXOBJ>())
                    {
                        byte[] body = Encode(item);
                        items.Write(new byte[] { 0xFE, 0xFF, 0x00, 0xE0 }, 0, 4);
                        items.Write(BitConverter.GetBytes((uint)body.Length), 0, 4);
                        items.Write(body, 0, body.Length);
                    }
                    value = items.ToArray();
                }
                w.Write((ushort)(e.Tag >> 16));
                w.Write((ushort)e.Tag);
                w.Write(Encoding.ASCII.GetBytes(e.vr));
                if (new[] { "OB", "OW", "OF", "OD", "OL", "SQ", "UN", "UT", "UC", "UR" }.Contains(e.vr))
                {
                    w.Write((ushort)0);
                    w.Write((uint)value.Length);
                }
                else
                    w.Write((ushort)value.Length);
                w.Write(value);
            }
            return ms.ToArray();
        }

        static DCXOBJ MakeRecord(string type, DCXOBJ source, params int[] tags)
        {
            DCXOBJ r = new DCXOBJ();
            Set(r, 0x00041400, "0");
            Set(r, 0x00041410, "65535");
            Set(r, 0x00041420, "0");
            Set(r, 0x00041430, type);
            foreach (int tag in tags)
            {
                DCXELM e = source.GetElement(tag);
                if (e != null && e.vr != "SQ")
                    r.insertElement(e);
                else if (tag != 0x00080005)
                    Set(r, tag, null);
            }
            return r;
        }

        static void Set(DCXOBJ o, int tag, string value)
        {
            DCXELM e = new DCXELM();
            e.Init(tag);
            e.Value = value;
            o.insertElement(e);
        }

        static string LeafType(string sopClass)
        {
            if (sopClass == "1.2.840.10008.5.1.4.1.1.88.59")
                return "KEY OBJECT DOC";
            if (sopClass.StartsWith("1.2.840.10008.5.1.4.1.1.88."))
                return "SR DOCUMENT";
            if (sopClass.StartsWith("1.2.840.10008.5.1.4.1.1.11."))
                return "PRESENTATION";
            if (sopClass.StartsWith("1.2.840.10008.5.1.4.1.1.104."))
                return "ENCAP DOC";
            return "IMAGE";
        }

        static uint Offset(DCXOBJ o, int tag)
        {
            DCXELM e = o.GetElement(tag);
            return e == null || e.data == null || e.data.Length < 4 ? 0 : BitConverter.ToUInt32(e.data, 0);
        }

        static List<DCXOBJ> Chain(Dictionary<uint, DCXOBJ> at, uint offset)
        {
            List<DCXOBJ> list = new List<DCXOBJ>();
            DCXOBJ r;
            while (offset != 0 && at.TryGetValue(offset, out r) && !list.Contains(r))
            {
                list.Add(r);
                offset = Offset(r, 0x00041400);
            }
            return list;
        }

        static List<DCXOBJ> OfType(List<DCXOBJ> records, string type)
        {
            return records.Where(r => r.Text(0x00041430).Trim() == type).ToList();
        }

        IEnumerable<DCXOBJ> Patients(string patientId)
        {
            return OfType(roots, "PATIENT").Where(p => p.Text(0x00100020) == (patientId ?? ""));
        }

        IEnumerable<DCXOBJ> Studies(string patientId, string studyUid)
        {
            return Patients(patientId).SelectMany(p => OfType(children[p], "STUDY")).Where(s => s.Text(0x0020000D) == (studyUid ?? ""));
        }

        /// <summary>A record to be written with the records under it; grouped by a key element.</summary>
        class Node
        {
            public readonly DCXOBJ Record;
            public readonly List<Node> Kids = new List<Node>();
            readonly Dictionary<string, Node> byKey = new Dictionary<string, Node>();
            public long Offset;

            public Node(DCXOBJ record) { Record = record; }

            public Node Child(DCXOBJ source, int key, string type, params int[] tags)
            {
                Node n;
                if (!byKey.TryGetValue(source.Text(key), out n))
                {
                    n = new Node(MakeRecord(type, source, tags));
                    byKey[source.Text(key)] = n;
                    Kids.Add(n);
                }
                return n;
            }

            public void Flatten(List<Node> order)
            {
                foreach (Node k in Kids)
                {
                    order.Add(k);
                    k.Flatten(order);
                }
            }
        }
    }

    public class DCXDICOMDIRClass : DCXDICOMDIR
    {
    }
}
