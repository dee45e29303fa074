/*
 * The main window runs as a wizard host. Each screen is a non-top-level Form implementing
 * IWizardForm; StartWizard or WizardNextPage docks it into pnlContainer, and _LastOpenedForm,
 * _FormBeforeLastOpened and _SomethingOpened record what is on top, which drives the Back, Next
 * and Cancel controls in pnlCaption. ClearContainer removes screens and SetLayoutAfterClearing
 * rebuilds that state from pnlContainer.Controls[0], the control most recently brought to front.
 * The form also starts and stops a DICOM listener, checking who owns the port and asking another
 * instance to release it. When the listener must stay alive it hides to the tray, it sets the tile
 * panels from the license flags in DICOMCommon.GlobalObjects, and it renews a subscription through
 * a web service on a background Task. Work coming from other threads reaches the UI through
 * DoUiStuff.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using System.Reflection;
using System.Drawing;
using System.Threading;
using Microsoft.Win32;
using System.IO;
using System.Web.Services.Protocols;
using System.Windows.Forms.VisualStyles;
using System.Net;
using System.Net.NetworkInformation;
using System.Diagnostics;
using MODALIZERPlus.Properties;

namespace DICOMIZER
{
    public partial class StartForm : Form
    {
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        private static extern uint RegisterWindowMessage(string lpString);
        /// <summary>
        /// RegisterWindowMessage returns the same ID in every process for the same string, so
        /// another instance can post it and WndProc restores this window. Mono has no such
        /// messages between processes elsewhere than on Windows: there no message matches.
        /// </summary>
        uint _messageId = Environment.OSVersion.Platform == PlatformID.Win32NT ? RegisterWindowMessage("OpenFromTray") : uint.MaxValue;
        /// <summary>
        /// Tray icon, created hidden by the StartForm(string[]) constructor with contextMenu as its
        /// menu. It becomes visible only while the form is hidden to the tray, and is disposed on
        /// FormClosed or on the tray Exit command.
        /// </summary>
        NotifyIcon _notifyicon;
        /// <summary>
        /// True while pnlContainer holds at least one screen. After a screen is removed it is
        /// recomputed from pnlContainer.Controls.Count rather than tracked by hand.
        /// </summary>
        bool _SomethingOpened = false;
        /// <summary>
        /// Null while the listener is stopped. StartListener assigns it and StopListener sets it
        /// back to null, so calling StopListener a second time does nothing.
        /// </summary>
        DICOMCommon.IListener _DICOMListener = null;
        /// <summary>
        /// Makes the "listening on port" balloon appear only the first time the window hides to the
        /// tray during a run.
        /// </summary>
        bool _FirstBalloon = true;
        /// <summary>
        /// Read from the KeepAliveOnListener setting in StartForm_FormClosing. While the listener
        /// runs it turns a close into a hide-to-tray.
        /// </summary>
        bool _KeepAlive = false;
        /// <summary>
        /// Loaded from the AutoStartListener setting in StartForm_Shown. When the key is missing or
        /// cannot be read it stays false.
        /// </summary>
        bool _AutoListener = false;
        bool StartQueryOnLoad = false;
        
        /// <summary>
        /// Holds the ShowSettings value given to the last StartWizard, so SetLayoutAfterClearing
        /// can restore lblDownSetting after a screen is popped. It is reset to false once nothing
        /// is open.
        /// </summary>
        bool _NeedToShowSettings = false;
        /// <summary>
        /// Set back to an empty string by every StartWizard call. Export screens read and write it
        /// through DestToDICOMDIR.
        /// </summary>
        private string _DestToDICOMDIR;
        public string DestToDICOMDIR
        {
            get { return _DestToDICOMDIR; }
            set { _DestToDICOMDIR = value; }
        }

        /// <summary>
        /// The screen on top of pnlContainer. WizardNextPage and StartWizard assign it, and
        /// SetLayoutAfterClearing re-reads it after a removal. Most handlers check its runtime type
        /// to decide what to do.
        /// </summary>
        IWizardForm _LastOpenedForm = null;
        /// <summary>
        /// Only pnlQueryRetrieve_Click sets this, to the query/retrieve screen. StartWizard and
        /// SetLayoutAfterClearing clear it. OnFileMovedHandler and the Escape handling use it to
        /// tell that a ViewForm was opened from that screen.
        /// </summary>
        IWizardForm _FormBeforeLastOpened = null;

        /// <summary>
        /// Holds only "STARTED" or "STOPPED", and other code compares it by exact string. Any new
        /// status value has to be added to those comparisons as well.
        /// </summary>
        string _ListenerStatus = "STOPPED";
        public string ListenerStatus
        {
            get { return _ListenerStatus; }
        }
        /// <summary>
        /// True once a subscription has been fetched whose status is not CANCELED, EOT or
        /// UNRECOGNIZED, so CREATED, WAITING and ACTIVE all count. CheckExpirationDateForWarning
        /// uses it to suppress the expiry warning.
        /// </summary>
        public bool isSubscribedAndActive
        {
            get { return subscription != null && subscription.status != DICOMIZER.ActivationWS.SUBSCR_STATUS.CANCELED && subscription.status != DICOMIZER.ActivationWS.SUBSCR_STATUS.EOT && subscription.status != DICOMIZER.ActivationWS.SUBSCR_STATUS.UNRECOGNIZED; }
        }

        /// <summary>
        /// Data layer for the local archive. New studies are inserted through it, retrieved files
        /// are cleaned through it, and it is rebuilt after measurements are saved.
        /// </summary>
        DAL _DataLayer = new DAL();
        /// <summary>
        /// Window state saved by StoreWindowState and SetMinimized, and put back by RestoreState.
        /// </summary>
        FormWindowState _curState;
        /// <summary>
        /// Written by the background wsTask and read on the UI thread by the tooltip code and
        /// isSubscribedAndActive. It is null until a fetch succeeds and after any failure.
        /// </summary>
        DICOMIZER.ActivationWS.SubscriptionInfo subscription;
        /// <summary>
        /// Background task running TryRenewSubscriptionLicense. Its status controls whether another
        /// web call is made and whether the tooltip is filled.
        /// </summary>
        System.Threading.Tasks.Task wsTask;
        /// <summary>
        /// A new web call is allowed when no task exists yet or the last one was canceled or
        /// faulted. TryRenewSubscriptionLicense catches every exception, so a failed renewal still
        /// ends RanToCompletion and blocks later calls for the rest of the run.
        /// </summary>
        bool shouldCallWebService
        {
            get { return wsTask == null || wsTask.Status == System.Threading.Tasks.TaskStatus.Canceled || wsTask.Status == System.Threading.Tasks.TaskStatus.Faulted; }
        }
        /// <summary>
        /// True only when the task has finished normally. Because of the catch described above,
        /// that also covers runs where subscription ended up null.
        /// </summary>
        bool WSsuccessful
        {
            get { return wsTask == null ? false : wsTask.Status == System.Threading.Tasks.TaskStatus.RanToCompletion; }
        }

        /// <summary>
        /// Handler for the named shutdown events shared between instances. It is created on first
        /// use for a port, and RequestOtherListenersToStop replaces it.
        /// </summary>
        ListenerNamedEventsHandler listenerShutDownEventsHandler = null;
        /// <summary>
        /// The screen that was on top when HandleAttachToStudy started a side wizard. While it is
        /// set, CancelWizard pops back to it instead of clearing every screen.
        /// </summary>
        Form _ReturnToForm = null;

        /// <summary>
        /// Only subscribes to session lock and unlock notifications. The controls are created by
        /// the StartForm(string[]) constructor.
        /// </summary>
        public StartForm()
        {
            Microsoft.Win32.SystemEvents.SessionSwitch += new Microsoft.Win32.SessionSwitchEventHandler(OnSessionSwitch);
        }

        /// <summary>
        /// On unlock, restarts a stopped listener when another instance shut it down or keep-alive
        /// is configured, asking the user first unless keep-alive is set. On lock, stops a running
        /// listener unless keep-alive is set, which frees the port for another session.
        /// </summary>
        private void OnSessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            if (e.Reason == SessionSwitchReason.SessionUnlock)
            {
                // Both conditions require the listener to be stopped now, so an unlock while it is
                // still running does nothing.
                if ((DICOMCommon.GlobalObjects.WasListenerShutDownByOtherUser || Program.config.GetBooleanValue("KeepAliveOnListener")) && this.ListenerStatus == "STOPPED")
                {
                    // This code will execute when the user logs on.
                    MessageForm mf = new MessageForm("The DICOM Listsner was stopped by another user of MODALIZER+.\r\nTurn it back on?", MessageType.Warning, MessageButtons.YesNo, "", false, "");
                    // Starts as None, so a dialog closed without a choice leaves the listener
                    // stopped.
                    MessageAction resAction = MessageAction.None;
                    if (!Program.config.GetBooleanValue("KeepAliveOnListener"))
                    {
                        mf.ShowDialog(this);
                        resAction = mf.SelectedMessageAction;
                    }
                    else
                        resAction = MessageAction.Yes;

                    if (resAction == MessageAction.Yes)
                    {
                        // An empty MonitorPath makes StartListener read the storage path, AE title
                        // and port from the configuration, so the empty AE title and port 0 passed
                        // here are ignored.
                        StartListener(String.Empty, String.Empty, 0, Program.config.GetBooleanValue("UseTLS"));
                        // If the settings screen is on top, its listener buttons are refreshed so
                        // they match the new state.
                        if (_LastOpenedForm != null && _LastOpenedForm is GeneralSettings)
                            (_LastOpenedForm as GeneralSettings).SetListenerControlsState();
                    }
                    // Cleared whatever the answer was, so the prompt returns on a later unlock
                    // only after another shutdown event sets the flag again.
                    DICOMCommon.GlobalObjects.WasListenerShutDownByOtherUser = false;
                }
            }
            else if (e.Reason == SessionSwitchReason.SessionLock)
            {
                // A lock only matters while the listener runs. With keep-alive set it keeps
                // running across the lock.
                if (this._ListenerStatus == "STARTED")
                {
                    if (!Program.config.GetBooleanValue("KeepAliveOnListener"))
                    {
                        this.StopListener();
                        if (_LastOpenedForm != null && _LastOpenedForm is GeneralSettings)
                            (_LastOpenedForm as GeneralSettings).SetListenerControlsState();
                    }
                }
            }
        }

        /// <summary>
        /// Called through DoUiStuff after a successful web activation. It refreshes the
        /// subscription tooltip and the tile layout without closing the current screen.
        /// </summary>
        void HandleNewLic()
        {
            UpdateSubscriptionToolTip();
            HandleLayoutByLicense(false);
        }

        /// <summary>
        /// Turns on the double-buffering styles before InitializeComponent builds the controls. It
        /// then opens any given files in the viewer, or an empty viewer in viewer-only mode, and
        /// prepares the hidden tray icon.
        /// </summary>
        public StartForm(string[] FNames)
        {
            _SomethingOpened = false;

            DoubleBuffered = true;
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);

            InitializeComponent();

            if (FNames != null)
            {
                // Nothing is open yet, so OpenView goes through StartWizard and the viewer becomes
                // the first screen.
                OpenView(FNames, false);
            }
            else
            {
                
                if (DICOMCommon.GlobalObjects.ViewerOnly)
                {
                    // A single empty path opens the viewer with no file loaded.
                    ViewForm frm = new ViewForm(this, new string[] { String.Empty }, false, false, null, null, false);
                    StartWizard(frm, "Back", String.Empty, false);
                    // Hiding the caption removes Back, Next and Cancel, so the viewer is the only
                    // screen in this mode.
                    pnlCaption.Visible = false;
                }
            }

            // A new NotifyIcon starts invisible. RestoreFromTray and StartForm_FormClosing switch
            // its visibility.
            _notifyicon = new NotifyIcon { Text = "MODALIZER+ Panel", Icon = MODALIZERPlus.Properties.Resources.DICOMIZERIcon };
            _notifyicon.DoubleClick += IconClick;
            _notifyicon.ContextMenuStrip = contextMenu;

            // This constructor registers the session handler itself because it does not chain to
            // the parameterless one.
            SystemEvents.SessionSwitch += new SessionSwitchEventHandler(OnSessionSwitch);
        }

        /// <summary>
        /// Called from StartForm_Load to set double buffering on the main panels, tiles, labels and
        /// caption controls, which reduces flicker when the stretched backgrounds repaint.
        /// </summary>
        void SetDoubleBuff()
        {
            StartForm.SetDoubleBurrefingOnControl(pnlMain);
            StartForm.SetDoubleBurrefingOnControl(pnlButtons);
            StartForm.SetDoubleBurrefingOnControl(pnlNewPatient);
            StartForm.SetDoubleBurrefingOnControl(pnlQueryRetrieve);
            StartForm.SetDoubleBurrefingOnControl(pnlView);
            StartForm.SetDoubleBurrefingOnControl(pnlModalityWorklist);
            StartForm.SetDoubleBurrefingOnControl(pnlDICOMDir);
            StartForm.SetDoubleBurrefingOnControl(pnlLocalArchive);
            StartForm.SetDoubleBurrefingOnControl(lblNewPatient);
            StartForm.SetDoubleBurrefingOnControl(lblDICOMDIR);
            StartForm.SetDoubleBurrefingOnControl(lblLocalArchive);
            StartForm.SetDoubleBurrefingOnControl(lblQueryRetrieve);
            StartForm.SetDoubleBurrefingOnControl(lblView);
            StartForm.SetDoubleBurrefingOnControl(lblModalityWorklist);
            StartForm.SetDoubleBurrefingOnControl(pnlDownLine);
            StartForm.SetDoubleBurrefingOnControl(lblGeneralSettings);
            StartForm.SetDoubleBurrefingOnControl(lblUserManual);
            StartForm.SetDoubleBurrefingOnControl(lblActivate_btm);
            StartForm.SetDoubleBurrefingOnControl(pnlUpperLine);
            StartForm.SetDoubleBurrefingOnControl(lblTitle);
            StartForm.SetDoubleBurrefingOnControl(lblVersion);
            StartForm.SetDoubleBurrefingOnControl(lblMoreInfo);
            StartForm.SetDoubleBurrefingOnControl(pbDALVONEXLogo);
            StartForm.SetDoubleBurrefingOnControl(lblListenerStatus);
            StartForm.SetDoubleBurrefingOnControl(pbUseTLS);
            StartForm.SetDoubleBurrefingOnControl(pnlCaption);
            StartForm.SetDoubleBurrefingOnControl(lblCancel);
            StartForm.SetDoubleBurrefingOnControl(lblBack);
            StartForm.SetDoubleBurrefingOnControl(lblNext);
        }
        /// <summary>
        /// Control.DoubleBuffered is protected, so it is set by reflection with NonPublic and
        /// Instance binding and the value true.
        /// </summary>
        public static void SetDoubleBurrefingOnControl(object Pnl)
        {
            typeof(Panel).InvokeMember("DoubleBuffered", 
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty,
                        null, Pnl, new object[] { true });
        }
        /// <summary>
        /// Picks one of three caption colours. SetDark (viewer screens) takes priority over
        /// isSettings, and the default shade is used when both are false.
        /// </summary>
        public void SetMenuBackColor(bool SetDark, bool isSettings = false)
        {
            if (SetDark)
            {
                pnlCaption.BackColor = Color.FromArgb(40, 46, 50);
            }
            else 
                if (isSettings)
                    pnlCaption.BackColor = Color.FromArgb(108, 125, 144);
                else
                    pnlCaption.BackColor = Color.FromArgb(161, 174, 187);
        }

        /// <summary>
        /// Touches controls, so it must run on the UI thread. StartListener calls it through
        /// DoUiStuff. The lock icon follows the UseTLS setting as it is at the moment of the call.
        /// </summary>
        void UpdateListenerStatusControls()
        {
            if (_ListenerStatus == "STARTED")
            {
                this.lblListenerStatus.Text = "Listener started";
                if (Program.config.GetBooleanValue("UseTLS"))
                {
                    this.pbUseTLS.Image = MODALIZERPlus.Properties.Resources.Secure;
                    tt.SetToolTip(this.pbUseTLS, "Listener is running in secure mode (TLS)");
                }
                else
                {
                    this.pbUseTLS.Image = MODALIZERPlus.Properties.Resources.NotSecure;
                    tt.SetToolTip(this.pbUseTLS, "Listener is running in non-secure mode");
                }
            }
            else
            {
                // A stopped listener shows no text, no icon and no tooltip.
                this.lblListenerStatus.Text = "";
                this.pbUseTLS.Image = null;
                tt.SetToolTip(this.pbUseTLS, "");
            }
        }
        
        /// <summary>
        /// Does nothing without a license or in viewer-only mode. If the port is taken it may ask
        /// another instance to release it. It then creates the listener with OnFileMovedHandler and
        /// OnErrorHandler as callbacks and records whether it runs. Any exception leaves the status
        /// at STOPPED and shows an error dialog.
        /// </summary>
        public void StartListener(string MonitorPath, string AETitle, ushort Port, bool UseTLS)
        {
            if (!DICOMCommon.GlobalObjects.HasLicense || DICOMCommon.GlobalObjects.ViewerOnly)
                return;

            // An empty path means every listener setting comes from the configuration. The path
            // stays empty when ListenerStoragePath is missing.
            if (MonitorPath == string.Empty)
            {
                MonitorPath = "";
                if (Program.config.IsKeyExists("ListenerStoragePath"))
                {
                    MonitorPath = Program.config.GetStringValue("ListenerStoragePath");
                }
                AETitle = Program.config.GetStringValue("LocalAEEdit");
                Port = Program.config.GetUshortValue("StorageLocalPort");
            }
            // Saved so the wait cursor shown during the takeover request can be put back,
            // including when an exception interrupts it.
            Cursor curCursor = this.Cursor;

            try
            {
                // Stays true when the port is free. A busy port sets it false unless the other
                // instance releases the port.
                bool streartListener = true;

                bool isRunByOtherUsers = false;
                string blockingProcessName = "";
                // Another instance holding the port can be asked to release it. A foreign process
                // only gets an OK message, and NotifyPortUsage then returns Cancel, so no start is
                // attempted. The TCP table with owners is Windows' own (iphlpapi): elsewhere
                // only whether something listens on the port is known.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT ? this.IsPortInUse(Port, out isRunByOtherUsers, out blockingProcessName) : _IsPortInUse(Port))
                {
                    streartListener = false;
                    // Returns Cancel unless the port belongs to this program under another user
                    // and the user clicks OK.
                    MessageAction resAction = NotifyPortUsage(isRunByOtherUsers, blockingProcessName);
                    if (resAction != MessageAction.Cancel)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        // The result is whether the other instance confirmed that it stopped, and
                        // that decides whether a start is attempted.
                        streartListener = RequestOtherListenersToStop(Port);
                        this.Cursor = curCursor;
                    }
                    else
                        _ListenerStatus = "STOPPED";
                }

                if (streartListener)
                {
                    // The listener hands stored files to OnFileMovedHandler and failures to
                    // OnErrorHandler, and it uses the shared security settings and the UseUnicode
                    // setting.
                    _DICOMListener = DICOMCommon.ListenerFactory.CreateListener(MonitorPath, AETitle, Port, OnFileMovedHandler, OnErrorHandler, Program._DicomSecurity, Program.config.GetBooleanValue("UseUnicode"));
                    _DICOMListener.Start(Program.config.GetBooleanValue("UseTLS"));
                    // Joining the current thread cannot succeed, so this simply blocks for one
                    // second, letting the listener bind before IsRunning is read.
                    Thread.CurrentThread.Join(1000);
                    _ListenerStatus = _DICOMListener.IsRunning ? "STARTED" : "STOPPED";

                    // Waits for a request from another instance, which stops this listener through
                    // cbStopListener.
                    WaitNextShutDownEvent(Port);
                    // A successful start means no takeover is pending, so the next unlock does not
                    // offer a restart.
                    DICOMCommon.GlobalObjects.WasListenerShutDownByOtherUser = false;
                }
                else 
                    _ListenerStatus = "STOPPED";
            }
            catch (Exception ex)
            {
                // The cursor is reset here because the exception may come in between the two
                // cursor assignments above.
                this.Cursor = curCursor;
                _ListenerStatus = "STOPPED";
                MessageForm mf = new MessageForm("DICOM Listener can't start.\r\nThe port may be in use by another application", MessageType.Error, MessageButtons.OK, "", false, "");
                mf.ShowDialog(this);
                this.BringToFront();
            }
            // StartListener can run on the background task started in StartForm_Shown, so the
            // controls are updated through DoUiStuff.
            DoUiStuff(() => UpdateListenerStatusControls());
        }

        /// <summary>
        /// Creates the handler for the given port only when none exists. A later call with a
        /// different port keeps the existing handler unless RequestOtherListenersToStop has
        /// replaced it.
        /// </summary>
        private void WaitNextShutDownEvent(ushort port)
        {
            if (listenerShutDownEventsHandler == null)
                listenerShutDownEventsHandler = new ListenerNamedEventsHandler(port);

            listenerShutDownEventsHandler.WaitShutDownEvent(this.cbStopListener);
        }

        /// <summary>
        /// Called by the shutdown-event handler, possibly off the UI thread. It stops the listener
        /// on the UI thread and sets WasListenerShutDownByOtherUser so the next session unlock can
        /// offer a restart.
        /// </summary>
        void cbStopListener()
        {
            DoUiStuff(() =>
            {
                this.StopListener();
                if (_LastOpenedForm != null && _LastOpenedForm is GeneralSettings)
                    (_LastOpenedForm as GeneralSettings).SetListenerControlsState();
                DICOMCommon.GlobalObjects.WasListenerShutDownByOtherUser = true;
            });
        }

        /// <summary>
        /// Replaces the handler with one for this port, so the wait armed after a successful start
        /// listens on it. The call passes true and 15 to Notify and returns Notify's answer.
        /// </summary>
        bool RequestOtherListenersToStop(int port)
        {
            listenerShutDownEventsHandler = new ListenerNamedEventsHandler(port);
            return listenerShutDownEventsHandler.Notify(true, 15);
        }

        /// <summary>
        /// Only the case where the port belongs to this program under another user offers OK or
        /// Cancel and returns that choice. Any other owner gets an OK-only notice naming the
        /// process, and the method returns Cancel.
        /// </summary>
        MessageAction NotifyPortUsage(bool isRunByOtherUsers, string blockingProcessName = "")
        {
            MessageAction res = MessageAction.Cancel;
            MessageForm mf = null;
            if (isRunByOtherUsers)
            {
                mf = new MessageForm("The listener port is taken by another process.\r\nClicking OK will attempt taking the port from MODALIZER+ that runs from a different user.", MessageType.Warning, MessageButtons.OKCancel, "", false, "");
                mf.ShowDialog(this);
                
                res = mf.SelectedMessageAction;
            }
            else
            {
                mf = new MessageForm("The listener port is taken by another process  (" + blockingProcessName + ").", MessageType.Warning, MessageButtons.OK, "", false, "");
                mf.ShowDialog(this);
            }
            return res;
        }

        /// <summary>
        /// Reads the TCP rows for the port and compares each owning PID with this process and with
        /// other processes of the same name. It returns true only when rows exist and none belong
        /// to this process, so a port this process already holds counts as free. Example: one row
        /// owned by a sibling instance gives isUsedByOtherInstance true, an empty blockingProc, and
        /// true.
        /// </summary>
        bool IsPortInUse(ushort port, out bool isUsedByOtherInstance, out string blockingProc)
        {
            Process currentProcess = Process.GetCurrentProcess();

            // Any process with the same process name is treated as another instance of this
            // program.
            var PIDs = Process.GetProcesses(currentProcess.MachineName).Where(p => p.ProcessName == currentProcess.ProcessName).Select(p => (uint)p.Id).ToList();
            // The current PID is removed so the process's own rows are not taken for another
            // instance.
            PIDs.Remove((uint)currentProcess.Id);

            IPHelper.MIB_TCPTABLE_OWNER_PID tbl = IPHelper.GetExtendedTcpStats(port);
            bool USED = tbl.table.Where(r => currentProcess.Id == r.OwningPid).Any();
            isUsedByOtherInstance = tbl.table.Where(r => PIDs.Contains(r.OwningPid)).Any();
            // The blocking process name is looked up only for a foreign owner, using the first
            // row's PID, because it is only used in the OK-only message.
            if (!USED && !isUsedByOtherInstance && tbl.table.Count() > 0)
                blockingProc = Process.GetProcessById((int)tbl.table.First().OwningPid).ProcessName;
            else
                blockingProc = "";

            // Tested with NumEntries, while the helper flags above use the table rows.
            return tbl.NumEntries > 0 && !USED;
        }

        /// <summary>
        /// Returns true when any listening local endpoint has this port. No owner is known here, so
        /// NotifyPortUsage shows the OK-only notice.
        /// </summary>
        private bool _IsPortInUse(ushort port)
        {
            IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
            // Only listening sockets count: Mono's GetActiveTcpListeners also lists the port's TIME_WAIT rows.
            IEnumerable<System.Net.IPEndPoint> endPoints = ipGlobalProperties.GetActiveTcpConnections().Where(c => c.State == TcpState.Listen).Select(c => c.LocalEndPoint).Where(l => l.Port == port);
            return endPoints.Count() > 0;
        }

        /// <summary>
        /// Stops the listener, stops waiting for shutdown requests and updates the status controls.
        /// It must be called on the UI thread, and it does nothing when no listener exists.
        /// </summary>
        public void StopListener()
        {
            if (_DICOMListener != null)
            {
                _DICOMListener.Stop();
                StopWaitNextShutDownEvent();
                _ListenerStatus = "STOPPED";
                _DICOMListener = null;
                UpdateListenerStatusControls();
            }
        }

        void StopWaitNextShutDownEvent()
        {
            if (this.listenerShutDownEventsHandler != null)
                this.listenerShutDownEventsHandler.StopWaitShutDown();
        }

        /// <summary>
        /// Kept so StartForm_Shown can bring a listener error dialog to the front if it appeared
        /// while the form was loading.
        /// </summary>
        MessageForm _ListenerErrFrm = null;
        /// <summary>
        /// Listener error callback. While the form sits in the tray, only a ten-second balloon
        /// appears and the status is left alone. Otherwise a dialog is shown (marshalled to the UI
        /// thread when the listener has stopped) and the status is re-read from IsRunning.
        /// </summary>
        void OnErrorHandler(Exception ex)
        {
            if (_notifyicon.Visible)
                _notifyicon.ShowBalloonTip(10000, "Listener error", ex.Message, ToolTipIcon.Error);
            else
            {
                if (!this._DICOMListener.IsRunning)
                {
                    DoUiStuff(() => 
                    {
                        _ListenerErrFrm = new MessageForm("Listener error\r\n" + ex.Message, MessageType.Error, MessageButtons.OK, "", false, "");
                        _ListenerErrFrm.ShowDialog(this);
                    });
                }
                else 
                {
                    MessageForm mf = new MessageForm("Listener error\r\n" + ex.Message, MessageType.Error, MessageButtons.OK, "", false, "");
                    mf.ShowDialog(this);
                }
                _ListenerStatus = this._DICOMListener.IsRunning ? "STARTED" : "STOPPED";
            }
        }

        /// <summary>
        /// Called for each file the listener stores. When the local archive is in use, the study is
        /// recorded, and a Port of -1 is first replaced by the storage selected in the
        /// query/retrieve screen. A viewer opened from that screen then loads the file.
        /// </summary>
        void OnFileMovedHandler(DICOMCommon.ArchiveItem rowInfo, string StoredFileName)
        {
            if (rowInfo != null)
            {
                if (Program.config.IsKeyExists("UseLocalArchive"))
                {
                    if (Program.config.GetBooleanValue("UseLocalArchive"))
                    {
                        if (rowInfo.Port == -1)
                        {
                            // The query/retrieve screen may be on top, or just below a viewer it
                            // opened, and either one supplies the selected storage.
                            if ((_LastOpenedForm is QueryRetrieveForm) || ((_FormBeforeLastOpened != null) && (_FormBeforeLastOpened is QueryRetrieveForm)))
                            {
                                DICOMCommon.ServerInfo servInfo;
                                if (_LastOpenedForm is QueryRetrieveForm)
                                    servInfo = (_LastOpenedForm as QueryRetrieveForm).SelectedStorage;
                                else
                                    servInfo = (_FormBeforeLastOpened as QueryRetrieveForm).SelectedStorage;
                                rowInfo.AETitle = servInfo.TargetAE;
                                rowInfo.Host = servInfo.TargetHostName;
                                rowInfo.Port = servInfo.TargetPort;
                            }
                        }
                        // Inserted only when UseLocalArchive exists and is true. Without a local
                        // archive, nothing about the file is recorded.
                        _DataLayer.InsertNewStudy(rowInfo, true);
                    }
                }
            }
            // Live loading happens only for a viewer that query/retrieve opened, which is the case
            // where _FormBeforeLastOpened is set.
            if ((_FormBeforeLastOpened is QueryRetrieveForm) && (_LastOpenedForm is ViewForm))
            {
                (_LastOpenedForm as ViewForm).LoadFileOnMove(StoredFileName);
            }
        }

        private void IconClick(object sender, EventArgs e)
        {
            RestoreFromTray();
        }

        /// <summary>
        /// Exit asks for confirmation, then disposes the tray icon, stops the listener and ends the
        /// application. Choosing No returns at once. Open restores the window.
        /// </summary>
        private void TrayMenuClicked(ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == toolStripMenuItemExit)
            {
                if (MessageBox.Show("Are you sure?", "Exit MODALIZER+", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    _notifyicon.Dispose();
                    StopListener();
                    Application.Exit();
                }
                else
                    return;
            }

            if (e.ClickedItem == toolStripMenuItemOpen)
            {
                this.RestoreFromTray();
            }

        }

        /// <summary>
        /// Only a minimized window is made visible in the taskbar again and un-hidden. BringToFront
        /// always runs, so a restore message also raises a window that is already showing.
        /// </summary>
        private void RestoreFromTray()
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                _notifyicon.Visible = false;
                this.WindowState = FormWindowState.Normal;
                this.ShowInTaskbar = true;
                this.Show();

                // An images screen gets its camera preview restarted after the window comes back.
                if (_SomethingOpened && _LastOpenedForm is ImagesForm)
                {
                    ((ImagesForm)_LastOpenedForm).RestoreCamera();
                }
            }
            this.BringToFront();
        }
        /// <summary>
        /// Forwards tray menu clicks to TrayMenuClicked, like contextMenu_ItemClicked_1.
        /// </summary>
        private void contextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            TrayMenuClicked(e);
        }

        /// <summary>
        /// Called after activation succeeds. It disposes up to three top screens, the third only if
        /// it is a registration or evaluation screen, marks the license present (trial unless
        /// IsFULLVersion), and rebuilds the tiles. Disposing a control removes it from
        /// pnlContainer, so Controls[0] moves down to the next screen each time.
        /// </summary>
        public void ReturnToActivateStart(bool IsFULLVersion)
        {
            if (pnlContainer.Controls.Count > 0)
                pnlContainer.Controls[0].Dispose();
            if (pnlContainer.Controls.Count > 0)
                pnlContainer.Controls[0].Dispose();
            if (pnlContainer.Controls.Count > 0)
            {
                if ((pnlContainer.Controls[0] is Register) || (pnlContainer.Controls[0] is EvaluationForm))
                {
                    pnlContainer.Controls[0].Dispose();
                }
            }

            DICOMCommon.GlobalObjects.HasLicense = true;
            DICOMCommon.GlobalObjects.IsTrial = !IsFULLVersion;

            // Passing true makes HandleLayoutByLicense finish with CancelWizard, which clears the
            // remaining screens or returns to _ReturnToForm.
            HandleLayoutByLicense(true);

            this._SomethingOpened = pnlContainer.Controls.Count > 0;
            SetLayoutAfterClearing();
            pnlCaption.Visible = false;
        }
        /// <summary>
        /// Variant that sets HasLicense and ViewerOnly from the flag, disposes the activation
        /// screens as above, and resets every main tile's text, image, bar colour and tooltip to
        /// the licensed layout before rebuilding the layout state.
        /// </summary>
        public void _ReturnToActivateStart(bool IsFULLVersion)
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartForm));
            DICOMCommon.GlobalObjects.HasLicense = IsFULLVersion;
            DICOMCommon.GlobalObjects.ViewerOnly = !IsFULLVersion;

            if (pnlContainer.Controls.Count > 0)
                pnlContainer.Controls[0].Dispose();
            if (pnlContainer.Controls.Count > 0)
                pnlContainer.Controls[0].Dispose();
            if (pnlContainer.Controls.Count > 0)
            {
                if ((pnlContainer.Controls[0] is Register) || (pnlContainer.Controls[0] is EvaluationForm))
                {
                    pnlContainer.Controls[0].Dispose();
                }
            }
            this.pnlModalityWorklist.Visible = true;
            this.pnlLocalArchive.Visible = true;
            this.lblView.Text = "VIEW";
            tt.SetToolTip(this.lblView, "Display DICOM Image or File Content");
            tt.SetToolTip(this.pnlView, "Display DICOM Image or File Content");
            this.pnlDICOMDir.Visible = true;
            this.lblDICOMDIR.Text = "EXPORT";
            tt.SetToolTip(lblDICOMDIR, "Create DICOMDIR file for a folder so it can be burned to a DICOM CD/DVD");
            tt.SetToolTip(pnlDICOMDir, "Create DICOMDIR file for a folder so it can be burned to a DICOM CD/DVD");
            lblGeneralSettings.Visible = true;
            this.lblNewPatient.Text = "NEW PATIENT";
            this.pbNewPatient.Image = MODALIZERPlus.Properties.Resources.patient;
            this.barNewPatient.BackColor = Color.FromArgb(252, 181, 19);

            this.pnlNewPatient.Visible = true;
            this.pnlQueryRetrieve.Visible = true;
            this.lblQueryRetrieve.Text = "QUERY RETRIEVE";
            this.pbQueryRetrieve.Image = MODALIZERPlus.Properties.Resources.Query;
            this.barQueryRetrieve.BackColor = Color.FromArgb(13, 199, 238);

            this.lblModalityWorklist.Text = "WORKLIST";
            this.pbWorklist.Image = MODALIZERPlus.Properties.Resources.MWL_l;
            this.barWorklist.BackColor = Color.FromArgb(0, 162, 120);
            
            this.tt.SetToolTip(this.lblNewPatient, "Key in manually patient information and start a new procedure");
            this.tt.SetToolTip(this.lblQueryRetrieve, "Search and retrieve studies from storage service");
            this.tt.SetToolTip(this.lblModalityWorklist, "Start convertion for patient selected from modality worklist");
            this.tt.SetToolTip(this.pnlNewPatient, "Key in manually patient information and start a new procedure");
            this.tt.SetToolTip(this.pnlQueryRetrieve, "Search and retrieve studies from storage service");
            this.tt.SetToolTip(this.pnlModalityWorklist, "Start convertion for patient selected from modality worklist");

            SetMainButtons();

            // A full license also hides the expiry warning, the bottom activation link and its
            // divider.
            if (IsFULLVersion)
            {
                this.lblExpirationDays.Visible = false;
                this.lblActivate_btm.Visible = false;
                pnlDiv4.Visible = false;
            }

            this._SomethingOpened = pnlContainer.Controls.Count > 0;
            SetLayoutAfterClearing();
            pnlCaption.Visible = false;
        }
        /// <summary>
        /// With ClearAll, closes or disposes every hosted screen. Otherwise it removes only the top
        /// one, and SetLayoutAfterClearing makes the next one current. It returns early without
        /// removing anything when the viewer's unsaved-measurements prompt is cancelled or a
        /// convert screen refuses to close. After a settings screen is removed, the screen it
        /// reveals reloads what depends on settings.
        /// </summary>
        public void ClearContainer(bool ClearAll)
        {
            bool needToDropTempStudyTable = false;
            string unsavedMeasurementsRes = "";
            if (_SomethingOpened && _LastOpenedForm is ViewForm)
            {
                // The viewer reports what happened to unsaved measurements as a string, and
                // "Cancel" keeps everything as it is.
                unsavedMeasurementsRes = (_LastOpenedForm as ViewForm).HasUnsavedMeasurements();
                if (unsavedMeasurementsRes == "Cancel")
                    return;
                // Leaving the viewer discards pending tag edits, and the flag set next makes a
                // revealed local archive reload.
                DICOMViewerDAL.TagEditRecordCollection.TagEditTable.Clear();
                needToDropTempStudyTable = true;
            }

            if (_SomethingOpened)
            {
                // The single & evaluates both sides, and a convert screen is asked to close only
                // when everything is being cleared.
                if (_LastOpenedForm is ImagesForm || (_LastOpenedForm is ConvertForm & ClearAll))
                {
                    if (_LastOpenedForm is ConvertForm)
                    {
                        if (!(_LastOpenedForm as ConvertForm).CloseConvertIfNeed())
                            return;
                        
                    }
                }
            }

            bool needToShowSettings = false;
            bool needToCloseArchive = false;
            if (ClearAll)
            {
                // Goes backwards because closing or disposing a child shifts the later indices of
                // pnlContainer.Controls.
                for (int i = this.pnlContainer.Controls.Count - 1; i >= 0; i--)
                {
                    // Hosted Forms are closed so their closing handlers run, and other controls
                    // are disposed.
                    if (this.pnlContainer.Controls[i] is Form)
                    {
                        (this.pnlContainer.Controls[i] as Form).Close();
                    }
                    else
                    {
                        this.pnlContainer.Controls[i].Dispose();
                    }
                }
                _SomethingOpened = false;
                this.Text = "MODALIZER+";
            }
            else
            {
                // Taken before the removal, because _LastOpenedForm points to the revealed screen
                // afterwards.
                needToShowSettings = _LastOpenedForm is GeneralSettings;
                if (needToShowSettings)
                {
                    needToCloseArchive = (_LastOpenedForm as GeneralSettings).NeedToCloseArchive;
                }
                if (pnlContainer.Controls.Count > 0)
                {
                    if (this.pnlContainer.Controls[0] is Form)
                    {
                        (this.pnlContainer.Controls[0] as Form).Close();
                    }
                    else
                    {
                        this.pnlContainer.Controls[0].Dispose();
                    }
                }
                // Recomputed from the container, since a closed screen may or may not have left
                // it.
                _SomethingOpened = pnlContainer.Controls.Count > 0;
            }
            SetLayoutAfterClearing();
            if (needToShowSettings)
            {
                // A removed settings screen may have changed UseLocalArchive, so the archive tile
                // and tooltip are refreshed.
                SetSettingsLayout();
            }


            // Only a screen revealed by removing the settings screen reloads its
            // settings-dependent data.
            if (_SomethingOpened && needToShowSettings &&
                (_LastOpenedForm is EndOperationForm ||
                _LastOpenedForm is ConvertForm ||
                _LastOpenedForm is ModalityWorkListForm ||
                _LastOpenedForm is QueryRetrieveForm ||
                _LastOpenedForm is LocalArchive || _LastOpenedForm is ViewForm))
            {
                if (_LastOpenedForm is ConvertForm)
                    (_LastOpenedForm as ConvertForm).LoadRemoteList();
                else if (_LastOpenedForm is EndOperationForm)
                    (_LastOpenedForm as EndOperationForm).LoadRemoteList();
                else if (_LastOpenedForm is ModalityWorkListForm)
                    (_LastOpenedForm as ModalityWorkListForm).SetFilterBySettings();
                else if (_LastOpenedForm is QueryRetrieveForm)
                {
                    (_LastOpenedForm as QueryRetrieveForm).ExecuteStartActions();
                    // A restarted query screen no longer counts as the parent of a viewer.
                    _FormBeforeLastOpened = null;
                }
                else if (_LastOpenedForm is LocalArchive)
                    (_LastOpenedForm as LocalArchive).ReloadAllStudies(true, needToCloseArchive);
                else if (_LastOpenedForm is ViewForm)
                    (_LastOpenedForm as ViewForm).SetBySettings();
            }

            if (!_SomethingOpened)
            {
                this.pnlCaption.Visible = false;
            }
            else
            {
                if (_LastOpenedForm is ViewForm)
                {
                    // A viewer over query/retrieve gets its own Back called as well. Any other
                    // viewer just loses Next.
                    if (_FormBeforeLastOpened is QueryRetrieveForm)
                    {
                        _LastOpenedForm.Back();
                    }
                    else
                        btnNext.Visible = false;
                }

                if (_LastOpenedForm is ModalityWorkListForm)
                {
                    // The worklist search runs again only when a procedure is in progress.
                    if (DICOMCommon.GlobalObjects.CurrentProcedure != null)
                        (_LastOpenedForm as ModalityWorkListForm).RunSearch();
                }
                if (_LastOpenedForm is LocalArchive)
                {
                    // The archive reloads after a viewer was removed or when measurements were
                    // neither absent nor discarded, so saved changes show up.
                    if (needToDropTempStudyTable || (unsavedMeasurementsRes != "" && unsavedMeasurementsRes != "None" && unsavedMeasurementsRes != "Discarded"))
                        (_LastOpenedForm as LocalArchive).ReloadAllStudies(true);
                }
            }

            // Turns off the Escape and Ctrl+L routing. The screens that need it set KeyPreview
            // again when they are opened.
            KeyPreview = false;
        }

        public void SetStartFormCaption(string Capt)
        {
            this.Text = Capt;
        }

        /// <summary>
        /// Each bit is a separate reason for showing Next. All equals Convert|Edit|Measurements
        /// (1|2|4 = 7).
        /// </summary>
        [Flags]
        public enum NextButtonMode
        {
            None = 0,
            Convert = 1,
            Edit = 2,
            Measurements = 4,
            All = 7
        }
        /// <summary>
        /// Holds the reasons currently set, added and removed by SetNextButtonVisibleState.
        /// </summary>
        NextButtonMode nextButtonMode = NextButtonMode.None;
        /// <summary>
        /// Sets or clears one reason and shows Next while any remain. Example: Convert then Edit
        /// gives 3, and clearing Convert leaves 2, so Next stays with only Save Edits visible.
        /// Outside licensed normal mode everything is hidden and the bits are left unchanged.
        /// </summary>
        public void SetNextButtonVisibleState(NextButtonMode mode, bool IsEnabled)
        {
            if (!DICOMCommon.GlobalObjects.FromCDViewer && !DICOMCommon.GlobalObjects.ViewerOnly && DICOMCommon.GlobalObjects.HasLicense)
            {
                if (IsEnabled)
                    nextButtonMode |= mode;
                else
                    nextButtonMode &= ~mode;
                this.btnNext.Visible = nextButtonMode != NextButtonMode.None;
                tsSave.Visible = (nextButtonMode & NextButtonMode.Edit) != 0 || (nextButtonMode & NextButtonMode.Measurements) != 0;
                newPatientToolStripMenuItem.Visible = (nextButtonMode & NextButtonMode.Convert) != 0;
                localArchiveToolStripMenuItem.Visible = (nextButtonMode & NextButtonMode.Convert) != 0;
                worklistToolStripMenuItem.Visible = (nextButtonMode & NextButtonMode.Convert) != 0;
                currentlyOpenToolStripMenuItem.Visible = (nextButtonMode & NextButtonMode.Convert) != 0;
                
                // The separator appears only when both the save item and the convert items are
                // shown.
                sepTagEdit.Visible = tsSave.Visible && newPatientToolStripMenuItem.Visible;
                
            }
            else
            {
                this.btnNext.Visible = false;
                tsSave.Visible = false;
                newPatientToolStripMenuItem.Visible = false;
                localArchiveToolStripMenuItem.Visible = false;
                worklistToolStripMenuItem.Visible = false;
                currentlyOpenToolStripMenuItem.Visible = false;
            }
        }

        /// <summary>
        /// A disabled Next keeps its visibility but shows a wait cursor and greys out its label.
        /// </summary>
        public void SetNextButtonEnableState(bool IsEnabled)
        {
            btnNext.Cursor = IsEnabled ? Cursors.Hand : Cursors.WaitCursor;
            lblNext.Enabled = IsEnabled;
        }

        /// <summary>
        /// Copies the dropped Array into a string[] for OpenView. Every element is cast to string.
        /// </summary>
        public void HandleDragDrop(Array filesArray)
        {
            String[] newFilesList = new String[filesArray.Length];
            int j = 0;
            foreach (string file in filesArray)
            {
                newFilesList[j] = file;
                j++;
            }

            // The dropped files open in a viewer that is pushed on top of the current screen, or
            // started as the first screen.
            OpenView(newFilesList);
        }

        /// <summary>
        /// Pushes a settings screen over whatever is open, with Next hidden.
        /// </summary>
        public void OpenSettingsForm()
        {
            GeneralSettings frm = new GeneralSettings(this);
            WizardNextPage(frm, false);
        }

        /// <summary>
        /// Pushes an images screen with Next shown, passing through any attached files and their
        /// measurements.
        /// </summary>
        public void OpenImagesForm(string[] filesToAttach = null, Dictionary<string, List<DICOMViewerDAL.Measurement>> measurements = null)
        {
            IWizardForm frm = new ImagesForm(this, filesToAttach, measurements);
            
            WizardNextPage(frm, true);
        }

        public void OpenConvertForm()
        {
            ConvertForm frm = new ConvertForm(this);
            WizardNextPage(frm, true);
        }

        /// <summary>
        /// Pushes the end-of-operation screen with Next hidden and KeyPreview off. The
        /// "**Activated**" input folder also hides the activate button and its divider.
        /// </summary>
        public void OpenEndForm(string InputFolder, bool IsDICOMDIR, bool IsRetrive, string ErrMes, string LogName, string PatientInfo = "", DICOMCommon.ServerInfo UsedStorageServer = null)
        {
            if (InputFolder == "**Activated**")
            {
                btnActivate.Visible = false;
                pnlDiv2.Visible = false;
            }

            EndOperationForm frm = new EndOperationForm(InputFolder, this, IsDICOMDIR, IsRetrive, ErrMes, PatientInfo, LogName, UsedStorageServer);

            WizardNextPage(frm, true);
            btnNext.Visible = false;
            KeyPreview = false;
        }

        /// <summary>
        /// Pushes the viewer when a screen is open, otherwise starts a wizard with it. Viewer-only
        /// mode gets no Back and no settings link, and the CD viewer hides the caption bar
        /// completely.
        /// </summary>
        public void OpenView(string[] FNames, bool FromLocalArchive = false, bool FromQR = false, DICOMCommon.ServerInfo servInfo = null, bool showSettings = true)
        {
            ViewForm frm = new ViewForm(this, FNames, FromLocalArchive, FromQR, servInfo, HandleAttachToStudy, showSettings);
            if (_SomethingOpened)
            {
                WizardNextPage(frm, false);
            }
            else
            {
                StartWizard(frm, DICOMCommon.GlobalObjects.ViewerOnly ? String.Empty : "Back", String.Empty, DICOMCommon.GlobalObjects.ViewerOnly ? false : showSettings);
                if (DICOMCommon.GlobalObjects.ViewerOnly)
                    lblDownSetting.Visible = false;
                if (DICOMCommon.GlobalObjects.FromCDViewer)
                    pnlCaption.Visible = false;
            }
        }

        /// <summary>
        /// Opens the screen that attaches the viewer's non-DICOM files, chosen by the action type.
        /// The current screen is remembered in _ReturnToForm, and the new one is stacked on top
        /// with Back and Next. Unknown types, and CurrentlyOpen without a target, open nothing.
        /// </summary>
        private void HandleAttachToStudy(string[] files, DICOMCommon.AttachNonDICOMType actionType, Dictionary<string, List<DICOMViewerDAL.Measurement>> measurements, DICOMViewerDAL.Study target = null)
        {
            IWizardForm newForm = null;
            switch (actionType)
            {
                case DICOMCommon.AttachNonDICOMType.NewPatient:
                    newForm = new NewPatientForm(this, files, measurements);
                    break;
                case DICOMCommon.AttachNonDICOMType.LocalArchive:
                    newForm = new LocalArchive(this, files, measurements);
                    break;
                case DICOMCommon.AttachNonDICOMType.CurrentlyOpen:
                    if (target != null)
                    {
                        // Builds the procedure from the chosen open study so the new images join
                        // that study instead of a new one.
                        DICOMCommon.ProcedureInfo info = new DICOMCommon.ProcedureInfo();
                        info.PatientInfo = new DICOMCommon.PatientInfo();
                        info.PatientInfo.PatientBirthDate = target.PatientInfo.PatientBirthDate;
                        info.PatientInfo.PatientSex = target.PatientInfo.PatientSex;
                        info.PatientInfo.Patient_ID = target.PatientInfo.PatientID;
                        info.PatientInfo.Patient_Name = target.PatientInfo.PatientName;
                        info.AccNo = target.AccessionNumber;
                        info.StudyInstanceUID = target.StudyInstanceUID;
                        info.StudyDate = target.StudyDateTime;
                        info.StationName = Program.config.GetStringValue("LocalAEEdit");
                        // The series number is the count of subfolders in the study's source
                        // folder. Example: three existing series folders give SeriesNumber 3.
                        info.SeriesNumber = Directory.EnumerateDirectories(target.SourceFolder).Count();
                        // The preferred destination is the remote server whose AE title matches
                        // the PACSFromConvert setting.
                        info.PreferredDestination = Program.config.FindRemoteServerByAETitle(MODALIZERPlus.Properties.Settings.Default.PACSFromConvert);
                        DICOMCommon.GlobalObjects.CurrentProcedure = new DICOMCommon.AdditionProcedure(info);
                        newForm = new ImagesForm(this, files, measurements);
                    }
                    break;
                case DICOMCommon.AttachNonDICOMType.ModalityWorkList:
                    newForm = new ModalityWorkListForm(this, files, measurements);
                    break;
                default:
                    break;
            }
            if (newForm != null)
            {
                // Remembered so cancelling the side wizard returns here instead of clearing all
                // screens.
                _ReturnToForm = _LastOpenedForm as Form;
                StartWizard(newForm, "Back", "Next", lblDownSetting.Visible);
            }
        }

        /// <summary>
        /// Pushes the offline activation screen with Next shown.
        /// </summary>
        public void OpenOfflineActivationForm(QuanoLia.License license, string RegCode)
        {
            OfflineActivation frm = new OfflineActivation(license, RegCode, this);
            WizardNextPage(frm, true);
        }

        /// <summary>
        /// Pushes the trial activation screen with Next hidden.
        /// </summary>
        public void OpenEvaluateActivationForm(QuanoLia.License license, bool FromCodeSent = false)
        {
            TrialActivation frm = new TrialActivation(license, this, FromCodeSent);
            WizardNextPage(frm, false);
        }

        /// <summary>
        /// An empty path opens the export screen with no folder selected.
        /// </summary>
        private void btnDICOMDir_Click(object sender, EventArgs e)
        {
            DICOMDIR frm = new DICOMDIR("", this);
            StartWizard(frm, "Back", "Next", true);
        }

        /// <summary>
        /// Opened from the main screen. KeyPreview lets Ctrl+L open the configuration folder.
        /// </summary>
        private void btnDICOMSettings_Click(object sender, EventArgs e)
        {
            GeneralSettings frm = new GeneralSettings(this);
            StartWizard(frm, "Back", string.Empty, true);
            KeyPreview = true;
        }
        /// <summary>
        /// KeyPreview routes Escape to the worklist screen.
        /// </summary>
        private void btnModalityWorklist_Click(object sender, EventArgs e)
        {
            ModalityWorkListForm frm = new ModalityWorkListForm(this);
            StartWizard(frm, "Back", "Next", true);
            KeyPreview = true;
        }
        /// <summary>
        /// Starts a wizard with a blank new-patient screen.
        /// </summary>
        private void lblNewPatient_Clicked(object sender, EventArgs e)
        {
            NewPatientForm frm = new NewPatientForm(this);
            StartWizard(frm, "Back", "Next", true);
        }

        /// <summary>
        /// Does nothing while a registration or offline activation screen is already on top.
        /// Otherwise it pushes or starts a registration screen.
        /// </summary>
        private void btnActivate_Click(object sender, EventArgs e)
        {
            if ((_LastOpenedForm is Register) || (_LastOpenedForm is OfflineActivation))
                return;
            Register reg = new Register(Program._license, false, this);
            if (_SomethingOpened)
            {
                
                WizardNextPage(reg, true);
            }
            else
            {
                StartWizard(reg, "Back", string.Empty, false);
            }
        }

        private void pnlView_Click(object sender, EventArgs e)
        {
            // The text "FREE VIEWER" is set by CheckLicense_old. Clicking the tile in that state
            // switches to viewer-only mode.
            if (lblView.Text.ToUpper() == "FREE VIEWER")
            {
                DICOMCommon.GlobalObjects.ViewerOnly = true;
            }

            OpenView(new string[] { string.Empty });
        }

        private void pnlQueryRetrieve_Click(object sender, EventArgs e)
        {
            QueryRetrieveForm frm = new QueryRetrieveForm(this);
            StartWizard(frm, "Back", "Next", true);
            // Set after StartWizard because StartWizard clears it.
            _FormBeforeLastOpened = frm;
            KeyPreview = true;
        }

        private void pbFolder_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Asks the top screen to go back, then refreshes the caption, Close visibility and menu
        /// colour for whatever is now on top. A viewer re-evaluates whether its non-DICOM files
        /// make Convert available.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            _LastOpenedForm.Back();
            if (_LastOpenedForm != null)
            {
                bool IsSharedFolder = true;
                // GetMainCaption returns the window title and, through IsSharedFolder, whether
                // Close should be shown.
                this.Text = _LastOpenedForm.GetMainCaption(ref IsSharedFolder);
                btnClose.Visible = IsSharedFolder;
                if (_LastOpenedForm is ImagesForm)
                {
                    (_LastOpenedForm as ImagesForm).StartVideoTimerIfNeedOnBack();
                }
                if (_LastOpenedForm is ViewForm)
                {
                    SetNextButtonVisibleState(NextButtonMode.Convert, (_LastOpenedForm as ViewForm).GetNonDICOMPaths().Length > 0);
                } 
                SetMenuBackColor(_LastOpenedForm is ViewForm);
            }
            else
            {
                Text = "MODALIZER+";
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // The top screen's Next decides what happens next.
            _LastOpenedForm.Next();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // A true result means the user chose to stay. The sender is never the form for a
            // button click, so the cancel wording is used.
            if (CheckForCancelDISCONTINUED(sender == this))
                return;
            CancelWizard();
            string SharedFolder = Program.config.GetStringValue("SharedFolder");
            // Runs the shared end-of-work step for the configured shared folder after the wizard
            // is gone.
            DICOMCommon.GlobalObjects.Finishing(SharedFolder, true);
        }

        /// <summary>
        /// Ignored while a disc is burning or a trial activation is waiting. Otherwise it clears
        /// every screen, or pops back to _ReturnToForm, then sets Next and the caption colour for a
        /// viewer left on top.
        /// </summary>
        void CancelWizard()
        {
            if (_SomethingOpened && _LastOpenedForm is EndOperationForm)
            {
                if ((_LastOpenedForm as EndOperationForm).IsBurning)
                {
                    return;
                }
            }
            if (_SomethingOpened && _LastOpenedForm is TrialActivation)
            {
                if ((_LastOpenedForm as TrialActivation).Waiting)
                {
                    return;
                }
            }

            // With no side wizard open, cancelling clears every screen.
            if (_ReturnToForm == null)
                ClearContainer(true);
            else
                ReturnTo(_ReturnToForm);

            if (_LastOpenedForm != null && _LastOpenedForm is ViewForm)
            {
                SetNextButtonVisibleState(NextButtonMode.Convert, (_LastOpenedForm as ViewForm).GetNonDICOMPaths().Length > 0);
                SetMenuBackColor(true);
                btnClose.Visible = false;
            }
            else
                SetMenuBackColor(false);
        }

        /// <summary>
        /// Removes one screen at a time until the target is on top, nothing is left, or
        /// _LastOpenedForm is null, then clears _ReturnToForm.
        /// </summary>
        private void ReturnTo(Form returnToForm)
        {
            if (returnToForm == null)
            {
                ClearContainer(true);
            }
            else
            {
                while (true)
                {
                    ClearContainer(false);
                    
                    if (!_SomethingOpened || _LastOpenedForm == null || _LastOpenedForm == returnToForm)
                    {
                        _ReturnToForm = null;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the user wants to stay. For a worklist procedure in progress that
        /// sends MPPS, the warning adds the discontinued-MPPS line, and agreeing sets the state to
        /// Canceled. If that setter throws, the error is shown and the ordinary warning follows.
        /// </summary>
        public bool CheckForCancelDISCONTINUED(bool isClose)
        {
            bool res = false;
            if (DICOMCommon.GlobalObjects.CurrentProcedure != null && DICOMCommon.GlobalObjects.CurrentProcedure is DICOMCommon.ScheduledProcedure)
            {
                if ((DICOMCommon.GlobalObjects.CurrentProcedure as DICOMCommon.ScheduledProcedure).SendMPPS && 
                    (DICOMCommon.GlobalObjects.CurrentProcedure as DICOMCommon.ScheduledProcedure).IsMPPSValid && 
                    DICOMCommon.GlobalObjects.CurrentProcedure.MyState == DICOMCommon.ProcedureState.InProgress)
                {
                    if (isClose)
                        res = ShowAppCloseWarning(true);
                    else
                        res = ShowCancelImagesWarning(true);
                    if (res)
                        return true;
                    else
                    {
                        try
                        {
                            // Setting Canceled is left to the procedure object, and the text of
                            // any exception it throws is shown.
                            DICOMCommon.GlobalObjects.CurrentProcedure.MyState = DICOMCommon.ProcedureState.Canceled;
                            return false;
                        }
                        catch (Exception ex) 
                        {
                            MessageForm mf = new MessageForm(ex.Message, MessageType.Error, MessageButtons.OK, "", false, "");
                            mf.ShowDialog(this);
                        }
                    }
                }
            }
            // Ordinary warnings, which appear only when DataLossWarningRequired finds data at
            // risk.
            if (isClose)
                return ShowAppCloseWarning();
            else
                return ShowCancelImagesWarning();
        }

        private void StartForm_Resize(object sender, EventArgs e)
        {
            // Keeps the settings screen's layout in step when the window is resized.
            SetMainButtons();
            if (_LastOpenedForm is GeneralSettings)
            {
                (_LastOpenedForm as GeneralSettings).OnResize();
            }
        }

        /// <summary>
        /// Sets tile visibility and enablement from HasLicense, IsTrial and FromCDViewer. It then
        /// shows hardware-mismatch, expiry and unregistered messages, and may open trial activation
        /// when an evaluation code is pending. closeCurrForm finishes with CancelWizard.
        /// </summary>
        void HandleLayoutByLicense(bool closeCurrForm)
        {
            // Buy, Activate and Evaluate appear for unlicensed or trial installs, never in the CD
            // viewer.
            pnlBuy.Visible = (!DICOMCommon.GlobalObjects.HasLicense || DICOMCommon.GlobalObjects.IsTrial) && !DICOMCommon.GlobalObjects.FromCDViewer;
            pnlActivate.Visible = (!DICOMCommon.GlobalObjects.HasLicense || DICOMCommon.GlobalObjects.IsTrial) && !DICOMCommon.GlobalObjects.FromCDViewer;
            pnlEvaluate.Visible = (!DICOMCommon.GlobalObjects.HasLicense || DICOMCommon.GlobalObjects.IsTrial) && !DICOMCommon.GlobalObjects.FromCDViewer;
            
            // Evaluate can be clicked only without any license, so a running trial cannot start
            // another one.
            pnlEvaluate.Enabled = !DICOMCommon.GlobalObjects.HasLicense && !DICOMCommon.GlobalObjects.FromCDViewer;
            pnlNewPatient.Enabled = DICOMCommon.GlobalObjects.HasLicense && !DICOMCommon.GlobalObjects.FromCDViewer;
            pnlQueryRetrieve.Enabled = DICOMCommon.GlobalObjects.HasLicense && !DICOMCommon.GlobalObjects.FromCDViewer;
            // Viewing is always available. Local archive depends only on the CD viewer here, and
            // SetSettingsLayout sets it from configuration.
            pnlView.Enabled = true;
            pnlModalityWorklist.Enabled = DICOMCommon.GlobalObjects.HasLicense && !DICOMCommon.GlobalObjects.FromCDViewer;
            pnlDICOMDir.Enabled = DICOMCommon.GlobalObjects.HasLicense && !DICOMCommon.GlobalObjects.FromCDViewer;
            pnlLocalArchive.Enabled = !DICOMCommon.GlobalObjects.FromCDViewer;

            lblGeneralSettings.Visible = DICOMCommon.GlobalObjects.HasLicense;
            lblDownSetting.Visible = DICOMCommon.GlobalObjects.HasLicense;

            if (!DICOMCommon.GlobalObjects.HasLicense)
            {
                // Both hashes must be present and different, which means the stored license
                // belongs to other hardware.
                if ((Program._license._LicHash != null && Program._license._LicHash.Trim() != "") &&
                  (Program._license._PCHash != null && Program._license._PCHash.Trim() != "") &&
                  Program._license._LicHash != Program._license._PCHash.Trim())
                {
                    pnlEvaluate.Enabled = false;
                    MessageForm msgFrm = new MessageForm("Your license Hardware Data is not valid for that computer", MessageType.Error, MessageButtons.OK, "", false, "");
                    msgFrm.ShowDialog(this);
                }
            }

            if (DICOMCommon.GlobalObjects.IsTrial)
            {
                DateTime ExpDate = Program._license.ExpirationDate;

                // DateTime.MinValue equals default(DateTime), so both tests reject the same unset
                // date and no expiry check is made.
                if (ExpDate > DateTime.MinValue && ExpDate != default(DateTime))
                {
                    // Fractional days remain. Example: 10.5 days left passes 10.5, which
                    // CheckExpirationDateForWarning floors to 10.
                    double RemainedDays = (ExpDate - DateTime.Now).TotalDays;

                    if ((ExpDate - DateTime.Now).TotalDays < 0)
                    {
                        pnlEvaluate.Enabled = false;

                        MessageForm msgFrm = new MessageForm("Your license has expired", MessageType.Error, MessageButtons.OK, "", false, "");
                        msgFrm.ShowDialog(this);
                        DICOMCommon.GlobalObjects.IsStartFromQueryVersion = false;
                    }
                    else
                    {
                        CheckExpirationDateForWarning(RemainedDays);
                    }
                }
                if (!DICOMCommon.GlobalObjects.HasLicense)
                {
                    if (DICOMCommon.GlobalObjects.IsStartFromQueryVersion)
                    {
                        MessageForm msgFrm = new MessageForm("Your MODALIZER+ is not registered.\r\nPlease get evaluation license or buy", MessageType.Error, MessageButtons.OK, "", false, "");
                        msgFrm.ShowDialog(this);
                        DICOMCommon.GlobalObjects.IsStartFromQueryVersion = false;
                    }

                    if (MODALIZERPlus.Properties.Settings.Default.EvaluationCodeSent)
                    {
                        // An email without an activation code means an evaluation code was sent
                        // but not entered yet, so the trial activation screen opens to take it.
                        if (Program._license.EMailAddress != null && Program._license.EMailAddress != "" && (Program._license.ActivationCode == null || Program._license.ActivationCode == ""))
                        {
                            TrialActivation tfrm = new TrialActivation(Program._license, this, true);
                            StartWizard(tfrm, string.Empty, string.Empty, false);
                        }
                    }
                }
            }
            else
            {
                // Without a trial, the expiry label is hidden here, and
                // lblExpirationDays_VisibleChanged then disables the Activate tile.
                this.lblExpirationDays.Visible = false;
            }

            if (closeCurrForm)
                CancelWizard();
        }

        /// <summary>
        /// Replaces the busy cursor that pnlButtons has from the designer once the tiles are
        /// enabled.
        /// </summary>
        void HandleMainPanelCursors()
        {
            pnlButtons.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Skipped in corporate mode. It starts TryRenewSubscriptionLicense on a new task only when
        /// shouldCallWebService allows it.
        /// </summary>
        void CheckOnlineSubscription()
        {
            if (shouldCallWebService && !DICOMCommon.GlobalObjects.CorporateMode)
            {
                wsTask = new System.Threading.Tasks.Task(() => TryRenewSubscriptionLicense());
                wsTask.Start();
            }
        }
        /// <summary>
        /// Repurposes tiles by license state: an unlicensed or expired install turns tiles into
        /// Activate, Buy and Free Viewer and hides the others, and viewer-only mode hides every
        /// non-view tile and moves View up to the first row.
        /// </summary>
        void CheckLicense_old()
        {
            if (!DICOMCommon.GlobalObjects.HasLicense && !DICOMCommon.GlobalObjects.FromCDViewer)
            {
                pnlDICOMDir.Visible = false;
                pnlLocalArchive.Visible = false;
                lblGeneralSettings.Visible = false;
                lblQueryRetrieve.Text = "ACTIVATE";
                lblModalityWorklist.Text = "BUY LICENSE";
                pnlQueryRetrieve.BackgroundImage = MODALIZERPlus.Properties.Resources.Key_icon;
                pnlModalityWorklist.BackgroundImage = MODALIZERPlus.Properties.Resources.Buy;
                lblView.Text = "FREE VIEWER";
                tt.SetToolTip(lblModalityWorklist, "");
                tt.SetToolTip(pnlModalityWorklist, "");
                tt.SetToolTip(lblQueryRetrieve, "");
                tt.SetToolTip(pnlQueryRetrieve, "");
                tt.SetToolTip(lblView, "");
                tt.SetToolTip(pnlView, "");
                if ((Program._license._LicHash != null && Program._license._LicHash.Trim() != "") &&
                  (Program._license._PCHash != null && Program._license._PCHash.Trim() != "") &&
                  Program._license._LicHash != Program._license._PCHash.Trim())
                {
                    pnlNewPatient.Visible = false;
                    MessageForm msgFrm = new MessageForm("Your license Hardware Data is not valid for that computer", MessageType.Error, MessageButtons.OK, "", false, "");
                    msgFrm.ShowDialog(this);
                }
                else
                {
                    bool ShouldCont = true;
                    DateTime ExpDate = Program._license.ExpirationDate;
                    if (ExpDate > DateTime.MinValue && ExpDate != default(DateTime))
                    {
                        double RemainedDays = (ExpDate - DateTime.Now).TotalDays;

                        if ((ExpDate - DateTime.Now).TotalDays < 0)
                        {
                            pnlNewPatient.Visible = false;
                            MessageForm msgFrm = new MessageForm("Your license has expired", MessageType.Error, MessageButtons.OK, "", false, "");
                            msgFrm.ShowDialog(this);
                            ShouldCont = false;
                            DICOMCommon.GlobalObjects.IsStartFromQueryVersion = false;
                        }
                        else
                        {
                            CheckExpirationDateForWarning(RemainedDays);
                        }
                    }

                    if (ShouldCont)
                    {
                        if (DICOMCommon.GlobalObjects.IsStartFromQueryVersion)
                        {
                            MessageForm msgFrm = new MessageForm("Your MODALIZER+ is not registered.\r\nPlease get evaluation license or buy", MessageType.Error, MessageButtons.OK, "", false, "");
                            msgFrm.ShowDialog(this);
                            DICOMCommon.GlobalObjects.IsStartFromQueryVersion = false;
                        }

                        lblNewPatient.Text = "EVALUATE";
                        this.pnlNewPatient.BackgroundImage = MODALIZERPlus.Properties.Resources.Evaluate;
                        this.tt.SetToolTip(lblNewPatient, "");
                        this.tt.SetToolTip(pnlNewPatient, "");
                        if (MODALIZERPlus.Properties.Settings.Default.EvaluationCodeSent)
                        {
                            if (Program._license.EMailAddress != null && Program._license.EMailAddress != "")
                            {
                                TrialActivation tfrm = new TrialActivation(Program._license, this, true);
                                StartWizard(tfrm, string.Empty, string.Empty, false);
                            }
                        }
                    }

                }
            }
            else
            {
                if (DICOMCommon.GlobalObjects.ViewerOnly)
                {
                    pnlNewPatient.Visible = false;
                    pnlQueryRetrieve.Visible = false;
                    pnlModalityWorklist.Visible = false;
                    pnlDICOMDir.Visible = false;
                    pnlLocalArchive.Visible = false;
                    lblGeneralSettings.Visible = false;
                    pnlView.Top = pnlNewPatient.Top;
                }
                else
                {
                    DateTime ExpDate = Program._license.ExpirationDate;
                    if (ExpDate != default(DateTime))
                    {
                        double RemainedDays = (ExpDate - DateTime.Now).TotalDays;

                        if ((ExpDate - DateTime.Now).TotalDays < 0)
                        {
                            pnlDICOMDir.Visible = false;
                            pnlLocalArchive.Visible = false;
                            lblGeneralSettings.Visible = false;
                            pnlNewPatient.Visible = false;
                            lblQueryRetrieve.Text = "ACTIVATE";
                            lblModalityWorklist.Text = "BUY LICENSE";
                            pnlQueryRetrieve.BackgroundImage = MODALIZERPlus.Properties.Resources.Key_icon;
                            pnlModalityWorklist.BackgroundImage = MODALIZERPlus.Properties.Resources.Buy;
                            lblView.Text = "FREE VIEWER";
                            tt.SetToolTip(lblQueryRetrieve, "");
                            tt.SetToolTip(lblView, "");
                            tt.SetToolTip(pnlQueryRetrieve, "");
                            tt.SetToolTip(pnlView, "");
                            tt.SetToolTip(lblModalityWorklist, "");
                            tt.SetToolTip(pnlModalityWorklist, "");
                            MessageForm msgFrm = new MessageForm("Your license has expired", MessageType.Error, MessageButtons.OK, "", false, "");
                            msgFrm.ShowDialog(this);
                            DICOMCommon.GlobalObjects.IsStartFromQueryVersion = false;
                        }
                        else
                        {
                            CheckExpirationDateForWarning(RemainedDays);
                        }
                    }
                }
            }
        }

        
        /// <summary>
        /// Calls the service's test method and returns true if it answers. Any exception gives
        /// false.
        /// </summary>
        bool TestWSConnection()
        {
            DICOMIZER.ActivationWS.ActivationWS A1 = new DICOMIZER.ActivationWS.ActivationWS();
            try
            {
                A1.test();
                return true;
            }
            catch (Exception ex)
            {
                string mess = "Could not connect to DALVONEX activation service!\nPlease check your internet connection and try again.\nOr alternativly, go to offline activation.\nFurther information : " + ex.Message;
                MessageForm msgFrm = new MessageForm(mess, MessageType.Error, MessageButtons.OK, "", false, "");
                return false;
            }
        }

        /// <summary>
        /// Runs on wsTask. It fetches the subscription and, only for ACTIVE with an expiration
        /// later than now in UTC, activates and fetches again so the status is current. Every other
        /// status leaves things as they are. Any exception sets subscription to null, and that
        /// includes a missing serial or email, where reading the status of a null subscription
        /// throws.
        /// </summary>
        void TryRenewSubscriptionLicense()
        {
            try
            {
            
                QuanoLia.License lic = Program._license;
                GetSubscriptionDetailsFromWS();
                switch (subscription.status)
                {
                    case DICOMIZER.ActivationWS.SUBSCR_STATUS.ACTIVE:
                        //check date and try activate.
                        if (subscription.expiration > DateTime.UtcNow)
                        {
                            bool activatedNow = this.ActivateWithWS();
                            GetSubscriptionDetailsFromWS(); // to keep the status updated
                        }
                        break;
                    case DICOMIZER.ActivationWS.SUBSCR_STATUS.CREATED:
                    case DICOMIZER.ActivationWS.SUBSCR_STATUS.WAITING:
                        break;
                    case DICOMIZER.ActivationWS.SUBSCR_STATUS.EOT:
                        break;
                    case DICOMIZER.ActivationWS.SUBSCR_STATUS.CANCELED:
                        break;
                    case DICOMIZER.ActivationWS.SUBSCR_STATUS.UNRECOGNIZED:
                        break;
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                this.subscription = null;
            }
        }
        /// <summary>
        /// Fills the More Info tooltip only after a successful task with a recognised status. The
        /// resource format gets serial number, email, expiration, last activity and available
        /// activations as {0} to {4}, and its literal \n sequences become real line breaks.
        /// </summary>
        void UpdateSubscriptionToolTip()
        {
            if (WSsuccessful && this.subscription != null && this.subscription.status != DICOMIZER.ActivationWS.SUBSCR_STATUS.UNRECOGNIZED)
            {
                string cap = string.Format(Resources.SubscriptionInfoCaption.Replace("\\n", Environment.NewLine)
                    , subscription.purchase.SerialNumber
                    , subscription.purchase.CustomerEmail
                    , subscription.expiration.ToString()
                    , subscription.lastActivity.ToString()
                    , subscription.available_activations.ToString()
                    );
                DoUiStuff(() => this.tt.SetToolTip(this.lblMoreInfo, cap));
            }
        }

        /// <summary>
        /// Needs both the serial number and the email, and the connection test must pass. Otherwise
        /// subscription keeps its previous value.
        /// </summary>
        void GetSubscriptionDetailsFromWS()
        {
            if (Program._license.SerialNo != null && Program._license.SerialNo != string.Empty &&
                Program._license.EMailAddress != null && Program._license.EMailAddress != string.Empty)
                if (this.TestWSConnection())
                {
                    DICOMIZER.ActivationWS.ActivationWS A1 = new DICOMIZER.ActivationWS.ActivationWS();
                    this.subscription = A1.CheckSubscription(Program._license.SerialNo, Program._license.EMailAddress);
                }
        }

        /// <summary>
        /// Sends the stored registration code with the serial and email. On Success it writes the
        /// license file, loads a new License, marks the license present and refreshes the UI. Any
        /// other result clears HasLicense and shows the status and its description.
        /// </summary>
        bool ActivateWithWS() // returns true if we activate now.
        {
            QuanoLia.License lic = Program._license;
            DICOMIZER.ActivationWS.ActivationRequest aRequest = new DICOMIZER.ActivationWS.ActivationRequest();
            aRequest.ProductCode = DICOMIZER.ActivationWS.Product.DICOMIZER;
            aRequest.PurchaseInfo = new DICOMIZER.ActivationWS.PurchaseInfo();
            aRequest.PurchaseInfo.CustomerEmail = lic.EMailAddress;
            aRequest.PurchaseInfo.SerialNumber = lic.SerialNo;
            aRequest.RegistrationCode = lic.RegistrationCode;
            DICOMIZER.ActivationWS.ActivationWS A1 = new DICOMIZER.ActivationWS.ActivationWS();
            DICOMIZER.ActivationWS.ActivationResponse activationRes = A1.Activate(aRequest);


            
            switch (activationRes.Status)
            {
                case DICOMIZER.ActivationWS.ActivationResultCode.Success:
                    SaveNewLicense(aRequest.RegistrationCode, activationRes.ActivationCode);
                    // The new License object is created after SaveNewLicense has written the file.
                    Program._license = new QuanoLia.License();
                    DICOMCommon.GlobalObjects.HasLicense = true;
                    DoUiStuff(() => HandleNewLic());
                    return true;
                default:
                    DICOMCommon.GlobalObjects.HasLicense = false;
                    MessageForm msgFrm = new MessageForm(string.Format("Could not activate MODALIZERPlus:\nActivation returned {0} : {1}", activationRes.Status.ToString(), activationRes.StatusDescription), MessageType.Error, MessageButtons.OK, "", false, "");
                    msgFrm.ShowDialog();
                    return false;
            }
        }

        /// <summary>
        /// Creates the license folder if needed, deletes any old file, and writes two lines: the
        /// registration code, then the activation code.
        /// </summary>
        void SaveNewLicense(string RegistrationCode, string ActivationCode)
        {
            string fpath = QuanoLia.License.GetLicPath();
            string folder = System.IO.Path.GetDirectoryName(fpath);
            if (!System.IO.Directory.Exists(folder)) System.IO.Directory.CreateDirectory(folder);
            if (System.IO.File.Exists(fpath)) System.IO.File.Delete(fpath);

            TextWriter tw = new StreamWriter(fpath, false);
            tw.WriteLine(RegistrationCode);
            tw.WriteLine(ActivationCode);
            tw.Flush();
            tw.Close();
            tw.Dispose();
        }
        /// <summary>
        /// Warns when fewer days remain than ExpirationWarningDays, which is 30 when the setting
        /// reads 0, unless a subscription is active. Example: 4.7 days gives "Your license will
        /// expire in 4 days.", and 0.3 floors to 0, giving "today". The dialog appears only for
        /// full licenses outside query-start mode, but the label is always set.
        /// </summary>
        void CheckExpirationDateForWarning(double RemainedDays)
        {
            int Warn = Program.config.GetIntegerValue("ExpirationWarningDays");
            if (Warn == 0) Warn = 30;
            if (RemainedDays < Warn && !this.isSubscribedAndActive)
            {
                double d = Math.Floor(RemainedDays);
                string mf = "Your" + (DICOMCommon.GlobalObjects.IsTrial ? " evaluation" : "") + " license will expire " + (d == 0 ? "today" : string.Format("in {0} days.", d));
                string ConI = Program.config.GetStringValue("ExpirationContactInfo");
                // Configured contact text is appended after a blank line.
                if (ConI != "") mf = mf + "\r\n\r\n" + ConI;
                if (!DICOMCommon.GlobalObjects.IsStartFromQueryVersion && !DICOMCommon.GlobalObjects.IsTrial)
                {
                    MessageForm msgFrm = new MessageForm(mf, MessageType.Warning, MessageButtons.OK, "", false, "");
                    msgFrm.ShowDialog(this);
                }
                // The label shows the same text on a single line, and making it visible enables
                // the Activate tile.
                this.lblExpirationDays.Text = mf.Replace("\r\n", " ");
                this.lblExpirationDays.Visible = true;
            }
        }

        /// <summary>
        /// Sets up double buffering, the version label and its tooltip, the restored window size,
        /// the archive tile state, and the message and overwrite prompts used during conversion. In
        /// query-start mode the tile layout is suspended until this finishes.
        /// </summary>
        private void StartForm_Load(object sender, EventArgs e)
        {
            SetDoubleBuff();

            bool IsStartFromQueryVersion = false;
            if (DICOMCommon.GlobalObjects.IsStartFromQueryVersion)
            {
                pnlButtons.SuspendLayout();
                IsStartFromQueryVersion = true;
            }

            Version ver = Assembly.GetEntryAssembly().GetName().Version;
            lblVersion.Text = "V" + ver.Major.ToString() + "." + ver.Minor.ToString() + "." + ver.Build.ToString();
            // The More Info link sits 10 pixels right of the version label, whose width can change
            // with the text.
            lblMoreInfo.Left = lblVersion.Left + lblVersion.Width + 10;

            string info = "n/a";
            AssemblyInformationalVersionAttribute art = System.Attribute.GetCustomAttribute(Assembly.GetAssembly(typeof(StartForm)), typeof(AssemblyInformationalVersionAttribute)) as AssemblyInformationalVersionAttribute;
            if (art != null)
                info = art.InformationalVersion;
            info += 
                "\r\n" + "RZDCX Version: " + Program.RZDCXVersion + 
                "\r\n" + "RZDCX Project Version: " + Program.RZDCXProjectVersion;
            tt.SetToolTip(lblVersion, info);

            if (MODALIZERPlus.Properties.Settings.Default.IsMaximized)
            {
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                try
                {
                    this.Width = MODALIZERPlus.Properties.Settings.Default.WinWidth;
                    this.Height = MODALIZERPlus.Properties.Settings.Default.WinHeight;

                    // The saved size is limited to the primary screen's working area, so a window
                    // saved on a larger monitor still fits.
                    if (this.Width > Screen.PrimaryScreen.WorkingArea.Width)
                    {
                        this.Width = Screen.PrimaryScreen.WorkingArea.Width;
                    }
                    if (this.Height > Screen.PrimaryScreen.WorkingArea.Height)
                    {
                        this.Height = Screen.PrimaryScreen.WorkingArea.Height;
                    }

                }
                catch
                {
                }
            }

            SetSettingsLayout();

            // DICOMFileWriter calls these static delegates, so conversion messages and overwrite
            // questions appear as dialogs owned by this form.
            DICOMCommon.DICOMFileWriter._ShowMessage = new DICOMCommon.ShowMessage(ShowMessageFromConvertion);
            DICOMCommon.DICOMFileWriter._ObtainOverrideActionFromUser = new DICOMCommon.ObtainOverrideActionFromUser(ShowOverrideWarning);

            if (IsStartFromQueryVersion)
            {
                pnlButtons.ResumeLayout();
            }
        }

        /// <summary>
        /// Turns UseLocalArchive off when no database is available. The archive tile is enabled
        /// only when the key exists and is true, and the tooltip then explains how to enable it.
        /// </summary>
        void SetSettingsLayout()
        {
            if (!DICOMCommon.GlobalObjects.DataBaseAvailable)
            {
                Program.config.ResetOneBooleanSettingValue("UseLocalArchive", false);
            }

            pnlLocalArchive.Enabled = Program.config.IsKeyExists("UseLocalArchive") && Program.config.GetBooleanValue("UseLocalArchive");

            string capt = pnlLocalArchive.Enabled ? "The local archive screen displays the studies that are stored locally." : "Enable local archive from settings.";
            tt.SetToolTip(pnlLocalArchive, capt);
            tt.SetToolTip(lblLocalArchive, capt);
        }

        /// <summary>
        /// Disposes the tray icon, stops a running listener, and stores the maximized flag (plus
        /// width and height when not maximized). It closes a settings or images screen, resets the
        /// saved section-open flags (two true, the rest false), and may delete retrieved files.
        /// </summary>
        private void StartForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _notifyicon.Dispose();
            if (this._ListenerStatus == "STARTED")
                this.StopListener();

            MODALIZERPlus.Properties.Settings.Default.IsMaximized = this.WindowState == FormWindowState.Maximized;
            if (!MODALIZERPlus.Properties.Settings.Default.IsMaximized)
            {
                MODALIZERPlus.Properties.Settings.Default.WinWidth = this.Width;
                MODALIZERPlus.Properties.Settings.Default.WinHeight = this.Height;
            }
            if (_SomethingOpened)
            {
                if (_LastOpenedForm is GeneralSettings || _LastOpenedForm is ImagesForm)
                {
                    (_LastOpenedForm as Form).Close();
                }
            }
            

            MODALIZERPlus.Properties.Settings.Default.StorageOpened = true;
            MODALIZERPlus.Properties.Settings.Default.MWLOpened = true;

            MODALIZERPlus.Properties.Settings.Default.TemplateOpened = false;
            MODALIZERPlus.Properties.Settings.Default.ReportOpened = false;
            MODALIZERPlus.Properties.Settings.Default.ArchiveOpened = false;
            MODALIZERPlus.Properties.Settings.Default.ActionsOpened = false;
            MODALIZERPlus.Properties.Settings.Default.ECGSettingsOpened = false;
            MODALIZERPlus.Properties.Settings.Default.ListenerOpened = false;
            try
            {
                // This flag is set inside its own try, and any failure setting it is ignored.
                MODALIZERPlus.Properties.Settings.Default.EXAPConfigurationOpened = false;
            }
            catch 
            { 
            
            }

            // An unlicensed install outside the CD viewer opens the vendor web page in the browser
            // when it closes.
            if (!DICOMCommon.GlobalObjects.HasLicense && !DICOMCommon.GlobalObjects.FromCDViewer)
            {
                Process.Start("https://www.vendor.example/?utm_source=modalizerplus&utm_medium=applink&utm_campaign=freeviewer");
            }
            DeleteRetrievedInstances();
        }

        /// <summary>
        /// May ask whether to keep the retrieved files, treating No as delete, and stores the
        /// answer as the new default (the prompt stays off after "don't ask again"). Deletion goes
        /// through the data layer when the local archive is used. Otherwise each top-level
        /// subfolder of the storage path is deleted and failures are reported. Files directly in
        /// the storage folder are not touched.
        /// </summary>
        private void DeleteRetrievedInstances()
        {
            string retrieevdFolder = Program.config.GetStringValue("ListenerStoragePath");
            bool cleanRetrieved = Program.config.GetBooleanValue("deleteRetrievedInstances");
            if (Program.config.GetBooleanValue("deleteRetrievedPrompt"))
            {
                // The prompt appears only when the data layer reports retrieved studies.
                if (_DataLayer.HasRetrieved())
                {
                    MessageForm mf = new MessageForm("Do you want to keep the retrieved files that MODALIZER+ stored on your disk for later viewing?\r\n[" + retrieevdFolder + "]", MessageType.Information, MessageButtons.YesNo, "", true, "");
                    mf.ShowDialog();
                    cleanRetrieved = mf.SelectedMessageAction == MessageAction.No;
                    Program.config.ResetOneBooleanSettingValue("deleteRetrievedInstances", cleanRetrieved);
                    Program.config.ResetOneBooleanSettingValue("deleteRetrievedPrompt", !mf.dontAskAgain);
                    Program.config.Save();
                }
            }
            if (cleanRetrieved)
            {
                bool UseLocalArchive = false;
                if (Program.config.IsKeyExists("UseLocalArchive"))
                    UseLocalArchive = Program.config.GetBooleanValue("UseLocalArchive");
                if (UseLocalArchive)
                {
                    _DataLayer.CleanRetrieved();
                }
                else
                {
                    List<string> remainedFiles = new List<string>();
                    foreach (string subdir in Directory.EnumerateDirectories(retrieevdFolder, "*", SearchOption.TopDirectoryOnly))
                    {
                        try
                        {
                            Directory.Delete(subdir, true);
                        }
                        catch (Exception ex)
                        {
                            new MessageForm("Failed to delete the directory [" + subdir + "] . further info:\r\n" +ex.Message, MessageType.Error, MessageButtons.OK, "", false, "").ShowDialog();
                            // Files that could not be deleted are counted so one summary message
                            // can be shown at the end.
                            if (Directory.Exists(subdir))
                                remainedFiles.AddRange(Directory.EnumerateFiles(subdir));
                        }
                    }
                    if (remainedFiles.Count > 0)
                        new MessageForm(string.Format("{0} files failed to delete and remained in {1}", remainedFiles.Count, retrieevdFolder), MessageType.Error, MessageButtons.OK, "", false, "").ShowDialog();
                }
            }
        }

        /// <summary>
        /// Skips every check on a Windows shutdown or a Task Manager close. Otherwise it handles
        /// unsaved viewer measurements, procedure and data-loss warnings, and discs being burned,
        /// and saves open settings. With keep-alive and a running listener it unwinds the screens
        /// and hides to the tray instead of closing.
        /// </summary>
        private void StartForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.WindowsShutDown || e.CloseReason == CloseReason.TaskManagerClosing)
            {
                return;
            }
            if (_SomethingOpened && _LastOpenedForm is ViewForm)
            {
                string res = (_LastOpenedForm as ViewForm).HasUnsavedMeasurements();
                if (res == "Cancel")
                {
                    e.Cancel = true;
                    return;
                }
                // Any answer other than None or Discarded means measurements were written to the
                // files, so the database is rebuilt from them.
                if (res != "None" && res != "Discarded")
                    _DataLayer.RebuildFromFiles(null);
            }

            // A true result means the user chose to stay, which cancels the close.
            if (CheckForCancelDISCONTINUED(true))
                e.Cancel = true;

            if (_SomethingOpened)
            {
                if (_LastOpenedForm is EndOperationForm)
                {
                    if ((_LastOpenedForm as EndOperationForm).IsBurning)
                    {
                        e.Cancel = true;
                    }
                }

                if (_LastOpenedForm is GeneralSettings)
                {
                    (_LastOpenedForm as GeneralSettings).SaveConfiguration();
                }
            }
            
            
            if (Program.config.IsKeyExists("KeepAliveOnListener"))
            {
                _KeepAlive = Program.config.GetBooleanValue("KeepAliveOnListener");
            }
            // Keep-alive applies only while the listener is running. A stopped listener lets the
            // window close normally.
            if (_KeepAlive && _ListenerStatus == "STARTED")
            {
                if (_SomethingOpened)
                {
                    if (_LastOpenedForm is ViewForm || _LastOpenedForm is GeneralSettings)
                    {
                        _LastOpenedForm.Back();
                    }
                    // Each step checks _SomethingOpened again because the previous step may have
                    // emptied the container.
                    if (_SomethingOpened)
                    {
                        if (_LastOpenedForm is EndOperationForm)
                        {
                            (_LastOpenedForm as EndOperationForm).CloseOperation();
                        }
                    }
                    if (_SomethingOpened)
                    {
                        this.CancelWizard();
                    
                    }
                }
                // Minimizing and hiding from the taskbar leaves only the tray icon, which
                // RestoreFromTray or the registered message brings back.
                this.WindowState = FormWindowState.Minimized;
                _notifyicon.Visible = true;
                this.ShowInTaskbar = false;
                if (_FirstBalloon)
                {
                    _notifyicon.ShowBalloonTip(3000, "MODALIZER+ notification", "MODALIZER+ is listening on port " + Program.config.GetStringValue("StorageLocalPort"), ToolTipIcon.Info);
                    _FirstBalloon = false;
                }

                // Cancelling keeps the process and listener alive, so StartForm_FormClosed does
                // not run.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Shows a copy effect only for file drops. Anything else is refused.
        /// </summary>
        private void pnlMain_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// The dropped file names go to HandleDragDrop, which opens them in the viewer.
        /// </summary>
        private void pnlMain_DragDrop(object sender, DragEventArgs e)
        {
            HandleDragDrop((Array)e.Data.GetData(DataFormats.FileDrop));
        }

        /// <summary>
        /// Does nothing unless a screen turned KeyPreview on. Escape is routed to query/retrieve,
        /// to a viewer opened from it (which cancels its query), or to the worklist. Ctrl+L on the
        /// settings screen saves the configuration and opens the folder that holds it.
        /// </summary>
        private void StartForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (KeyPreview)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    if (_LastOpenedForm is QueryRetrieveForm)
                    {
                        (_LastOpenedForm as QueryRetrieveForm).QueryRetrieveFormKeyDown(e);
                    }
                    else if ((_FormBeforeLastOpened is QueryRetrieveForm) && (_LastOpenedForm is ViewForm))
                    {
                        (_LastOpenedForm as ViewForm).CancelQuery();
                    }
                    else if (_LastOpenedForm is ModalityWorkListForm)
                    {
                        (_LastOpenedForm as ModalityWorkListForm).MWLFormKeyDown(e);
                    }
                }
                else if (e.Control && e.KeyCode == Keys.L && _LastOpenedForm is GeneralSettings)
                {
                    Program.config.Save();
                    Process.Start(new FileInfo(Program.config.CurrentConfPath).DirectoryName);
                }
            }
        }

        /// <summary>
        /// With nothing open, hides the container and caption buttons and clears the screen
        /// references. Otherwise it makes Controls[0] current and shows Next except on end,
        /// registration and settings screens. This method never hides Next.
        /// </summary>
        private void SetLayoutAfterClearing()
        {
            if (!_SomethingOpened)
            {
                this.pnlContainer.Visible = false;
                this.btnBack.Visible = false;
                this.btnNext.Visible = false;
                this.btnClose.Visible = false;
                this.lblDownSetting.Visible = false;
                _LastOpenedForm = null;
                _FormBeforeLastOpened = null;
                _NeedToShowSettings = false;
            }
            else
            {
                // The cast with as gives null when the top control is not an IWizardForm.
                _LastOpenedForm = this.pnlContainer.Controls[0] as IWizardForm;
                if (!((_LastOpenedForm is EndOperationForm) ||
                    _LastOpenedForm is Register ||
                    _LastOpenedForm is GeneralSettings))
                {
                    this.btnNext.Visible = true;
                }
                // The settings link comes back as the wizard's original StartWizard set it, and
                // stays disabled while settings are on top.
                this.lblDownSetting.Visible = _NeedToShowSettings;
                this.lblDownSetting.Enabled = !(_LastOpenedForm is GeneralSettings);
            }
        }

        /// <summary>
        /// Pushes a screen on top of the open ones without changing Back or the container's
        /// docking. The caption and Close visibility come from the new screen. Each IWizardForm
        /// passed here must be a Form.
        /// </summary>
        private void WizardNextPage(IWizardForm newFrm, bool ShowNext)
        {
            Form frm = newFrm as Form;
            // A child form must stop being top-level before it can be added to a panel.
            frm.TopLevel = false;
            this.pnlContainer.Controls.Add(frm);
            frm.BringToFront();

            frm.Dock = DockStyle.Fill;
            frm.Show();
            this.Refresh();
            _SomethingOpened = true;
            _LastOpenedForm = newFrm;
            
            bool IsSharedFolder = true;
            this.Text = _LastOpenedForm.GetMainCaption(ref IsSharedFolder);
            btnClose.Visible = IsSharedFolder;
            
            btnNext.Visible = ShowNext;
            if (newFrm is GeneralSettings)
            {
                lblDownSetting.Enabled = false;
            }
        }

        /// <summary>
        /// Starts a wizard. It docks the screen into a full-size container, shows the caption bar,
        /// and makes Back and Next visible only for non-empty captions (the caption text itself is
        /// not applied). It clears _FormBeforeLastOpened and _DestToDICOMDIR. Screens already in
        /// the container stay below the new one.
        /// </summary>
        private void StartWizard(IWizardForm newFrm, string BackCaption, string NextCaption, bool ShowSettings)
        {
            Form frm = newFrm as Form;
            frm.TopLevel = false;
            this.pnlContainer.Controls.Add(frm);
            frm.Dock = DockStyle.Fill;
            frm.Show();
            frm.BringToFront();
            _LastOpenedForm = newFrm;
            _FormBeforeLastOpened = null;
            pnlContainer.Dock = DockStyle.Fill;
            pnlContainer.BringToFront();
            pnlContainer.Visible = true;
            this.Refresh();
            _SomethingOpened = true;
            btnBack.Visible = BackCaption != string.Empty;
            btnNext.Visible = NextCaption != string.Empty;
            // Set first, then overwritten by IsSharedFolder from GetMainCaption.
            btnClose.Visible = true;
            _DestToDICOMDIR = "";

            bool IsSharedFolder = true;
            this.Text = _LastOpenedForm.GetMainCaption(ref IsSharedFolder);
            btnClose.Visible = IsSharedFolder;

            lblDownSetting.Visible = ShowSettings;
            lblDownSetting.Enabled = !(newFrm is GeneralSettings);
            
            // Remembered so SetLayoutAfterClearing can restore the settings link when a screen
            // pushed later is removed.
            _NeedToShowSettings = ShowSettings;
            pnlCaption.Visible = true;
            SetMenuBackColor(newFrm is ViewForm, newFrm is GeneralSettings);
        }

        public void SetMinimized()
        {
            // Saves the current state first so RestoreState can return to maximized or normal.
            StoreWindowState();
            WindowState = FormWindowState.Minimized;
        }

        public void StoreWindowState()
        {
            _curState = WindowState;
        }

        /// <summary>
        /// Activates instead when the state already matches, so a restore call always brings the
        /// window forward.
        /// </summary>
        public void RestoreState()
        {
            if (WindowState != _curState)
                WindowState = _curState;
            else
                Activate();
        }

        void SetMainButtons()
        {
        }

        /// <summary>
        /// In query-start mode, hides the tiles while working. It applies the license layout when a
        /// license object exists (or a corporate license), restricts web calls to TLS 1.2 and
        /// starts the subscription check. It opens query/retrieve when licensed, loads
        /// certificates, and may start the listener on a background task.
        /// </summary>
        private void StartForm_Shown(object sender, EventArgs e)
        {
            
            bool IsSharedFolderOff = false;
            if (DICOMCommon.GlobalObjects.IsStartFromQueryVersion)
            {
                pnlButtons.Visible = false;
                pnlButtons.SuspendLayout();
                IsSharedFolderOff = true;
            }

            // Without a license object yet, the tiles stay disabled until ShowButtons runs later.
            if (Program._license != null || (DICOMCommon.GlobalObjects.CorporateMode && DICOMCommon.GlobalObjects.HasLicense))
            {
                HandleLayoutByLicense(false);
                pnlButtons.Enabled = true;
                HandleMainPanelCursors();
            }
            // This replaces the process-wide protocol set before the web service calls that
            // CheckOnlineSubscription starts.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            CheckOnlineSubscription();

            SetMainButtons();

            // The licence check may still run here: an unchecked copy opens the query page only
            // once ShowButtons knows that the licence allows it.
            if (DICOMCommon.GlobalObjects.IsStartFromQueryVersion && DICOMCommon.GlobalObjects.HasLicense)
            {
                QueryRetrieveForm frm = new QueryRetrieveForm(this);
                StartWizard(frm, "Back", "Next", true);
                KeyPreview = true;
            }

            if (IsSharedFolderOff)
            {
                pnlButtons.ResumeLayout();
                pnlButtons.Visible = true;
            }

            Program.LoadCertificates();
            try
            {
                if (Program.config.IsKeyExists("AutoStartListener"))
                {
                    _AutoListener = Program.config.GetBooleanValue("AutoStartListener");
                }
            }
            catch
            { }
            if (_AutoListener)
            {
                // Polls every 10 ms for as long as Program._license is null (a corporate
                // install makes none), then starts the listener from this background task.
                DICOMCommon.Task.Factory.StartNewBackground(() =>
                {
                    while (Program._license == null && !DICOMCommon.GlobalObjects.CorporateMode)
                        Thread.Sleep(10);
                    StartListener(String.Empty, String.Empty, 0, Program.config.GetBooleanValue("UseTLS"));
                }, false);
            }
            // A listener error dialog raised during startup is brought above the main window.
            if (_ListenerErrFrm != null)
                _ListenerErrFrm.BringToFront();
        }

        /// <summary>
        /// Runs the action on the UI thread, synchronously through Invoke when called from another
        /// thread. Any exception, including one from invoking on a disposed form, is swallowed, so
        /// callers cannot tell the action failed.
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
            catch (Exception ex)
            {
                //quietly
            }
        }

        /// <summary>
        /// Opened from the caption link, so it stacks on the current screen and uses the settings
        /// caption shade.
        /// </summary>
        private void btnSettings_Click(object sender, EventArgs e)
        {
            GeneralSettings frm = new GeneralSettings(this);
            WizardNextPage(frm, false);
            this.SetMenuBackColor(false, true);
        }
        /// <summary>
        /// Opens the vendor's information page in the default browser.
        /// </summary>
        private void lblMoreInfo_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.vendor.example/?utm_source=modalizerplus&utm_medium=applink&utm_campaign=more_info");
        }

        private void StartForm_SizeChanged(object sender, EventArgs e)
        {
            // Only a normal window triggers the button layout step. Maximize and minimize are
            // handled by StartForm_Resize.
            if (WindowState == FormWindowState.Normal)
            {
                SetMainButtons();
            }
        }
        /// <summary>
        /// The bottom activation link always starts a new wizard with the registration screen,
        /// without a settings link.
        /// </summary>
        private void lblActivate_Click(object sender, EventArgs e)
        {
            Register reg = new Register(Program._license, false, this);
            StartWizard(reg, "Back", string.Empty, false);
        }

        private void pnlLocalArchive_Click(object sender, EventArgs e)
        {
            OpenArchive();
        }

        /// <summary>
        /// The settings link is offered only when licensed.
        /// </summary>
        public void OpenArchive()
        {
            LocalArchive frm = new LocalArchive(this, null);
            StartWizard(frm, "Back", "Next", DICOMCommon.GlobalObjects.HasLicense);
        }

        /// <summary>
        /// The study folder is the local archive root joined with the study instance UID. Example:
        /// root D:\Archive and UID 1.2.3 give D:\Archive\1.2.3.
        /// </summary>
        public void OpenExport(DICOMCommon.ArchiveItem pArchiveItem)
        {
            string StudyPath = System.IO.Path.Combine(Program.GetLocalArchivePath(), pArchiveItem.Study_Instance_UID);
            OpenExport(StudyPath);
        }

        /// <summary>
        /// Pushes or starts the export screen for the folder. Back is forced visible afterwards, so
        /// the user can return to the screen that requested the export.
        /// </summary>
        public void OpenExport(string StudyPath)
        {
            DICOMDIR frm = new DICOMDIR(StudyPath, this);

            if (_SomethingOpened)
            {
                WizardNextPage(frm, true);
            }
            else
            {
                StartWizard(frm, "Back", "Next", true);
            }
            btnBack.Visible = true;
        }

        private void contextMenu_ItemClicked_1(object sender, ToolStripItemClickedEventArgs e)
        {
            TrayMenuClicked(e);
        }
        /// <summary>
        /// Another instance that posts the registered "OpenFromTray" message brings this window
        /// back. Every message, that one included, still reaches base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == _messageId)
            {
                RestoreFromTray();
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Returns false only when the template cannot be opened and the user picks No, which opens
        /// settings so the conversion can stop. Yes turns UseTemplate off and lets the conversion
        /// continue without the template.
        /// </summary>
        public bool CheckTemplate()
        {
            if (Program.config.GetBooleanValue("UseTemplate"))
            {
                string tplPath = "";
                try
                {
                    tplPath=Program.config.GetStringValue("TemplatePath");
                    rzdcxLib.DCXOBJ tplTest = new rzdcxLib.DCXOBJ();
                    tplTest.openFile(tplPath);
                }
                catch (Exception)
                {
                    MessageForm msgForm = new MessageForm("The additional DICOM tags template file '" + tplPath + "'\r\ndoesn't exist or is corrupted/invalid!!!\r\nClick 'Yes' to continue without adding the template\r\nClick 'No' to stop the conversion and open settings form", MessageType.Error, MessageButtons.YesNo, "", false, "");
                    msgForm.ShowDialog(this);
                    if (msgForm.SelectedMessageAction == MessageAction.No)
                    {
                        OpenSettingsForm();
                        return false;
                    }
                    else
                    {
                        Program.config.ResetOneBooleanSettingValue("UseTemplate", false);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Only an error asking Yes/No returns the user's choice. Every other message returns true
        /// after OK.
        /// </summary>
        bool ShowMessageFromConvertion(string MessText, string Caption, bool IsError, bool AskYesNo)
        {
            if (IsError)
            {
                if (AskYesNo)
                {
                    MessageForm msg = new MessageForm(Caption + "\r\n" + MessText, MessageType.Error, MessageButtons.YesNo, "", false, "");
                    msg.ShowDialog(this);
                    return msg.SelectedMessageAction == MessageAction.Yes;
                }
                else
                {
                    MessageForm msg = new MessageForm(Caption + "\r\n" + MessText, MessageType.Error, MessageButtons.OK, "", false, "");
                    msg.ShowDialog(this);
                    return true;
                }
            }
            else
            {
                MessageForm msg = new MessageForm(Caption + "\r\n" + MessText, MessageType.Warning, MessageButtons.OK, "", false, "");
                msg.ShowDialog(this);
                return true;
            }
        }

        /// <summary>
        /// Shows a modal overwrite question for the output file and returns the chosen action.
        /// YesToAll applies only if the form leaves its choice unset. Afterwards the main window
        /// repaints over the area the dialog covered.
        /// </summary>
        DICOMCommon.OverrideAction ShowOverrideWarning(string outfile)
        {
            DICOMCommon.OverrideAction res = DICOMCommon.OverrideAction.YesToAll;
            OverrideWarningForm owf = new OverrideWarningForm(outfile);
            owf.ShowDialog();
            res = owf.SelectedOverrideAction;
            DoUiStuff(new Action(() => { this.Refresh(); }));
            return res;
        }

        /// <summary>
        /// The manual is opened by file name through its shell association, relative to the working
        /// directory. Any failure shows the error text together with the file name.
        /// </summary>
        private void btnUserManual_Click(object sender, EventArgs e)
        {
            try
            {
                Process process = Process.Start("MODALIZER+ User Manual.pdf");
                if (process != null)
                {
                    process.Refresh();
                }
            }
            catch (System.Exception err)
            {
                MessageBox.Show(err.Message + "\r\nMODALIZER+ User Manual.pdf");
            }
        }

        /// <summary>
        /// The Activate tile is enabled exactly while the expiry warning is visible, so a licensed
        /// install can renew near expiry.
        /// </summary>
        private void lblExpirationDays_VisibleChanged(object sender, EventArgs e)
        {
            if (this.lblExpirationDays.Visible)
            {
                pnlActivate.Enabled = true;
            }
            else
            {
                pnlActivate.Enabled = false;
            }
        }

        /// <summary>
        /// Returns the resulting Visible value, which is false while the form itself is hidden,
        /// even when show is true.
        /// </summary>
        internal bool ShowCaptionPanel(bool show = true)
        {
            pnlCaption.Visible = show;
            return pnlCaption.Visible;
        }

        /// <summary>
        /// Returns true when the user picks No, meaning stay. The data-deletion line is added only
        /// when DataLossWarningRequired finds data, and the MPPS line only for MPPS procedures.
        /// </summary>
        public bool ShowAppCloseWarning(bool withMPPS = false)
        {
            StringBuilder message = new StringBuilder();
            message.AppendLine("Are you sure you want to close the application?");
            message.AppendLine("Procedure in progress.");

            if (DataLossWarningRequired())
                message.AppendLine("If you close the application now all the data that was collected will be deleted.");

            if (withMPPS)
                message.AppendLine("'DISCONTINUED' MPPS command will be sent to the server.");
            message.AppendLine("Click Yes to exit the program without saving or No to go back and complete the procedure.");

            return ShowDataLossWarning(message.ToString(), withMPPS);
        }

        /// <summary>
        /// Same as ShowAppCloseWarning, with wording for cancelling the procedure instead of
        /// closing the application.
        /// </summary>
        private bool ShowCancelImagesWarning(bool withMPPS = false)
        {
            StringBuilder message = new StringBuilder();
            message.AppendLine("Are you sure you want to cancel the procedure?");

            if (DataLossWarningRequired())
                message.AppendLine("All the data collected for this procedure will be deleted.");

            if (withMPPS)
                message.AppendLine("'DISCONTINUED' MPPS command will be sent to the server.");
            message.AppendLine("Click Yes to exit the procedure without saving or No to go back and complete the procedure.");

            return ShowDataLossWarning(message.ToString(), withMPPS);
        }

        /// <summary>
        /// Shows the Yes/No dialog only when data is at risk or MPPS is involved. The single |
        /// evaluates both tests. With no dialog it returns false, meaning go ahead.
        /// </summary>
        private bool ShowDataLossWarning(string message, bool withMPPS = false)
        {
            if (DataLossWarningRequired() | withMPPS)
            {
                MessageForm mf = new MessageForm(message, MessageType.Warning, MessageButtons.YesNo, "", false, "");

                mf.Height = 300;
                mf.ShowDialog();
                return mf.SelectedMessageAction == MessageAction.No;
            }
            else
                return false;
        }

        /// <summary>
        /// True only when an images or convert screen is on top and report text exists in the
        /// images screen, or any file exists at any depth under the taken-images folder or the
        /// shared folder.
        /// </summary>
        private bool DataLossWarningRequired()
        {
            bool OwnImages = System.IO.Directory.Exists(DICOMCommon.GlobalObjects.specialPaths.TakenImages) && 
                System.IO.Directory.EnumerateFiles(DICOMCommon.GlobalObjects.specialPaths.TakenImages, "*", System.IO.SearchOption.AllDirectories).Any();
            bool SharedImages = System.IO.Directory.Exists(DICOMCommon.GlobalObjects.specialPaths.ExapSharedFolder) && 
                System.IO.Directory.EnumerateFiles(DICOMCommon.GlobalObjects.specialPaths.ExapSharedFolder, "*", System.IO.SearchOption.AllDirectories).Any();
            bool currentlyOpenView = _SomethingOpened && _LastOpenedForm != null && (_LastOpenedForm is ImagesForm || _LastOpenedForm is ConvertForm);

            bool IsTagEdited = currentlyOpenView && _LastOpenedForm is ImagesForm && (_LastOpenedForm as ImagesForm).hasReportText;
            return currentlyOpenView && (IsTagEdited || OwnImages || SharedImages);
        }

        /// <summary>
        /// Sizes the Next drop-down by hand because AutoSize is off: 3 plus the heights of the
        /// items the current modes show. Example: Convert|Edit adds Save Edits, the separator and
        /// the four convert items. For a viewer, it rebuilds the Currently Open submenu from the
        /// open studies and opens the menu above Next.
        /// </summary>
        internal void ShowConvertMenu()
        {
            mnuConvert.AutoSize = false;
            mnuConvert.Width = btnNext.Width;
            mnuConvert.Height = 3;
            if ((nextButtonMode & NextButtonMode.Edit) != 0 || (nextButtonMode & NextButtonMode.Measurements) != 0)
                mnuConvert.Height += tsSave.Height;
            if (tsSave.Visible && newPatientToolStripMenuItem.Visible)
                mnuConvert.Height += sepTagEdit.Height;
            if ((nextButtonMode & NextButtonMode.Convert) != 0)
                mnuConvert.Height += newPatientToolStripMenuItem.Height + localArchiveToolStripMenuItem.Height + worklistToolStripMenuItem.Height + currentlyOpenToolStripMenuItem.Height;

            if (_LastOpenedForm != null && _LastOpenedForm is ViewForm)
            {
                currentlyOpenToolStripMenuItem.DropDownItems.Clear();
                // Files and measurements are read once here, and every study item keeps these
                // values even if the viewer changes before a click.
                string[] files = (_LastOpenedForm as ViewForm).GetNonDICOMPaths();
                Dictionary<string, List<DICOMViewerDAL.Measurement>> measurements = (_LastOpenedForm as ViewForm).GetNonDICOMMeasurements();
                var studies = (_LastOpenedForm as ViewForm).GetOpenStudies();
                foreach (DICOMViewerDAL.Study study in studies)
                {
                    ToolStripMenuItem it = new ToolStripMenuItem("[" + study.PatientInfo.PatientName + " | " + study.PatientInfo.PatientID + " | " + study.StudyInstanceUID + "]");
                    it.Tag = study;
                    // The loop variable study is a fresh variable on each iteration, so each item
                    // attaches to its own study.
                    it.Click += (object s, EventArgs e)=>{ HandleAttachToStudy(files, DICOMCommon.AttachNonDICOMType.CurrentlyOpen, measurements, study); };
                    currentlyOpenToolStripMenuItem.DropDownItems.Add(it);
                }
                // With no studies open the submenu is disabled, since attaching needs a target.
                currentlyOpenToolStripMenuItem.Enabled = studies.Length > 0;
            }
            mnuConvert.Show(btnNext.Parent.PointToScreen(btnNext.Location), ToolStripDropDownDirection.AboveRight);
        }

        /// <summary>
        /// Sends the viewer's non-DICOM files and measurements to a new-patient screen.
        /// </summary>
        private void newPatientToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_LastOpenedForm != null && _LastOpenedForm is ViewForm)
            {
                string[] files = (_LastOpenedForm as ViewForm).GetNonDICOMPaths();
                Dictionary<string, List<DICOMViewerDAL.Measurement>> measurements = (_LastOpenedForm as ViewForm).GetNonDICOMMeasurements();
                HandleAttachToStudy(files, DICOMCommon.AttachNonDICOMType.NewPatient, measurements);
            }
        }

        /// <summary>
        /// Sends the viewer's non-DICOM files and measurements to the local archive screen.
        /// </summary>
        private void loacalArchiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_LastOpenedForm != null && _LastOpenedForm is ViewForm)
            {
                string[] files = (_LastOpenedForm as ViewForm).GetNonDICOMPaths();
                Dictionary<string, List<DICOMViewerDAL.Measurement>> measurements = (_LastOpenedForm as ViewForm).GetNonDICOMMeasurements();
                HandleAttachToStudy(files, DICOMCommon.AttachNonDICOMType.LocalArchive, measurements);
            }
        }

        /// <summary>
        /// Sends the viewer's non-DICOM files and measurements to the worklist screen.
        /// </summary>
        private void worklistToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_LastOpenedForm != null && _LastOpenedForm is ViewForm)
            {
                string[] files = (_LastOpenedForm as ViewForm).GetNonDICOMPaths();
                Dictionary<string, List<DICOMViewerDAL.Measurement>> measurements = (_LastOpenedForm as ViewForm).GetNonDICOMMeasurements();
                HandleAttachToStudy(files, DICOMCommon.AttachNonDICOMType.ModalityWorkList, measurements);
            }
        }

        /// <summary>
        /// Saving edits works by running the Back button path while a viewer is on top.
        /// </summary>
        private void tsSave_Click(object sender, EventArgs e)
        {
            if (_LastOpenedForm != null && _LastOpenedForm is ViewForm)
            {
                this.btnBack_Click(null, null);
            }
        }

        /// <summary>
        /// Starts a wizard with the registration screen, with the settings link shown.
        /// </summary>
        private void pnlActivate_Click(object sender, EventArgs e)
        {
            Register reg = new Register(Program._license, false, this);
            StartWizard(reg, "Back", string.Empty, true);
        }

        /// <summary>
        /// Opens the license purchase page through Help.ShowHelp, which passes the web address to
        /// the browser.
        /// </summary>
        private void pnlBuy_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(null, "https://www.vendor.example/?utm_source=modalizerplus&utm_medium=applink&utm_campaign=buylicense");
        }

        /// <summary>
        /// Starts the evaluation wizard with Back and Next and without a settings link.
        /// </summary>
        private void pnlEvaluate_Click(object sender, EventArgs e)
        {
            EvaluationForm frm = new EvaluationForm(Program._license, this);
            StartWizard(frm, "Back", "Next", false);
        }

        /// <summary>
        /// The UI-thread part of StartForm_Shown for when the license becomes known later, possibly
        /// from another thread. It also opens query/retrieve in query-start mode unless that screen
        /// is already on top.
        /// </summary>
        internal void ShowButtons()
        {
            DoUiStuff(() => {
                HandleLayoutByLicense(false);
                pnlButtons.Enabled = true;
                HandleMainPanelCursors();
                if (DICOMCommon.GlobalObjects.IsStartFromQueryVersion && DICOMCommon.GlobalObjects.HasLicense && !(_LastOpenedForm is QueryRetrieveForm))
                {
                    StartWizard(new QueryRetrieveForm(this), "Back", "Next", true);
                    KeyPreview = true;
                }
            });
        }

        /// <summary>
        /// Creates the setting as true on first use. The warning repeats at each call until "don't
        /// show again" is ticked, and then false is saved to the configuration.
        /// </summary>
        internal void ShowForcedUnicodeWarning()
        {
            if (!Program.config.IsKeyExists("ShowForcedUnicodeWarning"))
            {
                Program.config.ResetOneBooleanSettingValue("ShowForcedUnicodeWarning", true);
            }
            bool showForcedUnicodeWarning = Program.config.GetBooleanValue("ShowForcedUnicodeWarning");
            if (showForcedUnicodeWarning)
            {
                string message = "The system's default encoding is Unicode UTF-8. MODALIZER will encode strings as UTF-8 and use 'ISO_IR 192' charset.\r\nTo enable other character sets, turn off the 'Use unicode UTF-8 for worldwide language support' system setting.";
                MessageForm mf = new MessageForm(message, MessageType.Warning, MessageButtons.OK, "", true, "Don't show this message again");
                mf.Height += 50;
                mf.ShowDialog();

                if (mf.dontAskAgain)
                {
                    Program.config.ResetOneBooleanSettingValue("ShowForcedUnicodeWarning", false);
                    Program.config.Save();
                }
            }
        }

        /// <summary>
        /// EventArgs carrying one read-only boolean result, set in the constructor.
        /// </summary>
        class BoolEventArgs : EventArgs
        {
            bool res;
            public bool result { get { return res; } }
            public BoolEventArgs(bool val)
            {
                res = val;
            }
        }
    }
}
