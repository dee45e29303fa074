/*
 * Settings page that StartForm hosts as a wizard step: it binds collapsible sections (listener,
 * local archive, storage, worklist, EXAP, formatted reports, custom actions, ECG and tag template)
 * to keys in Program.config. The constructor restores each section's open or closed state from
 * Settings.Default and stacks the panels. The Shown handler wires the echo reset, sets the
 * listener buttons and then runs LoadConfiguration, which fills the controls and uses fixed
 * defaults where a key is absent. Template paths for five template types live in fields, and only
 * the current type's path is shown in the tag editor. On close, SaveConfiguration writes the
 * controls back, applies listener TLS when it is enabled, and saves the file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using MODALIZERPlus.Properties;
using rzdcxLib;
using DICOMCommon;

namespace DICOMIZER
{
    public partial class GeneralSettings : Form, IWizardForm
    {
        #region Members
        /// <summary>
        /// Host form. Back closes this form itself when the host is null, but
        /// SetListenerControlsState reads the host's listener status directly.
        /// </summary>
        private StartForm _parForm = null;
        /// <summary>
        /// Listener TLS context. LoadConfiguration replaces it with one built from the
        /// configuration, and SaveConfiguration takes the certificate subject, thumbprint,
        /// mutual-authentication flag and store from it.
        /// </summary>
        private DCXSEC listener_sCotxt = new DCXSEC();
        /// <summary>
        /// Store passed to SetListenerSecurity on save. LoadConfiguration accepts only the
        /// current-user or trusted-people store from the configuration.
        /// </summary>
        private DCXSEC_CERT_STORE _CurrentCertStore = DCXSEC_CERT_STORE.DCXSEC_CERT_STORE_CURRENT_USER;
        /// <summary>
        /// Template type the path box currently edits. UpdateTemplatePath uses it to pick which of
        /// the five path fields gets a newly browsed file.
        /// </summary>
        private TemplateTypes _CurrentTemplateType = TemplateTypes.Common;
        /// <summary>
        /// Per-type template paths, read from their keys in LoadConfiguration and all written back
        /// in SaveConfiguration, whichever type is on screen.
        /// </summary>
        private string _CommonTemplatePath = "";
        private string _ImageTemplatePath = "";
        private string _PDFTemplatePath = "";
        private string _VideoTemplatePath = "";
        private string _SRTemplatePath = "";
        /// <summary>
        /// When set, SaveConfiguration also stores deleteRetrievedPrompt as true.
        /// </summary>
        private bool deleteRetrievedchanged = false;
        /// <summary>
        /// Configuration sections returned through the out parameters of the report and action list
        /// loaders.
        /// </summary>
        private MODALIZERPlus.FormattedReportsConfigurationHandler FormattedReportsConfigurationSection = null;
        private MODALIZERPlus.CustomActionsConfigurationHandler CustomActionsConfigurationSection = null;

        /// <summary>
        /// Set once the archive was imported into or rebuilt, so that StartForm closes the archive
        /// page it shows under the settings.
        /// </summary>
        public bool NeedToCloseArchive { get; set; }
        #endregion Members

        #region Public Methods
        public GeneralSettings(StartForm parForm)
        {
            _parForm = parForm;
            // Form-level double buffering and user painting cut flicker while sections change
            // height. SetDoubleBuff extends this to the child panels, which exist only after
            // InitializeComponent.
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            InitializeComponent();
            SetDoubleBuff();
            // The sections open as the user left them; the configuration is loaded on Shown.
            LoadExpandersState();
            // Must follow LoadExpandersState, because collapsed panels then have height 0 and the
            // stacking reads the final heights.
            RebuildSectionsLayout();
        }

        /// <summary>
        /// Required by IWizardForm; the settings page has no further step.
        /// </summary>
        public void Next()
        {
        }

        public void Back()
        {
            // Closing the page saves the configuration (GeneralSettings_FormClosed).
            if (_parForm != null)
                _parForm.ClearContainer(false);
            else
                this.Close();
        }

        public string GetMainCaption(ref bool ShowCancel)
        {
            // Asks the host to offer cancel on this page.
            ShowCancel = true;
            return "MODALIZER+ | Settings";
        }

        /// <summary>
        /// Fits the tag template editor into its section.
        /// </summary>
        public void OnResize()
        {
            // The width leaves a right margin equal to the left offset and the height leaves 10
            // pixels below; Math.Max keeps both non-negative when the panel is collapsed. Example:
            // panel 600x300 and editor at left 8, top 30 give 584x260.
            dicObjectEdit.SetBounds(dicObjectEdit.Left, dicObjectEdit.Top, Math.Max(0, pnlEditTemplate.Width - 2 * dicObjectEdit.Left), Math.Max(0, pnlEditTemplate.Height - dicObjectEdit.Top - 10));
        }

        /// <summary>
        /// The start/stop button names what it will do; an echo needs a running listener.
        /// </summary>
        public void SetListenerControlsState()
        {
            // Only the exact text "STARTED" counts as running; any other status shows Start and
            // disables echo.
            bool started = _parForm.ListenerStatus == "STARTED";
            btnStartStopListener.Text = started ? "Stop" : "Start";
            btnListenerEcho.Enabled = started;
        }
        #endregion Public Methods

        #region Private Methods
        private void LoadConfiguration()
        {
            

            // Default selection before the stored store is read; it is replaced below only when
            // the CertificatesStore key exists.
            cmbCertStore.SelectedIndex = 1;
            // The remote server list and the worklist combo read their own settings.
            RemoteListControl.LoadConfiguration();

            this.WorklistComboControl.LoadConfiguration();
            LoadReports();
            LoadActions();
            // These handlers are detached so that the assignments below do not run change logic;
            // each is attached again once its control holds the loaded value.
            this.cbUserLevel.CheckedChanged -= new EventHandler(cbUserLevel_CheckedChanged);
            this.ddlLogLevel.SelectedIndexChanged -= new EventHandler(ddlLogLevel_SelectedIndexChanged);
            this.cmbTemplateType.SelectedIndexChanged -= new EventHandler(cmbTemplateType_SelectedIndexChanged);

            chbTwoStepVerification.Checked = Program.config.GetBooleanValue("MWTwoStep");
            chbForToday.Checked = Program.config.GetBooleanValue("MWForToday");
            chbForThisAE.Checked = Program.config.GetBooleanValue("MWForThisAE");
            comboBoxModality.Text = Program.config.GetStringValue("MWModality");
            cbUseTemplate.Checked = Program.config.GetBooleanValue("UseTemplate");
            chbCreateNewFolder.Checked = Program.config.GetBooleanValue("CreateNewFolderEachRun");
            cbScannerUI.Checked = Program.config.GetBooleanValue("showScannerUI");
            cbFnameComment.Checked = Program.config.GetBooleanValue("KeepFnameInComment");
            chbUseUnicode.Checked = Program.config.GetBooleanValue("UseUnicode");
            // Absent keys fall back to fixed defaults: both server-selection boxes default to
            // checked.
            if(Program.config.IsKeyExists("ShowMWLServersSelection"))
            {
                cbShowMWLServersSelection.Checked = Program.config.GetBooleanValue("ShowMWLServersSelection");
            }
            else
            {
                cbShowMWLServersSelection.Checked = true;
            }
            if (Program.config.IsKeyExists("ShowStorageServersSelection"))
            {
                cbShowStorageServersSelection.Checked = Program.config.GetBooleanValue("ShowStorageServersSelection");
            }
            else
            {
                cbShowStorageServersSelection.Checked = true;
            }


            if (Program.config.IsKeyExists("Commit"))
            {
                cbCommit.Checked = Program.config.GetBooleanValue("Commit");
            }
            else
            {
                cbCommit.Checked = false;
            }
            if (Program.config.IsKeyExists("DeleteAfter"))
            {
                // The stored integer is used directly as the combo index (default 3 for
                // DeleteAfter and 2 for DeleteIf). An index outside the item range makes ComboBox
                // throw ArgumentOutOfRangeException.
                cmbDeleteAfter.SelectedIndex = Program.config.GetIntegerValue("DeleteAfter");
            }
            else
            {
                cmbDeleteAfter.SelectedIndex = 3;
            }
            if (Program.config.IsKeyExists("DeleteIf"))
            {
                cmbDeleteIf.SelectedIndex = Program.config.GetIntegerValue("DeleteIf");
            }
            else
            {
                cmbDeleteIf.SelectedIndex = 2;
            }
            // The archive folder comes from Program.GetLocalArchivePath, and SaveConfiguration
            // writes it under LocalStoragePath.
            string path = Program.GetLocalArchivePath();
            txtLocalArchiveFolder.Text = path;
            LocalAEEdit.Text = Program.config.GetStringValue("LocalAEEdit");
            txtLocalPort.Text = Program.config.GetStringValue("StorageLocalPort");
            txtStorageTimeout.Text = Program.config.GetStringValue("StorageTimeout");

            txtMWLocalAE.Text = Program.config.GetStringValue("MWLocalAEEdit");
            txtWorklistTimeout.Text = Program.config.GetStringValue("MWTimeout");

            cbUserLevel.Checked = Program.config.GetBooleanValue("UserLevelConfig");

            // The editor starts on the common template. The type combo is set to 0 while its
            // handler is detached, so no template switch runs.
            _CurrentTemplateType = TemplateTypes.Common;

            _CommonTemplatePath = Program.config.GetStringValue("TemplatePath");
            _ImageTemplatePath = Program.config.GetStringValue("ImageTemplatePath");
            _PDFTemplatePath = Program.config.GetStringValue("PDFTemplatePath");
            _VideoTemplatePath = Program.config.GetStringValue("VideoTemplatePath");
            _SRTemplatePath = Program.config.GetStringValue("SRTemplatePath");
            this.cmbTemplateType.SelectedIndex = 0;

            txtTemplateFile.Text = _CommonTemplatePath;
            // Shows the common template, or hides the editor when its path is empty or unusable.
            LoadOneTemplate();
            this.cmbTemplateType.SelectedIndexChanged += new EventHandler(cmbTemplateType_SelectedIndexChanged);
            this.cbUserLevel.CheckedChanged += new EventHandler(cbUserLevel_CheckedChanged);

            txtCaptureKey.Text = Program.config.GetStringValue("CaptureKey");
            // The log level comes from GlobalObjects.LogLevel, not from the configuration;
            // SaveConfiguration stores the index under LogLevel.
            ddlLogLevel.SelectedIndex = (int)GlobalObjects.LogLevel;
            this.ddlLogLevel.SelectedIndexChanged += new EventHandler(ddlLogLevel_SelectedIndexChanged);;

            #region Listener
            if (Program.config.IsKeyExists("KeepAliveOnListener"))
            {
                chbKeepAlive.Checked = Program.config.GetBooleanValue("KeepAliveOnListener");
            }
            else
            {
                chbKeepAlive.Checked = false;
            }
            if (Program.config.IsKeyExists("AutoStartListener"))
            {
                chbAutoListener.Checked = Program.config.GetBooleanValue("AutoStartListener");
            }
            else
            {
                chbAutoListener.Checked = false;
            }
            if (Program.config.IsKeyExists("deleteRetrievedInstances"))
            {
                cbDeleteListenerFiles.Checked = Program.config.GetBooleanValue("deleteRetrievedInstances");
            }
            else
            {
                cbDeleteListenerFiles.Checked = false;
            }
            if (Program.config.IsKeyExists("UseTLS"))
            {
                chbUseSecureNetwork.Checked = Program.config.GetBooleanValue("UseTLS");
            }
            else
            {
                chbUseSecureNetwork.Checked = false;
            }
            // With TLS off, the certificate controls start disabled.
            if (!chbUseSecureNetwork.Checked)
            {
                pnlSecurity.Enabled = false;
            }
            // A fresh context collects mutual authentication, store and thumbprint. It becomes the
            // listener context only if the thumbprint assignment below succeeds.
            DCXSEC security = new DCXSEC();
            // VerificationMethod is read without an existence check and used directly as the combo
            // index.
            cmbVerificationMethod.SelectedIndex = Program.config.GetIntegerValue("VerificationMethod");
            if (Program.config.IsKeyExists("MutualAuthentication"))
            {
                chbMutualAuth.Checked = Program.config.GetBooleanValue("MutualAuthentication");
            }
            else
            {
                chbMutualAuth.Checked = false;
            }

            security.MutualAuthentication = chbMutualAuth.Checked;
            if (Program.config.IsKeyExists("CertificatesStore"))
            {
                //only two stores can be user in listener: MY and TRUSTED PEOPLE
                if ((Program.config.GetIntegerValue("CertificatesStore") == (int)DCXSEC_CERT_STORE.DCXSEC_CERT_STORE_CURRENT_USER)
                    || Program.config.GetIntegerValue("CertificatesStore") == (int)DCXSEC_CERT_STORE.DCXSEC_CERT_STORE_TRUSTED_PEOPLE)
                {
                    // The combo index is set to the enum's integer value, so the combo items are
                    // ordered to match the enum.
                    _CurrentCertStore = (DCXSEC_CERT_STORE)Program.config.GetIntegerValue("CertificatesStore");
                    cmbCertStore.SelectedIndex = (int)_CurrentCertStore;
                }
                else
                {
                    _CurrentCertStore = DCXSEC_CERT_STORE.DCXSEC_CERT_STORE_CURRENT_USER;
                    cmbCertStore.SelectedIndex = (int)_CurrentCertStore;
                    txtServerCertificate.Text = "";
                    txtPathToClientCertificates.Text = "";
                }
                security.CertStore = _CurrentCertStore;
            }
            try
            {
                // Assigning the thumbprint is guarded because it can fail. On success, the shown
                // subject name is read from the context after the assignment.
                security.CertThumbprint = Program.config.GetStringValue("CertSignature");
                listener_sCotxt = security;
                txtServerCertificate.Text = security.CertSubjectName;
            }
            catch (Exception)
            {
                security.CertThumbprint = "";
                txtServerCertificate.Text = "Could not load Certificate";
                // The replacement context carries the MutualAuthentication and CertStore values
                // set on security above. SaveConfiguration reads those fields from
                // listener_sCotxt.
                listener_sCotxt = new DCXSEC();
                listener_sCotxt.MutualAuthentication = security.MutualAuthentication;
                listener_sCotxt.CertStore = security.CertStore;
            }
            txtPathToClientCertificates.Text = Program.config.GetStringValue("PathToClientCertificates");
            if (Program.config.IsKeyExists("UseLocalArchive"))
            {
                cbUseLocalArchive.Checked = Program.config.GetBooleanValue("UseLocalArchive");
            }
            else
            {
                cbUseLocalArchive.Checked = false;
            }
            // With the local archive in use, the listener stores into the archive folder and its
            // own path cannot be browsed. Otherwise the stored ListenerStoragePath is shown if
            // present, else the text is left unchanged.
            if (cbUseLocalArchive.Checked)
            {
                txtListenerStoragePath.Text = txtLocalArchiveFolder.Text;
                btnBrowseListenerStoragePath.Enabled = false;
            }
            else
            {
                if (Program.config.IsKeyExists("ListenerStoragePath"))
                {
                    txtListenerStoragePath.Text = Program.config.GetStringValue("ListenerStoragePath");
                }
            }

            #endregion Listener
            // Storage Server->Local Archive section
            LocalAEEdit.Text = Program.config.GetStringValue("LocalAEEdit");
            txtLocalPort.Text = Program.config.GetStringValue("StorageLocalPort");

            #region ECG Settings
            // ECG defaults when keys are absent: lead format 0, gain 2, grid type 1, colour set 0,
            // anti-aliasing on.
            if (Program.config.IsKeyExists("ECGLeadFormat"))
            {
                cmbLeadFormat.SelectedIndex = Program.config.GetIntegerValue("ECGLeadFormat");
            }
            else
            {
                cmbLeadFormat.SelectedIndex = 0;
            }
            if (Program.config.IsKeyExists("ECGGain"))
            {
                cmbGain.SelectedIndex = Program.config.GetIntegerValue("ECGGain");
            }
            else
            {
                cmbGain.SelectedIndex = 2;
            }
            if (Program.config.IsKeyExists("ECGGridType"))
            {
                cmbGridType.SelectedIndex = Program.config.GetIntegerValue("ECGGridType");
            }
            else
            {
                cmbGridType.SelectedIndex = 1;
            }
            if (Program.config.IsKeyExists("ECGColorSet"))
            {
                cmbColor.SelectedIndex = Program.config.GetIntegerValue("ECGColorSet");
            }
            else
            {
                cmbColor.SelectedIndex = 0;
            }
            if (Program.config.IsKeyExists("ECGUseAntiAliasing"))
            {
                cbUseAntiAliasing.Checked = Program.config.GetBooleanValue("ECGUseAntiAliasing");
            }
            else
            {
                cbUseAntiAliasing.Checked = true;
            }

            #endregion ECG Settings

            // Detached for the same reason as above, so that setting the check box here does not
            // run the EXAP handler.
            this.cbUseEXAP.CheckedChanged -= new EventHandler(cbUseEXAP_CheckedChanged);
            cbUseEXAP.Checked = Program.config.GetBooleanValue("UseEXAP");
            string temp = Program.config.GetStringValue("EXAPApplication");
            // An empty value means the built-in EXAP. For a missing file, an error shows only when
            // EXAP is enabled and the path is not the built-in one. A missing path containing
            // BuiltInEXAP.exe is cut to the bare name, so "C:\old\BuiltInEXAP.exe" becomes
            // "BuiltInEXAP.exe".
            if (temp == string.Empty)
            {
                temp = "BuiltInEXAP.exe";
            }
            else
            {
                if (!System.IO.File.Exists(temp))
                {
                    if (cbUseEXAP.Checked && !temp.Contains("BuiltInEXAP.exe"))
                    {
                        MessageForm mf = new MessageForm("Invalid EXAP file!!!", MessageType.Error, MessageButtons.OK);
                        mf.ShowDialog(this);
                    }
                    if (temp.Contains("BuiltInEXAP.exe")) temp = "BuiltInEXAP.exe";
                }
            }
            txtEXAPApplication.Text = temp;
            this.cbUseEXAP.CheckedChanged += new EventHandler(cbUseEXAP_CheckedChanged);
            string t = Program.config.GetStringValue("SharedFolder");
            // An empty shared folder falls back to the default folder, which SetDefaultEXAPs
            // creates. A missing non-empty folder warns only when EXAP is enabled and is still
            // shown as stored.
            if (t == string.Empty)
            {
                SetDefaultEXAPs(true);
            }
            else
            {
                if (cbUseEXAP.Checked && !System.IO.Directory.Exists(t))
                {
                    MessageForm mf = new MessageForm("Invalid EXAP shared folder!!!", MessageType.Error, MessageButtons.OK);
                    mf.ShowDialog(this);
                }
                txtSharedFolder.Text = t;
            }

            // Empty AE titles fall back to the machine name and are saved at once, without waiting
            // for the form to close.
            if (LocalAEEdit.Text.Trim().Length == 0)
            {
                LocalAEEdit.Text = System.Environment.MachineName;
                Program.config.ResetOneSettingValue("LocalAEEdit", System.Environment.MachineName);
                Program.config.Save();
            }
            if (txtMWLocalAE.Text.Trim().Length == 0)
            {
                txtMWLocalAE.Text = System.Environment.MachineName;
                Program.config.ResetOneSettingValue("MWLocalAEEdit", System.Environment.MachineName);
                Program.config.Save();
            }
            // Attached only here, so that none of the store selections made above trigger it.
            this.cmbCertStore.SelectedIndexChanged += new EventHandler(cmbCertStore_SelectedIndexChanged);
        }
        private void LoadOneTemplate()
        {
            // Detached while the template view is adjusted, so that reading or changing
            // cbUseTemplate has no side effects.
            this.cbUseTemplate.CheckedChanged -= new EventHandler(cbUseTemplate_CheckedChanged);

            if (txtTemplateFile.Text != string.Empty)
            {
                // A missing file is dropped from the box only when templates are not in use. With
                // templates in use, the load is still attempted silently, so no message appears.
                if (!System.IO.File.Exists(txtTemplateFile.Text) && !cbUseTemplate.Checked)
                {
                    txtTemplateFile.Text = "";
                    // Editor visibility changes only while the template section is shown, and
                    // OnResize refits the editor each time it becomes visible.
                    if (pnlEditTemplate.Visible)
                    {
                        dicObjectEdit.Visible = false;
                        dicObjectEdit.ClearList();
                        OnResize();
                    }
                }
                else
                {
                    LoadTemplate(txtTemplateFile.Text, true);
                    if (pnlEditTemplate.Visible && !dicObjectEdit.Visible)
                    {
                        dicObjectEdit.Visible = true;
                        OnResize();
                    }
                }
            }
            else
            {
                // An empty path hides and clears a visible editor.
                if (pnlEditTemplate.Visible && dicObjectEdit.Visible)
                {
                    dicObjectEdit.Visible = false;
                    dicObjectEdit.ClearList();
                    OnResize();
                }
            }
            // No tag stays selected after a template is shown or cleared.
            dicObjectEdit.UnselectTags();
            this.cbUseTemplate.CheckedChanged += new EventHandler(cbUseTemplate_CheckedChanged);
        }
        private void SetDefaultEXAPs(bool SharedFolderOnly)
        {
            // When SharedFolderOnly is true, the EXAP application text is left as it is.
            if (!SharedFolderOnly)txtEXAPApplication.Text = "BuiltInEXAP.exe";
            string path = GlobalObjects.specialPaths.ExapSharedFolder;

            try
            {
                if (!System.IO.Directory.Exists(path))
                {
                    // Creates the default shared folder if needed. If creation fails, an error is
                    // shown but the box is still set to the default path.
                    System.IO.Directory.CreateDirectory(path);
                }
            }
            catch (Exception)
            {
                MessageForm mf = new MessageForm("Default EXAP shared folder can not be created!!!", MessageType.Error, MessageButtons.OK);
                mf.ShowDialog(this);
            }
            txtSharedFolder.Text = path;
        }
        public void SaveConfiguration()
        {
            if (txtTemplateFile.Text != string.Empty)
            {
                // Tag edits are written into the current template file before any setting, using
                // the Unicode choice of the check box.
                dicObjectEdit.DICOMObjectSaveTags(txtTemplateFile.Text, chbUseUnicode.Checked);
            }
            // The ResetOne* calls only change values in Program.config; nothing is persisted until
            // Save at the end.
            Program.config.ResetOneBooleanSettingValue("MWTwoStep", chbTwoStepVerification.Checked);
            Program.config.ResetOneBooleanSettingValue("MWForToday", chbForToday.Checked);
            Program.config.ResetOneBooleanSettingValue("MWForThisAE", chbForThisAE.Checked);
            Program.config.ResetOneSettingValue("MWModality", comboBoxModality.Text);
            Program.config.ResetOneBooleanSettingValue("UseTemplate", cbUseTemplate.Checked);
            Program.config.ResetOneBooleanSettingValue("CreateNewFolderEachRun", chbCreateNewFolder.Checked);
            Program.config.ResetOneBooleanSettingValue("ShowMWLServersSelection", cbShowMWLServersSelection.Checked);
            Program.config.ResetOneBooleanSettingValue("ShowStorageServersSelection", cbShowStorageServersSelection.Checked);
            Program.config.ResetOneBooleanSettingValue("UseLocalArchive", cbUseLocalArchive.Checked);
            Program.config.ResetOneSettingValue("DeleteAfter", cmbDeleteAfter.SelectedIndex.ToString());
            Program.config.ResetOneSettingValue("DeleteIf", cmbDeleteIf.SelectedIndex.ToString());
            Program.config.ResetOneSettingValue("LocalStoragePath", txtLocalArchiveFolder.Text);
            Program.config.ResetOneBooleanSettingValue("Commit", cbCommit.Checked); 
            Program.config.ResetOneBooleanSettingValue("UseTLS", chbUseSecureNetwork.Checked);
            Program.config.ResetOneSettingValue("VerificationMethod", cmbVerificationMethod.SelectedIndex.ToString());
            Program.config.ResetOneSettingValue("PathToClientCertificates", txtPathToClientCertificates.Text);
            // The certificate values come from the listener context, not from the text boxes, so
            // they reflect what LoadConfiguration held.
            Program.config.ResetOneSettingValue("ServerCertificateName", listener_sCotxt.CertSubjectName);
            Program.config.ResetOneSettingValue("CertSignature", listener_sCotxt.CertThumbprint);
            Program.config.ResetOneBooleanSettingValue("MutualAuthentication", listener_sCotxt.MutualAuthentication);
            Program.config.ResetOneSettingValue("CertificatesStore", ((int)listener_sCotxt.CertStore).ToString());

            //Storage Server Section-----
            Program.config.ResetOneSettingValue("LocalAEEdit", LocalAEEdit.Text);
            Program.config.ResetOneSettingValue("StorageLocalPort", txtLocalPort.Text);
            Program.config.ResetOneSettingValue("StorageTimeout", txtStorageTimeout.Text);

            //Worlist Section-----
            Program.config.ResetOneSettingValue("MWLocalAEEdit", txtMWLocalAE.Text);
            Program.config.ResetOneSettingValue("MWTimeout", txtWorklistTimeout.Text);

            //Report Section-----
            Program.config.ResetOneSettingValue("TemplatePath", _CommonTemplatePath);
            Program.config.ResetOneSettingValue("ImageTemplatePath", _ImageTemplatePath);
            Program.config.ResetOneSettingValue("PDFTemplatePath", _PDFTemplatePath);
            Program.config.ResetOneSettingValue("VideoTemplatePath", _VideoTemplatePath);
            Program.config.ResetOneSettingValue("SRTemplatePath", _SRTemplatePath);

            //Administration Section---
            Program.config.ResetOneSettingValue("CaptureKey", txtCaptureKey.Text);

            Program.config.ResetOneSettingValue("LogLevel", ddlLogLevel.SelectedIndex.ToString());
            Program.config.ResetOneBooleanSettingValue("KeepAliveOnListener", chbKeepAlive.Checked);
            Program.config.ResetOneBooleanSettingValue("AutoStartListener", chbAutoListener.Checked);
            Program.config.ResetOneBooleanSettingValue("deleteRetrievedInstances",cbDeleteListenerFiles.Checked);
            // This key is only ever set to true here, never cleared.
            if (deleteRetrievedchanged) Program.config.ResetOneBooleanSettingValue("deleteRetrievedPrompt", true);
            Program.config.ResetOneSettingValue("ListenerStoragePath", txtListenerStoragePath.Text);
            Program.config.ResetOneSettingValue("LocalAEEdit", LocalAEEdit.Text);
            Program.config.ResetOneSettingValue("StorageLocalPort", txtLocalPort.Text);

            Program.config.ResetOneSettingValue("ECGLeadFormat", cmbLeadFormat.SelectedIndex.ToString());
            Program.config.ResetOneSettingValue("ECGGain", cmbGain.SelectedIndex.ToString());
            Program.config.ResetOneSettingValue("ECGGridType", cmbGridType.SelectedIndex.ToString());
            Program.config.ResetOneSettingValue("ECGColorSet", cmbColor.SelectedIndex.ToString());
            Program.config.ResetOneBooleanSettingValue("ECGUseAntiAliasing", cbUseAntiAliasing.Checked);

            Program.config.ResetOneSettingValue("EXAPApplication", txtEXAPApplication.Text);
            Program.config.ResetOneSettingValue("SharedFolder", txtSharedFolder.Text);
            Program.config.ResetOneBooleanSettingValue("UseEXAP", cbUseEXAP.Checked);
            Program.config.ResetOneBooleanSettingValue("UseUnicode", chbUseUnicode.Checked);
            Program.config.ResetOneBooleanSettingValue("UserLevelConfig", cbUserLevel.Checked);
            Program.config.ResetOneBooleanSettingValue("showScannerUI", cbScannerUI.Checked);
            Program.config.ResetOneBooleanSettingValue("KeepFnameInComment", cbFnameComment.Checked);

            // Listener security in Program._DicomSecurity is updated only when TLS is enabled. The
            // thumbprint comes from the context, the other arguments from the controls and the
            // accepted store.
            if (chbUseSecureNetwork.Checked)
            {
                Program._DicomSecurity.SetListenerSecurity(this.listener_sCotxt.CertThumbprint, this.cmbVerificationMethod.SelectedIndex, this.txtPathToClientCertificates.Text, this.chbMutualAuth.Checked, _CurrentCertStore);
            }

            try
            {
                // A save failure shows the outer and any inner exception message and is not
                // rethrown, so closing the form continues.
                Program.config.Save();
            }
            catch (Exception e)
            {
                MessageForm mf = new MessageForm(e.Message + (e.InnerException != null?"\r\n" + e.InnerException.Message:""), MessageType.Error, MessageButtons.OK);
                mf.ShowDialog(this);
            }

        }
        private void LoadExpandersState()
        {
            // Each section with its Settings.Default flag off is collapsed to height 0; an open
            // section keeps its designer height and shows the collapse image.
            if (!Settings.Default.StorageOpened)
                CollapsSection(lblStorageServer, pnlStorageServer);
            else
                lblStorageServer.Image = Resources.Collapse;

            if (!Settings.Default.MWLOpened)
                CollapsSection(lblWorklistServer, pnlWorklistServer);
            else
                lblWorklistServer.Image = Resources.Collapse;

            if (!Settings.Default.TemplateOpened)
                CollapsSection(lblTemplateCaption, pnlEditTemplate);
            else
                lblTemplateCaption.Image = Resources.Collapse;

            try
            {
                // Any exception here is swallowed, so the EXAP section keeps its designer state.
                if (!Settings.Default.EXAPConfigurationOpened)
                    CollapsSection(lblEXAPConfigurationCaption, pnlEXAPConfiguration);
                else
                    lblEXAPConfigurationCaption.Image = Resources.Collapse;
            }
            catch { }

            if (!Settings.Default.ListenerOpened)
                CollapsSection(lblListener, pnlListener);
            else
                lblListener.Image = Resources.Collapse;

            if (!Settings.Default.ReportOpened)
                CollapsSection(lblFormattedReportTemplate, pnlFormattedReportTemplate);
            else
            {
                // Open report and action sections are given a fixed height of 170 instead of their
                // designer height.
                pnlFormattedReportTemplate.Height = 170;
                lblFormattedReportTemplate.Image = Resources.Collapse;
            }

            if (!Settings.Default.ArchiveOpened)
                CollapsSection(lblLocalArchive, pnlLocalArchive);
            else
                lblLocalArchive.Image = Resources.Collapse;

            // Without a database the archive caption becomes a red notice with no expander image,
            // and use-local-archive is hidden and disabled. The panel height still follows its
            // flag.
            if (!GlobalObjects.DataBaseAvailable)
            {
                lblLocalArchive.Image = null;
                lblLocalArchive.Cursor = Cursors.Default;
                lblLocalArchive.Text = "Local Archive Data Base is unavailable on this platform";
                lblLocalArchive.ForeColor = Color.Red;
                cbUseLocalArchive.Enabled = false;
                cbUseLocalArchive.Visible = false;
            }


            if (!Settings.Default.ActionsOpened)
                CollapsSection(lblCustomActions, pnlCustomActions);
            else
            {
                pnlCustomActions.Height = 170;
                lblCustomActions.Image = Resources.Collapse;
            }
            if (!Settings.Default.ECGSettingsOpened)
                CollapsSection(lblECGSettings, pnlECGSettings);
            else
                lblECGSettings.Image = Resources.Collapse;
        }
        private void CollapsSection(Label SectionCaption, Panel SectionPanel)
        {
            SectionCaption.Image = Resources.Expand;
            // Height 0 is the collapsed marker that ExpanderClick tests.
            SectionPanel.Height = 0;
        }
        private void ExpandSection(Label SectionCaption, Panel SectionPanel, int ExpandToHeight)
        {
            SectionCaption.Image = Resources.Collapse;
            SectionPanel.Height = ExpandToHeight;
            // The newly opened panel is scrolled into view before the form takes focus.
            ScrollControlIntoView(SectionPanel);
            this.Focus();
        }
        private void RebuildSectionsLayout()
        {
            // Stacks caption and panel pairs top to bottom: each panel overlaps its caption by 1
            // pixel, and each next caption starts 20 pixels below the panel above. Example: scroll
            // 0, caption height 30 and listener height 200 give listener at 29 and archive caption
            // at 249.
            int offset = 20;
            // Positions are taken relative to the current scroll offset, because child Top values
            // in a scrolled panel are in visible coordinates.
            pnlListenerCaption.Top = 0 - pnlMain.VerticalScroll.Value;
            pnlListener.Top = pnlListenerCaption.Top + pnlListenerCaption.Height - 1;
            pnlLocalArchiveCaption.Top = pnlListener.Top + pnlListener.Height + offset;
            pnlLocalArchive.Top = pnlLocalArchiveCaption.Top + pnlLocalArchiveCaption.Height - 1;
            pnlStorageServerCaption.Top = pnlLocalArchive.Top + pnlLocalArchive.Height + offset;
            pnlStorageServer.Top = pnlStorageServerCaption.Top + pnlStorageServerCaption.Height - 1;
            pnlWorklistServerCaption.Top = pnlStorageServer.Top + pnlStorageServer.Height + offset;
            pnlWorklistServer.Top = pnlWorklistServerCaption.Top + pnlWorklistServerCaption.Height - 1;
            pnlEXAPConfigurationCaption.Top = pnlWorklistServer.Top + pnlWorklistServer.Height + offset;
            pnlEXAPConfiguration.Top = pnlEXAPConfigurationCaption.Top + pnlEXAPConfigurationCaption.Height - 1;            
            pnlFormattedReportTemplateCaption.Top = pnlEXAPConfiguration.Top + pnlEXAPConfiguration.Height + offset;
            pnlFormattedReportTemplate.Top = pnlFormattedReportTemplateCaption.Top + pnlFormattedReportTemplateCaption.Height - 1;
            pnlCustomActionsCaption.Top = pnlFormattedReportTemplate.Top + pnlFormattedReportTemplate.Height + offset;
            pnlCustomActions.Top = pnlCustomActionsCaption.Top + pnlCustomActionsCaption.Height - 1;
            pnlECGSettingsCaption.Top = pnlCustomActions.Top + pnlCustomActions.Height + offset;
            pnlECGSettings.Top = pnlECGSettingsCaption.Top + pnlECGSettingsCaption.Height - 1;	

            // A collapsed panel adds no height, so the next caption sits 20 pixels below the
            // previous caption's bottom minus 1.
            pnlTemplateCaption.Top = pnlECGSettings.Top + pnlECGSettings.Height + offset;
            pnlEditTemplate.Top = pnlTemplateCaption.Top + pnlTemplateCaption.Height - 1;
            pnlConfigurationLevel.Top = pnlEditTemplate.Top + pnlEditTemplate.Height + offset;
            // The editor is refitted only when the template section is open.
            if (pnlEditTemplate.Height > 0)
            {
                OnResize();
            }
        }
        private void ExpanderClick(Panel pnl, Label lbl, int ExpandedHeight)
        {
            // A section is toggled by its height, open to the given height or back to 0, and the
            // whole stack is then laid out again.
            if (pnl.Height == 0)
            {
                ExpandSection(lbl, pnl, ExpandedHeight);
            }
            else
            {
                CollapsSection(lbl, pnl);
            }
            pnlMain.Refresh();
            RebuildSectionsLayout();

        }
        private void GeneralSettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Empty AE titles are replaced by the machine name so they are not saved empty.
            if (LocalAEEdit.Text.Trim().Length == 0) LocalAEEdit.Text = System.Environment.MachineName;
            if (txtMWLocalAE.Text.Trim().Length == 0) txtMWLocalAE.Text = System.Environment.MachineName;
            SaveConfiguration();
            // Disposed only after SaveConfiguration, which writes the template tags through this
            // editor.
            dicObjectEdit.Dispose();
        }
        private void GeneralSettings_Shown(object sender, EventArgs e)
        {
            // Skips runtime setup in the designer.
            if (DesignMode)
                return;
            RemoteListControl.ResetEchoHandler = new ResetEchoButton(this.ResetEchoButtonLayout);
            SetListenerControlsState();
            // The form paints before the configuration load, which reads files and can show
            // message boxes.
            this.Refresh();
            LoadConfiguration();
            this.Focus();
        }
        private void SetDoubleBuff()
        {
            // Applies double buffering to every caption, panel and picture control of the page.
            StartForm.SetDoubleBurrefingOnControl(pbCaption);
            StartForm.SetDoubleBurrefingOnControl(lblScreenTitle);
            StartForm.SetDoubleBurrefingOnControl(lblTitle);

            StartForm.SetDoubleBurrefingOnControl(pnlMain);
            StartForm.SetDoubleBurrefingOnControl(pnlDummyLine);
            StartForm.SetDoubleBurrefingOnControl(pnlLine);
            StartForm.SetDoubleBurrefingOnControl(pnlConfigurationLevel);
            StartForm.SetDoubleBurrefingOnControl(pnlFormattedReportTemplate);
            StartForm.SetDoubleBurrefingOnControl(pnlCustomActions);
            StartForm.SetDoubleBurrefingOnControl(pnlEditTemplate);
            StartForm.SetDoubleBurrefingOnControl(pnlEXAPConfiguration);
            StartForm.SetDoubleBurrefingOnControl(pnlEXAPConfigurationCaption);
            StartForm.SetDoubleBurrefingOnControl(pnlECGSettings);

            StartForm.SetDoubleBurrefingOnControl(pnlLocalArchive);

            StartForm.SetDoubleBurrefingOnControl(pnlWorklistServer);
            StartForm.SetDoubleBurrefingOnControl(pnlStorageServer);
            StartForm.SetDoubleBurrefingOnControl(pnlListener);


            StartForm.SetDoubleBurrefingOnControl(pnlWorklistServerCaption);
            StartForm.SetDoubleBurrefingOnControl(pnlECGSettingsCaption);
            StartForm.SetDoubleBurrefingOnControl(pnlStorageServerCaption);
            StartForm.SetDoubleBurrefingOnControl(pnlLocalArchiveCaption);
            StartForm.SetDoubleBurrefingOnControl(pnlTemplateCaption);
            StartForm.SetDoubleBurrefingOnControl(pnlFormattedReportTemplateCaption);
            StartForm.SetDoubleBurrefingOnControl(pnlCustomActionsCaption);
            StartForm.SetDoubleBurrefingOnControl(pnlListenerCaption);

            //Dumbly added panels
            StartForm.SetDoubleBurrefingOnControl(pnlDumbLine);
            StartForm.SetDoubleBurrefingOnControl(pnlDumbLine1);

            //Dumbly added pics
            StartForm.SetDoubleBurrefingOnControl(pictureBox1);
            StartForm.SetDoubleBurrefingOnControl(pictureBox2);
            StartForm.SetDoubleBurrefingOnControl(pictureBox3);
            StartForm.SetDoubleBurrefingOnControl(pictureBox4);
            StartForm.SetDoubleBurrefingOnControl(pictureBox5);
            StartForm.SetDoubleBurrefingOnControl(pictureBox6);
            StartForm.SetDoubleBurrefingOnControl(pictureBox7);
            StartForm.SetDoubleBurrefingOnControl(pictureBox8);
            StartForm.SetDoubleBurrefingOnControl(pictureBox9);
            StartForm.SetDoubleBurrefingOnControl(panel1);
            StartForm.SetDoubleBurrefingOnControl(panel2);
            StartForm.SetDoubleBurrefingOnControl(panel3);
            StartForm.SetDoubleBurrefingOnControl(panel4);
            StartForm.SetDoubleBurrefingOnControl(panel5);
            StartForm.SetDoubleBurrefingOnControl(panel6);
            StartForm.SetDoubleBurrefingOnControl(panel7);
            StartForm.SetDoubleBurrefingOnControl(panel8);
            StartForm.SetDoubleBurrefingOnControl(panel9);

        }
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The dialog opens in the current template's folder when that file exists.
            if (File.Exists(txtTemplateFile.Text))
            {
                openFileDialog1.InitialDirectory = new FileInfo(txtTemplateFile.Text).DirectoryName;
            }
            openFileDialog1.Filter = "DICOM files | *.dcm|All files|*.*";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // A non-silent load shows its own message on failure. Only on success are the path
                // taken, template use switched on, the editor shown and the path stored for the
                // current type.
                if (LoadTemplate(openFileDialog1.FileName, false))
                {
                    txtTemplateFile.Text = openFileDialog1.FileName;
                    // cbUseTemplate's handler is attached at this point, so checking the box here
                    // runs it.
                    cbUseTemplate.Checked = true;
                    dicObjectEdit.Visible = true;
                    if (pnlEditTemplate.Visible)
                    {
                        OnResize();
                    }
                    UpdateTemplatePath();
                }
            }
        }
        private void UpdateTemplatePath()
        {
            // Only the field for the current type changes; the other four keep their paths.
            switch(_CurrentTemplateType)
            {
                case TemplateTypes.Common:
                    _CommonTemplatePath = txtTemplateFile.Text;
                    break;
                case TemplateTypes.Image:
                    _ImageTemplatePath = txtTemplateFile.Text;
                    break;
                case TemplateTypes.PDF:
                    _PDFTemplatePath = txtTemplateFile.Text;
                    break;
                case TemplateTypes.Video:
                    _VideoTemplatePath = txtTemplateFile.Text;
                    break;
                case TemplateTypes.SR:
                    _SRTemplatePath = txtTemplateFile.Text;
                    break;
            }
        }
        private void GeneralSettings_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted and shown as a copy; anything else shows no drop
            // effect.
            if(e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Fills the reports grid from the configuration; its rows follow the section's order.
        /// </summary>
        private void LoadReports()
        {
            // Column generation is off so that only the designer-defined columns show. The section
            // object from the out parameter is kept in the field.
            dgvReports.AutoGenerateColumns = false;
            dgvReports.DataSource = Program.config.Load_Formatted_Reports_List(out FormattedReportsConfigurationSection);
        }
        private void LoadActions()
        {
            dgvActions.AutoGenerateColumns = false;
            dgvActions.DataSource = Program.config.Load_Custom_Actions_List(out CustomActionsConfigurationSection);
        }
        /// <summary>
        /// Shows the template's tags in the editor; false when the file does not open. Silent
        /// loads (from the configuration) show no message.
        /// </summary>
        private bool LoadTemplate(string TemplatePath, bool Silent)
        {
            // Silent is inverted into the editor's show-message flag, and the Unicode choice
            // decides how the file is read.
            return dicObjectEdit.LoadTemplate(TemplatePath, chbUseUnicode.Checked, !Silent);
        }
        /// <summary>
        /// Puts the echo button back to its look before any echo.
        /// </summary>
        private void ResetEchoButtonLayout()
        {
            btnListenerEcho.BackColor = SystemColors.Control;
            // Turning visual styles back on drops the green or red colour set by SendEcho.
            btnListenerEcho.UseVisualStyleBackColor = true;
        }
        /// <summary>
        /// Runs a C-ECHO off the UI thread; the button turns green on success and red on failure,
        /// which also shows the error with a link to the log.
        /// </summary>
        private void SendEcho(string LogName, string LocalAE, string TargetAE, string Host, ushort Port, int TimeOut, Button echoBtn, bool UseTLS, SecurityType ClientType)
        {
            // The button stays disabled while the echo runs, so a second echo cannot start on it.
            echoBtn.Enabled = false;
            System.Threading.Tasks.Task<string> echo = System.Threading.Tasks.Task.Factory.StartNew(() => Echo.SendEcho(LogName, LocalAE, TargetAE, Host, Port, TimeOut, UseTLS, Program._DicomSecurity, ClientType));
            // The continuation runs on the caller's synchronization context, so SendEcho must be
            // called from the UI thread for the control updates to be valid.
            echo.ContinueWith(t =>
            {
                // An empty result means success. A fault uses the inner exception's message, so
                // any failure ends as non-empty text, turns the button salmon and shows the text
                // with the log name.
                string ErrMess = t.IsFaulted ? t.Exception.InnerException.Message : t.Result;
                echoBtn.Enabled = true;
                echoBtn.BackColor = ErrMess == string.Empty ? Color.LightGreen : Color.Salmon;
                if (ErrMess != string.Empty)
                {
                    MessageForm mf = new MessageForm("C-ECHO failed.\r\n" + ErrMess, MessageType.Error, MessageButtons.OK, LogName);
                    mf.ShowDialog(this);
                }
            }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
        }

        #endregion private methods
    }
}
