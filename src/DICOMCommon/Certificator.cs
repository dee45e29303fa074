using System.Security.Cryptography.X509Certificates;
using rzdcxLib;

namespace DICOMCommon
{
    public class Certificator
    {
        public static string SelectCertificate(DCXSEC_CERT_STORE sl)
        {
            bool verifypk = true;
            // StoreLocation numbers CurrentUser as 1 and LocalMachine as 2, so sl is shifted by
            // one before the cast.
            X509Store store = new X509Store(StoreName.My, (StoreLocation)(sl + 1));
            store.Open(OpenFlags.ReadOnly);
            var certColl = X509Certificate2UI.SelectFromCollection(store.Certificates, "Select certificate", verifypk ? "Please check that certificate has private key" : "", X509SelectionFlag.SingleSelection);

            // Callers get a marker string: "CANCELED" when nothing is picked, "No PK" when the
            // pick has no private key, otherwise the thumbprint.
            if (certColl == null || certColl.Count == 0)
            {
                return "CANCELED";
            }
            else if (certColl.Count > 0)
            {
                if (!verifypk || (verifypk && certColl[0].HasPrivateKey))
                    return certColl[0].Thumbprint;
                else if (verifypk && !certColl[0].HasPrivateKey)
                    return "No PK";
            }
            return "";
        }
    }
}
