/*
 * Provides the shared behaviour of an alarm-settings dialog: an alarm picker, enable checkboxes,
 * trigger, sample-size and duration sliders, toggle buttons for digital outputs, and an
 * OK/Cancel/Undo strip. Subclasses fill in the alarm list, texts, change detection and apply logic
 * by overriding the empty or default virtual members, and each checkbox, slider and combo event is
 * forwarded to one of those hooks. Construction builds the extra output buttons and reads several
 * virtual properties. OnLoad then fills the alarm list, applies the duration-row state and runs
 * DoLayout. Most event handlers return at once while _Created is false, which is its base value.
 */
using Misc.Bool;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Misc;
using Misc.GUI;
using Misc.Intellispec;
using Misc.Enumerations;
using Misc.Text;
using Selmerix;
using Selmerix.Localization;

using LaneConfigurationLib;

namespace Lane_GUI
{
    using Exceptions = Misc.Exceptions;

    using PopupDialogLib;

    public partial class frmAlarmDialogBase : PShadowForm
    {
        /// <summary>
        /// Count of digital-output toggle buttons the constructor creates and the get/set bit
        /// methods walk; it is read during base construction, so an override must not rely on
        /// subclass fields.
        /// </summary>
        protected virtual int _NUM_OF_OUTPUTS { get { return 15; } }
        /// <summary>
        /// Mask with the low _NUM_OF_OUTPUTS bits set, built one bit per loop pass; for 15 outputs
        /// this is 0x7FFF (32767), for 0 it is 0, and from 32 upward the shifted bit reaches 0 so
        /// the result stays all ones.
        /// </summary>
        protected int _BITMASK
        {
            get
            {
                int ret = 0;
                int bit = 1;
                for (int i = 0; i < _NUM_OF_OUTPUTS; i++)
                {
                    ret |= bit;
                    bit <<= 1;
                }
                return ret;
            }
        }
        /// <summary>
        /// Both selection properties read the combo directly; with no selection the index is -1 and
        /// the item is null.
        /// </summary>
        protected int _SelectAlarmIndex { get { return cmbSelectedAlarm.SelectedIndex; } }
        protected AlarmSelection _SelectedAlarm { get { return (AlarmSelection)cmbSelectedAlarm.SelectedItem; } }
        protected bool _AlarmEnabled
        {
            get { return chkAlarmEnabled.Checked; }
            set { chkAlarmEnabled.Checked = value; }
        }
        protected bool _AudibleEnabled
        {
            get { return chkAudibleEnabled.Checked; }
            set { chkAudibleEnabled.Checked = value; }
        }
        protected bool _VisualEnabled
        {
            get { return chkVisualEnabled.Checked; }
            set { chkVisualEnabled.Checked = value; }
        }

        /// <summary>
        /// The slider holds a decimal; the int cast truncates toward zero, which loses nothing
        /// while the slider shows zero decimals.
        /// </summary>
        protected int _AudibleDuration
        {
            get { return (int)sliderAudibleDuration.Value; }
            set { sliderAudibleDuration.Value = (decimal)value; }
        }
        protected int _VisualDuration
        {
            get { return (int)sliderVisualDuration.Value; }
            set { sliderVisualDuration.Value = (decimal)value; }
        }


        protected decimal _TriggerThreshold
        {
            get { return sliderTrigger.Value; }
            set { sliderTrigger.Value = value; }
        }
        /// <summary>
        /// SelectedItem is unboxed to the enum, so reading this with nothing selected throws;
        /// ReSetText selects Duration in both duration combos.
        /// </summary>
        protected AlarmSettings.eDurationMode _AudibleDurationMode
        {
            get { return (AlarmSettings.eDurationMode)cmbAudibleDuration.SelectedItem; }
            set { cmbAudibleDuration.SelectedItem = value; }
        }
        protected AlarmSettings.eDurationMode _VisualDurationMode
        {
            get { return (AlarmSettings.eDurationMode)cmbVisualDuration.SelectedItem; }
            set { cmbVisualDuration.SelectedItem = value; }
        }

        /// <summary>
        /// Toggles only the slider; the matching label's visibility is set separately in the
        /// constructor.
        /// </summary>
        protected bool _SampleSizeVisible
        {
            get { return sliderSampleSize.Visible; }
            set { sliderSampleSize.Visible = value; }
        }
        protected int _SampleSize
        {
            get { return (int)sliderSampleSize.Value; }
            set { sliderSampleSize.Value = (decimal)value; }
        }

        /// <summary>
        /// HideAlways makes the constructor hide the sample-size row for the form's lifetime, while
        /// Hide only sets its layout visibility in UpdateDisplay; the other two choose which
        /// caption UpdateDisplay puts on the label.
        /// </summary>
        protected enum SampleSizeDisplay
        {
            HideAlways,
            Hide,
            SampleSize,
            MinimumCount
        }
        /// <summary>
        /// Selects the caption, range, decimals and step sizes UpdateDisplay gives the trigger
        /// slider; with Hide the designer range of 10 to 1000 is left in place.
        /// </summary>
        protected enum TriggerDisplay
        {
            Hide,
            Percent,
            Thousand,
            NumberConsecutive,
            One
        }
        protected virtual TriggerDisplay _TriggerDisplay { get { return TriggerDisplay.Hide; } }
        protected virtual SampleSizeDisplay _SampleSizeDisplay { get { return SampleSizeDisplay.HideAlways; } }
        /// <summary>
        /// Item type placed in cmbSelectedAlarm; it wraps a boxed alarm enum, and subclasses decide
        /// through _AlarmEnabled whether the combo text gets a check mark.
        /// </summary>
        protected abstract class AlarmSelection
        {
            public readonly Enum _Alarm;
            public abstract bool _AlarmEnabled { get; }
            public AlarmSelection(Enum alarm) { _Alarm = alarm; }
            private static readonly string sCheckMark = Char.ConvertFromUtf32(0x2713);
            /// <summary>
            /// Enabled alarms are prefixed with the check-mark character, others with two spaces so
            /// names stay roughly aligned; OnAlarmEnabledChanged refreshes the combo so the mark
            /// follows the checkbox.
            /// </summary>
            public override string ToString()
            {
                var sName = EnumGUITools.EnumGetItemDisplayName(_Alarm);
                if (_AlarmEnabled)
                    return frmAlarmDialogBase.AlarmSelection.sCheckMark + sName;
                else
                    return "  " + sName;
            }

            /// <summary>
            /// These casts unbox _Alarm, so they succeed only when the stored enum is of the target
            /// type and throw InvalidCastException otherwise.
            /// </summary>
            public static explicit operator SensorAlarmType(AlarmSelection src) { return (SensorAlarmType)src._Alarm; }
            public static explicit operator LaneAlarmType(AlarmSelection src) { return (LaneAlarmType)src._Alarm; }
        }
        protected virtual bool _AllowDisableAlarm { get { return true; } }
        protected virtual bool _ShowDetailsButton { get { return false; } }
        /// <summary>
        /// Gate for most event handlers: while this returns false, checkbox, slider, combo and
        /// disable-all events do nothing, so designer setup and programmatic value changes stay
        /// silent.
        /// </summary>
        protected virtual bool _Created { get { return false; } }
        protected virtual bool _ShowConsecutiveTriggers { get { return false; } }
        protected virtual bool _ShowMinimumCount { get { return false; } }

        /// <summary>
        /// Key-to-text table filled by SetText() and read through GetText; its keys start with "@".
        /// </summary>
        private readonly StrDict m_text = new StrDict();

        /// <summary>
        /// Index i holds the button for output i, and each button's Tag holds that same index for
        /// the click handler.
        /// </summary>
        readonly PTransTextButtonV2[] m_btnsDigitalOutput;

        /// <summary>
        /// Virtual properties are read here before any subclass constructor body has run, so their
        /// overrides must return fixed values.
        /// </summary>
        public frmAlarmDialogBase()
        {
            InitializeComponent();

            // HideAlways turns off the slider and its label; other modes leave them visible and
            // rely on _LayoutVisibility from UpdateDisplay.
            sliderSampleSize.Visible = _SampleSizeDisplay != SampleSizeDisplay.HideAlways;
            lblSampleSize.Visible = _SampleSizeDisplay != SampleSizeDisplay.HideAlways;

            // add digital output buttons
            m_btnsDigitalOutput = new PTransTextButtonV2[_NUM_OF_OUTPUTS];
            m_btnsDigitalOutput[0] = this.btnDigitalOut0;
            m_btnsDigitalOutput[0].Tag = 0;  // output index
            // Button 0 comes from the designer; the rest are copied from it as a template and
            // added to groupOutputs, and DoLayout later sets their horizontal positions.
            for (int i = 1; i < m_btnsDigitalOutput.Length; i++)
            {
                var btn = new PTransTextButtonV2();
                btn.BeginInit();
                btn.Tag = i;  // output index
                btnDigitalOut0.ApplyAsControlTemplate(btn);
                // A button at index 15 is created but hidden; with the base count of 15 the loop
                // stops at index 14.
                btn.Visible = i != 15;
                m_btnsDigitalOutput[i] = btn;
                groupOutputs.Controls.Add(btn);
                btn.EndInit();
            }

            // disable ok and undo buttons
            ucControlButtons.EnableButtons(ControlButtons.OK | ControlButtons.Undo, false);
            // add event handlers
            InitEventHandlers();



            // Attaches a move handle to the title label.
            var mh = new Misc.GUI.MoveHandle(lblTitle, Color.Red);
        }
        /// <summary>
        /// Layout of tlSliders is suspended here and resumed inside DoLayout, so DoLayout must run
        /// after this suspend for the pair to balance.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            tlSliders.SuspendLayout();

            // The spacer's border is shown in the designer only; at run time it stays as an
            // invisible width holder.
            panelSpacer.BorderStyle = BorderStyle.None;

            // The duration-row updates run after the alarm list is filled; with the enable boxes
            // unchecked they hide the rows without reading the duration combos.
            PopulateAlarmSelection(cmbSelectedAlarm);
            OnAudibleEnabledChanged();
            OnVisualEnabledChanged();

            DoLayout();
        }
        /// <summary>
        /// Sizes the table columns, sliders, outputs group and form from measured control sizes,
        /// then places the button strip; it needs tlSliders layout suspended on entry.
        /// </summary>
        private void DoLayout()
        {
            // AutoSize is turned on briefly so tlTop's current width and height reflect its
            // content; the pair is reused at the end as its fixed size.
            tlTop.AutoSize = true;
            int newTableWidth = tlTop.Width;
            int newTableHeight = tlTop.Height;

            panelSpacer.MinimumSize = new Size(newTableWidth, panelSpacer.MinimumSize.Height);



            // make the labels have same width
            int widthMax = 0;
            // Both duration labels get the larger preferred width, e.g. 186 and 172 give a minimum
            // of 186 for each, so the two combos line up.
            var lbls = new List<PTransLabelV2> { lblAudibleDuration, lblVisualDuration };
            foreach (var lbl in lbls)
            {
                var sz = lbl.GetPreferredSize();
                int w = sz.Width;
                if (w > widthMax)
                    widthMax = w;
            }
            foreach (var lbl in lbls)
            {
                lbl.MinimumSize = new Size(widthMax, 0);
            }


            // make the comboboxes the same width
            int cmbWidthMax = 0;
            var cmbs = new List<PTransComboBox> { cmbAudibleDuration, cmbVisualDuration };
            foreach (var cmb in cmbs)
            {
                // Setting the size mode lets each combo size itself to its items before its width
                // is read; then both get the larger width, e.g. 274 and 260 give 274.
                cmb._AutoSizeMode = ComboBoxSizeMode.Logarithmic;
                int w = cmb.Width;
                if (w > cmbWidthMax)
                    cmbWidthMax = w;
            }
            foreach (var cmb in cmbs)
            {
                cmb.MinimumSize = new Size(cmbWidthMax, cmb.Height);
            }



            // A MaximumSize width of 0 means no width limit in WinForms, so column-0 controls are
            // measured at full width before the column test below.
            foreach (Control ctl in tlSliders.Controls)
            {
                if (tlSliders.GetColumn(ctl) == 0)
                {
                    var size = ctl.MaximumSize;
                    size.Width = 0;
                    ctl.MaximumSize = size;
                }
            }
            // This resume balances the suspend in OnLoad; PerformLayout then gives the controls
            // real bounds for the measurements that follow.
            tlSliders.ResumeLayout(false);
            tlSliders.PerformLayout();


            // get size (width) constraints of group box
            var grpMaxSize = groupSliders.MaximumSize;
            // With the designer maximum of 1400 and a 22-pixel margin on each side of tlSliders,
            // 1356 pixels remain for the two columns.
            int grpAvailableWidth = grpMaxSize.Width;
            grpAvailableWidth -= (tlSliders.Margin.Left + tlSliders.Margin.Right);



            // get column widths
            int colWidth0Max = 0;
            int colWidth1Max = 0;
            // The spacer and outputs group span both columns, so they are skipped; column 0 is
            // measured by actual right edge, column 1 by minimum width plus margins.
            foreach (Control ctl in tlSliders.Controls)
            {
                if (ctl == panelSpacer || ctl == groupOutputs)
                    continue;
                int colIndex = tlSliders.GetColumn(ctl);
                if (colIndex == 0)
                {
                    int colWidth0 = ctl.Right + ctl.Margin.Right;
                    if (colWidth0 > colWidth0Max)
                        colWidth0Max = colWidth0;
                }
                else if (colIndex == 1)
                {
                    int colWidth1 = ctl.MinimumSize.Width + ctl.Margin.Left + ctl.Margin.Right;
                    if (colWidth1 > colWidth1Max)
                        colWidth1Max = colWidth1;
                }
            }
            // With the trigger slider's 555 minimum and 50 left margin, column 1 needs at least
            // 605, leaving 1356 - 605 = 751 for column 0.
            int availWidth1 = grpAvailableWidth - colWidth1Max;
            // Width left for column 1 given the current group width and measured column 0; used
            // below to size the sliders.
            int availWidth0 = groupSliders.Width - groupSliders.Padding.Left - groupSliders.Padding.Right - tlSliders.Margin.Left - tlSliders.Margin.Right - colWidth0Max;
            // Example: a widest checkbox ending at 255 is under 751, so the slider branch runs;
            // only wider column-0 content makes the labels get capped.
            if (colWidth0Max > availWidth1)
            {
                // set label widths to not overrun
                foreach (Control ctl in tlSliders.Controls)
                {
                    if (tlSliders.GetColumn(ctl) == 0 && tlSliders.GetColumnSpan(ctl) == 1)
                    {
                        var maxSz = ctl.MaximumSize;
                        maxSz.Width = availWidth1 - ctl.Margin.Left - ctl.Margin.Right;
                        ctl.MaximumSize = maxSz;
                    }
                }
            }
            else
            {
                // make the sliders fit in the table
                int sliderWidthMax = 0;
                // Every single-column slider in column 1 is given the same width, the widest value
                // from this pass, never below a slider's own minimum.
                foreach (Control ctl in tlSliders.Controls)
                {
                    if (ctl is PopupDialogLib.ucHSlider)
                    {
                        if (tlSliders.GetColumn(ctl) == 1 && tlSliders.GetColumnSpan(ctl) == 1)
                        {
                            int w = availWidth0 - ctl.Margin.Left - ctl.Margin.Right;
                            if (w < ctl.MinimumSize.Width)
                                w = ctl.MinimumSize.Width;
                            if (w > sliderWidthMax)
                                sliderWidthMax = w;
                        }
                    }
                }
                foreach (Control ctl in tlSliders.Controls)
                {
                    if (ctl is PopupDialogLib.ucHSlider)
                    {
                        if (tlSliders.GetColumn(ctl) == 1 && tlSliders.GetColumnSpan(ctl) == 1)
                        {
                            ctl.Width = sliderWidthMax;
                        }
                    }
                }
            }
            tlSliders.PerformLayout();

            groupSliders.PerformLayout();



            // AutoSize is turned off so the explicit size assigned below holds and the top row can
            // be widened to match the slider table.
            tlTop.AutoSize = false;
            if (newTableWidth < tlSliders.Width)
                newTableWidth = tlSliders.Width;
            tlTop.Size = new Size(newTableWidth, newTableHeight);

            // The outputs group spans the table width minus padding and its own margins (9 on the
            // left in the designer) before the output buttons are spaced.
            groupOutputs.Width = tlSliders.Width - tlSliders.Padding.Left - groupOutputs.Margin.Left - groupOutputs.Margin.Right - tlSliders.Padding.Right;
            int btnWidth = btnDigitalOut0.Width;
            // Highest output index; maxController + 1 is the button count used in the spacing
            // formula.
            int maxController = m_btnsDigitalOutput.Length - 1;
            const int spaceAroundButton = 3;
            // Integer spacing formula for the output buttons. For a 1024-wide group with 47-px
            // buttons and 15 outputs: space = (1024 - 15*47) / (3 + 15) = 319 / 18 = 17,
            // truncated. Button i then sits at 34 + 64*i.
            int space = (groupOutputs.Width - (maxController + 1) * btnWidth) / (spaceAroundButton + maxController + 1);
            for (int i = 0; i < m_btnsDigitalOutput.Length; i++)
                m_btnsDigitalOutput[i].Left = 2 * space + i * (btnWidth + space);


            // size the form and place the control button panel
            int xForm = Padding.Left + groupSliders.Margin.Left + groupSliders.Width + groupSliders.Margin.Right + Padding.Right;
            // Form height is the bottom of the slider group plus its margin, then the button strip
            // with its top and bottom margins.
            int yForm = groupSliders.Bottom + groupSliders.Margin.Bottom + ucControlButtons.Margin.Top + ucControlButtons.Height + ucControlButtons.Margin.Bottom;
            // LayoutHelper.PlaceOnScreen is passed the computed width and height; the strip
            // location below is derived from those same values.
            LayoutHelper.PlaceOnScreen(this, xForm, yForm);
            // Places the button strip in the bottom-right corner: e.g. its right margin of 13 and
            // width of 294 are taken off the right edge inside the form padding.
            int xLoc = xForm - Padding.Right - ucControlButtons.Margin.Right - ucControlButtons.Width;
            int yLoc = yForm - Padding.Bottom - ucControlButtons.Margin.Bottom - ucControlButtons.Height;
            ucControlButtons.Location = new Point(xLoc, yLoc);

            lblTitle.PerformLayoutAsTitleLabel();
        }

        /// <summary>
        /// Output buttons built in code have no designer wiring, so every button, including button
        /// 0, is hooked up here.
        /// </summary>
        private void InitEventHandlers()
        {
            for (int i = 0; i < m_btnsDigitalOutput.Length; i++)
                m_btnsDigitalOutput[i].Click += Event_btnDigitalOut_Click;
        }
        /// <summary>
        /// Hook for one output toggle; the base does nothing and subclasses store the value.
        /// </summary>
        protected virtual void OnDigitalOutChanged(int outputIndex, bool value) { }
        /// <summary>
        /// Refresh redraws the combo so AlarmSelection.ToString can show or drop the check mark for
        /// the current alarm.
        /// </summary>
        protected virtual void OnAlarmEnabledChanged()
        {
            cmbSelectedAlarm.Refresh();
        }
        /// <summary>
        /// Enables and shows the audible duration row only when its box is checked; the duration
        /// slider stays in layout only when the mode is Duration.
        /// </summary>
        protected virtual void OnAudibleEnabledChanged()
        {
            sliderAudibleDuration.Enabled = _AudibleEnabled;
            tlAudibleDuration.Enabled = _AudibleEnabled;
            // The && reads _AudibleDurationMode only when the box is checked, so an empty combo is
            // never unboxed while audible is off.
            sliderAudibleDuration._LayoutVisibility = (_AudibleEnabled && _AudibleDurationMode == AlarmSettings.eDurationMode.Duration) ? LayoutVisibility.NotWhenEmpty : LayoutVisibility.Hide;
            tlAudibleDuration.Visible = _AudibleEnabled;
        }
        protected virtual void OnVisualEnabledChanged()
        {
            sliderVisualDuration.Enabled = _VisualEnabled;
            tlVisualDuration.Enabled = _VisualEnabled;
            sliderVisualDuration._LayoutVisibility = (_VisualEnabled && _VisualDurationMode == AlarmSettings.eDurationMode.Duration) ? LayoutVisibility.NotWhenEmpty : LayoutVisibility.Hide;
            tlVisualDuration.Visible = _VisualEnabled;
        }
        protected virtual void OnDisableAllAlarms() { }
        /// <summary>
        /// Reapplies both duration-row states for the newly selected alarm; subclasses override to
        /// load that alarm's values and usually call this base.
        /// </summary>
        protected virtual void OnSelectedAlarmChanged()
        {
            OnAudibleEnabledChanged();
            OnVisualEnabledChanged();
        }
        protected virtual void OnAnySliderValueChanged() { }
        protected virtual void PopulateAlarmSelection(PTransComboBox cmb) { }
        protected virtual void SetText(StrDict text) { }
        /// <summary>
        /// Fills the default texts, lets the StrDict overload add or replace entries, then pushes
        /// them onto the controls, so that overload runs before any control text is set.
        /// </summary>
        protected virtual void SetText()
        {
            m_text.Add("@Alarm Enabled", Str.Alarm_Enabled.Dflt);
            m_text.Add("@Alarm Digital Outputs", Str.Alarm_Digital_Outputs.Dflt);
            m_text.Add("@Audible Enabled", Str.Audible_Enabled.Alarm);
            m_text.Add("@Consecutive Triggers", Str.Consecutive_Triggers.Alarm);
            m_text.Add("@Details", Str.Details.Dflt);
            m_text.Add("@Disable All Alarms", Str.Disable_All_Alarms.Dflt);
            m_text.Add("@Duration", Str.Duration.Dflt);
            m_text.Add("@Minimum Count", Str.Minimum_Count.Parts);
            m_text.Add("@Sample Size", Str.Sample_Size.Dflt);
            m_text.Add("@Selected Alarm", Str.Selected_Alarm.Dflt);
            m_text.Add("@System Error", Str.System_Error.Alarm);
            m_text.Add("@Trigger [parts]", Str.Trigger_parts_.Alarm);
            m_text.Add("@Trigger [%]", Str.Trigger_percent_.Dflt);
            m_text.Add("@Trigger [thousands]", Str.Trigger_thousands_.Dflt);
            m_text.Add("@Visual Enabled", Str.Visual_Enabled.Alarm);

            SetText(m_text);
            ReSetText();
        }
        /// <summary>
        /// Reapplies every caption from m_text; it also resets both duration combos to Duration and
        /// refills the alarm list, so it discards those selections.
        /// </summary>
        protected virtual void ReSetText()
        {
            lblTitle.Text = this.Text;
            btnDetails.Text = GetText("@Details");
            btnDisableAllAlarms.Text = GetText("@Disable All Alarms");

            chkAlarmEnabled.Text = GetText("@Alarm Enabled");
            chkAudibleEnabled.Text = GetText("@Audible Enabled");
            chkVisualEnabled.Text = GetText("@Visual Enabled");
            lblAudibleDuration.Text = GetText("@Duration");
            lblVisualDuration.Text = GetText("@Duration");

            lblTitleAlarmDigitalOutputs.Text = GetText("@Alarm Digital Outputs");
            lblTrigger.Text = GetText("@Trigger [thousands]");
            lblSelectedAlarm.Text = GetText("@Selected Alarm");
            lblSampleSize.Text = GetText("@Sample Size");

            // The trigger label is given every caption it may later show so its layout can allow
            // for the longest; the consecutive caption is added only when a subclass enables it.
            var layoutTexts = new List<string> { GetText("@Trigger [thousands]"), GetText("@Trigger [%]") };
            if (_ShowConsecutiveTriggers)
                layoutTexts.Add(GetText("@Consecutive Triggers"));
            lblTrigger.SetLayoutTexts(layoutTexts.ToArray());


            // The list is reused for the sample-size label; Minimum Count is added only when
            // _ShowMinimumCount is true.
            layoutTexts.Clear();
            layoutTexts.Add(GetText("@Sample Size"));
            if (_ShowMinimumCount)
                layoutTexts.Add(GetText("@Minimum Count"));
            lblSampleSize.SetLayoutTexts(layoutTexts.ToArray());

            // add the duration items
            cmbVisualDuration.SetFromEnum(typeof(AlarmSettings.eDurationMode));
            // Setting Duration here is what allows the duration-mode getters to unbox a selected
            // item.
            cmbVisualDuration.SelectedItem = AlarmSettings.eDurationMode.Duration;
            cmbAudibleDuration.SetFromEnum(typeof(AlarmSettings.eDurationMode));
            cmbAudibleDuration.SelectedItem = AlarmSettings.eDurationMode.Duration;

            // name the outputs
            for (int i = 0; i < m_btnsDigitalOutput.Length; i++)
                m_btnsDigitalOutput[i].Text = Number.Format(i);


            // Refilled after the texts change so the alarm names are rebuilt.
            PopulateAlarmSelection(cmbSelectedAlarm);
        }
        /// <summary>
        /// Bit i is set when output button i is pressed; bits at or above _NUM_OF_OUTPUTS stay
        /// clear.
        /// </summary>
        protected BitArray32 GetAlarmDigitalOutputs()
        {
            BitArray32 ret = new BitArray32();
            for (int i = 0; i < _NUM_OF_OUTPUTS; i++)
            {
                ret.Set(i, m_btnsDigitalOutput[i]._IsPressed);
            }
            return ret;
        }
        /// <summary>
        /// Inverse of GetAlarmDigitalOutputs; only the first _NUM_OF_OUTPUTS bits are read and
        /// higher bits are ignored.
        /// </summary>
        protected void SetAlarmDigitalOutputs(BitArray32 ba32)
        {
            for (int i = 0; i < _NUM_OF_OUTPUTS; i++)
            {
                m_btnsDigitalOutput[i]._IsPressed = ba32.Get(i);
            }
        }

        /// <summary>
        /// Applies the subclass's trigger and sample-size modes and the details and disable flags
        /// to the controls; it reads the virtual properties each time it is called.
        /// </summary>
        protected virtual void UpdateDisplay()
        {
            // Only Hide drops the trigger row from layout; any other mode keeps it unless empty.
            LayoutVisibility visTrigger = _TriggerDisplay == TriggerDisplay.Hide ? LayoutVisibility.Hide : LayoutVisibility.NotWhenEmpty;
            // Only Hide drops the sample-size row here; HideAlways maps to NotWhenEmpty, but the
            // constructor has already made that row invisible.
            LayoutVisibility visSampleSize = _SampleSizeDisplay == SampleSizeDisplay.Hide ? LayoutVisibility.Hide : LayoutVisibility.NotWhenEmpty;

            lblTrigger._LayoutVisibility = visTrigger;
            lblSampleSize._LayoutVisibility = visSampleSize;
            sliderTrigger._LayoutVisibility = visTrigger;
            sliderSampleSize._LayoutVisibility = visSampleSize;

            // Percent uses a 0 to 100 range with three decimals, a 0.1 slow step and a 1 fast
            // step; the other modes below use whole numbers.
            if (_TriggerDisplay == TriggerDisplay.Percent)
            {
                lblTrigger.Text = GetText("@Trigger [%]");
                // MinValue is set before MaxValue; how the slider handles an interim range where
                // min exceeds max depends on ucHSlider.
                sliderTrigger.MinValue = 0;
                sliderTrigger.MaxValue = 100;
                sliderTrigger._NumberOfDecimals = 3;
                sliderTrigger._NumberStyle = BasicNumberStyle.FloatingPoint;
                sliderTrigger._SlowStep = 0.1M;
                sliderTrigger._FastStep = 1;
            }
            else if (_TriggerDisplay == TriggerDisplay.Thousand)
            {
                lblTrigger.Text = GetText("@Trigger [thousands]");
                sliderTrigger.MinValue = 1;
                sliderTrigger.MaxValue = 100;
                sliderTrigger._NumberOfDecimals = 0;
                sliderTrigger._NumberStyle = BasicNumberStyle.SignedInteger;
                sliderTrigger._SlowStep = 1;
                sliderTrigger._FastStep = 5;
            }
            else if (_TriggerDisplay == TriggerDisplay.NumberConsecutive)
            {
                lblTrigger.Text = GetText("@Consecutive Triggers");
                sliderTrigger.MinValue = 1;
                sliderTrigger.MaxValue = 100;
                sliderTrigger._NumberOfDecimals = 0;
                sliderTrigger._NumberStyle = BasicNumberStyle.SignedInteger;
                sliderTrigger._SlowStep = 1;
                sliderTrigger._FastStep = 5;
            }
            else if (_TriggerDisplay == TriggerDisplay.One)
            {
                // The One mode widens the range to 1 through 150000 with a fast step of 500, for
                // counts of single parts.
                lblTrigger.Text = GetText("@Trigger [parts]");
                sliderTrigger.MinValue = 1;
                sliderTrigger.MaxValue = 150 * 1000;
                sliderTrigger._NumberOfDecimals = 0;
                sliderTrigger._NumberStyle = BasicNumberStyle.SignedInteger;
                sliderTrigger._SlowStep = 1;
                sliderTrigger._FastStep = 5 * 100;
            }

            // For Hide and HideAlways the caption is left as ReSetText set it.
            if (_SampleSizeDisplay == SampleSizeDisplay.SampleSize)
                lblSampleSize.Text = GetText("@Sample Size");
            else if (_SampleSizeDisplay == SampleSizeDisplay.MinimumCount)
                lblSampleSize.Text = GetText("@Minimum Count");

            chkAlarmEnabled.Enabled = _AllowDisableAlarm;
            btnDetails.Visible = _ShowDetailsButton;
        }
        /// <summary>
        /// OK and Undo are enabled only while HasChanged reports a change; the base HasChanged
        /// always returns false.
        /// </summary>
        protected void UpdateControlButtonsEnabled()
        {
            bool hasChanged = HasChanged();
            ucControlButtons.EnableButtons(ControlButtons.OK | ControlButtons.Undo, hasChanged);
        }
        protected virtual void ApplyUndo() { }
        protected virtual void ApplyCancel() { }
        /// <summary>
        /// Undo asks for confirmation only when something changed, and ApplyUndo runs only on an OK
        /// or Yes answer.
        /// </summary>
        protected virtual void OnUndo()
        {
            bool hasChange = HasChanged();
            if (hasChange && Affirmative(PMessageBox.DiscardChangesOnUndoAll()))
            {
                ApplyUndo();
            }
        }
        protected virtual void OnOK()
        {
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// With no change Cancel closes at once; with a change a non-affirmative answer returns
        /// early, so the form stays open and ApplyCancel is skipped.
        /// </summary>
        protected virtual void OnCancel()
        {
            bool hasChange = HasChanged();
            if (hasChange)
            {
                if (Negative(PMessageBox.DiscardChanges()))
                    return;
            }
            ApplyCancel();
            this.DialogResult = DialogResult.Cancel;
        }
        protected virtual bool HasChanged() { return false; }


        protected string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        #region static helper functions
        /// <summary>
        /// Only OK and Yes count as agreement; Cancel, No, None and all other results count as
        /// Negative.
        /// </summary>
        protected static bool Affirmative(DialogResult dlr) { return dlr == DialogResult.OK || dlr == DialogResult.Yes; }
        protected static bool Negative(DialogResult dlr) { return !Affirmative(dlr); }
        #endregion
        //*****************
        // Button callbacks
        //*****************
        private void Event_chkAlarmEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // With the base _Created returning false, this and the other guarded handlers do
            // nothing until a subclass reports creation done.
            if (!_Created) return;
            try
            {
                OnAlarmEnabledChanged();
            }
            catch (System.Exception ex)
            {
                // The handler decides whether the exception is rethrown; when it returns false the
                // error is swallowed and the event ends quietly.
                if (Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        private void Event_chkAudibleEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (!_Created) return;
            try
            {
                OnAudibleEnabledChanged();
            }
            catch (System.Exception ex)
            {
                if (Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        private void Event_chkVisualEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (!_Created) return;
            try
            {
                OnVisualEnabledChanged();
            }
            catch (System.Exception ex)
            {
                if (Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        /// <summary>
        /// Value changes during a drag or spin are ignored, so OnAnySliderValueChanged fires for
        /// settled values only.
        /// </summary>
        private void Event_slider_ValueChanged(object sender, EventArgs e)
        {
            if (!_Created) return;
            try
            {
                var slider = (PopupDialogLib.ucHSlider)sender;
                if (!slider._IsTrackingOrSpinning)
                    OnAnySliderValueChanged();
            }
            catch (System.Exception ex)
            {
                if (Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        /// <summary>
        /// Fires the slider hook when a drag or spin ends, covering the final value the
        /// ValueChanged handler skipped while tracking.
        /// </summary>
        private void Event_slider_IsTrackingOrSpinningChanged(object sender, EventArgs e)
        {
            if (!_Created) return;
            try
            {
                var slider = (PopupDialogLib.ucHSlider)sender;
                if (!slider._IsTrackingOrSpinning)
                    OnAnySliderValueChanged();
            }
            catch (System.Exception ex)
            {
                if (Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        private void Event_btnDisableAllAlarms_Click(object sender, EventArgs e)
        {
            if (!_Created) return;
            try
            {
                OnDisableAllAlarms();
            }
            catch (System.Exception ex)
            {
                if (Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        private void Event_cmbSelectedAlarm_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_Created) return;
            try
            {
                OnSelectedAlarmChanged();
            }
            catch (System.Exception ex)
            {
                if (Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        /// <summary>
        /// Not guarded by _Created; only Cancel, OK and Undo are shown in the designer, and any
        /// other button id throws.
        /// </summary>
        private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            var id = e.ButtonClicked;
            switch (id)
            {
                case ControlButton.Cancel:
                    OnCancel();
                    break;

                case ControlButton.OK:
                    OnOK();
                    break;

                case ControlButton.Undo:
                    OnUndo();
                    break;

                case ControlButton.Help:
                case ControlButton.No:
                case ControlButton.Yes:
                case ControlButton.Enter:
                case ControlButton.Exit:
                default:
                    throw new Exceptions.IllegalDefaultCase(id);
            }
        }
        /// <summary>
        /// Not guarded by _Created, so a subclass's OnDigitalOutChanged can be called before
        /// creation completes.
        /// </summary>
        private void Event_btnDigitalOut_Click(object sender, EventArgs e)
        {
            try
            {
                var btn = (PTransTextButtonV2)sender;
                // Tag was set to the output index when the button was created; the pressed state
                // is read after the toggle.
                int outputIndex = (int)btn.Tag;
                this.OnDigitalOutChanged(outputIndex, btn._IsPressed);
            }
            catch (System.Exception ex)
            {
                if (Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        protected virtual void OnShowDetails() { }
        private void Event_btnDetails_Click(object sender, EventArgs e)
        {
            try
            {
                OnShowDetails();
            }
            catch (System.Exception ex)
            {
                if (Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        /// <summary>
        /// The combo change first reapplies the whole audible row, then overrides the slider
        /// visibility from the mode alone: Show for Duration, otherwise Hide.
        /// </summary>
        private void Event_cmbAudibleDuration_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_Created) return;
                OnAudibleEnabledChanged();
                sliderAudibleDuration._LayoutVisibility = (_AudibleDurationMode == AlarmSettings.eDurationMode.Duration) ? LayoutVisibility.Show : LayoutVisibility.Hide;
            }
            catch (System.Exception ex)
            {
                if (Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        private void Event_cmbVisualDuration_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_Created) return;
                OnVisualEnabledChanged();
                // As with audible, this assignment replaces the NotWhenEmpty set by
                // OnVisualEnabledChanged with Show whenever the mode is Duration.
                sliderVisualDuration._LayoutVisibility = (_VisualDurationMode == AlarmSettings.eDurationMode.Duration) ? LayoutVisibility.Show : LayoutVisibility.Hide;
            }
            catch (System.Exception ex)
            {
                if (Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
    }
}
