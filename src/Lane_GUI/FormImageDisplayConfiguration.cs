/*
 * Runs a modal dialog that edits lane-wide image display settings (heartbeat interval, defect
 * refresh interval and whether correlation values appear in images) and a display rotation for
 * each camera-like sensor. That rotation is either a fixed angle or taken from an orientation
 * inspection in the current part program. The constructor copies each such sensor's stored
 * transform and orientation inspection ID into two arrays indexed by sensor index. Switching
 * sensors in the combo writes the radio and list state back to the slot of the sensor being left,
 * then loads the next one. Radio changes refresh a preview that rotates a generated placeholder
 * bitmap, and an info label explains optional orientation. On OK the arrays are written into the
 * lane configuration and part program, both are saved, and the stored values are sent through
 * ImageCommands for each sensor index.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using RemoteClassLib;
using LaneConfigurationLib;
using Misc.Intellispec;
using PopupDialogLib;
using Misc.Imaging;
using InspectionManagerLib;
using Misc.Exceptions;
using Misc.GUI;
using Selmerix.Localization;
using Str = Selmerix.Localization.Str;

namespace Lane_GUI
{
    /// <summary>
    /// Derives from PopupDialogBase, which supplies buttonOK, buttonCancel, buttonUndo and
    /// transLabelHeader; InitializeComponent only repositions them, and OnOK is overridden to
    /// commit the edited values before the base handling closes the dialog.
    /// </summary>
    public class FormImageDisplayConfiguration : PopupDialogBase
    {
        /// <summary>
        /// Localisation table filled by SetText; GetText looks captions up by the '@'-prefixed keys
        /// registered there, and those are the keys that ReSetText and UpdateInfoLabel use.
        /// </summary>
        private readonly StrDict m_text = new StrDict();

        /// <summary>
        /// Wraps an inspection for the orientation list. The list text is the disambiguated display
        /// name.
        /// </summary>
        private class ListBoxItem
        {
            /// <summary>
            /// The wrapped inspection is read on every property access and in ToString, so the
            /// colours, the info text and the ID always reflect the inspection's current state
            /// rather than a copy taken when the item was added.
            /// </summary>
            private readonly InspectionBase m_inspection;
            public InEffect _OrientationInEffect { get { return m_inspection._ProvidesOrientation; } } 
            /// <summary>
            /// Compared with the entries of m_OrientationInspectionID, both to restore the list
            /// selection when a sensor is loaded and to store it when the sensor is left.
            /// </summary>
            public InspectionID _InspectionID { get { return m_inspection._UniqueID; } }
            public ListBoxItem(InspectionBase inspection)
            {
                m_inspection = inspection;
            }
            public override string ToString()
            {
                return m_inspection._DisambiguatedDisplayName;
            }
        }
        /// <summary>
        /// Picks the colours for each row of the owner-drawn orientation list. Apart from the
        /// disabled case, each colour comes from three item cases (ActiveOptional,
        /// InactiveOptional, anything else), each with a selected and an unselected variant.
        /// </summary>
        private class ListBoxItemAppearanceProvider
        {
            /// <summary>
            /// The list whose Enabled flag and Items are read for every draw; the e.Index passed to
            /// the getters indexes this list.
            /// </summary>
            private ListBox m_owner;
            private Color m_disabledForeColor = Color.LightGray;
            private Color m_disabledBackColor = Color.White;
            private Color m_normalForeColor = Color.Black;
            private Color m_normalBackColor = Color.White;
            private Color m_selectedForeColor = Color.White;
            private Color m_selectedBackColor = Color.Blue;
            /// <summary>
            /// With the values as set, every selected variant is white on blue, and among
            /// unselected rows only InactiveOptional differs, with gray text instead of black.
            /// </summary>
            private Color m_optionalActiveForeColor = Color.Black;
            private Color m_optionalActiveBackColor = Color.White;
            private Color m_optionalInactiveForeColor = Color.Gray;
            private Color m_optionalInactiveBackColor = Color.White;
            private Color m_optionalActiveSelectedForeColor = Color.White;
            private Color m_optionalActiveSelectedBackColor = Color.Blue;
            private Color m_optionalInactiveSelectedForeColor = Color.White;
            private Color m_optionalInactiveSelectedBackColor = Color.Blue;

            public ListBoxItemAppearanceProvider(ListBox owner)
            {
                m_owner = owner;
            }
            /// <summary>
            /// Colours follow the orientation state of the item. Disabled lists use a fixed colour
            /// pair no matter what the item or selection is.
            /// </summary>
            public Color GetForeColor(DrawItemEventArgs e)
            {
                if (!m_owner.Enabled)
                {
                    return m_disabledForeColor;
                }

                // The cast requires every list item to be a ListBoxItem, which is what
                // SetGUIFromSensorInfo adds.
                ListBoxItem item = (ListBoxItem)m_owner.Items[e.Index];
                // ^This implementation fragility is ok.

                bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                // Any state other than the two optional ones, such as an always-active
                // orientation, falls through to the normal colours.
                bool optionalActive = (item._OrientationInEffect == InEffect.ActiveOptional);
                bool optionalInactive = (item._OrientationInEffect == InEffect.InactiveOptional);

                // Example: a selected InactiveOptional row gets
                // m_optionalInactiveSelectedForeColor, while a selected row in any other
                // non-optional state gets m_selectedForeColor.
                if (selected)
                {                    
                    return optionalActive
                        ? m_optionalActiveSelectedForeColor
                        : optionalInactive
                            ? m_optionalInactiveSelectedForeColor
                            : m_selectedForeColor;
                }

                return optionalActive
                    ? m_optionalActiveForeColor
                    : optionalInactive
                        ? m_optionalInactiveForeColor
                        : m_normalForeColor;
            }
            /// <summary>
            /// Mirrors GetForeColor case for case; the two must be changed together or a text
            /// colour could be paired with the wrong background.
            /// </summary>
            public Color GetBackColor(DrawItemEventArgs e)
            {
                if (!m_owner.Enabled)
                {
                    return m_disabledBackColor;
                }

                ListBoxItem item = (ListBoxItem)m_owner.Items[e.Index];
                // ^This implementation fragility is ok.

                bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                bool optionalActive = (item._OrientationInEffect == InEffect.ActiveOptional);
                bool optionalInactive = (item._OrientationInEffect == InEffect.InactiveOptional);

                if (selected)
                {
                    return optionalActive
                        ? m_optionalActiveSelectedBackColor
                        : optionalInactive
                            ? m_optionalInactiveSelectedBackColor
                            : m_selectedBackColor;
                }

                return optionalActive
                    ? m_optionalActiveBackColor
                    : optionalInactive
                        ? m_optionalInactiveBackColor
                        : m_normalBackColor;
            }
        }

        /// <summary>
        /// Bound to lbOrientationInspection in the constructor, after InitializeComponent has
        /// created the list it reads from.
        /// </summary>
        private readonly ListBoxItemAppearanceProvider m_itemApperanceProvider;

        private IContainer components;
        /// <summary>
        /// Set on the first Dispose so the child controls are disposed only once.
        /// </summary>
        private bool disposed;
        private PTransGroupBox groupLane;
        private PTransLabelV2 lblAllSensors;
        private PTransLabelV2 lblHeartbeatInterval;
        private HorizontalNumericSlider sliderHeartbeatInterval;
        private PTransComboBox cmbSensor;
        private ListBox lbOrientationInspection;
        private PTransGroupBox groupRotation;
        private PTransRadioButtonV2 rb270;
        private PTransRadioButtonV2 rb180;
        private PTransRadioButtonV2 rb90;
        private PTransRadioButtonV2 rbNoRotation;
        private PTransLabelV2 lblRotation;
        private PTransCheckBoxV2 chkShowCorrelation;
        private PTransRadioButtonV2 rbByOrientation;
        private PictureBox picAfter;
        private PictureBox picBefore;
        private PTransTableLayoutPanel tlRadioButtonsRotation;
        private PTransLabelV2 lblAfter;
        private PTransLabelV2 lblBefore;
        private PTransTableLayoutPanel tlBeforeAfter;
        private PTransTableLayoutPanel tlSensorMain;
        private PTransLabelV2 lblOrientationInspection;
        private PTransLabelV2 lblInfo;
        private HorizontalNumericSlider sliderDefectRefreshRate;
        private PTransLabelV2 lblDefectRefreshRate;

        /// <summary>
        /// The disposed flag makes repeated Dispose calls do nothing beyond the base call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }

                    // Each child control is disposed explicitly; null entries are skipped so this
                    // also works when a field was never assigned.
                    Control[] ownedControls =
                    {
                        groupLane, lblAllSensors, lblHeartbeatInterval, sliderHeartbeatInterval, cmbSensor,
                        lbOrientationInspection, groupRotation, rb270, rb180, rb90, rbNoRotation, lblRotation,
                        chkShowCorrelation, rbByOrientation, picAfter, picBefore, tlRadioButtonsRotation,
                        lblAfter, lblBefore, tlBeforeAfter, tlSensorMain, lblOrientationInspection, lblInfo,
                        sliderDefectRefreshRate, lblDefectRefreshRate
                    };
                    foreach (Control control in ownedControls)
                    {
                        if (control != null)
                        {
                            control.Dispose();
                        }
                    }
                }
                disposed = true;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, sets their fixed pixel positions, sizes and fonts, and wires the
        /// handlers for the sensor combo, the orientation list's drawing and selection, and
        /// groupRotation's radio updates. The heartbeat slider is limited to 1 to 100 and the
        /// defect refresh slider to 1 to 10, both in steps of 1. rbNoRotation starts checked. The
        /// list is OwnerDrawFixed with 28-pixel rows, so every row goes through
        /// Event_lbOrientationInspection_DrawItem. The texts assigned here are placeholders that
        /// ReSetText replaces.
        /// </summary>
        private void InitializeComponent()
        {
            groupLane = new PTransGroupBox();
            sliderDefectRefreshRate = new HorizontalNumericSlider();
            lblDefectRefreshRate = new PTransLabelV2();
            chkShowCorrelation = new PTransCheckBoxV2();
            sliderHeartbeatInterval = new HorizontalNumericSlider();
            lblAllSensors = new PTransLabelV2();
            lblHeartbeatInterval = new PTransLabelV2();
            groupRotation = new PTransGroupBox();
            lblInfo = new PTransLabelV2();
            tlSensorMain = new PTransTableLayoutPanel();
            lblOrientationInspection = new PTransLabelV2();
            tlRadioButtonsRotation = new PTransTableLayoutPanel();
            rbNoRotation = new PTransRadioButtonV2();
            rb90 = new PTransRadioButtonV2();
            rb180 = new PTransRadioButtonV2();
            rb270 = new PTransRadioButtonV2();
            rbByOrientation = new PTransRadioButtonV2();
            tlBeforeAfter = new PTransTableLayoutPanel();
            lblBefore = new PTransLabelV2();
            lblAfter = new PTransLabelV2();
            picAfter = new PictureBox();
            picBefore = new PictureBox();
            lblRotation = new PTransLabelV2();
            lbOrientationInspection = new ListBox();
            cmbSensor = new PTransComboBox();
            ((ISupportInitialize)transLabelHeader).BeginInit();
            groupLane.SuspendLayout();
            ((ISupportInitialize)lblDefectRefreshRate).BeginInit();
            ((ISupportInitialize)lblAllSensors).BeginInit();
            ((ISupportInitialize)lblHeartbeatInterval).BeginInit();
            groupRotation.SuspendLayout();
            ((ISupportInitialize)lblInfo).BeginInit();
            tlSensorMain.SuspendLayout();
            ((ISupportInitialize)lblOrientationInspection).BeginInit();
            tlRadioButtonsRotation.SuspendLayout();
            tlBeforeAfter.SuspendLayout();
            ((ISupportInitialize)lblBefore).BeginInit();
            ((ISupportInitialize)lblAfter).BeginInit();
            ((ISupportInitialize)picAfter).BeginInit();
            ((ISupportInitialize)picBefore).BeginInit();
            ((ISupportInitialize)lblRotation).BeginInit();
            SuspendLayout();
            // 
            // buttonOK, buttonCancel, buttonUndo, transLabelHeader
            // 
            buttonOK.Location = new Point(1100, 980);
            buttonCancel.Location = new Point(1200, 980);
            buttonUndo.Location = new Point(1000, 980);
            transLabelHeader.Location = new Point(0, 18);
            transLabelHeader.Size = new Size(1275, 40);
            // 
            // groupLane
            // 
            groupLane.BackGroundColor = PTransGroupBox.BackColors.Default;
            groupLane.Controls.Add(sliderDefectRefreshRate);
            groupLane.Controls.Add(lblDefectRefreshRate);
            groupLane.Controls.Add(chkShowCorrelation);
            groupLane.Controls.Add(sliderHeartbeatInterval);
            groupLane.Controls.Add(lblAllSensors);
            groupLane.Controls.Add(lblHeartbeatInterval);
            groupLane.Location = new Point(27, 64);
            groupLane.Name = "groupLane";
            groupLane.Size = new Size(1248, 265);
            groupLane.TabIndex = 10;
            // 
            // sliderDefectRefreshRate
            // 
            sliderDefectRefreshRate._BackgroundMode = BackgroundMode.Transparent;
            sliderDefectRefreshRate._Selected = false;
            sliderDefectRefreshRate._ShowBounds = ShowMode.Never;
            sliderDefectRefreshRate._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            sliderDefectRefreshRate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            sliderDefectRefreshRate.ExternalIncrement = new decimal(new int[] { 1, 0, 0, 0 });
            sliderDefectRefreshRate.ExternalMax = new decimal(new int[] { 10, 0, 0, 0 });
            sliderDefectRefreshRate.ExternalMin = new decimal(new int[] { 1, 0, 0, 0 });
            sliderDefectRefreshRate.ExternalPrecision = new decimal(new int[] { 1, 0, 0, 0 });
            sliderDefectRefreshRate.ExternalValue = new decimal(new int[] { 1, 0, 0, 0 });
            sliderDefectRefreshRate.FixedPoint = 0;
            sliderDefectRefreshRate.Font = new Font("Arial Unicode MS", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            sliderDefectRefreshRate.Increment = 1;
            sliderDefectRefreshRate.Location = new Point(90, 167);
            sliderDefectRefreshRate.Maximum = 10;
            sliderDefectRefreshRate.Minimum = 1;
            sliderDefectRefreshRate.Name = "sliderDefectRefreshRate";
            sliderDefectRefreshRate.Precision = 1;
            sliderDefectRefreshRate.Size = new Size(1108, 36);
            sliderDefectRefreshRate.TabIndex = 15;
            sliderDefectRefreshRate.Value = 1;
            // 
            // lblDefectRefreshRate
            // 
            lblDefectRefreshRate._AutoAdjustFontSize = false;
            lblDefectRefreshRate._LineSkip_em = 0.1F;
            lblDefectRefreshRate.AutoSize = true;
            lblDefectRefreshRate.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblDefectRefreshRate.Location = new Point(90, 139);
            lblDefectRefreshRate.Margin = new Padding(3, 12, 20, 3);
            lblDefectRefreshRate.Name = "lblDefectRefreshRate";
            lblDefectRefreshRate.Size = new Size(218, 15);
            lblDefectRefreshRate.TabIndex = 14;
            lblDefectRefreshRate.TabStop = false;
            lblDefectRefreshRate.Text = "lblDefectRefreshRate";
            lblDefectRefreshRate.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // chkShowCorrelation
            // 
            chkShowCorrelation._AutoAdjustFontSize = false;
            chkShowCorrelation._BoxToTextGap = 10;
            chkShowCorrelation._CheckBoxMode = CheckBoxMode.CheckBox;
            chkShowCorrelation._CheckboxSize = 41;
            chkShowCorrelation._CreateSuspended = SuspendedCreationMode.None;
            chkShowCorrelation._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Auto;
            chkShowCorrelation._FontSizeAtWhichToUseRegularStyle_points = 8F;
            chkShowCorrelation._ImageCheckedDisabled = IntellispecResources.PoolIcon.CheckBoxCheckedDisabled;
            chkShowCorrelation._ImageCheckedEnabled = IntellispecResources.PoolIcon.CheckBoxCheckedEnabled;
            chkShowCorrelation._ImageUncheckedDisabled = IntellispecResources.PoolIcon.CheckBoxUncheckedDisabled;
            chkShowCorrelation._ImageUncheckedEnabled = IntellispecResources.PoolIcon.CheckBoxUncheckedEnabled;
            chkShowCorrelation._LineSkip_em = 0.1F;
            chkShowCorrelation._MinFontSize_points = 8F;
            chkShowCorrelation.AutoSize = true;
            chkShowCorrelation.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            chkShowCorrelation.Checked = false;
            chkShowCorrelation.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            chkShowCorrelation.Location = new Point(77, 202);
            chkShowCorrelation.Margin = new Padding(3, 10, 3, 3);
            chkShowCorrelation.Name = "chkShowCorrelation";
            chkShowCorrelation.Padding = new Padding(1);
            chkShowCorrelation.Size = new Size(264, 47);
            chkShowCorrelation.TabIndex = 13;
            chkShowCorrelation.Text = "chkShowCorrelation";
            // 
            // sliderHeartbeatInterval
            // 
            sliderHeartbeatInterval._BackgroundMode = BackgroundMode.Transparent;
            sliderHeartbeatInterval._Selected = false;
            sliderHeartbeatInterval._ShowBounds = ShowMode.Never;
            sliderHeartbeatInterval._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            sliderHeartbeatInterval.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            sliderHeartbeatInterval.ExternalIncrement = new decimal(new int[] { 1, 0, 0, 0 });
            sliderHeartbeatInterval.ExternalMax = new decimal(new int[] { 100, 0, 0, 0 });
            sliderHeartbeatInterval.ExternalMin = new decimal(new int[] { 1, 0, 0, 0 });
            sliderHeartbeatInterval.ExternalPrecision = new decimal(new int[] { 1, 0, 0, 0 });
            sliderHeartbeatInterval.ExternalValue = new decimal(new int[] { 1, 0, 0, 0 });
            sliderHeartbeatInterval.FixedPoint = 0;
            sliderHeartbeatInterval.Font = new Font("Arial Unicode MS", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            sliderHeartbeatInterval.Increment = 1;
            sliderHeartbeatInterval.Location = new Point(90, 88);
            sliderHeartbeatInterval.Maximum = 100;
            sliderHeartbeatInterval.Minimum = 1;
            sliderHeartbeatInterval.Name = "sliderHeartbeatInterval";
            sliderHeartbeatInterval.Precision = 1;
            sliderHeartbeatInterval.Size = new Size(1108, 36);
            sliderHeartbeatInterval.TabIndex = 11;
            sliderHeartbeatInterval.Value = 1;
            // 
            // lblAllSensors
            // 
            lblAllSensors._AutoAdjustFontSize = false;
            lblAllSensors._LineSkip_em = 0.1F;
            lblAllSensors.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblAllSensors.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblAllSensors.Location = new Point(3, 16);
            lblAllSensors.Name = "lblAllSensors";
            lblAllSensors.Size = new Size(1229, 33);
            lblAllSensors.TabIndex = 12;
            lblAllSensors.TabStop = false;
            lblAllSensors.Text = "lblAllSensors";
            lblAllSensors.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblHeartbeatInterval
            // 
            lblHeartbeatInterval._AutoAdjustFontSize = false;
            lblHeartbeatInterval._LineSkip_em = 0.1F;
            lblHeartbeatInterval.AutoSize = true;
            lblHeartbeatInterval.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblHeartbeatInterval.Location = new Point(90, 60);
            lblHeartbeatInterval.Margin = new Padding(3, 12, 20, 3);
            lblHeartbeatInterval.Name = "lblHeartbeatInterval";
            lblHeartbeatInterval.Size = new Size(199, 15);
            lblHeartbeatInterval.TabIndex = 10;
            lblHeartbeatInterval.TabStop = false;
            lblHeartbeatInterval.Text = "lblHeartbeatInterval";
            lblHeartbeatInterval.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // groupRotation
            // 
            groupRotation.BackGroundColor = PTransGroupBox.BackColors.Default;
            groupRotation.Controls.Add(lblInfo);
            groupRotation.Controls.Add(tlSensorMain);
            groupRotation.Controls.Add(cmbSensor);
            groupRotation.Location = new Point(27, 345);
            groupRotation.Margin = new Padding(27, 3, 30, 3);
            groupRotation.Name = "groupRotation";
            groupRotation.Size = new Size(1248, 629);
            groupRotation.TabIndex = 17;
            groupRotation.RadioButtonsUpdated += new EventHandler(Event_groupRotation_RadioButtonsUpdated);
            // 
            // lblInfo
            // 
            lblInfo._AutoAdjustFontSize = true;
            lblInfo._LineSkip_em = 0.1F;
            lblInfo.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblInfo.ForeColor = Color.Goldenrod;
            lblInfo.Location = new Point(167, 544);
            lblInfo.Margin = new Padding(0, 0, 0, 5);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new Size(892, 49);
            lblInfo.TabIndex = 28;
            lblInfo.TabStop = false;
            lblInfo.Text = "lblInfo";
            lblInfo.TextAlign = ContentAlignment.TopLeft;
            // 
            // tlSensorMain
            // 
            tlSensorMain._BackgroundMode = BackgroundMode.Transparent;
            tlSensorMain._BorderColor = Color.Empty;
            tlSensorMain.AutoSize = true;
            tlSensorMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tlSensorMain.ColumnCount = 3;
            tlSensorMain.ColumnStyles.Add(new ColumnStyle());
            tlSensorMain.ColumnStyles.Add(new ColumnStyle());
            tlSensorMain.ColumnStyles.Add(new ColumnStyle());
            tlSensorMain.Controls.Add(lblOrientationInspection, 1, 0);
            tlSensorMain.Controls.Add(tlRadioButtonsRotation, 0, 1);
            tlSensorMain.Controls.Add(tlBeforeAfter, 2, 1);
            tlSensorMain.Controls.Add(lblRotation, 0, 0);
            tlSensorMain.Controls.Add(lbOrientationInspection, 1, 1);
            tlSensorMain.Location = new Point(164, 102);
            tlSensorMain.Margin = new Padding(53, 3, 55, 3);
            tlSensorMain.Name = "tlSensorMain";
            tlSensorMain.RowCount = 2;
            tlSensorMain.RowStyles.Add(new RowStyle());
            tlSensorMain.RowStyles.Add(new RowStyle());
            tlSensorMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlSensorMain.Size = new Size(898, 416);
            tlSensorMain.TabIndex = 27;
            // 
            // lblOrientationInspection
            // 
            lblOrientationInspection._AutoAdjustFontSize = false;
            lblOrientationInspection._LineSkip_em = 0.1F;
            lblOrientationInspection.AutoSize = true;
            tlSensorMain.SetColumnSpan(lblOrientationInspection, 2);
            lblOrientationInspection.Font = new Font("Arial Unicode MS", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblOrientationInspection.Location = new Point(275, 0);
            lblOrientationInspection.Margin = new Padding(50, 0, 0, 0);
            lblOrientationInspection.Name = "lblOrientationInspection";
            lblOrientationInspection.Size = new Size(307, 24);
            lblOrientationInspection.TabIndex = 27;
            lblOrientationInspection.TabStop = false;
            lblOrientationInspection.Text = "lblOrientationInspection";
            lblOrientationInspection.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tlRadioButtonsRotation
            // 
            tlRadioButtonsRotation._BackgroundMode = BackgroundMode.Transparent;
            tlRadioButtonsRotation._BorderColor = Color.Empty;
            tlRadioButtonsRotation.AutoSize = true;
            tlRadioButtonsRotation.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tlRadioButtonsRotation.ColumnCount = 1;
            tlRadioButtonsRotation.ColumnStyles.Add(new ColumnStyle());
            tlRadioButtonsRotation.Controls.Add(rbNoRotation, 0, 0);
            tlRadioButtonsRotation.Controls.Add(rb90, 0, 1);
            tlRadioButtonsRotation.Controls.Add(rb180, 0, 2);
            tlRadioButtonsRotation.Controls.Add(rb270, 0, 3);
            tlRadioButtonsRotation.Controls.Add(rbByOrientation, 0, 4);
            tlRadioButtonsRotation.Location = new Point(3, 45);
            tlRadioButtonsRotation.Name = "tlRadioButtonsRotation";
            tlRadioButtonsRotation.RowCount = 5;
            tlRadioButtonsRotation.RowStyles.Add(new RowStyle());
            tlRadioButtonsRotation.RowStyles.Add(new RowStyle());
            tlRadioButtonsRotation.RowStyles.Add(new RowStyle());
            tlRadioButtonsRotation.RowStyles.Add(new RowStyle());
            tlRadioButtonsRotation.RowStyles.Add(new RowStyle());
            tlRadioButtonsRotation.Size = new Size(219, 355);
            tlRadioButtonsRotation.TabIndex = 23;
            // 
            // rbNoRotation
            // 
            rbNoRotation._AutoAdjustFontSize = false;
            rbNoRotation._BoxToTextGap = 10;
            rbNoRotation._CheckBoxMode = CheckBoxMode.RadioButton;
            rbNoRotation._CheckboxSize = 41;
            rbNoRotation._CreateSuspended = SuspendedCreationMode.None;
            rbNoRotation._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Auto;
            rbNoRotation._FontSizeAtWhichToUseRegularStyle_points = 8F;
            rbNoRotation._ImageCheckedDisabled = IntellispecResources.PoolIcon.RadioButtonCheckedDisabled;
            rbNoRotation._ImageCheckedEnabled = IntellispecResources.PoolIcon.RadioButtonCheckedEnabled;
            rbNoRotation._ImageUncheckedDisabled = IntellispecResources.PoolIcon.RadioButtonUncheckedDisabled;
            rbNoRotation._ImageUncheckedEnabled = IntellispecResources.PoolIcon.RadioButtonUncheckedEnabled;
            rbNoRotation._LineSkip_em = 0.1F;
            rbNoRotation._MinFontSize_points = 8F;
            rbNoRotation.AutoSize = true;
            rbNoRotation.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            rbNoRotation.Checked = true;
            rbNoRotation.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            rbNoRotation.Location = new Point(0, 0);
            rbNoRotation.Margin = new Padding(0);
            rbNoRotation.Name = "rbNoRotation";
            rbNoRotation.Padding = new Padding(1);
            rbNoRotation.Size = new Size(194, 47);
            rbNoRotation.TabIndex = 16;
            rbNoRotation.Text = "rbNoRotation";
            // 
            // rb90
            // 
            rb90._AutoAdjustFontSize = false;
            rb90._BoxToTextGap = 10;
            rb90._CheckBoxMode = CheckBoxMode.RadioButton;
            rb90._CheckboxSize = 41;
            rb90._CreateSuspended = SuspendedCreationMode.None;
            rb90._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Unchecked;
            rb90._FontSizeAtWhichToUseRegularStyle_points = 8F;
            rb90._ImageCheckedDisabled = IntellispecResources.PoolIcon.RadioButtonCheckedDisabled;
            rb90._ImageCheckedEnabled = IntellispecResources.PoolIcon.RadioButtonCheckedEnabled;
            rb90._ImageUncheckedDisabled = IntellispecResources.PoolIcon.RadioButtonUncheckedDisabled;
            rb90._ImageUncheckedEnabled = IntellispecResources.PoolIcon.RadioButtonUncheckedEnabled;
            rb90._LineSkip_em = 0.1F;
            rb90._MinFontSize_points = 8F;
            rb90.AutoSize = true;
            rb90.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            rb90.Checked = false;
            rb90.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            rb90.Location = new Point(0, 77);
            rb90.Margin = new Padding(0, 30, 0, 0);
            rb90.Name = "rb90";
            rb90.Padding = new Padding(1);
            rb90.Size = new Size(104, 47);
            rb90.TabIndex = 17;
            rb90.Text = "rb90";
            // 
            // rb180
            // 
            rb180._AutoAdjustFontSize = false;
            rb180._BoxToTextGap = 10;
            rb180._CheckBoxMode = CheckBoxMode.RadioButton;
            rb180._CheckboxSize = 41;
            rb180._CreateSuspended = SuspendedCreationMode.None;
            rb180._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Unchecked;
            rb180._FontSizeAtWhichToUseRegularStyle_points = 8F;
            rb180._ImageCheckedDisabled = IntellispecResources.PoolIcon.RadioButtonCheckedDisabled;
            rb180._ImageCheckedEnabled = IntellispecResources.PoolIcon.RadioButtonCheckedEnabled;
            rb180._ImageUncheckedDisabled = IntellispecResources.PoolIcon.RadioButtonUncheckedDisabled;
            rb180._ImageUncheckedEnabled = IntellispecResources.PoolIcon.RadioButtonUncheckedEnabled;
            rb180._LineSkip_em = 0.1F;
            rb180._MinFontSize_points = 8F;
            rb180.AutoSize = true;
            rb180.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            rb180.Checked = false;
            rb180.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            rb180.Location = new Point(0, 154);
            rb180.Margin = new Padding(0, 30, 0, 0);
            rb180.Name = "rb180";
            rb180.Padding = new Padding(1);
            rb180.Size = new Size(117, 47);
            rb180.TabIndex = 18;
            rb180.Text = "rb180";
            // 
            // rb270
            // 
            rb270._AutoAdjustFontSize = false;
            rb270._BoxToTextGap = 10;
            rb270._CheckBoxMode = CheckBoxMode.RadioButton;
            rb270._CheckboxSize = 41;
            rb270._CreateSuspended = SuspendedCreationMode.None;
            rb270._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Unchecked;
            rb270._FontSizeAtWhichToUseRegularStyle_points = 8F;
            rb270._ImageCheckedDisabled = IntellispecResources.PoolIcon.RadioButtonCheckedDisabled;
            rb270._ImageCheckedEnabled = IntellispecResources.PoolIcon.RadioButtonCheckedEnabled;
            rb270._ImageUncheckedDisabled = IntellispecResources.PoolIcon.RadioButtonUncheckedDisabled;
            rb270._ImageUncheckedEnabled = IntellispecResources.PoolIcon.RadioButtonUncheckedEnabled;
            rb270._LineSkip_em = 0.1F;
            rb270._MinFontSize_points = 8F;
            rb270.AutoSize = true;
            rb270.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            rb270.Checked = false;
            rb270.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            rb270.Location = new Point(0, 231);
            rb270.Margin = new Padding(0, 30, 0, 0);
            rb270.Name = "rb270";
            rb270.Padding = new Padding(1);
            rb270.Size = new Size(117, 47);
            rb270.TabIndex = 19;
            rb270.Text = "rb270";
            // 
            // rbByOrientation
            // 
            rbByOrientation._AutoAdjustFontSize = false;
            rbByOrientation._BoxToTextGap = 10;
            rbByOrientation._CheckBoxMode = CheckBoxMode.RadioButton;
            rbByOrientation._CheckboxSize = 41;
            rbByOrientation._CreateSuspended = SuspendedCreationMode.None;
            rbByOrientation._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedDisabled;
            rbByOrientation._FontSizeAtWhichToUseRegularStyle_points = 8F;
            rbByOrientation._ImageCheckedDisabled = IntellispecResources.PoolIcon.RadioButtonCheckedDisabled;
            rbByOrientation._ImageCheckedEnabled = IntellispecResources.PoolIcon.RadioButtonCheckedEnabled;
            rbByOrientation._ImageUncheckedDisabled = IntellispecResources.PoolIcon.RadioButtonUncheckedDisabled;
            rbByOrientation._ImageUncheckedEnabled = IntellispecResources.PoolIcon.RadioButtonUncheckedEnabled;
            rbByOrientation._LineSkip_em = 0.1F;
            rbByOrientation._MinFontSize_points = 8F;
            rbByOrientation.AutoSize = true;
            rbByOrientation.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            rbByOrientation.Checked = false;
            rbByOrientation.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            rbByOrientation.Location = new Point(0, 308);
            rbByOrientation.Margin = new Padding(0, 30, 0, 0);
            rbByOrientation.MaximumSize = new Size(450, 0);
            rbByOrientation.Name = "rbByOrientation";
            rbByOrientation.Padding = new Padding(1);
            rbByOrientation.Size = new Size(219, 47);
            rbByOrientation.TabIndex = 20;
            rbByOrientation.Text = "rbByOrientation";
            // 
            // tlBeforeAfter
            // 
            tlBeforeAfter._BackgroundMode = BackgroundMode.Transparent;
            tlBeforeAfter._BorderColor = Color.Empty;
            tlBeforeAfter.AutoSize = true;
            tlBeforeAfter.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tlBeforeAfter.ColumnCount = 1;
            tlBeforeAfter.ColumnStyles.Add(new ColumnStyle());
            tlBeforeAfter.Controls.Add(lblBefore, 0, 0);
            tlBeforeAfter.Controls.Add(lblAfter, 0, 2);
            tlBeforeAfter.Controls.Add(picAfter, 0, 3);
            tlBeforeAfter.Controls.Add(picBefore, 0, 1);
            tlBeforeAfter.Location = new Point(700, 45);
            tlBeforeAfter.Margin = new Padding(50, 3, 3, 3);
            tlBeforeAfter.Name = "tlBeforeAfter";
            tlBeforeAfter.RowCount = 4;
            tlBeforeAfter.RowStyles.Add(new RowStyle());
            tlBeforeAfter.RowStyles.Add(new RowStyle());
            tlBeforeAfter.RowStyles.Add(new RowStyle());
            tlBeforeAfter.RowStyles.Add(new RowStyle());
            tlBeforeAfter.Size = new Size(195, 362);
            tlBeforeAfter.TabIndex = 26;
            // 
            // lblBefore
            // 
            lblBefore._AutoAdjustFontSize = false;
            lblBefore._LineSkip_em = 0.1F;
            lblBefore.AutoSize = true;
            lblBefore.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblBefore.Location = new Point(0, 0);
            lblBefore.Margin = new Padding(0, 0, 0, 5);
            lblBefore.Name = "lblBefore";
            lblBefore.Size = new Size(93, 15);
            lblBefore.TabIndex = 24;
            lblBefore.TabStop = false;
            lblBefore.Text = "lblBefore";
            lblBefore.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblAfter
            // 
            lblAfter._AutoAdjustFontSize = false;
            lblAfter._LineSkip_em = 0.1F;
            lblAfter.AutoSize = true;
            lblAfter.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblAfter.Location = new Point(0, 196);
            lblAfter.Margin = new Padding(0, 30, 0, 5);
            lblAfter.Name = "lblAfter";
            lblAfter.Size = new Size(74, 15);
            lblAfter.TabIndex = 25;
            lblAfter.TabStop = false;
            lblAfter.Text = "lblAfter";
            lblAfter.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // picAfter
            // 
            picAfter.ErrorImage = null;
            picAfter.InitialImage = null;
            picAfter.Location = new Point(0, 216);
            picAfter.Margin = new Padding(0);
            picAfter.Name = "picAfter";
            picAfter.Size = new Size(195, 146);
            picAfter.SizeMode = PictureBoxSizeMode.StretchImage;
            picAfter.TabIndex = 22;
            picAfter.TabStop = false;
            // 
            // picBefore
            // 
            picBefore.ErrorImage = null;
            picBefore.InitialImage = null;
            picBefore.Location = new Point(0, 20);
            picBefore.Margin = new Padding(0);
            picBefore.Name = "picBefore";
            picBefore.Size = new Size(195, 146);
            picBefore.SizeMode = PictureBoxSizeMode.StretchImage;
            picBefore.TabIndex = 21;
            picBefore.TabStop = false;
            // 
            // lblRotation
            // 
            lblRotation._AutoAdjustFontSize = false;
            lblRotation._LineSkip_em = 0.1F;
            lblRotation.AutoSize = true;
            lblRotation.Font = new Font("Arial Unicode MS", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblRotation.Location = new Point(3, 3);
            lblRotation.Margin = new Padding(3, 3, 3, 20);
            lblRotation.Name = "lblRotation";
            lblRotation.Size = new Size(138, 19);
            lblRotation.TabIndex = 12;
            lblRotation.TabStop = false;
            lblRotation.Text = "lblRotation";
            lblRotation.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbOrientationInspection
            // 
            lbOrientationInspection.DrawMode = DrawMode.OwnerDrawFixed;
            lbOrientationInspection.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lbOrientationInspection.FormattingEnabled = true;
            lbOrientationInspection.ItemHeight = 28;
            lbOrientationInspection.Location = new Point(275, 45);
            lbOrientationInspection.Margin = new Padding(50, 3, 3, 3);
            lbOrientationInspection.Name = "lbOrientationInspection";
            lbOrientationInspection.Size = new Size(372, 368);
            lbOrientationInspection.TabIndex = 16;
            lbOrientationInspection.DrawItem += new DrawItemEventHandler(Event_lbOrientationInspection_DrawItem);
            lbOrientationInspection.SelectedIndexChanged += new EventHandler(Event_lbOrientationInspection_SelectedIndexChanged);
            // 
            // cmbSensor
            // 
            cmbSensor._AutoSizeMode = ComboBoxSizeMode.None;
            cmbSensor._BackgroundMode = BackgroundMode.Transparent;
            cmbSensor._ShowText = ShowMode.Always;
            cmbSensor.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            cmbSensor.Location = new Point(502, 18);
            cmbSensor.Name = "cmbSensor";
            cmbSensor.Padding = new Padding(0, 0, 42, 0);
            cmbSensor.SelectedIndex = -1;
            cmbSensor.SelectedItem = null;
            cmbSensor.Size = new Size(222, 41);
            cmbSensor.TabIndex = 0;
            cmbSensor.Text = "cmbSensor";
            cmbSensor.SelectedIndexChanged += new EventHandler(Event_cmb_SelectedIndexChanged);
            // 
            // FormImageDisplayConfiguration
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(1300, 1080);
            Controls.Add(groupRotation);
            Controls.Add(groupLane);
            EnableUndo = true;
            Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            Name = "FormImageDisplayConfiguration";
            Text = "`FormImageDisplayConfiguration";
            Controls.SetChildIndex(transLabelHeader, 0);
            Controls.SetChildIndex(buttonUndo, 0);
            Controls.SetChildIndex(buttonOK, 0);
            Controls.SetChildIndex(buttonCancel, 0);
            Controls.SetChildIndex(groupLane, 0);
            Controls.SetChildIndex(groupRotation, 0);
            ((ISupportInitialize)transLabelHeader).EndInit();
            groupLane.ResumeLayout(false);
            groupLane.PerformLayout();
            ((ISupportInitialize)lblDefectRefreshRate).EndInit();
            ((ISupportInitialize)lblAllSensors).EndInit();
            ((ISupportInitialize)lblHeartbeatInterval).EndInit();
            groupRotation.ResumeLayout(false);
            groupRotation.PerformLayout();
            ((ISupportInitialize)lblInfo).EndInit();
            tlSensorMain.ResumeLayout(false);
            tlSensorMain.PerformLayout();
            ((ISupportInitialize)lblOrientationInspection).EndInit();
            tlRadioButtonsRotation.ResumeLayout(false);
            tlRadioButtonsRotation.PerformLayout();
            tlBeforeAfter.ResumeLayout(false);
            tlBeforeAfter.PerformLayout();
            ((ISupportInitialize)lblBefore).EndInit();
            ((ISupportInitialize)lblAfter).EndInit();
            ((ISupportInitialize)picAfter).EndInit();
            ((ISupportInitialize)picBefore).EndInit();
            ((ISupportInitialize)lblRotation).EndInit();
            ResumeLayout(false);
        }

        public FormImageDisplayConfiguration()
            : base()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because ReSetText writes into the controls it
            // creates.
            SetText();

            m_itemApperanceProvider = new ListBoxItemAppearanceProvider(lbOrientationInspection);
            // InitializeComponent enables undo on the dialog, but its button is hidden here.
            buttonUndo.Visible = false;
            // The lane-wide values are read from the configuration once here; OnOK writes them
            // back.
            sliderHeartbeatInterval.Value = LaneConfiguration.Instance().HeartbeatInterval;
            sliderDefectRefreshRate.Value = LaneConfiguration.Instance().DefectRefreshRate;

            //First thing we need to do is set up all the internal management data
            m_displayImageTransformBySensor = new DisplayImageTransform[8];
            // Both arrays have eight slots and are indexed by the sensor's index in the lane
            // configuration, not by its position in the combo; slots of sensors that fail IsCamera
            // keep the array's default values.
            m_OrientationInspectionID = new InspectionID[8];

            //Set the sensor names in the sensor list box
            cmbSensor.Items.Clear();
            // Only sensors passing IsCamera get a combo entry and stored state, so combo positions
            // and sensor indices can differ; sensorInfo carries the real index.
            for (int cnt = 0; cnt < LaneConfiguration.Instance().NumberOfSensors; cnt++)
            {
                if (IsCamera(cnt))
                {
                    var sensor = new sensorInfo(LaneConfiguration.Instance().SensorConfiguration[cnt].Name, cnt);
                    cmbSensor.Items.Add(sensor);

                    // The transform is held in the array until OnOK, so Cancel leaves the
                    // configuration untouched.
                    m_displayImageTransformBySensor[cnt] = LaneConfiguration.Instance().SensorConfiguration[cnt]._DisplayImageTransform;

                    //Default the info to undefined
                    m_OrientationInspectionID[cnt] = InspectionID.Undefined;

                    // Without a current part program, or without a program for this sensor, the ID
                    // stays Undefined.
                    if (InspectionManager.Instance()._CurrentPartProgram != null)
                    {
                        if (InspectionManager.Instance()._CurrentPartProgram._SensorPartProgram[cnt] != null)
                        {
                            //Pull the inspection ID out of the sensor config
                            m_OrientationInspectionID[cnt] = (InspectionID)InspectionManager.Instance()._CurrentPartProgram._SensorPartProgram[cnt]._OrientationInspectionID;
                        }
                    }
                }
            }
            m_prevSelectedSensor = -1;
            // Setting the index raises the SelectedIndexChanged handler, which loads sensor 0's
            // state into the controls. This assumes at least one camera exists.
            cmbSensor.SelectedIndex = 0;

            //#24385 Under-display fail values in each sensor camera
            chkShowCorrelation.Checked = LaneConfiguration.Instance().ShowCorrelationValuesInImages;
            // The checkbox is hidden when correlation is disabled, but OnOK still writes its
            // Checked value back.
            chkShowCorrelation.Visible = LaneConfiguration.Instance().EnableCorrelation;

            // This needs the radio buttons, which SetGUIFromSensorInfo sets from
            // m_displayImageTransformBySensor.
            UpdateOrientationEnable(); // <-- must be called AFTER m_displayImageTransformBySensor set up; otherwise listbox etc. initialized wrongly.
        }

        /// <summary>
        /// Area and line cameras, and SIM sensors (listed with their rotation off), get rotation settings.
        /// Out-of-range indices count as not a camera.
        /// </summary>
        private bool IsCamera(int sensor)
        {
            return (sensor >= 0 && sensor < LaneConfiguration.Instance().NumberOfSensors 
                && (   LaneConfiguration.Instance().SensorConfiguration[sensor].SensorType == SensorTypes.AREA_CAMERA
                    || LaneConfiguration.Instance().SensorConfiguration[sensor].SensorType == SensorTypes.LINE_CAMERA
                    || LaneConfiguration.Instance().SensorConfiguration[sensor].SensorType == SensorTypes.SIM));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // DoLayout measures tlSensorMain, whose auto-sized children hold the captions
            // ReSetText set in the constructor, and it needs the base load handling done first.
            DoLayout();
        }

        /// <summary>
        /// Widens both groups when the sensor table plus margins would overflow. It then centres
        /// the table and the info label, and sizes the window to fit the widest group.
        /// </summary>
        private void DoLayout()
        {
            // Makes the auto-size table compute its current width before that width is read below.
            tlSensorMain.PerformLayout();

            int desiredWidth = groupRotation.Width;

            {
                // Example: with a group padding of 3 on each side, the table margins of 53 and 55
                // and a table 1200 wide, w = 3 + 53 + 1200 + 55 + 3 = 1314, which exceeds the
                // initial 1248, so both groups become 1314 wide.
                int w = groupRotation.Padding.Left + tlSensorMain.Margin.Left + tlSensorMain.Width + tlSensorMain.Margin.Right + groupRotation.Padding.Right;
                if (w > groupRotation.Width)
                {
                    desiredWidth = w;
                    groupRotation.Width = desiredWidth;
                    // groupLane is widened too, so both groups stay the same width.
                    groupLane.Width = desiredWidth;
                }
            }

            int x;

            //Center in group
            x = (desiredWidth - tlSensorMain.Width) / 2;
            // Example: a group 1248 wide and a table 898 wide give x = (1248 - 898) / 2 = 175.
            tlSensorMain.Left = x;
            // The info label is aligned with the table and given its width, so its text wraps
            // within the table's span.
            lblInfo.Left = x;
            lblInfo.Width = tlSensorMain.Width;

            // The window can only grow here: maxWidth starts at the current width and is raised to
            // the wider group plus its margins and the form padding.
            int maxWidth = Width;
            {
                int w = Padding.Left + groupLane.Margin.Left + groupLane.Width + groupLane.Margin.Right + Padding.Right;
                if (w > maxWidth) { maxWidth = w; }
            }
            {
                int w = Padding.Left + groupRotation.Margin.Left + groupRotation.Width + groupRotation.Margin.Right + Padding.Right;
                if (w > maxWidth) { maxWidth = w; }
            }

            // LayoutHelper.PlaceOnScreen receives the computed width and the unchanged height.
            LayoutHelper.PlaceOnScreen(this, maxWidth, Height);
        }
        
        /// <summary>
        /// Registers the localisation keys first. ReSetText then looks them up to fill in the
        /// captions.
        /// </summary>
        private void SetText()
        {
            // Clearing first means a repeated call starts from an empty table.
            m_text.Clear();

            // A format key: ReSetText passes 90, 180 and 270 as its argument to build the three
            // angle captions.
            m_text.Add("@{0}°", Str.R0_degree_.Angle);
            m_text.Add("@After", Str.After.ImageTransform);
            m_text.Add("@All Sensors", Str.All_Sensors.Dflt);
            m_text.Add("@Before", Str.Before.ImageTransform);
            m_text.Add("@Disabled", Str.Disabled.Dflt);
            m_text.Add("@Heartbeat Interval (parts)", Str.Heartbeat_Interval_parts_.Dflt);
            m_text.Add("@Image Display Configuration", Str.Image_Display_Configuration.Dflt);
            m_text.Add("@Image Rotation", Str.Image_Rotation.Caption);
            m_text.Add("@Orientation Inspection", Str.Orientation_Inspection.Dflt);
            m_text.Add("@Rotation is not available for muxed camera configurations.", Str.Rotation_is_not_available_for_muxed_camera_configurations_.Dflt);
            m_text.Add("@Show Correlation Values in Images", Str.Show_Correlation_Values_in_Images.Dflt);
            m_text.Add("@Use Orientation Inspection", Str.Use_Orientation_Inspection.Rotation);
            m_text.Add("@Defect Refresh Interval (seconds)", Str.Defect_Refresh_Interval_seconds_.Image);
            m_text.Add("@The selected inspection provides orientation optionally. Orientation is currently active but could in future be made inactive by editing the inspection.", Str.The_selected_inspection_provides_orientation_optionally_Orientation_is_currently_active_but_could_in_.future_be_made_inactive_by_editing_the_inspection_.Dflt);
            m_text.Add("@The selected inspection provides orientation optionally. Orientation is currently inactive but could in future be made active by editing the inspection.", Str.The_selected_inspection_provides_orientation_optionally_Orientation_is_currently_inactive_but_could_in_.future_be_made_active_by_editing_the_inspection_.Dflt);

            ReSetText();
        }

        private void ReSetText()
        {
            // The same caption is set as the dialog Title and as the window Text.
            Title = this.Text = GetText("@Image Display Configuration");
            lblHeartbeatInterval.Text = GetText("@Heartbeat Interval (parts)");
            lblDefectRefreshRate.Text = GetText("@Defect Refresh Interval (seconds)");
            lblAllSensors.Text = GetText("@All Sensors");
            chkShowCorrelation.Text = GetText("@Show Correlation Values in Images");
            rbNoRotation.Text = GetText("@Disabled");
            // The int angle fills the '{0}' placeholder of the registered format key.
            rb90.Text = GetText("@{0}°", 90);
            rb180.Text = GetText("@{0}°", 180);
            rb270.Text = GetText("@{0}°", 270);
            rbByOrientation.Text = GetText("@Use Orientation Inspection");
            lblRotation.Text = GetText("@Image Rotation");
            lblOrientationInspection.Text = GetText("@Orientation Inspection");
            lblBefore.Text = GetText("@Before");
            lblAfter.Text = GetText("@After");
            // Both info texts are passed so the label can lay itself out for either message.
            lblInfo.SetLayoutTexts(
                GetText("@The selected inspection provides orientation optionally. Orientation is currently active but could in future be made inactive by editing the inspection."),
                GetText("@The selected inspection provides orientation optionally. Orientation is currently inactive but could in future be made active by editing the inspection."));
        }

        /// <summary>
        /// Forwards to StrDict; args fill the placeholders in the key's format.
        /// </summary>
        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        /// <summary>
        /// Captures the current sensor's GUI state first, because the arrays only hold the state of
        /// sensors the user has switched away from. The values are then written into the lane
        /// configuration and the part program, both are saved, and only after that are they pushed
        /// to the imaging service.
        /// </summary>
        protected override void OnOK(object sender, EventArgs e)
        {
            try
            {
                ReadSensorInfoFromGUI(); // <-- must be done before LaneConfiguration is saved

                // The slider values are taken as they are; their ranges from InitializeComponent
                // bound them to 1 to 100 and 1 to 10.
                LaneConfiguration.Instance().HeartbeatInterval = sliderHeartbeatInterval.Value;
                LaneConfiguration.Instance().DefectRefreshRate = sliderDefectRefreshRate.Value;
                //Now that we've stored the value we need to write it down a bit
                for (int nCnt = 0; nCnt < LaneConfiguration.Instance().NumberOfSensors; nCnt++)
                {
                    SensorConfiguration sensorConfig = LaneConfiguration.Instance().SensorConfiguration[nCnt];

                    DisplayImageTransform newDisplayImageTransform = m_displayImageTransformBySensor[nCnt];
                    
                    sensorConfig._DisplayImageTransform = newDisplayImageTransform;

                    // This does not depend on the sensor, so it is written once for each sensor
                    // with the same value.
                    LaneConfiguration.Instance().ShowCorrelationValuesInImages = chkShowCorrelation.Checked;

                    // The orientation inspection ID is written into the part program only where a
                    // current program and a program for this sensor exist; the imaging loop below
                    // still sends the array value either way.
                    if (InspectionManager.Instance()._CurrentPartProgram != null)
                    {
                        if (InspectionManager.Instance()._CurrentPartProgram._SensorPartProgram[nCnt] != null)
                        {
                            InspectionManager.Instance()._CurrentPartProgram._SensorPartProgram[nCnt]._OrientationInspectionID = (int)m_OrientationInspectionID[nCnt];
                        }
                    }
                }

                //Save this partprogram, if it existed
                if (InspectionManager.Instance()._CurrentPartProgram != null)
                {
                    // Saved before the lane configuration; an exception here skips the lane save
                    // and every imaging command and goes to the catch.
                    InspectionManager.Instance().SaveCurrentPart();
                }
                LaneConfiguration.Instance().Save();
                // Sent once, after both saves have completed.
                ImageCommands.Instance().SetHeartbeatInterval(LaneConfiguration.Instance().HeartbeatInterval);

                // This loop reads back the values that were saved to the configuration, so the
                // imaging service receives exactly what was stored.
                for (int nCnt = 0; nCnt < LaneConfiguration.Instance().NumberOfSensors; nCnt++)
                {
                    SensorConfiguration sensorConfig = LaneConfiguration.Instance().SensorConfiguration[nCnt];

                    DisplayImageTransform displayImageTransform = sensorConfig._DisplayImageTransform;

                    //Set the rotation angle
                    double angle = DisplayImageTransformUtils.GetAngle_deg(displayImageTransform);
                    // The angle comes from DisplayImageTransformUtils.GetAngle_deg for the
                    // transform that was saved.
                    ImageCommands.Instance().SetRotationAngle(nCnt, angle);

                    // Orientation-driven defect thumbnails, heartbeat thumbnails and
                    // freeze-on-defect are enabled only for ApplyOrientation; any fixed angle
                    // turns all three off.
                    bool useOrientation = (displayImageTransform == DisplayImageTransform.ApplyOrientation);

                    //Set orientation enable
                    ImageCommands.Instance().SetDefectThumbnailOrientationEnable(nCnt, useOrientation);
                    ImageCommands.Instance().SetHeartbeatThumbnailOrientationEnable(nCnt, useOrientation);
                    ImageCommands.Instance().SetFreezeOnDefectOrientationEnable(nCnt, useOrientation);

                    ImageCommands.Instance().SetImageOrientationInspectionID(nCnt, (int)m_OrientationInspectionID[nCnt]);
                    // This lane-wide setting is sent once per sensor iteration, with the same
                    // value each time.
                    ImageCommands.Instance().SetShowCorrelationValuesInImages(LaneConfiguration.Instance().ShowCorrelationValuesInImages);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are rethrown only when the handler asks for it. Otherwise the dialog
                // still closes through base.OnOK.
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
            base.OnOK(sender, e);
        }

        /// <summary>
        /// Sensor index, not combo position, of the sensor whose state is currently shown in the
        /// controls; -1 while none is.
        /// </summary>
        private int m_prevSelectedSensor;
        /// <summary>
        /// Saves the radio and list state into the arrays for the sensor that was showing before
        /// the change, and only then loads the new sensor. Reversing this order would write the new
        /// sensor's GUI state over the old sensor's slot. m_prevSelectedSensor starts at -1, so the
        /// first selection in the constructor saves nothing.
        /// </summary>
        private void Event_cmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReadSensorInfoFromGUI(m_prevSelectedSensor);

            sensorInfo sensor = (sensorInfo)cmbSensor.SelectedItem;
            TraceLine("Sensor '{0}' selected; sensorIndex = {1}", sensor._displayName, sensor._sensorIndex);
            // Stores the sensor index, which is how the per-sensor arrays are indexed.
            m_prevSelectedSensor = sensor._sensorIndex;

            // SetGUIFromSensorInfo ends with UpdateInfoLabel, which runs before _isMuxedCamera and
            // _isSIM are recomputed below for this sensor.
            SetGUIFromSensorInfo();


            var validSensorIndex = sensor._sensorIndex >= 0 && sensor._sensorIndex < LaneConfiguration.Instance().NumberOfSensors;

            // A MuxedCameraConfiguration above zero marks a muxed camera; an out-of-range index
            // counts as neither muxed nor SIM.
            _isMuxedCamera = validSensorIndex
                        && LaneConfiguration.Instance().SensorConfiguration[sensor._sensorIndex].MuxedCameraConfiguration > 0;
            _isSIM = validSensorIndex
                        && LaneConfiguration.Instance().SensorConfiguration[sensor._sensorIndex].SensorType == SensorTypes.SIM;

            TraceLine("(Event_cmb_SelectedIndexChanged) - _isMuxedCamera = {0}", _isMuxedCamera.ToString());

            // Muxed cameras are forced to no rotation and their angle buttons are disabled. The
            // same happens for SIM sensors, which also have the previews left untouched.
            if (_isMuxedCamera)
            {
                // This changes the GUI only; the sensor's array slot takes NoRotation at the next
                // ReadSensorInfoFromGUI, on OK or on switching sensors.
                rbNoRotation.Checked = true;
            }

            var enabled = !_isMuxedCamera && !_isSIM;

            rb90.Enabled = enabled;
            rb180.Enabled = enabled;
            rb270.Enabled = enabled;

            // Muxed and SIM sensors both skip this block.
            if (enabled)
            {
                // Regenerated per sensor, because its size follows the selected sensor's DataWidth
                // and DataHeight.
                CreateImage_Before();
                CreateImage_After();
                UpdateInfoLabel();
            }
        }           
        
        /// <summary>
        /// Returns null for any index outside the configured sensors, including -1 for no
        /// selection.
        /// </summary>
        private SensorConfiguration GetSensorConfiguration(int sensorIndex)
        {
            if (sensorIndex < 0 || sensorIndex >= LaneConfiguration.Instance().NumberOfSensors)
            {
                return null;
            }

            return LaneConfiguration.Instance().SensorConfiguration[sensorIndex];
        }

        /// <summary>
        /// Resolves the combo selection to its sensor index, giving null when nothing is selected.
        /// </summary>
        private SensorConfiguration GetSensorConfiguration()
        {
            return GetSensorConfiguration(cmbSensor.SelectedItem != null ? ((sensorInfo)cmbSensor.SelectedItem)._sensorIndex : -1);
        }

        /// <summary>
        /// This ignores sensorIndex and reads the sensor selected in the combo. An out-of-range
        /// selection gives NoRotation.
        /// </summary>
        private DisplayImageTransform GetConfiguredDisplayImageTransform(int sensorIndex)
        {
            var sensorConfiguration = GetSensorConfiguration();

            if (sensorConfiguration == null)
            {
                return DisplayImageTransform.NoRotation;
            }

            return sensorConfiguration._DisplayImageTransform;
        }

        /// <summary>
        /// Maps the checked radio button to a transform. If none is checked, the result is
        /// NoRotation.
        /// </summary>
        private DisplayImageTransform ReadDisplayImageTransformFromDialog()
        {
            DisplayImageTransform rotationOption = DisplayImageTransform.NoRotation;
            // The branches are tested in fixed order, so if two radios were checked at once the
            // earlier one would win.
            if (rbNoRotation.Checked)
            {
                rotationOption = DisplayImageTransform.NoRotation;
            }
            else if (rb90.Checked)
            {
                rotationOption = DisplayImageTransform.Rotate90;
            }
            else if (rb180.Checked)
            {
                rotationOption = DisplayImageTransform.Rotate180;
            }
            else if (rb270.Checked)
            {
                rotationOption = DisplayImageTransform.Rotate270;
            }
            else if (rbByOrientation.Checked)
            {
                rotationOption = DisplayImageTransform.ApplyOrientation;
            }

            return rotationOption;
        }

        /// <summary>
        /// Flags for the sensor now selected in the combo, recomputed on every selection change and
        /// read by UpdateInfoLabel.
        /// </summary>
        bool _isMuxedCamera = false;
        bool _isSIM = false;

        /// <summary>
        /// Combo item pairing a display name with the sensor's index in the lane configuration;
        /// ToString gives the combo text.
        /// </summary>
        public class sensorInfo
        {
            public string _displayName;
            public int _sensorIndex;

            public sensorInfo(string displayName, int sensorIndex)
            {
                _displayName = displayName;
                _sensorIndex = sensorIndex;
            }
            override public string ToString()
            {
                return _displayName;
            }
        }

        /// <summary>
        /// Pending transform for each sensor, filled from the lane configuration in the constructor
        /// and committed in OnOK.
        /// </summary>
        private DisplayImageTransform[] m_displayImageTransformBySensor;

        /// <summary>
        /// Pending orientation inspection ID for each sensor, Undefined when none is chosen.
        /// </summary>
        private InspectionID[] m_OrientationInspectionID;

        /// <summary>
        /// Saves the state of the sensor selected now; OnOK calls it so the sensor still on screen
        /// is included before committing.
        /// </summary>
        private void ReadSensorInfoFromGUI()
        {
            ReadSensorInfoFromGUI(cmbSensor.SelectedItem != null ? ((sensorInfo)cmbSensor.SelectedItem)._sensorIndex : -1);
        }

        /// <summary>
        /// Copies the dialog state for one sensor into the per-sensor arrays. A negative index,
        /// meaning no selection, is ignored. With nothing selected in the list, the orientation
        /// inspection becomes Undefined.
        /// </summary>
        private void ReadSensorInfoFromGUI(int ndxSensor)
        {
            if (ndxSensor < 0) return;

            DisplayImageTransform displayImageTransform = ReadDisplayImageTransformFromDialog();
            m_displayImageTransformBySensor[ndxSensor] = displayImageTransform;

            // The list selection is stored even when the transform is not ApplyOrientation, so
            // returning to orientation mode later restores it.
            ListBoxItem item = (ListBoxItem)lbOrientationInspection.SelectedItem;
            if (item != null)
            {
                m_OrientationInspectionID[ndxSensor] = item._InspectionID;
            }
            else
            {
                m_OrientationInspectionID[ndxSensor] = InspectionID.Undefined;
            }
        }

        /// <summary>
        /// Loads the selected sensor's stored transform and orientation inspection into the dialog.
        /// Only inspections whose orientation is not Inactive are listed. An inspection ID that is
        /// no longer in the list leaves the list with no selection.
        /// </summary>
        private void SetGUIFromSensorInfo()
        {
            // Reads the new sensor from the combo, so the previous sensor's state must already
            // have been saved by the caller.
            int ndxSensor = cmbSensor.SelectedItem != null ? ((sensorInfo)cmbSensor.SelectedItem)._sensorIndex : -1;
            if (ndxSensor < 0) return;

            // Example: a stored Rotate180 checks rb180, while an unrecognised value checks
            // rbNoRotation.
            DisplayImageTransform displayImageTransform = m_displayImageTransformBySensor[ndxSensor];
            switch (displayImageTransform)
            {
                case DisplayImageTransform.NoRotation:
                    rbNoRotation.Checked = true;
                    break;
                case DisplayImageTransform.Rotate90:
                    rb90.Checked = true;
                    break;
                case DisplayImageTransform.Rotate180:
                    rb180.Checked = true;
                    break;
                case DisplayImageTransform.Rotate270:
                    rb270.Checked = true;
                    break;
                case DisplayImageTransform.ApplyOrientation:
                    rbByOrientation.Checked = true;
                    break;
                default:
                    rbNoRotation.Checked = true;
                    break;
            }

            // The list is rebuilt for each sensor, so the selection is cleared first. This keeps
            // the old selection from pointing into the new list.
            lbOrientationInspection.Items.Clear();
            lbOrientationInspection.SelectedIndex = -1;
            int inspectionCount = 0;

            // Add inspections
            InspectionPartProgram ipp = InspectionManager.Instance()._CurrentPartProgram;
            // With no part program, or none for this sensor, the list stays empty and orientation
            // mode is disabled below.
            SensorPartProgram spp = ipp != null ? InspectionManager.Instance()._CurrentPartProgram._SensorPartProgram[ndxSensor] : null;
            if (spp != null)
            {
                for (int i = 0; i < spp._SensorInspections.Count; i++)
                {
                    // Items follow the order of the sensor's inspection list, so indices can
                    // change between sensors or edits; the stored selection is therefore matched
                    // by ID below, not by index.
                    var inspection = spp._SensorInspections[i].getInspection();
                    if (inspection._ProvidesOrientation != InEffect.Inactive)
                    {
                        lbOrientationInspection.Items.Add(new ListBoxItem(inspection));
                        inspectionCount++;
                    }
                }
            }

            //Set the stored inspection name
            int selectedInspectionIdx = -1;
            for (int i = 0; i < lbOrientationInspection.Items.Count; i++)
            {
                ListBoxItem item = (ListBoxItem)lbOrientationInspection.Items[i];
                if (item == null)
                    continue;
                if (item._InspectionID == m_OrientationInspectionID[ndxSensor])
                {
                    selectedInspectionIdx = i;
                    break;
                }
            }
            // Changing the index can raise SelectedIndexChanged, which refreshes the info label.
            lbOrientationInspection.SelectedIndex = selectedInspectionIdx;

            // Enable orientation mode only if inspections was found
            rbByOrientation.Enabled = (inspectionCount > 0);

            //If there are no inspections available we need to turn off the orientation inspection option
            if (inspectionCount == 0)
            {
                // A sensor stored as ApplyOrientation with no usable inspection is shown as no
                // rotation, and ReadSensorInfoFromGUI then stores NoRotation for it.
                if (rbByOrientation.Checked)
                {
                    rbNoRotation.Checked = true;
                    rbByOrientation.Enabled = false;
                }
            }
            UpdateInfoLabel();
        }

        private void Event_groupRotation_RadioButtonsUpdated(object sender, System.EventArgs e)
        {
            // Runs on any radio change in groupRotation: the list is enabled only in orientation
            // mode, then the After preview and the info text are refreshed for the new choice.
            UpdateOrientationEnable();
            CreateImage_After();
            UpdateInfoLabel();
        }

        /// <summary>
        /// Disabling the list keeps its selection; only its look changes, as the appearance
        /// provider then draws every row in the disabled colours.
        /// </summary>
        private void UpdateOrientationEnable()        
        {
            bool enable = (ReadDisplayImageTransformFromDialog() == DisplayImageTransform.ApplyOrientation);
            lbOrientationInspection.Enabled = enable;
            lblOrientationInspection.Enabled = enable;
        }

        private void Event_lbOrientationInspection_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateInfoLabel();
        }

        /// <summary>
        /// The info label shows only in orientation mode with a usable inspection selected, or when
        /// a muxed or SIM sensor is selected. In that second case it shows the rotation-unavailable
        /// text.
        /// </summary>
        private void UpdateInfoLabel()
        {
            // Starts visible and is turned off by each failing check below; the muxed or SIM text
            // is shown whenever either flag is set.
            bool visible = true;
            TraceLine("  --->>>  UpdateInfoLabel() !");

            if (_isMuxedCamera || _isSIM)
            {
                // The same text is used for SIM sensors.
                lblInfo.Text = GetText("@Rotation is not available for muxed camera configurations.");
            }
            else
            {
                //Now get confusing!
                //Because of the fact that the selected ior may not be relevant in the current mode, in order to statefully display the correct information about the current state of things while
                //intuitively swapping values between the radio control and orientation iors groups the current mode could be orientation but the selected ior may be inactive

                //Step 1, we want to verify weather this information should be displayed AT ALL - only if the current mode is orientation
                if (rbByOrientation.Checked == false)
                {
                    visible = false;
                }

                //At this point we know we are in the orientation mode so look up the selected item to display the value
                ListBoxItem item = null;
                if (visible)
                {
                    item = (ListBoxItem)lbOrientationInspection.SelectedItem;
                    if (item == null || item._OrientationInEffect == InEffect.Inactive)
                    {
                        //Nothing usable is selected while in orientation mode
                        visible = false;
                    }
                }

                //At this point we know we are in the orientation mode, an ior is selected so verify weather the active will be active or not
                if (visible)
                {
                    // Example: in orientation mode, a selected ActiveOptional item shows the
                    // active text and an InactiveOptional item the inactive text.
                    if (item._OrientationInEffect == InEffect.ActiveOptional)
                    {
                        lblInfo.Text = GetText("@The selected inspection provides orientation optionally. Orientation is currently active but could in future be made inactive by editing the inspection.");
                    }
                    else if (item._OrientationInEffect == InEffect.InactiveOptional)
                    {
                        lblInfo.Text = GetText("@The selected inspection provides orientation optionally. Orientation is currently inactive but could in future be made active by editing the inspection.");
                    }
                    else
                    {
                        // The list holds only items that are not Inactive, and the two optional
                        // states are handled above, so this branch is reached for items whose
                        // orientation is always active.
                        visible = false;
                    }
                }
            }

            lblInfo.Visible = visible;
        }

        /// <summary>
        /// Fits the picture box to the image aspect ratio: 100 wide for portrait images, 196 for
        /// landscape. For example, a 640x480 image gives 196x147. The previous image is disposed
        /// after it is replaced, so the box owns the images it shows.
        /// </summary>
        private static void AssignImage(PictureBox pic, Image img)
        {
            // A null or zero-width image leaves the box size unchanged.
            if (img != null && img.Width != 0) 
            {
                double aspectRatio = ((double)img.Height) / img.Width;
                // A ratio of exactly 1 counts as landscape, so a square image is shown 196 by 196.
                pic.Width = aspectRatio > 1 ? 100 : 196;
                // Example: a 480x640 portrait image gives ratio 1.333, width 100 and height 133.
                int newHeight =(int)Math.Round(pic.Width * aspectRatio);
                if(newHeight != pic.Height)
                    pic.Height = newHeight;
            }

            // The old image is disposed only after the box has been pointed at the new one, so it
            // is never disposed while still shown.
            Image oldImg = pic.Image;
            pic.Image = img;

            if (oldImg != null)
            {
                oldImg.Dispose();
                oldImg = null;
            }
        }

        /// <summary>
        /// Draws a placeholder at the sensor's data size: a bordered field with centred text. This
        /// throws if no sensor is selected, and that error goes to the default exception handler.
        /// </summary>
        private void CreateImage_Before()
        {
            try
            {
                SensorConfiguration sensor = GetSensorConfiguration();
                // The placeholder is built at full sensor resolution and scaled down to the box by
                // StretchImage.
                int width = sensor.DataWidth;
                int height = sensor.DataHeight;
                const string text = "SELMERIX";

                // Ownership of this bitmap passes to picBefore through AssignImage, so it is not
                // disposed here.
                var bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                using (var g = Graphics.FromImage(bmp))
                {
                    g.FillRectangle(Brushes.DarkBlue, 0, 0, width, height);
                    using (var pen = new Pen(Color.Orange, 10))
                    {
                        // The rectangle runs along the outermost pixels, so part of the 10-pixel
                        // pen falls outside the bitmap.
                        g.DrawRectangle(pen, 0, 0, width-1, height-1);
                        using (var font = new Font(FontFamily.GenericMonospace, 105))
                        {
			    // (Use RectangleF and SizeF versions of methods: C# overload resolution ugh)
                            var layout = LayoutHelper.MeasureTextExactF(g, text, font);
                            // MeasureString gives the full layout box, used as the draw rectangle,
                            // while MeasureTextExactF gives the ink bounds, used for centring.
                            var actualSize = g.MeasureString(text, font);
                            // Centres the measured ink box, then moves the origin back by the ink
                            // offset so the glyphs, not the layout box, end up centred.
                            float x = (width - layout.Width)/2;
                            // Example: a width of 640 and an ink width of 500 give x = (640 - 500)
                            // / 2 = 70.
                            float y = (height - layout.Height)/2;
                            var layoutRect = new RectangleF(x - layout.X, y - layout.Y, actualSize.Width, actualSize.Height);

                            g.DrawString(text, font, Brushes.Orange, layoutRect);
                        }
                    }
                }
                AssignImage(picBefore, bmp);
            }
            catch (Exception ex)
            {
                // On a handled failure picBefore keeps the image it had before the call.
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        /// <summary>
        /// Builds the preview by rotating the current Before bitmap, so the Before image must be
        /// created first. When there is no Before image the After box is cleared instead.
        /// </summary>
        private void CreateImage_After()
        {
            // picBefore owns this bitmap; it is only read here and never disposed.
            Bitmap imgBefore = (Bitmap)picBefore.Image; 

            if (imgBefore == null)
            {
                AssignImage(picAfter, null);
                return;
            }

            int width = imgBefore.Width;
            int height = imgBefore.Height;
            // The result has the same size and pixel format as the source bitmap.
            var imgAfter = new Bitmap(width, height, imgBefore.PixelFormat);
            // Both bitmaps are locked as 32bpp ARGB, matching the format CreateImage_Before
            // creates. Both locks are released after the transform.
            var dataBefore = imgBefore.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            var dataAfter = imgAfter.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            
            // Reads the radios directly, so the preview follows choices that are not yet stored in
            // the arrays.
            DisplayImageTransform displayImageTransform = ReadDisplayImageTransformFromDialog();
            // Orientation mode has no fixed angle to preview, so a fixed -30 degrees is shown as
            // an example of an arbitrary orientation-driven rotation.
            double rotationAmount = displayImageTransform != DisplayImageTransform.ApplyOrientation
                ? DisplayImageTransformUtils.GetAngle_deg(displayImageTransform)
                : -30;
            // Rotates about the image centre. For example, a 640x480 image rotates about (320,
            // 240), with integer division.
            ImageTransformHelper.TransformBitmap(dataBefore, dataAfter, rotationAmount, dataBefore.Width / 2, dataBefore.Height / 2);
            // Both bitmaps are unlocked before AssignImage hands the After bitmap to the box for
            // drawing.
            imgBefore.UnlockBits(dataBefore);
            imgAfter.UnlockBits(dataAfter);

            // AssignImage resizes picAfter to this image and disposes the After image it replaces.
            AssignImage(picAfter, imgAfter);
        }

        /// <summary>
        /// Owner-drawn so that optional orientation items can use their own colours.
        /// </summary>
        private void Event_lbOrientationInspection_DrawItem(object sender, DrawItemEventArgs e)
        {
            ListBox listBox = ((ListBox)sender);

            object item = listBox.Items[e.Index];
            // A null item draws as empty text.
            string text = (item == null) ? "" : item.ToString();

            // The provider reads the same e.Index and e.State, so the colours follow the list's
            // current selection and Enabled state.
            Color foreColor = m_itemApperanceProvider.GetForeColor(e);
            Color backColor = m_itemApperanceProvider.GetBackColor(e);

            using (var textBrush = new SolidBrush(foreColor))
            using (var backgroundBrush = new SolidBrush(backColor))
            {
                // The background fills the full item bounds in place of the default drawing; no
                // focus rectangle is drawn.
                e.Graphics.FillRectangle(backgroundBrush, e.Bounds);
                e.Graphics.DrawString(text, listBox.Font, textBrush, e.Bounds);
            }
        }
        
        /// <summary>
        /// Traces only when the FormConfigManager flag is set.
        /// </summary>
        private void TraceLine(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.FormConfigManager, fmt, args);
        }

        /// <summary>
        /// Always traces, because the All flag passes the check below whatever flags are set.
        /// </summary>
        private void TraceLine_Forced(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.All, fmt, args);
        }

        /// <summary>
        /// The All flag forces output even when tracing is disabled.
        /// </summary>
        private void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            if (Tracing.FlagsSet(flags) || flags == TracingFlags.All)
            {
                // Every line is written under the same fixed component tag.
                DebugOut.TraceLine("ImgDispCnf", fmt, args);
            }
        }
    }
}
