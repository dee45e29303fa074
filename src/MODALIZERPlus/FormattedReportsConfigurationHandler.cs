/*
 * Reads a "reports" collection of report templates from a configuration section, with one
 * FormattedReportElement per "add" entry. Each entry pairs a template name with a file path.
 * Entries are keyed by TemplateName followed directly by Path, and the string indexer and Remove
 * use that key. The remaining list members expose the protected base operations in typed form.
 */
using System;
using System.Configuration;
namespace MODALIZERPlus
{
    public class FormattedReportsList : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new FormattedReportElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            FormattedReportElement formattedReportElement = (FormattedReportElement)element;
            return getKey(formattedReportElement);
        }

        public FormattedReportElement this[int index]
        {
            get { return (FormattedReportElement)BaseGet(index); }
            // Replaces in place: any element at index is removed, then value is inserted at that
            // same index.
            set
            {
                if (BaseGet(index) != null)
                {
                    BaseRemoveAt(index);
                }
                BaseAdd(index, value);
            }
        }

        new public FormattedReportElement this[string name]
        {
            // The lookup is by element key, so name must be the joined TemplateName and Path, not
            // the template name alone.
            get { return (FormattedReportElement)BaseGet(name); }
        }

        new public int Count
        {
            get { return base.Count; }
        }

        public int IndexOf(FormattedReportElement remAppl)
        {
            return BaseIndexOf(remAppl);
        }

        public void RemoveAt(int index)
        {
            BaseRemoveAt(index);
        }

        public void Add(FormattedReportElement item)
        {
            BaseAdd(item);
        }

        public void Clear()
        {
            BaseClear();
        }

        public bool Contains(FormattedReportElement item)
        {
            return (BaseIndexOf(item) >= 0);
        }

        public void CopyTo(FormattedReportElement[] array, int arrayIndex)
        {
            base.CopyTo(array, arrayIndex);
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(FormattedReportElement item)
        {
            // Presence is checked on the element, but removal uses its key. Returns false and
            // leaves the list untouched when the element is absent.
            if (BaseIndexOf(item) >= 0)
            {
                BaseRemove(getKey(item));
                return true;
            }

            return false;
        }

        private string getKey(FormattedReportElement remAppl)
        {
            // The declared defaults, "Basic" and "BasicReportTemplate.rtf", give the key
            // "BasicBasicReportTemplate.rtf".
            return remAppl.TemplateName + remAppl.Path;
        }


    }
    public class FormattedReportElement : ConfigurationElement
    {
        /// <summary>
        /// Both properties are required, and their defaults name a basic template and its RTF file.
        /// </summary>
        [ConfigurationProperty("TemplateName", DefaultValue = "Basic", IsRequired = true)]
        public string TemplateName
        {
            get { return (string)this["TemplateName"]; }
            set { this["TemplateName"] = value; }
        }
        [ConfigurationProperty("Path", DefaultValue = "BasicReportTemplate.rtf", IsRequired = true)]
        public string Path
        {
            get { return (string)this["Path"]; }
            set { this["Path"] = value; }
        }
    }

    public class FormattedReportsConfigurationHandler : ConfigurationSection
    {
        [ConfigurationProperty("reports", IsDefaultCollection = false)]
        [ConfigurationCollection(typeof(FormattedReportsList), AddItemName = "add")]
        public FormattedReportsList FormattedReports
        {
            get { return (FormattedReportsList)this["reports"]; }
        }
    }
}
