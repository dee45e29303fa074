// Stand-in for DirectShowLib, the .NET interop of Windows' DirectShow (namespace DirectShowLib), with
// the types and members that DICOMIZER.WebCamInteraction calls. There is one video input device,
// "Stand-in camera"; a graph of it, the MPEG-2 encoder and a file writer records grey MPEG-2 frames
// (25 a second) into the file while the graph runs, and its preview is a panel in the owner control.
// Mono has no COM class registry: DsClass.GetTypeFromCLSID gives the stand-in's classes by CLSID.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace DirectShowLib
{
    /// <summary>
    /// Device lookup yields one camera, and its moniker binds a new camera filter. The capture
    /// graph builder then finds free pins by direction and category and joins source, compressor
    /// and renderer through FilterGraph.Connect, which records each link on both pins. Each filter
    /// hands out its pins through a forward-only enumerator.
    /// </summary>
    public enum PinDirection { Input, Output }

    public enum OABool { False = 0, True = -1 }

    [Flags]
    public enum WindowStyle { Child = 0x40000000, ClipChildren = 0x02000000 }

    public struct PinInfo
    {
        public IBaseFilter filter;
        public PinDirection dir;
        public string name;
    }

    /// <summary>A GUID that may be null; compares by value.</summary>
    public class DsGuid
    {
        readonly Guid _guid;
        public DsGuid(Guid guid) { _guid = guid; }
        public static implicit operator DsGuid(Guid guid) { return new DsGuid(guid); }
        public static bool operator ==(DsGuid a, DsGuid b) { return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : !ReferenceEquals(b, null) && a._guid == b._guid; }
        public static bool operator !=(DsGuid a, DsGuid b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is DsGuid && this == (DsGuid)obj; }
        public override int GetHashCode() { return _guid.GetHashCode(); }
    }

    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11D0-BD3B-00A0C911CE86");
    }

    public static class PinCategory
    {
        public static readonly Guid Capture = new Guid("FB6C4281-0353-11D1-905F-0000C0CC16BA");
        public static readonly Guid Preview = new Guid("FB6C4282-0353-11D1-905F-0000C0CC16BA");
    }

    public static class MediaType
    {
        public static readonly Guid Video = new Guid("73646976-0000-0010-8000-00AA00389B71");
    }

    public static class DsError
    {
        public static void ThrowExceptionForHR(int hr)
        {
            if (hr < 0)
                Marshal.ThrowExceptionForHR(hr);
        }
    }

    public static class DsClass
    {
        /// <summary>The stand-in's class of a CLSID; an unknown CLSID fails as an unregistered COM class does.</summary>
        public static Type GetTypeFromCLSID(Guid clsid)
        {
            if (clsid == Mpeg2Encoder.CLSID)
                return typeof(Mpeg2Encoder);
            throw new COMException("Class not registered", unchecked((int)0x80040154));
        }
    }

    /// <summary>A device of a category; Mon binds it to its filter.</summary>
    public class DsDevice
    {
        public string Name { get; private set; }
        public DeviceMoniker Mon { get; private set; }

        public static DsDevice[] GetDevicesOfCat(Guid category)
        {
            // Only the video input category lists a device in this stub; any other category gives
            // an empty array, whatever devices the machine has.
            if (category != FilterCategory.VideoInputDevice)
                return new DsDevice[0];
            return new[] { new DsDevice { Name = StandInCamera.DeviceName, Mon = new DeviceMoniker() } };
        }
    }

    public class DeviceMoniker
    {
        /// <summary>
        /// The bind context, the left moniker and the requested interface are ignored, and each
        /// call makes a new camera filter; a real moniker gives an object of the requested
        /// interface or fails.
        /// </summary>
        public void BindToObject(object bindContext, object moniderToLeft, ref Guid riidResult, out object result)
        {
            result = new StandInCamera();
        }
    }

    /// <summary>Registers a graph in the running object table for graph tools; nothing here.</summary>
    public class DsROTEntry : IDisposable
    {
        public DsROTEntry(IFilterGraph2 graph) { }
        public void Dispose() { }
    }

    public interface IBaseFilter
    {
        int EnumPins(out IEnumPins pins);
    }

    public interface IPin
    {
        int QueryPinInfo(out PinInfo info);
    }

    public interface IEnumPins
    {
        /// <summary>Gives the next count pins; 0 when all were given, 1 (S_FALSE) when fewer.</summary>
        int Next(int count, IPin[] pins, out int fetched);
    }

    public interface IFileSinkFilter
    {
        int SetFileName(string fileName, object mediaType);
    }

    public interface IFilterGraph2
    {
        int AddFilter(IBaseFilter filter, string name);
        int Connect(IPin from, IPin to);
    }

    public interface IMediaControl
    {
        int Run();
        int StopWhenReady();
    }

    public interface IMediaEventEx
    {
        int SetNotifyWindow(IntPtr hwnd, int message, IntPtr instanceData);
    }

    public interface IVideoWindow
    {
        int put_Owner(IntPtr owner);
        int put_WindowStyle(WindowStyle style);
        int put_Visible(OABool visible);
        int SetWindowPosition(int left, int top, int width, int height);
    }

    public interface ICaptureGraphBuilder2
    {
        int SetFiltergraph(IFilterGraph2 graph);
        int FindPin(object source, PinDirection direction, DsGuid category, DsGuid type, bool unconnected, int index, out IPin pin);
        /// <summary>Connects the source's pin of the category through the compressor to the renderer; a null renderer is the graph's video window.</summary>
        int RenderStream(DsGuid category, DsGuid type, object source, IBaseFilter compressor, IBaseFilter renderer);
    }

    static class HResult
    {
        public const int S_OK = 0, S_FALSE = 1, E_FAIL = unchecked((int)0x80004005);
        public const int VFW_E_ALREADY_CONNECTED = unchecked((int)0x80040204), VFW_E_NOT_IN_GRAPH = unchecked((int)0x8004025F);
    }

    class Pin : IPin
    {
        public Filter Filter;
        public PinDirection Direction;
        public string Name;
        public DsGuid Category;
        public Pin ConnectedTo;

        public int QueryPinInfo(out PinInfo info)
        {
            info = new PinInfo { filter = Filter, dir = Direction, name = Name };
            return HResult.S_OK;
        }
    }

    /// <summary>A filter with its pins; Run and Stop follow the graph's state.</summary>
    public abstract class Filter : IBaseFilter
    {
        internal readonly List<Pin> Pins = new List<Pin>();
        internal FilterGraph Graph;

        internal Filter() { }

        private protected Pin AddPin(PinDirection direction, string name, DsGuid category = null)
        {
            Pin pin = new Pin { Filter = this, Direction = direction, Name = name, Category = category };
            Pins.Add(pin);
            return pin;
        }

        public int EnumPins(out IEnumPins pins)
        {
            pins = new PinEnumerator(Pins);
            return HResult.S_OK;
        }

        internal virtual void Run() { }
        internal virtual void Stop() { }

        class PinEnumerator : IEnumPins
        {
            readonly List<Pin> _pins;
            int _next;
            public PinEnumerator(List<Pin> pins) { _pins = pins; }

            public int Next(int count, IPin[] pins, out int fetched)
            {
                fetched = 0;
                while (fetched < count && _next < _pins.Count)
                    pins[fetched++] = _pins[_next++];
                return fetched == count ? HResult.S_OK : HResult.S_FALSE;
            }
        }
    }

    class StandInCamera : Filter
    {
        public const string DeviceName = "Stand-in camera";

        public StandInCamera()
        {
            AddPin(PinDirection.Output, "Capture", PinCategory.Capture);
            AddPin(PinDirection.Output, "Preview", PinCategory.Preview);
        }
    }

    class VideoRenderer : Filter
    {
        public VideoRenderer() { AddPin(PinDirection.Input, "Input"); }
    }

    public class CaptureGraphBuilder2 : ICaptureGraphBuilder2
    {
        FilterGraph _graph;

        public int SetFiltergraph(IFilterGraph2 graph)
        {
            _graph = (FilterGraph)graph;
            return HResult.S_OK;
        }

        public int FindPin(object source, PinDirection direction, DsGuid category, DsGuid type, bool unconnected, int index, out IPin pin)
        {
            // The media type argument is ignored here, so pins match only by direction, category
            // and whether they are unconnected; the real FindPin also filters by media type.
            pin = ((Filter)source).Pins.Where(p => p.Direction == direction && (category == null || p.Category == category) && (!unconnected || p.ConnectedTo == null)).Skip(index).FirstOrDefault();
            return pin == null ? HResult.E_FAIL : HResult.S_OK;
        }

        /// <summary>
        /// This stub builds only the direct chain and ignores the media type; unlike the real
        /// builder, it inserts no intermediate filters, such as a Smart Tee or a decoder, when pins
        /// do not join directly.
        /// </summary>
        public int RenderStream(DsGuid category, DsGuid type, object source, IBaseFilter compressor, IBaseFilter renderer)
        {
            IPin from, to;
            int hr = FindPin(source, PinDirection.Output, category, type, true, 0, out from);
            if (hr != HResult.S_OK)
                return hr;
            if (compressor != null)
            {
                hr = FindPin(compressor, PinDirection.Input, null, null, true, 0, out to);
                if (hr == HResult.S_OK) hr = _graph.Connect(from, to);
                if (hr == HResult.S_OK) hr = FindPin(compressor, PinDirection.Output, null, null, true, 0, out from);
                if (hr != HResult.S_OK)
                    return hr;
            }
            if (renderer == null)
            {
                renderer = new VideoRenderer();
                _graph.AddFilter(renderer, "Video Renderer");
            }
            hr = FindPin(renderer, PinDirection.Input, null, null, true, 0, out to);
            return hr == HResult.S_OK ? _graph.Connect(from, to) : hr;
        }
    }
}
