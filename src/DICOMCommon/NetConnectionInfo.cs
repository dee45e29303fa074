/*
 * Plain holder of the association settings for one DICOM peer: AE titles, address, port, timeout
 * and the TLS client certificate choice; it has no logic of its own.
 */
namespace DICOMCommon
{
    public class NetConnectionInfo
    {
        public string CallingAETitle { get; set; }
        public string CalledETitle { get; set; }
        public string Host { get; set; }
        public ushort Port { get; set; }
        public int Timeout { get; set; }
        public bool UseTLS { get; set; }
        public string ClientCertificate { get; set; }
        public string ClientThumbprint { get; set; }
    }
}
