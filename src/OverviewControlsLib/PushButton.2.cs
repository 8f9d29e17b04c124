/*
 * Draws an owner-painted button: each paint copies the slice of a shared background bitmap that
 * lies under the control, then draws the pressed, unpressed or disabled image over it. Mouse
 * handling sets IsPressed and raises ButtonPressed on release, or when the pointer leaves while
 * held; with HoldDown the button toggles instead. The image and state setters do not repaint, so
 * code that changes them must invalidate or refresh the control itself. Disposal runs the
 * overridable Cleanup hook and skips it once a call has completed without throwing.
 */
using Misc;
using Misc.GUI;
using Misc.Exceptions;
using ImageLib;
using ImageLib.Utility;
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;

namespace OverviewControlsLib {
    /// <summary>
    /// Encapsulates a push button control.
    /// </summary>
    public class PushButton : Control {

        //fields
        int _OffsetX;
        int _OffsetY;
        Bitmap _UnpressedImage;
        Bitmap _PressedImage;
        Bitmap _DisabledImage;
        bool _HoldDown;
        bool _IsPressed;
        /// <summary>
        /// Set by a left press and cleared by a release or leave that raises ButtonPressed; it
        /// keeps OnMouseUp and OnMouseLeave from acting on a press that began elsewhere.
        /// </summary>
        bool _MouseIsDown;
        /// <summary>
        /// False until the first OnPaint; SetOffset checks it so it does not invalidate before the
        /// control has been drawn.
        /// </summary>
        bool _IsPainted;
        /// <summary>
        /// True only after Cleanup returned without throwing, so a failed cleanup is tried again on
        /// the next Dispose.
        /// </summary>
        private bool m_cleanupDone = false;

        /// <summary>
        /// Shifts which part of the shared background is copied behind the button; see OnPaint.
        /// </summary>
        public void SetOffset(int x, int y) {
            _OffsetX = x;
            _OffsetY = y;
            if (_IsPainted) {
                this.Invalidate();
            }
        }

        public PushButton()
            : base() {
            // UserPaint and AllPaintingInWmPaint route all drawing through OnPaint, and Opaque
            // skips erasing the background first, since OnPaint covers the client area with the
            // background copy.
            SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);
            _OffsetX = 0;
            _OffsetY = 0;
            _HoldDown = false;
            _IsPressed = false;
            _MouseIsDown = false;
            // Default size 64 by 64 pixels; images are drawn from the top-left corner at their own
            // size, not stretched to the control.
            Width = 64;
            Height = 64;
            _IsPainted = false;
        }

        /// <summary>
        /// Only the getter is overridden, so assigning Cursor does not change the cursor this
        /// property returns.
        /// </summary>
        public override Cursor Cursor {
            get {
                return PCursors.Clickable();
            }
        }

        /// <summary>
        /// Gets/sets the image that will represent the control when the button is not pressed.
        /// </summary>
        public Bitmap UnpressedImage {
            get {
                return _UnpressedImage;
            }
            // Stores the bitmap without repainting, as do the other image and state setters.
            set {
                _UnpressedImage = value;
            }
        }

        /// <summary>
        /// Gets/sets the image that will represent the control when the button is pressed.
        /// </summary>
        public Bitmap PressedImage {
            get {
                return _PressedImage;
            }
            set {
                _PressedImage = value;
            }
        }

        /// <summary>
        /// Gets/sets the image that will represent the control when the button is disabled.
        /// </summary>
        public Bitmap DisabledImage {
            get {
                return _DisabledImage;
            }
            set {
                _DisabledImage = value;
            }
        }

        /// <summary>
        /// Gets/sets whether or not the button stays pressed after it is clicked.
        /// </summary>
        public bool HoldDown {
            get {
                return _HoldDown;
            }
            set {
                _HoldDown = value;
            }
        }

        /// <summary>
        /// Gets/sets whether or not the button has the appearance of being pressed.
        /// </summary>
        public bool IsPressed {
            get {
                return _IsPressed;
            }
            set {
                _IsPressed = value;
            }
        }

        /// <summary>
        /// Occurs when the button has been clicked.
        /// </summary>
        public event EventHandler ButtonPressed;

        /// <summary>
        /// Only the left button counts. With HoldDown each press flips IsPressed, so the button
        /// toggles; otherwise a press always sets it.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e) {
            try {
                if (e.Button == MouseButtons.Left) {
                    if (HoldDown && IsPressed) {
                        IsPressed = false;
                    }
                    else {
                        IsPressed = true;
                    }
                    Invalidate();
                    _MouseIsDown = true;
                }
            }
            catch (Exception ex) {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e) {
            try {
                // Because IsPressed must be true, a HoldDown press that just released the button
                // raises no ButtonPressed on mouse up.
                if (e.Button == MouseButtons.Left && IsPressed && _MouseIsDown) {
                    // Without HoldDown the button springs back on release; with it the pressed
                    // look stays until the next press.
                    if (HoldDown == false) {
                        IsPressed = false;
                        Invalidate();
                    }
                    if (ButtonPressed != null) {
                        ButtonPressed(this, new EventArgs());
                    }
                    _MouseIsDown = false;
                }
            }
            catch (Exception ex) {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        protected override void OnMouseLeave(EventArgs e) {
            try {
                // Leaving while the left button is held counts as a release: the button springs
                // back and ButtonPressed is still raised.
                if (IsPressed && _MouseIsDown) {
                    if (HoldDown == false) {
                        IsPressed = false;
                        Invalidate();
                    }
                    if (ButtonPressed != null) {
                        ButtonPressed(this, new EventArgs());
                    }
                    _MouseIsDown = false;
                }
            }
            catch (Exception ex) {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        protected override void OnPaint(PaintEventArgs e) {
            // Blit in the background.  All the graphics in this window will be
            // layed over the background image.
            IntPtr oHdc = e.Graphics.GetHdc();
            IntPtr pPrevBitmap, pBackgroundHDC;
            pBackgroundHDC = GDI.CreateCompatibleDC(oHdc);
            pPrevBitmap = GDI.SelectObject(pBackgroundHDC, ImageLib.Bitmaps.hUniversal_Background);
            // The source point is the control's Location plus the offset, so the copy is the part
            // of the background under the button in its parent's coordinates. Example: Location
            // (100, 40) with offset (0, 20) copies Width by Height pixels starting at (100, 60).
            GDI.BitBlt(oHdc, 0, 0, Width, Height, pBackgroundHDC, Location.X + _OffsetX, Location.Y + _OffsetY, GDI.TernaryRasterOperations.SRCCOPY);
            // The memory DC's original bitmap is selected back before DeleteDC, as GDI requires,
            // which leaves the shared background bitmap detached and intact.
            GDI.SelectObject(pBackgroundHDC, pPrevBitmap);
            GDI.DeleteDC(pBackgroundHDC);
            e.Graphics.ReleaseHdc();

            // Blit in the graphics for the button in the appropriate pressed state.
            if (Enabled == true) {
                if (IsPressed == true) {
                    if (_PressedImage != null) {
                        e.Graphics.DrawImage(_PressedImage, 0, 0);
                    }
                }
                else {
                    if (_UnpressedImage != null) {
                        e.Graphics.DrawImage(_UnpressedImage, 0, 0);
                    }
                }
            }
            else {
                // A disabled button without DisabledImage falls back to the unpressed image.
                if (DisabledImage != null) {
                    if (_DisabledImage != null) {
                        e.Graphics.DrawImage(_DisabledImage, 0, 0);
                    }
                }
                else if (_UnpressedImage != null) {
                    e.Graphics.DrawImage(_UnpressedImage, 0, 0);
                }
            }

            _IsPainted = true;
        }

        /// <summary>
        /// Empty, so no separate erase pass runs; OnPaint draws the background itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent) {
            // We do our painting in the OnPaint event.  Don't paint here.
        }

        /// <summary>
        /// Override to release resources; called from Dispose before the base Control is disposed,
        /// and not again once a call has completed.
        /// </summary>
        protected virtual void Cleanup() {
        
        }

        /// <summary>
        /// Runs Cleanup until one call completes; an exception goes to the shared handler and is
        /// rethrown only when the handler returns true.
        /// </summary>
        private void Cleanup_() {
            if (m_cleanupDone == false) {
                try {
                    this.Cleanup();
                    this.m_cleanupDone = true;
                }
                catch (Exception ex) {
                    if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
                }
            }
        }

        protected override void Dispose(bool disposing) {
            // Runs for both values of disposing, before the base disposal.
            Cleanup_();
            base.Dispose(disposing);
        }
    }
}
