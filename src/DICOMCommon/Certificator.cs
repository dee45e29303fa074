/*
 * Lets the user pick a certificate from a Windows certificate store and reports the choice as a
 * string: the certificate's thumbprint, "CANCELED" or "No PK". SelectCertificate opens the store,
 * shows the Windows picker on Win32NT or the plain list dialog elsewhere, and then checks the pick
 * for a private key. That check first looks at the certificate itself and then falls back to
 * HasStoredKey, which probes an RSA key container named by the thumbprint.
 */
using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using rzdcxLib;

namespace DICOMCommon
{
    public class Certificator
    {
        public static string SelectCertificate(DCXSEC_CERT_STORE sl)
        {
            bool verifypk = true;
            // The cast depends on each store value being one below its StoreLocation counterpart
            // (CurrentUser is 1, LocalMachine is 2).
            X509Store store = new X509Store(StoreName.My, (StoreLocation)(sl + 1));
            store.Open(OpenFlags.ReadOnly);
            // X509Certificate2UI is Windows' own (Mono throws NotImplementedException).
            var certColl = Environment.OSVersion.Platform == PlatformID.Win32NT
                ? X509Certificate2UI.SelectFromCollection(store.Certificates, "Select certificate", verifypk ? "Please check that certificate has private key" : "", X509SelectionFlag.SingleSelection)
                : SelectFromList(store.Certificates, "Select certificate", verifypk ? "Please check that certificate has private key" : "");

            // A null or empty result covers both the dialog being closed and OK being pressed with
            // no row selected in SelectFromList.
            if (certColl == null || certColl.Count == 0)
            {
                return "CANCELED";
            }
            else if (certColl.Count > 0)
            {
                // A certificate counts as usable if it carries its own key or if a key container
                // with its thumbprint exists. Without the second test, a certificate on Mono would
                // report "No PK" even when its key is stored.
                if (!verifypk || (verifypk && (certColl[0].HasPrivateKey || HasStoredKey(certColl[0], store.Location))))
                    return certColl[0].Thumbprint;
                else if (verifypk && !certColl[0].HasPrivateKey)
                    return "No PK";
            }
            return "";
        }

        /// <summary>
        /// Mono's X509Store keeps no private keys: a certificate's key stands in the RSA key
        /// container named by its thumbprint, where the TLS listener takes it from.
        /// </summary>
        static bool HasStoredKey(X509Certificate2 certificate, StoreLocation location)
        {
            try
            {
                // With UseExistingKey, the constructor throws CryptographicException when the
                // container is absent, so getting past construction proves the key exists. The
                // machine key store is searched only when the certificate came from LocalMachine.
                using (new RSACryptoServiceProvider(new CspParameters { KeyContainerName = certificate.Thumbprint, Flags = CspProviderFlags.UseExistingKey | (location == StoreLocation.LocalMachine ? CspProviderFlags.UseMachineKeyStore : 0) }))
                    return true;
            }
            catch (CryptographicException)
            {
                return false;
            }
        }

        /// <summary>
        /// A plain list of the certificates (subject, issuer, expiry) with OK and Cancel. It
        /// answers the picked certificate, or an empty collection when nothing is picked.
        /// </summary>
        static X509Certificate2Collection SelectFromList(X509Certificate2Collection certificates, string title, string message)
        {
            X509Certificate2Collection picked = new X509Certificate2Collection();
            using (Form dialog = new Form { Text = title, Size = new Size(760, 320), StartPosition = FormStartPosition.CenterScreen, MinimizeBox = false, MaximizeBox = false })
            {
                ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
                list.Columns.Add("Subject", 280);
                list.Columns.Add("Issuer", 280);
                list.Columns.Add("Expires", 160);
                foreach (X509Certificate2 certificate in certificates)
                    list.Items.Add(new ListViewItem(new[] { certificate.Subject, certificate.Issuer, certificate.NotAfter.ToString() }) { Tag = certificate });
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
                Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
                buttons.Controls.AddRange(new Control[] { ok, cancel });
                dialog.Controls.AddRange(new Control[] { list, new Label { Text = message, Dock = DockStyle.Top }, buttons });
                // Enter acts as OK and Escape as Cancel.
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                // A certificate is returned only if the dialog ends with OK and exactly one row is
                // selected.
                if (dialog.ShowDialog() == DialogResult.OK && list.SelectedItems.Count == 1)
                    picked.Add((X509Certificate2)list.SelectedItems[0].Tag);
            }
            return picked;
        }
    }
}
