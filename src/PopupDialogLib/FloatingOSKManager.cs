/*
 * Shows one floating on-screen keyboard for a set of registered input controls, moving it beside
 * whichever control was last clicked and hiding it when a mouse press lands outside both the
 * keyboard and that control. A click on a registered control creates the keyboard if needed, makes
 * that control the target, applies that control's settings, places the form and shows it, then
 * notifies the control's owner. Hiding keeps the form for reuse, while closing disposes it and
 * clears the keyboard so the next click builds a new one. Derived classes supply the keyboard, the
 * settings objects and the storage for the target control.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using Misc.Computer;
using Misc.Exceptions;
using Misc.GUI;

namespace PopupDialogLib
{
    /// <summary>
    /// Ensures that only ONE popup control is visible at any time,
    /// and takes care of placing it and hiding it via mouse listening.
    /// </summary>
    public abstract class FloatingOSKManager : IDisposable
    {

        /// <summary>
        /// Settings bag that derived managers extend; instances are copied before they are stored
        /// per control or as the default.
        /// </summary>
        public class OSKPopupSettings
        {
            public virtual OSKPopupSettings Copy()
            {
                // MemberwiseClone gives a shallow copy, so reference-typed fields in subclasses
                // stay shared with the original.
                return (OSKPopupSettings) this.MemberwiseClone();
            }
        }

        protected abstract OSKPopupSettings NewInputSettings();
        protected abstract void ApplySettings(OSKPopupSettings settings);
        protected abstract Control TargetControl { get; set; }

        #region Init

        /// <summary>
        /// Registered controls in registration order; UnregisterAll empties it from the front.
        /// </summary>
        private readonly List<Control> m_controls = new List<Control>();
        private readonly Dictionary<Control, IOSKNotify> m_ownerByControl = new Dictionary<Control, IOSKNotify>();
        /// <summary>
        /// Per-control settings; Unregister leaves these entries in place, so a control registered
        /// again gets its earlier settings back.
        /// </summary>
        private readonly Dictionary<Control, OSKPopupSettings> m_settingsByControl = new Dictionary<Control, OSKPopupSettings>();

        private IOSKPopup m_keyboard;

        protected IOSKPopup ThisKeyboard
        {
            get { return m_keyboard; }
        }

        protected abstract IOSKPopup NewKeyboard();

        /// <summary>
        /// Tells ShowKeyboard whether the current form still needs its first Show call with an
        /// owner; reset when that form closes.
        /// </summary>
        private bool m_shownOnce = false;

        private OSKPopupSettings DefaultInputSettings
        {
            // Hands out the stored default itself, not a copy, and only builds a fresh one if the
            // stored default is null.
            get { return m_defaultInputSettings ?? NewInputSettings(); }
        }

        private readonly Computer.MouseDownListener m_mouseDownListener = new Computer.MouseDownListener();

        readonly IWin32Window m_owner;

        public FloatingOSKManager(IWin32Window owner)
        {
            m_owner = owner;
            m_mouseDownListener.MouseDown += new EventHandler<Computer.MouseDownListener.EventArgs>(Event_MouseDownListener_MouseDown);
    
            m_defaultInputSettings = NewInputSettings();
        }

        #endregion

        #region Customization

        private OSKPopupSettings m_defaultInputSettings = null;

        protected void SetSettingsForControls(OSKPopupSettings settings, params Control[] ctrls)
        {
            if (ctrls.Length == 0)
            {
                // With no controls given, the settings become the new default for every control
                // that has no entry of its own.
                m_defaultInputSettings = settings.Copy();
            }
            foreach (Control ctrl in ctrls)
            {
                if (!m_settingsByControl.ContainsKey(ctrl))
                    m_settingsByControl.Add(ctrl, this.DefaultInputSettings);
                // The entry added just above is overwritten at once, so each listed control ends
                // up holding its own copy of settings.
                m_settingsByControl[ctrl] = settings.Copy();
            }
        }

        #endregion

        #region Public implementation

        private Form KeyboardForm
        {
            get
            {
                Form frm = ThisKeyboard as Form;
                return frm;
            }
        }

        private Size KeyboardSize
        {
            get
            {
                if (ThisKeyboard == null)
                    return Size.Empty;

                Size sz = ThisKeyboard.GetSizeNeeded();
                return sz;
            }
        }

        protected OSKPopupSettings GetActiveSettings()
        {
            if (TargetControl != null)
                return GetKeyboardSettings(TargetControl);
            return this.DefaultInputSettings;
        }

        private OSKPopupSettings GetKeyboardSettings(Control ctrl)
        {
            OSKPopupSettings settings = null;
            if (m_settingsByControl.ContainsKey(ctrl))
            {
                settings = m_settingsByControl[ctrl];
            }
            return settings ?? DefaultInputSettings;
        }

        /// <summary>
        /// Registers an input control for OSK.
        /// The owner will usually be a presenter for input errors.
        /// </summary>
        public void Register(IOSKNotify owner, params Control[] ctrls)
        {
            foreach (Control ctrl in ctrls)
            {
                // The Click handler is attached only once per control, however often it is
                // registered; the owner is still replaced on each call.
                if (!m_controls.Contains(ctrl))
                {
                    ctrl.Click += new EventHandler(Event_ctrl_Click);
                    m_controls.Add(ctrl);
                }
                if (!m_ownerByControl.ContainsKey(ctrl))
                    m_ownerByControl.Add(ctrl, owner);
                else
                    m_ownerByControl[ctrl] = owner;
            }
        }

        public void Unregister(Control ctrl)
        {
            if (m_controls.Contains(ctrl))
            {
                // A new delegate for the same instance method compares equal, so this removes the
                // handler added in Register.
                ctrl.Click -= new EventHandler(Event_ctrl_Click);
                m_controls.Remove(ctrl);
            }
            if (m_ownerByControl.ContainsKey(ctrl))
            {
                m_ownerByControl.Remove(ctrl);
            }
            if (object.ReferenceEquals(this.TargetControl, ctrl))
            {
                this.TargetControl = null;
            }
        }

        public void UnregisterAll()
        {
            while (m_controls.Count > 0)
            {
                // Unregister removes the control from m_controls, so index 0 moves on each pass
                // until the list is empty.
                this.Unregister(m_controls[0]);
            }
        }

        private Rectangle GetAttachedControlBounds()
        {
            // Null when no keyboard exists or the target is not registered, which yields an empty
            // rectangle here.
            Control ctrlLast = GetAttachedControl();
            if (ctrlLast == null)
                return Rectangle.Empty;

            return ctrlLast.RectangleToScreen(new Rectangle(Point.Empty, ctrlLast.Size));
        }

        private Control GetAttachedControl()
        {
            // The target counts as attached only while a keyboard exists and only if it is one of
            // the registered controls.
            if (ThisKeyboard != null)
                foreach (Control ctrl in m_controls)
                {
                    if (object.ReferenceEquals(this.TargetControl, ctrl))
                        return ctrl;
                }
            return null;
        }

        private bool PointInAttachedControl(Point ptScreen)
        {
            Rectangle rcBounds = GetAttachedControlBounds();
            return !rcBounds.IsEmpty && rcBounds.Contains(ptScreen);
        }

        private bool PointInKeyboard(Point ptScreen)
        {
            Rectangle rcBounds = this.KeyboardForm != null ? this.KeyboardForm.Bounds : Rectangle.Empty;
            return !rcBounds.IsEmpty && rcBounds.Contains(ptScreen);
        }

        #endregion

        #region Managing the keyboard popup

        private void EnsureKeyboardCreated()
        {
            if (this.KeyboardForm == null)
            {
                m_keyboard = NewKeyboard();

                this.KeyboardForm.FormClosed += new FormClosedEventHandler(Event_Keyboard_FormClosed);

                m_mouseDownListener.MouseDown += new EventHandler<Computer.MouseDownListener.EventArgs>(Event_MouseDownListener_MouseDown);
            }
        }
        
        private void PlaceKeyboard()
        {
            Control ctrlTarget = GetAttachedControl();
            
            // Without an attached control the keyboard is placed against an empty rectangle on the
            // system screen rather than the control's screen.
            Rectangle rcControl = ctrlTarget != null ? ctrlTarget.RectangleToScreen(new Rectangle(Point.Empty, ctrlTarget.Size)) : Rectangle.Empty;
            Screen srControl = ctrlTarget != null ? Screen.FromControl(ctrlTarget) : Screens.SystemScreen.GetSystemScreen();
            // KeyboardSize asks the keyboard for its needed size, so this runs after ApplySettings
            // has configured it for the new target.
            Rectangle rcTarget = LayoutHelper.FindDockingBounds(rcControl, this.KeyboardSize, srControl.Bounds);

            // Manual start position makes the first Show use the Location set here instead of a
            // system-chosen position.
            KeyboardForm.StartPosition = FormStartPosition.Manual;
                KeyboardForm.Location = rcTarget.Location;
        }

        private void ShowKeyboard()
        {
            EnsureKeyboardCreated();

            {
                if (!m_shownOnce)
                {
                    // The first Show passes m_owner so the keyboard is an owned window of it;
                    // later shows of the same form only toggle visibility.
                    KeyboardForm.Show(m_owner);
                    m_shownOnce = true;
                }
                else
                {
                    this.KeyboardForm.Visible = true;
                }
            }
        }

        
        private void HideKeyboard()
        {
            if (this.KeyboardForm != null)
            {
                // The form is only hidden, not closed, so it keeps its state for the next click;
                // the owner is still told the input is committed.
                this.KeyboardForm.Hide();

                if (TargetControl != null && m_ownerByControl.ContainsKey(TargetControl))
                {
                    IOSKNotify owner = m_ownerByControl[TargetControl];
                    if (owner != null)
                        owner.OSKClosed(ThisKeyboard, TargetControl, true);
                }
            }
        }

        private void RemoveKeyboard()
        {
            if (this.KeyboardForm != null && !this.KeyboardForm.IsDisposed)
            {
                // Both branches close the form; when it is a PShadowForm the call goes through
                // that type.
                PShadowForm psf = this.KeyboardForm as PShadowForm;
                if (psf != null)
                    psf.Close();
                else
                    this.KeyboardForm.Close();
            }
        }

        #endregion

        #region Hooks

        private void Event_Keyboard_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                
                Form frmThis = (Form)sender;

                if (TargetControl != null && m_ownerByControl.ContainsKey(TargetControl))
                {
                    IOSKNotify owner = m_ownerByControl[TargetControl];
                    if (owner != null)
                    {
                        // Only OK, Yes and None count as committing; any other result, such as
                        // Cancel, reports false to the owner.
                        bool bExclusiveCommit = frmThis.DialogResult == DialogResult.OK ||
                                                frmThis.DialogResult == DialogResult.Yes ||
                                                frmThis.DialogResult == DialogResult.None     //User clicked the 'X'.
                                                ;
                        owner.OSKClosed(ThisKeyboard, TargetControl, bExclusiveCommit);
                    }
                }

                // Runs after the owner has been notified and before the form is disposed, so
                // overrides can still read the result.
                OnPopupClosed(frmThis.DialogResult);

                frmThis.Dispose();

                // Clearing the keyboard makes the next EnsureKeyboardCreated build a fresh one,
                // and m_shownOnce is reset so it gets shown with an owner again.
                m_keyboard = null;

                m_mouseDownListener.MouseDown -= new EventHandler<Computer.MouseDownListener.EventArgs>(Event_MouseDownListener_MouseDown);
                m_shownOnce = false;
            }
            catch (Exception exc)
            {
                // The exception is rethrown only when the handler returns true; otherwise the
                // event ends quietly.
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
            }

        }

        private void Event_ctrl_Click(object sender, EventArgs e)
        {
            try
            {
                Control ctrl = (Control)sender;

                // Ensures a keyboard exists before the target is set, since GetAttachedControl
                // returns null while there is no keyboard.
                EnsureKeyboardCreated();

                TargetControl = ctrl;
                OSKPopupSettings settings = GetKeyboardSettings(ctrl);
                ApplySettings(settings);

                // Placement happens before showing so the form appears at its new position rather
                // than moving after it is visible.
                PlaceKeyboard();
                ShowKeyboard();

                OnPopup();
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
            }
        }

        protected virtual void OnPopup()
        {
            if (TargetControl != null && m_ownerByControl.ContainsKey(TargetControl))
            {
                IOSKNotify owner = m_ownerByControl[TargetControl];
                if (owner != null)
                    owner.OSKOpened(ThisKeyboard, TargetControl);
            }
        }

        protected virtual void OnPopupClosed(DialogResult dlr) 
        {
            //Nothing special required here
        }

        private void Event_MouseDownListener_MouseDown(object sender, Computer.MouseDownListener.EventArgs e)
        {
            try
            {
                if (this.KeyboardForm != null && this.KeyboardForm.Visible)
                {
                    // Pressing inside the keyboard or the target leaves it open; pressing another
                    // registered control hides it here, after which that control's Click shows it
                    // again beside that control.
                    bool bMouseOnWindow = PointInKeyboard(e._PtScreen) || PointInAttachedControl(e._PtScreen);
                    if (!bMouseOnWindow)
                    {
                        HideKeyboard();
                    }
                }
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Unregistering first clears a registered target, so the FormClosed handler raised by
            // RemoveKeyboard finds no target and notifies no owner.
            this.UnregisterAll();
            this.RemoveKeyboard();
        }

        #endregion
    }
}
