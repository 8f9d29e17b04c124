/*
 * A dialog that edits two timing values for a forced UI hang. Each value is shown in seconds on a
 * slider and kept in the local-machine registry in milliseconds. The constructor builds the
 * controls, sets the captions and loads the stored values; OnLoad then places the form on screen.
 * The OK and Cancel buttons set the DialogResult. Closing writes both slider values back, and the
 * two properties give callers the same values in milliseconds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Win32;
using Misc.GUI;
using PopupDialogLib;
using Selmerix.Localization;

namespace Lane_GUI
{
	/// <summary>
	/// Dialog that configures a forced user interface hang.
	/// </summary>
	public class FormForceUIHang : PShadowForm
	{
		// UserControls
		private const string sKeySettings = @"SOFTWARE\Selmerix Technology Inc.\Intellispec\ForceUIHang";

		private System.ComponentModel.IContainer components;
		private ucTransControlButtonStrip ucControlButtons;
		private PTransLabelV2 lblTitle;
		/// <summary>
		/// Both sliders range from 1 to 1000 seconds and show one decimal place; the designer value
		/// of 1000 is replaced by LoadSettings in the constructor.
		/// </summary>
		private ucHSlider sliderDelayPerUpdate;
		private ucHSlider sliderRestoreAfter;
		private PTransLabelV2 lblCaptDelayPerUpdate;
		private PTransLabelV2 lblCaptRestoreAfter;
		// Data

		private readonly StrDict m_text = new StrDict();

		/// <summary>Integer value needed for configuring this system.</summary>
		public int _DelayPerUpdate_ms
		{
			get
			{
				// Converts slider seconds to whole milliseconds, truncating the fraction. For
				// example, 2.5 becomes 2500. The slider maximum of 1000 gives 1000000, which fits
				// in an int.
				return (int)(sliderDelayPerUpdate.Value * 1000);
			}
		}
		/// <summary>Integer value needed for configuring this system.</summary>
		public int _RestoreNormalOperationAfter_ms
		{
			get
			{
				// This uses the same seconds-to-milliseconds truncation as the delay property, so
				// 10.0 on the slider gives 10000.
				return (int)(sliderRestoreAfter.Value * 1000);
			}
		}



		public FormForceUIHang(
			)
		{

			// This must run first, because SetText, LoadSettings and the title handle all use
			// controls created here.
			InitializeComponent();

			SetText();
			LoadSettings();
			new MoveHandle(this.lblTitle, Color.Red);

		} // end  constructor



		protected override void Dispose(
			bool disposing
			)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// The base disposal runs last, after this form's own components are released.
			base.Dispose(disposing);
		} // end  Dispose



		#region Windows Form Designer generated code
		private void InitializeComponent(
			)
		{
			this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
			this.lblTitle = new PopupDialogLib.PTransLabelV2();
			this.sliderDelayPerUpdate = new PopupDialogLib.ucHSlider();
			this.sliderRestoreAfter = new PopupDialogLib.ucHSlider();
			this.lblCaptDelayPerUpdate = new PopupDialogLib.PTransLabelV2();
			this.lblCaptRestoreAfter = new PopupDialogLib.PTransLabelV2();
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCaptDelayPerUpdate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCaptRestoreAfter)).BeginInit();
			this.SuspendLayout();
			// 
			// ucControlButtons
			// 
			this.ucControlButtons._ButtonGap = 10;
			this.ucControlButtons._ButtonSize = 85;
			this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)(187));
			this.ucControlButtons._ShowButtons = ((PopupDialogLib.ControlButtons)(3));
			this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ucControlButtons.AutoSize = true;
			this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
			this.ucControlButtons.Location = new System.Drawing.Point(685, 369);
			this.ucControlButtons.Margin = new System.Windows.Forms.Padding(50, 40, 12, 12);
			this.ucControlButtons.Name = "ucControlButtons";
			this.ucControlButtons.Size = new System.Drawing.Size(194, 88);
			this.ucControlButtons.TabIndex = 3;
			this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
			// 
			// lblTitle
			// 
			this.lblTitle._AutoAdjustFontSize = false;
			this.lblTitle._BackgroundMode = ((PopupDialogLib.BackgroundMode)(1));
			this.lblTitle._FontSizeAtWhichToUseRegularStyle_points = 8F;
			this.lblTitle._LineSkip_em = 0.1F;
			this.lblTitle._MinFontSize_points = 8F;
			this.lblTitle._PinTextLayout = false;
			this.lblTitle._ShowBorderOutline = ((PopupDialogLib.ShowMode)(0));
			this.lblTitle._ShowText = ((PopupDialogLib.ShowMode)(3));
			this.lblTitle._ShowTextOutline = ((PopupDialogLib.ShowMode)(0));
			this.lblTitle._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.lblTitle._UseEqualVerticalSpacing = false;
			this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.Black;
			this.lblTitle.Location = new System.Drawing.Point(12, 12);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(865, 40);
			this.lblTitle.TabIndex = 4;
			this.lblTitle.TabStop = false;
			this.lblTitle.Text = "lblTitle";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// sliderDelayPerUpdate
			// 
			this.sliderDelayPerUpdate._FastStep = new decimal(new int[] {
			5,
			0,
			0,
			0});
			this.sliderDelayPerUpdate._LayoutVisibility = ((PopupDialogLib.LayoutVisibility)(0));
			this.sliderDelayPerUpdate._NumberOfDecimals = ((uint)(1u));
			this.sliderDelayPerUpdate._NumberStyle = ((Misc.GUI.BasicNumberStyle)(2));
			this.sliderDelayPerUpdate._PinSliderWidth = false;
			this.sliderDelayPerUpdate._ShowBounds = ((PopupDialogLib.ShowMode)(0));
			this.sliderDelayPerUpdate._SliderToUpDownGap = 30;
			this.sliderDelayPerUpdate._SlowStep = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.sliderDelayPerUpdate.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.sliderDelayPerUpdate.Location = new System.Drawing.Point(88, 115);
			this.sliderDelayPerUpdate.MaxValue = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.sliderDelayPerUpdate.MinValue = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.sliderDelayPerUpdate.Name = "sliderDelayPerUpdate";
			this.sliderDelayPerUpdate.Size = new System.Drawing.Size(720, 45);
			this.sliderDelayPerUpdate.TabIndex = 6;
			this.sliderDelayPerUpdate.Value = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			// 
			// sliderRestoreAfter
			// 
			this.sliderRestoreAfter._FastStep = new decimal(new int[] {
			5,
			0,
			0,
			0});
			this.sliderRestoreAfter._LayoutVisibility = ((PopupDialogLib.LayoutVisibility)(0));
			this.sliderRestoreAfter._NumberOfDecimals = ((uint)(1u));
			this.sliderRestoreAfter._NumberStyle = ((Misc.GUI.BasicNumberStyle)(3));
			this.sliderRestoreAfter._PinSliderWidth = false;
			this.sliderRestoreAfter._ShowBounds = ((PopupDialogLib.ShowMode)(0));
			this.sliderRestoreAfter._SliderToUpDownGap = 30;
			this.sliderRestoreAfter._SlowStep = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.sliderRestoreAfter.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.sliderRestoreAfter.Location = new System.Drawing.Point(84, 239);
			this.sliderRestoreAfter.MaxValue = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.sliderRestoreAfter.MinValue = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.sliderRestoreAfter.Name = "sliderRestoreAfter";
			this.sliderRestoreAfter.Size = new System.Drawing.Size(720, 45);
			this.sliderRestoreAfter.TabIndex = 7;
			this.sliderRestoreAfter.Value = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			// 
			// lblCaptDelayPerUpdate
			// 
			this.lblCaptDelayPerUpdate._AutoAdjustFontSize = false;
			this.lblCaptDelayPerUpdate._BackgroundMode = ((PopupDialogLib.BackgroundMode)(1));
			this.lblCaptDelayPerUpdate._FontSizeAtWhichToUseRegularStyle_points = 8F;
			this.lblCaptDelayPerUpdate._LineSkip_em = 0.1F;
			this.lblCaptDelayPerUpdate._MinFontSize_points = 8F;
			this.lblCaptDelayPerUpdate._PinTextLayout = false;
			this.lblCaptDelayPerUpdate._ShowBorderOutline = ((PopupDialogLib.ShowMode)(0));
			this.lblCaptDelayPerUpdate._ShowText = ((PopupDialogLib.ShowMode)(3));
			this.lblCaptDelayPerUpdate._ShowTextOutline = ((PopupDialogLib.ShowMode)(0));
			this.lblCaptDelayPerUpdate._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.lblCaptDelayPerUpdate._UseEqualVerticalSpacing = false;
			this.lblCaptDelayPerUpdate.AutoSize = true;
			this.lblCaptDelayPerUpdate.Location = new System.Drawing.Point(88, 95);
			this.lblCaptDelayPerUpdate.Name = "lblCaptDelayPerUpdate";
			this.lblCaptDelayPerUpdate.Size = new System.Drawing.Size(182, 14);
			this.lblCaptDelayPerUpdate.TabIndex = 8;
			this.lblCaptDelayPerUpdate.TabStop = false;
			this.lblCaptDelayPerUpdate.Text = "lblCaptDelayPerUpdate";
			this.lblCaptDelayPerUpdate.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// lblCaptRestoreAfter
			// 
			this.lblCaptRestoreAfter._AutoAdjustFontSize = false;
			this.lblCaptRestoreAfter._BackgroundMode = ((PopupDialogLib.BackgroundMode)(1));
			this.lblCaptRestoreAfter._FontSizeAtWhichToUseRegularStyle_points = 8F;
			this.lblCaptRestoreAfter._LineSkip_em = 0.1F;
			this.lblCaptRestoreAfter._MinFontSize_points = 8F;
			this.lblCaptRestoreAfter._PinTextLayout = false;
			this.lblCaptRestoreAfter._ShowBorderOutline = ((PopupDialogLib.ShowMode)(0));
			this.lblCaptRestoreAfter._ShowText = ((PopupDialogLib.ShowMode)(3));
			this.lblCaptRestoreAfter._ShowTextOutline = ((PopupDialogLib.ShowMode)(0));
			this.lblCaptRestoreAfter._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.lblCaptRestoreAfter._UseEqualVerticalSpacing = false;
			this.lblCaptRestoreAfter.AutoSize = true;
			this.lblCaptRestoreAfter.Location = new System.Drawing.Point(88, 219);
			this.lblCaptRestoreAfter.Name = "lblCaptRestoreAfter";
			this.lblCaptRestoreAfter.Size = new System.Drawing.Size(153, 14);
			this.lblCaptRestoreAfter.TabIndex = 9;
			this.lblCaptRestoreAfter.TabStop = false;
			this.lblCaptRestoreAfter.Text = "lblCaptRestoreAfter";
			this.lblCaptRestoreAfter.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// FormForceUIHang
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(889, 467);
			this.Controls.Add(this.lblCaptRestoreAfter);
			this.Controls.Add(this.lblCaptDelayPerUpdate);
			this.Controls.Add(this.sliderRestoreAfter);
			this.Controls.Add(this.sliderDelayPerUpdate);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.ucControlButtons);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "FormForceUIHang";
			this.Text = "FormForceUIHang";
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCaptDelayPerUpdate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCaptRestoreAfter)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion



		protected override void OnLoad(
			EventArgs e
			)
		{
			base.OnLoad(e);
			// Placement runs here rather than in the constructor, after the base load has finished
			// with the form.
			DoLayout();

		} // end  OnLoad



		private void LoadSettings(
			)
		{
			// Get defaults in case things go wrong
			int delayPerUpdate = 30000, restoreAfter = 10000;

			// OpenSubKey opens the key read-only and returns null when it does not exist, so a
			// first run keeps both defaults.
			using (RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(sKeySettings))
			{
				if (key != null)
				{
					try
					{
						// The cast throws if the stored value is not a DWORD. Each read has its
						// own catch, so one bad value keeps only its own default.
						delayPerUpdate = (int)key.GetValue("DelayPerUpdate", delayPerUpdate);
					}
					catch (Exception) { }
					try
					{
						restoreAfter = (int)key.GetValue("RestoreAfter", restoreAfter);
					}
					catch (Exception) { }
				}
			}

			// The registry holds milliseconds and the sliders show seconds, so the default 30000
			// becomes 30.0 and 10000 becomes 10.0.
			sliderDelayPerUpdate.Value = delayPerUpdate / 1000M;
			sliderRestoreAfter.Value = restoreAfter / 1000M;
		}

		private void SaveSettings(
			)
		{
			// The values are read before the key is opened, so the sliders are sampled once; a
			// slider at 30.0 is written as 30000.
			int delayPerUpdate = _DelayPerUpdate_ms;
			int restoreAfter = _RestoreNormalOperationAfter_ms;

			try
			{
				// CreateSubKey opens the key for writing or creates it. The outer catch swallows
				// failures here, such as missing rights on the local-machine hive, so the dialog
				// still closes.
				using (RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(sKeySettings))
				{
					if (key != null)
					{
						try
						{
							// Values are written separately so that a failed write of one still lets
							// the other be stored. They are stored as milliseconds to match
							// LoadSettings.
							key.SetValue("DelayPerUpdate", delayPerUpdate, RegistryValueKind.DWord);
						}
						catch (Exception) { }
						try
						{
							key.SetValue("RestoreAfter", restoreAfter, RegistryValueKind.DWord);
						}
						catch (Exception) { }
					}
				}
			}
			catch (Exception) { }
		}


		private void DoLayout(
			)
		{
			// The form's current outer size is passed as the size to place on screen.
			int
				iW = base.Width,
				iH = base.Height;
			LayoutHelper.PlaceOnScreen(this, iW, iH);
			lblTitle.PerformLayoutAsTitleLabel();
		} // end  DoLayout



		private void SetText(
			)
		{
			// The cached localized strings are cleared before the captions are assigned again.
			m_text.Clear();
			ReSetText();
		} // end  SetText

		private void ReSetText(
			)
		{
			Text = lblTitle.Text = "Force Hang Dump";
			lblCaptDelayPerUpdate.Text = "Delay per update (seconds)";
			lblCaptRestoreAfter.Text = "Restore normal operation after (seconds)";
		} // end  ReSetText

		private string GetText(
			string sKeyFormat,
			params ArgBase[] args
			)
		{
			// The lookup of the format key and its arguments is passed on to the shared string
			// dictionary.
			return m_text.GetText(sKeyFormat, args);
		} // end  GetText

		protected virtual void OnCancel(
			)
		{
			// On a form shown modally, setting DialogResult closes the form, which leads to the
			// closing override and its save.
			DialogResult = DialogResult.Cancel;

		} // end  OnCancel

		protected virtual void OnOK(
			)
		{
			DialogResult = DialogResult.OK;

		} // end  OnOK



		protected override void OnFormClosing2(
			FormClosingEventArgs e
			)
		{
			// Runs on every close, including Cancel, so the slider values are written even when
			// the dialog is cancelled.
			SaveSettings();
			base.OnFormClosing2(e);

		} // end  OnFormClosing2



		private void Event_ucControlButtons_ButtonClicked(
			object sender,
			ControlButtonClickedEventArgs e
			)
		{
			try
			{
				// The strip shows only two buttons, set through the _ShowButtons mask in
				// InitializeComponent.
				switch (e.ButtonClicked)
				{
					case ControlButton.Cancel:
						OnCancel();
						break;
					case ControlButton.OK:
						OnOK();
						break;
					default:
						// Only OK and Cancel are expected from this strip.
						throw new Misc.Exceptions.IllegalDefaultCase(e.ButtonClicked);
				}
			}
			catch (Exception exc)
			{
				// The exception is rethrown only when the handler returns true. Otherwise it is
				// swallowed and the dialog stays open.
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc))
					throw;
			}
		} // end  Event_ucControlButtons_ButtonClicked

	} // end  class FormForceUIHang
} // end  namespace Lane_GUI
