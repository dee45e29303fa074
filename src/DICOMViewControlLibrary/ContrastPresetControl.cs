/*
 * Contrast window presets. PresetEntry holds a name with integer WC and WW values, and PresetsList
 * keeps the entries and converts them to and from PRESET XML elements. ContrastPresetControl shows
 * one entry as a clickable row. The row does no work itself: clicking, editing and deleting call
 * delegates supplied by the owner, which receives either the control or the WW/WC pair.
 */
using DICOMCommon;
using DICOMViewControlLibrary;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace DICOMViewControlLibrary
{
    public partial class ContrastPresetControl : UserControl
    {
        private PresetEntry _PresetEntry;
        private DeletePreset _DeletePreset;
        private EditPreset _EditPreset;
        private Label lblPreset;
        private Button btnEdirRemoteApplication;
        private Button btnDeleteRemoteApplication;
        /// <summary>
        /// Handlers can be replaced after construction; a null handler makes the matching button do
        /// nothing.
        /// </summary>
        public DeletePreset DeletePresetHandler { get { return _DeletePreset; } set { _DeletePreset = value; } }
        public EditPreset EditPresetHandler { get { return _EditPreset; } set { _EditPreset = value; } }
        public PresetEntry MyEntry { get { return _PresetEntry; } }

        private SelectPreset _SelectPreset = null;
        /// <summary>
        /// Leaves the entry and all handlers null; only the designer layout is built.
        /// </summary>
        public ContrastPresetControl()
        {
            InitializeComponent();
        }

        public ContrastPresetControl(PresetEntry e, SelectPreset pSelectPreset, DeletePreset pDeletePreset, EditPreset pEditPreset)
        {
            _PresetEntry = e;
            _SelectPreset = pSelectPreset;
            _DeletePreset = pDeletePreset;
            _EditPreset = pEditPreset;

            InitializeComponent();

            RebuildFromEntry();
        }

        /// <summary>
        /// The label reads Name: WC/WW. For example, an entry named Lung with WC -600 and WW 1500
        /// shows "Lung: -600/1500". Call this again after the entry's values change.
        /// </summary>
        public void RebuildFromEntry()
        {
            lblPreset.Text = _PresetEntry.Name + ": " + _PresetEntry.WC + "/" + _PresetEntry.WW;
        }

        private void lblPreset_MouseEnter(object sender, EventArgs e)
        {
            // Highlights the row while the pointer is over the label; MouseLeave restores the
            // designer's WhiteSmoke.
            this.BackColor = Color.Yellow;
        }

        private void lblPreset_MouseLeave(object sender, EventArgs e)
        {
            this.BackColor = Color.WhiteSmoke;
        }

        private void lblPreset_Click(object sender, EventArgs e)
        {
            // Passes WW first, then WC.
            if (_SelectPreset != null)
                _SelectPreset(this._PresetEntry.WW, this._PresetEntry.WC);
        }

        private void btnDeleteRemoteApplication_Click(object sender, EventArgs e)
        {
            if (_DeletePreset != null) _DeletePreset(this);
        }

        private void btnEdirRemoteApplication_Click(object sender, EventArgs e)
        {
            if (_EditPreset != null) _EditPreset(this);
        }
    }

    public class PresetEntry
    {
        public string Name;
        public int WC;
        public int WW;
        /// <summary>
        /// Reads the NAME, WC and WW child elements; a missing element or non-integer text makes
        /// construction throw.
        /// </summary>
        public PresetEntry(XmlNode n)
        {
            XmlNode nameNode = n.SelectSingleNode("NAME");
            Name = nameNode.InnerText;
            nameNode = n.SelectSingleNode("WC");
            WC = Convert.ToInt32(nameNode.InnerText);
            nameNode = n.SelectSingleNode("WW");
            WW = Convert.ToInt32(nameNode.InnerText);
        }

        /// <summary>
        /// Parameters are ordered name, WW, WC, the reverse of the label's WC/WW order.
        /// </summary>
        public PresetEntry(string pName, int pWW, int pWC)
        {
            Name = pName;
            WC = pWC;
            WW = pWW;
        }
    }

    public class PresetsList
    {
        private List<PresetEntry> _Entries;
        public List<PresetEntry> Entries { get { return _Entries; } }

        public PresetsList()
        {
            _Entries = new List<PresetEntry>();
        }
        /// <summary>
        /// Builds one entry for each PRESET child of the root element, in document order.
        /// </summary>
        public PresetsList(XmlDocument doc)
        {
            _Entries = new List<PresetEntry>();
            XmlNodeList nl = doc.DocumentElement.SelectNodes("PRESET");
            foreach (XmlNode n in nl)
            {
                _Entries.Add(new PresetEntry(n));
            }
        }

        /// <summary>
        /// Returns null without adding when an entry already has exactly this name
        /// (case-sensitive), so names stay unique.
        /// </summary>
        public PresetEntry AddNewPreset(string nameToAdd, int WW, int WC)
        {
            foreach (PresetEntry e in _Entries)
            {
                if (e.Name == nameToAdd) return null;
            }
            PresetEntry result = new PresetEntry(nameToAdd, WW, WC); Entries.Add(result);
            return result;
        }

        public void DeleteEntry(string NameToDelete)
        {
            foreach (PresetEntry e in _Entries)
            {
                if (e.Name == NameToDelete)
                {
                    Entries.Remove(e);
                    // Only the first match is removed; returning at once also keeps the foreach
                    // from going on over the changed list.
                    return;
                }
            }
        }

        /// <summary>
        /// Appends one PRESET element per entry to the document's existing root element, which the
        /// caller must create first. WW is written before WC, which does not matter to the reader
        /// because it selects children by name.
        /// </summary>
        public void CreatePresetNodes(XmlDocument doc)
        {
            XmlNode n, subNode;
            foreach (PresetEntry e in _Entries)
            {
                n = doc.CreateElement("PRESET");
                subNode = doc.CreateElement("NAME");
                subNode.InnerText = e.Name;
                n.AppendChild(subNode);
                subNode = doc.CreateElement("WW");
                subNode.InnerText = e.WW.ToString();
                n.AppendChild(subNode);
                subNode = doc.CreateElement("WC");
                subNode.InnerText = e.WC.ToString();
                n.AppendChild(subNode);
                doc.DocumentElement.AppendChild(n);
            }
        }
    }
}
