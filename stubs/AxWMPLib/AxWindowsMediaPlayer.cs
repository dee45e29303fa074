// Stand-in for the ActiveX wrapper of Windows Media Player (namespace AxWMPLib), with the members the
// program calls. The control shows the name of the file set as URL and whether it plays, over the
// file's first frame where GDI+ can read the file as an image; it decodes no video. A click raises
// ClickEvent, as the player's click does.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WMPLib;

namespace AxWMPLib
{
    public class _WMPOCXEvents_ClickEvent
    {
        public short nButton;
        public short nShiftState;
        public int fX;
        public int fY;

        public _WMPOCXEvents_ClickEvent(short nButton, short nShiftState, int fX, int fY)
        {
            this.nButton = nButton;
            this.nShiftState = nShiftState;
            this.fX = fX;
            this.fY = fY;
        }
    }

    public delegate void _WMPOCXEvents_ClickEventHandler(object sender, _WMPOCXEvents_ClickEvent e);

    public class AxWindowsMediaPlayer : Control
    {
        string _url = "";
        Image _frame;
        bool _playing;

        public AxWindowsMediaPlayer()
        {
            BackColor = Color.Black;
            ForeColor = Color.White;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Ctlcontrols = new PlayerControls(this);
        }

        public event _WMPOCXEvents_ClickEventHandler ClickEvent;

        public IWMPControls Ctlcontrols { get; private set; }

        /// <summary>The file to play; setting it starts playing, as the player does by default.</summary>
        public string URL
        {
            get { return _url; }
            set
            {
                _url = value ?? "";
                if (_frame != null)
                    _frame.Dispose();
                _frame = null;
                try
                {
                    // A copy, so that the file stays free.
                    using (Image image = Image.FromFile(_url))
                        _frame = new Bitmap(image);
                }
                catch (Exception)
                {
                }
                _playing = _url != "";
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_frame != null)
            {
                float scale = Math.Min((float)Width / _frame.Width, (float)Height / _frame.Height);
                int w = (int)(_frame.Width * scale), h = (int)(_frame.Height * scale);
                e.Graphics.DrawImage(_frame, (Width - w) / 2, (Height - h) / 2, w, h);
            }
            if (_url != "")
                TextRenderer.DrawText(e.Graphics, (_playing ? "Playing: " : "Stopped: ") + Path.GetFileName(_url), Font,
                    new Rectangle(0, Height - 2 * Font.Height, Width, 2 * Font.Height), ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (ClickEvent != null)
                ClickEvent(this, new _WMPOCXEvents_ClickEvent((short)(e.Button == MouseButtons.Right ? 2 : 1), (short)(ModifierKeys == Keys.Shift ? 1 : 0), e.X, e.Y));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _frame != null)
                _frame.Dispose();
            base.Dispose(disposing);
        }

        class PlayerControls : IWMPControls
        {
            readonly AxWindowsMediaPlayer _player;
            public PlayerControls(AxWindowsMediaPlayer player) { _player = player; }

            public void play() { _player._playing = _player._url != ""; _player.Invalidate(); }

            public void stop() { _player._playing = false; _player.Invalidate(); }
        }
    }
}
