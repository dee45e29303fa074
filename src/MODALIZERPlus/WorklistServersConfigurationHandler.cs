/*
 * Declares the settings for worklist servers. The section's "worklists" collection holds one
 * WorklistServerElement per "add" entry, created by CreateNewElement when the file is loaded. Each
 * entry identifies a server by AE title, host and port. It adds a description, an automatic MPPS
 * switch, a storage server title and TLS options. The collection keys each entry by those three
 * identity values, with the AE title and host name upper-cased, and both the string indexer and
 * Remove depend on that key. The remaining members give typed access to the base class's protected
 * add, remove and lookup operations.
 */
using System.Configuration;
namespace MODALIZERPlus
{
    public class WorklistServersList : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new WorklistServerElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            WorklistServerElement orktlistServerElement = (WorklistServerElement)element;
            return getKey(orktlistServerElement);
        }

        public WorklistServerElement this[int index]
        {
            get { return (WorklistServerElement)BaseGet(index); }
            // Setting an index replaces in place: an existing element there is removed before
            // value is inserted at the same index, so the positions of the other entries do not
            // shift.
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
        /// The lookup goes through the element key, so name must be the upper-cased AE title and
        /// host followed by the port, as built by getKey.
        /// </summary>
        new public WorklistServerElement this[string name]
        {
            get { return (WorklistServerElement)BaseGet(name); }
        }

        new public int Count
        {
            get { return base.Count; }
        }

        public int IndexOf(WorklistServerElement remAppl)
        {
            return BaseIndexOf(remAppl);
        }

        public void RemoveAt(int index)
        {
            BaseRemoveAt(index);
        }

        public void Add(WorklistServerElement item)
        {
            BaseAdd(item);
        }

        public void Clear()
        {
            BaseClear();
        }

        public bool Contains(WorklistServerElement item)
        {
            return (BaseIndexOf(item) >= 0);
        }

        public void CopyTo(WorklistServerElement[] array, int arrayIndex)
        {
            base.CopyTo(array, arrayIndex);
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// The element's presence is checked by index, then it is removed by its computed key.
        /// Because the key is case-folded, an entry whose AE title or host differs only in letter
        /// case has the same key as this one.
        /// </summary>
        public bool Remove(WorklistServerElement item)
        {
            if (BaseIndexOf(item) >= 0)
            {
                BaseRemove(getKey(item));
                return true;
            }

            return false;
        }

        private string getKey(WorklistServerElement remAppl)
        {
            // AE title and host are upper-cased and the port is appended in decimal. For example,
            // "dsrsvc", "Localhost", 104 and "DSRSVC", "LOCALHOST", 104 both give
            // "DSRSVCLOCALHOST104", so they count as the same entry.
            return remAppl.TargetAE.ToUpper() + remAppl.TargetHostName.ToUpper() + remAppl.TargetPort.ToString();
        }


    }
    public class WorklistServerElement : ConfigurationElement
    {
        /// <summary>
        /// String defaults such as "true" and "104" are converted by the configuration system to
        /// the declared bool or ushort, which the getters then cast back.
        /// </summary>
        [ConfigurationProperty("IsDefault", DefaultValue = "true", IsRequired = true)]
        public bool IsDefault
        {
            get { return (bool)this["IsDefault"]; }
            set { this["IsDefault"] = value; }
        }
        [ConfigurationProperty("TargetAE", DefaultValue = "DSRSVC", IsRequired = true)]
        public string TargetAE
        {
            get { return (string)this["TargetAE"]; }
            set { this["TargetAE"] = value; }
        }
        [ConfigurationProperty("TargetHostName", DefaultValue = "localhost", IsRequired = true)]
        public string TargetHostName
        {
            get { return (string)this["TargetHostName"]; }
            set { this["TargetHostName"] = value; }
        }
        /// <summary>
        /// The port is held as a ushort, so only values from 0 to 65535 in the file can be
        /// converted.
        /// </summary>
        [ConfigurationProperty("TargetPort", DefaultValue = "104", IsRequired = true)]
        public ushort TargetPort
        {
            get { return (ushort)this["TargetPort"]; }
            set { this["TargetPort"] = value; }
        }
        [ConfigurationProperty("Description", DefaultValue = "", IsRequired = false)]
        public string Description
        {
            get { return (string)this["Description"]; }
            set { this["Description"] = value; }
        }
        /// <summary>
        /// The optional settings from here on default to false, an empty string or 0 when their
        /// attribute is left out of an entry.
        /// </summary>
        [ConfigurationProperty("AutomaticMPPS", DefaultValue = "false", IsRequired = false)]
        public bool AutomaticMPPS
        {
            get { return (bool)this["AutomaticMPPS"]; }
            set { this["AutomaticMPPS"] = value; }
        }
        [ConfigurationProperty("StorageServerTitle", DefaultValue = "", IsRequired = false)]
        public string StorageServerTitle
        {
            get { return (string)this["StorageServerTitle"]; }
            set { this["StorageServerTitle"] = value; }
        }
        [ConfigurationProperty("UseTLS", DefaultValue = "false", IsRequired = false)]
        public bool UseTLS
        {
            get { return (bool)this["UseTLS"]; }
            set { this["UseTLS"] = value; }
        }
        [ConfigurationProperty("ClientCertificate", DefaultValue = "", IsRequired = false)]
        public string ClientCertificate
        {
            get { return (string)this["ClientCertificate"]; }
            set { this["ClientCertificate"] = value; }
        }
        /// <summary>
        /// Configuration attribute names are case-sensitive, so the XML must spell this attribute
        /// "certSignature" with a lower-case first letter.
        /// </summary>
        [ConfigurationProperty("certSignature", DefaultValue = "", IsRequired = false)]
        public string certSignature
        {
            get { return (string)this["certSignature"]; }
            set { this["certSignature"] = value; }
        }
        [ConfigurationProperty("VerifyCertificate", DefaultValue = "false", IsRequired = false)]
        public bool VerifyCertificate
        {
            get { return (bool)this["VerifyCertificate"]; }
            set { this["VerifyCertificate"] = value; }
        }
        [ConfigurationProperty("VerificationMethod", DefaultValue = "0", IsRequired = false)]
        public int VerificationMethod
        {
            get { return (int)this["VerificationMethod"]; }
            set { this["VerificationMethod"] = value; }
        }
        [ConfigurationProperty("RemoteCertificate", DefaultValue = "", IsRequired = false)]
        public string RemoteCertificate
        {
            get { return (string)this["RemoteCertificate"]; }
            set { this["RemoteCertificate"] = value; }
        }
        [ConfigurationProperty("CertificatesStore", DefaultValue = "0", IsRequired = false)]
        public int CertificatesStore
        {
            get { return (int)this["CertificatesStore"]; }
            set { this["CertificatesStore"] = value; }
        }
    }
    public class WorklistServersConfigurationHandler : ConfigurationSection
    {
        /// <summary>
        /// Entries are nested inside a "worklists" element within the section, and each one is
        /// written as an "add" element.
        /// </summary>
        [ConfigurationProperty("worklists", IsDefaultCollection = false)]
        [ConfigurationCollection(typeof(WorklistServersList), AddItemName = "add")]
        public WorklistServersList WorklistServers
        {
            get { return (WorklistServersList)this["worklists"]; }
        }
    }
}
