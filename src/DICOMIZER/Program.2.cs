using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DirectShowLib;
using MODALIZERPlus;

namespace DICOMIZER
{
    /// <summary>
    /// Builds and tears down a DirectShow capture graph whose video window is hosted in a control,
    /// with static helpers for device and codec checks.
    /// </summary>
    public class WebCamInteraction
    {
        #region Variables
        private string _CameraName, _OutputFile;
        private Control _videoCont;
        private IVideoWindow videoWindow = null;
        private IMediaControl mediaControl = null;
        private IMediaEventEx mediaEventEx = null;
        private IFilterGraph2 graphBuilder = null;
        private ICaptureGraphBuilder2 captureGraphBuilder = null;
        private DsROTEntry m_Rot;
        /// <summary>
        /// 0x8000 + 1 = 32769. The same id must be used when registering the notify window and when
        /// clearing it in StopCapture.
        /// </summary>
        private int WM_GRAPHNOTIFY = Convert.ToInt32("0X8000", 16) + 1;
        #endregion Variables

        #region WebCamInteraction()
        /// <summary>
        /// Constructor
        /// </summary>
        public WebCamInteraction(string CameraName, string OutputFile)
        {
            // Only stores the values; no device or graph is touched here.
            _CameraName = CameraName;
            _OutputFile = OutputFile;
        }
        #endregion WebCamInteraction()

        #region CheckCodec()
        /// <summary>
        /// Checks whether Video compression codec is installed on system
        /// </summary>
        public static bool CheckCodec()
        {
            try
            {
                Guid type = new Guid("5F5AFF4A-2F7F-4279-88C2-CD88EB39D144");
                // GetTypeFromCLSID returns a type even for an unregistered class; the failure
                // shows up in CreateInstance, which the catch turns into false. The instance is
                // only a probe and is discarded.
                // Mono has no COM class registry: the DirectShow stand-in gives its classes by CLSID.
                Type compressorType = DsClass.GetTypeFromCLSID(type);
                object obj = Activator.CreateInstance(compressorType);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion CheckCodec()

        #region IsCaptureDevice()
        /// <summary>
        /// Checks whether a Capture Device is present on the system
        /// </summary>
        /// <param name="name">Name of the camera as shown in Device Manager</param> 
        public static bool IsCaptureDevice(string name)
        {
            DsDevice[] captureDevices;
            captureDevices = DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice);
            foreach (DsDevice device in captureDevices)
            {
                // Exact, case-sensitive comparison with the device's friendly name.
                if (device.Name == name)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion IsCaptureDevice()

        #region StopCapture()
        /// <summary>
        /// Stop the video capture
        /// </summary>
        public void StopCapture()
        {
            if (m_Rot != null)
            {
                m_Rot.Dispose();
                m_Rot = null;
            }
            {
                // Stop the graph, drop event notification and detach the video window from the
                // control before the COM references are released, so the renderer no longer draws
                // into or posts to the control.
                if (mediaControl != null) mediaControl.StopWhenReady();
                if (mediaEventEx != null) mediaEventEx.SetNotifyWindow(IntPtr.Zero, WM_GRAPHNOTIFY, IntPtr.Zero);
                if (videoWindow != null)
                {
                    videoWindow.put_Visible(OABool.False);
                    videoWindow.put_Owner(IntPtr.Zero);
                }
                DICOMCommon.DCXFunctions.ReleaseComObject(mediaControl); mediaControl = null;
                DICOMCommon.DCXFunctions.ReleaseComObject(mediaEventEx); mediaEventEx = null;
                DICOMCommon.DCXFunctions.ReleaseComObject(videoWindow); videoWindow = null;
                DICOMCommon.DCXFunctions.ReleaseComObject(graphBuilder); graphBuilder = null;
                DICOMCommon.DCXFunctions.ReleaseComObject(captureGraphBuilder); captureGraphBuilder = null;
            }
                 }
        #endregion StopCapture()

        #region CaptureVideo()
        /// <summary>
        /// Builds and runs the capture graph: the camera's capture pin through the MPEG-2 encoder
        /// into a file writer on the output file, and its preview pin into the video window, hosted
        /// in videoCont. It runs until StopCapture.
        /// </summary>
        public void CaptureVideo(Control videoCont)
        {
            int hr = 0;
            _videoCont = videoCont;
            GetInterfaces();
            hr = captureGraphBuilder.SetFiltergraph(graphBuilder);
            DsError.ThrowExceptionForHR(hr);

            // The named camera, or the first one when no device has that name.
            IBaseFilter sourceFilter = FindCaptureDevice(_CameraName) ?? GetFirstCaptureDevice();
            hr = graphBuilder.AddFilter(sourceFilter, "Video Capture");
            DsError.ThrowExceptionForHR(hr);
            // The encoder is the one CheckCodec probes for.
            IBaseFilter compressor = (IBaseFilter)Activator.CreateInstance(DsClass.GetTypeFromCLSID(new Guid("5F5AFF4A-2F7F-4279-88C2-CD88EB39D144")));
            hr = graphBuilder.AddFilter(compressor, "MPEG-2 Encoder");
            DsError.ThrowExceptionForHR(hr);
            IBaseFilter fileWriter = (IBaseFilter)new FileWriter();
            hr = ((IFileSinkFilter)fileWriter).SetFileName(_OutputFile, null);
            DsError.ThrowExceptionForHR(hr);
            hr = graphBuilder.AddFilter(fileWriter, "File Writer");
            DsError.ThrowExceptionForHR(hr);

            hr = ConnectFilters(sourceFilter, compressor, PinCategory.Capture);
            DsError.ThrowExceptionForHR(hr);
            hr = ConnectFilters(compressor, fileWriter);
            DsError.ThrowExceptionForHR(hr);
            hr = captureGraphBuilder.RenderStream(PinCategory.Preview, MediaType.Video, sourceFilter, null, null);
            DsError.ThrowExceptionForHR(hr);

            SetupVideoWindow();
            m_Rot = new DsROTEntry(graphBuilder);
            hr = mediaControl.Run();
            DsError.ThrowExceptionForHR(hr);
        }
        #endregion CaptureVideo()

        #region SetupVideoWindow()
        /// <summary>
        /// Sets the video window as a child of webcam-control 
        /// </summary>
        private void SetupVideoWindow()
        {
            int hr = 0;
            // Setting the owner plus the Child style embeds the video window in the control's
            // client area.
            hr = videoWindow.put_Owner(_videoCont.Handle);
            DsError.ThrowExceptionForHR(hr);
            hr = videoWindow.put_WindowStyle(WindowStyle.Child | WindowStyle.ClipChildren);
            DsError.ThrowExceptionForHR(hr);
            // The window is sized once right away and then on every resize. It is shown last so it
            // appears already positioned.
            _videoCont.Resize += new EventHandler(WebCamControl_Resize);
            WebCamControl_Resize(_videoCont, null);
            hr = videoWindow.put_Visible(OABool.True);
            DsError.ThrowExceptionForHR(hr);
                    }
        #endregion SetupVideoWindow()

        #region WebCamControl_Resize()
        /// <summary>
        /// Handles Resize event for resizing video window
        /// </summary>
        private void WebCamControl_Resize(object sender, EventArgs e)
        {
            // The null check makes resize events that arrive after StopCapture do nothing.
            if (videoWindow != null) videoWindow.SetWindowPosition(0, 0, _videoCont.Width, _videoCont.ClientSize.Height);
        }
        #endregion WebCamControl_Resize()

        #region ConnectFilters()
        /// <summary>
        /// Connects two DirectShow filters
        /// </summary>
        /// <param name="from">Filter from</param>
        /// <param name="to">Filter to</param>
        /// <param name="pinCategory">Pin-Category, Preview or Capture</param>
        /// <param name="pinName">Part of the output pin name to look for</param>
        private int ConnectFilters(IBaseFilter from, IBaseFilter to, DsGuid pinCategory = null, string pinName = "")
        {
            IPin pinFrom = null;
            // First looks for an unconnected output pin of the given category. If that fails, it
            // falls back to matching pin names, defaulting to "preview" or "capture" from the
            // category.
            int hr = captureGraphBuilder.FindPin(from, PinDirection.Output, pinCategory, null, true, 0, out pinFrom);
            if (hr != 0)
            {
                IEnumPins pinEnum;
                from.EnumPins(out pinEnum);
                IPin[] pins = new IPin[1];
                if (pinName == "")
                {
                    if (pinCategory == PinCategory.Preview)
                    {
                        pinName = "preview";
                    }
                    else if (pinCategory == PinCategory.Capture)
                    {
                        pinName = "capture";
                    }
                }
                int fetched;
                while (pinEnum.Next(1, pins, out fetched) == 0)
                {
                    PinInfo info;
                    pins[0].QueryPinInfo(out info);
                    // Pin names are lowered before the match, so a caller-supplied pinName must be
                    // lower case. The loop does not stop early, so the last matching pin wins. If
                    // none matches, hr stays a failure and the throw below fires.
                    if (info.name.ToLower().Contains(pinName))
                    {
                        pinFrom = pins[0];
                        hr = 0;
                    }
                }
            }
            Marshal.ThrowExceptionForHR(hr);
            IPin pinTo = null;
            hr = captureGraphBuilder.FindPin(to, PinDirection.Input, null, null, true, 0, out pinTo);
            Marshal.ThrowExceptionForHR(hr);
            // The Connect result is returned rather than thrown, so the caller has to check it.
            return graphBuilder.Connect(pinFrom, pinTo);
        }
        #endregion ConnectFilters()

        #region GetInterfaces()
        /// <summary>
        /// Gets all the interfaces required for Video Capture purpose
        /// </summary>
        private void GetInterfaces()
        {
            graphBuilder = (IFilterGraph2)new FilterGraph();
            captureGraphBuilder = (ICaptureGraphBuilder2)new CaptureGraphBuilder2();
            // All three interfaces are obtained from the same filter graph object.
            mediaControl = (IMediaControl)graphBuilder;
            videoWindow = (IVideoWindow)graphBuilder;
            mediaEventEx = (IMediaEventEx)graphBuilder;
            // Requires _videoCont to be set. Graph events are posted to this control with
            // WM_GRAPHNOTIFY.
            int hr = mediaEventEx.SetNotifyWindow(_videoCont.Handle, WM_GRAPHNOTIFY, IntPtr.Zero);
            DsError.ThrowExceptionForHR(hr);
        }
        #endregion GetInterfaces()

        #region FindCaptureDevice()
        /// <summary>
        /// Find the Capture device
        /// </summary>
        private IBaseFilter FindCaptureDevice(string name)
        {
            DsDevice[] captureDevices;
            captureDevices = DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice);
            foreach (DsDevice device in captureDevices)
            {
                // Exact, case-sensitive name match. The first device with that name is bound, and
                // null is returned when none matches.
                if (device.Name == name)
                {
                    Guid baseFilterGuid = typeof(IBaseFilter).GUID;
                    object source = null;
                    device.Mon.BindToObject(null, null, ref baseFilterGuid, out source);
                    return (IBaseFilter)source;
                }
            }
            return null;
        }
        #endregion FindCaptureDevice()

        #region GetFirstCaptureDevice()
        /// <summary>
        /// Returns the First available capture device
        /// </summary>
        private IBaseFilter GetFirstCaptureDevice()
        {
            DsDevice[] captureDevices;
            captureDevices = DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice);
            Guid baseFilterGuid;
            object source;
            baseFilterGuid = typeof(IBaseFilter).GUID;
            source = null;
            // Requires at least one video input device; with none, indexing the empty array
            // throws.
            captureDevices[0].Mon.BindToObject(null, null, ref baseFilterGuid, out source);
            return (IBaseFilter)source;
        }
        #endregion GetFirstCaptureDevice()
    }


    /// <summary>
    /// Panel for choosing the default worklist server and adding, editing or deleting servers.
    /// LoadConfiguration must run before the selection is usable.
    /// </summary>
    public class WorklistComboControl : UserControl
    {
        #region Properties

        private WorklistServerElement selectedWorklistServ;
        public WorklistServerElement SelectedWorklistServer
        {
            get { return selectedWorklistServ; }
        }
        public ResetEchoButton ResetEchoHandler { get; set; }
        #endregion Properties

        #region Variables

        private WorklistServersConfigurationHandler WorklistServersConfigurationSection = null;
        private Button btnEditWorklistServer;
        private ComboBox cbWorklistServers;
        private Button btnDeleteWorklistServer;
        private Button btnNewWorklistServer;
        private Label label12;
        private ToolTip tt;
        private System.ComponentModel.IContainer components = null;
        #endregion Variables

        #region Constructor

        public WorklistComboControl()
        {
            InitializeComponent();
                }
        #endregion Constructor

        #region Methods
        #region LoadConfiguration
        public void LoadConfiguration()
        {
            LoadWorklistServers();
            // The handler is attached only after the first load, so the initial selection does not
            // mark a server as default or rewrite the MW settings. Later reloads run with it
            // attached and can do both.
            cbWorklistServers.SelectedIndexChanged += new EventHandler(cbWorklistServers_SelectedIndexChanged);
            if (cbWorklistServers.SelectedIndex >= 0) selectedWorklistServ = WorklistServersConfigurationSection.WorklistServers[cbWorklistServers.SelectedIndex];
        }
        #endregion LoadConfiguration

        #region LoadWorklistServers
        private void LoadWorklistServers()
        {
            int indexDef = 1;

            cbWorklistServers.DataSource = Program.config.Load_Worklist_Servers_List(out WorklistServersConfigurationSection, out indexDef);
            cbWorklistServers.DisplayMember = "TargetAE";
            // Only an index inside the list selects an entry. -1 or one past the end leaves
            // SelectedWorklistServer null. The check assumes the data source is a
            // List<WorklistServerElement>.
            if (indexDef > -1 && indexDef <= (cbWorklistServers.DataSource as List<WorklistServerElement>).Count - 1)
            {
                cbWorklistServers.SelectedIndex = indexDef;
            }
            else
            {
                selectedWorklistServ = null;
            }
        }
        #endregion LoadWorklistServers
        #region btnEditWorklistServer_Click
        private void btnEditWorklistServer_Click(object sender, EventArgs e)
        {
            OpenEditForm(true);
        }
        #endregion btnEditWorklistServer_Click

        #region btnNewWorklistServer_Click
        private void btnNewWorklistServer_Click(object sender, EventArgs e)
        {
            OpenEditForm(false);
        }
        #endregion btnNewWorklistServer_Click

        #region OpenEditForm
        private void OpenEditForm(bool EditExisting)
        {
            WorklistServerElement el = null;
            int currentIndex = -1;
            if (EditExisting)
            {
                // Editing passes the selected element and its index; a new entry gets a fresh
                // element and index -1. The list is reloaded only when the dialog returns OK.
                currentIndex = cbWorklistServers.SelectedIndex;
                el = cbWorklistServers.SelectedItem as WorklistServerElement;
            }
            else
            {
                el = new WorklistServerElement();
            }

            EditWorklistServerForm editWorklistServerForm = new EditWorklistServerForm(EditExisting, el, WorklistServersConfigurationSection, currentIndex);
            if (editWorklistServerForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                LoadWorklistServers();
            }
        }
        #endregion OpenEditForm

        #region cbWorklistServers_SelectedIndexChanged
        private void cbWorklistServers_SelectedIndexChanged(object sender, EventArgs e)
        {
           // Indexes the configuration section with the combo index, so the bound list must keep
           // the section's order. The chosen server becomes the only default, and its AE, host and
           // port are copied into the MW settings.
           selectedWorklistServ = WorklistServersConfigurationSection.WorklistServers[cbWorklistServers.SelectedIndex];
           selectedWorklistServ.IsDefault = true;
           Program.config.ResetOtherWLDefaultState(selectedWorklistServ);
           Program.config.ResetOneSettingValue("MWTargetAEEdit", selectedWorklistServ.TargetAE);
           Program.config.ResetOneSettingValue("MWHostEdit", selectedWorklistServ.TargetHostName);
           Program.config.ResetOneSettingValue("MWPortEdit", selectedWorklistServ.TargetPort.ToString());
           if (ResetEchoHandler != null) ResetEchoHandler();
        }
        #endregion cbWorklistServers_SelectedIndexChanged

        #region btnDeleteWorklistServer_Click
        private void btnDeleteWorklistServer_Click(object sender, EventArgs e)
        {
            // Deleting is refused when only one server is left, so this path never empties the
            // list.
            if (WorklistServersConfigurationSection.WorklistServers.Count == 1)
            {
                MessageForm messageForm = new MessageForm("At least one worklist server has to be defined.", MessageType.Warning, MessageButtons.OK);
                messageForm.ShowDialog(this);
            }
            else
            {
                try
                {
                    MessageForm messageFormYN = new MessageForm("Delete worklist server.\r\nAre you sure?", MessageType.Warning, MessageButtons.YesNo);
                    messageFormYN.ShowDialog(this);
                    if (messageFormYN.SelectedMessageAction == MessageAction.Yes)
                    {
                        // Removes by combo index, relying on the same order as the section. The
                        // default is then rechecked and the list reloaded. The echo state is reset
                        // because the default may have changed.
                        WorklistServersConfigurationSection.WorklistServers.RemoveAt(cbWorklistServers.SelectedIndex);
                        Program.config.CheckDefaultState();
                        LoadWorklistServers();
                        if (ResetEchoHandler != null) ResetEchoHandler();
                    }
                }
                catch (Exception ex)
                {
                    // Any failure during deletion is shown to the user instead of propagating.
                    MessageForm messageForm = new MessageForm(ex.Message, MessageType.Error, MessageButtons.OK);
                    messageForm.ShowDialog(this);
                }
            }
        }
        #endregion btnDeleteWorklistServer_Click

        #region cbWorklistServer_Format
        private void cbWorklistServer_Format(object sender, ListControlConvertEventArgs e)
        {
            WorklistServerElement wsel = (WorklistServerElement)e.ListItem;
            // Description "Main", AE "WLSCP", host "srv1" and port 104 give "Main [WLSCP,
            // srv1:104]".
            e.Value = wsel.Description + " [" + wsel.TargetAE + ", " + wsel.TargetHostName + ":" + wsel.TargetPort.ToString() + "]";
        }
        #endregion cbWorklistServer_Format
        #endregion Methods

        #region Overrides

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose
        #endregion Overrides

        #region Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnEditWorklistServer = new System.Windows.Forms.Button();
            this.cbWorklistServers = new System.Windows.Forms.ComboBox();
            this.btnDeleteWorklistServer = new System.Windows.Forms.Button();
            this.btnNewWorklistServer = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.tt = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // btnEditWorklistServer
            // 
            this.btnEditWorklistServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditWorklistServer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.btnEditWorklistServer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditWorklistServer.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnEditWorklistServer.FlatAppearance.BorderSize = 0;
            this.btnEditWorklistServer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEditWorklistServer.Font = new System.Drawing.Font("Arial", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnEditWorklistServer.ForeColor = System.Drawing.Color.Black;
            this.btnEditWorklistServer.Location = new System.Drawing.Point(410, 3);
            this.btnEditWorklistServer.Margin = new System.Windows.Forms.Padding(2);
            this.btnEditWorklistServer.Name = "btnEditWorklistServer";
            this.btnEditWorklistServer.Size = new System.Drawing.Size(51, 27);
            this.btnEditWorklistServer.TabIndex = 157;
            this.btnEditWorklistServer.Text = "EDIT";
            this.tt.SetToolTip(this.btnEditWorklistServer, "Click to open screen for editing selected worklist server");
            this.btnEditWorklistServer.UseVisualStyleBackColor = false;
            this.btnEditWorklistServer.Click += new System.EventHandler(this.btnEditWorklistServer_Click);
            // 
            // cbWorklistServers
            // 
            this.cbWorklistServers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbWorklistServers.BackColor = System.Drawing.Color.White;
            this.cbWorklistServers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWorklistServers.Font = new System.Drawing.Font("Arial", 11.25F);
            this.cbWorklistServers.ForeColor = System.Drawing.Color.Black;
            this.cbWorklistServers.FormattingEnabled = true;
            this.cbWorklistServers.Location = new System.Drawing.Point(117, 3);
            this.cbWorklistServers.Name = "cbWorklistServers";
            this.cbWorklistServers.Size = new System.Drawing.Size(278, 25);
            this.cbWorklistServers.TabIndex = 154;
            this.tt.SetToolTip(this.cbWorklistServers, "Default worklist server");
            this.cbWorklistServers.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cbWorklistServer_Format);
            // 
            // btnDeleteWorklistServer
            // 
            this.btnDeleteWorklistServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteWorklistServer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.btnDeleteWorklistServer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDeleteWorklistServer.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnDeleteWorklistServer.FlatAppearance.BorderSize = 0;
            this.btnDeleteWorklistServer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteWorklistServer.Font = new System.Drawing.Font("Arial", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDeleteWorklistServer.ForeColor = System.Drawing.Color.Black;
            this.btnDeleteWorklistServer.Location = new System.Drawing.Point(563, 3);
            this.btnDeleteWorklistServer.Margin = new System.Windows.Forms.Padding(2);
            this.btnDeleteWorklistServer.Name = "btnDeleteWorklistServer";
            this.btnDeleteWorklistServer.Size = new System.Drawing.Size(82, 27);
            this.btnDeleteWorklistServer.TabIndex = 156;
            this.btnDeleteWorklistServer.Text = "DELETE";
            this.tt.SetToolTip(this.btnDeleteWorklistServer, "Click to delete selected worklist server");
            this.btnDeleteWorklistServer.UseVisualStyleBackColor = false;
            this.btnDeleteWorklistServer.Click += new System.EventHandler(this.btnDeleteWorklistServer_Click);
            // 
            // btnNewWorklistServer
            // 
            this.btnNewWorklistServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNewWorklistServer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.btnNewWorklistServer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNewWorklistServer.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnNewWorklistServer.FlatAppearance.BorderSize = 0;
            this.btnNewWorklistServer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNewWorklistServer.Font = new System.Drawing.Font("Arial", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnNewWorklistServer.ForeColor = System.Drawing.Color.Black;
            this.btnNewWorklistServer.Location = new System.Drawing.Point(472, 3);
            this.btnNewWorklistServer.Margin = new System.Windows.Forms.Padding(2);
            this.btnNewWorklistServer.Name = "btnNewWorklistServer";
            this.btnNewWorklistServer.Size = new System.Drawing.Size(86, 27);
            this.btnNewWorklistServer.TabIndex = 155;
            this.btnNewWorklistServer.Text = "ADD NEW";
            this.tt.SetToolTip(this.btnNewWorklistServer, "Click to open screen for inserting new worklist server");
            this.btnNewWorklistServer.UseVisualStyleBackColor = false;
            this.btnNewWorklistServer.Click += new System.EventHandler(this.btnNewWorklistServer_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.label12.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(7, 7);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(111, 17);
            this.label12.TabIndex = 153;
            this.label12.Text = "Default worklist:";
            // 
            // tt
            // 
            this.tt.AutoPopDelay = 20000;
            this.tt.InitialDelay = 500;
            this.tt.ReshowDelay = 100;
            // 
            // WorklistComboControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.btnEditWorklistServer);
            this.Controls.Add(this.cbWorklistServers);
            this.Controls.Add(this.btnDeleteWorklistServer);
            this.Controls.Add(this.btnNewWorklistServer);
            this.Controls.Add(this.label12);
            this.Name = "WorklistComboControl";
            this.Size = new System.Drawing.Size(645, 32);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Designer generated code

    }



}
