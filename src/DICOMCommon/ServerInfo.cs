/*
 * Holds the address and TLS settings of a remote DICOM server; MWLServerInfo adds a storage server
 * title and an automatic MPPS flag.
 */
namespace DICOMCommon
{
    public class ServerInfo
    {
        public string TargetAE { get; set; }
        public string TargetHostName { get; set; }
        public ushort TargetPort { get; set; }
        public string Description { get; set; }
        public bool UseTLS { get; set; }
        public string ClientCertificate { get; set; }
        public bool VerifyCertificate { get; set; }
        public string RemoteCertificate { get; set; }
        public rzdcxLib.DCXSEC_CERT_STORE CertificatesStore { get; set; }
        public int RetrieveMethod { get; set; }
        public int VerificationMethod { get; set; }
        public string ClientThumbprint { get; set; }

        /// <summary>
        /// Only the AE title, host and port are required; the defaults are no TLS, no certificate
        /// verification, the current-user certificate store, and 0 for both methods.
        /// </summary>
        public ServerInfo(string pTargetAE, string pTargetHostName, ushort pTargetPort, string pDescription = "", bool pUseTLS = false, string pClientSignature = "", bool pVerifyCertificate = false, string pRemoteCertificate = "", rzdcxLib.DCXSEC_CERT_STORE pCertificatesStore = rzdcxLib.DCXSEC_CERT_STORE.DCXSEC_CERT_STORE_CURRENT_USER, int pRetriveMethod = 0, int pVerificationMethod = 0)
        {   
            TargetAE = pTargetAE;
            TargetHostName = pTargetHostName;
            TargetPort = pTargetPort;
            Description = pDescription;
            UseTLS = pUseTLS;
            // The pClientSignature argument is stored as ClientThumbprint; ClientCertificate is
            // not set by this constructor and stays null until assigned.
            ClientThumbprint = pClientSignature;
            VerifyCertificate = pVerifyCertificate;
            RemoteCertificate = pRemoteCertificate;
            CertificatesStore = pCertificatesStore;
            RetrieveMethod = pRetriveMethod;
            VerificationMethod = pVerificationMethod; 
        }
    }
    public class MWLServerInfo : ServerInfo
    {
        public string StorageServerTitle { get; set; }
        
        public bool AutomaticMPPS { get; set; }

        /// <summary>
        /// Passes 0 as the retrieve method to the base, so an MWL server always starts with
        /// RetrieveMethod 0; every other base setting must be given explicitly.
        /// </summary>
        public MWLServerInfo(string pTargetAE, string pTargetHostName, ushort pTargetPort, string pDescription, string pStorageServerTitle, bool pAutomaticMPPS, bool pUseTLS, string pClientSignature, bool pVerifyCertificate, string pRemoteCertificate, rzdcxLib.DCXSEC_CERT_STORE pCertificatesStore, int pVerificationMethod) :
            base(pTargetAE, pTargetHostName, pTargetPort, pDescription, pUseTLS, pClientSignature, pVerifyCertificate, pRemoteCertificate, pCertificatesStore, 0, pVerificationMethod)
        {
            StorageServerTitle = pStorageServerTitle;
            AutomaticMPPS = pAutomaticMPPS;
        }
    }
}
