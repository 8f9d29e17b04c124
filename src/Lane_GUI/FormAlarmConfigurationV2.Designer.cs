// The form's controls and their layout (its designer part, written from the code that uses them).
namespace Lane_GUI
{
	partial class FormAlarmConfigurationV2
	{
		private System.ComponentModel.IContainer components = null;
		private PopupDialogLib.PTransLabelV2 lblTitle;
		private PopupDialogLib.PTransLabelV2 lblShareTitle;
		private PopupDialogLib.PTransTableLayoutPanel tlTop;
		private PopupDialogLib.PTransTableLayoutPanel tlSelectedSource;
		private PopupDialogLib.PTransLabelV2 lblSelectedLane;
		private PopupDialogLib.PTransComboBox cmbSelectedLane;
		private PopupDialogLib.PTransLabelV2 lblSelectedSource;
		private PopupDialogLib.PTransComboBox cmbSelectedSource;
		private PopupDialogLib.PTransLabelV2 lblSelectedAlarm;
		private PopupDialogLib.PTransComboBox cmbSelectedAlarm;
		private PopupDialogLib.PTransTextButtonV2 btnApplyToAllAlarms;
		private PopupDialogLib.PTransGroupBox groupSliders;
		private PopupDialogLib.PTransTableLayoutPanel tlSliders;
		private PopupDialogLib.PTransCheckBoxV2 chkAlarmEnabled;
		private PopupDialogLib.PTransTextButtonV2 btnDetails;
		private PopupDialogLib.PTransLabelV2 lblSampleSize;
		private PopupDialogLib.ucHSlider sliderSampleSize;
		private PopupDialogLib.PTransLabelV2 lblTrigger;
		private PopupDialogLib.ucHSlider sliderTrigger;
		private PopupDialogLib.PTransCheckBoxV2 chkAudibleEnabled;
		private PopupDialogLib.PTransTableLayoutPanel tlAudibleDuration;
		private PopupDialogLib.PTransLabelV2 lblAudibleDuration;
		private PopupDialogLib.PTransComboBox cmbAudibleDuration;
		private PopupDialogLib.ucHSlider sliderAudibleDuration;
		private PopupDialogLib.PTransCheckBoxV2 chkVisualEnabled;
		private PopupDialogLib.PTransTableLayoutPanel tlVisualDuration;
		private PopupDialogLib.PTransLabelV2 lblVisualDuration;
		private PopupDialogLib.PTransComboBox cmbVisualDuration;
		private PopupDialogLib.ucHSlider sliderVisualDuration;
		private PopupDialogLib.PTransPanel panelVisualColorParent;
		private PopupDialogLib.PTransTableLayoutPanel tlVisualAlarmColor;
		private PopupDialogLib.PTransLabelV2 lblVisualAlarmColor;
		private PopupDialogLib.PCommonControls.PCheckBox rbVisualAlarmRed;
		private PopupDialogLib.PCommonControls.PCheckBox rbVisualAlarmYellow;
		private PopupDialogLib.PTransLabelV2 lblPelbezoExchangeSettings;
		private PopupDialogLib.PTransTableLayoutPanel tlReadyBit;
		private PopupDialogLib.PCommonControls.PCheckBox rbReadyBitWarning;
		private PopupDialogLib.PCommonControls.PCheckBox rbReadyBitCritical;
		private PopupDialogLib.PTransPanel panelSpacer;
		private PopupDialogLib.PTransGroupBox groupOutputs;
		private PopupDialogLib.PTransLabelV2 lblTitleAlarmDigitalOutputs;
		private PopupDialogLib.ucBitSetSelector ucDigitalOut;
		private PopupDialogLib.PTransLabelV2 lblNoSourceOnLane;
		private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;

		private void InitializeComponent()
		{
			this.lblTitle = new PopupDialogLib.PTransLabelV2();
			this.lblShareTitle = new PopupDialogLib.PTransLabelV2();
			this.tlTop = new PopupDialogLib.PTransTableLayoutPanel();
			this.tlSelectedSource = new PopupDialogLib.PTransTableLayoutPanel();
			this.lblSelectedLane = new PopupDialogLib.PTransLabelV2();
			this.cmbSelectedLane = new PopupDialogLib.PTransComboBox();
			this.lblSelectedSource = new PopupDialogLib.PTransLabelV2();
			this.cmbSelectedSource = new PopupDialogLib.PTransComboBox();
			this.lblSelectedAlarm = new PopupDialogLib.PTransLabelV2();
			this.cmbSelectedAlarm = new PopupDialogLib.PTransComboBox();
			this.btnApplyToAllAlarms = new PopupDialogLib.PTransTextButtonV2();
			this.groupSliders = new PopupDialogLib.PTransGroupBox();
			this.tlSliders = new PopupDialogLib.PTransTableLayoutPanel();
			this.chkAlarmEnabled = new PopupDialogLib.PTransCheckBoxV2();
			this.btnDetails = new PopupDialogLib.PTransTextButtonV2();
			this.lblSampleSize = new PopupDialogLib.PTransLabelV2();
			this.sliderSampleSize = new PopupDialogLib.ucHSlider();
			this.lblTrigger = new PopupDialogLib.PTransLabelV2();
			this.sliderTrigger = new PopupDialogLib.ucHSlider();
			this.chkAudibleEnabled = new PopupDialogLib.PTransCheckBoxV2();
			this.tlAudibleDuration = new PopupDialogLib.PTransTableLayoutPanel();
			this.lblAudibleDuration = new PopupDialogLib.PTransLabelV2();
			this.cmbAudibleDuration = new PopupDialogLib.PTransComboBox();
			this.sliderAudibleDuration = new PopupDialogLib.ucHSlider();
			this.chkVisualEnabled = new PopupDialogLib.PTransCheckBoxV2();
			this.tlVisualDuration = new PopupDialogLib.PTransTableLayoutPanel();
			this.lblVisualDuration = new PopupDialogLib.PTransLabelV2();
			this.cmbVisualDuration = new PopupDialogLib.PTransComboBox();
			this.sliderVisualDuration = new PopupDialogLib.ucHSlider();
			this.panelVisualColorParent = new PopupDialogLib.PTransPanel();
			this.tlVisualAlarmColor = new PopupDialogLib.PTransTableLayoutPanel();
			this.lblVisualAlarmColor = new PopupDialogLib.PTransLabelV2();
			this.rbVisualAlarmRed = new PopupDialogLib.PCommonControls.PCheckBox();
			this.rbVisualAlarmYellow = new PopupDialogLib.PCommonControls.PCheckBox();
			this.lblPelbezoExchangeSettings = new PopupDialogLib.PTransLabelV2();
			this.tlReadyBit = new PopupDialogLib.PTransTableLayoutPanel();
			this.rbReadyBitWarning = new PopupDialogLib.PCommonControls.PCheckBox();
			this.rbReadyBitCritical = new PopupDialogLib.PCommonControls.PCheckBox();
			this.panelSpacer = new PopupDialogLib.PTransPanel();
			this.groupOutputs = new PopupDialogLib.PTransGroupBox();
			this.lblTitleAlarmDigitalOutputs = new PopupDialogLib.PTransLabelV2();
			this.ucDigitalOut = new PopupDialogLib.ucBitSetSelector();
			this.lblNoSourceOnLane = new PopupDialogLib.PTransLabelV2();
			this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
			this.SuspendLayout();
			// the labels and check boxes take the size of their texts (DoLayout measures them), in the dialogs' fonts
			foreach (System.Windows.Forms.Control text in new System.Windows.Forms.Control[] { this.lblTitle, this.lblShareTitle, this.lblSelectedLane, this.lblSelectedSource,
				this.lblSelectedAlarm, this.chkAlarmEnabled, this.lblSampleSize, this.lblTrigger, this.chkAudibleEnabled, this.lblAudibleDuration, this.chkVisualEnabled,
				this.lblVisualDuration, this.lblVisualAlarmColor, this.rbVisualAlarmRed, this.rbVisualAlarmYellow, this.lblPelbezoExchangeSettings,
				this.rbReadyBitWarning, this.rbReadyBitCritical, this.lblTitleAlarmDigitalOutputs })
			{
				text.AutoSize = true;
				text.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
			}
			this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 21.75F, System.Drawing.FontStyle.Bold);
			this.ucControlButtons.AutoSize = true;
			this.ucControlButtons._ButtonSize = 85;   // as the alarm dialogs' strip (frmAlarmDialogBase), in their form's font
			this.ucControlButtons.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
			this.tlSelectedSource.AutoSize = true;
			this.tlSelectedSource.ColumnCount = 2;
			this.tlSelectedSource.Controls.Add(this.lblSelectedLane, 0, 0);
			this.tlSelectedSource.Controls.Add(this.cmbSelectedLane, 1, 0);
			this.tlSelectedSource.Controls.Add(this.lblSelectedSource, 0, 1);
			this.tlSelectedSource.Controls.Add(this.cmbSelectedSource, 1, 1);
			this.tlTop.AutoSize = true;
			this.tlTop.ColumnCount = 3;
			this.tlTop.Controls.Add(this.tlSelectedSource, 0, 0);
			this.tlTop.SetColumnSpan(this.tlSelectedSource, 3);
			this.tlTop.Controls.Add(this.lblSelectedAlarm, 0, 1);
			this.tlTop.Controls.Add(this.cmbSelectedAlarm, 1, 1);
			this.tlTop.Controls.Add(this.btnApplyToAllAlarms, 2, 1);
			this.btnApplyToAllAlarms.AutoSize = true;   // as frmAlarmDialogBase's buttons (its btnDisableAllAlarms)
			this.btnApplyToAllAlarms.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold);
			this.btnApplyToAllAlarms.MinimumSize = this.btnApplyToAllAlarms.MaximumSize = new System.Drawing.Size(0, 47);
			this.btnApplyToAllAlarms.Padding = new System.Windows.Forms.Padding(14);
			this.tlTop.Location = new System.Drawing.Point(23, 60);
			this.tlAudibleDuration.AutoSize = true;
			this.tlAudibleDuration.ColumnCount = 2;
			this.tlAudibleDuration.Controls.Add(this.lblAudibleDuration, 0, 0);
			this.tlAudibleDuration.Controls.Add(this.cmbAudibleDuration, 1, 0);
			this.tlVisualDuration.AutoSize = true;
			this.tlVisualDuration.ColumnCount = 2;
			this.tlVisualDuration.Controls.Add(this.lblVisualDuration, 0, 0);
			this.tlVisualDuration.Controls.Add(this.cmbVisualDuration, 1, 0);
			this.tlVisualAlarmColor.AutoSize = true;
			this.tlVisualAlarmColor.ColumnCount = 3;
			this.tlVisualAlarmColor.Controls.Add(this.lblVisualAlarmColor, 0, 0);
			this.tlVisualAlarmColor.Controls.Add(this.rbVisualAlarmRed, 1, 0);
			this.tlVisualAlarmColor.Controls.Add(this.rbVisualAlarmYellow, 2, 0);
			this.panelVisualColorParent.Controls.Add(this.tlVisualAlarmColor);
			this.tlReadyBit.AutoSize = true;
			this.tlReadyBit.ColumnCount = 2;
			this.tlReadyBit.Controls.Add(this.rbReadyBitWarning, 0, 0);
			this.tlReadyBit.Controls.Add(this.rbReadyBitCritical, 1, 0);
			this.groupOutputs.Controls.Add(this.lblTitleAlarmDigitalOutputs);
			this.groupOutputs.Controls.Add(this.ucDigitalOut);
			this.groupOutputs.Size = new System.Drawing.Size(900, 160);
			this.ucDigitalOut._ValueOnly = true;   // the alarm's outputs are one value: no mask row
			this.ucDigitalOut.Location = new System.Drawing.Point(10, 40);
			this.ucDigitalOut.Size = new System.Drawing.Size(600, 100);
			this.panelSpacer.Size = new System.Drawing.Size(100, 20);
			this.btnDetails.Size = new System.Drawing.Size(200, 50);
			this.btnDetails.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold);   // as the alarm dialogs' buttons (frmAlarmDialogBase)
			this.tlSliders.AutoSize = true;
			this.tlSliders.ColumnCount = 2;
			this.tlSliders.Controls.Add(this.chkAlarmEnabled, 0, 0);
			this.tlSliders.Controls.Add(this.btnDetails, 1, 0);
			this.tlSliders.Controls.Add(this.lblSampleSize, 0, 1);
			this.tlSliders.Controls.Add(this.sliderSampleSize, 1, 1);
			this.tlSliders.Controls.Add(this.lblTrigger, 0, 2);
			this.tlSliders.Controls.Add(this.sliderTrigger, 1, 2);
			this.tlSliders.Controls.Add(this.chkAudibleEnabled, 0, 3);
			this.tlSliders.Controls.Add(this.tlAudibleDuration, 1, 3);
			this.tlSliders.Controls.Add(this.sliderAudibleDuration, 1, 4);
			this.tlSliders.Controls.Add(this.chkVisualEnabled, 0, 5);
			this.tlSliders.Controls.Add(this.tlVisualDuration, 1, 5);
			this.tlSliders.Controls.Add(this.sliderVisualDuration, 1, 6);
			this.tlSliders.Controls.Add(this.panelVisualColorParent, 1, 7);
			this.tlSliders.Controls.Add(this.lblPelbezoExchangeSettings, 0, 8);
			this.tlSliders.SetColumnSpan(this.lblPelbezoExchangeSettings, 2);
			this.tlSliders.Controls.Add(this.tlReadyBit, 1, 9);   // under the sliders: DoLayout measures column 0 by its controls' right sides (Mono stretches a table to the cells it spans)
			this.tlSliders.Controls.Add(this.panelSpacer, 0, 10);
			this.tlSliders.SetColumnSpan(this.panelSpacer, 2);
			this.tlSliders.Controls.Add(this.groupOutputs, 0, 11);
			this.tlSliders.SetColumnSpan(this.groupOutputs, 2);
			foreach (System.Windows.Forms.Control slider in new System.Windows.Forms.Control[] { this.sliderSampleSize, this.sliderTrigger, this.sliderAudibleDuration, this.sliderVisualDuration })
				slider.Size = new System.Drawing.Size(844, 40);   // as frmAlarmDialogBase's sliders (a UserControl's default is 150 px high)
			this.sliderSampleSize.MinValue = 1;
			this.sliderSampleSize.MaxValue = 100000;
			this.sliderAudibleDuration.MinValue = 1;
			this.sliderAudibleDuration.MaxValue = 3600000;
			this.sliderVisualDuration.MinValue = 1;
			this.sliderVisualDuration.MaxValue = 3600000;
			this.tlSliders.Location = new System.Drawing.Point(22, 22);
			this.tlSliders.Margin = new System.Windows.Forms.Padding(22);
			this.groupSliders.Controls.Add(this.tlSliders);
			this.groupSliders.Location = new System.Drawing.Point(23, 220);
			this.groupSliders.Margin = new System.Windows.Forms.Padding(27, 3, 30, 0);   // (DoLayout sizes the dialog by it)
			this.groupSliders.MaximumSize = new System.Drawing.Size(1400, 0);
			this.groupSliders.AutoSize = true;   // DoLayout keeps the size it took by itself (ImprintAutoSize), as frmAlarmDialogBase's group
			this.groupSliders.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupSliders.Size = new System.Drawing.Size(1193, 631);
			this.lblTitle.Location = new System.Drawing.Point(23, 10);
			this.lblShareTitle.Location = new System.Drawing.Point(600, 10);
			this.lblNoSourceOnLane.AutoSize = true;
			this.lblNoSourceOnLane.Visible = false;
			this.ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.OKCancelUndo;
			this.chkAlarmEnabled.CheckedChanged += new System.EventHandler(this.Event_chkAlarmEnabled_CheckedChanged);
			this.chkAudibleEnabled.CheckedChanged += new System.EventHandler(this.Event_chkAudibleEnabled_CheckedChanged);
			this.chkVisualEnabled.CheckedChanged += new System.EventHandler(this.Event_chkVisualEnabled_CheckedChanged);
			this.sliderSampleSize.ValueChanged += new System.EventHandler(this.Event_slider_ValueChanged);
			this.sliderSampleSize.IsTrackingOrSpinningChanged += new System.EventHandler(this.Event_slider_IsTrackingOrSpinningChanged);
			this.sliderTrigger.ValueChanged += new System.EventHandler(this.Event_slider_ValueChanged);
			this.sliderTrigger.IsTrackingOrSpinningChanged += new System.EventHandler(this.Event_slider_IsTrackingOrSpinningChanged);
			this.sliderAudibleDuration.ValueChanged += new System.EventHandler(this.Event_slider_ValueChanged);
			this.sliderAudibleDuration.IsTrackingOrSpinningChanged += new System.EventHandler(this.Event_slider_IsTrackingOrSpinningChanged);
			this.sliderVisualDuration.ValueChanged += new System.EventHandler(this.Event_slider_ValueChanged);
			this.sliderVisualDuration.IsTrackingOrSpinningChanged += new System.EventHandler(this.Event_slider_IsTrackingOrSpinningChanged);
			this.cmbAudibleDuration.SelectedIndexChanged += new System.EventHandler(this.Event_cmbAudibleDuration_SelectedIndexChanged);
			this.cmbVisualDuration.SelectedIndexChanged += new System.EventHandler(this.Event_cmbVisualDuration_SelectedIndexChanged);
			this.cmbSelectedAlarm.SelectedIndexChanged += new System.EventHandler(this.Event_cmbSelectedAlarm_SelectedIndexChanged);
			this.cmbSelectedSource.SelectedIndexChanged += new System.EventHandler(this.Event_cmbSelectedSource_SelectedIndexChanged);
			this.cmbSelectedLane.SelectedIndexChanged += new System.EventHandler(this.Event_cmbSelectedLane_SelectedIndexChanged);
			this.cmbSelectedAlarm.SelectedIndexChanging += this.Event_cmbSelectedAlarm_SelectedIndexChanging;
			this.cmbSelectedSource.SelectedIndexChanging += this.Event_cmbSelectedSource_SelectedIndexChanging;
			this.cmbSelectedLane.SelectedIndexChanging += this.Event_cmbSelectedLane_SelectedIndexChanging;
			this.btnApplyToAllAlarms.Click += new System.EventHandler(this.Event_btnApplyToAllAlarms_Click);
			this.btnDetails.Click += new System.EventHandler(this.Event_btnDetails_Click);
			this.ucDigitalOut.ValueChanged += this.Event_ucDigitalOut_ValueChanged;
			this.ucControlButtons.ButtonClicked += this.Event_ucControlButtons_ButtonClicked;
			this.tlSliders.Paint += new System.Windows.Forms.PaintEventHandler(this.Event_tlSliders_Paint);
			this.ClientSize = new System.Drawing.Size(1240, 960);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblShareTitle);
			this.Controls.Add(this.tlTop);
			this.Controls.Add(this.groupSliders);
			this.Controls.Add(this.lblNoSourceOnLane);
			this.Controls.Add(this.ucControlButtons);
			this.Name = "FormAlarmConfigurationV2";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
