/*
 * Flattens a DICOM object opened from a file into a DataTable, one row per element. Callers can
 * add, duplicate and delete rows, and the rows are written back into the object and saved. Nesting
 * lives only in text: a nested row's "Tag enum" holds item numbers such as "1>2> (0008,0100)", the
 * count of '>' is its depth, and nested rows follow their SQ row in pre-order. LoadTemplate must
 * run first, since it creates the object that deletion and saving change. Deletions strip whole
 * top-level elements from the object at once; added rows reach it only when saved.
 */
using System;
using System.Collections.Generic;
using DICOMCommon;
using rzdcxLib;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Linq;

namespace DICOMViewerDAL
{
    public class TagsListHandler
    {
        /// <summary>
        /// Object filled by LoadTemplate; deletions remove elements from it directly, and saving
        /// writes the rows into it.
        /// </summary>
        private DCXOBJ origObj = null;
        
        private bool _ForViewer;
        private DataTable t;
        /// <summary>
        /// Next value for the RowIndex column; reset to 0 on load and raised for every added row.
        /// </summary>
        private int _RowIndex;

        /// <summary>
        /// Forces a save after a deletion even when no row is left to write.
        /// </summary>
        private bool _TagDeleted = false;
        /// <summary>
        /// Stays true after a load only when the dataset gave no element rows.
        /// </summary>
        private bool _EmptyFile = false;

        public DataTable TagsTable {  get { return t; } }

        private bool _ReadOnly = false;
        /// <summary>
        /// Only the Value column follows this flag; the constructor fixes the other columns as
        /// read-only.
        /// </summary>
        public bool ReadOnly 
        { 
            get { return _ReadOnly; }
            set
            {
                _ReadOnly = value;
                SetOneColumnReadOnlyState("Value", value);
            }
        }

        /// <summary>
        /// Returns the element's value as text, or "N/A" when the element or its value is null or
        /// the COM call throws.
        /// </summary>
        public static string TryGetString(DCXOBJ obj, DICOM_TAGS_ENUM tag)
        {
            try
            {
                var v = obj.getElementByTag((int)tag);

                if ((v != null) && (v.Value != null))
                    return obj.getElementByTag((int)tag).Value.ToString();

                return "N/A";
            }
            catch (COMException)
            {
                return "N/A";
            }
        }

        /// <summary>
        /// Builds a tag number from hex group and element text: "0010" and "0020" give 0x00100000 +
        /// 0x0020 = 0x00100020. Both blank gives -1, one blank part counts as 0, and any parse
        /// error gives 0.
        /// </summary>
        public static int ConvertTagToInteger(string part1, string part2)
        {
            if(part1.Trim() == "" && part2.Trim() == "")
            {
                return -1;
            }

            string f = part1;
            string s = part2;

            int result = 0;
            try
            {
                int groupInt = 0;
                if (f.Trim() != "")
                {
                    groupInt = Convert.ToInt32(f + "0000", 16);
                }
                int elementInt = 0;
                if (s.Trim() != "")
                {
                    elementInt = Convert.ToInt32(s, 16);
                }
                result = groupInt + elementInt;
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Every column except Value is read-only. A read-only column only refuses changes once its
        /// row is in the table, so new rows can still be filled before Add; code that edits rows
        /// already added lifts the flag first.
        /// </summary>
        public TagsListHandler()
        {
            t = new DataTable("TEMPLATE");
            t.Columns.Add(new DataColumn("Tag enum", typeof(string)));
            t.Columns.Add(new DataColumn("Tag name", typeof(string)));
            t.Columns.Add(new DataColumn("Value", typeof(string)));
            t.Columns.Add(new DataColumn("Length", typeof(string)));
            t.Columns.Add(new DataColumn("VR", typeof(string)));
            t.Columns.Add(new DataColumn("RowIndex", typeof(int)));
            t.Columns.Add(new DataColumn("MetaInfo", typeof(bool)));
            t.Columns.Add(new DataColumn("ParentName", typeof(string)));

            this.SetOneColumnReadOnlyState("Tag enum", true);
            this.SetOneColumnReadOnlyState("Tag name", true);
            this.SetOneColumnReadOnlyState("Length", true);
            this.SetOneColumnReadOnlyState("VR", true);
            this.SetOneColumnReadOnlyState("RowIndex", true);
            this.SetOneColumnReadOnlyState("MetaInfo", true);
            this.SetOneColumnReadOnlyState("ParentName", true);
        }

        public void SetOneColumnReadOnlyState(string ClmName, bool ReadOnlyState)
        {
            t.Columns[ClmName].ReadOnly = ReadOnlyState;
        }

        /// <summary>
        /// Returns the table position of the nearest earlier SQ row at any depth, or -1.
        /// </summary>
        public int FindParentSequenceRowIndex(int MyIndex)
        {
            for (int i = MyIndex - 1; i >= 0; i--)
            {
                if (t.Rows[i]["VR"].ToString() == "SQ")
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Adds an empty row for TagEnum, using a fresh DCXELM only to read its default VR and
        /// length. With ParentRowIdx -1 the row goes at the end, at top level. Otherwise
        /// ParentRowIdx is an SQ row's RowIndex, and the row joins that sequence's last item, or
        /// starts a new item if that item already holds the same tag. Returns the new RowIndex; the
        /// DICOM object is untouched until DICOMObjectSaveTags.
        /// </summary>
        public int AddTag(int TagEnum, int ParentRowIdx)
        {
            DCXELM newel = new DCXELM();
            newel.Init(TagEnum);

            DataRow t1 = t.NewRow();

            string TagStr = newel.Tag.ToString("X8");
            
            // Splits the 8 hex digits into "(group,element)", e.g. "(0008,0100)".
            t1["Tag enum"] = "(" + TagStr.Substring(0, 4) + "," + TagStr.Substring(4, 4) + ")";
            t1["Tag name"] = ((DICOM_TAGS_ENUM)newel.Tag).ToString();
            t1["Value"] = "";
            t1["Length"] = newel.Length.ToString();
            // Keeps only the VR letters: VR_CODE_SQ becomes SQ.
            t1["VR"] = newel.ValueRepresentation.ToString().Replace("VR_CODE_", "");
            t1["MetaInfo"] = false;

            if (ParentRowIdx == -1)
            {
                t1["RowIndex"] = _RowIndex;
                t.Rows.Add(t1);
            }
            else
            {
                int fullTableIdx = FindRowInFullTable(ParentRowIdx);

                // The parent's depth is its count of '>'; its direct children are one deeper.
                int myLevel = t.Rows[fullTableIdx]["Tag enum"].ToString().Count(c => c == '>');

                string parentPrefix = "";
                if (myLevel > 0)
                {
                    // Name prefix of a nested parent, e.g. " 1>", used when the sequence has no
                    // items yet.
                    parentPrefix = GetPrefix(t.Rows[fullTableIdx]["Tag name"].ToString());
                }

                int addHere = -1;
                string nextLinePrefix = "";
                string oldPrefix = "";
                
                bool oldChildPrefix = false;

                // Scans the parent's subtree. It stops at the first row no deeper than the parent,
                // which is the insert point. For direct children it keeps the last item prefix and
                // whether that item already holds this tag.
                for (int j = fullTableIdx + 1; j < t.Rows.Count ; j++)
                {
                    int otherLevel = t.Rows[j]["Tag enum"].ToString().Count(c => c == '>');
                    if (otherLevel <= myLevel)
                    {
                        addHere = j;
                        break;
                    }

                    // Rows inside a nested sequence belong to a child item and give no prefix.
                    if (otherLevel > myLevel + 1)
                        continue;

                    nextLinePrefix = t.Rows[j]["Tag enum"].ToString();
                    string tag = GetPrefix(t.Rows[j]["Tag name"].ToString());

                    // A new prefix means a new item, so the flag only describes the last item.
                    if (oldPrefix != tag)
                    {
                        oldChildPrefix = false;
                        oldPrefix = tag;
                    }

                    if (nextLinePrefix.Contains(t1["Tag enum"].ToString()))
                    {
                        oldChildPrefix = true;
                    }
                }

                string tagPref = oldPrefix;

                // Starts the next item by adding one to the last item number: " 1>" gives " 2>",
                // and "  1>2>" gives "  1>3>".
                if (oldChildPrefix == true)
                {
                    int i = oldPrefix.LastIndexOf(">");
                    string seqNum = oldPrefix.Substring(0, i);

                    int j = seqNum.LastIndexOf(">");
                    if (j >= 0)
                        seqNum = seqNum.Substring(j + 1);

                    tagPref = oldPrefix.Substring(0, i - seqNum.Trim().Length) + (Convert.ToInt32(seqNum) + 1).ToString() + ">";
                }

                // The sequence has no items yet, so this is its first item: " 1>" at top level, or
                // "  1>1>" under a parent named " 1> ...", the same spacing the loader uses.
                if (tagPref == "")
                {
                    tagPref = " " + parentPrefix + "1>";
                }

                tagPref = tagPref + " ";

                // Tag enum drops the leading spaces ("1> (0008,0100)") while Tag name keeps them,
                // as loaded rows do.
                t1["Tag enum"] = tagPref.TrimStart() + t1["Tag enum"]?.ToString();
                t1["Tag name"] = tagPref + t1["Tag name"]?.ToString();
                t1["ParentName"] = t.Rows[fullTableIdx]["Tag name"].ToString();

                // Inserting inside the table raises the RowIndex of every later row by one. The
                // read-only flag is lifted for this because those rows are already in the table.
                if (addHere > 0)
                {
                    t1["RowIndex"] = addHere;
                    t.Rows.InsertAt(t1, addHere);

                    t.Columns["RowIndex"].ReadOnly = false;
                    for (int x = addHere + 1; x < t.Rows.Count; x++)
                        t.Rows[x]["RowIndex"] = Convert.ToInt32(t.Rows[x]["RowIndex"]) + 1;
                    t.Columns["RowIndex"].ReadOnly = true;
                }
                else
                {
                    // The parent's subtree runs to the end of the table, so the row is appended.
                    t1["RowIndex"] = _RowIndex;
                    t.Rows.Add(t1);
                }
            }

            _RowIndex++;

            if (newel != null)
                DICOMCommon.DCXFunctions.ReleaseComObject(newel);

            return Convert.ToInt32(t1["RowIndex"]);
        }

        /// <summary>
        /// Returns everything up to and including the last '&gt;': "  1&gt;2&gt; PatientName" gives
        /// "  1&gt;2&gt;", and a top-level name gives "".
        /// </summary>
        private string GetPrefix(string FromRow)
        {
            int l = FromRow.LastIndexOf(">");
            if (l >= 0)
                return FromRow.Substring(0, l+1);
            else
                return "";
        }

        /// <summary>
        /// Maps a RowIndex value to the row's position in t.Rows, skipping deleted rows because
        /// their values cannot be read. If no row matches, the value itself is used as the
        /// position.
        /// </summary>
        private int FindRowInFullTable(int OrigRowIndex)
        {
            int fullTableIdx = OrigRowIndex;

            for (int i = 0; i < t.Rows.Count; i++)
            {
                if (t.Rows[i].RowState == DataRowState.Deleted)
                    continue;

                if (Convert.ToInt32(t.Rows[i]["RowIndex"]) == OrigRowIndex)
                {
                    fullTableIdx = i;
                    break;
                }
            }

            return fullTableIdx;
        }

        /// <summary>
        /// Copies the row at OrigRowIndex and every deeper row after it, then inserts the copies
        /// right after that block (addHere + i keeps their order) or at the end. The copies keep
        /// every column value, including RowIndex and item prefixes. Only the table changes, and
        /// AcceptChanges then marks all rows unchanged.
        /// </summary>
        public void DuplicateSequence(int OrigRowIndex)
        {
            List<DataRow> rowsList = new List<DataRow>();

            int fullTableIdx = FindRowInFullTable(OrigRowIndex);

            rowsList.Add(t.Rows[fullTableIdx]);

            int myLevel = t.Rows[fullTableIdx]["Tag enum"].ToString().Count(c => c == '>');

            int addHere = -1;

            for(int i = fullTableIdx+1; i < t.Rows.Count; i++)
            {
                int otherLevel = t.Rows[i]["Tag enum"].ToString().Count(c => c == '>');
                if (otherLevel <= myLevel)
                {
                    addHere = i;
                    break;
                }
                rowsList.Add(t.Rows[i]);
            }

            for (int i = 0; i < rowsList.Count; i++)
            {
                DataRow t2 = t.NewRow();
                t2.ItemArray = rowsList[i].ItemArray.Clone() as object[];

                if (addHere > 0)
                    t.Rows.InsertAt(t2, addHere + i);
                else
                    t.Rows.Add(t2);
            }

            t.AcceptChanges();
        }

        /// <summary>
        /// Marks the row as deleted, and for an SQ row its whole subtree too. Nested SQ rows
        /// recurse with Accept false, so only the outer call commits. Rows already deleted by the
        /// recursion are skipped because their values can no longer be read. With Accept true,
        /// AcceptChanges removes the deleted rows from t.Rows.
        /// </summary>
        public void DeleteTag(int OrigRowIndex, bool Accept)
        {
            int fullTableIdx = FindRowInFullTable(OrigRowIndex);

            int myLevel = t.Rows[fullTableIdx]["Tag enum"].ToString().Count(c => c == '>');

            if (t.Rows[fullTableIdx]["VR"].ToString() == "SQ")
            {
                for (int i = fullTableIdx + 1; i < t.Rows.Count; i++)
                {
                    if(t.Rows[i].RowState == DataRowState.Deleted)
                    {
                        continue;
                    }

                    int otherLevel = t.Rows[i]["Tag enum"].ToString().Count(c => c == '>');
                    if (otherLevel <= myLevel)
                    {
                        break;
                    }
                    if (t.Rows[i]["VR"].ToString() == "SQ")
                    {
                        DeleteTag(Convert.ToInt32(t.Rows[i]["RowIndex"]), false);
                    }
                    else
                    {
                        t.Rows[i].Delete();
                    }
                }
            }

            // Set so that the next save writes the file even with no rows left.
            _TagDeleted = true;
            DeleteFromDICOM(t.Rows[fullTableIdx]);

            t.Rows[fullTableIdx].Delete();

            if (Accept) t.AcceptChanges();

            // Only raises the counter, to at least the remaining row count.
            _RowIndex = Math.Max(_RowIndex, t.Rows.Count);
        }

        /// <summary>
        /// A top-level row removes its own tag from origObj. A nested row instead removes its
        /// top-level ancestor sequence, which DICOMObjectSaveTags later rebuilds from the remaining
        /// rows. Nothing is removed when no ancestor is found.
        /// </summary>
        private void DeleteFromDICOM(DataRow rowToDelete)
        {
            int tag = GetTagFromRow(rowToDelete);
            if(rowToDelete["Tag enum"].ToString().Contains(">"))
            {
                int parentIndex = FindParentSequence(Convert.ToInt32(rowToDelete["RowIndex"]));
                if (parentIndex == -1)
                    return;
                DeleteFromDICOM(t.Rows[parentIndex]);
            }
            else
            {
                origObj.RemoveElement(tag);
            }
            
        }

        /// <summary>
        /// Treats fromRowIndex as a table position and walks back to the nearest live SQ row. While
        /// that row is itself nested, the walk repeats from it, so the result is the position of
        /// the enclosing top-level SQ row, or -1.
        /// </summary>
        private int FindParentSequence(int fromRowIndex)
        {
            for(int i = fromRowIndex - 1; i >= 0; i--)
            {
                if (t.Rows[i].RowState == DataRowState.Deleted)
                    continue;

                if(t.Rows[i]["VR"].ToString() == "SQ")
                {
                    if (t.Rows[i]["Tag enum"].ToString().Contains(">"))
                    {
                        return FindParentSequence(Convert.ToInt32(t.Rows[i]["RowIndex"]));
                    }
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Writes a new empty DCXOBJ to PathToOriginal, then loads that file without a message box,
        /// so the table and origObj start empty.
        /// </summary>
        public void ResetToEmptyDICOM(string PathToOriginal)
        {
            if (origObj != null) 
                DICOMCommon.DCXFunctions.ReleaseComObject(origObj);
            origObj = new DCXOBJ();
            origObj.saveFile(PathToOriginal);

            LoadTemplate(PathToOriginal, false, false, false, false);
        }

        /// <summary>
        /// If the file fails to open, the error is shown when ShowMessage is set and loading goes
        /// on with the empty object. Meta information rows, when asked for and present, come first
        /// and are flagged MetaInfo so that saving skips them.
        /// </summary>
        public void LoadTemplate(string PathToFile, bool IsForViewer, bool ShowMeta, bool UseUnicode, bool ShowMessage = true)
        {
            if (origObj != null)
                DICOMCommon.DCXFunctions.ReleaseComObject(origObj);
            origObj = new DCXOBJ();
            try
            {
                origObj.openFile(PathToFile);
            }
            catch (Exception ex)
            {
                if (ShowMessage)
                    MessageBox.Show(ex.Message);
            }
            _TagDeleted = false;

            _RowIndex = 0;
            t.Rows.Clear();
            // Tag name must be writable while loading, because an SQ row gets its name, with the
            // item count, only after it is in the table.
            SetOneColumnReadOnlyState("Tag name", false);

            _ForViewer = IsForViewer;

            // LoadFromDCXObject sets this to false for each dataset element, so it stays true only
            // if the dataset gave none.
            _EmptyFile = true;

            if (ShowMeta && origObj.FileMetaInfoExists)
            {
                LoadFromDCXObject(origObj.FileMetaInfo, string.Empty, 0, true, "", false);
            }

            LoadFromDCXObject(origObj, string.Empty, 0, false, "", UseUnicode);

            if (_EmptyFile)
            {
                // An empty dataset is replaced by a fresh object.
                origObj = new DCXOBJ();
            }

            // Marks loaded rows as unchanged, so a later Delete leaves them in t.Rows as Deleted
            // until changes are accepted.
            t.AcceptChanges();
            SetOneColumnReadOnlyState("Tag name", true);
        }

        /// <summary>
        /// Writes every live, non-meta, top-level row into origObj and saves to FileName. Nested
        /// rows are skipped here and reach the object through their top-level SQ row, which
        /// InsertSequenceToDICOM rebuilds. PixelData and EncapsulatedDocument rows are not written,
        /// so the object keeps its own elements. Any error is rethrown as a plain Exception holding
        /// only the message.
        /// </summary>
        public void DICOMObjectSaveTags(string FileName, bool UseUnicode)
        {
            int index = -1;

            try
            {
                int NumChanges = 0;
                foreach (DataRow r1 in t.Rows)
                {
                    // The row's position in t.Rows, raised before any skip so it keeps step with
                    // the loop.
                    index++;
                    
                    if (Convert.ToBoolean(r1["MetaInfo"])) continue;

                    if (r1.RowState == DataRowState.Deleted)
                    {
                        continue;
                    }

                    // Counts every live non-meta row, changed or not, so any such row causes a
                    // save.
                    NumChanges++;

                    if (r1["Tag enum"].ToString().Contains(">"))
                    {
                        continue;
                    }

                    if (r1["VR"].ToString() == "SQ")
                    {
                        InsertSequenceToDICOM(origObj, index, 0, UseUnicode);
                        continue;
                    }

                    if ((r1["Tag name"].ToString() == "PixelData") || (r1["Tag name"].ToString() == "EncapsulatedDocument"))
                    {
                        continue;
                    }

                    DCXFunctions.InsertElement(origObj, (DICOM_TAGS_ENUM)GetTagFromRow(r1), UseUnicode, r1["Value"].ToString());
                }

                if (NumChanges > 0 || _TagDeleted)
                {
                    _TagDeleted = false;
                    origObj.saveFile(FileName);
                }
            }
            catch (Exception ex2)
            {
                throw new Exception(ex2.Message);
            }
        }

        /// <summary>
        /// Builds a sequence element from the rows after position rowIndx that are deeper than
        /// Level. Direct children (depth Level + 1) are grouped into item objects by item number;
        /// when the number changes, the finished item is added to the iterator and a new one
        /// begins. Direct SQ children recurse into the current item with Level + 1, and deeper rows
        /// are left to that recursion. The iterator becomes the value of a new element with the
        /// sequence's tag, inserted into obj.
        /// </summary>
        private void InsertSequenceToDICOM(DCXOBJ obj, int rowIndx, int Level, bool UseUnicode)
        {
            DCXOBJIterator iterator = new DCXOBJIterator();
             int seqTag = GetTagFromRow(t.Rows[rowIndx]);

            DCXOBJ tempContainer = new DCXOBJ();

            int currIndex = 1;

            for (int i = rowIndx + 1; i < t.Rows.Count; i++)
            {
                int otherLevel = t.Rows[i]["Tag enum"].ToString().Count(c => c == '>');
                if (otherLevel <= Level)
                {
                    break;
                }

                if (otherLevel == Level + 1)
                {
                    // The item number is the text between the last two '>': "1>2> (0008,0100)"
                    // gives 2, and "1> (0008,0100)" gives 1.
                    int e = t.Rows[i]["Tag enum"].ToString().LastIndexOf(">");
                    string part1 = t.Rows[i]["Tag enum"].ToString().Substring(0, e);

                    e = part1.ToString().LastIndexOf(">");
                    if (e >= 0)
                        part1 = part1.Substring(e+1).Trim();

                    int curL = Convert.ToInt32(part1);

                    if (curL != currIndex)
                    {
                        iterator.Insert(tempContainer);
                        tempContainer = new DCXOBJ();
                        currIndex = curL;
                    }
                }

                if (otherLevel == Level + 1 && t.Rows[i]["VR"].ToString() == "SQ")
                {
                    InsertSequenceToDICOM(tempContainer, i, Level + 1, UseUnicode);
                }
                else
                {
                    if (otherLevel > Level + 1)
                        continue;

                    DCXFunctions.InsertElement(tempContainer, (DICOM_TAGS_ENUM)GetTagFromRow(t.Rows[i]), UseUnicode, t.Rows[i]["Value"].ToString());
                }
            }

            iterator.Insert(tempContainer);

            DCXELM newel = new DCXELM();
            newel.Init(seqTag);
            newel.Value = iterator; 

            obj.insertElement(newel);
        }

        /// <summary>
        /// Drops any item prefix and the punctuation, then parses hex: "1&gt; (0008,0100)" gives
        /// 0x00080100.
        /// </summary>
        private int GetTagFromRow(DataRow r)
        {
            string t1 = r["Tag enum"].ToString();
            int i = t1.LastIndexOf(">");
            if(i >= 0)
            {
                t1 = t1.Substring(i + 1).Trim();
            }
            t1 = t1.Replace("(", "").Replace(",", "").Replace(")", "");

            return Convert.ToInt32(t1, 16);
        }

        /// <summary>
        /// Adds one row per element of obj, in iteration order. Level and idx build the prefix: top
        /// level passes "" and 0 for none. Inside a sequence, Level is " " plus the parent's prefix
        /// and idx is the 1-based item number, so item 2 of a top-level sequence gives "2&gt;
        /// (gggg,eeee)" in Tag enum and " 2&gt; Name" in Tag name. SQ rows are added before their
        /// items and get their "(N items)" name afterwards. An element that throws gets no row.
        /// </summary>
        private void LoadFromDCXObject(DCXOBJ obj, string Level, int idx, bool MetaInfo, string ParentName, bool UseUnicode)
        {
            DCXELMIterator it = obj.iterator();
            DCXELM elem = null;
            while (!it.AtEnd())
            {
                try
                {
                    elem = it.Get();

                    DataRow t1 = t.NewRow();
                    
                    t1["MetaInfo"] = MetaInfo;
                    _EmptyFile = MetaInfo;

                    t1["RowIndex"] = _RowIndex;
                    t1["ParentName"] = ParentName;

                    string TagStr = elem.Tag.ToString("X8");
                    TagStr = "(" + TagStr.Substring(0, 4) + "," + TagStr.Substring(4, 4) + ")";

                    string indexStyleVal = string.Empty;
                    if (Level != string.Empty && idx > 0)
                    {
                        indexStyleVal = Level + idx.ToString() + ">";
                    }

                    t1["Tag enum"] = (indexStyleVal + " " + TagStr).TrimStart();

                    string pref = ((indexStyleVal != string.Empty) ? indexStyleVal + " " : "");

                    string TagAtt = pref + ((DICOM_TAGS_ENUM)elem.Tag).ToString();

                    t1["VR"] = elem.ValueRepresentation.ToString().Replace("VR_CODE_", "");

                    t1["Length"] = elem.Length.ToString();

                    if (elem.ValueRepresentation == VR_CODE.VR_CODE_SQ)
                    {
                        t.Rows.Add(t1);

                        _RowIndex++;
                        var SeqObj = elem.Value as DCXOBJIterator;
                        int count = 0;

                        if (SeqObj != null)
                        {
                            count = LoadFromDCXIterator(SeqObj, " " + indexStyleVal, MetaInfo, ParentName + TagAtt, UseUnicode);
                        }

                        t1["Tag name"] = TagAtt + " (" + count + " items)";

                        if (SeqObj != null) DICOMCommon.DCXFunctions.ReleaseComObject(SeqObj);
                    }
                    else
                    {
                        t1["Tag name"] = TagAtt;
                        t1["Value"] = DCXFunctions.GetValueWithEncodingIfNeed(elem, UseUnicode, "");
                        
                        t.Rows.Add(t1);
                        _RowIndex++;
                    }
                }
                catch(Exception ex)
                {
                    var m = ex.Message;
                }

                it.Next();
            }

            if (it != null)
                DICOMCommon.DCXFunctions.ReleaseComObject(it);
        }

        /// <summary>
        /// Loads each item of a sequence with its 1-based number and returns the number of items.
        /// </summary>
        private int LoadFromDCXIterator(DCXOBJIterator objIt, string Level, bool MetaInfo, string ParentName, bool UseUnicode)
        {
            DCXOBJ nextObj = null;

            int count = 0;
            while (!objIt.AtEnd())
            {
                nextObj = objIt.Get();
                count++;
                LoadFromDCXObject(nextObj, Level, count, MetaInfo, ParentName, UseUnicode);
                objIt.Next();
            }

            if (nextObj != null)
                DICOMCommon.DCXFunctions.ReleaseComObject(nextObj);

            return count;
        }
    }
}
