// Stand-in for the DICOM toolkit's TLS security context (rzdcxLib.DCXSEC), written from the program's
// call sites: the own certificate comes from the X509 "My" store by thumbprint, the peer is checked
// by the verification method, and associations run over SslStream.
using System;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Runtime.InteropServices;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace rzdcxLib
{
    public class DCXSEC
    {
        X509Certificate2 certificate;
        string thumbprint = "";
        string[] accepted = new string[0];

        public DCXSEC_CERT_STORE CertStore { get; set; }

        /// <summary>Loads the own certificate from CertStore; throws when the store has none with this thumbprint.</summary>
        public string CertThumbprint
        {
            get { return thumbprint; }
            set
            {
                string t = Normalize(value);
                certificate = null;
                thumbprint = "";
                if (t == "")
                    return;
                bool machine = CertStore == DCXSEC_CERT_STORE.DCXSEC_CERT_STORE_TRUSTED_PEOPLE;
                X509Store store = new X509Store(StoreName.My, machine ? StoreLocation.LocalMachine : StoreLocation.CurrentUser);
                try
                {
                    store.Open(OpenFlags.ReadOnly);
                    X509Certificate2Collection found = store.Certificates.Find(X509FindType.FindByThumbprint, t, false);
                    if (found.Count == 0)
                        throw new COMException("No certificate with thumbprint " + value + " in the certificate store");
                    certificate = WithKey(found[0], t, machine);
                    thumbprint = t;
                }
                finally
                {
                    store.Close();
                }
            }
        }

        /// <summary>
        /// Mono's X509Store keeps no private keys that its TLS can use: the key is taken from the key
        /// container named by the thumbprint (in upper case), if there is one.
        /// </summary>
        static X509Certificate2 WithKey(X509Certificate2 cert, string thumbprint, bool machine)
        {
            try
            {
                CspParameters csp = new CspParameters { KeyContainerName = thumbprint, Flags = CspProviderFlags.UseExistingKey | (machine ? CspProviderFlags.UseMachineKeyStore : 0) };
                using (RSACryptoServiceProvider stored = new RSACryptoServiceProvider(csp))
                {
                    RSA key = RSA.Create();
                    key.ImportParameters(stored.ExportParameters(true));
                    return new X509Certificate2(cert.RawData).CopyWithPrivateKey(key);
                }
            }
            catch (CryptographicException)
            {
                return cert;
            }
        }

        public string CertSubjectName { get { return certificate == null ? "" : certificate.Subject; } }

        /// <summary>The thumbprints the THUMBPRINT method accepts, separated by ';', ',' or white space.</summary>
        public string AcceptedThumbprints
        {
            set { accepted = (value ?? "").Split(new[] { ';', ',', ' ', '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries).Select(Normalize).ToArray(); }
        }

        public DCXSEC_VERIFICATION_METHOD VerificationMethod { get; set; }

        /// <summary>On a listener: whether clients must show a certificate.</summary>
        public bool MutualAuthentication { get; set; }

        static string Normalize(string t) { return new string((t ?? "").Where(Uri.IsHexDigit).ToArray()).ToUpperInvariant(); }

        bool Verify(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors errors)
        {
            switch (VerificationMethod)
            {
                case DCXSEC_VERIFICATION_METHOD.DCXSEC_VERIFICATION_METHOD_NONE:
                    return true;
                case DCXSEC_VERIFICATION_METHOD.DCXSEC_VERIFICATION_METHOD_TRUST_CHAIN:
                    return cert == null ? !MutualAuthentication : (errors & ~SslPolicyErrors.RemoteCertificateNameMismatch) == SslPolicyErrors.None;
                default:
                    return cert == null ? !MutualAuthentication : accepted.Contains(Normalize(new X509Certificate2(cert).Thumbprint));
            }
        }

        internal Stream AuthenticateAsClient(Stream inner, string host)
        {
            SslStream ssl = new SslStream(inner, false, Verify, (s, target, local, remote, issuers) => certificate);
            try
            {
                ssl.AuthenticateAsClient(host, certificate == null ? new X509CertificateCollection() : new X509CertificateCollection { certificate }, SslProtocols.Tls12, false);
            }
            catch (Exception e)
            {
                throw new NetException("TLS negotiation failed: " + (e.InnerException ?? e).Message);
            }
            return ssl;
        }

        internal Stream AuthenticateAsServer(Stream inner)
        {
            if (certificate == null)
                throw new NetException("A TLS listener needs a certificate (CertThumbprint)");
            SslStream ssl = new SslStream(inner, false, Verify);
            try
            {
                ssl.AuthenticateAsServer(certificate, MutualAuthentication, SslProtocols.Tls12, false);
            }
            catch (Exception e)
            {
                throw new NetException("TLS negotiation failed: " + (e.InnerException ?? e).Message);
            }
            return ssl;
        }
    }

    /// <summary>The co-class name under which the code also creates security contexts.</summary>
    public class DCXSECClass : DCXSEC
    {
    }
}
