/*
 * Shows a floating numeric keypad, either as a standalone dialog with a title, its own validated
 * entry box and the keypad, or shrunk to the bare keypad typing into some other text box. Key
 * presses from the keypad come back through Event_keypad_KeyPressed, which closes the form with OK
 * or Cancel or resets the entry. The nested Manager creates these popups for registered controls
 * and swaps the keypad's target through TargetControl. It also remembers the target's text when
 * the popup opens, so it can restore that text on Cancel, Escape or an empty result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Misc.GUI;
using Misc.Text;
using Misc.Exceptions;

namespace PopupDialogLib
{
    public partial class KeypadPopup : PShadowForm, IOSKPopup
    {
        #region Theme
        #endregion

        #region Resources
        #endregion

        #region Property Accessors
        public string _Title
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        BasicNumberStyle m_numberStyle;
        public BasicNumberStyle _NumberStyle
        {
            get { return m_numberStyle; }
            set
            {
                // Compares against the old value before storing, so OnNumberStyleChanged runs only
                // on a real change; repeated sets of the same style do nothing.
                bool changed = !(_NumberStyle == value);
                m_numberStyle = value;
                if (changed)
                    OnNumberStyleChanged();
            }
        }

        bool m_closeOnEnter = true;
        public bool _CloseOnEnter
        {
            get { return m_closeOnEnter; }
            set { m_closeOnEnter = value; }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool _ClearKeyIsCancel
        {
            get { return kpdEntry._ClearKeyIsCancel; }
            set { kpdEntry._ClearKeyIsCancel = value; }
        }
        #endregion

        #region Initialize

        public KeypadPopup()
        {
            InitializeComponent();
            // Called once here because the setter would skip it for an unchanged value; it pushes
            // the popup's own style field into the keypad, replacing the designer's setting.
            OnNumberStyleChanged();
            kpdEntry.TargetControl = txtEnteredNumber.GetTextInputBox();
            new MoveHandle(lblTitle, Color.Red);
            
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs at load rather than in the constructor, so the title's final size is used for
            // the stacking.
            DoLayout();
        }

        /// <summary>
        /// Foreign mode: the keypad types into an outside text box, so the title and entry are
        /// hidden and the form is cut down to the keypad at the origin.
        /// </summary>
        void AttachForeignTextBox(TextBox textBox)
        {
            kpdEntry.TargetControl = textBox;

            lblTitle.Visible = false;
            txtEnteredNumber.Visible = false;

            Size = kpdEntry.Size;
            kpdEntry.Location = Point.Empty;
        }

        /// <summary>
        /// Reverses AttachForeignTextBox by pointing the keypad back at the inner entry box and
        /// restacking all three controls.
        /// </summary>
        void DetachForeignTextBox()
        {
            kpdEntry.TargetControl = txtEnteredNumber.GetTextInputBox();
            lblTitle.Visible = true;
            txtEnteredNumber.Visible = true;
            DoLayout();
        }

        void DoLayout()
        {
            // The keypad's target is the only record of foreign mode, so a later load or relayout
            // keeps the compact keypad-only size.
            if (!ReferenceEquals(kpdEntry.TargetControl, txtEnteredNumber.GetTextInputBox()))
            {
                kpdEntry.Location = Point.Empty;
                Size = kpdEntry.Size;
                return;
            }

            lblTitle.Location = new Point(this.Padding.Left + lblTitle.Margin.Left,
                this.Padding.Top + lblTitle.Margin.Top);
            txtEnteredNumber.Location = new Point(this.Padding.Left + txtEnteredNumber.Margin.Left,
                lblTitle.Bottom + lblTitle.Margin.Bottom + txtEnteredNumber.Margin.Top);
            kpdEntry.Location = new Point(this.Padding.Left + kpdEntry.Margin.Left,
                txtEnteredNumber.Bottom + txtEnteredNumber.Margin.Bottom + kpdEntry.Margin.Top);

            // Worked example, assuming zero form padding and the designer sizes. The title sits at
            // y 9 and ends at 54. The entry starts at 54+0+18 = 72 and ends at 108. The keypad
            // starts at 108+0+10 = 118 and ends at 473. The height is then 473+22 = 495.
            int height = kpdEntry.Bottom + kpdEntry.Margin.Bottom + this.Padding.Bottom;

            int leftWidth = this.Padding.Left + lblTitle.Margin.Left + lblTitle.Width
                + lblTitle.Margin.Right + this.Padding.Right;
            int middleWidth = this.Padding.Left + txtEnteredNumber.Margin.Left + txtEnteredNumber.Width 
                + txtEnteredNumber.Margin.Right + this.Padding.Right;
            int rightWidth = this.Padding.Left + kpdEntry.Margin.Left + kpdEntry.Width 
                + kpdEntry.Margin.Right + this.Padding.Right;

            // The width is the widest of the three rows. With the same numbers the rows are
            // 12+343+15 = 370, 21+153+18 = 192 and 18+316+33 = 367, giving 370.
            int width = leftWidth;
            if (width < middleWidth)
                width = middleWidth;
            if (width < rightWidth)
                width = rightWidth;

            
            Size = new Size(width, height);
        }
        #endregion


        #region Public Functions
        /// <summary>
        /// Current is kept as the fallback for the GetValue methods. The entry switches to decimal
        /// so fractional limits and values are accepted. The style goes both to the keypad, via
        /// _NumberStyle, and to the entry.
        /// </summary>
        public void SetLimitsAndCurrent(decimal Minimum, decimal Maximum, 
            decimal Current, BasicNumberStyle NumberStyle)
        {
            m_originalValue = Current;
            _NumberStyle = NumberStyle;
            txtEnteredNumber._Min = Minimum;
            txtEnteredNumber._Max = Maximum;
            txtEnteredNumber._NumberStyle = NumberStyle;
            txtEnteredNumber._NumberType = SelectableNumberType.DecimalT;
            txtEnteredNumber._InputText = Number.Format(Current);
        }

        /// <summary>
        /// Returns the typed value only when the entry's last validation was OK. Otherwise it
        /// returns the value from SetLimitsAndCurrent, which is zero if that was never called.
        /// </summary>
        public double GetValueAsDouble()
        {
            double rtnval = (double)m_originalValue;
            if (txtEnteredNumber._LastValidationResult.IsOK())
                rtnval = (double)txtEnteredNumber._InputValue;
            return rtnval;
        }

        /// <summary>
        /// Same fallback rule as GetValueAsDouble. The explicit decimal-to-int conversions drop the
        /// fraction and throw OverflowException outside the Int32 range.
        /// </summary>
        public int GetValueAsInt()
        {
            int rtnval = (int)m_originalValue;
            if (txtEnteredNumber._LastValidationResult.IsOK())
                rtnval = (int)txtEnteredNumber._InputValue;
            return rtnval;
        }

        decimal m_originalValue;
        #endregion

        #region Event Overrides
        protected virtual void OnNumberStyleChanged()
        {
            kpdEntry._NumberStyle = _NumberStyle;
        }
        #endregion

        #region Events
        /// <summary>
        /// Enter closes with OK only when close-on-enter is set and the entry is not in error;
        /// otherwise Enter is left to the keypad and entry.
        /// </summary>
        void Event_keypad_KeyPressed(object sender, KeypadKeyEventArgs args)
        {
            if (args._KeypadKey == KeypadKey.Enter)
            {
                if (_CloseOnEnter && !txtEnteredNumber._LastValidationResult.IsError())
                {
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }
            }
            else if (args._KeypadKey == KeypadKey.Cancel)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }
            else if (args._KeypadKey == KeypadKey.Clear)
            {
                // Clear resets to the allowed value nearest zero. For example, with Min 5 and Max
                // 10 it shows 5, with Min -10 and Max -2 it shows -2, and with Min -3 and Max 8 it
                // shows 0.
                if (txtEnteredNumber._Min > 0)
                    txtEnteredNumber._InputText = Number.Format(txtEnteredNumber._Min);
                else if (txtEnteredNumber._Max < 0)
                    txtEnteredNumber._InputText = Number.Format(txtEnteredNumber._Max);
                else
                    txtEnteredNumber._InputText = Number.Format(0);
                // Selecting and focusing the reset text, together with the clear-on-next-key flag
                // below, makes the next digit replace it instead of appending.
                txtEnteredNumber.GetTextInputBox().SelectAll();
                txtEnteredNumber.GetTextInputBox().Focus();
                //hack
                kpdEntry.SetClearOnNextKey(true);
            }
        }
        #endregion
        #region Member Functions
        public void SetClearOnNextKey(bool clearOnNextKey)
        {
            kpdEntry.SetClearOnNextKey(clearOnNextKey);
        }
        /// <summary>
        /// Reports only the keypad's size, which matches the form's size in foreign mode.
        /// </summary>
        Size IOSKPopup.GetSizeNeeded()
        {
            return kpdEntry.Size;
        }
        #endregion
        #region Manager
        /// <summary>
        /// Plugs KeypadPopup into the floating keyboard manager: the base class asks for the popup
        /// and its settings through the factory overrides, and calls the On* hooks around showing
        /// and closing.
        /// </summary>
        public class Manager : FloatingOSKManager
        {
            public Manager(IWin32Window owner)
                : base(owner) { }

            protected override IOSKPopup NewKeyboard()
            {
                return new KeypadPopup();
            }
            protected override OSKPopupSettings NewInputSettings()
            {
                return new KeypadSettings();
            }

            /// <summary>
            /// Each assignment re-targets an already created popup: a non-null control puts it in
            /// foreign mode on that control's text box, null returns it to its own entry. If no
            /// popup exists yet, only the field changes.
            /// </summary>
            protected override Control TargetControl
            {
                get { return m_targetControl; }
                set
                {
                    m_targetControl = value;
                    KeypadPopup kpd = this.ThisKeyboard as KeypadPopup;
                    if (kpd != null)
                    {
                        if (value != null)
                            kpd.AttachForeignTextBox(TargetTextBox);
                        else
                            kpd.DetachForeignTextBox();
                    }
                }
            }
            Control m_targetControl;

            /// <summary>
            /// Unwraps a validated number entry to its inner text box; any other control that is
            /// not a TextBox yields null, and then the open and close hooks skip the text handling.
            /// </summary>
            protected virtual TextBox TargetTextBox
            {
                get
                {
                    Control target = this.TargetControl;
                    ucValidatedNumberEntry uvne = target as ucValidatedNumberEntry;
                    if (uvne != null)
                        return uvne.GetTextInputBox();
                    else
                        return target as TextBox;
                }
            }

            string m_textOnOSKPopup;

            /// <summary>
            /// Settings go to the popup when one exists. The number style also goes to a
            /// validated-entry target, so its validation matches what the keypad allows.
            /// </summary>
            protected override void ApplySettings(OSKPopupSettings settings)
            {
                KeypadSettings settings2 = (KeypadSettings)settings;
                KeypadPopup keypadPopup = (KeypadPopup)ThisKeyboard;
                if (keypadPopup != null)
                {
                    keypadPopup._NumberStyle = settings2.NumberStyle;
                    keypadPopup._ClearKeyIsCancel = settings2.ClearKeyIsCancel;
                    keypadPopup._CloseOnEnter = settings2.CloseOnEnterKey;
                }
                ucValidatedNumberEntry uvne = TargetControl as ucValidatedNumberEntry;
                if (uvne != null)
                {
                    uvne._NumberStyle = settings2.NumberStyle;
                }
            }

            /// <summary>
            /// The escape flag is reset for each popup. The target's text is saved before showing
            /// so OnPopupClosed can restore it, and KeyDown is hooked here and unhooked on close.
            /// </summary>
            protected override void OnPopup()
            {
                m_escapeKeyPressed = false;
                TextBox target = TargetTextBox;
                if (target != null)
                {
                    target.SelectAll();
                    target.Focus();
                    m_textOnOSKPopup = target.Text;
                    target.KeyDown += Event_txt_KeyDown;
                }
                base.OnPopup();
            }

            void Event_txt_KeyDown(object sender, KeyEventArgs e)
            {
                try
                {
                    bool close = false;
                    // Enter on the physical keyboard closes only when the active settings allow
                    // it.
                    if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
                    {
                        KeypadSettings settings = (KeypadSettings)GetActiveSettings();
                        close |= settings.CloseOnEnterKey;
                    }
                    if (e.KeyCode == Keys.Escape)
                    {
                        close = true;
                        // Close() below does not set a dialog result, so this flag is what lets
                        // OnPopupClosed treat Escape like Cancel.
                        m_escapeKeyPressed = true;
                    }
                    if (close)
                    {
                        KeypadPopup kpd = (KeypadPopup)ThisKeyboard;
                        if (kpd != null)
                            kpd.Close();
                    }
                }
                catch (Exception x)
                {
                    // Rethrows only when the handler returns true; otherwise the exception stops
                    // here and does not leave the key event.
                    if (DefaultExceptionHandler.Handle(x))
                        throw;
                }
            }
            bool m_escapeKeyPressed;

            protected override void OnPopupClosed(DialogResult dlr)
            {
                TextBox target = TargetTextBox;
                if (target != null)
                {
                    target.KeyDown -= Event_txt_KeyDown;
                    bool restore = false;
                    // The text is restored to its value at popup time when the target was left
                    // empty and the setting asks for it, or when Escape or Cancel ended the popup.
                    // With no saved text nothing is restored.
                    if (target.Text == "")
                    {
                        KeypadSettings settings = (KeypadSettings)GetActiveSettings();
                        restore |= settings.OnClose_RestoreTextOnEmpty;
                    }
                    restore |= m_escapeKeyPressed;
                    restore |= dlr == DialogResult.Cancel;
                    if (restore && m_textOnOSKPopup != null)
                        target.Text = m_textOnOSKPopup;
                }
                base.OnPopupClosed(dlr);
            }




            //**************************************************************
            //settings
            //**************************************************************
            class KeypadSettings : OSKPopupSettings
            {
                /// <summary>
                /// Defaults are float style, restore-on-empty, close-on-Enter and Clear-as-Cancel.
                /// All fields are value types, so the memberwise Copy gives an independent copy.
                /// </summary>
                public BasicNumberStyle NumberStyle;
                public bool OnClose_RestoreTextOnEmpty = true;
                public bool CloseOnEnterKey = true;
                public bool ClearKeyIsCancel = true;
                public KeypadSettings(BasicNumberStyle numberStyle)
                {
                    this.NumberStyle = numberStyle;
                }
                public KeypadSettings()
                    : this(BasicNumberStyle.FloatingPoint) { }
                public override OSKPopupSettings Copy()
                {
                    return (KeypadSettings)this.MemberwiseClone();
                }
            }

            /// <summary>
            /// Registers every given control with a fresh settings object carrying this number
            /// style and the other defaults.
            /// </summary>
            public void SetKeypadSettingsForControls(BasicNumberStyle numberStyle,
                params Control[] ctrls)
            {
                SetSettingsForControls(new KeypadSettings(numberStyle), ctrls);
            }
        }
        #endregion
    }
}
