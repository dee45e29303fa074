/*
 * Keeps the contrast presets in memory and writes every change to the XML file at the configured
 * path. The constructor loads that file, or starts with an empty list when the file is absent.
 */
using System;
using System.IO;
using System.Xml;
using DICOMViewControlLibrary;
using DICOMCommon;

namespace DICOMViewControlLibrary
{
    public class ContrastPresetsHandler
    {
        private PresetsList _PresetsList;
        public PresetsList PresetsList { get { return _PresetsList; } }
        public ContrastPresetsHandler()
        {
            String fname = GlobalObjects.specialPaths.ContrastPresetsXML;
            if (File.Exists(fname))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(fname);
                _PresetsList = new PresetsList(doc);
            }
            else _PresetsList = new PresetsList();
        }

        /// <summary>
        /// Writes the file only when the name was new; a duplicate returns null and leaves the file
        /// unchanged.
        /// </summary>
        public PresetEntry AddNewPreset(string Name, int WW, int WC)
        {
            PresetEntry result = _PresetsList.AddNewPreset(Name, WW, WC);
            if (result != null)
                SaveToFile();
            return result;
        }

        public void DeleteEntry(string Name)
        {
            _PresetsList.DeleteEntry(Name);
            // Saves even when no entry had that name.
            SaveToFile();
        }

        /// <summary>
        /// Rebuilds the whole document under a PRESETS root and overwrites the file, so entries
        /// removed from the list also disappear from disk.
        /// </summary>
        public void SaveToFile()
        {
            String fname = GlobalObjects.specialPaths.ContrastPresetsXML;

            XmlDocument doc = new XmlDocument();
            XmlNode root = doc.CreateElement("PRESETS");
            doc.AppendChild(root);
            _PresetsList.CreatePresetNodes(doc);
            doc.Save(fname);
        }
    }


}
