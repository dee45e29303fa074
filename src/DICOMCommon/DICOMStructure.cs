/*
 * Turns a DICOM file, read through the rzdcxLib DCXOBJ API, into an XmlDocument with a "DICOM"
 * root, and writes an edited tree back into a DICOM file. Each plain element becomes an "Item"
 * node, and each sequence becomes a "Sequence" node that holds one "Sequence" child per item,
 * marked IsSequenceItem="true". Loading has two steps: step one returns a cached tree for the
 * path, or resets the ID counter and creates an empty root; step two walks the file meta info and
 * the dataset and caches the result. Editing helpers add Added, Deleted and ChildEdited attributes
 * instead of removing nodes. SaveStructure reopens the original file, removes the dataset elements
 * other than pixel data and the encapsulated document, and reinserts the non-deleted, non-meta
 * nodes. All state is static and shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using rzdcxLib;
using System.IO;

namespace DICOMCommon
{
    public class DICOMStructure
    {
        /// <summary>
        /// Set by ExtractValue to a new folder under EditedFolder each time a binary value is
        /// written out.
        /// </summary>
        static string BinaryFolder;
        /// <summary>
        /// Read from GlobalObjects.specialPaths.Edited once, when the type is initialized.
        /// </summary>
        static string EditedFolder = GlobalObjects.specialPaths.Edited;
        /// <summary>
        /// Source of the ID attribute for every node created here. It is reset to 1 only when a
        /// file is actually parsed, so IDs are unique only among nodes numbered since the last
        /// parse.
        /// </summary>
        static int NodeId;
        /// <summary>
        /// Cache of parsed trees, matched by exact path string equality in LoadStructureStepOne.
        /// </summary>
        static List<OneStructure> Structures = new List<OneStructure>();
        /// <summary>
        /// Filled by LoadDicomDic on each parse that is not a cache hit, and searched by
        /// FindInDicByTag.
        /// </summary>
        static List<DicEntry> DicEntries = new List<DicEntry>();
        /// <summary>
        /// Recreated by each SaveStructure call. InsertSequenceToDICOM appends one record per
        /// sequence it writes.
        /// </summary>
        static List<SequenceCounter> SeqCounters;
        /// <summary>
        /// Builds the tree from a DCXOBJ the caller has already opened, and discards the four UIDs.
        /// </summary>
        public static XmlDocument LoadStructure(DCXOBJ obj, string PathToDICOM, bool ForEdit)
        {
            string studyUID, seriesUID, instanceUID, sopClassUID;
            return LoadStructure(obj, PathToDICOM, ForEdit, out studyUID, out seriesUID, out instanceUID, out sopClassUID);
        }
            /// <summary>
            /// The path is used only as the cache key and existence check, and the given obj
            /// supplies the data. On a cache hit the cached tree and its stored UIDs are returned,
            /// and obj is not read.
            /// </summary>
            public static XmlDocument LoadStructure(DCXOBJ obj, string PathToDICOM, bool ForEdit, out string studyUID, out string seriesUID, out string instanceUID, out string sopClassUID)
        {
            XmlElement elDoc = null;
            XmlDocument doc = LoadStructureStepOne(PathToDICOM, ref elDoc, out studyUID, out seriesUID, out instanceUID, out sopClassUID);
            // Step one leaves elDoc null only when it returned a cached tree, so there is nothing
            // left to fill.
            if (elDoc == null)
                return doc;
            LoadStructureStepTwo(PathToDICOM, obj, ForEdit, doc, elDoc, out studyUID, out seriesUID, out instanceUID, out sopClassUID);
            return doc;
        }
        /// <summary>
        /// Empties only the cache. NodeId and the dictionary entries keep their current values.
        /// </summary>
        public static void ClearStructures()
        {
            Structures.Clear();
        }
        public static XmlDocument LoadStructure(string PathToDICOM, bool ForEdit)
        {
            string studyUID, seriesUID, instanceUID, sopClassUID;
            return LoadStructure(PathToDICOM, ForEdit, out studyUID, out seriesUID, out instanceUID, out sopClassUID);
        }
        /// <summary>
        /// With forceReload, any cached tree for the path is dropped and the file is parsed again.
        /// The DCXOBJ is opened only when no cached tree is used.
        /// </summary>
        public static XmlDocument LoadStructure(string PathToDICOM, bool ForEdit, 
            out string studyUID, out string seriesUID, out string instanceUID, out string sopClassUID, bool forceReload = false)
        {
            XmlElement elDoc = null;
            XmlDocument doc = LoadStructureStepOne(PathToDICOM, ref elDoc, out studyUID, out seriesUID, out instanceUID, out sopClassUID, forceReload);
            if (elDoc == null)
                return doc;
            DCXOBJ obj = new DCXOBJ();
            try
            {
                obj.openFile(PathToDICOM);
            }
            catch (Exception)
            {
                // Any failure from openFile is replaced by this generic exception, so the
                // library's own error is not passed on.
                throw new Exception("Not valid DICOM file");
            }
            LoadStructureStepTwo(PathToDICOM, obj, ForEdit, doc, elDoc, out studyUID, out seriesUID, out instanceUID, out sopClassUID);
            return doc;
        }
        /// <summary>
        /// Rebuilds a DICOM file from an XML tree. Pixel data and the encapsulated document always
        /// come from the file at PathToOriginal, never from the XML. When PathToSave is omitted,
        /// the original file is overwritten.
        /// </summary>
        public static void SaveStructure(XmlDocument doc, string PathToOriginal, string PathToSave = null)
        {
            if (PathToSave == null)
                PathToSave = PathToOriginal;
            // The root's UseUnicode attribute is written by LoadStructureStepTwo. Only the exact
            // text "true" enables it.
            bool UseUnicode = false;
            XmlAttribute att = doc.DocumentElement.Attributes["UseUnicode"];
            if (att != null)
            {
                UseUnicode = (att.Value == "true");
            }

            string SpecificCharset = "";

            // Only the first value of Specific Character Set is passed on. For a stored value
            // "A\B", SpecificCharset becomes "A".
            string[] charsets = GetCharacterSetsFromStructure(doc);
            if (charsets != null && charsets.Length > 0) SpecificCharset = charsets[0];

            // Reset here so that the records describe only the sequences written by this call.
            SeqCounters = new List<SequenceCounter>();

            DCXOBJ obj = new DCXOBJ();
            obj.openFile(PathToOriginal);
            // Iterates the dataset only. File meta elements are kept in obj.FileMetaInfo and are
            // not touched by this loop.
            DCXELMIterator IT = obj.iterator();
            DCXELM el = null;
            for (; !IT.AtEnd(); IT.Next())
            {
                el = IT.Get();
                // The int tag packs the group into the high 16 bits and the element into the low
                // 16 bits, so 0x7FE00010 is (7FE0,0010).
                if (el.Tag == 0x7FE00010 ||  //pixel data
                    el.Tag == 0x420011)      //encapsulated document
                {
                }
                else
                {
                    obj.RemoveElement(el.Tag);
                }
            }



            int tag;
            // Only the direct children of the root are visited here. Nested content is written
            // through InsertSequenceToDICOM.
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                // Deleted nodes, whether Item or Sequence, are left out of the output.
                if (GetAttributeText(node, "Deleted") != null)
                    continue;
                if (node.Name == "Item" && GetAttributeText(node, "IsMeta") != "true")
                {
                    // The Tag attribute holds the decimal form of the int tag, as written by
                    // el.Tag.ToString() during loading.
                    tag = Convert.ToInt32(GetAttributeText(node, "Tag"));
                    // These two tags are kept from the original file above. Inserting them again
                    // from XML would overwrite them with the text or dumped value.
                    if (tag == 0x7FE00010 || tag == 0x420011)
                        continue;
                    InsertElement(obj, node, UseUnicode, SpecificCharset);
                }
                if(node.Name=="Sequence")
                {
                    InsertSequenceToDICOM(node, obj, null, doc, UseUnicode, SpecificCharset);
                }
            }
            obj.saveFile(PathToSave);
        }
        /// <summary>
        /// Tag 0x80005 is (0008,0005), Specific Character Set. Only a non-deleted Item directly
        /// under the root is consulted. The result is null when that node is missing, and an empty
        /// array when its value is empty, because empty parts are dropped.
        /// </summary>
        public static string[] GetCharacterSetsFromStructure(XmlDocument doc)
        {
            int CharsetTag = 0x80005;
            XmlNode charsetNode=doc.SelectSingleNode(string.Format("DICOM/Item[@Tag=\"{0}\" and not(@Deleted)]", CharsetTag));
            if (charsetNode != null)
            {
                string charset = charsetNode.InnerText;
                return charset.Split(new char[]{'\\'}, StringSplitOptions.RemoveEmptyEntries);
            }
            else
                return null;
        }

        /// <summary>
        /// Returns null both for nodes without an attribute collection, such as text nodes, and for
        /// a missing attribute.
        /// </summary>
        public static string GetAttributeText(XmlNode inXmlNode, string name)
        {
            XmlAttribute att = inXmlNode.Attributes == null ? null : inXmlNode.Attributes[name];
            return att == null ? null : att.Value;
        }
        /// <summary>
        /// Linear scan that compares the trimmed argument with each entry's Tag. It returns null
        /// when nothing matches, and it finds nothing before the first parse has filled DicEntries.
        /// </summary>
        public static DicEntry FindInDicByTag(string ByTag)
        {
            foreach (DicEntry dic in DicEntries)
            {
                if (dic.Tag == ByTag.Trim())
                    return dic;
            }
            return null;
        }
        /// <summary>
        /// Only an existing ID attribute is overwritten. The counter advances even when the node
        /// has none.
        /// </summary>
        public static void SetID(XmlNode node)
        {
            XmlAttribute att = node.Attributes == null ? null : node.Attributes["ID"];
            if (att != null)
                att.Value = NodeId.ToString();
            NodeId++;
        }
        /// <summary>
        /// Searches only the direct Item children of Alias and changes the first whose Tag matches,
        /// including deleted ones. No node is created when none matches.
        /// </summary>
        public static void SetItemNodeValue(int TagEnum, string TagValue, XmlNode Alias)
        {
            foreach (XmlNode child in Alias.ChildNodes)
            {
                if (child.Name == "Item")
                {
                    if (Convert.ToInt32(GetAttributeText(child, "Tag")) == TagEnum)
                    {
                        child.InnerText = TagValue;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Returns "" when no direct Item child matches, which cannot be told apart from an element
        /// whose value is empty.
        /// </summary>
        public static string GetItemNodeValue(int TagEnum, XmlNode Alias)
        {
            foreach (XmlNode child in Alias.ChildNodes)
            {
                if (child.Name == "Item")
                {
                    if (Convert.ToInt32(GetAttributeText(child, "Tag")) == TagEnum)
                    {
                        return child.InnerText;
                    }
                }
            }
            return "";
        }
        public static void DeleteItemNode(int TagEnum, XmlDocument doc, XmlNode Alias)
        {
            foreach (XmlNode child in Alias.ChildNodes)
            {
                if (child.Name == "Item")
                {
                    if (Convert.ToInt32(GetAttributeText(child, "Tag")) == TagEnum)
                    {
                        XmlAttribute del = doc.CreateAttribute("Deleted");
                        del.Value = "true";
                        child.Attributes.Append(del);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// For a sequence tag that already has a non-deleted Sequence under Alias (or under the
        /// root when Alias is null), a new item is appended to it and returned, and sibling is set
        /// to that sequence. For a plain tag that already has a non-deleted Item, nothing is
        /// created, sibling is that Item and the result is null. Otherwise a new node, with
        /// TagValue as its text, is appended to Alias or the root and returned. Parents are marked
        /// ChildEdited unless skipMarkingParents is set, and a root-level node is never marked.
        /// </summary>
        public static XmlNode CreateNodeFromTag(int TagEnum, XmlDocument doc, XmlNode Alias, out XmlNode sibling,
            bool skipMarkingParents = false, string TagValue = "")
        {
            DCXELM el = new DCXELM();
            // Init looks the tag up in the library dictionary. The VR and Length used below come
            // from that lookup, not from TagValue.
            el.Init(TagEnum);
            string nodeName = "Item";
            if (el.ValueRepresentation == VR_CODE.VR_CODE_SQ)
            {
                if (Alias == null)
                    sibling = doc.SelectSingleNode(string.Format("DICOM/Sequence[@Tag=\"{0}\" and not(@Deleted)]", TagEnum));
                else
                    sibling = Alias.SelectSingleNode(string.Format("Sequence[@Tag=\"{0}\" and not(@Deleted)]", TagEnum));
                if (sibling != null)
                {
                    // The index counts every child of the sequence, deleted items included. With
                    // two existing items the new one is labelled "Item[3]".
                    XmlNode ns = CreateSequenceItemNode(TagEnum, sibling, sibling.ChildNodes.Count + 1);
                    XmlAttribute att = doc.CreateAttribute("Added");
                    att.Value = "true";
                    ns.Attributes.Append(att);
                    return ns;
                }
                nodeName = "Sequence";
            }
            else
            {
                if (Alias == null)
                    sibling = doc.SelectSingleNode(string.Format("DICOM/Item[@Tag=\"{0}\" and not(@Deleted)]", TagEnum));
                else
                    sibling = Alias.SelectSingleNode(string.Format("Item[@Tag=\"{0}\" and not(@Deleted)]", TagEnum));
                if (sibling != null)
                    return null;
                nodeName = "Item";
            }

            XmlNode NewNode = doc.CreateNode(XmlNodeType.Element, nodeName, "");

            string TagName;
            try
            {
                // An enum value with no defined name formats as its number, so a leading digit
                // means DICOM_TAGS_ENUM has no name for this tag.
                TagName = ((DICOM_TAGS_ENUM)el.Tag).ToString();
                if (char.IsDigit(TagName[0]))
                {
                    TagName = "?";
                }
            }
            catch (Exception)
            {
                TagName = "?";
            }

            XmlAttribute att1 = doc.CreateAttribute("TagName");
            att1.Value = TagName;
            NewNode.Attributes.Append(att1);

            att1 = doc.CreateAttribute("IsMeta");
            att1.Value = "false";
            NewNode.Attributes.Append(att1);

            att1 = doc.CreateAttribute("ID");
            att1.Value = NodeId.ToString();
            NewNode.Attributes.Append(att1);
            NodeId++;

            att1 = doc.CreateAttribute("Tag");
            att1.Value = el.Tag.ToString();
            NewNode.Attributes.Append(att1);

            att1 = doc.CreateAttribute("Length");
            att1.Value = el.Length.ToString();
            NewNode.Attributes.Append(att1);

            att1 = doc.CreateAttribute("VR");
            // Stores, for example, VR_CODE_SQ as "SQ". InsertElement adds the prefix back before
            // parsing the value.
            att1.Value = el.ValueRepresentation.ToString().Replace("VR_CODE_", "");
            NewNode.Attributes.Append(att1);


            att1 = doc.CreateAttribute("Added");
            att1.Value = "true";
            NewNode.Attributes.Append(att1);

            if (el.ValueRepresentation != VR_CODE.VR_CODE_SQ)
            {
                NewNode.InnerText = TagValue;
            }
            else
            {
                att1 = doc.CreateAttribute("IsSequenceItem");
                att1.Value = "false";
                NewNode.Attributes.Append(att1);
                // A newly created sequence always starts with one empty item, "Item[1]".
                XmlNode seq = CreateSequenceItemNode(el.Tag, NewNode, 1);
            }
            if (Alias != null)
            {
                Alias.AppendChild(NewNode);
                if (!skipMarkingParents) MarkParentsAsChildEdited(NewNode);
            }
            else
            {
                doc.DocumentElement.AppendChild(NewNode);
            }

            return NewNode;
        }
        /// <summary>
        /// Builds the same node as CreateNodeFromTag but does not look for an existing sibling. It
        /// can therefore add a duplicate Item or a second Sequence with the same tag. It always
        /// marks parents when Alias is given.
        /// </summary>
        public static XmlNode _CreateNodeFromTag(int TagEnum, XmlDocument doc, XmlNode Alias, string TagValue = "")
        {
            DCXELM el = new DCXELM();
            el.Init(TagEnum);
            string nodeName = "Item";
            if (el.ValueRepresentation == VR_CODE.VR_CODE_SQ)
            {
                nodeName = "Sequence";
            }

            XmlNode NewNode = doc.CreateNode(XmlNodeType.Element, nodeName, "");

            string TagName;
            try
            {
                TagName = ((DICOM_TAGS_ENUM)el.Tag).ToString();
                if (char.IsDigit(TagName[0]))
                {
                    TagName = "?";
                }
            }
            catch (Exception)
            {
                TagName = "?";
            }

            XmlAttribute att1 = doc.CreateAttribute("TagName");
            att1.Value = TagName;
            NewNode.Attributes.Append(att1);

            att1 = doc.CreateAttribute("IsMeta");
            att1.Value = "false";
            NewNode.Attributes.Append(att1);

            att1 = doc.CreateAttribute("ID");
            att1.Value = NodeId.ToString();
            NewNode.Attributes.Append(att1);
            NodeId++;

            att1 = doc.CreateAttribute("Tag");
            att1.Value = el.Tag.ToString();
            NewNode.Attributes.Append(att1);

            att1 = doc.CreateAttribute("Length");
            att1.Value = el.Length.ToString();
            NewNode.Attributes.Append(att1);

            att1 = doc.CreateAttribute("VR");
            att1.Value = el.ValueRepresentation.ToString().Replace("VR_CODE_", "");
            NewNode.Attributes.Append(att1);


            att1 = doc.CreateAttribute("Added");
            att1.Value = "true";
            NewNode.Attributes.Append(att1);

            if (el.ValueRepresentation != VR_CODE.VR_CODE_SQ)
            {
                NewNode.InnerText = TagValue;
            }
            else
            {
                att1 = doc.CreateAttribute("IsSequenceItem");
                att1.Value = "false";
                NewNode.Attributes.Append(att1);
                XmlNode seq = CreateSequenceItemNode(el.Tag, NewNode, 1);
            }
            if (Alias != null)
            {
                Alias.AppendChild(NewNode);
                MarkParentsAsChildEdited(NewNode);
            }
            else
            {
                doc.DocumentElement.AppendChild(NewNode);
            }

            return NewNode;
        }
        /// <summary>
        /// Creates one sequence item as a "Sequence" element with IsSequenceItem="true" and Length
        /// 0, carrying the sequence's tag. idx only sets the "Item[n]" label. Parents are not
        /// marked.
        /// </summary>
        public static XmlNode CreateSequenceItemNode(int tag, XmlNode parent, int idx = 1)
        {
            XmlDocument doc = parent.OwnerDocument;
            XmlNode NewNode = doc.CreateElement("Sequence");

            XmlAttribute att = doc.CreateAttribute("TagName");
            att.Value = string.Format("Item[{0}]", idx);
            NewNode.Attributes.Append(att);

            att = doc.CreateAttribute("IsMeta");
            att.Value = "false";
            NewNode.Attributes.Append(att);

            att = doc.CreateAttribute("ID");
            att.Value = NodeId.ToString();
            NewNode.Attributes.Append(att);
            NodeId++;

            att = doc.CreateAttribute("Tag");
            att.Value = tag.ToString();
            NewNode.Attributes.Append(att);

            att = doc.CreateAttribute("Length");
            att.Value = (0).ToString();
            NewNode.Attributes.Append(att);

            att = doc.CreateAttribute("VR");
            att.Value = "SQ";
            NewNode.Attributes.Append(att);

            att = doc.CreateAttribute("IsSequenceItem");
            att.Value = "true";
            NewNode.Attributes.Append(att);

            att = doc.CreateAttribute("Added");
            att.Value = "true";
            NewNode.Attributes.Append(att);


            parent.AppendChild(NewNode);
            return NewNode;
        }
        /// <summary>
        /// Converts one Item node into a DCXELM and inserts it into obj. Enum.Parse throws when the
        /// VR attribute does not name a VR_CODE member.
        /// </summary>
        static void InsertElement(DCXOBJ obj, XmlNode node, bool UseUnicode, string SpecificCharset = "")
        {
            DCXELM el = new DCXELM();
            el.Init(Convert.ToInt32(GetAttributeText(node, "Tag")));
            string vr = "VR_CODE_" + GetAttributeText(node, "VR");
            el.ValueRepresentation = (VR_CODE)Enum.Parse(typeof(VR_CODE), vr);

            if (el.ValueRepresentation != VR_CODE.VR_CODE_OB && //dicom image
                el.ValueRepresentation != VR_CODE.VR_CODE_OW)
            {
                // Text values are trimmed before encoding, so leading and trailing spaces typed
                // into the XML are not saved.
                DCXFunctions.SetElementStringValue(el, UseUnicode, node.InnerText.Trim(), SpecificCharset);
            }
            else
            {
                string FilePath = GetAttributeText(node, "BinaryPath");
                // A missing BinaryPath attribute gives null, which passes the != "" check but
                // fails File.Exists. In that case, as with an empty path, the node text is used
                // instead of a dumped file.
                if (FilePath != "" && File.Exists(FilePath))
                {
                    // Reads Length bytes, starting at offset 0, from the file written by
                    // ExtractValue.
                    el.SetValueFromFile(FilePath, 0, Convert.ToInt32(GetAttributeText(node, "Length")));
                }
                else
                {
                    el.Value = node.InnerText.Trim();
                }
            }
            obj.insertElement(el);
        }
        /// <summary>
        /// Writes one sequence node as an SQ element. Only non-deleted child "Sequence" nodes count
        /// as items, and Item children of the sequence node itself are ignored. A sequence whose
        /// items are all deleted gets a counter record but no element in the output.
        /// </summary>
        static void InsertSequenceToDICOM(XmlNode SeqNode, DCXOBJ obj, XmlNode ParentNode, XmlDocument doc, bool UseUnicode, string SpecificCharset = "")
        {
            string SeqTag = GetAttributeText(SeqNode, "Tag");
            // "Main" marks a top-level sequence. A nested sequence is identified by the ID of the
            // item node that contains it.
            string ParentID = ParentNode == null ? "Main" : GetAttributeText(ParentNode, "ID");
            List<XmlNode> child = new List<XmlNode>();
            XmlNodeList childrenTemp = SeqNode.SelectNodes("Sequence");
            foreach (XmlNode c in childrenTemp)
            {
                if (GetAttributeText(c, "Deleted") != null)
                    continue;
                child.Add(c);
            }
            var seqCounter = new SequenceCounter();
            seqCounter.ID = ParentID;
            seqCounter.Tag = SeqTag;
            seqCounter.Counter = child.Count;
            SeqCounters.Add(seqCounter);
            if (child.Count == 0)
                return;

            // Each item becomes its own DCXOBJ in this iterator, in the order of the XML.
            DCXOBJIterator objects_sq = new DCXOBJIterator();
            foreach (XmlNode n in child)
            {
                InsertSequenceNode(objects_sq, n, UseUnicode, SpecificCharset);
            }
            DCXELM sq = new DCXELM();
            sq.Init(Convert.ToInt32(SeqTag));
            sq.ValueRepresentation = VR_CODE.VR_CODE_SQ;
            sq.Value = objects_sq;
            obj.insertElement(sq);
        }
        /// <summary>
        /// Builds one sequence item from the non-deleted children of an item node. Nested sequences
        /// are written into the item's own DCXOBJ, with that item node as their parent for the
        /// counter records.
        /// </summary>
        static void InsertSequenceNode(DCXOBJIterator objects_sq, XmlNode sNode, bool UseUnicode, string SpecificCharset = "")
        {
            DCXOBJ obj = new DCXOBJ();
            foreach (XmlNode node in sNode.ChildNodes)
            {
                if (GetAttributeText(node, "Deleted") != null)
                    continue;

                if (node.Name == "Item")
                {
                    InsertElement(obj, node, UseUnicode, SpecificCharset);
                }
                if (node.Name == "Sequence")
                {
                    InsertSequenceToDICOM(node, obj, sNode, null, UseUnicode, SpecificCharset);
                }
            }
            objects_sq.Insert(obj);
        }
        /// <summary>
        /// Reads "dicom.dic" from the current working directory. When it is missing, the list stays
        /// empty.
        /// </summary>
        static void LoadDicomDic()
        {
            DicEntries.Clear();
            if (File.Exists("dicom.dic"))
            {
                using (StreamReader r = new StreamReader("dicom.dic"))
                {
                    string EntryLine;
                    do
                    {
                        // The final ReadLine returns null, and that null is still passed to
                        // DicEntry before the loop ends. Entries whose Name is "NotEntry" are
                        // dropped.
                        EntryLine = r.ReadLine();
                        DicEntry el = new DicEntry(EntryLine);
                        if (el.Name != "NotEntry")
                            DicEntries.Add(el);
                    } while (EntryLine != null);
                }
            }
        }
        /// <summary>
        /// Throws for a missing file even when a cached tree exists. On a cache hit, elDoc is left
        /// as the caller passed it (null), which tells the caller to stop.
        /// </summary>
        static XmlDocument LoadStructureStepOne(string PathToDICOM, ref XmlElement elDoc, out string studyUID, out string seriesUID, out string instanceUID, out string sopClassUID, bool forceReload = false)
        {
            if (!File.Exists(PathToDICOM))
                throw new Exception("File '" + PathToDICOM + "' doesn't exist");
            XmlDocument doc;
            foreach (OneStructure st in Structures)
            {
                if (st.PathToFile == PathToDICOM)
                {
                    if (!forceReload)
                    {
                        studyUID = st.StudyInstanceUID;
                        seriesUID = st.SeriesInstanceUID;
                        instanceUID = st.SOPInstanceUID;
                        sopClassUID = st.SOPClassUID;
                        return st.LoadedStructure;
                    }
                    // The break right after Remove is required, because continuing a foreach over
                    // a List after changing it throws InvalidOperationException.
                    Structures.Remove(st);
                    break;
                }
            }
            LoadDicomDic();
            // IDs restart at 1 for each file that is parsed.
            NodeId = 1;

            doc = new XmlDocument();
            // A non-null elDoc tells the caller that step two must fill this root.
            elDoc = (XmlElement)doc.AppendChild(doc.CreateElement("DICOM"));
            studyUID = "";
            seriesUID = "";
            instanceUID = "";
            sopClassUID = "";

            return doc;
        }
        /// <summary>
        /// Meta elements are loaded first with IsMeta="true" and no charset, then the dataset with
        /// its own Specific Character Set. The tree is then cached with its UIDs.
        /// </summary>
        private static void LoadStructureStepTwo(string PathToDICOM, DCXOBJ obj, bool ForEdit, XmlDocument doc, XmlElement elDoc, out string studyUID, out string seriesUID, out string instanceUID, out string sopClassUID)
        {

            if (obj.FileMetaInfoExists)
            {
                DCXELMIterator elIt_meta = obj.FileMetaInfo.iterator();
                LoadFromIterator(elIt_meta, doc, elDoc, ForEdit, "", true);
            }
            DCXELMIterator elIt = obj.iterator();
            string charset = DCXFunctions.GetElementValueAsString(obj, DICOM_TAGS_ENUM.SpecificCharacterSet, "");//charset
            XmlAttribute attUnicode = doc.CreateAttribute("UseUnicode");
            // "ISO_IR 192" is trimmed, has its space replaced and is upper-cased to "ISO_IR_192",
            // so it gives "true". "ISO_IR 100" or any multi-valued charset string gives "false".
            attUnicode.Value = (charset != null && charset.Trim() != "" && charset.Trim().Replace(" ", "_").ToUpper() == "ISO_IR_192") ? "true" : "false";
            elDoc.Attributes.Append(attUnicode);

            LoadFromIterator(elIt, doc, elDoc, ForEdit, charset);

            // The dataset iterator is a COM object and is released once loading is done.
            if (elIt != null) DICOMCommon.DCXFunctions.ReleaseComObject(elIt);

            studyUID = DCXFunctions.GetElementValueAsString(obj, DICOM_TAGS_ENUM.studyInstanceUID, "");//study uid
            seriesUID = DCXFunctions.GetElementValueAsString(obj, DICOM_TAGS_ENUM.SeriesInstanceUID, "");//series uid
            instanceUID = DCXFunctions.GetElementValueAsString(obj, DICOM_TAGS_ENUM.SOPInstanceUID, "");//sop uid
            sopClassUID = DCXFunctions.GetElementValueAsString(obj, DICOM_TAGS_ENUM.SOPClassUID, "");//sop class uid

            // Later loads of the same path return this cached entry until ClearStructures, a
            // forceReload or the end of the process.
            Structures.Add(new OneStructure(PathToDICOM, doc, studyUID, seriesUID, instanceUID, sopClassUID));
        }
        /// <summary>
        /// True for the eight numeric VRs: UL, US, SL, SS, FL, FD, DS and IS.
        /// </summary>
        static bool IfValueIsNumeric(VR_CODE cod)
        {
            if (cod == VR_CODE.VR_CODE_UL ||
                cod == VR_CODE.VR_CODE_US ||
                cod == VR_CODE.VR_CODE_SL ||
                cod == VR_CODE.VR_CODE_SS ||
                cod == VR_CODE.VR_CODE_FL ||
                cod == VR_CODE.VR_CODE_FD ||
                cod == VR_CODE.VR_CODE_DS ||
                cod == VR_CODE.VR_CODE_IS
                )
                return true;
            else
                return false;
        }
        /// <summary>
        /// Returns the display text of one element. Multi-valued numeric arrays are joined with
        /// backslashes, and other values are read as strings with charset decoding. When ForEdit is
        /// set and an OB/OW value array is as long as the element Length, the words are dumped to a
        /// file whose path is returned through FilePath. Any exception yields "".
        /// </summary>
        static string ExtractValue(DCXELM el, bool ForEdit, bool IsMeta, string charset, out string FilePath)
        {
            string str = "";
            FilePath = "";
            bool valueNotRetrived = false;
            try
            {
                if (el.ValueArray != null && IfValueIsNumeric(el.ValueRepresentation))
                {
                    float[] fa = el.ValueArray as float[];
                    int[] ia = el.ValueArray as int[];
                    ushort[] ua = el.ValueArray as ushort[];
                    // Only arrays with more than one value take this path. For int[]{512, 512} the
                    // result is "512\512", while a single value falls through to the string path
                    // below.
                    if ((fa != null && fa.Length > 1) ||
                        (ia != null && ia.Length > 1) ||
                        (ua != null && ua.Length > 1))
                    {
                        if (fa != null)
                        {
                            // Set once the joined string is built. The string path below runs only
                            // while it is still false.
                            valueNotRetrived = true;
                            for (int i = 0; i < fa.Length; i++)
                            {
                                if (i > 0)
                                    str += @"\";
                                str += fa[i].ToString();
                            }
                        }
                        else
                            if (ia != null)
                            {
                                valueNotRetrived = true;
                                for (int i = 0; i < ia.Length; i++)
                                {
                                    if (i > 0)
                                        str += @"\";
                                    str += ia[i].ToString();
                                }
                            }
                            else
                                if (ua != null)
                                {
                                    valueNotRetrived = true;
                                    for (int i = 0; i < ua.Length; i++)
                                    {
                                        if (i > 0)
                                            str += @"\";
                                        str += ua[i].ToString();
                                    }
                                }
                    }
                }
                if (!valueNotRetrived)
                {
                    bool ContinueFlag = (el.Value) != null;
                    // Binary OB/OW values are dumped only when loading for edit. Otherwise they
                    // are read through GetValueWithEncodingIfNeed like any other value.
                    if ((ContinueFlag & ForEdit) &&
                            (el.ValueRepresentation == VR_CODE.VR_CODE_OB ||
                             el.ValueRepresentation == VR_CODE.VR_CODE_OW))
                    {
                        if (el.ValueArray != null && el.Length != 0)
                        {
                            if ((el.ValueArray as ushort[]).Length != 0 && (el.ValueArray as ushort[]).Length == el.Length)
                                ContinueFlag = false;
                        }
                    }
                    if (ContinueFlag)
                    {
                        // Encoding is requested only when a nonblank charset is known.
                        str = DCXFunctions.GetValueWithEncodingIfNeed(el, charset != null && charset.Trim() != "", charset);
                    }
                    else
                    {
                        str = (el.Value) == null ? "" : el.Value.ToString();
                        // Meta elements, pixel data and the encapsulated document are never
                        // dumped, so only their Value.ToString() text is kept.
                        if (!IsMeta && el.Tag != 0x7FE00010 &&
                            el.Tag != 0x420011)
                        {
                            if (el.ValueRepresentation == VR_CODE.VR_CODE_OB || el.ValueRepresentation == VR_CODE.VR_CODE_OW)
                                if (el.ValueArray != null)
                                {
                                    ushort[] ar = el.ValueArray as ushort[];
                                    // Every dumped element gets a new folder named from local time
                                    // ("yyyyMMddhhmmssttt") plus a GUID with no dashes.
                                    BinaryFolder = Path.Combine(EditedFolder, DateTime.Now.ToString("yyyyMMddhhmmssttt") + "_" + Guid.NewGuid().ToString("N"));
                                    if (!Directory.Exists(BinaryFolder))
                                        Directory.CreateDirectory(BinaryFolder);
                                    // NodeId is increased only after ExtractValue returns, so the
                                    // file name equals the ID the node is about to get. For
                                    // example, "57.txt" belongs to the node with ID="57".
                                    FilePath = Path.Combine(BinaryFolder, NodeId.ToString() + ".txt");

                                    using (FileStream fs = new FileStream(FilePath, FileMode.OpenOrCreate, FileAccess.Write))
                                    {
                                        using (BinaryWriter bw = new BinaryWriter(fs))
                                        {
                                            foreach (ushort a in ar)
                                            {
                                                // BinaryWriter writes each ushort as two
                                                // little-endian bytes, so the file holds twice as
                                                // many bytes as the array has entries.
                                                bw.Write(a);
                                            }
                                        }
                                    }
                                }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A failure anywhere above, including while reading Value, yields an empty string
                // instead of an exception.
                str = "";
            }
            return str;
        }

        /// <summary>
        /// Appends one node under Alias for each element of the iterator. A sequence node is
        /// appended before its items are loaded, so IDs follow document pre-order.
        /// </summary>
        private static void LoadFromIterator(DCXELMIterator elIt, XmlDocument doc, XmlNode Alias, bool ForEdit, string charset, bool IsMeta = false)
        {
            DCXELM el = null;
            for (; !elIt.AtEnd(); elIt.Next())
            {
                el = elIt.Get();
                XmlNode node;
                string TagName;
                try
                {
                    TagName = ((DICOM_TAGS_ENUM)el.Tag).ToString();
                    if (char.IsDigit(TagName[0]))
                    {
                        TagName = "?";
                    }
                }
                catch (Exception)
                {
                    TagName = "?";
                }
                
                string str;
                string FilePath = "";
                // Called before the ID is taken from NodeId, which keeps the dump file name equal
                // to this node's ID.
                str = ExtractValue(el, ForEdit, IsMeta, charset, out FilePath);
                string nodeName = "Item";
                if (el.ValueRepresentation == VR_CODE.VR_CODE_SQ)
                {
                    nodeName = "Sequence";
                }
                node = doc.CreateNode(XmlNodeType.Element, nodeName, "");

                XmlAttribute att1 = doc.CreateAttribute("TagName");
                if (el.ValueRepresentation == VR_CODE.VR_CODE_SQ && Alias.Name != "DICOM")
                {
                    att1.Value = TagName;
                }
                else
                {
                    att1.Value = TagName;
                }
                node.Attributes.Append(att1);

                att1 = doc.CreateAttribute("IsMeta");
                att1.Value = IsMeta ? "true" : "false";
                node.Attributes.Append(att1);

                att1 = doc.CreateAttribute("ID");
                att1.Value = NodeId.ToString();
                node.Attributes.Append(att1);
                NodeId++;

                att1 = doc.CreateAttribute("Tag");
                att1.Value = el.Tag.ToString();
                node.Attributes.Append(att1);

                att1 = doc.CreateAttribute("Length");
                att1.Value = el.Length.ToString();
                node.Attributes.Append(att1);

                att1 = doc.CreateAttribute("VR");
                att1.Value = el.ValueRepresentation.ToString().Replace("VR_CODE_", "");
                node.Attributes.Append(att1);

                // BinaryPath is present only for values that ExtractValue dumped to a file.
                // InsertElement reads it when saving.
                if (FilePath != "")
                {
                    att1 = doc.CreateAttribute("BinaryPath");
                    att1.Value = FilePath;
                    node.Attributes.Append(att1);
                }


                if (el.ValueRepresentation != VR_CODE.VR_CODE_SQ)
                {
                    node.InnerText = str;
                    Alias.AppendChild(node);
                }
                else
                {
                    att1 = doc.CreateAttribute("IsSequenceItem");
                    att1.Value = "false";
                    node.Attributes.Append(att1);
                    Alias.AppendChild(node);
                    LoadSequence(el, doc, node, TagName, el.Tag.ToString(), el.Length.ToString(), ForEdit, charset);
                }
            }
        }
        /// <summary>
        /// Each item gets a "Sequence" child labelled Item[1], Item[2], and so on, carrying the
        /// sequence's Tag and Length, and its elements are loaded recursively. When the value is
        /// not a DCXOBJIterator, the sequence node is left with no items. Items loaded here carry
        /// no Added attribute.
        /// </summary>
        private static void LoadSequence(DCXELM elAlias, XmlDocument doc, XmlNode Alias, string SeqTagName, string SeqTag, string SeqLength,
            bool ForEdit,
            string charset)
        {
            DCXOBJIterator SeqIt = elAlias.Value as DCXOBJIterator;
            if (SeqIt == null) return;
            DCXOBJ obj = null;
            XmlNode node = Alias;
            int cnt = 1;
            for (; !SeqIt.AtEnd(); SeqIt.Next())
            {
                node = doc.CreateNode(XmlNodeType.Element, "Sequence", "");

                XmlAttribute att1 = doc.CreateAttribute("IsMeta");
                att1.Value = "false";
                node.Attributes.Append(att1);

                att1 = doc.CreateAttribute("ID");
                att1.Value = NodeId.ToString();
                node.Attributes.Append(att1);
                NodeId++;

                att1 = doc.CreateAttribute("IsSequenceItem");
                att1.Value = "true";
                node.Attributes.Append(att1);

                att1 = doc.CreateAttribute("TagName");
                att1.Value = "Item[" + cnt.ToString() + "]";
                node.Attributes.Append(att1);

                att1 = doc.CreateAttribute("Tag");
                att1.Value = SeqTag;
                node.Attributes.Append(att1);

                att1 = doc.CreateAttribute("Length");
                att1.Value = SeqLength;
                node.Attributes.Append(att1);

                att1 = doc.CreateAttribute("VR");
                att1.Value = "SQ";
                node.Attributes.Append(att1);

                Alias.AppendChild(node);
                cnt++;

                obj = SeqIt.Get();
                DCXELMIterator elIt = obj.iterator();
                LoadFromIterator(elIt, doc, node, ForEdit, charset);
                // Releases each item's element iterator once its contents are in the tree.
                if (elIt != null) DICOMCommon.DCXFunctions.ReleaseComObject(elIt);
            }
        }
        public static string GetXPath(XmlNode node)
        {
            string path = "";
            while (node != null && node.Name != "DICOM")
            {
                string name = node.Attributes["TagName"].Value;
                int cnt = 0;
                XmlNode ns = node;
                while (ns != null)
                {
                    string TagName1 = ns.Attributes["TagName"].Value;
                    if (TagName1 == name)
                        cnt++;
                    ns = ns.PreviousSibling;
                }
                path = string.Format("{0}[@TagName=\"{1}\"][{2}]/{3}", node.Name, name, cnt, path);
                node = node.ParentNode;
            }
            // The innermost step leaves a trailing '/', which this trim removes.
            return ("DICOM/" + path).Trim(new char[] { '/' });
        }
        /// <summary>
        /// Marks the given node itself, then each ancestor, with ChildEdited="true", stopping below
        /// the root. It stops early at the first node already marked "true", because that node's
        /// ancestors were marked when it was.
        /// </summary>
        public static void MarkParentsAsChildEdited(XmlNode pNode)
        {
            while (pNode != null && pNode.Name != "DICOM")
            {
                XmlAttribute att = pNode.Attributes["ChildEdited"];
                if (att == null)
                {
                    att = pNode.OwnerDocument.CreateAttribute("ChildEdited");
                    att.Value = "true";
                    pNode.Attributes.Append(att);
                }
                else
                {
                    if (att.Value != null && att.Value == "true")
                        break;
                    att.Value = "true";
                }
                pNode = pNode.ParentNode;
            }
        }
        /// <summary>
        /// Adds Added="true" to the node and, recursively, to every descendant node. Text nodes
        /// have a null Attributes collection, so the null-conditional call skips them.
        /// </summary>
        public static void MarkNodeAndChildrenAsAdded(XmlNode pNode)
        {
            XmlAttribute att;
            att = pNode.OwnerDocument.CreateAttribute("Added");
            att.Value = "true";
            pNode.Attributes?.Append(att);

            foreach (XmlNode child in pNode.ChildNodes)
            {
                MarkNodeAndChildrenAsAdded(child);
            }
        }
    }
}
