/*
 * Maps a configuration section onto a list of custom actions. The section exposes an "actions"
 * collection, and the configuration system turns each "add" entry into a CustomActionElement
 * through CreateNewElement. Each entry is identified by a composite key built from its StartFrom,
 * Title and Command values. The string indexer and Remove both look entries up by that key. The
 * other typed members wrap the protected base operations so calling code can edit the list without
 * casts.
 */
using System.Configuration;
namespace MODALIZERPlus
{
    public class CustomActionsList : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new CustomActionElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            CustomActionElement customActionElement = (CustomActionElement)element;
            return getKey(customActionElement);
        }

        public CustomActionElement this[int index]
        {
            get { return (CustomActionElement)BaseGet(index); }
            // Replacement keeps the position: any element already at index is removed first, and
            // the new value is then inserted at that same index, so later entries keep their
            // order.
            set
            {
                if (BaseGet(index) != null)
                {
                    BaseRemoveAt(index);
                }
                BaseAdd(index, value);
            }
        }

        /// <summary>
        /// BaseGet(object) looks entries up by element key, so name must be the full composite key
        /// produced by getKey, not just a Title.
        /// </summary>
        new public CustomActionElement this[string name]
        {
            get { return (CustomActionElement)BaseGet(name); }
        }

        new public int Count
        {
            get { return base.Count; }
        }

        public int IndexOf(CustomActionElement remAppl)
        {
            return BaseIndexOf(remAppl);
        }

        public void RemoveAt(int index)
        {
            BaseRemoveAt(index);
        }

        public void Add(CustomActionElement item)
        {
            BaseAdd(item);
        }

        public void Clear()
        {
            BaseClear();
        }

        public bool Contains(CustomActionElement item)
        {
            return (BaseIndexOf(item) >= 0);
        }

        public void CopyTo(CustomActionElement[] array, int arrayIndex)
        {
            base.CopyTo(array, arrayIndex);
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Membership is tested with BaseIndexOf on the element itself, but removal goes through
        /// its computed key. If the element is not in the list, nothing changes and false is
        /// returned.
        /// </summary>
        public bool Remove(CustomActionElement item)
        {
            if (BaseIndexOf(item) >= 0)
            {
                BaseRemove(getKey(item));
                return true;
            }

            return false;
        }

        private string getKey(CustomActionElement remAppl)
        {
            // No separator is inserted, so StartFrom 1, Title "Open" and Command "x.exe" give the
            // key "1Openx.exe".
            return remAppl.StartFrom.ToString() + remAppl.Title + remAppl.Command;
        }


    }
    public class CustomActionElement : ConfigurationElement
    {
        [ConfigurationProperty("StartFrom", DefaultValue = 0, IsRequired = true)]
        public int StartFrom
        {
            get { return (int)this["StartFrom"]; }
            set { this["StartFrom"] = value; }
        }

        /// <summary>
        /// This is computed from StartFrom on every read and has no ConfigurationProperty
        /// attribute, so it is never stored in or read from the file. The integer is cast to
        /// StartFromIndex, and any value that matches none of the three named cases gets the
        /// default label.
        /// </summary>
        public string StartFromTitle
        {
            get 
            {
                switch ((StartFromIndex)this.StartFrom)
                {
                    case StartFromIndex.MWL:
                        return "Modality Worklist";
                    case StartFromIndex.QR:
                        return "Query Retrieve";
                    case StartFromIndex.Viewer:
                        return "Viewer";
                    default:
                        return "Modality Work List";
                }
            }
        }
        
        [ConfigurationProperty("Title", DefaultValue = "", IsRequired = true)]
        public string Title
        {
            get { return (string)this["Title"]; }
            set { this["Title"] = value; }
        }
        [ConfigurationProperty("Command", DefaultValue = "", IsRequired = true)]
        public string Command
        {
            get { return (string)this["Command"]; }
            set { this["Command"] = value; }
        }
        /// <summary>
        /// ReplaceParameters is a required flag and defaults to false when it is left out.
        /// </summary>
        [ConfigurationProperty("ReplaceParameters", DefaultValue = false, IsRequired = true)]
        public bool ReplaceParameters
        {
            get { return (bool)this["ReplaceParameters"]; }
            set { this["ReplaceParameters"] = value; }
        }
    }
    public class CustomActionsConfigurationHandler : ConfigurationSection
    {
        /// <summary>
        /// With IsDefaultCollection set to false, entries sit inside an "actions" element within
        /// the section, and each one is written as an "add" element.
        /// </summary>
        [ConfigurationProperty("actions", IsDefaultCollection = false)]
        [ConfigurationCollection(typeof(CustomActionsList), AddItemName = "add")]
        public CustomActionsList CustomActions
        {
            get { return (CustomActionsList)this["actions"]; }
        }
    }
    
}
