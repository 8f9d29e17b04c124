/*
 * Button controls that look transparent by painting themselves. PushButton copies the region of a
 * shared background bitmap that lies under it, found from its location plus an offset set by its
 * parent, then draws the image for its current state on top, plus an optional second image placed
 * by relative bounds. Mouse down, up and leave update the pressed state and raise ButtonPressed,
 * and HoldDown turns the button into a toggle. AnimatedPushButton fills those images from pool
 * icons: a timer steps through a list of frames while animation is on, otherwise one static frame
 * is used. A nesting counter kept by BeginUpdateFrames and EndUpdateFrames holds image swaps until
 * the last update ends.
 */
namespace OverviewControlsLib {
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Misc.GUI;
    using Misc.Exceptions;
    using Timer = System.Windows.Forms.Timer;
    using ImageLib;
    using System.Collections.Generic;
    using IntellispecResources;

    /// <summary>
    /// Holds one set of three pool icons that AnimatedPushButton turns into bitmaps. The
    /// constructor's enabledImage becomes UnpressedImage.
    /// </summary>
    public class AnimationFrame {
        public readonly PoolIcon UnpressedImage;
        public readonly PoolIcon PressedImage;
        public readonly PoolIcon DisabledImage;

        public AnimationFrame( PoolIcon enabledImage, PoolIcon pressedImage, PoolIcon disabledImage) {
            this.UnpressedImage = enabledImage;
            this.PressedImage = pressedImage;
            this.DisabledImage = disabledImage;
        }
    }

    /// <summary>
    /// A basic push button that fires an event when pressed.
    /// </summary>
    public class PushButton : Control {
        /// <summary>
        /// Offset of this button's parent from the window coordinates.
        /// For transparent controls.
        /// </summary>
        int _OffsetX;
        int _OffsetY;

        /// <summary>
        /// Bitmaps of when the button is unpressed, pressed, and disabled
        /// The pressed and disabled images are optional.
        /// </summary>
        System.Drawing.Bitmap _UnpressedImage;
        System.Drawing.Bitmap _PressedImage;
        System.Drawing.Bitmap _DisabledImage;

        System.Drawing.Image _UnpressedImage2;
        System.Drawing.Image _PressedImage2;
        System.Drawing.Image _DisabledImage2;
        /// <summary>
        /// Left, top, width and height given as fractions of the rectangle the main image is drawn
        /// in. For example, (0.25, 0.25, 0.5, 0.5) over a 64x64 image drawn at the origin gives a
        /// 32x32 rectangle at (16, 16).
        /// </summary>
        RectangleF _Image2Bounds_relative;
        bool m_showImage2 = false;

        /// <summary>
        /// If true, the button stays pressed for any number
        /// of button clicks.
        /// </summary>
        bool _HoldDown;

        /// <summary>
        /// Whether the button is pressed or not
        /// For hold down mode only.
        /// </summary>
        bool _IsPressed;

        /// <summary>
        /// Whether the mouse is currently down.
        /// </summary>
        bool _MouseIsDown;

        /// <summary>
        /// Triggered when the button is clicked to indicate that the
        /// parent should take the proper action.
        /// </summary>
        public event EventHandler ButtonPressed;

        /// <summary>
        /// Called by parents to set the offset from the background image.
        /// It is the responsibility of this button to perform the actual graphics
        /// transformation.
        /// </summary>
        bool _IsPainted;
        /// <summary>
        /// The button is invalidated only after it has painted once; before that, the first paint
        /// already reads the new offset.
        /// </summary>
        public void SetOffset(int x, int y) {
            this._OffsetX = x;
            this._OffsetY = y;

            if(_IsPainted) {
                Invalidate();
            }
        }

        public PushButton() {
            // With these styles the control draws every pixel itself in OnPaint, and the empty
            // OnPaintBackground below skips erasing the background, so the copied background is
            // not overdrawn.
            SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);
            this._OffsetX = 0;
            this._OffsetY = 0;
            this._HoldDown = false;
            this._IsPressed = false;
            this._MouseIsDown = false;
            this.Width = 64;
            this.Height = 64;
            this._IsPainted = false;
        }

        /// <summary>
        /// Returns the appropriate cursor for a clickable location.
        /// </summary>
        public override System.Windows.Forms.Cursor Cursor {
            // Only the getter is overridden, so whatever cursor is assigned, reading the property
            // always gives the clickable cursor.
            get { return PCursors.Clickable(); }
        }

        /// <summary>
        /// Getters and setters for the unpressed image.
        /// </summary>
        public Bitmap UnpressedImage {
            get { return this._UnpressedImage; }
            // None of the image setters repaint the button; a new image shows at the next paint.
            // AnimatedPushButton calls Refresh itself after swapping images.
            set { this._UnpressedImage = value; }
        }

        /// <summary>
        /// Getters and setters for the pressed image.
        /// </summary>
        public Bitmap PressedImage {
            get { return this._PressedImage; }
            set { this._PressedImage = value; }
        }

        /// <summary>
        /// Getters and setters for the disabled image.
        /// </summary>
        public Bitmap DisabledImage {
            get { return this._DisabledImage; }
            set { this._DisabledImage = value; }
        }

        /// <summary>
        /// Getters and setters for the hold down behavior.
        /// </summary>
        public bool HoldDown {
            get { return this._HoldDown; }
            set { this._HoldDown = value; }
        }

        /// <summary>
        /// Gets or sets the pressed state of the button.
        /// </summary>
        public bool IsPressed {
            get { return this._IsPressed; }
            // Changing the pressed state here does not repaint the button either.
            set { this._IsPressed = value; }
        }

        [DefaultValue( false)]
        public bool _ShowImage2 {
            get { return m_showImage2; }
            set {
                var change = m_showImage2 != value;
                m_showImage2 = value;
                if( change) OnShowImage2Changed();
            }
        }

        /// <summary>
        /// The images are only stored. They are drawn only while _ShowImage2 is true and the image
        /// for the current state is not null, and nothing is repainted until the next paint or a
        /// change to _ShowImage2.
        /// </summary>
        public void SetImage2( Image unpressed, Image pressed, Image disabled, RectangleF bounds_relative) {
            this._UnpressedImage2 = unpressed;
            this._PressedImage2 = pressed;
            this._DisabledImage2 = disabled;
            this._Image2Bounds_relative = bounds_relative;
        }

        void OnShowImage2Changed() {
            this.Refresh();
        }
        
        /// <summary>
        /// The following three methods implement mouse logic.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e) {
            try {
                // In hold-down mode a click on a pressed button releases it. The following
                // mouse-up then finds the button unpressed and raises no ButtonPressed, so only
                // clicks that press the button fire the event.
                if(this._HoldDown == true && this._IsPressed == true) {
                    this._IsPressed = false;
                } else {
                    this._IsPressed = true;
                }

                this.Invalidate();
                this._MouseIsDown = true;
            } catch(Exception exc) {
                if( DefaultExceptionHandler.Handle( exc)) throw;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e) {
            try {
                // Fires only for a press that began on this button. In normal mode the button is
                // released and invalidated before ButtonPressed is raised, so handlers run with
                // IsPressed already false.
                if(this._IsPressed == true && this._MouseIsDown == true) {
                    if(this._HoldDown == false) {
                        this._IsPressed = false;
                        this.Invalidate();
                    }
                    if(ButtonPressed != null) ButtonPressed(this, e);
                    this._MouseIsDown = false;
                }
            } catch(Exception exc) {
                if( DefaultExceptionHandler.Handle( exc)) throw;
            }
        }

        /// <summary>
        /// Dragging off a held button counts as a press and fires ButtonPressed once. The later
        /// mouse-up finds the mouse no longer down and does not fire it again.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e) {
            try {
                if(this._IsPressed == true && this._MouseIsDown == true) {
                    if(this._HoldDown == false) {
                        this._IsPressed = false;
                        this.Invalidate();
                    }
                    // Mouse-leave carries no mouse data, so the event gets plain EventArgs;
                    // handlers cannot rely on MouseEventArgs.
                    if(ButtonPressed != null) ButtonPressed(this, new EventArgs());
                    this._MouseIsDown = false;
                }
            } catch(Exception exc) {
                if( DefaultExceptionHandler.Handle( exc)) throw;
            }
        }

        /// <summary>
        /// Paint the pressed or unpressed button image, as needed.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            // The HDC is released before any drawing through e.Graphics, because a Graphics object
            // cannot be used while its HDC is held.
            IntPtr DestinationDC = e.Graphics.GetHdc();
            IntPtr SourceDC = GDI.CreateCompatibleDC(DestinationDC);
            IntPtr hOldBitmap = GDI.SelectObject(SourceDC, ImageLib.Bitmaps.hUniversal_Background);
            // The source point is the button's location plus the parent offset. For example, a
            // button at (100, 40) with offset (10, 5) copies from (110, 45) in the background, so
            // it matches what the parent shows around it.
            GDI.BitBlt(DestinationDC, 0, 0, this.Width, this.Height, SourceDC, this.Location.X + this._OffsetX, this.Location.Y + this._OffsetY, GDI.TernaryRasterOperations.SRCCOPY);
            GDI.SelectObject(SourceDC, hOldBitmap);
            GDI.DeleteDC(SourceDC);
            e.Graphics.ReleaseHdc();

            Bitmap img1;
            Image img2;
            // A disabled button with no DisabledImage falls back to the unpressed pair, so
            // _DisabledImage2 is used only when DisabledImage is set. An enabled, pressed button
            // with no PressedImage gets a null main image and shows only the background.
            if(this.Enabled) {
                if(this._IsPressed) {
                    img1 = this._PressedImage;
                    img2 = this._PressedImage2;
                } else {
                    img1 = this._UnpressedImage;
                    img2 = this._UnpressedImage2;
                }
            } else if(this._DisabledImage != null) {
                img1 = this._DisabledImage;
                img2 = this._DisabledImage2;
            } else {
                img1 = this._UnpressedImage;
                img2 = this._UnpressedImage2;
            }
            bool hasImg2 = this._ShowImage2 && img2 != null;

            // If there is no main image, the second image is skipped too, because every layout
            // places it relative to the main image.
            if (img1 != null) {

                switch( this.BackgroundImageLayout) {
                case ImageLayout.Center: {
                    // Integer division centres the image. For example, a 50-pixel image in a
                    // 64-pixel button gives x = 7; an image larger than the button gets a negative
                    // offset and is cropped on both sides.
                    int x = (this.Width - img1.Width) / 2;
                    int y = (this.Height - img1.Height) / 2;
                    e.Graphics.DrawImage( img1, x, y);
                    if( hasImg2) {
                        var r = new Rectangle(x + (int) (img1.Width  * this._Image2Bounds_relative.Left),
                                              y + (int) (img1.Height * this._Image2Bounds_relative.Top),
                                              (int) (img1.Width  * this._Image2Bounds_relative.Width),
                                              (int) (img1.Height * this._Image2Bounds_relative.Height));
                        e.Graphics.DrawImage( img2, r);
                    }
                } break;
                case ImageLayout.Stretch: {
                    // The main image is scaled to fill the button, and the second image's bounds
                    // are fractions of the button's size.
                    var r1 = new Rectangle( Point.Empty, this.Size);
                    e.Graphics.DrawImage( img1, r1);
                    if( hasImg2) {
                        var r = new Rectangle( (int) (this.Width  * this._Image2Bounds_relative.Left),
                                               (int) (this.Height * this._Image2Bounds_relative.Top),
                                               (int) (this.Width  * this._Image2Bounds_relative.Width),
                                               (int) (this.Height * this._Image2Bounds_relative.Height));
                        e.Graphics.DrawImage( img2, r);
                    }
                } break;
                case ImageLayout.Zoom: {

                    int w2, h2;
                    // The image is scaled to the button's shorter side with its aspect ratio kept,
                    // and placed at the top-left corner, not centred. For example, a 32x32 image
                    // in an 80x60 button gives h2 = 60 and w2 = round(32 / 32 * 60) = 60.
                    if( this.Width <= this.Height) {
                        w2 = this.Width;
                        h2 = (int) Math.Round( (double)img1.Height / img1.Width * w2);
                    } else {
                        h2 = this.Height;
                        w2 = (int) Math.Round( (double)img1.Width / img1.Height * h2);
                    }

                    var r1 = new Rectangle( 0, 0, w2, h2);
                    e.Graphics.DrawImage( img1, r1);
                    if( hasImg2) {
                        var r = new Rectangle( (int) (w2 * this._Image2Bounds_relative.Left),
                                               (int) (h2 * this._Image2Bounds_relative.Top),
                                               (int) (w2 * this._Image2Bounds_relative.Width),
                                               (int) (h2 * this._Image2Bounds_relative.Height));
                        e.Graphics.DrawImage( img2, r);
                    }
                } break;
                // The image is drawn once at its natural size at the top-left corner; Tile is
                // treated the same as None.
                case ImageLayout.None:
                case ImageLayout.Tile:
                default:
                    e.Graphics.DrawImage( img1, 0, 0);
                    if( hasImg2) {
                        var r = new Rectangle( (int) (img1.Width  * this._Image2Bounds_relative.Left),
                                               (int) (img1.Height * this._Image2Bounds_relative.Top),
                                               (int) (img1.Width  * this._Image2Bounds_relative.Width),
                                               (int) (img1.Height * this._Image2Bounds_relative.Height));
                        e.Graphics.DrawImage( img2, r);
                    }
                    break;
                }
            }

            // Once this is set, SetOffset starts invalidating the button.
            this._IsPainted = true;
        }

        /// <summary>
        /// Disable the background paint routine, since it
        /// fills in the background with the form's backcolor,
        /// which is different for some overviews.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent) {
        }
    }

    public class AnimatedPushButton : PushButton {
        /// <summary>
        /// The interval of the Windows Forms timer, in milliseconds, between frame steps.
        /// </summary>
        public int UpdateInterval {
            get { return m_timer.Interval; }
            set { m_timer.Interval = value; }
        }
        /// <summary>
        /// Starts or stops the timer. On an actual change, OnAnimationEnabledChanged switches at
        /// once between the frame list and the static frame. It must be set on the UI thread;
        /// SetAnimationEnabled handles calls from other threads.
        /// </summary>
        public bool AnimationEnabled {
            get { return m_timer.Enabled; }
            set {
                var change = AnimationEnabled != value;
                m_timer.Enabled = value;
                if( change) OnAnimationEnabledChanged();
            }
        }
        public void SetAnimationEnabled( bool enabled) {
            // From another thread the call is queued with BeginInvoke and returns before the
            // change has been applied.
            if( InvokeRequired) { BeginInvoke( new Action<bool>( SetAnimationEnabled), enabled); return; }
            this.AnimationEnabled = enabled;
        }

        readonly Timer m_timer = new Timer();
        readonly List<AnimationFrame> m_frames = new List<AnimationFrame>();
        AnimationFrame m_staticFrame;

        public AnimatedPushButton() {
            m_timer.Tick += Event_Timer_Tick;
        }

        /// <summary>
        /// Neither repaints nor resets the index. While animating, GetCurrentFrame then returns
        /// null, so the current images stay until frames are added again, and the next step wraps
        /// the index to 0.
        /// </summary>
        public void ClearFrames() {
            this.m_frames.Clear();
        }

        /// <summary>
        /// Index of the frame the next NextFrame call will show; it is advanced only while
        /// animation is on.
        /// </summary>
        int ndxNextFrame = 0;
        /// <summary>
        /// Nesting depth of BeginUpdateFrames calls; image swaps happen only while it is zero.
        /// </summary>
        int m_ctrUpdateFrames = 0;

        /// <summary>
        /// Not marshalled to the UI thread, while EndUpdateFrames is, so a decrement from another
        /// thread runs later. Begin and End calls must balance, or images stop changing.
        /// </summary>
        public void BeginUpdateFrames() {
            m_ctrUpdateFrames++;
        }

        public void EndUpdateFrames() {
            if( InvokeRequired) { BeginInvoke( new System.Action( EndUpdateFrames)); return; }

            m_ctrUpdateFrames--;
            // Only the outermost end applies the images. For example, Begin, Begin, End leaves the
            // count at 1 and does nothing; the second End brings it to 0 and shows the current
            // frame.
            if( m_ctrUpdateFrames == 0) {
                NextFrame();
                Refresh();
            }
        }

        /// <summary>
        /// The static frame is shown whenever animation is off.
        /// </summary>
        public void SetStaticImage( PoolIcon enabledImage, PoolIcon pressedImage, PoolIcon disabledImage) {
            m_staticFrame = new AnimationFrame( enabledImage, pressedImage, disabledImage);
            if( m_ctrUpdateFrames == 0) {
                NextFrame();
                Refresh();
            }
        }

        /// <summary>
        /// Each add outside an update block calls NextFrame, which also moves the index while
        /// animating. Adding several frames between BeginUpdateFrames and EndUpdateFrames applies
        /// them with a single step.
        /// </summary>
        public void AddFrameImage( PoolIcon enabledImage, PoolIcon pressedImage, PoolIcon disabledImage) {
            m_frames.Add( new AnimationFrame( enabledImage, pressedImage, disabledImage));
            if( m_ctrUpdateFrames == 0) {
                NextFrame();
                Refresh();
            }
        }

        /// <summary>
        /// Shows the current frame's images when visibility changes, since timer ticks skip frame
        /// steps while the button is hidden.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e) {
            if( m_ctrUpdateFrames == 0) {
                NextFrame();
                Refresh();
            }
            base.OnVisibleChanged(e);
        }

        protected virtual void OnAnimationEnabledChanged() {
            if( m_ctrUpdateFrames == 0) {
                NextFrame();
                Refresh();
            }
        }

        /// <summary>
        /// While animating, returns the frame at ndxNextFrame, or null if the index is out of
        /// range, as with an empty list. Otherwise returns the static frame, which is null until
        /// SetStaticImage is called.
        /// </summary>
        AnimationFrame GetCurrentFrame() {
            if( this.AnimationEnabled) {
                if( this.ndxNextFrame >= 0 && this.ndxNextFrame < this.m_frames.Count) {
                    return this.m_frames[this.ndxNextFrame];
                } else {
                    return null; // should never get here in theory...
                }
            } else {
                return this.m_staticFrame;
            }
        }

        /// <summary>
        /// Loads the current frame's three icons and replaces only the images whose instance
        /// differs. It returns true only when a replaced image is the one that shows for the
        /// current Enabled and IsPressed state. The index then moves on and wraps; for example,
        /// with 3 frames an index of 2 becomes 0. The index moves even during an update block, when
        /// no images are swapped.
        /// </summary>
        bool NextFrame() {

            bool forceUpdate = false;

            var frame = GetCurrentFrame();

            if( frame != null && m_ctrUpdateFrames == 0) {

                var newImgPressed = (Bitmap) IconPool.getImage( frame.PressedImage);
                var newImgUnpressed = (Bitmap) IconPool.getImage( frame.UnpressedImage);
                var newImgDisabled = (Bitmap) IconPool.getImage( frame.DisabledImage);

                // The comparison is by reference, so a different Bitmap object with the same
                // pixels still counts as a change.
                bool pressedChanged  = !object.ReferenceEquals( this.PressedImage,  newImgPressed);
                bool unpressedChanged= !object.ReferenceEquals( this.UnpressedImage, newImgUnpressed);
                bool disabledChanged = !object.ReferenceEquals( this.DisabledImage, newImgDisabled);

                if( pressedChanged) {
                    this.PressedImage = newImgPressed;
                    if( this.IsPressed && this.Enabled)
                        forceUpdate = true;
                }
                if( unpressedChanged) {
                    this.UnpressedImage = newImgUnpressed;
                    if( !this.IsPressed && this.Enabled)
                        forceUpdate = true;
                }
                if( disabledChanged) {
                    this.DisabledImage = newImgDisabled;
                    if( !this.Enabled)
                        forceUpdate = true;
                }
            }

            if( this.AnimationEnabled) {
                int numFrames = m_frames.Count;
                ndxNextFrame++;
                if( ndxNextFrame >= numFrames) ndxNextFrame = 0;
            }

            return forceUpdate;
        }

        private void Event_Timer_Tick(object sender, EventArgs e) {
            try {
                // Hidden buttons skip the step entirely, because the && short-circuits, so the
                // index does not advance. Refresh runs only when the visible image changed.
                if( Visible && NextFrame()) {
                    Refresh();
                }
            } catch(Exception exc) {
                if( DefaultExceptionHandler.Handle( exc)) throw;
            }
        }

        private bool disposed = false;
        /// <summary>
        /// The disposed flag makes the timer cleanup run once. The timer is unhooked and disposed
        /// only on the dispose path, not from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if( !disposed) {
                if( disposing) {
                    m_timer.Tick -= Event_Timer_Tick;
                    m_timer.Dispose();
                }
                
                disposed = true;
            }
            base.Dispose(disposing);
        }
    }
}
