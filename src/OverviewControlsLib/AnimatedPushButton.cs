/*
 * Animates a push button by swapping its pressed, unpressed and disabled bitmaps from a list of
 * frames on each timer tick, or from one static frame while animation is off. Callers add frames
 * or set the static frame, optionally between BeginUpdateFrames and EndUpdateFrames so the images
 * are applied once at the end. Every change then goes through NextFrame, which resolves the
 * frame's pool icons to bitmaps, hands them to the base PushButton and advances the frame index.
 * The timer, the frame list, the static frame and the update counter are shared by all of these
 * paths.
 */
using Misc;
using Misc.GUI;
using Misc.Exceptions;
using ImageLib;
using ImageLib.Utility;
using IntellispecResources;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace OverviewControlsLib {
    /// <summary>
    /// Holds the three pool icons that make up one look of the button; they are turned into bitmaps
    /// only when NextFrame applies the frame.
    /// </summary>
    public class AnimationFrame {
        public readonly PoolIcon UnpressedImage;
        public readonly PoolIcon PressedImage;
        public readonly PoolIcon DisabledImage;

        /// <summary>
        /// The first argument becomes UnpressedImage, whatever its parameter is called.
        /// </summary>
        public AnimationFrame(PoolIcon enabledImage, PoolIcon pressedImage, PoolIcon disabledImage) {
            UnpressedImage = enabledImage;
            PressedImage = pressedImage;
            DisabledImage = disabledImage;
        }
    }
    public class AnimatedPushButton : PushButton {
        #region Properties/fields related to the timer.
        /// <summary>
        /// A WinForms timer, so Tick runs on the thread that owns the control and can touch it
        /// directly.
        /// </summary>
        private readonly Timer m_timer = new Timer();
        /// <summary>
        /// Frames shown in order while animation is on; an empty list makes GetCurrentFrame return
        /// null, so the button keeps its last images.
        /// </summary>
        private readonly List<AnimationFrame> m_frames = new List<AnimationFrame>();
        /// <summary>
        /// Frame used whenever animation is off; null until SetStaticImage is called.
        /// </summary>
        private AnimationFrame m_staticFrame;
        /// <summary>
        /// Index of the frame NextFrame applies next; it wraps to 0 after the last frame and is not
        /// reset by ClearFrames, which relies on the range check in GetCurrentFrame.
        /// </summary>
        int ndxNextFrame;
        /// <summary>
        /// Nesting depth of BeginUpdateFrames calls; while above zero, NextFrame swaps no images
        /// and the add and set methods skip their refresh.
        /// </summary>
        int m_ctrUpdateFrames = 0;

        /// <summary>
        /// Milliseconds between frames; the WinForms timer rejects values below 1 with an
        /// ArgumentOutOfRangeException.
        /// </summary>
        public int UpdateInterval {
            get {
                return m_timer.Interval;
            }
            set {
                m_timer.Interval = value;
            }
        }
        public bool AnimationEnabled {
            get {
                return m_timer.Enabled;
            }
            set {
                // The old state is read before the timer changes, so OnAnimationEnabledChanged
                // runs only on a real transition.
                bool animationStateChanged = AnimationEnabled != value;

                m_timer.Enabled = value;

                if(animationStateChanged) {
                    OnAnimationEnabledChanged();
                }
            }
        }
        #endregion

        /// <summary>
        /// Callable from a worker thread: off the owning thread it queues itself with BeginInvoke
        /// and returns at once, so the change happens later on the UI thread.
        /// </summary>
        public void SetAnimationEnabled(bool enabled) {
            if (InvokeRequired == true) {
                Action<bool> BLL = new Action<bool>(SetAnimationEnabled);
                BeginInvoke(BLL, enabled);
            } // if we're not on the same thread that created the control then begin an asynchronous invoke
            else {
                AnimationEnabled = enabled;
                
            } // if we're on the same thread that created the control then we do the actual work.
        }

        public AnimatedPushButton() {
            m_timer.Tick += Event_Timer_Tick;
        }
        #region Clean-up code
        /// <summary>
        /// Reached through PushButton's Dispose path; the handler is unhooked and the timer
        /// disposed before the base cleanup runs, so no tick reaches a disposed control.
        /// </summary>
        protected override void Cleanup() {
            m_timer.Tick -= Event_Timer_Tick;
            m_timer.Dispose();
            base.Cleanup();
        }
        #endregion
        /// <summary>
        /// Removes frames without refreshing or resetting the index; the current bitmaps stay on
        /// screen until a later NextFrame finds a frame.
        /// </summary>
        public void ClearFrames() {
            m_frames.Clear();
        }
        /// <summary>
        /// Each call must be matched by EndUpdateFrames; with nested pairs the frame is applied
        /// only when the outermost pair closes.
        /// </summary>
        public void BeginUpdateFrames() {
            ++m_ctrUpdateFrames;
        }
        public void EndUpdateFrames() {
            // Marshalled to the UI thread because reaching zero paints the control.
            if(this.InvokeRequired) {
                BeginInvoke(new Action(EndUpdateFrames));
                return;
            }
            --m_ctrUpdateFrames;
            if(m_ctrUpdateFrames == 0) {
                NextFrame();
                this.Refresh();
            }
        }
        /// <summary>
        /// Replaces the static frame; it shows at once only when animation is off and no update is
        /// open, since NextFrame reads the frame list while animating.
        /// </summary>
        public void SetStaticImage(PoolIcon enabledImage, PoolIcon pressedImage, PoolIcon disabledImage) {
            m_staticFrame = new AnimationFrame(enabledImage, pressedImage, disabledImage);
            if (m_ctrUpdateFrames == 0) {
                NextFrame();
                this.Refresh();
            }
        }
        /// <summary>
        /// Appends a frame; outside an update each add also calls NextFrame, which moves the index
        /// forward one step as a side effect.
        /// </summary>
        public void AddFrameImage(PoolIcon enabledImage, PoolIcon pressedImage, PoolIcon disabledImage) {
            m_frames.Add(new AnimationFrame(enabledImage, pressedImage, disabledImage));
            if (m_ctrUpdateFrames == 0) {
                NextFrame();
                this.Refresh();
            }
        }
        
        /// <summary>
        /// Applies the current frame when visibility changes, because timer ticks skip NextFrame
        /// while the control is hidden.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e) {
            if(this.m_ctrUpdateFrames == 0) {
                NextFrame();
                this.Refresh();
            }
            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// Switching modes changes which frame GetCurrentFrame returns, so the new frame is applied
        /// and painted at once instead of waiting for the next tick.
        /// </summary>
        protected virtual void OnAnimationEnabledChanged() {
            if (m_ctrUpdateFrames == 0) {
                NextFrame();
                this.Refresh();
            }
        }

        /// <summary>
        /// Returns the indexed frame while animating, or null if the index is outside the list;
        /// otherwise returns the static frame, which can also be null.
        /// </summary>
        private AnimationFrame GetCurrentFrame() {
            if(this.AnimationEnabled) {
                // If we're doing animation then get the frame at the current index.
                if (ndxNextFrame >= 0 && ndxNextFrame < m_frames.Count) {
                    return m_frames[ndxNextFrame];
                }
                else {
                    return null;
                }
            }
            else {
                // If we're not doing animation then return a static image.
                return this.m_staticFrame;
            }
        }
        /// <summary>
        /// Copies the current frame into the base images, reports whether the state now on screen
        /// changed, then advances the index when animating. Example with three frames: index 2
        /// applies frame 2, becomes 3 and wraps to 0. Timer ticks advance the index even during an
        /// open update, when no images are swapped.
        /// </summary>
        private bool NextFrame() {
            bool bRefreshRequired = false;

            AnimationFrame currentFrame = GetCurrentFrame();
            if(currentFrame != null && m_ctrUpdateFrames == 0) {
                IconPool.getImage(currentFrame.UnpressedImage);

                // Get the new images.
                Bitmap pressedImage = (Bitmap)IconPool.getImage(currentFrame.PressedImage);
                Bitmap unpressedImage = (Bitmap)IconPool.getImage(currentFrame.UnpressedImage);
                Bitmap disabledImage = (Bitmap)IconPool.getImage(currentFrame.DisabledImage);

                // Check if any of the images have changed.
                bool pressedChanged = !ReferenceEquals(this.PressedImage, pressedImage);
                bool unpressedChanged = !ReferenceEquals(this.UnpressedImage, unpressedImage);
                bool disabledChanged = !ReferenceEquals(this.DisabledImage, disabledImage);
            
                // Swap in the new images.
                if (pressedChanged == true) {
                    this.PressedImage = pressedImage;

                    // Refresh the control if the button is currently pressed, otherwise do nothing.
                    if (this.IsPressed == true && this.Enabled == true) {
                        bRefreshRequired = true;
                    }
                }
                if (unpressedChanged == true) {
                    this.UnpressedImage = unpressedImage;

                    // Refresh the control if the button is not currently pressed, otherwise do nothing.
                    if (this.IsPressed == false && this.Enabled == true) {
                        bRefreshRequired = true;
                    }
                }
                if (disabledChanged == true) {
                    this.DisabledImage = disabledImage;

                    // Refresh the control only if there's a chance it can be seen.
                    if (this.Enabled == false) {
                        bRefreshRequired = true;
                    }
                }
            }

            // Update the frame index if we're in animation mode.
            if (this.AnimationEnabled == true) {
                int ctFrames = m_frames.Count;
                ++ndxNextFrame;
                // With an empty list ctFrames is 0, so the index goes to 1 and straight back to 0.
                if(ndxNextFrame >= ctFrames) {
                    ndxNextFrame = 0;
                }
            }

            return bRefreshRequired;
        }
        /// <summary>
        /// Repaints only when NextFrame reports a visible change, whereas the add and set paths
        /// always refresh.
        /// </summary>
        private void Event_Timer_Tick(object sender, EventArgs e) {
            try {
                if (this.Visible == true) {
                    if (NextFrame() == true) {
                        this.Refresh();
                    }
                }
            }
            catch (Exception ex) {
                // The exception is swallowed unless the shared handler returns true, in which case
                // it is rethrown out of the tick.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
            }
        }
    }
}
