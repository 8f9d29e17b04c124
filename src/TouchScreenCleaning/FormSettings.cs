/*
 * Dialog that edits the initial time, in seconds, held in a Settings object and writes it back to
 * file when OK is pressed. The constructor builds the localized text and the button set. OnLoad
 * restores the settings, puts the saved time on the slider and its mm:ss echo label, then DoLayout
 * positions the controls and sizes the form. The button strip routes to OK, Cancel or Language,
 * and a language change rebuilds the text and reruns DoLayout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PopupDialogLib;
using Misc.Exceptions;
using Misc.GUI;
using Selmerix.Localization;
using Misc.Text;
using Misc.Intellispec;

namespace TouchScreenCleaning
{
	public partial class FormSettings : PShadowForm
	{
		#region Member variables / Construction / Destruction

		private readonly StrDict m_text = new StrDict();

		public readonly Settings _Settings;

		public FormSettings(Settings settings)
		{
			// Assigned before SetText because ReSetText reads _Settings.HasBiometricReader.
			_Settings = settings;
			InitializeComponent();
			SetText();

			// Initialize Control Buttons
			ControlButtons controlButtons = ControlButtons.OK | ControlButtons.Cancel;
			// Replaces the designer's OK|Cancel set, adding Language only when the settings are
			// Standalone.
			if (settings.Standalone)
				controlButtons |= ControlButtons.Language;
			ucControlButtons._ShowButtons = controlButtons;

			MoveHandle moveHandle = new MoveHandle(lblTitle, Color.Red);
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion Member variables / Construction / Destruction

		#region onLoad / onSize

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Restoring first lets the slider show the saved InitialTime_seconds rather than the
			// designer default of 300.
			_Settings.RestoreFromFile();
			sliderSeconds.Value = _Settings.InitialTime_seconds;
			UpdateEchoTime();
			DoLayout();
		}
		private void DoLayout()
		{
			Size titleSize = lblTitle.GetPreferredSize();

			int width = 0;
			// The title row's needed width; widthMin becomes the larger of this and the
			// instructions row width.
			width = Padding.Left + lblTitle.Margin.Left + titleSize.Width
				+ lblTitle.Margin.Right + Padding.Right;

			int widthMin = width;
			int temp = Padding.Left + ucTTInstructions.Margin.Left + ucTTInstructions.Width
				+ ucTTInstructions.Margin.Right + Padding.Right;
			if (temp > widthMin)
				widthMin = temp;


			int left, top;
			left = Padding.Left + ucTTInstructions.Margin.Left;
			top = lblTitle.Bottom + lblTitle.Margin.Bottom + ucTTInstructions.Margin.Top;
			ucTTInstructions.Location = new Point(left, top);

			// Top of the echo-label row; the slider row sits below it.
			int sliderTop = ucTTInstructions.Bottom + ucTTInstructions.Margin.Bottom + lblEchoTime.Margin.Top;

			int unitsWidth = lblUnitsSeconds.Width;
			// A provisional units position used only to derive sliderWidth; it is recomputed once
			// the slider is placed.
			int unitsLeft = widthMin - Padding.Right - lblUnitsSeconds.Margin.Right - unitsWidth;

			int sliderLeft = Padding.Left + sliderSeconds.Margin.Left;
			int sliderTop2 = sliderTop + lblEchoTime.Height + lblEchoTime.Margin.Bottom + sliderSeconds.Margin.Top;
			int sliderWidth = (widthMin - unitsLeft) - sliderLeft - (sliderSeconds.Margin.Right + lblUnitsSeconds.Margin.Left);
			int sliderTop3 = sliderTop2;

			// A nonzero MinimumSize.Width is a floor on the slider width (600 in the designer).
			if (sliderSeconds.MinimumSize.Width != 0)
				if (sliderWidth < sliderSeconds.MinimumSize.Width)
					sliderWidth = sliderSeconds.MinimumSize.Width;
			sliderSeconds.Bounds = new Rectangle(sliderLeft, sliderTop2, sliderWidth, sliderSeconds.Height);

			// Units label goes after the slider's right edge plus both margins, level with the
			// slider's top.
			unitsLeft = sliderSeconds.Right + sliderSeconds.Margin.Right + lblUnitsSeconds.Margin.Left;
			lblUnitsSeconds.Location = new Point(unitsLeft, sliderTop3);

			// Echo label starts 75 px left of the slider's right end, on the row above the slider.
			int lblEchoTimeleft = sliderSeconds.Right - 75;
			int lblEchoTimetop = sliderTop;
			lblEchoTime.Location = new Point(lblEchoTimeleft, lblEchoTimetop);

			// Resize form if needed, to be the correct width
			width = Padding.Left + sliderSeconds.Margin.Left + sliderWidth + sliderSeconds.Margin.Right
				+ lblUnitsSeconds.Margin.Left + lblUnitsSeconds.Width + lblUnitsSeconds.Margin.Right + Padding.Right;
			// The form widens if the slider row needs more room than the title or instructions
			// rows.
			if (width > widthMin)
				widthMin = width;

			// Re-do horizontal layout, because width may have changed
			if (temp < widthMin)
			{
				// Center the instructions horizontally
				{
					// Example: widthMin 755 and instructions width 698 give left = 28.
					int left2 = (widthMin - ucTTInstructions.Width) / 2;
					ucTTInstructions.Left = left2;
				}
			}

			// Compute form height
			int height = 0;

			// Height runs from the slider's bottom through the button strip and its margins to the
			// form padding.
			height = sliderSeconds.Bottom + sliderSeconds.Margin.Bottom + ucControlButtons.Margin.Top
				+ ucControlButtons.Height + ucControlButtons.Margin.Bottom + Padding.Bottom;

			LayoutHelper.PlaceOnScreen(this, widthMin, height);

			// Done after the form has been sized.
			lblTitle.PerformLayoutAsTitleLabel();
		}

		#endregion onLoad / onSize

		#region Localization

		private void SetText()
		{
			// Cleared so SetText can run again without repeating keys.
			m_text.Clear();
			m_text.Add("@Clean Touch Screen", Str.Clean_Touch_Screen.Caption);
			m_text.Add("@seconds", Str.seconds.Unit);

			ReSetText();
		}
		private void ReSetText()
		{
			// The title string also becomes the form caption.
			lblTitle.Text = Text = GetText("@Clean Touch Screen");
			lblUnitsSeconds.Text = GetText("@seconds");

			// The instructions' maximum width in em of its font; long rows wrap to this.
			float emPerLine = LayoutHelper.PixelsToEm(ucTTInstructions.MaximumSize.Width, ucTTInstructions.Font);
			TableMsg tableMsgMain = new TableMsg("main");

			tableMsgMain.AddRemainingRow(Msg.S(Str.Once_you_click_the_OK_button_the_touch_screen_will_ignore_mouse_or_touch_inputs_so_you_can_clean_it_.Dflt),
				emPerLine, MsgAppearance.Default);

			// Re-checked on each rebuild. The cancel-options section appears only with a keyboard
			// or a biometric reader, with bullets for each one present.
			bool hasKeyboard = Misc.Computer.Devices.GetKeyboardCount() > 0;
			bool hasBiometricReader = _Settings.HasBiometricReader;

			bool haveReaderOrKeyboard = hasKeyboard || hasBiometricReader;

			if (haveReaderOrKeyboard)
			{
				tableMsgMain.AddRowSpacer(1.5f);
				tableMsgMain.AddRemainingRow(Msg.S(Str.You_can_cancel_this_function_in_the_following_ways_.Dflt));
				tableMsgMain.AddRowSpacer(0.5f);

				if (hasKeyboard)
				{
					tableMsgMain.AddColumnSpacer(1);
					tableMsgMain.Add(SeparatorMsg.BulletPoint);
					tableMsgMain.AddRemainingRow(Msg.S(Str.Press_Alt_plus_F4_on_the_keyboard_.BulletItem));
					tableMsgMain.AddColumnSpacer(1);
					tableMsgMain.Add(SeparatorMsg.BulletPoint);
					tableMsgMain.AddRemainingRow(Msg.S(Str.Press_Esc_on_the_keyboard_.BulletItem));
				}

				if (hasBiometricReader)
				{
					tableMsgMain.AddColumnSpacer(1);
					tableMsgMain.Add(SeparatorMsg.BulletPoint);
					tableMsgMain.AddRemainingRow(Msg.S(Str.Touch_the_biometric_reader_.BulletItem));
				}
			}

			tableMsgMain.AddRowSpacer(1.5f);
			tableMsgMain.AddRemainingRow(LineSeparatorMsg.FullWidth);
			tableMsgMain.AddRemainingRow(Msg.F_Caps(Str.Setup.Dflt));
			tableMsgMain.AddRowSpacer(1);
			tableMsgMain.AddRemainingRow(Msg.S(Str.Please_specify_the_duration_for_which_you_want_to_turn_on_this_function_.Dflt),
				emPerLine, MsgAppearance.Default);

			ucTTInstructions.SetMsg(tableMsgMain);
		}
		#endregion Localization

		private void SaveSettingsToFile()
		{
			// The slider has no decimals, so the cast keeps whole seconds.
			_Settings.InitialTime_seconds = (int)sliderSeconds.Value;
			_Settings.SaveToFile();
		}
		private string GetText(string sKeyFormat, params Selmerix.Localization.ArgBase[] args)
		{
			return m_text.GetText(sKeyFormat, args);
		}
		private void UpdateEchoTime()
		{
			// Example: 300 becomes a five-minute TimeSpan for FormatMMSS.
			TimeSpan ts = TimeSpan.FromSeconds((double)sliderSeconds.Value);
			lblEchoTime.Text = TimeAndDate.FormatMMSS(ts);
		}

		#region Event handlers


		private void Event_sliderSeconds_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				UpdateEchoTime();
			}
			catch (Exception ex)
			{
				// The exception is rethrown only when the handler returns true.
				if (DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}
		protected virtual void OnCancel()
		{
			DialogResult = DialogResult.Cancel;
		}
		protected virtual void OnOK()
		{
			// Saved before DialogResult is set, because setting it closes a modal form.
			SaveSettingsToFile();
			DialogResult = DialogResult.OK;
		}
		protected virtual void OnSelectLanguage()
		{
			LanguageSettings settings = CurrentLanguageSettings._LanguageSettings;
			using (FormLanguageSettings f = new FormLanguageSettings(settings, null, false, false))
			{
				DialogResult result = f.ShowDialog(this);
				if (result == DialogResult.OK)
				{
					// The new language is stored only on OK, then text, layout and repaint follow.
					CurrentLanguageSettings._LanguageSettings = f._Settings;
					ReSetText();
					DoLayout();
					Refresh();
				}
			}
		}
		private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
		{
			try
			{
				switch (e.ButtonClicked)
				{
					case ControlButton.Cancel: OnCancel(); break;

					case ControlButton.OK: OnOK(); break;

					case ControlButton.Language: OnSelectLanguage(); break;
					default:
						// Any other button throws, and the catch below passes that exception to
						// DefaultExceptionHandler.
						throw new IllegalDefaultCase(e.ButtonClicked);
				}
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}

		#endregion Event handlers
	}
 }
