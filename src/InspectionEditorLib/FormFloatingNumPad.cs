/*
 * Implements a borderless floating keypad form that edits the numeric value at the binder's
 * selected trackbar pin. The typed text lives in the echo label. ProcessTextValue parses that text
 * back into m_LocalValue (dividing by the pixel scale when one is active), checks it against the
 * pin's range, colours the label and, when asked, writes the value to the pin and notifies the
 * master grid. UpdateValue works the other way, reading the pin and formatting it into the label.
 * m_startEdit marks that the next digit, point or delete starts from zero instead of appending,
 * and it is set again whenever the value is reloaded from outside.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using GUIElementsLib;
using Selmerix.Localization;
using SmartPropertyGridExtendedLib;
using VisualHint.SmartPropertyGrid;
using Misc.Attributes;
using Misc.Text;
using Misc.Math;
using Misc.GUI;
using Misc.Exceptions;
using PopupDialogLib;
using PopupDialogLib.PCommonControls;
using PermissionsLib;

namespace InspectionEditorLib
{
    public class FormFloatingNumPad : NumericEntryFormBase
    {
        public struct TextBoxInfo
        {
            public TextBox _TextBox;
            public SmartPropertyGridExtendedLib.PropertyGrid _PG;

            public int _PropertyID;
            public bool _IsRightValue;
        }

        #region Fields

        Label lblEcho;
        private ButtonGrid buttonGrid1;

        readonly NumericEntryGroup m_numericEntryGroup;
        readonly NumericEntryEditors m_allowedEditors;

        readonly int m_propertyID;
        readonly XPG_MultiViewBinder m_xpg_multiViewBinder;
        /// <summary>
        /// Digit, point, sign, delete and clear edits pass this as sendToPG, so those edits reach
        /// the property only when it is true; Apply, the nudges and SelectOther always send.
        /// </summary>
        bool m_autoUpdate;
        /// <summary>
        /// Raised around Notify_PropertyChanged in ProcessTextValue so that the form's own
        /// notification does not come back through Event_PropertyChanged and reload the label while
        /// the user is typing.
        /// </summary>
        int m_suspendCtr_Event_PropertyChanged;
        /// <summary>
        /// Held in the property's own units; with an active pixel scale the label shows
        /// m_LocalValue times m_PixelScale.
        /// </summary>
        decimal m_LocalValue;
        /// <summary>
        /// Comes from the attached object, or RoundingInfo._Default when there is none, and is
        /// applied only to displayed fractional values.
        /// </summary>
        RoundingInfo m_rounding;
        bool m_disposed;

		#endregion
		public event Action<object, NumericEntryEditors> _OpenTrackbarClicked;

		#region Properties
        public int _PropertyID { get { return m_propertyID; } }

        private Type _NumericType { get { return m_xpg_multiViewBinder._TrackbarInfo._Type; } }
		#endregion

        private void InitializeComponent()
        {
            this.lblEcho = new System.Windows.Forms.Label();
            this.buttonGrid1 = new ButtonGrid();
            ((System.ComponentModel.ISupportInitialize)(this.buttonGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblEcho
            // 
            this.lblEcho.BackColor = System.Drawing.Color.White;
            this.lblEcho.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblEcho.ForeColor = System.Drawing.Color.Black;
            this.lblEcho.Location = new System.Drawing.Point(13, 16);
            this.lblEcho.Name = "lblEcho";
            this.lblEcho.Size = new System.Drawing.Size(316, 38);
            this.lblEcho.TabIndex = 14;
            this.lblEcho.Text = "lblEcho";
            // 
            // buttonGrid1
            // 
            this.buttonGrid1._ButtonBackColor = System.Drawing.Color.Transparent;
            this.buttonGrid1._buttonBackgroundDisabled = IntellispecResources.PoolIcon.None;
            this.buttonGrid1._ButtonBackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonGrid1._ButtonBackgroundPressed = IntellispecResources.PoolIcon.ButtonBackgroundPressed;
            this.buttonGrid1._ButtonBackgroundUnpressed = IntellispecResources.PoolIcon.ButtonBackgroundUnpressed;
            this.buttonGrid1._ButtonDesignDisplay = PopupDialogLib.PCommonControls.PButton.ButtonState.Normal;
            this.buttonGrid1._CreateSuspended = true;
            this.buttonGrid1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.buttonGrid1.BackColor = System.Drawing.Color.FromArgb(216, 231, 241);
            this.buttonGrid1.ForeColor = System.Drawing.Color.White;
            this.buttonGrid1.Location = new System.Drawing.Point(14, 69);
            this.buttonGrid1.Name = "buttonGrid1";
            this.buttonGrid1.Size = new System.Drawing.Size(316, 256);
            this.buttonGrid1.TabIndex = 18;
            this.buttonGrid1.Text = "`buttonGrid1";
            this.buttonGrid1._ButtonClicked += new System.Action<ButtonGrid, ButtonGrid.ButtonEventArgs>(this.Event_ButtonGrid_ButtonClicked);
            // 
            // FormFloatingNumPad
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(342, 333);
            this.Controls.Add(this.lblEcho);
            this.Controls.Add(this.buttonGrid1);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 20.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormFloatingNumPad";
            this.Text = "`FormFloatingNumPad";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Event_KeyPress);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Event_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.buttonGrid1)).EndInit();
            this.ResumeLayout(false);
        }

		readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();
		/// <summary>
		/// Reloads the localized strings, then takes the selected language's decimal separator and
		/// native digits. The ten digit strings are replaced only when at least ten native digits
		/// are given, and the point button is relabelled with the separator.
		/// </summary>
		private void SetText()
		{
			m_text.Clear();

            m_text.Add("@Show Slider", Str.Show_Slider.Dflt);

			m_cmOpenTrackbar.Text = GetText("@Show Slider");

            System.Globalization.NumberFormatInfo info = Selmerix.Localization.LanguageHelper.GetSelectedLanguage().NumberFormat;
            m_decimalPoint = info.NumberDecimalSeparator;
            string[] digits = info.NativeDigits;

            if (((digits != null) && (digits.Length >= 10)))
            {
                m_zero = digits[0];
                m_one = digits[1];
                m_two = digits[2];
                m_three = digits[3];
                m_four = digits[4];
                m_five = digits[5];
                m_six = digits[6];
                m_seven = digits[7];
                m_eight = digits[8];
                m_nine = digits[9];
            }

            buttonGrid1.SetButtonLabel(".", m_decimalPoint);
        }

        private string GetText(string sKeyFormat, params ArgBase[] args) { return m_text.GetText(sKeyFormat, args); }

        readonly ContextMenuStrip m_cms = new ContextMenuStrip();
		readonly ToolStripMenuItem m_cmOpenTrackbar = new ToolStripMenuItem();
		/// <summary>
		/// While true, the label shows a loaded value rather than user input: digits, the point and
		/// delete first reset it to zero, and the sign toggle is ignored.
		/// </summary>
		bool m_startEdit = true;

		/// <summary>
		/// The constructor overwrites this with the label's back colour, because ProcessTextValue
		/// swaps the back colour, not the text colour, between normal and error.
		/// </summary>
		System.Drawing.Color m_textColor_normal = System.Drawing.Color.Gray;
        System.Drawing.Color m_textColor_error = System.Drawing.Color.Red;

		readonly decimal m_defaultIntNudgeValue = 1;
		/// <summary>
		/// A nudge step is added to m_LocalValue before scaling. For example, with a pixel scale of
		/// 10, one nudge moves the label by 0.2 × 10 = 2.
		/// </summary>
		readonly decimal m_defaultFloatNudgeValue = 0.2m;

		decimal m_nudgeValue = 1;
        /// <summary>
        /// Factor from a ScaledNumberFormatter; a factor of exactly 1 leaves m_HasPixelScale false,
        /// so no scaling or forced fractional handling happens.
        /// </summary>
        decimal m_PixelScale = 1.0M;
        bool m_HasPixelScale = false;

        /// <summary>
        /// Compared against the label text; SetText replaces the separator with the language's own.
        /// </summary>
        string m_decimalPoint = ".";
        string m_minus = "-";

        /// <summary>
        /// Keyboard digits map to these strings, so typed text uses the language's native digits
        /// when SetText found them.
        /// </summary>
        string m_zero = "0";
        string m_one = "1";
        string m_two = "2";
        string m_three = "3";
        string m_four = "4";
        string m_five = "5";
        string m_six = "6";
        string m_seven = "7";
        string m_eight = "8";
        string m_nine = "9";

        /// <summary>
        /// Order matters here. The button grid must exist before SetText relabels it, and the
        /// binder must be stored before the rounding, scale, type checks and UpdateValue read it.
        /// The grid is created suspended and is completed last, after buttons have been hidden.
        /// </summary>
        public FormFloatingNumPad(XPG_MultiViewBinder xpg_multiViewBinder, NumericEntryGroup numericEntryGroup, NumericEntryEditors allowedEditors)
		{
			m_allowedEditors = allowedEditors;

			InitializeComponent();

			SetText();

			CreateContextMenu();


			m_xpg_multiViewBinder = xpg_multiViewBinder;

            Misc.GUI.IHasTrackbarSupport hasTrackbarSupport = m_xpg_multiViewBinder._TrackbarInfo._AttachedObject;
            m_rounding = (hasTrackbarSupport != null) ? hasTrackbarSupport._Rounding : RoundingInfo._Default;

            if (m_xpg_multiViewBinder._TrackbarInfo != null)
            {
                // A scaled formatter makes the pad show and accept scaled values; for example,
                // with scale 0.1 a stored 250 is shown as 25.0, and typed 25 is stored back as
                // 250.
                Misc.Text.ScaledNumberFormatter pixelScale = m_xpg_multiViewBinder._TrackbarInfo._Formatter as Misc.Text.ScaledNumberFormatter;
                if (pixelScale != null)
                {
                    m_HasPixelScale = true;
                    m_PixelScale = pixelScale._ScaleFactor;
                    if (m_PixelScale == 1.0M)
                    {
                        m_HasPixelScale = false;
                    }
                }
                else 
                {
                    m_HasPixelScale = false;
                    m_PixelScale = 1.0M;
                }
            }

			m_numericEntryGroup = numericEntryGroup;
			m_propertyID = xpg_multiViewBinder._SelectedPropertyID;

			// The normal colour is taken from the designer's white label background, so the error
			// state can restore it.
			m_textColor_normal = lblEcho.BackColor;

			// Hooking every child control lets keys typed while the label or grid has focus still
			// reach the keypad handlers.
			foreach(Control control in this.Controls)
			{
				control.KeyPress += Event_KeyPress;
				control.KeyDown += Event_KeyDown;
			}





			// Non-numeric or null types are refused with NotSupportedException before any value is
			// read.
			if(!NumberType.isNumericPrimitive(_NumericType)) { throw new NotSupportedException("Cannot handle type "+(_NumericType != null ? _NumericType.FullName : "(null)")+"."); }
			// A scaled value always nudges by 0.2. Otherwise fractional types use 0.2 and integer
			// types use 1.
			if(m_HasPixelScale)
            {
                m_nudgeValue = m_defaultFloatNudgeValue;
            }
            else
            {
                m_nudgeValue = NumberType.isFractional(_NumericType) ? m_defaultFloatNudgeValue : m_defaultIntNudgeValue;
            }

				// Loads the pin's value into the label and colours it before buttons are hidden.
				UpdateValue();


                // Integer primitives without scaling cannot take a fraction, so the point button
                // is removed.
                if (_NumericType.IsPrimitive && !NumberType.isFractional(_NumericType) && !m_HasPixelScale)
                {
                    buttonGrid1.ShowButton(".", false);
                }

				// With a single pin there is nothing to switch to, so SelectOther is hidden.
				if(m_xpg_multiViewBinder._TrackbarInfo._NumDisplayedPins == 1)
				{ 
                    buttonGrid1.ShowButton("SelectOther", false);
				}
				


			new Misc.GUI.MoveHandle(lblEcho, System.Drawing.Color.Red);

			RegisterEventHandlers();

			// May remove the context menu that CreateContextMenu just attached.
			RefreshOpenTrackbarVisible();

            buttonGrid1.CompleteInit();
        }

		void CreateContextMenu()
		{
			System.Drawing.Color cmColor = System.Drawing.Color.AliceBlue;
			m_cms.BackColor = cmColor;
			m_cms.RenderMode = ToolStripRenderMode.System;
			m_cms.Size = new System.Drawing.Size(264, 196);
			m_cms.Font = GUIElementsLib.ProjectFonts.SelmerixNonBoldFont12;

			m_cmOpenTrackbar.Click += new EventHandler(Event_OpenTrackbar_Click);

			m_cms.Items.AddRange(new ToolStripItem[] { m_cmOpenTrackbar });
			this.ContextMenuStrip = m_cms;
		}

        /// <summary>
        /// Offers the Show Slider menu only while the trackbar is hidden and the allowed editors
        /// include Slider; otherwise the form has no context menu at all.
        /// </summary>
        void RefreshOpenTrackbarVisible()
        {
            bool isAllowedByAllowedEditors = ((m_allowedEditors & NumericEntryEditors.Slider) == NumericEntryEditors.Slider);
            
            if(m_numericEntryGroup._TrackbarVisible || !isAllowedByAllowedEditors)
            {
                this.ContextMenuStrip = null;
            }
            else 
            {
                this.ContextMenuStrip = m_cms;
            }
        }

        void Event_NumericEntryGroup_ItemVisibilityChanged(NumericEntryGroup.Element obj)
        {
            switch(obj)
            {
                case NumericEntryGroup.Element.TrackbarControl:
                    RefreshOpenTrackbarVisible();
                    break;
            }
        }

   

		/// <summary>
		/// The form does not open the slider itself; it raises _OpenTrackbarClicked with the
		/// allowed editors, and only if someone is subscribed.
		/// </summary>
		void Event_OpenTrackbar_Click(object sender, EventArgs e)
		{
            if(_OpenTrackbarClicked != null) { _OpenTrackbarClicked(this, m_allowedEditors); }
		}

		/// <summary>
		/// Each subscription made here is removed in Dispose.
		/// </summary>
		void RegisterEventHandlers()
		{
			m_xpg_multiViewBinder._PropertyChanged += new VisualHint.SmartPropertyGrid.PropertyGrid.PropertyChangedEventHandler(Event_PropertyChanged);
			m_xpg_multiViewBinder._Master.ExternalPropertyChanged += new EventHandler(Event_ExternalPropertyChanged);
			m_xpg_multiViewBinder._TrackbarInfo._SelectedPinChanged += Event_TrackbarInfo_SelectedPinChanged;

            m_numericEntryGroup._ItemVisibilityChanged += Event_NumericEntryGroup_ItemVisibilityChanged;
		}

		/// <summary>
		/// A new pin means a new value, so the label is reloaded and the next keystroke starts
		/// fresh.
		/// </summary>
		void Event_TrackbarInfo_SelectedPinChanged(object sender, Misc.GUI.TrackBarPin pin)
		{
			m_startEdit = true;
			UpdateValue();
		}

		
		/// <summary>
		/// Reloads only for changes to this form's property ID that it did not cause itself, and
		/// never after disposal.
		/// </summary>
		void Event_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if(this.IsDisposed) { return; }

			if(m_suspendCtr_Event_PropertyChanged > 0) { return; }

			if(e != null)
			{
			if(e.PropertyEnum != null && e.PropertyEnum.Property != null && e.PropertyEnum.Property.Id == _PropertyID)
			{
				UpdateValue();
				m_startEdit = true;
			}
		}
	}

	/// <summary>
	/// Any external change reloads the value, whatever property it concerns.
	/// </summary>
	void Event_ExternalPropertyChanged(object sender, EventArgs e)
	{
		if(this.IsDisposed) { return; }
		UpdateValue();
		m_startEdit = true;
	}

        /// <summary>
        /// For a pixel-scaled integer property, the scaled value is rounded with two digits in
        /// Excel mode, e.g. 7 × 0.333 = 2.331. The output format follows the trackbar type, not the
        /// scale, so fractional types show between one and five decimals.
        /// </summary>
        void SetNumberText()
        {
            decimal actualValue = m_LocalValue;
            decimal displayValue = m_LocalValue;
            if (m_HasPixelScale)
            {
                actualValue = m_LocalValue * m_PixelScale;
                displayValue = actualValue;
                if (NumberType.isFractional(_NumericType))
                {
                    displayValue = m_rounding.Round(actualValue);
                }
                else if (NumberType.isInteger(_NumericType))
                {
                    RoundingInfo roundingInfo = new RoundingInfo();
                    roundingInfo._RoundingMode = RoundingMode.Excel;
                    roundingInfo._NumDigits = 2;
                    displayValue = roundingInfo.Round(actualValue);
                }
            }
            else if (NumberType.isFractional(_NumericType))
            {
                displayValue = m_rounding.Round(actualValue);
            }

            if (NumberType.isFractional(m_xpg_multiViewBinder._TrackbarInfo._Type))
            {
                lblEcho.Text = Number.Format(displayValue, "{0:####0.0####}");
            }
            else
            {
                lblEcho.Text = Number.Format(displayValue);
            }
        }

		/// <summary>
		/// Calling ProcessTextValue without sending re-parses the label, so m_LocalValue ends up as
		/// the displayed, rounded value (divided by the scale) rather than the raw pin value, and
		/// the label is coloured by range.
		/// </summary>
		void UpdateValue()
		{
			object masterPropertyValue = m_xpg_multiViewBinder._TrackbarInfo.GetValueAtSelectedPin();
			m_LocalValue = (decimal)System.Convert.ChangeType(masterPropertyValue, typeof(decimal));

			SetNumberText();

			ProcessTextValue(sendToPG: false);
		}


		#region Event_Handlers


        /// <summary>
        /// Replaces a lone zero and otherwise appends; for example, "0" then 5 gives "5", and "12"
        /// then 3 gives "123".
        /// </summary>
        void Event_NumClick(string sDigit)
		{

			if(m_startEdit) { lblEcho.Text = m_zero; m_startEdit = false; }

			if(lblEcho.Text == m_zero)
			{
				lblEcho.Text = sDigit;
			}
			else
			{
				lblEcho.Text += sDigit;
			}

			ProcessTextValue(sendToPG: m_autoUpdate);
			
		}

		void Event_ApplyAndCloseClick()
		{
			Event_ApplyClick();
			Close();
		}

		/// <summary>
		/// Does nothing in the start state, for a value that is zero or does not parse, or for
		/// unsigned types. Otherwise it drops everything up to and including the minus ("-12.5"
		/// becomes "12.5") or prefixes one.
		/// </summary>
		void Event_PlusMinusClick()
		{
			if(m_startEdit) {return;}

			decimal leValue;
			if(!Number.TryParse(lblEcho.Text, out leValue)) { leValue = 0; }

			if(leValue == 0) {return;}

            if (NumberType.isUnsignedInteger(_NumericType)) { return; }

			int mute;
			mute = lblEcho.Text.IndexOf(m_minus);
						
			if(mute>=0)
			{
                lblEcho.Text = lblEcho.Text.Substring(mute + m_minus.Length); //Remove minus keeping all digits
			}
			else
			{
				lblEcho.Text = m_minus + lblEcho.Text;
			}

			ProcessTextValue(sendToPG: m_autoUpdate);

		}

		/// <summary>
		/// Reads the label first, so typed but unsent text is the base. The overflow-protected
		/// difference is applied and sent only when it lies inside the selected pin's range;
		/// otherwise nothing changes.
		/// </summary>
		void Event_NudgeDownClick()
		{
			m_startEdit = false;
			GetTextAsNumber();

			decimal lmValue_NS = Misc.Math.Math.Substract_OverflowProtected(m_LocalValue, m_nudgeValue, _NumericType);
			System.IComparable val = (System.IComparable)Convert.ChangeType(lmValue_NS, _NumericType);

			if(m_xpg_multiViewBinder._TrackbarInfo.IsInsideRangeForSelectedPin(val))
			{
				m_LocalValue = lmValue_NS;
				SetNumberText();
				ProcessTextValue(sendToPG: true);
			}
		}

		/// <summary>
		/// Sends only if the value is in range and differs from the pin's current value.
		/// </summary>
		void Event_ApplyClick()
		{
			ProcessTextValue(sendToPG: true);
		}

		/// <summary>
		/// Mirrors Event_NudgeDownClick with an overflow-protected addition.
		/// </summary>
		void Event_NudgeUpClick()
		{
			m_startEdit = false;
			GetTextAsNumber();

			decimal lmValue_NS = Misc.Math.Math.Add_OverflowProtected(m_LocalValue, m_nudgeValue, _NumericType);
			System.IComparable val = (System.IComparable)Convert.ChangeType(lmValue_NS, _NumericType);

			if(m_xpg_multiViewBinder._TrackbarInfo.IsInsideRangeForSelectedPin(val))
			{
				m_LocalValue = lmValue_NS;
				SetNumberText();
				ProcessTextValue(sendToPG: true);
			}
		}

		/// <summary>
		/// A second separator is ignored, and focus returns to the form so keyboard input keeps
		/// working.
		/// </summary>
		void Event_PointClick()
		{
			if(m_startEdit) { lblEcho.Text = m_zero; m_startEdit = false; }

			int pe = lblEcho.Text.IndexOf(m_decimalPoint);
			if(pe>=0)
			{
				//Only one point allowed
				return;
			}

			lblEcho.Text = lblEcho.Text+ m_decimalPoint;
			ProcessTextValue(sendToPG: m_autoUpdate);
            Focus();
		}

		/// <summary>
		/// Removes the last character. A value that is zero or does not parse is left as it is. A
		/// remainder that is only a minus sign, or a minus followed by zero, becomes "0"; for
		/// example, "-7" goes to "-" and then to "0".
		/// </summary>
		void Event_DelClick()
		{
			if(m_startEdit) { lblEcho.Text = m_zero; m_startEdit = false; }

			decimal leValue;
			if(!Number.TryParse(lblEcho.Text, out leValue)) { leValue = 0; }

			if(leValue == 0) { return; }

			string txt = lblEcho.Text;

			if(txt.Length > 0)        /* <== Remove trailing character */
			{
				txt = txt.Substring(0, txt.Length-1);

				int mute;
				mute = txt.IndexOf('-');

				//Ensure that if minus leads on its own as first character, then it can only be removed as the last character therefore account for two characters.
				if(mute >= 0)
				{
                    if ((txt.Length == 2) && (txt[1] == m_zero[0]))
					{
						txt = "";
					}
					else if(txt.Length == 1)
					{
						txt = "";
					}
				}
			}

						
			if(string.IsNullOrEmpty(txt)) { txt = m_zero; }

			lblEcho.Text = txt;
			ProcessTextValue(sendToPG: m_autoUpdate);
		}

		/// <summary>
		/// Resets the text to zero but leaves m_startEdit unchanged.
		/// </summary>
		void Event_ClearClick()
		{
			lblEcho.Text = m_zero;
			ProcessTextValue(sendToPG: m_autoUpdate);
		}

		/// <summary>
		/// Commits the current text before moving to the next pin; the resulting pin-change event
		/// then reloads the label.
		/// </summary>
		void Event_SelectOtherClick()
		{
			ProcessTextValue(sendToPG: true);
            m_xpg_multiViewBinder._TrackbarInfo.SelectNextPin(this);
		}

		#endregion

		/// <summary>
		/// m_disposed keeps a repeated Dispose from unsubscribing twice. Removing a freshly created
		/// delegate works because delegates compare by target and method.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && m_disposed == false)
			{
				m_xpg_multiViewBinder._PropertyChanged -= new VisualHint.SmartPropertyGrid.PropertyGrid.PropertyChangedEventHandler(Event_PropertyChanged);
				m_xpg_multiViewBinder._Master.ExternalPropertyChanged -= new EventHandler(Event_ExternalPropertyChanged);
                m_xpg_multiViewBinder._TrackbarInfo._SelectedPinChanged -= Event_TrackbarInfo_SelectedPinChanged;
                m_numericEntryGroup._ItemVisibilityChanged -= Event_NumericEntryGroup_ItemVisibilityChanged;
			}

			m_disposed = true;
			base.Dispose(disposing);
		}

		/// <summary>
		/// Converts label text to property units, e.g. with scale 10 a label of "25" gives 2.5; a
		/// zero scale skips the division.
		/// </summary>
		void GetTextAsNumber()
		{
			decimal rtn = Misc.Text.Number.ToDecimal(lblEcho.Text);
            if (m_HasPixelScale && m_PixelScale != 0)
            {
                rtn = rtn / m_PixelScale;
            }
            m_LocalValue = rtn;
		}

		/// <summary>
		/// The value is first passed through MakeNumericTypeSafe and converted to the property's
		/// type, then range-checked for colouring. It is written only when sending, in range and
		/// different from the pin's current value, and the notification is raised under the suspend
		/// counter.
		/// </summary>
		void ProcessTextValue(bool sendToPG)
		{
			GetTextAsNumber();
			m_LocalValue = Misc.Math.Math.MakeNumericTypeSafe(m_LocalValue, _NumericType);
			System.IComparable val = (System.IComparable)Convert.ChangeType(m_LocalValue, _NumericType);

			bool rightValue = m_xpg_multiViewBinder._TrackbarInfo.IsInsideRangeForSelectedPin(val);
            lblEcho.BackColor = rightValue == true ? m_textColor_normal : m_textColor_error;

			if(sendToPG == true)
			{
				if(rightValue == true)
				{
					System.IComparable valOld = m_xpg_multiViewBinder._TrackbarInfo.GetValueAtSelectedPin();

                    if (val.CompareTo(valOld) != 0)
                    {
                        m_xpg_multiViewBinder._TrackbarInfo.SetValueAtSelectedPin(val);

                        PropertyEnumerator selected0 = m_xpg_multiViewBinder._SelectedMasterProperty;

                        m_suspendCtr_Event_PropertyChanged++;
                        m_xpg_multiViewBinder._Master.Notify_PropertyChanged(new PropertyChangedEventArgs(selected0));
                        m_suspendCtr_Event_PropertyChanged--;
                    }
				}
			}
		}

        /// <summary>
        /// The event is marked handled first and released again for keys it does not use. '+' and
        /// '-' nudge rather than type a sign, and '.' is accepted only for fractional or scaled
        /// values.
        /// </summary>
        void Event_KeyPress(object sender, KeyPressEventArgs e)
        {
            if(e.Handled) { return; }

            
			e.Handled = true;

            switch(e.KeyChar)
            {
                case '0':       Event_NumClick(m_zero);         break;
                case '1':       Event_NumClick(m_one);          break;
                case '2':       Event_NumClick(m_two);          break;
                case '3':       Event_NumClick(m_three);        break;
                case '4':       Event_NumClick(m_four);         break;
                case '5':       Event_NumClick(m_five);         break;
                case '6':       Event_NumClick(m_six);          break;
                case '7':       Event_NumClick(m_seven);        break;
                case '8':       Event_NumClick(m_eight);        break;
                case '9':       Event_NumClick(m_nine);        break;
                case '\r':     Event_ApplyClick();             break;
                case '+':      Event_NudgeUpClick();           break;
                case '-':      Event_NudgeDownClick();         break;
                case '.':
                    if (NumberType.isFractional(_NumericType) || m_HasPixelScale)
                    {
                        Event_PointClick();
                    }
                    else
                    {
                        e.Handled = false;
                    }
                    break;
                case '\b':     Event_DelClick();               break;
                default:
                    e.Handled = false;
                    break;
            }
		}


		/// <summary>
		/// Escape closes the form without applying the typed text; other keys pass through.
		/// </summary>
		void Event_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.Handled) { return; }

			
			e.Handled = false;

			if(e.KeyData == Keys.Escape)
			{
				e.Handled = true;
				this.Close();
			}
		}

        /// <summary>
        /// Tags are trimmed before matching. A single ASCII digit is forwarded as the tag text
        /// itself, named tags go to their handlers, and unknown tags are ignored. Exceptions go to
        /// DefaultExceptionHandler and are rethrown only when it returns true.
        /// </summary>
        private void Event_ButtonGrid_ButtonClicked(ButtonGrid arg1, ButtonGrid.ButtonEventArgs arg2)
        {
            try
            {
                bool recognizedTag = false;

                string tag = arg2._Tag;
                if(tag!=null) { tag = tag.Trim(); }

                bool isDigit = (tag != null && tag.Length == 1);
                if(isDigit)
                {
                    char da = tag[0];
                    isDigit = (da >= '0' && da <= '9');
                    if(isDigit)
                    {
                        Event_NumClick(tag);
                        recognizedTag = true;
                    }
                }
                if(!recognizedTag) 
                {
                    recognizedTag = true;
                    if(tag == ".")
                    {
                        Event_PointClick();
                    }
                    else if(tag == "+/-")
                    {
                        Event_PlusMinusClick();
                    }
                    else if(tag == "NudgeUp")
                    {
                        Event_NudgeUpClick();
                    }
                    else if(tag == "NudgeDown")
                    {
                        Event_NudgeDownClick();
                    }
                    else if(tag == "Rubout")
                    {
                        Event_DelClick();
                    }
                    else if(tag == "Clear")
                    {
                        Event_ClearClick();
                    }
                    else if(tag == "Apply")
                    {
                        Event_ApplyClick();
                    }
                    else if(tag == "ApplyAndExit")
                    {
                        Event_ApplyAndCloseClick();
                    }
                    else if(tag == "SelectOther")
                    {
                        Event_SelectOtherClick();
                    }
                    else
                    {
                        recognizedTag = false;
                    }
                }
            }
            catch(Exception exc)
            {
                if(Misc.Exceptions.DefaultExceptionHandler.Handle(exc)) { throw; }
            }
        }
    }
}
