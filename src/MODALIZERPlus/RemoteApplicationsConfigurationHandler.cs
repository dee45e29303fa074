/*
 * Declares the settings for remote applications: a configuration section whose "applications"
 * collection holds one RemoteApplicationElement per "add" entry. Each element carries a target AE
 * title, host and port. It also holds TLS options (client and remote certificates, a certificate
 * store, a verification switch and method) and a retrieve method. Every property reads and writes
 * the base class's value bag under its attribute name, which keeps each C# property tied to the
 * XML attribute of the same name.
 */
using System.Configuration;
namespace MODALIZERPlus
{
    public class RemoteApplicationElement : ConfigurationElement
    {
        /// <summary>
        /// The default is given as a string. The configuration system converts string defaults to
        /// the property's declared type, here bool, so the getter's cast succeeds.
        /// </summary>
        [ConfigurationProperty("IsDefault", DefaultValue = "true", IsRequired = true)]
        public bool IsDefault
        {
            get { return (bool)this["IsDefault"]; }
            set { this["IsDefault"] = value; }
        }
        [ConfigurationProperty("TargetAE", DefaultValue = "PACS", IsRequired = true)]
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
        /// TargetPort is a ushort, so a value outside 0 to 65535 in the file cannot be converted
        /// into it.
        /// </summary>
        [ConfigurationProperty("TargetPort", DefaultValue = "5104", IsRequired = true)]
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
        [ConfigurationProperty("CertSignature", DefaultValue = "", IsRequired = false)]
        public string CertSignature
        {
            get { return (string)this["CertSignature"]; }
            set { this["CertSignature"] = value; }
        }
        /// <summary>
        /// These integer options default to 0 and are stored as plain numbers; this class applies
        /// no range check to them.
        /// </summary>
        [ConfigurationProperty("CertificatesStore", DefaultValue = "0", IsRequired = false)]
        public int CertificatesStore
        {
            get { return (int)this["CertificatesStore"]; }
            set { this["CertificatesStore"] = value; }
        }
        [ConfigurationProperty("VerificationMethod", DefaultValue = "0", IsRequired = false)]
        public int VerificationMethod
        {
            get { return (int)this["VerificationMethod"]; }
            set { this["VerificationMethod"] = value; }
        }
        [ConfigurationProperty("VerifyCertificate", DefaultValue = "false", IsRequired = false)]
        public bool VerifyCertificate
        {
            get { return (bool)this["VerifyCertificate"]; }
            set { this["VerifyCertificate"] = value; }
        }
        [ConfigurationProperty("RemoteCertificate", DefaultValue = "", IsRequired = false)]
        public string RemoteCertificate
        {
            get { return (string)this["RemoteCertificate"]; }
            set { this["RemoteCertificate"] = value; }
        }
        [ConfigurationProperty("RetrieveMethod", DefaultValue = "0", IsRequired = false)]
        public int RetrieveMethod
        {
            get { return (int)this["RetrieveMethod"]; }
            set { this["RetrieveMethod"] = value; }
        }
    }
    public class RemoteApplicationsConfigurationHandler : ConfigurationSection
    {
        /// <summary>
        /// Entries are nested inside an "applications" element within the section, and each one is
        /// written as an "add" element.
        /// </summary>
        [ConfigurationProperty("applications", IsDefaultCollection = false)]
        [ConfigurationCollection(typeof(RemoteApplicationsList), AddItemName = "add")]
        public RemoteApplicationsList RemoteApplications
        {
            get { return (RemoteApplicationsList)this["applications"]; }
        }
    }
}
