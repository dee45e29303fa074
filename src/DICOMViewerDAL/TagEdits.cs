/*
 * Records tag edits (additions, updates and deletions) made to a DICOM structure held as XML,
 * keyed by study, series and instance UIDs, and replays them onto an XmlDocument. Each
 * TagEditRecord keeps the XmlNode it was made against and finds its target in another document
 * through that node's XPath. ApplyEditToStructure marks the target with an Added, Edited or
 * Deleted attribute instead of removing it. TagEditRecordCollection filters records by UID level,
 * with "*" as a wildcard, and ApplyEditList applies the matches in ascending EditId, which is
 * creation order, so a record whose parent node is added by an earlier record can find that
 * parent. A shared collection is exposed through the static TagEditTable.
 */
using DICOMCommon;
using rzdcxLib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace DICOMViewerDAL
{
    public class TagEditRecordCollection
    {
      
        /// <summary>
        /// Sorted by EditId only when filled through the constructor; Add appends at the end, and
        /// ToList hands out this same list, so callers' changes to it show here.
        /// </summary>
        private List<TagEditRecord> list = new List<TagEditRecord>();

        /// <summary>
        /// Copies the given records and sorts them by EditId; a null argument gives an empty
        /// collection.
        /// </summary>
        public TagEditRecordCollection(IEnumerable<TagEditRecord> edits = null)
        {
            if (edits != null)
            {
                foreach (var e in edits) { list.Add(e); }
                list = list.OrderBy(r => r.EditId).ToList();

            }
        }

        /// <summary>
        /// Shared collection for the whole process; the setter is private, so callers change its
        /// contents but never replace the instance.
        /// </summary>
        public static TagEditRecordCollection TagEditTable { get; private set; } = new TagEditRecordCollection();


        public IEnumerable<TagEditRecord> All
        {
            get
            {
                return list;
            }
        }

        public int Count
        {
            get
            {
                return list.Count;
            }
        }

        /// <summary>
        /// Looks up by EditId rather than by position; returns the first record with that id, or
        /// null if there is none.
        /// </summary>
        public TagEditRecord this[int id]
        {
            get
            {
                TagEditRecord[] c = All.Where(r => r.EditId == id).ToArray();
                if (c.Length > 0) return c[0];
                return null;
            }
        }

        private IEnumerable<TagEditRecord> this[TagEditType type]
        {
            get
            {
                return list.Where(ter => ter.tagEditType == type);
            }
        }

        /// <summary>
        /// Gathers edits at three levels: study-level records (no series or instance UID),
        /// series-level records (no instance UID) and instance-level records. Passing "*" for a
        /// level matches any record whose UID at that level is set; for example study "*", series
        /// "S1", instance "I1" returns every study-level record, plus series-level and
        /// instance-level records for S1 (and I1) in any study. Results come back in EditId order.
        /// </summary>
        public TagEditRecordCollection GetEditsByUIDs(string study, string series, string instance)
        {
            bool allStudies = study == "*";
            bool allSeries = series == "*";
            bool allInstances = instance == "*";

            // && binds tighter than ||, so each test reads as (wildcard and UID present) or UID
            // equal.
            IEnumerable<TagEditRecord> studyOnly = list.Where(r => (allStudies && r.StudyUID != null || r.StudyUID == study) && r.SeriesUID == null && r.InstanceUID == null);
            IEnumerable<TagEditRecord> seriesEdits = list.Where(r => (allStudies && r.StudyUID != null || r.StudyUID == study) && (allSeries && r.SeriesUID != null || r.SeriesUID == series) && r.InstanceUID == null);
            IEnumerable<TagEditRecord> instanceEdits = list.Where(r => (allStudies && r.StudyUID != null || r.StudyUID == study) && (allSeries && r.SeriesUID != null || r.SeriesUID == series) && (allInstances && r.InstanceUID != null || r.InstanceUID == instance));
            TagEditRecord[] allEdits = studyOnly.Concat(seriesEdits).Concat(instanceEdits).OrderBy(r => r.EditId).ToArray();
            return allEdits == null ? null : new TagEditRecordCollection(allEdits);
        }

        /// <summary>
        /// Same three-level gathering restricted to one edit type, with exact UID matches only; "*"
        /// has no wildcard meaning here.
        /// </summary>
        public TagEditRecord[] GetEditsByUIDs(TagEditType type, string study, string series, string instance)
        {
            IEnumerable<TagEditRecord> studyOnly = this[type].Where(r => r.StudyUID == study && r.SeriesUID == null && r.InstanceUID == null);
            IEnumerable<TagEditRecord> seriesEdits = this[type].Where(r => r.StudyUID == study && r.SeriesUID == series && r.InstanceUID == null);
            IEnumerable<TagEditRecord> instanceEdits = this[type].Where(r => r.StudyUID == study && r.SeriesUID == series && r.InstanceUID == instance);
            return studyOnly.Concat(seriesEdits).Concat(instanceEdits).OrderBy(r => r.EditId).ToArray();
        }

        /// <summary>
        /// Walks the XML tree depth-first and makes a record for every node named Item or Sequence,
        /// the node itself before its descendants. Item records take the node's InnerText as the
        /// new value, and Sequence records take null. Because EditIds come from a counter, each
        /// parent record gets a lower id than its children's records.
        /// </summary>
        public static TagEditRecordCollection FromXml(TagEditType type, XmlNode node, string studyUID = null, string seriesUID = null, string instanceUID = null)
        {
            TagEditRecordCollection ter = new TagEditRecordCollection();

            if (node.Name == "Item" || node.Name == "Sequence")
            {
                TagEditRecord newTer = new TagEditRecord(type, node,
                    node.Name == "Item" ? node.InnerText : null, studyUID, seriesUID, instanceUID);
                ter.Add(newTer);
            }

            foreach (XmlNode child in node.ChildNodes)
            {
                TagEditRecordCollection childTER =
                    TagEditRecordCollection.FromXml(type, child, studyUID, seriesUID, instanceUID);

                foreach (TagEditRecord newTer in childTER.All)
                {
                    ter.Add(newTer);
                }
            }
            return ter;
        }

        public void Add(TagEditRecord ter)
        {
            list.Add(ter);
        }

        public bool IsStudyEdited(Study st)
        {
            return IsStudyEdited(st.StudyInstanceUID);
        }

        /// <summary>
        /// True if any record, at any level, carries this study UID.
        /// </summary>
        public bool IsStudyEdited(string studyInstanceUID)
        {
            foreach (TagEditRecord edit in list)
            {
                if (edit.StudyUID == studyInstanceUID) return true;
            }
            return false;
        }

        /// <summary>
        /// For a non-null series UID this matches series-level and instance-level records for the
        /// pair; study-level records have no series UID and so do not count.
        /// </summary>
        public bool IsSeriesEdited(string studyInstanceUID, string SeriesInstanceUID)
        {
            foreach (TagEditRecord edit in list)
            {
                if (edit.StudyUID == studyInstanceUID && edit.SeriesUID == SeriesInstanceUID) return true;
            }
            return false;
        }

        /// <summary>
        /// Applies every edit that GetEditsByUIDs selects (wildcards allowed) in EditId order.
        /// Returns how many ApplyEditToStructure reported as taking effect; edits whose target is
        /// missing, read-only or already marked add nothing to the count.
        /// </summary>
        public int ApplyEditList(XmlDocument doc, string studyUID, string seriesUID, string instanceUID)
        {
            int acceptedEdits = 0;

            TagEditRecordCollection edits = GetEditsByUIDs(studyUID, seriesUID, instanceUID);

            foreach (TagEditRecord edit in edits.All)
            {
                if (edit.ApplyEditToStructure(doc)) acceptedEdits++;
            }

            return acceptedEdits;
        }

        /// <summary>
        /// Exact study match at any level; the constructor sorts the result by EditId.
        /// </summary>
        public TagEditRecordCollection GetEditsByStudy(string studyInstanceUID)
        {
            return new TagEditRecordCollection(
                list.Where(r => r.StudyUID == studyInstanceUID));
        }

        public List<TagEditRecord> ToList()
        {
            return list;
        }

        public void Remove(int id) { list.RemoveAll(r => r.EditId == id); }
        public void Remove(TagEditRecord record) { list.Remove(record); }
        public void Clear() { list.Clear(); }

        public void RemoveForStudy(string studyInstanceUID)
        {
            list.RemoveAll(r => r.StudyUID == studyInstanceUID);
        }

        /// <summary>
        /// Matches on series UID alone, whatever the study, so it also removes instance-level
        /// records of that series.
        /// </summary>
        public void RemoveSeries(string seriesInstanceUID)
        {
            list.RemoveAll(r => r.SeriesUID == seriesInstanceUID);
        }

        public void RemoveForInstance(string sopInstanceUID)
        {
            list.RemoveAll(r => r.InstanceUID == sopInstanceUID);
        }
    }

    public class TagEditRecord
    {
        /// <summary>
        /// Shared across all records, so each new record gets the next id and ids follow creation
        /// order.
        /// </summary>
        private static int counter = 0;

        public int EditId { get; private set; }

        public XmlNode XmlNode { get; private set; }

        public string InstanceUID { get; private set; }
        public string SeriesUID { get; private set; }
        public string StudyUID { get; private set; }

        public TagEditType tagEditType { get; private set; }



        public string tagEditTypeStr
        {
            get
            {
                switch (tagEditType)
                {
                    case TagEditType.NewTag: return "Added";
                    case TagEditType.EditTag: return "Updated";
                    case TagEditType.DeleteTag: return "Deleted";
                    default: return "";
                }
            }
        }

        /// <summary>
        /// Chooses the most specific level that has a non-blank UID: a set InstanceUID makes it
        /// instance level even when SeriesUID is blank. Null, empty or whitespace counts as absent.
        /// </summary>
        public TagEditLevel tagEditLevel
        {
            get
            {
                if (InstanceUID == null || InstanceUID.Trim() == "")
                {
                    if (SeriesUID == null || SeriesUID.Trim() == "")
                    {
                        return TagEditLevel.StudyLevel;
                    }
                    else
                    {
                        return TagEditLevel.SeriesLevel;
                    }
                }
                else
                {
                    return TagEditLevel.InstanceLevel;
                }
            }
        }

        public string tagEditLevelStr
        {
            get
            {
                switch (tagEditLevel)
                {
                    case TagEditLevel.InstanceLevel: return "Instance";
                    case TagEditLevel.SeriesLevel: return "Series";
                    case TagEditLevel.StudyLevel: return "Study";
                    default: return "";
                }
            }
        }


        public int TagInt
        {
            get
            {
                // Reads the Tag attribute as a decimal integer; when the attribute is absent, the
                // null string converts to 0.
                return Convert.ToInt32(XmlNode.Attributes["Tag"]?.Value);
            }
        }

        public DICOM_TAGS_ENUM Tag { get => (DICOM_TAGS_ENUM)TagInt; }

        public string TagName { get => Tag.ToString(); }

        public string TagDecimal { get => TagInt.ToString("D"); }

        /// <summary>
        /// Splits the 32-bit tag into group and element. For example, 0x00100010 (decimal 1048592)
        /// gives hi 0x0010 and lo 0x0010, shown as "(0010,0010)". Masking after the shift keeps
        /// group values of 0x8000 and above from showing sign bits.
        /// </summary>
        public string TagHex
        {
            get
            {
                string result = "";
                int hi = (TagInt >> 16) & 0xFFFF;
                int lo = (TagInt & 0xFFFF);
                result = "(";
                result += hi.ToString("X4");
                result += ",";
                result += lo.ToString("X4");
                result += ")";
                return result;
            }
        }


        /// <summary>
        /// Builds a readable path by walking up to the DICOM root element and joining each node's
        /// TagName attribute with System.IO.Path.Combine. With backslash separators,
        /// "Seq\Item[2]\Tag" becomes "Seq[2]\Tag" after the replace folds item steps into their
        /// sequence, and the trim drops separators at either end.
        /// </summary>
        public string Path
        {
            get
            {
                string path = "";
                XmlNode node = XmlNode;
                while (node != null && node.Name != "DICOM")
                {
                    string name = node.Attributes["TagName"].Value;
                    path = System.IO.Path.Combine(name, path);
                    node = node.ParentNode;
                }

                path = path.Replace("\\Item[", "[").Trim('\\');
                return path;
            }
        }

        public string XPath
        {
            // XPath of the node in the structure it was recorded on; ApplyEditToStructure uses it
            // to find the matching node in another document, so both documents must share the same
            // layout.
            get { return DICOMStructure.GetXPath(XmlNode); }
        }

        public string NewValue { get; set; }

        public string OldValue { get; private set; }

        public bool IsSequenceItem { get { return DICOMStructure.GetAttributeText(XmlNode, "IsSequenceItem") == "true"; } }

        /// <summary>
        /// Parses n from a TagName of the form Item[n]; returns 0 for non-items or unparsable
        /// names, which looks the same as item 0.
        /// </summary>
        public int ItemIndex
        {
            get
            {
                if (IsSequenceItem)
                {
                    string tagName = DICOMStructure.GetAttributeText(XmlNode, "TagName");
                    if (tagName.StartsWith("Item[") && tagName.EndsWith("]"))
                    {
                        tagName = tagName.Replace("Item[", "");
                        tagName = tagName.Replace("]", "");

                        if (int.TryParse(tagName, out int result)) return result;
                    }
                }
                return 0;
            }
        }

        public TagEditRecord(TagEditType type, XmlNode node, string newValue,
            string studyUID, string seriesUID = null, string instanceUID = null, string oldValue = null)
        {
            // The id is fixed at creation, so later sorting or filtering never changes it.
            EditId = counter++;
            tagEditType = type;
            XmlNode = node;
            NewValue = newValue;
            OldValue = oldValue;
            StudyUID = studyUID;
            SeriesUID = seriesUID;
            InstanceUID = instanceUID;
        }

        /// <summary>
        /// Returns true only when the edit newly marks a node, so ApplyEditList counts each edit at
        /// most once per document.
        /// </summary>
        internal bool ApplyEditToStructure(XmlDocument doc)
        {
            XmlNode node = doc.SelectSingleNode(this.XPath);

            switch (tagEditType)
            {
                case TagEditType.DeleteTag:
                    {
                        // Deletion only marks the node with Deleted="true", and the node stays in
                        // the document; a node already marked returns false.
                        if (node != null && !node.IsReadOnly && node.ParentNode != null)
                        {
                            if (node.Attributes["Deleted"] == null)
                            {
                                XmlAttribute newAttribute = doc.CreateAttribute("Deleted");
                                newAttribute.Value = "true";
                                node.Attributes.Append(newAttribute);
                                return true;
                            }
                        }
                        return false;
                    }
                case TagEditType.EditTag:
                    {
                        // The text is overwritten every time, but true is returned only when the
                        // Edited mark is first added.
                        if (node != null && !node.IsReadOnly)
                        {
                            node.InnerText = NewValue;

                            if (node.Attributes["Edited"] == null)
                            {
                                XmlAttribute newAttribute = doc.CreateAttribute("Edited");
                                newAttribute.Value = "true";
                                node.Attributes.Append(newAttribute);
                                return true;
                            }
                        }
                        return false;
                    }
                case TagEditType.NewTag:
                    {
                        // Adds only when the target is missing; if the node already exists the
                        // edit returns false. The parent is found by cutting the XPath at its last
                        // slash (/x/y/z gives /x/y), and if that parent is not present yet,
                        // nothing is created.
                        if (node == null)
                        {
                            string parentPath = XPath.Substring(0, XPath.LastIndexOf("/"));

                            XmlNode parentNode = doc.SelectSingleNode(parentPath);

                            if (parentNode != null)
                            {
                                XmlNode newNode = null;

                                // Plain tags are built from the tag number and NewValue; sequence
                                // items are built from the tag number and ItemIndex.
                                if (!IsSequenceItem)
                                {
                                    newNode = DICOMStructure.CreateNodeFromTag((int)Tag, doc, parentNode, out _, false, NewValue);
                                }
                                else
                                {
                                    newNode = DICOMStructure.CreateSequenceItemNode((int)Tag, parentNode, ItemIndex);
                                }

                                XmlAttribute newAttribute = doc.CreateAttribute("Added");
                                newAttribute.Value = "true";
                                newNode.Attributes.Append(newAttribute);
                                return true;
                            }
                        }

                        return false;
                    }
                default:
                    {
                        return false;
                    }
            }
        }
    }
}
