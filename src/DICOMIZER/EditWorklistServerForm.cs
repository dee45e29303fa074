/*
 * Creates or edits one worklist server entry in a dialog. The constructor fills the fields from
 * the entry or sets defaults. Saving validates the input and writes the fields back into the same
 * entry object. A new entry is also added to the configuration section and made the default. The
 * certificate controls share _certSignature and _CurrentCertStore, which the selection, clear and
 * store-change handlers keep in step with the text boxes. An echo test applies the on-screen
 * security values, runs on a background task that updates the controls through DoUiStuff, and then
 * restores the security values stored in the entry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DICOMCommon;
using DICOMViewControlLibrary;
using MODALIZERPlus;
using rzdcxLib;

namespace DICOMIZER
{
    /// <summary>
    /// Edits one worklist server, as EditRemoteApplicationForm does for a storage server, with the
    /// worklist's own fields: automatic MPPS and the storage server its procedures are sent to.
    /// </summary>
    public partial class EditWorklistServerForm : Form
    {
        /// <summary>
        /// When EditWL is true, the fields are loaded from wlServ. Otherwise the defaults are set.
        /// The store's SelectedIndexChanged handler is attached only at the end, so the index
        /// changes made here do not clear the certificate boxes.
        /// </summary>
        public EditWorklistServerForm(bool EditWL, WorklistServerElement wlServ, WorklistServersConfigurationHandler WorklistServersConfigurationSection, int CurrentSelectedWorklistServerIdx)
        {
            InitializeComponent();
            // The empty first item stands for "no storage server". Index 0 selects it, so a
            // worklist with no stored title, or one no longer in the list, saves an empty string.
            cbStorageServer.Items.Add(string.Empty);
            int defaultIndex;
            foreach (ServerInfo serv in Program.config.LoadRemoteServers(out defaultIndex))
            {
                cbStorageServer.Items.Add(serv.TargetAE);
            }
            cbStorageServer.SelectedIndex = 0;
            if (EditWL)
            {
                txtWorklistServerAE.Text = wlServ.TargetAE;
                txtWorklistServerHost.Text = wlServ.TargetHostName;
                txtWorklistServerPort.Text = wlServ.TargetPort.ToString();
                txtWorklistServerDescription.Text = wlServ.Description;
                lblCaption.Text = wlServ.TargetAE;
                chbAutomaticMPPS.Checked = wlServ.AutomaticMPPS;
                // The Contains check leaves the empty item selected when the stored title is not
                // among the loaded servers.
                if (cbStorageServer.Items.Contains(wlServ.StorageServerTitle))
                    cbStorageServer.SelectedItem = wlServ.StorageServerTitle;
                chbUseSecureNetwork.Checked = wlServ.UseTLS;
                _certSignature = wlServ.certSignature;
                // The stored method must be a valid item index, because setting SelectedIndex out
                // of range throws.
                cmbVerificationMethod.SelectedIndex = wlServ.VerificationMethod;
                txtRemoteCertificate.Text = wlServ.RemoteCertificate;
                // The combo items follow the store values 0 and 1; any other stored value counts as 0.
                _CurrentCertStore = (DCXSEC_CERT_STORE)(wlServ.CertificatesStore == 1 ? 1 : 0);
                cmbCertStore.SelectedIndex = (int)_CurrentCertStore;
                // This object is used only to resolve the stored thumbprint into a subject name in
                // the chosen store.
                DCXSEC c = new DCXSEC
                {
                    CertStore = _CurrentCertStore
                };
                // A thumbprint that does not load from the store is emptied, and a notice is shown
                // in place of the subject name.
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
                // Reading the thumbprint back leaves _certSignature as either the stored
                // thumbprint that loaded or an empty string after a failed load.
                _certSignature = c.CertThumbprint;
            }
            else
            {
                // A new entry starts with verification index 0 and the current-user store.
                cmbVerificationMethod.SelectedIndex = 0;
                _CurrentCertStore = DCXSEC_CERT_STORE.DCXSEC_CERT_STORE_CURRENT_USER;
                cmbCertStore.SelectedIndex = 0;
            }
            _EditWL = EditWL;
            // For a new entry the caller must still pass a non-null object, because saving fills
            // it and adds it to the section.
            _wlServ = wlServ;
            _WorklistServersConfigurationSection = WorklistServersConfigurationSection;
            _CurrentSelectedWorklistServerIdx = CurrentSelectedWorklistServerIdx;
            cmbCertStore.SelectedIndexChanged += cmbCertStore_SelectedIndexChanged;
        }

        private bool _EditWL;
        private WorklistServerElement _wlServ;
        private WorklistServersConfigurationHandler _WorklistServersConfigurationSection;
        private int _CurrentSelectedWorklistServerIdx;
        private Task _echoTask;

        private int TimeoutValue;
        private int EchoProgress;
        private Timer tmrEcho;

        private DCXSEC_CERT_STORE _CurrentCertStore = DCXSEC_CERT_STORE.DCXSEC_CERT_STORE_CURRENT_USER;
        private string _certSignature = "";

        /// <summary>
        /// Returns an empty string when the input is valid, otherwise a message for the user. The
        /// port must parse as UInt16.
        /// </summary>
        private string CheckBeforeUpdate()
        {
            // Only AE title, host and port are required; the description may be empty. Trimming
            // makes whitespace-only input count as empty.
            if (txtWorklistServerAE.Text.Trim() == String.Empty ||
                txtWorklistServerHost.Text.Trim() == String.Empty ||
                txtWorklistServerPort.Text.Trim() == String.Empty)
            {
                return "Please fill all fields!!!";
            }
            try
            {
                // Convert.ToUInt16 throws on text that is not a number and on values outside 0 to
                // 65535. For example, "70000" raises an overflow and returns the port message.
                Convert.ToUInt16(txtWorklistServerPort.Text);
            }
            catch (Exception)
            {
                return "Worklist server port value is not correct!!!";
            }
            // Another entry that matches on all three values blocks the save.
            var anotherWL = Program.config.FindWorklistServerByTitleHostAndPort(txtWorklistServerAE.Text, txtWorklistServerHost.Text, txtWorklistServerPort.Text.Trim());
            if (anotherWL != null)
            {
                // When editing, a match is allowed only if it is the entry being edited.
                if (!_EditWL || anotherWL != _WorklistServersConfigurationSection.WorklistServers[_CurrentSelectedWorklistServerIdx])
                {
                    return "Another worklist server with such AETitle/host/port values exists already!!!";
                }
            }
            return string.Empty;
        }

        private void btnSaveWorklistServer_Click(object sender, EventArgs e)
        {
            // An empty string means the input is valid. Any other text is shown, and the dialog
            // stays open with _wlServ unchanged.
            string s = CheckBeforeUpdate();
            if (s != string.Empty)
            {
                var dlg = new MessageForm(s, MessageType.Error, MessageButtons.OK, "");
                dlg.ShowDialog(this);
                return;
            }
            // The values go straight into the entry object the caller holds; this method itself
            // writes no file.
            _wlServ.TargetAE = txtWorklistServerAE.Text.Trim();
            _wlServ.TargetHostName = txtWorklistServerHost.Text.Trim();
            _wlServ.TargetPort = Convert.ToUInt16(txtWorklistServerPort.Text.Trim());
            _wlServ.Description = txtWorklistServerDescription.Text.Trim();
            _wlServ.AutomaticMPPS = chbAutomaticMPPS.Checked;
            // SelectedItem is null when nothing is selected, and ?? turns that into an empty
            // title.
            _wlServ.StorageServerTitle = cbStorageServer.SelectedItem as string ?? string.Empty;

            _wlServ.UseTLS = chbUseSecureNetwork.Checked;
            _wlServ.ClientCertificate = txtClientCertificate.Text;
            _wlServ.certSignature = _certSignature;
            _wlServ.VerificationMethod = cmbVerificationMethod.SelectedIndex;
            _wlServ.RemoteCertificate = txtRemoteCertificate.Text;
            // The store is saved as its int value, which matches the 0/1 read back in the
            // constructor.
            _wlServ.CertificatesStore = (int)_CurrentCertStore;
            // A new entry is added and made the default, and its target is copied into the
            // single-value worklist settings.
            if (!_EditWL)
            {
                _wlServ.IsDefault = true;
                _WorklistServersConfigurationSection.WorklistServers.Add(_wlServ);
                Program.config.ResetOtherWLDefaultState(_wlServ);
                Program.config.ResetOneSettingValue("MWTargetAEEdit", _wlServ.TargetAE);
                Program.config.ResetOneSettingValue("MWHostEdit", _wlServ.TargetHostName);
                Program.config.ResetOneSettingValue("MWPortEdit", _wlServ.TargetPort.ToString());
                Program.config.ResetOneBooleanSettingValue("AutomaticMPPS", _wlServ.AutomaticMPPS);
            }

            // Setting OK lets the caller tell a save from Cancel, which closes a modal dialog with
            // DialogResult.Cancel.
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
            ushort port;
            try
            {
                port = Convert.ToUInt16(txtWorklistServerPort.Text);
            }
            catch (Exception)
            {
                var dlg = new MessageForm("Worklist server port value is not correct!!!", MessageType.Error, MessageButtons.OK, "");
                dlg.ShowDialog(this);
                return;
            }
            // The unsaved screen values are applied, so the echo tests what the user entered.
            // RunEcho restores the stored values afterwards.
            Program._DicomSecurity.SetClientSecurity(SecurityType.MWLClient, txtWorklistServerAE.Text, txtWorklistServerHost.Text, port.ToString(), _certSignature, cmbVerificationMethod.SelectedIndex, txtRemoteCertificate.Text, _CurrentCertStore);
            string LogName = System.IO.Path.Combine(GlobalObjects.PathToLogs, @"LastEchoToWorklistServer.log");
            string LocalAE = Program.config.GetStringValue("MWLocalAEEdit");
            string TargetAE = txtWorklistServerAE.Text;
            string Host = txtWorklistServerHost.Text;
            int TimeOut = Program.config.GetIntegerValue("MWTimeout");
            bool UseTLS = chbUseSecureNetwork.Checked;
            // Every control value is copied into a local before the task starts, so the background
            // thread reads no controls directly.
            _echoTask = Task.Factory.StartNewBackground(() => RunEcho(LogName, LocalAE, TargetAE, Host, port, TimeOut, UseTLS), false);
        }

        private void tmrEcho_Tick(object sender, EventArgs e)
        {
            // The WinForms timer ticks on the UI thread, so the action runs directly, adding one
            // step per 1000 ms tick. With a timeout of 30, the bar is full after 30 ticks. Beyond
            // that, setting Value above Maximum throws, DoUiStuff discards the exception, and the
            // bar stays full.
            DoUiStuff(() =>
            {
                prBar.Maximum = TimeoutValue;
                EchoProgress++;
                prBar.Value = EchoProgress;
                prBar.Refresh();
            });
        }

        /// <summary>
        /// Runs on a background thread; every control access goes through DoUiStuff. An empty
        /// result of Echo.SendEcho means success.
        /// </summary>
        void RunEcho(string LogName, string LocalAE, string TargetAE, string Host, ushort Port, int TimeOut, bool UseTLS)
        {
            // These fields are written on the background thread and read by tmrEcho_Tick on the UI
            // thread.
            TimeoutValue = TimeOut;
            EchoProgress = 0;
            DoUiStuff(() =>
            {
                this.btnEcho.Enabled = false;
                this.prBar.Visible = true;
                this.prBar.Value = 0;
                this.prBar.Maximum = TimeOut;
                this.lblEchoProgress.Visible = true;
                this.lblEchoProgress.Text = "Sending ECHO to " + TargetAE;
                // The timer is created inside the UI-thread call so that its ticks arrive on the
                // UI thread.
                tmrEcho = new Timer();
                tmrEcho.Interval = 1000;
                tmrEcho.Tick += tmrEcho_Tick;
                tmrEcho.Start();
            });
            // SendEcho blocks this background thread while the timer moves the bar.
            string ErrMess = Echo.SendEcho(LogName, LocalAE, TargetAE, Host, Port, TimeOut, UseTLS, Program._DicomSecurity, SecurityType.MWLClient);

            DoUiStuff(() =>
            {
                tmrEcho.Stop();
                prBar.Visible = false;
                lblEchoProgress.Visible = false;
                _echoTask = null;

                this.btnEcho.Enabled = true;
                if (ErrMess != string.Empty)
                {
                    // The echo button image keeps the last result: index 1 after a failure and 0
                    // after a success.
                    btnEcho.ImageIndex = 1;
                    var dlg = new MessageForm("C-ECHO failed.\r\n" + ErrMess, MessageType.Error, MessageButtons.OK, "");
                    dlg.ShowDialog(this);
                }
                else
                {
                    btnEcho.ImageIndex = 0;
                }
                // Security is restored from the values last saved into _wlServ, not from the
                // screen.
                Program._DicomSecurity.SetClientSecurity(SecurityType.MWLClient, _wlServ.TargetAE, _wlServ.TargetHostName, _wlServ.TargetPort.ToString(), _wlServ.certSignature, _wlServ.VerificationMethod, _wlServ.RemoteCertificate, (DCXSEC_CERT_STORE)_wlServ.CertificatesStore);
            });
        }

        /// <summary>
        /// Invoke is synchronous. Any exception from the action is discarded.
        /// </summary>
        private void DoUiStuff(Action a)
        {
            try
            {
                // Because Invoke waits, the timer exists before SendEcho starts, and the closing
                // block runs only after SendEcho returns.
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
            // This object is used only when a thumbprint comes back, to read its subject name.
            DCXSEC mr = new DCXSEC
            {
                CertStore = _CurrentCertStore
            };
            // Returns "CANCELED", "No PK" or an empty string as sentinels; any other value is a
            // thumbprint.
            var res = Certificator.SelectCertificate(_CurrentCertStore);
            // A cancelled selection keeps the current certificate and thumbprint.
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
                // The thumbprint is stored first and cleared again if its subject cannot be read.
                // After this branch, _certSignature is either a thumbprint that loaded or empty.
                _certSignature = res;
                try
                {
                    mr.CertThumbprint = res;
                    txtClientCertificate.Text = mr.CertSubjectName;
                }
                catch (Exception)
                {
                    txtClientCertificate.Text = "Could not load certificate";
                    _certSignature = "";
                }
            }
        }

        private void btnSelectRemoteCert_Click(object sender, EventArgs e)
        {
            AddCerThumbForm frm = new AddCerThumbForm();
            Point pt = btnSelectRemoteCert.PointToScreen(Point.Empty);
            // The dialog is placed in screen pixels, 70 above and 400 to the left of the button.
            frm.Top = pt.Y - 70;
            frm.Left = pt.X - 400;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                string s = frm.CertThumbnail;
                // The list is semicolon-separated; a thumbprint already listed is not added again.
                if (s != "")
                {
                    // The duplicate test is a case-insensitive substring match. For example, with
                    // the list "AB12;CD34", adding "cd34" is rejected.
                    if (!txtRemoteCertificate.Text.ToUpper().Contains(s.ToUpper()))
                    {
                        // The separator is added only to a non-empty list: "" becomes "AB12", then
                        // "AB12" becomes "AB12;CD34".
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
            // Turning TLS off disables these controls but keeps their values, and the save writes
            // them regardless.
            pnlSecurity.Enabled = chbUseSecureNetwork.Checked;
            cmbCertStore.Enabled = chbUseSecureNetwork.Checked;
        }

        private void btnClearCert_Click(object sender, EventArgs e)
        {
            txtClientCertificate.Text = "";
            _certSignature = "";
        }

        private void btnClearRemoteCert_Click(object sender, EventArgs e)
        {
            txtRemoteCertificate.Text = "";
        }

        /// <summary>
        /// Changing the store clears both certificate boxes, because their thumbprints refer to the
        /// previous store.
        /// </summary>
        private void cmbCertStore_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing the same store again changes nothing; only a real change clears the boxes
            // and the thumbprint.
            if ((int)_CurrentCertStore != cmbCertStore.SelectedIndex)
            {
                txtRemoteCertificate.Text = "";
                txtClientCertificate.Text = "";
                _certSignature = "";
                // The cast relies on the combo indexes matching the store values 0 and 1, as in
                // the constructor.
                _CurrentCertStore = (DCXSEC_CERT_STORE)cmbCertStore.SelectedIndex;
            }
        }

        private void cmbVerificationMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only index 2 uses the remote thumbprint list. The other methods disable its box and
            // buttons but keep its text, which is still saved.
            txtRemoteCertificate.Enabled = cmbVerificationMethod.SelectedIndex == 2;
            btnSelectRemoteCert.Enabled = txtRemoteCertificate.Enabled;
            btnClearRemoteCert.Enabled = txtRemoteCertificate.Enabled;
        }
    }
}
