/*
 * Embeds a remote VNC desktop viewer in a WinForms control and forwards local keyboard and mouse
 * input to the server. When the control is created, it builds a ViewerCore, subscribes to its
 * frame-buffer, password, error and connection events, and starts connecting to ServerAddress. It
 * then wires its own key and mouse events to VncKeyboardController and VncMouseController. Core
 * callbacks write remote pixels into an off-screen bitmap under _bitmapLock. A short one-shot
 * timer on the UI thread copies the SourceLocation part of that bitmap, scaled to fill the client
 * area. Failures and unexpected disconnects are reported through VncError.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;

using GalreRo.RemoteCoreSDK;
using GalreRo.RemoteCoreSDK.Viewer;
using GalreRo.RemoteCoreSDK.Viewer.Implementation;
using GalreRo.RemoteCoreSDK.Viewer.Input.Keyboard;

using Misc.Intellispec;

namespace OverviewControlsLib
{
    internal static class VncHelper
    {
        /// <summary>
        /// No settings are read; the port is always the constant 5900.
        /// </summary>
        public static ushort GetPortFromSettings()
        {
            return
                5900;
        }
    }

    public class VncControl : Control
    {
        #region Constructors

        public VncControl(string address, string password)
        {
            this.ServerAddress = address;
            this.ServerPassword = password;
            Name = "VncControl";
        }

        #endregion

        #region Control overrides & related

        protected override void OnCreateControl()
        {
            // The timer, a 1x1 placeholder bitmap and the viewer core are created here, when the
            // control is created, rather than in the constructor.
            components = new System.ComponentModel.Container();
            this.tmrRefresh = new System.Windows.Forms.Timer(components);
            this.tmrRefresh.Tick += new EventHandler(tmrRefresh_Tick);

            _bitmap = new Bitmap(1, 1);

            this.LoadCoreVNC();
        }

        private void LoadCoreVNC()
        {
            // Disposes any core left from an earlier creation, so a second creation starts from a
            // fresh core.
            if (_core != null)
            {
                _core.Dispose();
                _core = null;
            }
            _core = new ViewerCore();
            CoreEventsProvider eventsProvider = _core.EventsProvider;

            eventsProvider.IsAdvancedFbUpdateEventMode = true;

            // Handlers are subscribed before Start, so events raised while connecting reach them.
            eventsProvider.FrameBufferSizeChanged += FrameBufferSizeChangedHandler;
            eventsProvider.FrameBufferUpdated += FrameBufferUpdatedHandler;
            eventsProvider.FrameBufferUpdatedAdvanced += FrameBufferUpdatedAdvancedHandler;

            eventsProvider.RequestPassword += RequestPasswordHandler;
            eventsProvider.Error += ErrorHandler;
            eventsProvider.AuthError += AuthErrorHandler;

            eventsProvider.Connected += eventsProvider_Connected;
            eventsProvider.Disconnected += eventsProvider_Disconnected;

            _core.AllowCopyRect(true);
            _core.SetJpegQualityLevel(JpegQualityLevel.Level6);
            _core.SetPreferredEncoding(EncodingTypes.EncodingTypeTightPng);
            _core.SetCompressionLevel(CompressionLevel.CoreDefaultLevel);

            _core.Start(ServerAddress, _port, true);

            // The input controllers need the core, and AttachEvents needs the controllers, so
            // these steps must come in this order.
            _mc = new VncMouseController(_core);
            _kc = new VncKeyboardController(_core);

            this.AttachEvents();

            // Set last: until now TriggerRefreshTimer ignores calls, so it does not run the timer
            // before the core is started.
            m_initialized = true;
            // The base OnCreateControl is called here, not in the override above.
            base.OnCreateControl();
        }
        #endregion

        #region Properties

        public delegate void VncDelegate(VncEventArgs e);

        private readonly ushort _port = VncHelper.GetPortFromSettings();

        private ViewerCore _core;

        private VncMouseController _mc;

        private VncKeyboardController _kc;

        /// <summary>
        /// Guards _bitmap and _bitmapGraphics, which core callbacks write and the refresh tick
        /// reads.
        /// </summary>
        private readonly Object _bitmapLock = new Object();

        private Bitmap _bitmap;

        private Graphics _bitmapGraphics;

        private IContainer components;

        private System.Windows.Forms.Timer tmrRefresh;

        /// <summary>
        /// Tracks whether the mouse is over the control, set by MouseEnter and MouseLeave; it does
        /// not track keyboard focus.
        /// </summary>
        public bool HasFocus;

        private String _serverAddress;

        private String _serverPassword;

        private bool m_initialized;

        private bool m_connected;

        public bool Connected
        {
            get
            {
                return m_connected;
            }
        }

        public void SendCustomKeyCmd(bool downKey, uint key)
        {
            // Sends a raw key code and press state straight to the core, bypassing the keyboard
            // controller.
            _core.SendKeyboardEvent(downKey, key);
        }

        void eventsProvider_Disconnected(object sender, DisconnectedEventArgs e)
        {
            TraceLine(TracingFlags.Vnc, "VNC Control eventsProvider_Disconnected");
            m_connected = false;
            // Disconnects caused by StopConnection are not reported; any other disconnect raises
            // VncError with disconnected.
            if (!m_stoppingVnc)
            {
                VncEventArgs vea = new VncEventArgs(VncEventTypes.disconnected);
                if (VncError != null)
                {
                    VncError(vea);
                }
            }
        }

        void eventsProvider_Connected(object sender, EventArgs e)
        {
            TraceLine(TracingFlags.Vnc, "VNC Control eventsProvider_Connected");
            m_connected = true;
        }

        public override void Refresh()
        {
            // Also schedules a timer draw, since the remote image is drawn only by the timer tick.
            TriggerRefreshTimer();
            base.Refresh();
        }

        private bool m_disposing;
        private bool m_stoppingVnc;
        protected override void OnResize(EventArgs e)
        {
            // A new client size changes the scale, so the mouse ratio and offset are recomputed on
            // the next tick.
            m_sentMouseOffsets = false;
            TriggerRefreshTimer();
            base.OnResize(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            HasFocus = true;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            HasFocus = false;
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Public entry points that let another control forward its key events to the server.
        /// </summary>
        public void OnKeyDown_(Object o, KeyEventArgs e)
        {
            _kc.KeyDownHandler(o, e);
        }

        public void OnKeyUp_(Object o, KeyEventArgs e)
        {
            _kc.KeyUpHandler(o, e);
        }


        private void AttachEvents()
        {
            // From here on, this control's key, button and mouse-move events all go to the two
            // controllers.
            this.KeyDown += _kc.KeyDownHandler;
            this.KeyUp += _kc.KeyUpHandler;
            this.MouseMove += _mc.MouseMoveHandler;
            this.MouseDown += _mc.MouseDownHandler;
            this.MouseUp += _mc.MouseUpHandler;
        }

        private void DetachEvents()
        {
            try
            {
                this.KeyDown -= _kc.KeyDownHandler;
                this.KeyUp -= _kc.KeyUpHandler;
                this.MouseDown -= _mc.MouseDownHandler;
                this.MouseUp -= _mc.MouseUpHandler;
            }
            catch (Exception ex)
            {
                TraceLine_Forced(" Exception in VncControl.DetachEvents: {0}", ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // m_disposing is set first so that a pending tick stops drawing through CreateGraphics
            // while the control is torn down.
            m_disposing = true;
            this.DetachEvents();
            TraceLine(TracingFlags.Vnc, " VncControl.Dispose");
            if (_core != null)
            {
                _core.Stop();
                Thread.Sleep(50);
                _core.Dispose();
                _core = null;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void StopConnection()
        {
            TraceLine(TracingFlags.Vnc, " VncControl.StopConnection");
            if (_core != null)
            {
                // The flag stays set through Stop and the 150 ms wait, so a Disconnected event in
                // that window does not raise VncError.
                m_stoppingVnc = true;
                TraceLine(TracingFlags.Vnc, " VncControl.StopConnection closing");
                _core.Stop();
                Thread.Sleep(150);
            }
            m_stoppingVnc = false;
            TraceLine(TracingFlags.Vnc, " VncControl.StopConnection complete");
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            this.TriggerRefreshTimer();
            base.OnVisibleChanged(e);
        }
        #endregion

        #region Core event handlers

        private void FrameBufferSizeChangedHandler(object sender, FrameBufferSizeChangedEventArgs args)
        {
            // Invoke runs on the UI thread and the calling thread waits until the bitmap and its
            // Graphics are replaced with ones of the remote size and pixel format.
            Invoke(new MethodInvoker(() =>
                                         {
                                             lock (_bitmapLock)
                                             {
                                                 _bitmap = new Bitmap(args.Width, args.Height, args.CurrentPixelFormat);
                                                 _bitmapGraphics = Graphics.FromImage(_bitmap);
                                             }
                                         }));
        }

        private void FrameBufferUpdatedAdvancedHandler(object sender, FrameBufferUpdatedAdvancedEventArgs args)
        {
            Rectangle r = args.UpdatedRectangle;
            lock (_bitmapLock)
            {
                // The whole bitmap is locked as 32-bit RGB, and the synchronizer writes remote
                // pixel data into its buffer while the lock is held.
                BitmapData srcData = _bitmap.LockBits(new Rectangle(0, 0, _bitmap.Width, _bitmap.Height),
                                                      ImageLockMode.WriteOnly, PixelFormat.Format32bppRgb);
                args.Synchronizer.Synchronize(srcData.Scan0);
                _bitmap.UnlockBits(srcData);

            }
            // The draw is posted to the UI thread without waiting, so the core callback is not
            // blocked.
            BeginInvoke(new MethodInvoker(() =>
                                              {
                                                  TriggerRefreshTimer();
                                              }));
        }

        private void ErrorHandler(object sender, ErrorEventArgs args)
        {
            TraceLine(TracingFlags.Vnc, " VncControl::ErrorHandler: {0}", args.Message);

            VncEventArgs vea = new VncEventArgs(VncEventTypes.cannotConnect);
            // Errors default to cannotConnect; only a message containing the host-not-found text
            // becomes noSuchHost.
            if (args.Message.Contains("No such host is known"))
            {
                vea.eventType = VncEventTypes.noSuchHost;
            }

            if (VncError != null)
            {
                VncError(vea);
            }
        }

        private void AuthErrorHandler(object sender, AuthErrorEventArgs args)
        {
            TraceLine(TracingFlags.Vnc, "Authentication error: {0}", args.Message);
            // Stops any pending redraw before reporting wrongPassword.
            tmrRefresh.Enabled = false;

            VncEventArgs vea = new VncEventArgs(VncEventTypes.wrongPassword);
            if (VncError != null)
            {
                VncError(vea);
            }
        }

        private void tmrRefresh_Tick(object sender, EventArgs e)
        {
            try
            {
                // One-shot: the timer disables itself and fires again only after
                // TriggerRefreshTimer re-enables it.
                tmrRefresh.Enabled = false;
                lock (_bitmapLock)
                {
                    // These three points are the upper-left, upper-right and lower-left corners of
                    // the client area, so DrawImage scales sourceRect to fill the control.
                    Point[] destinationPoints = { new Point(0, 0), new Point(this.ClientRectangle.Width, 0), new Point(0, this.ClientRectangle.Height) };
                    Rectangle sourceRect = this.SourceLocation;

                    if (!m_sentMouseOffsets)
                    {
                        m_sentMouseOffsets = true;
                        // Example: SourceLocation 1920x1080 on a 960x540 client gives ratios 2.0
                        // and 2.0, so a click at (100, 50) maps to (200, 100) plus the
                        // SourceLocation offset.
                        double xratio = (double)sourceRect.Width / (double)this.ClientRectangle.Width;
                        double yratio = (double)sourceRect.Height / (double)this.ClientRectangle.Height;
                        _mc.SetClientServerScreenSizeRatio(xratio, yratio);
                        _mc.SetClientServerScreenoffset(sourceRect.X, sourceRect.Y);
                        TraceLine(TracingFlags.Vnc, "SetClientServerScreenSizeRatio ({0:0.00}, {1:0.00})", xratio, yratio);
                    }

                    if (!m_disposing)
                    {
                        // Draws straight onto the control with CreateGraphics instead of going
                        // through invalidate and paint.
                        using (Graphics g = CreateGraphics())
                        {
                            g.DrawImage(_bitmap, destinationPoints, sourceRect, GraphicsUnit.Pixel);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Drawing errors are traced and swallowed, so the timer tick does not throw.
                TraceLine_Forced("VncControl.timer1_Tick Exception {0}", ex.Message);
            }
        }

        private void TriggerRefreshTimer()
        {
            // Core callbacks may arrive off the UI thread, so the call is posted to the UI thread
            // that owns the timer.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(this.TriggerRefreshTimer));
            }
            else
            {
                if (m_initialized)
                {
                    // Disabling and then enabling restarts the 3 ms countdown, so a burst of
                    // updates within that time leads to one draw after the last.
                    tmrRefresh.Enabled = false;
                    tmrRefresh.Interval = 3;
                    tmrRefresh.Enabled = true;
                }
            }
        }


        private void FrameBufferUpdatedHandler(object sender, FrameBufferUpdatedEventArgs args)
        {
            // The whole update image is copied into the bitmap at (args.X, args.Y) under the lock,
            // then a draw is scheduled.
            Rectangle sourceRect = new Rectangle(new Point(), args.Update.Size);
            lock (_bitmapLock)
            {
                _bitmapGraphics.DrawImage(args.Update, args.X, args.Y, sourceRect, GraphicsUnit.Pixel);
            }
            this.TriggerRefreshTimer();
        }

        private void RequestPasswordHandler(object sender, RequestPasswordEventArgs eventArgs)
        {
            TraceLine(TracingFlags.Vnc, "RequestPasswordHandler");
            // The core asks for a password during authentication and is given ServerPassword.
            eventArgs.Password = this.ServerPassword;
        }
        #endregion

        #region VNC delegate

        public class VncEventArgs : EventArgs
        {
            /// <summary>
            /// A public mutable field; ErrorHandler changes it after construction.
            /// </summary>
            public VncEventTypes eventType;

            public VncEventArgs(VncEventTypes et)
            {
                this.eventType = et;
            }
        }

        public enum VncEventTypes
        {
            wrongPassword,
            cannotConnect,
            noSuchHost,
            disconnected,
            requestRestart,
            shutdown,
            unknown,
            none
        }

        public event VncDelegate VncError;

        private bool m_sentMouseOffsets;
        #endregion

        #region Accessors

        public String ServerAddress
        {
            get
            {
                return _serverAddress;
            }
            set
            {
                _serverAddress = value;
            }
        }

        public String ServerPassword
        {
            get
            {
                return _serverPassword;
            }
            set
            {
                _serverPassword = value;
            }
        }

        #endregion

        #region Source location acessors

        public Rectangle SourceLocation
        {
            get
            {
                return _sourceLocation;
            }
            set
            {
                _sourceLocation = value;
                // Changing the visible region schedules a redraw.
                this.TriggerRefreshTimer();
            }
        }
        /// <summary>
        /// Defaults to a 1920x1080 region at the origin of the remote frame buffer.
        /// </summary>
        private Rectangle _sourceLocation = new Rectangle(0, 0, 1920, 1080);
        #endregion

        #region Tracing

        private static void TraceLine(string fmt, params Object[] args)
        {
            TraceLine(TracingFlags.Gui, fmt, args);
        }

        private static void TraceLine_Forced(string fmt, params Object[] args)
        {
            TraceLine(TracingFlags.Force, fmt, args);
        }

        private static void TraceLine(TracingFlags flags, string fmt, params Object[] args)
        {
            // Writes when Tracing reports the flags as set, or when the flags value cast to long
            // equals long.MaxValue.
            if (Misc.Intellispec.Tracing.FlagsSet(flags) || ((long)flags) == long.MaxValue)
                Misc.Intellispec.DebugOut.TraceLine("VncControl", fmt, args);
        }

        #endregion Tracing
    }

    /// <summary>
    /// Turns WinForms key events into key events for the server through the base-class sender; both
    /// handlers mark the event handled.
    /// </summary>
    public class VncKeyboardController : KeyboardControllerBase
    {
        public VncKeyboardController(GalreRo.RemoteCoreSDK.Viewer.Input.IRFBKeyEventsSender sender)
            : base(sender)
        {
        }

        public void KeyDownHandler(Object sender, KeyEventArgs e)
        {
            // The Keys value is sent as the key code, with true meaning pressed.
            SendKeyEvent((int)e.KeyCode, true);
            e.Handled = true;

            // Work-around for when alt key gets stuck in down mode
            if (e.KeyCode == Keys.Menu && e.KeyValue == 18)
                KeyUpHandler(sender, e);
        }

        public void KeyUpHandler(Object sender, KeyEventArgs e)
        {
            // Work-around for when tab key isn't properly released
            if (e.KeyCode == Keys.Tab && e.KeyValue == 9)
                KeyDownHandler(sender, e);

            SendKeyEvent((int)e.KeyCode, false);

            e.Handled = true;
        }
    }

    /// <summary>
    /// Turns local mouse events into pointer events that carry the button mask and a position
    /// mapped into server coordinates.
    /// </summary>
    internal class VncMouseController
    {
        /// <summary>
        /// Bit mask of held buttons: 1 is left, 2 middle and 4 right; 8 and 16 are set briefly for
        /// wheel steps.
        /// </summary>
        private byte _buttonMask;
        /// <summary>
        /// _x and _y hold the last untranslated client position seen by MouseMoveHandler.
        /// </summary>
        private int _x;
        private int _y;
        private readonly GalreRo.RemoteCoreSDK.Viewer.Input.IRFBPointerEventsSender _sender;

        private int _xOffsetIntoServer = 0;
        private int _yOffsetIntoServer = 0;

        public void SetClientServerScreenSizeRatio(double x, double y)
        {
            _xRatio = x;
            _yRatio = y;
        }

        public void SetClientServerScreenoffset(int x, int y)
        {
            _xOffsetIntoServer = x;
            _yOffsetIntoServer = y;
        }

        /// <summary>
        /// Used until the first refresh tick sets the real client-to-server scale.
        /// </summary>
        double _xRatio = 1.50;
        double _yRatio = 1.50;

        internal VncMouseController(GalreRo.RemoteCoreSDK.Viewer.Input.IRFBPointerEventsSender sender)
        {
            _buttonMask = 0;
            this._sender = sender;
        }

        internal void MouseDownHandler(Object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _buttonMask |= 1;
            }
            if (e.Button == MouseButtons.Middle)
            {
                _buttonMask |= 2;
            }
            if (e.Button == MouseButtons.Right)
            {
                _buttonMask |= 4;
            }
            Point p = GetTranslatedCursorPosition(e.Location.X, e.Location.Y);
            _sender.SendPointerEvent(_buttonMask, p.X, p.Y);
        }

        internal void MouseUpHandler(Object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Each AND clears only the released button's bit and keeps the others held.
                _buttonMask &= 0xfe;
            }
            if (e.Button == MouseButtons.Middle)
            {
                _buttonMask &= 0xfd;
            }
            if (e.Button == MouseButtons.Right)
            {
                _buttonMask &= 0xfb;
            }
            Point p = GetTranslatedCursorPosition(e.Location.X, e.Location.Y);
            _sender.SendPointerEvent(_buttonMask, p.X, p.Y);
        }

        internal void MouseWheelHandler(Object sender, MouseEventArgs e)
        {
            // Each wheel step sends a press and a release of bit 8 for a positive delta, or bit 16
            // for a negative one, at the last stored position.
            if (e.Delta > 0)
            {
                _buttonMask |= 8;
                _sender.SendPointerEvent(_buttonMask, _x, _y);
                _buttonMask &= 0xF7;
                _sender.SendPointerEvent(_buttonMask, _x, _y);
            }
            else if (e.Delta < 0)
            {
                _buttonMask |= 0x10;
                _sender.SendPointerEvent(_buttonMask, _x, _y);
                _buttonMask &= 0xEF;
                _sender.SendPointerEvent(_buttonMask, _x, _y);
            }
            else
            {
                // A zero delta only resends the current mask.
                _sender.SendPointerEvent(_buttonMask, _x, _y);
            }
        }

        internal Point GetTranslatedCursorPosition(int x, int y)
        {
            // Scales, then adds the offset. The cast truncates, so x=101 at ratio 1.5 becomes 151
            // before the offset.
            int newX = ((int)(((double)x) * _xRatio)) + _xOffsetIntoServer;
            int newY = ((int)(((double)y) * _yRatio)) + _yOffsetIntoServer;

            return new Point(newX, newY);
        }

        internal void MouseMoveHandler(Object sender, MouseEventArgs e)
        {
            // Only real position changes are sent, and the untranslated position is stored after
            // sending.
            if ((e.X != _x) || (e.Y != _y))
            {
                Point p = GetTranslatedCursorPosition(e.Location.X, e.Location.Y);
                _sender.SendPointerEvent(_buttonMask, p.X, p.Y);
                _x = e.X;
                _y = e.Y;
            }
        }

        internal void Clear()
        {
            // Drops all held and wheel bits.
            _buttonMask = 0;
        }

        #region Tracing

        private static void TraceLine(string fmt, params Object[] args)
        {
            TraceLine(TracingFlags.Gui, fmt, args);
        }

        private static void TraceLine_Forced(string fmt, params Object[] args)
        {
            TraceLine(TracingFlags.Force, fmt, args);
        }

        private static void TraceLine(TracingFlags flags, string fmt, params Object[] args)
        {
            // Uses the same filter as the VncControl tracing and writes under the same VncControl
            // source name.
            if (Misc.Intellispec.Tracing.FlagsSet(flags) || ((long)flags) == long.MaxValue)
                Misc.Intellispec.DebugOut.TraceLine("VncControl", fmt, args);
        }

        #endregion Tracing
    }
}
