/*
 * Lets the user create or edit one remote DICOM application entry (AE title, host, port,
 * description, retrieve method and TLS settings) and test it with a C-ECHO before saving. The
 * constructor fills the controls from a RemoteApplicationElement when editing, or sets defaults
 * for a new entry. Save validates the input, writes it back into that same element and, for a new
 * entry, adds it to the configuration section. Echo points the shared client security settings at
 * the values typed in the form, runs the echo on a background task while a one-second timer
 * advances the progress bar, then restores those settings from the stored element. The fields
 * _certSignature and _CurrentCertStore carry the chosen client-certificate thumbprint and store
 * between the handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DICOMCommon;
using DICOMViewControlLibrary;
using MODALIZERPlus;
using MODALIZERPlus.Properties;
using rzdcxLib;

namespace DICOMIZER
{
    public partial class EditRemoteApplicationForm : Form
    {
        public EditRemoteApplicationForm()
        {
        }

        /// <summary>
        /// Selects the combo entry whose index equals the enum's numeric value. This relies on the
        /// "Current User"/"Local Machine" items matching the enum order, as the rest of the form
        /// does wherever it casts SelectedIndex straight to DCXSEC_CERT_STORE.
        /// </summary>
        private void SetCertStore(DCXSEC_CERT_STORE sl)
        {
            cmbCertStore.SelectedIndex = (int)sl;
                
        }

        /// <summary>
        /// remAppl is kept as the element Save writes into, so a caller creating a new entry must
        /// still pass a fresh element. When EditAE is true, its values are loaded into the
        /// controls.
        /// </summary>
        public EditRemoteApplicationForm(bool EditAE, RemoteApplicationElement remAppl, RemoteApplicationsConfigurationHandler RemoteApplicationsConfigurationSection, int CurrentSelectedRemoteApplicationIdx)
        {
            InitializeComponent();
            cmbCertStore.SelectedIndex = 1;
            if (EditAE)
            {
                txtOneRemoteApplicationName.Text = remAppl.TargetAE;
                txtOneRemoteApplicationHost.Text = remAppl.TargetHostName;
                txtOneRemoteApplicationPort.Text = remAppl.TargetPort.ToString();
                txtOneRemoteApplicationDescription.Text = remAppl.Description;
                lblCaption.Text = remAppl.TargetAE;
                // Checking the box fires chbUseSecureNetwork_CheckedChanged, which enables the
                // security panel and the store combo.
                chbUseSecureNetwork.Checked = remAppl.UseTLS;
                _certSignature = remAppl.CertSignature;
                // Setting the index fires cmbVerificationMethod_SelectedIndexChanged. That enables
                // the remote thumbprint controls only for index 2.
                cmbVerificationMethod.SelectedIndex = remAppl.VerificationMethod;
                txtRemoteCertificate.Text = remAppl.RemoteCertificate;
                cbRetrieveMethod.SelectedIndex = remAppl.RetrieveMethod;
                // Only stored values 0 and 1 map to a store. Any other value falls back to the
                // current-user store and wipes the certificate data in both the controls and
                // remAppl itself, so the element is changed even if the dialog is then cancelled.
                if (remAppl.CertificatesStore == 0 || remAppl.CertificatesStore == 1)
                {
                    _CurrentCertStore = (DCXSEC_CERT_STORE)remAppl.CertificatesStore;
                    SetCertStore(_CurrentCertStore);
                }
                else
                {
                    _CurrentCertStore = DCXSEC_CERT_STORE.DCXSEC_CERT_STORE_CURRENT_USER;
                    SetCertStore(_CurrentCertStore);
                    _certSignature = "";
                    txtClientCertificate.Text = "";
                    txtRemoteCertificate.Text = "";
                    remAppl.CertificatesStore = (int)_CurrentCertStore;
                    remAppl.ClientCertificate = "";
                    remAppl.RemoteCertificate = "";
                    remAppl.CertSignature = "";
                }
                // Resolves the stored thumbprint against the selected store to show the
                // certificate's subject name. If the assignment throws, the thumbprint is blanked
                // and a placeholder text is shown instead.
                DCXSEC c = new DCXSEC
                {
                    CertStore = (DCXSEC_CERT_STORE)(cmbCertStore.SelectedIndex) 
                };
                try
                {
                    c.CertThumbprint = _certSignature;
                    txtClientCertificate.Text = c.CertSubjectName;
                }
                catch (Exception)
                {
                    c.CertThumbprint = "";
                    txtClientCertificate.Text = "Could not load Certificate";
                }
                // Reads the thumbprint back from the object, so after a failed load _certSignature
                // ends up empty.
                _certSignature = c.CertThumbprint;
            }
            else
            {
                // New entries start with verification NONE and the current-user store, kept in
                // step with the combo at index 0.
                cmbVerificationMethod.SelectedIndex = 0;
                _CurrentCertStore = DCXSEC_CERT_STORE.DCXSEC_CERT_STORE_CURRENT_USER;
                cmbCertStore.SelectedIndex = 0;
            }
            _EditAE = EditAE;
            _remAppl = remAppl;
            _RemoteApplicationsConfigurationSection = RemoteApplicationsConfigurationSection;
            _CurrentSelectedRemoteApplicationIdx = CurrentSelectedRemoteApplicationIdx;
            // Subscribed only after loading, so setting the store index above does not run
            // SwitchCertStore and clear the certificate boxes.
            cmbCertStore.SelectedIndexChanged += cmbCertStore_SelectedIndexChanged;
        }

        private bool _EditAE;
        private RemoteApplicationElement _remAppl;
        private RemoteApplicationsConfigurationHandler _RemoteApplicationsConfigurationSection;
        private int _CurrentSelectedRemoteApplicationIdx;
        /// <summary>
        /// Holds the running echo task; RunEcho resets it to null on the UI thread when the echo
        /// ends.
        /// </summary>
        private Task _echoTask;

        /// <summary>
        /// TimeoutValue is the echo timeout, used as the progress bar maximum; EchoProgress counts
        /// timer ticks. With a 1000 ms interval, a timeout of 30 fills the bar after 30 ticks.
        /// </summary>
        private int TimeoutValue;
        private int EchoProgress;
        /// <summary>
        /// Created anew by each RunEcho call and stopped when the echo returns.
        /// </summary>
        private Timer tmrEcho;

        private DCXSEC_CERT_STORE _CurrentCertStore = DCXSEC_CERT_STORE.DCXSEC_CERT_STORE_CURRENT_USER;
        private string _certSignature = "";

        /// <summary>
        /// Returns an empty string when the input is acceptable, otherwise the message to show. The
        /// port must parse as UInt16: "104" passes, while "70000" or "abc" fail.
        /// </summary>
        private string CheckBeforeUpdate()
        {
            if (txtOneRemoteApplicationName.Text.Trim() == String.Empty ||
                txtOneRemoteApplicationHost.Text.Trim() == String.Empty ||
                txtOneRemoteApplicationPort.Text.Trim() == String.Empty)
            {
                return "Please fill all fields!!!";
            }
            try
            {
                Convert.ToUInt16(txtOneRemoteApplicationPort.Text);
            }
            catch (Exception)
            {
                return "Remote port value is not correct!!!";
            }
            // Looks for an existing entry with the same title, host and port. While editing, a
            // match is accepted only when it is the entry at the selected index, that is, the one
            // being edited. For a new entry any match is rejected.
            var anotherRemoteApp = Program.config.FindApplicationByTitleHostAndPort(txtOneRemoteApplicationName.Text, txtOneRemoteApplicationHost.Text, txtOneRemoteApplicationPort.Text);
            if (anotherRemoteApp != null)
            {
                if (_EditAE)
                {
                    if (anotherRemoteApp != _RemoteApplicationsConfigurationSection.RemoteApplications[_CurrentSelectedRemoteApplicationIdx])
                    {
                        return "Another remote AE with such AETitle/host/port values exists already!!!";

                    }
                }
                else
                {
                    return "Another remote AE with such AETitle/host/port values exists already!!!";
                }
            }
            return string.Empty;
        }

        private void btnSaveRemoteApplication_Click(object sender, EventArgs e)
        {
            string s = CheckBeforeUpdate();
            if (s != string.Empty)
            {
                var dlg = new MessageForm(s, MessageType.Error, MessageButtons.OK, "");
                dlg.ShowDialog(this);
                return;
            }               
            _remAppl.TargetAE = txtOneRemoteApplicationName.Text.Trim();
            _remAppl.TargetHostName = txtOneRemoteApplicationHost.Text.Trim();
            _remAppl.TargetPort = Convert.ToUInt16(txtOneRemoteApplicationPort.Text.Trim());
            // The description is overwritten only when it is non-blank, so clearing the box keeps
            // the previous description.
            if (txtOneRemoteApplicationDescription.Text.Trim() != "") _remAppl.Description = txtOneRemoteApplicationDescription.Text;
            _remAppl.RetrieveMethod = cbRetrieveMethod.SelectedIndex;

            _remAppl.UseTLS = chbUseSecureNetwork.Checked;
            _remAppl.ClientCertificate = txtClientCertificate.Text;
            _remAppl.CertSignature = _certSignature;
            _remAppl.VerificationMethod = cmbVerificationMethod.SelectedIndex;
            _remAppl.RemoteCertificate = txtRemoteCertificate.Text;
            // The store is taken from _CurrentCertStore, which SwitchCertStore keeps in step with
            // the combo.
            _remAppl.CertificatesStore = (int)_CurrentCertStore;
            // A new entry is added to the section and made the default. The other entries lose
            // their default flag, and the target AE, host and port settings are set to its values.
            if (!_EditAE)
            {
                _remAppl.IsDefault = true;
                _RemoteApplicationsConfigurationSection.RemoteApplications.Add(_remAppl);
                Program.config.ResetOtherDefaultState(_remAppl);
                Program.config.ResetOneSettingValue("TargetAEEdit", _remAppl.TargetAE);
                Program.config.ResetOneSettingValue("HostEdit", _remAppl.TargetHostName);
                Program.config.ResetOneSettingValue("PortEdit", _remAppl.TargetPort.ToString());
                MODALIZERPlus.Properties.Settings.Default.PACSFromConvert = _remAppl.TargetAE;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnEcho_Click(object sender, EventArgs e)
        {
            this.Refresh();
            int port;
            try
            {
                port = Convert.ToInt32(txtOneRemoteApplicationPort.Text);
            }
            catch (Exception)
            {
                var dlg = new MessageForm("Remote port value is not correct!!!", MessageType.Error, MessageButtons.OK, "");
                dlg.ShowDialog(this);
                return;
            }
            // Applies the unsaved values typed in the form to the shared security settings so the
            // echo tests them; RunEcho restores the saved ones afterwards.
            Program._DicomSecurity.SetClientSecurity(SecurityType.StorageClient, txtOneRemoteApplicationName.Text, txtOneRemoteApplicationHost.Text, port.ToString(), _certSignature, cmbVerificationMethod.SelectedIndex, txtRemoteCertificate.Text, _CurrentCertStore);
            SendEcho(System.IO.Path.Combine(GlobalObjects.PathToLogs, @"LastEchoToStorageServer.log"), Program.config.GetStringValue("LocalAEEdit"), txtOneRemoteApplicationName.Text, txtOneRemoteApplicationHost.Text, (ushort)port, Program.config.GetIntegerValue("StorageTimeout"), this.btnEcho, chbUseSecureNetwork.Checked, txtClientCertificate.Text);
        }      

        void SendEcho(string LogName, string LocalAE, string TargetAE, string Host, ushort Port, int TimeOut, Button echoBtn, bool UseTLS, string ClentCertificate)
        {
            // Runs the blocking echo off the UI thread, so the UI thread stays free to process
            // timer ticks and repaint.
            _echoTask = Task.Factory.StartNewBackground(() => RunEcho(LogName, LocalAE, TargetAE, Host, Port, TimeOut, echoBtn, UseTLS, ClentCertificate), false);
        }

        /// <summary>
        /// Each tick adds one step to the progress bar. Once the count passes the maximum, setting
        /// Value throws, which DoUiStuff absorbs, so the bar stays full.
        /// </summary>
        private void tmrEcho_Tick(object sender, EventArgs e)
        {
            DoUiStuff(() =>
            {
                prBar.Maximum = TimeoutValue;
                EchoProgress++;
                prBar.Value = EchoProgress;
                prBar.Refresh();
            });
        }

        void RunEcho(string LogName, string LocalAE, string TargetAE, string Host, ushort Port, int TimeOut, Button echoBtn, bool UseTLS, string ClentCertificate)
        {
            TimeoutValue = TimeOut;
            EchoProgress = 0;
            // Invoke is synchronous, so the button is disabled and the timer is running before the
            // echo starts.
            DoUiStuff(() =>
            {
                this.btnEcho.Enabled = false;
                this.prBar.Visible = true;
                this.prBar.Value = 0;
                this.prBar.Maximum = TimeOut;
                this.lblEchoProgress.Visible = true;
                this.lblEchoProgress.Text = "Sending ECHO to " + TargetAE;
                tmrEcho = new Timer();
                tmrEcho.Interval = 1000;
                tmrEcho.Tick += tmrEcho_Tick;
                tmrEcho.Start();
            });
            // Blocks this background thread until the echo completes or times out. An empty
            // message means success.
            string ErrMess = Echo.SendEcho(LogName, LocalAE, TargetAE, Host, Port, TimeOut, UseTLS, Program._DicomSecurity, SecurityType.StorageClient);

            DoUiStuff(() =>
            {
                tmrEcho.Stop();
                prBar.Visible = false;
                lblEchoProgress.Visible = false;
                _echoTask = null;

                this.btnEcho.Enabled = true;
                if (ErrMess != string.Empty)
                {
                    // Image 1 is the EchoFailed icon and image 0 the EchoOK icon, per the key
                    // names set on imgs.
                    echoBtn.ImageIndex = 1;
                    var dlg = new MessageForm("C-ECHO failed.\r\n" + ErrMess, MessageType.Error, MessageButtons.OK, "");
                    dlg.ShowDialog(this);
                }
                else
                {
                    echoBtn.ImageIndex = 0;
                }             
                // Restores the security settings from _remAppl, undoing the temporary values
                // applied by btnEcho_Click.
                Program._DicomSecurity.SetClientSecurity(SecurityType.StorageClient, _remAppl.TargetAE, _remAppl.TargetHostName, _remAppl.TargetPort.ToString(), _remAppl.CertSignature, _remAppl.VerificationMethod, _remAppl.RemoteCertificate, (DCXSEC_CERT_STORE)_remAppl.CertificatesStore );
            });
        }

        /// <summary>
        /// Shows Proceeded out of TotalAmount; for example, 5 of 20 fills a quarter of the bar.
        /// </summary>
        void RebuildUpdatingHook(int TotalAmount, int Proceeded)
        {
            DoUiStuff(() =>
            {

                prBar.Maximum = TotalAmount;
                prBar.Value = Proceeded;
                this.Refresh();
            });
        }

        /// <summary>
        /// Runs the action on the UI thread, using a synchronous Invoke when called from another
        /// thread. Any exception it raises, including one from Invoke, is caught and dropped, so a
        /// failed UI update does not end the caller.
        /// </summary>
        private void DoUiStuff(Action a)
        {
            try
            {
                if (this.InvokeRequired)
                    this.Invoke(new MethodInvoker(a));
                else
                    a();
            }
            catch (Exception)
            {

            }
        }

        private void selectCert_Click(object sender, EventArgs e)
        {
            DCXSEC mr = new DCXSEC
            {
                CertStore = _CurrentCertStore
            };
            // SelectCertificate returns sentinel strings. "CANCELED" does nothing, "No PK" and ""
            // show errors, and any other value is treated as a thumbprint.
            var res = Certificator.SelectCertificate(_CurrentCertStore);
            if (res == "CANCELED")
            {

            }
            else if (res == "No PK")
            {
                var dlg = new MessageForm("Selected certificate doesn't have private key", MessageType.Error, MessageButtons.OK, "");
                dlg.ShowDialog(this);
            }
            else if (res == "")
            {
                var dlg = new MessageForm("Selected certificate coul'd not be loaded.", MessageType.Error, MessageButtons.OK, "");
                dlg.ShowDialog(this);
            }
            else
            {
                // Assigning the thumbprint below checks that the certificate loads. On failure
                // both the text and _certSignature are cleared.
                _certSignature = res;
                try
                {
                    mr.CertThumbprint = res; //Валидация сертификата
                    txtClientCertificate.Text = mr.CertSubjectName;
                }
                catch (Exception )
                {
                    txtClientCertificate.Text = "Could not load certificate";
                    _certSignature = "";
                }
            }         
        }

        private void btnSelectRemoteCert_Click(object sender, EventArgs e)
        {
            // The dialog is placed 70 px above and 400 px to the left of the Add button.
            AddCerThumbForm frm = new AddCerThumbForm();
            Point pt = btnSelectRemoteCert.PointToScreen(Point.Empty);
            frm.Top = pt.Y - 70;
            frm.Left = pt.X - 400;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                string s = frm.CertThumbnail;
                if (s != "")
                {
                    // Thumbprints build up as a semicolon-separated list; adding "AB12" and then
                    // "CD34" gives "AB12;CD34". Duplicates are detected by case-insensitive
                    // substring containment.
                    if (!txtRemoteCertificate.Text.ToUpper().Contains(s.ToUpper()))
                    {
                        txtRemoteCertificate.Text = txtRemoteCertificate.Text + (txtRemoteCertificate.Text != "" ? ";" : "") + s;
                    }
                    else
                    {
                        MessageBox.Show("Selected thumbnail already listed!");
                    }
                }
            }
        }

        private void chbUseSecureNetwork_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking only disables the controls. Their certificate values stay in place and
            // Save still writes them.
            pnlSecurity.Enabled = chbUseSecureNetwork.Checked;
            cmbCertStore.Enabled = chbUseSecureNetwork.Checked;
        }

        private void btnClearCert_Click(object sender, EventArgs e)
        {
            // _certSignature is cleared before the text, so the TextChanged tooltip shows an empty
            // signature.
            _certSignature = "";
            txtClientCertificate.Text = "";
        }

        private void btnClearRemoteCert_Click(object sender, EventArgs e)
        {
            txtRemoteCertificate.Text = "";
        }

        /// <summary>
        /// On a real store change both certificate boxes are cleared, since the earlier selections
        /// came from the other store. The index maps directly to the enum.
        /// </summary>
        private void SwitchCertStore(int StoreIdx)
        {
            if ((int)_CurrentCertStore != StoreIdx)
            {
                txtRemoteCertificate.Text = "";
                txtClientCertificate.Text = "";
                _CurrentCertStore = (DCXSEC_CERT_STORE)StoreIdx;
            }
        }

        private void cmbCertStore_SelectedIndexChanged(object sender, EventArgs e)
        {
            SwitchCertStore(cmbCertStore.SelectedIndex);
        }        

        private void cmbVerificationMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only index 2 (THUMBPRINT) enables the remote thumbprint list and its Add/Clear
            // buttons.
            txtRemoteCertificate.Enabled = cmbVerificationMethod.SelectedIndex == 2;
            btnSelectRemoteCert.Enabled = txtRemoteCertificate.Enabled;
            btnClearRemoteCert.Enabled = txtRemoteCertificate.Enabled;
        }

        private void txtClientCertificate_TextChanged(object sender, EventArgs e)
        {
            // The tooltip shows the current _certSignature, so callers must update it before
            // changing the text, as selectCert_Click and btnClearCert_Click do. A null value is
            // shown as empty.
            if (_certSignature == null) _certSignature = "";
            string cap = "The certificate ModalizerPlus will use;\nThe corresponding signature is : " + _certSignature;
            DoUiStuff(() =>
            {
                tt.SetToolTip(txtClientCertificate, cap);
            });
        }
    }
}
