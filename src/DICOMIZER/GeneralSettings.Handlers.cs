/*
 * These are the event handlers for the settings form: they react to clicks, checkbox and combo
 * changes, key presses and drag-drop. Most handlers copy control values into `Program.config` or
 * into `MODALIZERPlus.Properties.Settings.Default`. Some open modal child forms and then reload
 * the reports or actions grid, and others forward work to the parent form `_parForm`, for example
 * starting or stopping the listener. Listener security state lives in three places that must stay
 * in sync: `listener_sCotxt`, `_CurrentCertStore` and the security controls. Those values are
 * written to the configuration only when the listener is started.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using rzdcxLib;
using System.Web;

namespace DICOMIZER
{
  public partial class GeneralSettings : Form, IWizardForm
  {
    void GeneralSettings_DragDrop(object sender, DragEventArgs e)
    {
      // Dropped files are handed on to the parent form as the raw file-drop array. With no parent
      // form the drop is ignored.
      if (_parForm != null)
        _parForm.HandleDragDrop((Array)e.Data.GetData(DataFormats.FileDrop));
    }
    void GeneralSettings_Resize(object sender, EventArgs e)
    {
      OnResize();
    }
    private void cbUseTemplate_CheckedChanged(object sender, EventArgs e)
    {
      // A template cannot be enabled without a path. Reverting `Checked` raises this handler
      // again, but the box is then unchecked, so the warning is not shown twice.
      if (cbUseTemplate.Checked && txtTemplateFile.Text == String.Empty)
      {
        MessageForm m = new MessageForm("Please select template file or create new one", MessageType.Warning, MessageButtons.OK);
        m.ShowDialog(this);
        cbUseTemplate.Checked = false;
      }
    }

    private void btnNewTemplate_Click(object sender, EventArgs e)
    {
      // The save dialog starts in the folder of the current template, but only when that file
      // still exists.
      if (System.IO.File.Exists(txtTemplateFile.Text))
        saveFileDialog1.InitialDirectory = new System.IO.FileInfo(txtTemplateFile.Text).DirectoryName;
      if (saveFileDialog1.ShowDialog() == DialogResult.OK)
      {
        DCXOBJ Edit = new DCXOBJ();
        try
        {
          string NewFileName = saveFileDialog1.FileName;
          // Any file already at the chosen path is deleted, so that the empty `DCXOBJ` is written
          // as a new file.
          if (System.IO.File.Exists(saveFileDialog1.FileName))
          {
            System.IO.File.Delete(saveFileDialog1.FileName);
          }
          Edit.saveFile(NewFileName);
          txtTemplateFile.Text = NewFileName;
          // The new empty file is then loaded into the editor and made the active template. After
          // that the panel layout and the stored template path are refreshed.
          dicObjectEdit.LoadTemplate(saveFileDialog1.FileName, chbUseUnicode.Checked, true);
          cbUseTemplate.Checked = true;
          dicObjectEdit.Visible = true;
          if (pnlEditTemplate.Visible)
          {
            OnResize();
          }
          UpdateTemplatePath();
        }
        catch (COMException exc)
        {
          MessageForm m = new MessageForm("Empty template file can not be saved!!! \r\n" + exc.Message, MessageType.Error, MessageButtons.OK);
          m.ShowDialog(this);
        }
        finally
        {
          // The COM object is released on both success and failure.
          DICOMCommon.DCXFunctions.ReleaseComObject(Edit);
        }
      }
    }
    private void cbUserLevel_CheckedChanged(object sender, EventArgs e)
    {
      // The current values are saved under the old level before it changes. After the switch, the
      // configuration for the new level is loaded into the controls.
      SaveConfiguration();
      Program.config.IsUserLevel = cbUserLevel.Checked;
      LoadConfiguration();
      // The checkbox is set again from the configuration that was just loaded. If that value
      // differs, this handler runs once more.
      cbUserLevel.Checked = Program.config.IsUserLevel;
      DICOMCommon.GlobalObjects.specialPaths.UserMode = Program.config.IsUserLevel;
    }

    void lblStorageServer_Click(object sender, EventArgs e)
    {
      // Each expander passes its own panel, caption and size argument. The open state (a height
      // above zero) is then stored in the user settings.
      ExpanderClick(pnlStorageServer, lblStorageServer, 100);
      MODALIZERPlus.Properties.Settings.Default.StorageOpened = (pnlStorageServer.Height > 0);
    }
    void lblWorklistServer_Click(object sender, EventArgs e)
    {
      ExpanderClick(pnlWorklistServer, lblWorklistServer, 150);
      MODALIZERPlus.Properties.Settings.Default.MWLOpened = (pnlWorklistServer.Height > 0);
    }
    private void lblTemplateCaption_Click(object sender, EventArgs e)
    {
      ExpanderClick(pnlEditTemplate, lblTemplateCaption, 310);
      MODALIZERPlus.Properties.Settings.Default.TemplateOpened = (pnlEditTemplate.Height > 0);
    }
    void lblFormattedReportTemplate_Click(object sender, EventArgs e)
    {
      ExpanderClick(pnlFormattedReportTemplate, lblFormattedReportTemplate, 170);
      MODALIZERPlus.Properties.Settings.Default.ReportOpened = (pnlFormattedReportTemplate.Height > 0);
    }
    void lblLocalArchive_Click(object sender, EventArgs e)
    {
      // The archive panel cannot be expanded while no database is available.
      if (!DICOMCommon.GlobalObjects.DataBaseAvailable) return;
      ExpanderClick(pnlLocalArchive, lblLocalArchive, 150);
      MODALIZERPlus.Properties.Settings.Default.ArchiveOpened = (pnlLocalArchive.Height > 0);
    }
    void btnBrowseLocalArchiveFolder_Click(object sender, EventArgs e)
    {
      // Nothing happens unless the user confirms the warning. A cancelled folder dialog only
      // repaints the template editor.
      if (WarnStoragePathChange())
      {
        if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
        {
          txtLocalArchiveFolder.Text = folderBrowserDialog1.SelectedPath;
          Program.config.ResetOneSettingValue("LocalStoragePath", txtLocalArchiveFolder.Text);
          // When the listener uses the local archive, its storage path follows the new archive
          // folder.
          if (cbUseLocalArchive.Checked)
          {
            txtListenerStoragePath.Text = txtLocalArchiveFolder.Text;
          }
        }
        else
        {
          dicObjectEdit.Refresh();
        }
      }
    }
    void btnRebuildFromFiles_Click(object sender, EventArgs e)
    {
      ArchiveRebuildingForm form = new ArchiveRebuildingForm(false, "");
      form.ShowDialog();
      // After a rebuild the archive is flagged to be closed.
      NeedToCloseArchive = true;
    }
    void lblCustomActions_Click(object sender, EventArgs e)
    {
      ExpanderClick(pnlCustomActions, lblCustomActions, 170);
      MODALIZERPlus.Properties.Settings.Default.ActionsOpened = (pnlCustomActions.Height > 0);
    }
    void btnAddReport_Click(object sender, EventArgs e)
    {
      OpenEditReportForm(-1);
    }
    /// <summary>
    /// A `SelIdx` of -1 creates a new element; any other index edits that entry of the
    /// configuration section in place. The grid row index is used as the collection index, so the
    /// grid order must match the section order. The grid is reloaded only when the edit form
    /// returns OK.
    /// </summary>
    void OpenEditReportForm(int SelIdx)
    {
      MODALIZERPlus.FormattedReportElement Report = null;
      bool FromConfig = false;
      if (SelIdx >= 0)
      {
        Report = FormattedReportsConfigurationSection.FormattedReports[SelIdx];
        FromConfig = true;
      }
      else
      {
        Report = (new MODALIZERPlus.FormattedReportElement());
      }
      EditFormattedReportForm form = new EditFormattedReportForm(FromConfig, Report, FormattedReportsConfigurationSection, SelIdx);
      if (form.ShowDialog() == DialogResult.OK)
      {
        LoadReports();
      }
    }

    void btnAddAction_Click(object sender, EventArgs e)
    {
      OpenEditActionForm(-1);
    }
    /// <summary>
    /// Works the same way as `OpenEditReportForm`, but for custom actions: -1 means a new element,
    /// and the list is reloaded on OK.
    /// </summary>
    void OpenEditActionForm(int SelIdx)
    {
      MODALIZERPlus.CustomActionElement Action = null;
      bool FromConfig = false;
      if (SelIdx >= 0)
      {
        Action = CustomActionsConfigurationSection.CustomActions[SelIdx];
        FromConfig = true;
      }
      else
      {
        Action = (new MODALIZERPlus.CustomActionElement());
      }
      EditCustomActionForm form = new EditCustomActionForm(FromConfig, Action, CustomActionsConfigurationSection, SelIdx);
      if (form.ShowDialog() == DialogResult.OK)
      {
        LoadActions();
      }
    }
    void btnEditReport_Click(object sender, EventArgs e)
    {
      if (dgvReports.SelectedRows.Count == 0) return;
      OpenEditReportForm(dgvReports.SelectedRows[0].Index);
    }
    void btnDeleteReport_Click(object sender, EventArgs e)
    {
      if (dgvReports.SelectedRows.Count == 0) return;
      string Title;
      // The last remaining report cannot be deleted. For example, with Count == 1 only the warning
      // is shown and nothing is removed.
      if (FormattedReportsConfigurationSection.FormattedReports.Count == 1)
      {
        MessageForm m1 = new MessageForm("At least one formatted report has to be defined.", MessageType.Warning, MessageButtons.OK);
        m1.ShowDialog(this);
      }
      else
      {
        Title = FormattedReportsConfigurationSection.FormattedReports[dgvReports.SelectedRows[0].Index].TemplateName;
        try
        {
          MessageForm m = new MessageForm("Delete formatted report '" + Title + "'.\r\nAre you sure?", MessageType.Warning, MessageButtons.YesNo);
          m.ShowDialog(this);
          if (m.SelectedMessageAction == MessageAction.Yes)
          {
            // The row is removed from the configuration section by its grid index, and the grid is
            // rebuilt from the section. Any exception is shown to the user instead of propagating.
            FormattedReportsConfigurationSection.FormattedReports.RemoveAt(dgvReports.SelectedRows[0].Index);
            LoadReports();
          }
        }
        catch (Exception exc)
        {
          MessageForm m = new MessageForm(exc.Message, MessageType.Error, MessageButtons.OK);
          m.ShowDialog(this);
        }
      }
    }
    void btnEditAction_Click(object sender, EventArgs e)
    {
      if (dgvActions.SelectedRows.Count == 0) return;
      OpenEditActionForm(dgvActions.SelectedRows[0].Index);
    }
    void btnDeleteAction_Click(object sender, EventArgs e)
    {
      if (dgvActions.SelectedRows.Count == 0) return;
      string ActionName;
      try
      {
        // Unlike reports, actions have no minimum count, so the last one can be deleted.
        ActionName = CustomActionsConfigurationSection.CustomActions[dgvActions.SelectedRows[0].Index].Title;
        MessageForm m = new MessageForm("Delete custom action '" + ActionName + "'.\r\nAre you sure?", MessageType.Warning, MessageButtons.YesNo);
        m.ShowDialog(this);
        if (m.SelectedMessageAction == MessageAction.Yes)
        {
          CustomActionsConfigurationSection.CustomActions.RemoveAt(dgvActions.SelectedRows[0].Index);
          LoadActions();
        }
      }
      catch (Exception exc)
      {
        MessageForm m = new MessageForm(exc.Message, MessageType.Error, MessageButtons.OK);
        m.ShowDialog(this);
      }
    }

    void btnImpostFiles_Click(object sender, EventArgs e)
    {
      if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
      {
        ArchiveRebuildingForm form;
        // Importing from the archive folder into itself is refused. The comparison is an exact
        // string match, so the same folder written with different case or a trailing separator is
        // not caught.
        if (txtLocalArchiveFolder.Text == folderBrowserDialog1.SelectedPath)
        {
          MessageForm m = new MessageForm("You can not import from local archive folder into itself. Please select another folder", MessageType.Error, MessageButtons.OK);
          m.ShowDialog(this);
          return;
        }
        else
        {
          form = new ArchiveRebuildingForm(true, folderBrowserDialog1.SelectedPath);
          form.ShowDialog();
          NeedToCloseArchive = true;
        }
      }
      else
      {
        dicObjectEdit.Refresh();
      }
    }
    void txtCaptureKey_KeyDown(object sender, KeyEventArgs e)
    {
      // Every key press is suppressed, so typed characters never reach the box. Its text is only
      // ever set by the code below, and keys that match no case leave it unchanged.
      e.SuppressKeyPress = true;
      if (e.KeyCode == Keys.Delete)
      {
        txtCaptureKey.Text = "";
        return;
      }
      // With Shift, Alt or Ctrl held, only the letters A–Z (key values 65–90) are accepted.
      // `KeyData.ToString()` includes the modifiers, so Ctrl+A is stored as "A, Control".
      if (((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
      || ((Control.ModifierKeys & Keys.Alt) == Keys.Alt)
      || ((Control.ModifierKeys & Keys.Control) == Keys.Control))
      {
        if (e.KeyValue >= 65 && e.KeyValue <= 90) txtCaptureKey.Text = e.KeyData.ToString();
      }
      else
      {
        // Without modifiers, F1–F24 (key values 112–135) are accepted, and so are Space and
        // Return. Return is stored as "Enter".
        if (e.KeyValue >= 112 && e.KeyValue <= 135) txtCaptureKey.Text = e.KeyData.ToString();
        else
          if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Return)
          {
            if (e.KeyCode == Keys.Return) txtCaptureKey.Text = "Enter";
            else txtCaptureKey.Text = e.KeyData.ToString();
          }
      }
    }

    void btnCaptureHelp_Click(object sender, EventArgs e)
    {
      MessageForm m = new MessageForm("Put the mouse in the text box and press keys combination to set this as the image capture key." +
        "\r\n\r\nValid keys:\r\n1. Any combination of control keys + letter (Ctrl-A, Alt-Z, Ctrl-Shift-F... etc.)\r\n2. Function keys\r\n" +
        "\r\nEnter and Space keys are not recommended." +
        "\r\n\r\nPress 'Delete' to remove capture key.", MessageType.Information);
      m.ShowDialog(this);
    }
    void lblListener_Click(object sender, EventArgs e)
    {
      ExpanderClick(pnlListener, lblListener, 315);
      MODALIZERPlus.Properties.Settings.Default.ListenerOpened = (pnlListener.Height > 0);
    }

    void btnBrowseListenerStoragePath_Click(object sender, EventArgs e)
    {
      if (WarnStoragePathChange())
      {
        if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
        {
          txtListenerStoragePath.Text = folderBrowserDialog1.SelectedPath;
          Program.config.ResetOneSettingValue("ListenerStoragePath", txtListenerStoragePath.Text);
        }
        else
        {
          dicObjectEdit.Refresh();
        }
      }
    }

    /// <summary>
    /// Returns false only when the user picks Cancel; any other result counts as confirmation. The
    /// dialog is shown without an owner form.
    /// </summary>
    static bool WarnStoragePathChange()
    {
      string msg = "You are about to change a storage path and the track of some files may be lost.\nAre you sure?";
      MessageForm m = new MessageForm(msg, MessageType.Warning, MessageButtons.OKCancel);
      m.ShowDialog();
      return m.SelectedMessageAction.Equals(MessageAction.Cancel) ? false : true;
    }

    void btnStartStopListener_Click(object sender, EventArgs e)
    {

      // When the listener is not running, the security settings are first written to the
      // configuration and then applied. The listener is started last. `Convert.ToUInt16` throws on
      // a port that is not numeric or lies outside 0–65535, and nothing here catches that.
      if (_parForm.ListenerStatus == "STARTED")
      {
        _parForm.StopListener();
      }
      else
      {
        Program.config.ResetOneBooleanSettingValue("UseTLS", chbUseSecureNetwork.Checked);
        Program.config.ResetOneSettingValue("CertSignature", listener_sCotxt.CertThumbprint);
        Program.config.ResetOneSettingValue("PathToClientCertificates", txtPathToClientCertificates.Text);
        Program.config.ResetOneBooleanSettingValue("MutualAuthentication", chbMutualAuth.Checked);
        Program.config.ResetOneSettingValue("CertificatesStore", ((int)_CurrentCertStore).ToString());
        // The listener security is configured only for TLS. The verification method is passed as
        // the combo's selected index.
        if (chbUseSecureNetwork.Checked)
        {
          Program._DicomSecurity.SetListenerSecurity(listener_sCotxt.CertThumbprint, cmbVerificationMethod.SelectedIndex,
                                                      txtPathToClientCertificates.Text, chbMutualAuth.Checked, _CurrentCertStore);
        }
        _parForm.StartListener(txtListenerStoragePath.Text, LocalAEEdit.Text, System.Convert.ToUInt16(txtLocalPort.Text), chbUseSecureNetwork.Checked);
      }
      // The listener controls are refreshed after both starting and stopping.
      SetListenerControlsState();
    }

    void cbUseLocalArchive_CheckedChanged(object sender, EventArgs e)
    {
      // When checked, the listener stores into the local archive folder and its own browse button
      // is disabled. When unchecked, the path is reset to the default retrieve folder and read
      // back from the configuration.
      if (cbUseLocalArchive.Checked)
      {
        txtListenerStoragePath.Text = txtLocalArchiveFolder.Text;
        btnBrowseListenerStoragePath.Enabled = false;
      }
      else
      {
        Program.config.ResetOneSettingValue("ListenerStoragePath", DICOMCommon.GlobalObjects.specialPaths.DefaultRetrieve);
        txtListenerStoragePath.Text = Program.config.GetStringValue("ListenerStoragePath");
        btnBrowseListenerStoragePath.Enabled = true;
      }
      // A listener that is not stopped is restarted so that it uses the new storage path. The
      // cursor is hidden during the restart.
      if (_parForm.ListenerStatus != "STOPPED")
      {
        Cursor.Hide();
        _parForm.StopListener();
        _parForm.StartListener(txtListenerStoragePath.Text, LocalAEEdit.Text, System.Convert.ToUInt16(txtLocalPort.Text), chbUseSecureNetwork.Checked);
        Cursor.Show();
      }
    }
    void lblECGSettings_Click(object sender, EventArgs e)
    {
      ExpanderClick(pnlECGSettings, lblECGSettings, 60);
      MODALIZERPlus.Properties.Settings.Default.ECGSettingsOpened = (pnlECGSettings.Height > 0);
    }

    void btnListenerEcho_Click(object sender, EventArgs e)
    {
      // The echo needs a listener that is not stopped. The "not defined" check only trips when
      // both the AE title and the port are empty.
      if (_parForm.ListenerStatus == "STOPPED")
      {
        MessageForm m2 = new MessageForm("Listener is not started", MessageType.Warning);
        m2.ShowDialog(this);
        return;
      }

      if (LocalAEEdit.Text == "" && txtLocalPort.Text == "")
      {
        MessageForm m3 = new MessageForm("Listener is not defined", MessageType.Warning);
        m3.ShowDialog(this);
        return;
      }
      try
      {
        // For TLS, the client security is first set to talk to our own listener on localhost. Any
        // exception from that setup, the port conversion or the echo is reported as an invalid
        // port or timeout.
        if (chbUseSecureNetwork.Checked)
          Program._DicomSecurity.SetClientSecurity(DICOMCommon.SecurityType.SelfClient, LocalAEEdit.Text, "localhost", txtLocalPort.Text, listener_sCotxt.CertThumbprint, 0, "", _CurrentCertStore);
        SendEcho(System.IO.Path.Combine(DICOMCommon.GlobalObjects.PathToLogs, "LastEchoToListener.log"), "MODALIZERPLUS", LocalAEEdit.Text, "localhost", System.Convert.ToUInt16(txtLocalPort.Text), 10, btnListenerEcho, chbUseSecureNetwork.Checked, DICOMCommon.SecurityType.SelfClient);
      }
      catch (Exception)
      {
        MessageForm m3 = new MessageForm("Port or timeout are not valid integer number", MessageType.Error);
        m3.ShowDialog(this);
        return;
      }
    }

    void lblEXAPConfigurationCaption_Click(object sender, EventArgs e)
    {
      ExpanderClick(pnlEXAPConfiguration, lblEXAPConfigurationCaption, 120);
      // Failures while storing this expander state are ignored.
      try
      {
        MODALIZERPlus.Properties.Settings.Default.EXAPConfigurationOpened = (pnlEXAPConfiguration.Height > 0);
      }
      catch { }
    }

    void btnDefaultEXAP_Click(object sender, EventArgs e)
    {
      SetDefaultEXAPs(false);
    }

    void btnBrowseEAXPApplication_Click(object sender, EventArgs e)
    {
      openFileDialog1.Filter = "Executable files | *.exe; *.bat";

      if (openFileDialog1.ShowDialog() == DialogResult.OK)
      {
        string extensionFile = System.IO.Path.GetExtension(openFileDialog1.FileName);

        // The extension test is a case-sensitive substring check. A file ending in ".EXE" is
        // therefore rejected and the text box stays unchanged.
        if (extensionFile.Contains("exe") || extensionFile.Contains("bat"))
        {
          txtEXAPApplication.Text = openFileDialog1.FileName;
        }
      }
    }
    void btnBrowseSharedFolder_Click(object sender, EventArgs e)
    {
      if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
      {
        txtSharedFolder.Text = folderBrowserDialog1.SelectedPath;
      }
    }
    void ddlLogLevel_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The selected index is cast straight to `LOG_LEVEL`, so the list order must match the enum
      // values.
      DICOMCommon.GlobalObjects.LogLevel = (LOG_LEVEL)ddlLogLevel.SelectedIndex;
    }
    void cbUseEXAP_CheckedChanged(object sender, EventArgs e)
    {
      // Invalid paths only produce warnings; the checkbox stays checked.
      if (cbUseEXAP.Checked)
      {
        if (!System.IO.File.Exists(txtEXAPApplication.Text))
        {
          MessageForm m1 = new MessageForm("Invalid EXAP file!!!", MessageType.Error, MessageButtons.OK);
          m1.ShowDialog(this);
        }
        if (!System.IO.Directory.Exists(txtSharedFolder.Text))
        {
          MessageForm m2 = new MessageForm("Invalid EXAP shared folder!!!", MessageType.Error, MessageButtons.OK);
          m2.ShowDialog(this);
        }
      }
    }

    private void cmbTemplateType_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The combo index is cast to `TemplateTypes`, so the item order must match the enum. The
      // path for the chosen type is shown, then that template is loaded. A value with no case
      // leaves the path text unchanged.
      _CurrentTemplateType = (TemplateTypes)cmbTemplateType.SelectedIndex;
      switch (_CurrentTemplateType)
      {
        case TemplateTypes.Common: txtTemplateFile.Text = _CommonTemplatePath;
          break;
        case TemplateTypes.Image: txtTemplateFile.Text = _ImageTemplatePath;
          break;
        case TemplateTypes.PDF: txtTemplateFile.Text = _PDFTemplatePath;
          break;
        case TemplateTypes.Video: txtTemplateFile.Text = _VideoTemplatePath;
          break;
        case TemplateTypes.SR: txtTemplateFile.Text = _SRTemplatePath;
          break;
      }
      LoadOneTemplate();
    }

    void selectCert_Click(object sender, EventArgs e)
    {
      DCXSEC newContext = new DCXSEC();
      newContext.CertStore = _CurrentCertStore;

      // `SelectCertificate` returns either a thumbprint or one of three markers: "CANCELED", "No
      // PK" (no private key), or an empty string (load failure).
      string _certTh = DICOMCommon.Certificator.SelectCertificate(_CurrentCertStore);
      if (_certTh == "CANCELED") return;

      if (_certTh == "No PK")
      {
        MessageForm m1 = new MessageForm("Selected certificate doesn't have private key", MessageType.Error, MessageButtons.OK);
        m1.ShowDialog(this);

      }

      else if (_certTh == "")
      {
        MessageForm m1 = new MessageForm("Selected certificate coul'd not be loaded.", MessageType.Error, MessageButtons.OK);
        m1.ShowDialog(this);
      }
      else
      {
        try
        {
          // Setting the thumbprint on a new context may throw. Only on success are the subject
          // name shown and `listener_sCotxt` replaced. On failure the thumbprint of the previous
          // context is cleared.
          newContext.CertThumbprint = _certTh;
          txtServerCertificate.Text = newContext.CertSubjectName;
          listener_sCotxt = newContext;
        }
        catch (Exception)
        {
          txtServerCertificate.Text = "Could not load certificate";
          listener_sCotxt.CertThumbprint = "";
        }
      }
    }

    void btnBrowsePathToClientCertificates_Click(object sender, EventArgs e)
    {
      DICOMViewControlLibrary.AddCerThumbForm addCerThumbForm = new DICOMViewControlLibrary.AddCerThumbForm();
      // The dialog is placed 70 pixels above and 400 pixels left of the button's screen position.
      System.Drawing.Point ptLowerLeft = btnBrowsePathToClientCertificates.PointToScreen(System.Drawing.Point.Empty);
      addCerThumbForm.Top = ptLowerLeft.Y - 70;
      addCerThumbForm.Left = ptLowerLeft.X - 400;
      if (addCerThumbForm.ShowDialog() == DialogResult.OK)
      {
        string NewThum = addCerThumbForm.CertThumbnail;
        if (NewThum != "")
        {
          // Thumbprints are kept in one string separated by ';'. For example, "" plus "AB" gives
          // "AB", and adding "CD" gives "AB;CD". The duplicate test is a case-insensitive
          // substring match, so a thumbprint contained in one already listed is rejected too.
          if (!txtPathToClientCertificates.Text.ToUpper().Contains(NewThum.ToUpper()))
          {
            txtPathToClientCertificates.Text += (txtPathToClientCertificates.Text != "" ? ";" : "") + NewThum;
          }
          else
          {
            MessageBox.Show("Selected thumbnail already listed!");
          }
        }
      }
    }

    void btnClearPathToClientCertificates_Click(object sender, EventArgs e)
    {
      txtPathToClientCertificates.Text = "";
    }

    private void chbUseSecureNetwork_CheckedChanged(object sender, EventArgs e)
    {
      pnlSecurity.Enabled = chbUseSecureNetwork.Checked;
      cmbCertStore.Enabled = chbUseSecureNetwork.Checked;
      // Re-running the verification handler restores which sub-controls are enabled once the panel
      // is enabled again.
      if (chbUseSecureNetwork.Checked) cmbVerificationMethod_SelectedIndexChanged(null, null);
    }

    void btnClearCert_Click(object sender, EventArgs e)
    {
      listener_sCotxt.CertThumbprint = "";
      txtServerCertificate.Text = "";
    }

    private void SwitchCertStore(int StoreIdx)
    {
      // The certificate text boxes are cleared only when the store really changes.
      // `listener_sCotxt` itself is left as it is.
      if (_CurrentCertStore != (DCXSEC_CERT_STORE)StoreIdx)
      {
        txtServerCertificate.Text = "";
        txtPathToClientCertificates.Text = "";
        _CurrentCertStore = (DCXSEC_CERT_STORE)StoreIdx;
      }
    }

    void cmbCertStore_SelectedIndexChanged(object sender, EventArgs e)
    {
      SwitchCertStore(cmbCertStore.SelectedIndex);
    }

    void cmbVerificationMethod_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Index 2 enables the client thumbprint list. Index 0 makes mutual authentication optional;
      // every other index forces it on. For example, index 1 disables both the list and the
      // checkbox, and checks the box.
      txtPathToClientCertificates.Enabled = (cmbVerificationMethod.SelectedIndex == 2);
      btnBrowsePathToClientCertificates.Enabled = txtPathToClientCertificates.Enabled;
      btnClearPathToClientCertificates.Enabled = txtPathToClientCertificates.Enabled;
      chbMutualAuth.Enabled = (cmbVerificationMethod.SelectedIndex == 0);
      chbMutualAuth.Checked = chbMutualAuth.Enabled ? chbMutualAuth.Checked : true;
    }

    private void txtServerCertificate_TextChanged(object sender, EventArgs e)
    {
      // The tooltip shows the thumbprint of the current context and is updated whenever the
      // subject text changes.
      if (listener_sCotxt != null && listener_sCotxt.CertThumbprint != null)
      {
        string s = "The certificate ModalizerPlus will use;\nThe corresponding signature is : " + listener_sCotxt.CertThumbprint;
        tt.SetToolTip(txtServerCertificate, s);
      }
    }

    private void cbShowStorageServersSelection_CheckedChanged(object sender, EventArgs e)
    {
      // This only marks the setting as changed; the flag is acted on elsewhere in the form.
      deleteRetrievedchanged = true;
    }

    private void chbMutualAuth_CheckedChanged(object sender, EventArgs e)
    {
      // The checkbox state is pushed straight into the current security context, if one exists.
      if (listener_sCotxt != null) listener_sCotxt.MutualAuthentication = chbMutualAuth.Checked;
    }

    private void chbKeepAlive_CheckedChanged(object sender, EventArgs e)
    {
      Program.config.ResetOneBooleanSettingValue("KeepAliveOnListener", chbKeepAlive.Checked);
    }

    private void btnConsole_Click(object sender, EventArgs e)
    {
    }

    private void chbUseUnicode_CheckedChanged(object sender, EventArgs e)
    {
      if (chbUseUnicode.Checked == false)
      {
        // The warning appears only when Unicode is turned off while the system ANSI code page is
        // UTF-8.
        if (System.Text.Encoding.Default.CodePage == System.Text.Encoding.UTF8.CodePage) _parForm.ShowForcedUnicodeWarning();
      }
    }

    protected override void Dispose(bool disposing)
    {
      // `components` is disposed only on an explicit Dispose, not during finalization.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
