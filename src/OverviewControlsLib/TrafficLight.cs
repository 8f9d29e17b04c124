/*
 * A clickable picture box that shows an online or offline traffic light in one of three sizes and
 * lets the user toggle between them. A permitted left press shows a pressed image; the next mouse
 * up or mouse leave calls ChangeState. ChangeState asks ConfirmGoOnOrOffLine, flips the state,
 * raises GoOnline or GoOffline and restores the normal image. Setting IsOnline or OnLineState from
 * code redraws the image without raising those events. Caught exceptions go to
 * DefaultExceptionHandler and are rethrown only when it returns true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Misc.Exceptions;
using Misc.Jalronex;
using Misc.GUI;

namespace OverviewControlsLib
{
    public class TrafficLight : TransPictureBox
    {
        public enum ImageSizes
        {
            Small,
            Large,
            ExtraLarge
        };

        /// <summary>
        /// Holds the finer state. _IsOnline is the boolean that actually picks images and decides
        /// which toggle a click attempts.
        /// </summary>
        private OnlineState m_onlineState;

        private bool _IsOnline;
        private ImageSizes _ImageSize;
        /// <summary>
        /// Set only when a left press was permitted and drew the pressed image. ChangeState does
        /// nothing unless it is set, so a refused press or a plain mouse leave never toggles.
        /// </summary>
        private bool _MouseIsDown;
        private bool _OnlineEnable;
        private bool _OfflineEnable;

        public TrafficLight()
        {
            _MouseIsDown = false;
            _IsOnline = false;
            _OnlineEnable = true;
            _OfflineEnable = true;
            // Goes through the property so that Size and the initial image, offline at the large
            // size, are applied.
            ImageSize = ImageSizes.Large;
        }

        public override Cursor Cursor
        {
            get
            {
                // The getter ignores any assigned cursor and always returns the clickable one.
                return PCursors.Clickable();
            }
        }

        public event EventHandler GoOnline;
        public event EventHandler GoOffline;
        public event EventHandler PermissionNeeded;
        public event ConfirmGoOnOrOffLine ConfirmGoOnOrOffLine;

        /// <summary>
        /// b is the state the control would switch to, so true means going online. With no
        /// subscriber the change is allowed.
        /// </summary>
        private Boolean UserConfirmChangeState()
        {
            var b = !_IsOnline;

            return (ConfirmGoOnOrOffLine == null || ConfirmGoOnOrOffLine(this, b));
        }

        public bool IsOnline
        {
            set
            {
                // Returning early skips a redundant redraw, and it also leaves m_onlineState
                // untouched when the boolean does not change.
                if (value == _IsOnline)
                {
                    return;
                }
                _IsOnline = value;
                // This overwrites any finer state with plain Online or Offline. OnLineState
                // depends on this and restores its value afterwards.
                m_onlineState = _IsOnline ? OnlineState.Online : OnlineState.Offline;
                ChangeImage();
            }
            get
            {
                return _IsOnline;
            }
        }

        public OnlineState OnLineState
        {
            set
            {
                m_onlineState = value;

                // Only these four values move the boolean. Any other OnlineState value is stored
                // but leaves _IsOnline and the image as they were.
                if (m_onlineState.Equals(OnlineState.Offline) || m_onlineState.Equals(OnlineState.OfflineBusy))
                {
                    IsOnline = false;
                }
                if (m_onlineState.Equals(OnlineState.Online) || m_onlineState.Equals(OnlineState.OnlineSample))
                {
                    IsOnline = true;
                }
                // Reassigned because IsOnline may have replaced it. For example, setting
                // OfflineBusy while online: IsOnline = false stores Offline, and this line puts
                // OfflineBusy back.
                m_onlineState = value;
            }

            get
            {
                return m_onlineState;
            }
        }

        /// <summary>
        /// Write-only. It decides whether a user click may switch from offline to online, while
        /// OfflineEnable covers the reverse. OnMouseDown checks both.
        /// </summary>
        public bool OnlineEnable
        {
            set
            {
                _OnlineEnable = value;
            }
        }

        public bool OfflineEnable
        {
            set
            {
                _OfflineEnable = value;
            }
        }

        public ImageSizes ImageSize
        {
            set
            {
                _ImageSize = value;

                // Fixed pixel sizes for the three bitmap sets. An undefined enum value leaves Size
                // unchanged, and ChangeImage then selects no image.
                switch (value)
                {
                    case ImageSizes.Small:
                        Size = new Size(47, 95);
                        break;
                    case ImageSizes.Large:
                        Size = new Size(65, 127);
                        break;
                    case ImageSizes.ExtraLarge:
                        Size = new Size(95, 189);
                        break;
                }

                ChangeImage();
            }
            get
            {
                return _ImageSize;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    // The press is allowed only if the direction it would switch to is enabled.
                    // For example, when online with OfflineEnable false, no pressed image is drawn
                    // and PermissionNeeded is raised instead.
                    if ((_OnlineEnable && !_IsOnline) || (_OfflineEnable && _IsOnline))
                    {
                        switch (_ImageSize)
                        {
                            case ImageSizes.Small:
                                if (_IsOnline)
                                {
                                    Image = OverviewBitmaps.Online_SM_pressed;
                                }
                                else
                                {
                                    Image = OverviewBitmaps.Offline_SM_pressed;
                                }
                                break;
                            case ImageSizes.Large:
                                if (_IsOnline)
                                {
                                    Image = OverviewBitmaps.Online_LG_pressed;
                                }
                                else
                                {
                                    Image = OverviewBitmaps.Offline_LG_pressed;
                                }
                                break;
                            case ImageSizes.ExtraLarge:
                                if (_IsOnline)
                                {
                                    Image = OverviewBitmaps.Online_XL_pressed;
                                }
                                else
                                {
                                    Image = OverviewBitmaps.Offline_XL_pressed;
                                }
                                break;
                        }
                        Invalidate();
                        // Marks a pending press for ChangeState to complete on mouse up or mouse
                        // leave.
                        _MouseIsDown = true;
                    }
                    else
                    {
                        if (PermissionNeeded != null)
                            PermissionNeeded(this, new EventArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    ChangeState();
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            try
            {
                // Leaving the control also completes a pending press. Whichever of leave or up
                // runs first clears _MouseIsDown, and the other then finds nothing to do.
                ChangeState();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        /// <summary>
        /// Guards against re-entry when the confirm callback or a GoOnline or GoOffline handler
        /// causes another mouse event to call ChangeState. The nested call only repaints.
        /// </summary>
        private bool m_isChangingState = false;

        private void ChangeState()
        {
            if (m_isChangingState)
            {
                Refresh();
                return;
            }

            m_isChangingState = true;

            try
            {
                if (_MouseIsDown)
                {
                    // If the user declines, the state stays the same, but the pressed image is
                    // still replaced by the normal one below.
                    if (UserConfirmChangeState())
                    {
                        if (_IsOnline)
                        {
                            // The fields are set directly, bypassing the IsOnline setter and its
                            // redraw, so the image is redrawn once at the end. They are changed
                            // before the event so handlers see the new state.
                            _IsOnline = false;
                            m_onlineState = OnlineState.Offline;
                            if (GoOffline != null)
                                GoOffline(this, new EventArgs());
                        }
                        else
                        {
                            _IsOnline = true;
                            m_onlineState = OnlineState.Online;
                            if (GoOnline != null)
                                GoOnline(this, new EventArgs());
                            _IsOnline = true;
                        }
                    }
                    // Runs whether or not the change was confirmed, so a pressed image never stays
                    // on screen.
                    ChangeImage();
                    _MouseIsDown = false;
                    // Paints the invalidated area right away instead of waiting for the message
                    // loop.
                    Update();
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
            finally
            {
                // Clears the guard even when an exception is rethrown, so later clicks still work.
                m_isChangingState = false;
            }
        }

        private void ChangeImage()
        {
            try
            {
                // Picks the normal, unpressed bitmap from the current size and the boolean state.
                // The pressed variants are chosen only in OnMouseDown.
                switch (_ImageSize)
                {
                    case ImageSizes.Small:
                        if (_IsOnline)
                        {
                            Image = OverviewBitmaps.Online_SM;
                        }
                        else
                        {
                            Image = OverviewBitmaps.Offline_SM;
                        }
                        break;
                    case ImageSizes.Large:
                        if (_IsOnline)
                        {
                            Image = OverviewBitmaps.Online_LG;
                        }
                        else
                        {
                            Image = OverviewBitmaps.Offline_LG;
                        }
                        break;
                    case ImageSizes.ExtraLarge:
                        if (_IsOnline)
                        {
                            Image = OverviewBitmaps.Online_XL;
                        }
                        else
                        {
                            Image = OverviewBitmaps.Offline_XL;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }

            // Outside the try, so a repaint is still requested when the handler swallows an
            // exception from the bitmap lookup.
            Invalidate();
        }
    }
}
