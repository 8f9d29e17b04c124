using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using static Environment.SeriesV.Debugging;
using Misc.Exceptions;
using Misc.Intellispec;

namespace RegionOfInterestLib
{
    /// <summary>
    /// Subclasses supply the geometry: painting, move, resize, node layout, orientation and cursor.
    /// This base wires paint and mouse events on _Control and keeps region state in unscaled image
    /// coordinates. _Control must be set before Attach, Remove, Visible or the size and direction
    /// toggles are used.
    /// </summary>
    public abstract class RegionOverlay : IDisposable, Misc.Diagnostics.IHasInstanceID
    {
        // When this is set to True,
        // exceptions which are caught, are instead re-thrown.
        private static readonly bool IsDebug = false;
        private static readonly bool IsInstall = false;

        // Diagnostics
        private readonly int m_instanceID = nextInstanceID();
        int Misc.Diagnostics.IHasInstanceID.InstanceID { get { return m_instanceID; } }
        bool m_overrideCursorEnabled = false;
        /// <summary>
        /// If set, this is shown regardless of graphical position of the mouse.
        /// </summary>
        Cursor m_overrideCursor = System.Windows.Forms.Cursors.Cross;

        // Function declarations
        protected abstract void PaintRegion(Graphics graphics, Pen pen);
        /// <summary>
        /// The deltas are image units moved since the previous mouse event, not since the press.
        /// </summary>
        protected abstract void MoveRegion(int delta_x, int delta_y);
        protected abstract void ResizeRegion(int delta_x, int delta_y);
        /// <summary>
        /// The property setters for the center pass true. Drag steps and the sizing toggle pass
        /// false.
        /// </summary>
        protected abstract void UpdateNodes(bool RegistrationChanged);
        protected abstract void OrientToScreen();
        protected abstract void OrientFromScreen();
        protected abstract void ChangeCursor(MouseEventArgs e);

        /// <summary>
        /// Set true to force cursor to be OverrideCursor.
        /// Set false to have cursor determined by mouse position.
        /// </summary>
        public bool OverrideCursorEnabled
        {
            get { return m_overrideCursorEnabled; }
            set { m_overrideCursorEnabled = value; }
        }
        /// <summary>
        /// If set, this is shown regardless of graphical position of the mouse.
        /// </summary>
        public Cursor OverrideCursor
        {
            get { return m_overrideCursor; }
            set { m_overrideCursor = value; }
        }
        protected static Color m_nodeColor = Color.Yellow;

        /// <summary>
        /// This stays 0 x 0 until InitializeScaling(control, size) runs. Dividing by it gives
        /// infinite or NaN factors rather than an exception.
        /// </summary>
        private Size _UnscaledImageBoxSize = new Size(0, 0);
        protected int m_currentCenterX = 0;
        protected int m_currentCenterY = 0;
        protected double m_currentOrientation = 0;
        private bool m_EnableCenter = true;
        private bool m_EnableRotateAroundCenter = true;
        private bool m_EnableDirection = false;
        private bool m_EnableSizing = true;

        public MousePosition _ReportMousePosition;
        /// <summary>
        /// This receives image coordinates, already unscaled.
        /// </summary>
        public delegate void MousePosition(int X, int Y);
        private bool _EditorEnabled;

        /// <summary>
        /// These are control pixels per image pixel. A 640-wide control over a 1280-wide image
        /// gives 0.5.
        /// </summary>
        public double ScalingFactorX {get; private set;}
        public double ScalingFactorY {get; private set;}

        /// <summary>
        /// ScaleX and ScaleY convert the unscaled coordinates to the appropriate
        /// scaled coordinates for display.
        /// UnScaleX and UnScaleY do the reverse.
        /// </summary>
        protected int ScaleX(int xValue)
        {
            // Scaling adds 0.5 before converting, but unscaling does not, so a round trip can
            // drift. At factor 0.5, image x 101 scales to 51, which unscales to 102.
            return Convert.ToInt32(Convert.ToDouble(xValue) * this.ScalingFactorX + 0.5);
        }
        protected int ScaleY(int yValue)
        {
            return Convert.ToInt32(Convert.ToDouble(yValue) * this.ScalingFactorY + 0.5);
        }
        protected int UnScaleX(int xValue)
        {
            // A zero factor, as from a control with zero width, makes the quotient infinite, and
            // Convert.ToInt32 then throws OverflowException.
            return Convert.ToInt32(Convert.ToDouble(xValue) / this.ScalingFactorX);
        }
        protected int UnScaleY(int yValue)
        {
            return Convert.ToInt32(Convert.ToDouble(yValue) / this.ScalingFactorY);
        }
        protected void InitializeScaling()
        {
            this.InitializeScaling(_Control, _UnscaledImageBoxSize);
        }

        public void UpdateScaling(Control control)
        {
             // This reuses the image size stored by InitializeScaling. Unlike that method, it has
             // no catch.
             this.ScalingFactorX = Convert.ToDouble(control.Width) / Convert.ToDouble(this._UnscaledImageBoxSize.Width);
             this.ScalingFactorY = Convert.ToDouble(control.Height) / Convert.ToDouble(this._UnscaledImageBoxSize.Height);
        }
        
        protected void InitializeScaling(Control control, Size unscaledImageBoxSize)
        {
            try
            {
                // Double division by zero does not throw, so a zero image size yields infinite or
                // NaN factors instead of reaching the catch. The new size is stored only after
                // both factors are computed.
                this.ScalingFactorX = Convert.ToDouble(control.Width) / Convert.ToDouble(unscaledImageBoxSize.Width);
                this.ScalingFactorY = Convert.ToDouble(control.Height) / Convert.ToDouble(unscaledImageBoxSize.Height);
                this._UnscaledImageBoxSize = unscaledImageBoxSize;
            }
            catch (Exception exc)
            {
                // Add to log file only, if there is a log file that is open.
                if (DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
            }

        }

        /// <summary>
        /// This is static, so the color is shared by every overlay instance.
        /// </summary>
        public static Color RegionColor
        {
            get { return _Color; }
            set { _Color = value; }
        }

        public static Color _NodeColor 
        {
            get { return m_nodeColor; }
            set { m_nodeColor = value; }
        }

        public bool Visible
        {
            get { return _Visible; }
            set
            {
                _Visible = value;
                // This invalidates so the change shows on the next paint. The protected _Visible
                // changes the flag without repainting.
                _Control.Invalidate();
            }
        } // public bool Visible


        public int _CurrentCenterX
        {
            set
            {
                // This always passes true, even when the value is unchanged. Setting X then Y
                // rebuilds nodes twice.
                bool RegistrationChanged = true;
                m_currentCenterX = value;
                UpdateNodes(RegistrationChanged);
            }
            get
            {
                return m_currentCenterX;
            }
        }
        public int _CurrentCenterY
        {
            set
            {
                bool RegistrationChanged = true;
                m_currentCenterY = value;
                UpdateNodes(RegistrationChanged);
            }
            get
            {
                return m_currentCenterY;
            }
        }

        public double _CurrentOrientation
        {
            set
            {
                m_currentOrientation = value;
                OrientToScreen();
            }
            get
            {
                return m_currentOrientation;
            }
        }
        public bool _EnableCenter
        {
            get
            {
                return m_EnableCenter;
            }
            set
            {
                m_EnableCenter = value;
                TraceLine("m_EnableCenter = " + m_EnableCenter);
            }
        }
        public bool _EnableRotateAroundCenter
        {
            get
            {
                return m_EnableRotateAroundCenter;
            }
            set
            {
                m_EnableRotateAroundCenter = value;
                TraceLine("m_EnableRotateAroundCenter = " + m_EnableRotateAroundCenter);
            }
        }

        public bool _EnableSizing
        {
            get
            {
                return m_EnableSizing;
            }
            set
            {
                m_EnableSizing = value;
                // This repaints and rebuilds nodes without flagging a registration change.
                _Control.Invalidate();
                TraceLine("m_EnableSizing = " + m_EnableSizing);
                UpdateNodes(false);
            }
        }

        public bool _EnableDirection
        {
            get
            {
                return m_EnableDirection;
            }
            set
            {
                m_EnableDirection = value;
                _Control.Invalidate();
                TraceLine("m_EnableDirection = " + m_EnableDirection);
            }
        } // public bool _EnableDirection


        private System.EventHandler m_regionChanged;

        /// <summary>
        /// Dispose has already made both of these calls. Removing a delegate that is no longer
        /// subscribed is a no-op, so repeating them has no effect.
        /// </summary>
        private void RemoveAllHandlers()
        {
            Remove();
            RemoveMouseDown();
        }

        public event System.EventHandler RegionChanged
        {
            // Synchronized add and remove lock on this instance. OnRegionChanged reads the field
            // without that lock.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_regionChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_regionChanged -= value;
            }
        } // public event EventHandler RegionChanged


        /// <summary>
        /// Garbage-collected if control is disposed of.
        /// </summary>
        public virtual void Remove()
        {
            // MouseDown stays attached, so after Remove, left clicks still reach MouseDownHandler,
            // which then only reports the position. Before the first Attach the handler fields are
            // null, and removing null is a no-op.
            _Control.Paint -= _PaintHandler;
            _Control.MouseMove -= _MouseMoveHandler;
            _Control.MouseUp -= _MouseUpHandler;
            _Control.MouseLeave -= _MouseLeaveHandler;
            _Control.Invalidate();
            _EditorEnabled = false;
        }

        /// <summary>
        /// Garbage-collected if control is disposed of.
        /// </summary>
        private void RemoveMouseDown()
        {
            _Control.MouseDown -= _MouseDownHandler;
        }

        protected bool _Visible
        {
            get { return m_visible; }
            set { m_visible = value; }
        }
        private bool m_visible;

        protected bool _IsActive
        {
            get { return m_isActive; }
            set { m_isActive = value; }
        }
        private bool m_isActive = false;


        /// <summary>
        /// Each Attach creates new delegates, so the old ones are unsubscribed first through the
        /// stored fields. Without that, repeated calls would stack duplicate handlers. Drag flags
        /// are also reset so a stale drag cannot fire RegionChanged.
        /// </summary>
        protected void Attach()
        { 
            // Make sure nothing is attached first.
            Remove();
            RemoveMouseDown();
            _IsMove = false;
            _IsResize = false;

            _PaintHandler = new PaintEventHandler(InternalPaintHandler);
            _MouseMoveHandler = new MouseEventHandler(this.MouseMoveHandler);
            _MouseDownHandler = new MouseEventHandler(this.MouseDownHandler);
            _MouseUpHandler = new MouseEventHandler(this.MouseUpHandler);
            _MouseLeaveHandler = new EventHandler(this.MouseLeaveHandler);

            _Control.Paint += _PaintHandler;
            _Control.MouseMove += _MouseMoveHandler;
            _Control.MouseDown += _MouseDownHandler;
            _Control.MouseUp += _MouseUpHandler;
            _Control.MouseLeave += _MouseLeaveHandler;
            _Control.Invalidate();
            _EditorEnabled = true;
        }

        protected void SetControlCursor(Cursor cursor)
        {
            // The override applies to every cursor set through this method.
            if (OverrideCursorEnabled) _Control.Cursor = OverrideCursor;
            else _Control.Cursor = cursor;
        }


        protected void CheckNodes(MouseEventArgs e)
        {
            // The node index resets to -1, meaning "body". The loop keeps the last match, so where
            // hit boxes overlap the highest index wins.
            _Node = -1;
            int MouseX, MouseY;
            MouseX = UnScaleX(e.X);
            MouseY = UnScaleY(e.Y);
            if (_Nodes != null)
            {
                for (int i = 0; i < _Nodes.Length; i++)
                {
                    // The hit box is in image units and is asymmetric. It reaches _NodeSize left
                    // and up and 2 * _NodeSize right and down, with strict bounds. A node at X =
                    // 100 with size 8 is hit for x 93 to 115.
                    if (MouseX > _Nodes[i].X - _NodeSize && MouseX <
                        _Nodes[i].X + 2 * _NodeSize && MouseY >
                        _Nodes[i].Y - _NodeSize && MouseY < _Nodes[i].Y + 2 * _NodeSize)
                    {
                        _Node = i;
                    } // if inside resize node rectangle
                } // for each rectangle node
            } // if nodes are initialized

        } // protected bool CheckNodes(MouseEventArgs e)


        protected virtual void PaintHandler(Object sender, PaintEventArgs e)
        {
            if (!_Visible) return;

            using (var pen = new Pen(_Color))
            {
                PaintRegion(e.Graphics, pen);
            }

            // Draw resizing nodes
            if (_IsActive && _Nodes != null)
            {
                // Only the node origin is scaled. Width and height stay as stored, so handles keep
                // the same screen size at any zoom.
                var scaledNodes = new Rectangle[_Nodes.Length];
                for (int i = 0; i < _Nodes.Length; i++)
                {
                    scaledNodes[i] = new Rectangle(
                        ScaleX(_Nodes[i].X), ScaleY(_Nodes[i].Y), _Nodes[i].Width, _Nodes[i].Height);
                }
                using (var nodePen = new Pen(_NodeColor))
                {
                    e.Graphics.DrawRectangles(nodePen, scaledNodes);
                }
            }
        }

        /// <summary>
        /// "Guard" method wraps the PaintHandler with a try/catch.
        /// This prevents VERY nasty behavior that happens if an exception is thrown by the paint eventhandler.
        /// We don't really want the exceptions to happen, since we're really just paintng overlays,
        /// but when they do happen, we want to catch them and trace them.
        /// Also, we notice that you can put breakpoints in this "Guard" method,
        /// and they actually hit ok when the exceptions actually occur,
        /// whereas if you put breakpoints in the PaintHandler, they will not hit,
        /// Also, in the case of unhandled exceptions thrown in the paint handler,
        /// the debug features will only hit the very first time, but never after.
        /// </summary>
        private void InternalPaintHandler(object sender, PaintEventArgs e)
        {
            // Non-fatal paint errors are logged and swallowed so later paint events still run.
            // IsDebug is fixed at false, so only fatal exceptions propagate.
            try
            {
                PaintHandler(sender, e);
            }
            catch (Exception exc)
            {
                if (PaintDebugging.On)
                {
                    DefaultExceptionHandler.Handle(exc);
                }
                else
                {
                    ExceptionHelper.DumpFullInfo(exc, s_ => Trace.WriteLine(s_));
                }

                // Avoids taking down the program, since we don't actually want the program to crash for a paint exception
                //   in most cases, it's better to just get a paint error somewhere and go on.
                if (DefaultExceptionHandler.IsFatalException(exc) || IsDebug) throw;
            }
        }


        /// <summary>
        /// This returns where the next text goes: below the text when bCR is set, otherwise to its
        /// right. Text measuring 80 x 16 drawn at (10,20) returns (10,36) or (90,20). The measured
        /// size is truncated.
        /// </summary>
        public Point DrawText(string sMsg, Graphics graphics, int X, int Y, 
            Brush ForeColor, Brush BackColor, bool bCR)
        {
            var SizetDefault = new SizeF();
            var sizeSentence = new Size();
            var p = new Point(X, Y);
            using (Font fontTmp = new Font(GUIElementsLib.ProjectFonts.SelmerixNonProportionalFontFamily, 10.0F))
            {
                SizetDefault = graphics.MeasureString(sMsg, fontTmp);
                sizeSentence = new Size((int)SizetDefault.Width, (int)SizetDefault.Height);

                graphics.FillRectangle(BackColor, new Rectangle(p, sizeSentence));
                graphics.DrawString(sMsg, fontTmp, ForeColor, p);
            }

            if (bCR)
            {
                p.Offset(0, sizeSentence.Height);
            }
            else
            {
                p.Offset(sizeSentence.Width, 0);
            }


            return p;
        }
        public Point DrawText(string sMsg, Graphics graphics, int X, int Y)
        {
            return DrawText(sMsg, graphics, X, Y, Brushes.Red, Brushes.Black, true);
        }

        public void UpdateRegionSize()
        {
            InitializeScaling();
            // Invalidate so that selection regions do not lag
            //   a video frame or at least a paint event.
            _Control.Invalidate();
        }//public void UpdateRegionSize()


        /// <summary>
        /// Default implementation.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void MouseMoveHandler(object sender, 
            MouseEventArgs e)
        {
            // An invisible overlay ignores moves entirely, including SpecificMouseMoveHandler.
            if (!_Visible) return;

            if (this.IgnoreMouseMove)
            {
                // Exactly one move event is skipped after MoveCursor. This keeps the synthetic
                // move from setting Cursor.Position from being taken as drag motion.
                this.IgnoreMouseMove = false;
                return;
            }

            Control control = (Control)sender;
            if ((e.Button == MouseButtons.Left) && (_IsActive))
            {
                int x = UnScaleX(e.X);
                int y = UnScaleY(e.Y);
                // move or resize rectangle
                int delta_x = x - _LastX;
                int delta_y = y - _LastY;

                // _Node is fixed by CheckNodes at press time. A value of -1 means the body was
                // grabbed, so the region moves. Any other value means a handle, so it resizes.
                if (_Node == -1)
                {
                    if (_EnableCenter)
                    {
                        _IsMove = true;
                        MoveRegion(delta_x, delta_y);
                    }
                }
                else
                {
                    if (_EnableSizing)
                    {
                        _IsResize = true;
                        ResizeRegion(delta_x, delta_y);
                    }
                } // if valid grabbed handle for resizing

                // The last position advances even when moving or sizing is disabled. Enabling it
                // mid-drag therefore does not jump.
                _LastX = x;
                _LastY = y;
                UpdateNodes(false);
                control.Invalidate();
            }
            else if (e.Button == MouseButtons.None)
            {
                // With no button held, only an active overlay updates the hover cursor.
                if (_IsActive)
                {
                    ChangeCursor(e);
                } // if already active
            }
            SpecificMouseMoveHandler(e);
        } // protected virtual void MouseMoveHandler(object sender, ...

        private bool IgnoreMouseMove = false;
        public void MoveCursor(int XPos, int YPos)
        {
            this.IgnoreMouseMove = true;
            // XPos and YPos are control client pixels, not image units.
            var PosOnControl = new Point(XPos,YPos);
            Point PosOnScreen = _Control.PointToScreen(PosOnControl);
            Cursor.Position = PosOnScreen;
        } // public void MoveCursor(int XPos, int YPos)

        virtual protected void SpecificMouseMoveHandler(MouseEventArgs e)
        {
            // Do nothing by default.
        }
        /// <summary>
        /// Default implementation.
        /// </summary>
        /// <param name="e"></param>
        protected void MouseDownHandler(Object sender, 
            MouseEventArgs e)
        {
            // After Remove, the editor is off, and a left click only reports the image position.
            if(false == _EditorEnabled)
            {
                if(e.Button == MouseButtons.Left &&
                    this._ReportMousePosition != null)
                {
                    this._ReportMousePosition(this.UnScaleX(e.X), this.UnScaleY(e.Y));                    
                }
                return;
            }
            if (!_Visible) return;
            
            if(e.Button == MouseButtons.Left)
            {
                int x = UnScaleX(e.X);
                int y = UnScaleY(e.Y);
                _LastX = x;
                _LastY = y;
                CheckNodes(e);

                // redundant
                var rect = new Rectangle(_Rect.X, _Rect.Y, _Rect.Width, _Rect.Height);
                rect.Inflate(_NodeSize / 2, _NodeSize / 2);
                if (x > rect.Left && x < rect.Right && y > rect.Top && y < rect.Bottom)
                {
                    _IsActive = true;;
                }
                else
                {
                    _IsActive = false;
                }

                // This remembers which node was grabbed at press time.
                _NodeDown = _Node;
                SpecificMouseDownHandler(e);
                ChangeCursor(e);

                _Control.Invalidate();
                // Every visible left press reports the position, whether or not it activates the
                // region.
                if(this._ReportMousePosition != null) this._ReportMousePosition(this.UnScaleX(e.X), this.UnScaleY(e.Y));                    
            }
            else if(e.Button == MouseButtons.Right)
            {
                RightClickHandler(e);
            }
        } // private void MouseDownHandler(...

        virtual protected void SpecificMouseDownHandler(MouseEventArgs e)
        {
            // Do nothing by default.
        }
        
        /// <summary>
        /// Override this function to support a "ResizeToContext" Button.
        /// </summary>
        virtual protected void SpecialButtonDownHandler(MouseEventArgs e)
        {
            // By default this raises RegionChanged directly.
            OnRegionChanged(new EventArgs());
        }

        virtual protected void RightClickHandler(MouseEventArgs e)
        {
            // Do nothing by default.
        }

        /// <summary>
        /// Raises RegionChanged if the region was moved or resized.
        /// </summary>
        protected virtual void MouseUpHandler(Object sender, MouseEventArgs e)
        {
            if (!_Visible) return;

            // The flags are set only by drag steps, so a click without movement never raises
            // RegionChanged.
            if (_IsMove || _IsResize)
            {
                _IsMove = false;
                _IsResize = false;
                // Raise the RegionChanged event as a result of the move.
                OnRegionChanged(new EventArgs());
            }
        }

        protected virtual void MouseLeaveHandler(Object sender, System.EventArgs e)
        {
            // Do nothing by default.
        }


        protected virtual void OnRegionChanged(System.EventArgs e)
        {
            if (m_regionChanged != null)
            {
                // If user has an Event Handler and an event has
                // fired, simulate a wait cursor while the user's
                // eventhandlers are executing
                var prevCursor = this._Control.Cursor;
                this._Control.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                m_regionChanged(this, e);
                this._Control.Cursor = prevCursor;
            }
        }

        public delegate void RegionSelect(int RegionIndex);

        protected static Color _Color = Color.Yellow;
        /// <summary>
        /// This is static and shared by all overlays. It is used in both the hit test and the
        /// inflated body test.
        /// </summary>
        protected static int _NodeSize = 8;
        public RegionSelect RegionSelected;
        public const int DEFAULT_NODE_SIZE = 8;
        public const int DEFAULT_HIRES_NODE_SIZE = 8;

        protected Control _Control;
        protected bool _IsSpecialActive = false;
        protected int _Node = -1;
        protected int _NodeDown = -1;
        protected Rectangle _Rect;
        protected Rectangle[] _Nodes;
        protected int _LastX;
        protected int _LastY;
        /// <summary>
        /// The last position of the origin of the rectangle.
        /// </summary>
        protected int _LastX_;
        protected int _LastY_;
        protected bool _IsMove;
        protected bool _IsResize;

        /// <summary>
        /// Event Handler declarations.
        /// </summary>
        protected PaintEventHandler _PaintHandler;
        protected MouseEventHandler _MouseDownHandler;
        protected MouseEventHandler _MouseMoveHandler;
        protected MouseEventHandler _MouseUpHandler;
        protected EventHandler _MouseLeaveHandler;

        #region IDisposable Support

        protected RegionOverlay() {        }

        // To detect redundant calls
        private bool disposed = false;

        // This finalizer overrides Object Finalize.
        ~RegionOverlay()
        {
        // Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
            Dispose(false);
        }

        // IDisposable
        protected virtual void Dispose(bool disposing)
        {
            // A finalizer call only sets the flag and leaves _Control untouched.
            if (!disposed)
            {
                if (disposing)
                {
                    // Remove also invalidates _Control, so Dispose(true) needs _Control set.
                    Remove();
                    RemoveMouseDown();
                    RemoveAllHandlers();
                }
                disposed = true;
            }
        }

        // This method is required by IDisposable.
        public void Dispose()
        {
            Dispose(true);
            // Take yourself off the Finalization queue
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }
        #endregion

        #region log shade overlays
        /// <summary>
        /// Helper overload.
        /// </summary>
        /// <param name="fmt"></param>
        /// <param name="args"></param>
        protected static void TraceLine(string fmt, params Object[] args)
        {
            TraceLine(TracingFlags.RegionOverlay, fmt, args);
        }
        protected static void TraceLine_Forced(string fmt, params Object[] args)
        {
            TraceLine(TracingFlags.All, fmt, args);
        }
        /// <summary>
        /// Only writes a debug message if the specified flags are set.
        /// </summary>
        protected static void TraceLine(TracingFlags flags, string fmt, params Object[] args)
        {
            // TracingFlags.All always writes, whatever flags are set.
            if (Tracing.FlagsSet(flags) || flags == TracingFlags.All)
            {
                DebugOut.TraceLine("Overlay", fmt, args);
            }
        }


        private static int prevInstanceID = -1;
        private static int nextInstanceID()
        {
            // Interlocked keeps IDs unique across threads. The first instance gets 0.
            return Interlocked.Increment(ref prevInstanceID);
        }
        #endregion
    } // public abstract class RegionOverlay
} // namespace RegionOfInterestLib
