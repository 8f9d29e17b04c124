/*
 * Edits and applies correlation-testing settings for the real-time side. Per machine part, a check
 * box and a slider pick a correlation value to replace with zero; a combo picks the enable mode,
 * and an up-down gives a signed part count N. The constructor clones the designer's single part
 * row once per machine part, bounds each slider by that part's correlation count, then restores
 * the last settings from a per-lane file. OK reads the controls into a string-keyed dictionary,
 * sends it as a CorrelationTestingConfig and then saves it. SendLastSettingsToRTOnStartup replays
 * the file under the startup rules. Read, apply, send and save all share the dictionary's key
 * names and value types.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Misc.Intellispec;
using PopupDialogLib;
using LaneConfigurationLib;
using GUIElementsLib;
using Misc;
using Misc.Exceptions;
using Misc.File;
using Misc.GUI;
using RemoteClassLib;
using MIN = Misc.File.Settings;


namespace Lane_GUI
{
	/// <summary>Tracker Testing pop-up used to induce Correlation-Injection operation
	/// <para/>PopupDialog based form
	/// </summary>
	public class FormPartTrackerTesting : PShadowForm
	{
		/// <summary>
		/// Read once in the constructor; it sizes the three control arrays and bounds every
		/// per-part loop, including Cleanup.
		/// </summary>
		private readonly int nMPs;
		/// <summary>
		/// All three arrays are indexed by part position 0..nMPs-1. Entry 0 is the designer's
		/// template control; the other entries are made by Factory in CreateControlArray.
		/// </summary>
		private readonly PTransCheckBoxV2[] m_chksEnableInjectZero;
		private readonly ucHSlider[] m_slidersInjectZero;
		private readonly PTransLabelV2[] m_lblsInjectZero;

		/// <summary>
		/// Rebuilt on every access from the current LaneID, so the static startup path and the
		/// dialog resolve the same file.
		/// </summary>
		private static string LastSettingsFile
		{
			get
			{
				// One file per lane, so lanes on the same machine do not overwrite each other's
				// settings.
				var sLeaf = "Inject-Correlation-L" + GlobalSettings.LaneID + ".last-setting";
				return System.IO.Path.Combine(ProjectFileLocations.BuildLastSettingPath(), sLeaf);
			}
		}

		///<summary>Constructor</summary>
		public FormPartTrackerTesting()
		{
			nMPs = LaneConfiguration.Instance().NumberOfMachineParts;
			// The arrays are only allocated here and hold nulls until CreateControlArray fills
			// them.
			m_chksEnableInjectZero = new PTransCheckBoxV2[nMPs];
			m_slidersInjectZero = new ucHSlider[nMPs];
			m_lblsInjectZero = new PTransLabelV2[nMPs];
			InitializeComponent();

			// Resets the template row from the designer's slider value of 1024 to unchecked and 1,
			// matching the defaults in Settings_ReadLastSettings.
			chkInjectCorrZero0.Checked = false;
			sliderInjectCorrZero0.Value = 1;

			// The control arrays must be filled before the loop below and before settings are
			// restored, since both index them.
			CreateControlArray();

			var lc = LaneConfiguration.Instance();
			// The loop bound comes from MPNormalIndex, not nMPs, and i indexes the arrays
			// directly, so every converted index must stay below nMPs.
			for (MPNormalIndex mp = MPNormalIndex.FirstIndex; (MPIndex)mp < (MPIndex)MPNormalIndex.EndIndex; ++mp)
			{
				int i = (int)(MPIndex)mp;
				// Each slider's maximum is that part's correlation count, so only an existing
				// correlation value can be chosen; the minimum of 1 comes from the designer
				// template.
				m_slidersInjectZero[i].MaxValue = lc.GetCorrelationCount(((MPIndex)mp).JoseIndex);
				// Labels are 1-based, so i = 0 shows "MP1", the same numbering as the
				// "MP1-Enabled" and "MP1-Value" settings keys.
				m_lblsInjectZero[i].Text = "MP" + (i + 1);
			}

			SetText();

			cmbEnabled.SetFromEnum(typeof(EnabledMode));
			// Disabled is selected first so the combo holds a valid mode even before saved
			// settings are applied.
			cmbEnabled.SelectedItem = EnabledMode.Disabled;
			// Runs after the slider maxima are set, so restored values meet each part's own bound
			// rather than the designer's 1024.
			Settings_RestoreLastSettings();

			new MoveHandle(lblTitle, Color.Red);
		}

		///<summary>Cleans up any resources being used.</summary>
		protected override void Cleanup()
		{
			// Starts at 1 because entry 0 is the designer's own control, which the designer's
			// container disposes.
			for (int i = 1; i < nMPs; ++i)
			{
				m_chksEnableInjectZero[i].Dispose();
				m_slidersInjectZero[i].Dispose();
				m_lblsInjectZero[i].Dispose();
			}
			base.Cleanup();
		}

		///<summary>SetText</summary>
		private void SetText()
		{
			lblTitle.Text = "Correlation Injection";
			lblCaptInjectCorrZero.Text = "Inject Zero for Correlation Value";
			lblAddParts.Text = "Add / Remove Parts; N=";

			lblInfoTriggerCondition.Text = "TRIGGER CONDITION\r\nTrigger at any of the checked correlation values:";

			// The table explains the three cases of N; Settings_SendToRT passes N to the
			// controller unchanged as PartCountAdded.
			var lcm = new Selmerix.Localization.TableMsg("infoAddParts");
			lcm.AddRemainingRow(Selmerix.Localization.Msg.L("1. N=0"));
			lcm.AddColumnSpacer(2);
			lcm.AddRemainingRow(Selmerix.Localization.Msg.L("Replaces the triggering correlation value with zero."));
			// Converting 700 pixels to em with the form's font keeps the explanation indent in
			// proportion to the text size.
			float indent = LayoutHelper.PixelsToEm(700, Font);

			lcm.AddRowSpacer(.3f);
			lcm.AddRemainingRow(Selmerix.Localization.Msg.L("2. N > 0"));
			lcm.Skip();
			lcm.AddRemainingRow(Selmerix.Localization.Msg.L("Replaces all correlation values with zero; repeats this N times. This simulates adding N parts into the flow."), indent);
			lcm.AddRowSpacer(.3f);
			lcm.AddRemainingRow(Selmerix.Localization.Msg.L("3. N < 0"));
			lcm.Skip();
			lcm.AddRemainingRow(Selmerix.Localization.Msg.L("Skips the next -N correlation values. This simulates removing N parts from the flow."), indent);
			lcm.Complete();
			ucTTInfoAddParts.SetMsg(lcm);
		}

		///<summary>OnLoad</summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// The info table is built while creation is suspended (set in SetText) and released
			// here, once the form has loaded.
			ucTTInfoAddParts.EndUpdate();

			// Layout runs after EndUpdate, so the finished info table's size counts toward the
			// form size.
			DoLayout();
		}

		///<summary>DoLayout</summary>
		private void DoLayout()
		{
			tlMain.SuspendLayout();
			// Example: up-down widths of 40, 55 and 48 set all three sliders to 55.
			int maxWidth = 0;
			// All sliders get the widest up-down width so their columns line up.
			for (Int32 i = 0; i < m_slidersInjectZero.Length; 
				i++)
			{
				int width = m_slidersInjectZero[i].AutomaticUpDownWidth;
				if (width > maxWidth)
				{
					maxWidth = width;
				}
			}
			for (Int32 i = 0; i < m_slidersInjectZero.Length; 
				i++)
			{
				m_slidersInjectZero[i]._UpDownWidth = maxWidth;
			}
			tlMain.ResumeLayout();

			// The form size is summed from the margins and heights of the title, main table and
			// button strip after layout has been resumed.
			int height = lblTitle.Bottom + lblTitle.Margin.Bottom + tlMain.Margin.Top + tlMain.Height + tlMain.Margin.Bottom + ucControlButtons.Margin.Top + ucControlButtons.Height + ucControlButtons.Margin.Bottom + Padding.Bottom;
			int width2 = Padding.Left + tlMain.Margin.Left + tlMain.Width + tlMain.Margin.Right + Padding.Right;
			LayoutHelper.PlaceOnScreen(this, width2, height);
		}

		/// <summary>
		/// Static so it can run at startup without a form; for that reason it reads the part count
		/// from the lane configuration itself.
		/// </summary>
		private static Dictionary<string, object> Settings_ReadLastSettings()
		{
			var nMPs = LaneConfiguration.Instance().NumberOfMachineParts;
			var dictSettingByKey = new Dictionary<string, object>();
			// Key names and value types must match Settings_ReadFromUI and Settings_ApplyToUI;
			// ApplyToUI and SendToRT unbox with exact casts.
			dictSettingByKey.Add("EnabledMode", default(EnabledMode));
			for (int i = 0; i < nMPs; ++i)
			{
				dictSettingByKey.Add("MP" + (i + 1) + "-Enabled", false);
				// The default of 1 equals the slider minimum set in the designer.
				dictSettingByKey.Add("MP" + (i + 1) + "-Value", 1);
			}
			dictSettingByKey.Add("AddRemove-N", 0);
			// Every key is pre-filled with its default, so keys missing from the file keep that
			// value and later lookups by key and cast cannot fail.
			MIN.ReadValuesOrDefault(LastSettingsFile, dictSettingByKey);
			return dictSettingByKey;
		}

		private Dictionary<string, object> Settings_ReadFromUI()
		{
			var dictSettingByKey = new Dictionary<string, object>();
			// Holds the selected enum value as object; Settings_ApplyToUI and Settings_SendToRT
			// unbox it as EnabledMode.
			dictSettingByKey.Add("EnabledMode", cmbEnabled.SelectedItem);
			for (int i = 0; i < nMPs; ++i)
			{
				dictSettingByKey.Add("MP" + (i + 1) + "-Enabled", m_chksEnableInjectZero[i].Checked);
				// Stored as int, not decimal, because ApplyToUI and SendToRT unbox with (int).
				dictSettingByKey.Add("MP" + (i + 1) + "-Value", (int)m_slidersInjectZero[i].Value);
			}
			// The designer gives N an integer range of -10 to 10 with no decimals, so the int cast
			// drops nothing.
			dictSettingByKey.Add("AddRemove-N", (int)udAddingParts.Value);
			return dictSettingByKey;
		}

		private void Settings_ApplyToUI(Dictionary<string, object> dictSettingByKey)
		{
			cmbEnabled.SelectedItem = (EnabledMode)dictSettingByKey["EnabledMode"];
			for (int i = 0; i < nMPs; ++i)
			{
				m_chksEnableInjectZero[i].Checked = (bool)dictSettingByKey["MP" + (i + 1) + "-Enabled"];
				// The restored value goes through the slider's bounds, whose maximum was set from
				// the part's correlation count.
				m_slidersInjectZero[i].Value = (decimal)(int)dictSettingByKey["MP" + (i + 1) + "-Value"];
			}
			udAddingParts.Value = (decimal)(int)dictSettingByKey["AddRemove-N"];
		}

		/// <summary>
		/// Used only by the constructor: the file is read with defaults and then pushed into the
		/// controls.
		/// </summary>
		private void Settings_RestoreLastSettings()
		{
			var dictSettingByKey = Settings_ReadLastSettings();
			Settings_ApplyToUI(dictSettingByKey);
		}

		public static void SendLastSettingsToRTOnStartup()
		{
			// Sends nothing if no settings were ever saved; otherwise defaults fill any missing
			// keys.
			if (System.IO.File.Exists(LastSettingsFile))
			{
				var dictSettingByKey = Settings_ReadLastSettings();
				// Passing true means only the AutoEnabledOnStartup mode sends a populated config;
				// any other mode sends an empty one.
				Settings_SendToRT(dictSettingByKey, true);
			}
		}

		/// <summary>
		/// A default config carries no flags and no injections, so sending it switches correlation
		/// testing off.
		/// </summary>
		public static void DisableOnRT()
		{
			var cfg = new CorrelationTestingConfig();
			PartTrackerCommands.Instance().ConfigureCorrelationTesting(cfg);
		}

		/// <summary>
		/// Builds the config from the dictionary. Example: mode Enabled, not at startup, MP1
		/// checked with 7, MP2 unchecked, N = -2 gives ReplaceWithZeroEnabled, InjectZero[0] = 7
		/// and PartCountAdded = -2. The same settings at startup send an empty config.
		/// </summary>
		private static unsafe void Settings_SendToRT(Dictionary<string, object> dictSettingByKey, bool startup)
		{
			var cfg = new CorrelationTestingConfig();
			var mode = (EnabledMode)dictSettingByKey["EnabledMode"];
			// At startup the controller is enabled only for AutoEnabledOnStartup; from the dialog
			// both Enabled and AutoEnabledOnStartup enable it. Otherwise an empty config goes out,
			// which switches testing off.
			bool enabled = (!startup && mode != EnabledMode.Disabled) || (startup && mode == EnabledMode.AutoEnabledOnStartup);
			if (enabled)
			{
				var nMPs = LaneConfiguration.Instance().NumberOfMachineParts;
				for (int i = 0; i < nMPs; ++i)
				{
					if ((bool)dictSettingByKey["MP" + (i + 1) + "-Enabled"])
					{
						// The flag is set once any part is checked; InjectZero is filled only for
						// checked parts, so unchecked parts keep the config's default entry.
						cfg._Flags |= CorrelationTestingConfig.Flags.ReplaceWithZeroEnabled;
						// InjectZero uses the same 0-based part position as the control arrays, so
						// the config must hold at least nMPs entries.
						cfg.InjectZero[i] = (int)dictSettingByKey["MP" + (i + 1) + "-Value"];
					}
				}
				// PartCountAdded is sent whenever testing is enabled, even if no part is checked;
				// N=0, N>0 and N<0 take the meanings listed in the info text.
				cfg.PartCountAdded = (int)dictSettingByKey["AddRemove-N"];
			}
			// Sent even when testing is not enabled, so choosing Disabled actively clears any
			// earlier testing on the controller.
			PartTrackerCommands.Instance().ConfigureCorrelationTesting(cfg);
		}

		private static void Settings_SaveLastSettings(Dictionary<string, object> dictSettingByKey)
		{
			// Writes every key from the dictionary, so after OK the file holds a complete set and
			// later reads need no defaults.
			MIN.WriteValues(LastSettingsFile, dictSettingByKey);
		}

		///<summary>CreateControlArray</summary>
		private void CreateControlArray()
		{
			var tmpl = new TableLayoutTemplate();
			// One template row is cloned; the caption row above it is not counted.
			int template_count = 1;
			// The designer holds one template row for the first part, so nMPs - 1 rows are added.
			// The result is indexed [part, column]: label in column 0, check box in 1, slider in
			// 2.
			var ctrl = tmpl.ExtendTableRows(tlInjectCorrZero, nMPs - 1, template_count, new Factory());
			for (int i = 0; i < nMPs; ++i)
			{
				// The casts rely on Factory returning the template's type for each column.
				m_lblsInjectZero[i] = (PTransLabelV2)ctrl[i, 0];
				m_chksEnableInjectZero[i] = (PTransCheckBoxV2)ctrl[i, 1];
				m_slidersInjectZero[i] = (ucHSlider)ctrl[i, 2];
			}
		}

		///<summary>OnCancel</summary>
		protected virtual void OnCancel()
		{
			// Only the result is set, so nothing is sent or saved and edits in the controls are
			// dropped.
			DialogResult = DialogResult.Cancel;
		}

		///<summary>OnOK</summary>
		protected virtual void OnOK()
		{
			// If sending throws, the exception reaches the button handler's catch and the save
			// below is skipped.
			DialogResult = DialogResult.OK;

			var dictSettingByKey = Settings_ReadFromUI();
			// The controller is configured before the settings are saved, so the saved file
			// reflects what was sent.
			Settings_SendToRT(dictSettingByKey, false);
			Settings_SaveLastSettings(dictSettingByKey);
		}

		///<summary>ucControlButtons_ButtonClicked</summary>
		private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
		{
			try
			{
				// Only Cancel and Enter are shown (_ShowButtons), so any other button reaching
				// here is treated as an illegal case and passed to the exception handler.
				switch (e.ButtonClicked)
				{
					case ControlButton.Cancel: OnCancel(); break;
					case ControlButton.Enter: OnOK(); break;

					case ControlButton.Delete:
					case ControlButton.Help:
					case ControlButton.NTail:
					case ControlButton.PartReview:
					case ControlButton.Recorddata:
					default:
						throw new IllegalDefaultCase(e.ButtonClicked);
				}
			}
			catch (Exception ex)
			{
				bool bRethrow = DefaultExceptionHandler.Handle(ex);
				// The handler decides whether the exception is passed on; a rethrow keeps the
				// original stack.
				if (bRethrow) throw;
			}
		}

		#region Windows Form Designer generated code

		///<summary>Clean up any resources being used.</summary>
		protected override void Dispose(bool disposing)
		{
			// components is never assigned in InitializeComponent, which is why the null check is
			// needed.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		
		///<summary>Windows Form Designer generated code</summary>
		private void InitializeComponent()
		{
			this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
			this.lblTitle = new PopupDialogLib.PTransLabelV2();
			this.sliderInjectCorrZero0 = new PopupDialogLib.ucHSlider();
			this.chkInjectCorrZero0 = new PopupDialogLib.PTransCheckBoxV2();
			this.tlInjectCorrZero = new PopupDialogLib.PTransTableLayoutPanel();
			this.lblMP0 = new PopupDialogLib.PTransLabelV2();
			this.lblCaptInjectCorrZero = new PopupDialogLib.PTransLabelV2();
			this.udAddingParts = new PopupDialogLib.PNumericUpDownV2();
			this.lblAddParts = new PopupDialogLib.PTransLabelV2();
			this.lblInfoTriggerCondition = new PopupDialogLib.PTransLabelV2();
			this.tlMain = new PopupDialogLib.PTransTableLayoutPanel();
			this.ucTTInfoAddParts = new PopupDialogLib.ucTableText();
			this.tlAddParts = new PopupDialogLib.PTransTableLayoutPanel();
			this.cmbEnabled = new PopupDialogLib.PTransComboBox();
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
			this.tlInjectCorrZero.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblMP0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCaptInjectCorrZero)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.udAddingParts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblAddParts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblInfoTriggerCondition)).BeginInit();
			this.tlMain.SuspendLayout();
			this.tlAddParts.SuspendLayout();
			this.SuspendLayout();
			// 
			// ucControlButtons
			// 
			this.ucControlButtons._ButtonGap = 10;
			this.ucControlButtons._ButtonSize = 85;
			this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)((((((PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.Enter) 
            | PopupDialogLib.ControlButtons.Recorddata) 
            | PopupDialogLib.ControlButtons.Help) 
            | PopupDialogLib.ControlButtons.NTail) 
            | PopupDialogLib.ControlButtons.BD)));
			this.ucControlButtons._ShowButtons = ((PopupDialogLib.ControlButtons)((PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.Enter)));
			this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ucControlButtons.AutoSize = true;
			this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
			this.ucControlButtons.Location = new System.Drawing.Point(616, 570);
			this.ucControlButtons.Margin = new System.Windows.Forms.Padding(50, 11, 10, 10);
			this.ucControlButtons.Name = "ucControlButtons";
			this.ucControlButtons.Size = new System.Drawing.Size(194, 88);
			this.ucControlButtons.TabIndex = 3;
			this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
			// 
			// lblTitle
			// 
			this.lblTitle._AutoAdjustFontSize = false;
			this.lblTitle._LineSkip_em = 0.1F;
			this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.Black;
			this.lblTitle.Location = new System.Drawing.Point(12, 12);
			this.lblTitle.Margin = new System.Windows.Forms.Padding(12, 12, 15, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(796, 40);
			this.lblTitle.TabIndex = 4;
			this.lblTitle.TabStop = false;
			this.lblTitle.Text = "lblTitle";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// sliderInjectCorrZero0
			// 
			this.sliderInjectCorrZero0._FastStep = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.sliderInjectCorrZero0._LayoutVisibility = PopupDialogLib.LayoutVisibility.Compact;
			this.sliderInjectCorrZero0._NumberOfDecimals = ((uint)(0u));
			this.sliderInjectCorrZero0._NumberStyle = Misc.GUI.BasicNumberStyle.Integer;
			this.sliderInjectCorrZero0._PinSliderWidth = false;
			this.sliderInjectCorrZero0._ShowBounds = PopupDialogLib.ShowMode.NoShow;
			this.sliderInjectCorrZero0._SliderToUpDownGap = 60;
			this.sliderInjectCorrZero0._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.sliderInjectCorrZero0.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.sliderInjectCorrZero0.Location = new System.Drawing.Point(124, 40);
			this.sliderInjectCorrZero0.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
			this.sliderInjectCorrZero0.MaxValue = new decimal(new int[] {
            1024,
            0,
            0,
            0});
			this.sliderInjectCorrZero0.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.sliderInjectCorrZero0.Name = "sliderInjectCorrZero0";
			this.sliderInjectCorrZero0.Size = new System.Drawing.Size(604, 40);
			this.sliderInjectCorrZero0.TabIndex = 5;
			this.sliderInjectCorrZero0.Value = new decimal(new int[] {
            1024,
            0,
            0,
            0});
			// 
			// chkInjectCorrZero0
			// 
			this.chkInjectCorrZero0._AutoAdjustFontSize = false;
			this.chkInjectCorrZero0.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkInjectCorrZero0.Location = new System.Drawing.Point(61, 40);
			this.chkInjectCorrZero0.Name = "chkInjectCorrZero0";
			this.chkInjectCorrZero0.Size = new System.Drawing.Size(57, 43);
			this.chkInjectCorrZero0.TabIndex = 6;
			this.chkInjectCorrZero0.Text = "";
			// 
			// tlInjectCorrZero
			// 
			this.tlInjectCorrZero.AutoSize = true;
			this.tlInjectCorrZero.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlInjectCorrZero.ColumnCount = 3;
			this.tlInjectCorrZero.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlInjectCorrZero.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlInjectCorrZero.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlInjectCorrZero.Controls.Add(this.lblMP0, 0, 1);
			this.tlInjectCorrZero.Controls.Add(this.lblCaptInjectCorrZero, 1, 0);
			this.tlInjectCorrZero.Controls.Add(this.chkInjectCorrZero0, 1, 1);
			this.tlInjectCorrZero.Controls.Add(this.sliderInjectCorrZero0, 2, 1);
			this.tlInjectCorrZero.Location = new System.Drawing.Point(3, 120);
			this.tlInjectCorrZero.Name = "tlInjectCorrZero";
			this.tlInjectCorrZero.RowCount = 2;
			this.tlInjectCorrZero.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlInjectCorrZero.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlInjectCorrZero.Size = new System.Drawing.Size(731, 92);
			this.tlInjectCorrZero.TabIndex = 7;
			// 
			// lblMP0
			// 
			this.lblMP0._AutoAdjustFontSize = false;
			this.lblMP0._LineSkip_em = 0.1F;
			this.lblMP0.AutoSize = true;
			this.lblMP0.Location = new System.Drawing.Point(0, 53);
			this.lblMP0.Margin = new System.Windows.Forms.Padding(0, 16, 3, 3);
			this.lblMP0.Name = "lblMP0";
			this.lblMP0.Size = new System.Drawing.Size(55, 11);
			this.lblMP0.TabIndex = 10;
			this.lblMP0.TabStop = false;
			this.lblMP0.Text = "lblMP0";
			this.lblMP0.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// lblCaptInjectCorrZero
			// 
			this.lblCaptInjectCorrZero._AutoAdjustFontSize = false;
			this.lblCaptInjectCorrZero._LineSkip_em = 0.1F;
			this.lblCaptInjectCorrZero.AutoSize = true;
			this.tlInjectCorrZero.SetColumnSpan(this.lblCaptInjectCorrZero, 2);
			this.lblCaptInjectCorrZero.Location = new System.Drawing.Point(58, 16);
			this.lblCaptInjectCorrZero.Margin = new System.Windows.Forms.Padding(0, 16, 0, 7);
			this.lblCaptInjectCorrZero.Name = "lblCaptInjectCorrZero";
			this.lblCaptInjectCorrZero.Size = new System.Drawing.Size(166, 14);
			this.lblCaptInjectCorrZero.TabIndex = 8;
			this.lblCaptInjectCorrZero.TabStop = false;
			this.lblCaptInjectCorrZero.Text = "lblCaptInjectCorrZero";
			this.lblCaptInjectCorrZero.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// udAddingParts
			// 
			this.udAddingParts._AllowKeypad = false;
			this.udAddingParts._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.ClamptoBounds;
			this.udAddingParts._DesignShowValidatedNumberEntry = false;
			this.udAddingParts._FastStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.udAddingParts._NumberOfDecimals = ((uint)(0u));
			this.udAddingParts._NumberStyle = Misc.GUI.BasicNumberStyle.Signed;
			this.udAddingParts._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.udAddingParts.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.udAddingParts.Cursor = System.Windows.Forms.Cursors.Hand;
			this.udAddingParts.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.udAddingParts.Location = new System.Drawing.Point(91, 0);
			this.udAddingParts.Margin = new System.Windows.Forms.Padding(0);
			this.udAddingParts.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.udAddingParts.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
			this.udAddingParts.Name = "udAddingParts";
			this.udAddingParts.Size = new System.Drawing.Size(51, 43);
			this.udAddingParts.TabIndex = 8;
			this.udAddingParts.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			// 
			// lblAddParts
			// 
			this.lblAddParts._AutoAdjustFontSize = false;
			this.lblAddParts._LineSkip_em = 0.1F;
			this.lblAddParts.AutoSize = true;
			this.lblAddParts.Location = new System.Drawing.Point(0, 16);
			this.lblAddParts.Margin = new System.Windows.Forms.Padding(0, 16, 0, 0);
			this.lblAddParts.Name = "lblAddParts";
			this.lblAddParts.Size = new System.Drawing.Size(91, 11);
			this.lblAddParts.TabIndex = 9;
			this.lblAddParts.TabStop = false;
			this.lblAddParts.Text = "lblAddParts";
			this.lblAddParts.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// lblInfoTriggerCondition
			// 
			this.lblInfoTriggerCondition._AutoAdjustFontSize = false;
			this.lblInfoTriggerCondition._LineSkip_em = 0.1F;
			this.lblInfoTriggerCondition._UseEqualVerticalSpacing = true;
			this.lblInfoTriggerCondition.AutoSize = true;
			this.lblInfoTriggerCondition.Location = new System.Drawing.Point(0, 100);
			this.lblInfoTriggerCondition.Margin = new System.Windows.Forms.Padding(0);
			this.lblInfoTriggerCondition.MaximumSize = new System.Drawing.Size(740, 0);
			this.lblInfoTriggerCondition.Name = "lblInfoTriggerCondition";
			this.lblInfoTriggerCondition.Size = new System.Drawing.Size(177, 17);
			this.lblInfoTriggerCondition.TabIndex = 13;
			this.lblInfoTriggerCondition.TabStop = false;
			this.lblInfoTriggerCondition.Text = "lblInfoTriggerCondition";
			this.lblInfoTriggerCondition.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// tlMain
			// 
			this.tlMain.AutoSize = true;
			this.tlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlMain.ColumnCount = 1;
			this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlMain.Controls.Add(this.cmbEnabled, 0, 0);
			this.tlMain.Controls.Add(this.ucTTInfoAddParts, 0, 4);
			this.tlMain.Controls.Add(this.tlAddParts, 0, 3);
			this.tlMain.Controls.Add(this.lblInfoTriggerCondition, 0, 1);
			this.tlMain.Controls.Add(this.tlInjectCorrZero, 0, 2);
			this.tlMain.Location = new System.Drawing.Point(38, 72);
			this.tlMain.Margin = new System.Windows.Forms.Padding(38, 20, 41, 0);
			this.tlMain.Name = "tlMain";
			this.tlMain.RowCount = 5;
			this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlMain.Size = new System.Drawing.Size(737, 522);
			this.tlMain.TabIndex = 14;
			// 
			// ucTTInfoAddParts
			// 
			this.ucTTInfoAddParts._CreateSuspended = Misc.GUI.SuspendedCreationMode.SuspendedCreation;
			this.ucTTInfoAddParts._ShowBorder = PopupDialogLib.ShowMode.ShowAlways;
			this.ucTTInfoAddParts.AutoSize = true;
			this.ucTTInfoAddParts.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ucTTInfoAddParts.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ucTTInfoAddParts.Location = new System.Drawing.Point(3, 267);
			this.ucTTInfoAddParts.MinimumSize = new System.Drawing.Size(250, 250);
			this.ucTTInfoAddParts.Name = "ucTTInfoAddParts";
			this.ucTTInfoAddParts.Size = new System.Drawing.Size(678, 252);
			this.ucTTInfoAddParts.TabIndex = 15;
			// 
			// tlAddParts
			// 
			this.tlAddParts.AutoSize = true;
			this.tlAddParts.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlAddParts.ColumnCount = 2;
			this.tlAddParts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlAddParts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlAddParts.Controls.Add(this.lblAddParts, 0, 0);
			this.tlAddParts.Controls.Add(this.udAddingParts, 1, 0);
			this.tlAddParts.Location = new System.Drawing.Point(3, 218);
			this.tlAddParts.Name = "tlAddParts";
			this.tlAddParts.RowCount = 1;
			this.tlAddParts.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlAddParts.Size = new System.Drawing.Size(142, 43);
			this.tlAddParts.TabIndex = 15;
			// 
			// cmbEnabled
			// 
			this.cmbEnabled._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.FitText;
			this.cmbEnabled._BackgroundMode = PopupDialogLib.BackgroundMode.TransparentGradientFilled;
			this.cmbEnabled._ShowText = PopupDialogLib.ShowMode.ShowAlways;
			this.cmbEnabled.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbEnabled.Location = new System.Drawing.Point(3, 3);
			this.cmbEnabled.Name = "cmbEnabled";
			this.cmbEnabled.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
			this.cmbEnabled.SelectedIndex = -1;
			this.cmbEnabled.SelectedItem = null;
			this.cmbEnabled.Size = new System.Drawing.Size(205, 39);
			this.cmbEnabled.TabIndex = 15;
			this.cmbEnabled.Text = "cmbEnabled";
			// 
			// FormPartTrackerTesting
			// 
			this.ClientSize = new System.Drawing.Size(820, 668);
			this.Controls.Add(this.tlMain);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.ucControlButtons);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "FormPartTrackerTesting";
			this.Text = "FormPartTrackerTesting";
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
			this.tlInjectCorrZero.ResumeLayout(false);
			this.tlInjectCorrZero.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblMP0)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCaptInjectCorrZero)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.udAddingParts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblAddParts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblInfoTriggerCondition)).EndInit();
			this.tlMain.ResumeLayout(false);
			this.tlMain.PerformLayout();
			this.tlAddParts.ResumeLayout(false);
			this.tlAddParts.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.ComponentModel.IContainer components;
		private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
		private PopupDialogLib.PTransLabelV2 lblTitle;
		private PopupDialogLib.ucHSlider sliderInjectCorrZero0;
		private PopupDialogLib.PTransCheckBoxV2 chkInjectCorrZero0;
		private PopupDialogLib.PTransTableLayoutPanel tlInjectCorrZero;
		private PopupDialogLib.PTransLabelV2 lblCaptInjectCorrZero;
		private PopupDialogLib.PTransLabelV2 lblAddParts;
		public PopupDialogLib.PNumericUpDownV2 udAddingParts;
		private PopupDialogLib.PTransLabelV2 lblMP0;
		private PopupDialogLib.PTransLabelV2 lblInfoTriggerCondition;
		private PopupDialogLib.PTransTableLayoutPanel tlMain;
		private PopupDialogLib.PTransTableLayoutPanel tlAddParts;
		private PopupDialogLib.ucTableText ucTTInfoAddParts;
		private PopupDialogLib.PTransComboBox cmbEnabled;

		/// <summary>
		/// Makes only a blank control of the template's type and gives it an indexed name; no other
		/// property is set here.
		/// </summary>
		private class Factory : ITemplateControlFactory
		{
			public Control NewControl(int row, int column, Control ctrlTemplate)
			{
				// Template names end in a single digit ("chkInjectCorrZero0"); that digit is
				// removed and replaced by the new index. Row 2 (nIndex 1) gives
				// "chkInjectCorrZero2", since the caption occupies row 0.
				string baseName = ctrlTemplate.Name.Substring(0, ctrlTemplate.Name.Length - 1);
				// Row 0 of the table holds the caption, so table row r belongs to part r - 1.
				int nIndex = row - 1;
				Control newControl;
				if (ctrlTemplate is PTransCheckBoxV2)
					newControl = new PTransCheckBoxV2();
				else if (ctrlTemplate is ucHSlider)
					newControl = new ucHSlider();
				else if (ctrlTemplate is PTransLabelV2)
					newControl = new PTransLabelV2();
				else
					throw new IllegalDefaultCase("Unhandled control type : " + ctrlTemplate.GetType().Name);
				newControl.Name = baseName + (nIndex + 1);
				return newControl;
			}
		}

		/// <summary>
		/// Member order matters: Disabled must stay first because default(EnabledMode) serves as
		/// the missing-file default.
		/// </summary>
		private enum EnabledMode
		{
			Disabled,
			AutoEnabledOnStartup,
			Enabled,
		}
	}
}
