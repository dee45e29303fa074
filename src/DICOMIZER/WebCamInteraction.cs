using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DirectShowLib;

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
}
