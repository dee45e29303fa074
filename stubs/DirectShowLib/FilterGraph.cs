// Stand-in for DirectShowLib's filter graph, MPEG-2 encoder and file writer (see DirectShowLib.cs).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DirectShowLib
{
    /// <summary>The graph: its filters, their connections, its state and its video window.</summary>
    public class FilterGraph : IFilterGraph2, IMediaControl, IMediaEventEx, IVideoWindow
    {
        readonly List<Filter> _filters = new List<Filter>();
        Label _window;
        bool _running;

        public int AddFilter(IBaseFilter filter, string name)
        {
            Filter f = (Filter)filter;
            f.Graph = this;
            _filters.Add(f);
            return HResult.S_OK;
        }

        public int Connect(IPin from, IPin to)
        {
            Pin a = (Pin)from, b = (Pin)to;
            if (a.Filter.Graph != this || b.Filter.Graph != this)
                return HResult.VFW_E_NOT_IN_GRAPH;
            if (a.ConnectedTo != null || b.ConnectedTo != null)
                return HResult.VFW_E_ALREADY_CONNECTED;
            a.ConnectedTo = b;
            b.ConnectedTo = a;
            return HResult.S_OK;
        }

        public int Run()
        {
            if (!_running)
                foreach (Filter f in _filters)
                    f.Run();
            _running = true;
            return HResult.S_OK;
        }

        public int StopWhenReady()
        {
            if (_running)
                foreach (Filter f in _filters)
                    f.Stop();
            _running = false;
            return HResult.S_OK;
        }

        /// <summary>Graph events would be posted to the window; the stand-in has none to post.</summary>
        public int SetNotifyWindow(IntPtr hwnd, int message, IntPtr instanceData)
        {
            return HResult.S_OK;
        }

        /// <summary>The preview is a grey panel, a child of the owner control, while a renderer is in the graph.</summary>
        public int put_Owner(IntPtr owner)
        {
            if (_window != null)
            {
                _window.Parent = null;
                _window.Dispose();
                _window = null;
            }
            Control parent = owner == IntPtr.Zero ? null : Control.FromHandle(owner);
            if (parent != null && _filters.OfType<VideoRenderer>().Any())
            {
                _window = new Label { Text = StandInCamera.DeviceName, TextAlign = ContentAlignment.MiddleCenter, BackColor = Color.DimGray, ForeColor = Color.White, Visible = false };
                parent.Controls.Add(_window);
                _window.BringToFront();
            }
            return HResult.S_OK;
        }

        public int put_WindowStyle(WindowStyle style)
        {
            return HResult.S_OK;
        }

        public int put_Visible(OABool visible)
        {
            if (_window != null)
                _window.Visible = visible == OABool.True;
            return HResult.S_OK;
        }

        public int SetWindowPosition(int left, int top, int width, int height)
        {
            if (_window != null)
                _window.Bounds = new Rectangle(left, top, width, height);
            return HResult.S_OK;
        }
    }

    /// <summary>
    /// The MPEG-2 encoder (CLSID 5F5AFF4A-2F7F-4279-88C2-CD88EB39D144). It codes the camera's frames
    /// as a main profile, main level elementary stream of 320x240 grey intra pictures at 25 a second.
    /// </summary>
    class Mpeg2Encoder : Filter
    {
        public static readonly Guid CLSID = new Guid("5F5AFF4A-2F7F-4279-88C2-CD88EB39D144");
        const int Width = 320, Height = 240;

        public Mpeg2Encoder()
        {
            AddPin(PinDirection.Input, "Input");
            AddPin(PinDirection.Output, "Output");
        }

        public static byte[] SequenceHeader()
        {
            Bits b = new Bits();
            b.StartCode(0xB3);
            b.Put(Width, 12); b.Put(Height, 12);
            b.Put(1, 4);     // square samples
            b.Put(3, 4);     // 25 frames a second
            b.Put(5000, 18); // 2 Mbit/s, in units of 400 bit/s
            b.Put(1, 1);     // marker
            b.Put(112, 10);  // VBV buffer, in units of 16 kbit
            b.Put(0, 3);     // not constrained, default quantiser matrices
            b.StartCode(0xB5);
            b.Put(1, 4);     // sequence extension
            b.Put(0x48, 8);  // main profile, main level
            b.Put(1, 1);     // progressive
            b.Put(1, 2);     // 4:2:0
            b.Put(0, 4 + 12); // size and bit rate extensions
            b.Put(1, 1);     // marker
            b.Put(0, 8 + 1 + 2 + 5); // VBV extension, low delay, frame rate extension
            return b.ToArray();
        }

        /// <summary>Frame n as a group of pictures of one intra picture: every macroblock has only a DC of 128.</summary>
        public static byte[] Frame(int n)
        {
            Bits b = new Bits();
            int seconds = n / 25;
            b.StartCode(0xB8);
            b.Put(0, 1); b.Put(seconds / 3600 % 24, 5); b.Put(seconds / 60 % 60, 6); b.Put(1, 1); b.Put(seconds % 60, 6); b.Put(n % 25, 6);
            b.Put(1, 1); b.Put(0, 1); // closed GOP, no broken link
            b.StartCode(0x00);
            b.Put(0, 10);     // temporal reference
            b.Put(1, 3);      // I picture
            b.Put(0xFFFF, 16); // VBV delay: variable bit rate
            b.Put(0, 1);
            b.StartCode(0xB5);
            b.Put(8, 4);      // picture coding extension
            b.Put(0xFFFF, 16); // f codes: not used
            b.Put(0, 2);      // 8 bit DC precision
            b.Put(3, 2);      // frame picture
            b.Put(0, 1); b.Put(1, 1); b.Put(0, 1); b.Put(0, 1); b.Put(0, 1); b.Put(0, 1); b.Put(0, 1); // frame DCT only
            b.Put(1, 1); b.Put(1, 1); b.Put(0, 1); // 4:2:0 type, progressive frame, no composite
            for (int row = 0; row < Height / 16; row++)
            {
                b.StartCode(row + 1);
                b.Put(8, 5); // quantiser scale
                b.Put(0, 1);
                for (int mb = 0; mb < Width / 16; mb++)
                {
                    b.Put(1, 1); // address increment 1
                    b.Put(1, 1); // intra
                    for (int block = 0; block < 4; block++) { b.Put(4, 3); b.Put(2, 2); } // DC size 0, end of block
                    for (int block = 0; block < 2; block++) { b.Put(0, 2); b.Put(2, 2); }
                }
            }
            b.Align();
            return b.ToArray();
        }

        public static byte[] SequenceEnd()
        {
            Bits b = new Bits();
            b.StartCode(0xB7);
            return b.ToArray();
        }

        class Bits
        {
            readonly List<byte> _bytes = new List<byte>();
            int _acc, _count;

            public void Put(int value, int bits)
            {
                for (int i = bits - 1; i >= 0; i--)
                {
                    _acc = (_acc << 1) | ((value >> i) & 1);
                    if (++_count == 8) { _bytes.Add((byte)_acc); _acc = 0; _count = 0; }
                }
            }

            public void Align() { while (_count != 0) Put(0, 1); }

            public void StartCode(int code) { Align(); Put(1, 24); Put(code, 8); }

            public byte[] ToArray() { return _bytes.ToArray(); }
        }
    }

    /// <summary>Writes what its input receives into the file, while the graph runs; here the encoder's frames.</summary>
    public class FileWriter : Filter, IFileSinkFilter
    {
        string _fileName;
        FileStream _file;
        System.Threading.Timer _timer;
        System.Diagnostics.Stopwatch _clock;
        int _frames;

        public FileWriter() { AddPin(PinDirection.Input, "in"); }

        public int SetFileName(string fileName, object mediaType)
        {
            _fileName = fileName;
            return HResult.S_OK;
        }

        internal override void Run()
        {
            if (Pins[0].ConnectedTo == null || !(Pins[0].ConnectedTo.Filter is Mpeg2Encoder))
                return;
            _file = new FileStream(_fileName, FileMode.Create, FileAccess.Write);
            _frames = 0;
            _clock = System.Diagnostics.Stopwatch.StartNew();
            Write(Mpeg2Encoder.SequenceHeader());
            WriteFrames();
            _timer = new System.Threading.Timer(s => WriteFrames(), null, 40, 40);
        }

        internal override void Stop()
        {
            if (_file == null)
                return;
            _timer.Dispose();
            lock (this)
            {
                WriteFrames();
                _file.Write(Mpeg2Encoder.SequenceEnd(), 0, 4);
                _file.Dispose();
                _file = null;
            }
        }

        /// <summary>The frames due by the time the graph has run, one each 40 ms.</summary>
        void WriteFrames()
        {
            lock (this)
                while (_file != null && _frames <= _clock.ElapsedMilliseconds / 40)
                    Write(Mpeg2Encoder.Frame(_frames++));
        }

        void Write(byte[] data)
        {
            lock (this)
                if (_file != null)
                    _file.Write(data, 0, data.Length);
        }
    }
}
