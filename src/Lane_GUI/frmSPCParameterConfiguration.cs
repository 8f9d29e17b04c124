/*
 * Lets the operator adjust three SPC chart settings (number of chart points, samples per point,
 * and sampling every Nth part) and writes them to the shared LaneConfiguration singleton. The
 * constructor builds the controls, loads localized label text, and seeds each slider from the
 * current configuration. Each slider is paired with a numeric up-down box through a connector
 * component. An OK or Cancel press on the button strip arrives in one handler that routes it to
 * OnOK or OnCancel. OnOK stores the values, forwards changed sampling values to
 * StatisticsCommands, saves, and closes with OK; OnCancel closes without writing anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using LaneConfigurationLib;
using Misc.Exceptions;
using Misc.GUI;
using Selmerix.Localization;
using PopupDialogLib;
using RemoteClassLib;

namespace Lane_GUI {
    /// <summary>
    /// The sensor index is used only to build the title. The three values read and written are
    /// properties of the LaneConfiguration instance itself, not of the sensor entry.
    /// </summary>
    public class frmSPCParameterConfiguration : PShadowForm {

        #region Fields
        /// <summary>
        /// Index into LaneConfiguration.Instance().SensorConfiguration. It is read once in the
        /// constructor to fetch the sensor name and not used afterward.
        /// </summary>
        private readonly int m_sensorIndex;
        /// <summary>
        /// Captured at construction and used only by ReSetText, so a later change to the sensor's
        /// name does not reach this dialog's title.
        /// </summary>
        private readonly string m_sSensorName;
        /// <summary>
        /// Maps the @-prefixed keys used in ReSetText to localized entries. SetText fills it and
        /// GetText reads it.
        /// </summary>
        private readonly StrDict m_text = new StrDict();

        /// <summary>
        /// Container that owns the three NumericInputControlConnector components created in
        /// InitializeComponent; Dispose releases it.
        /// </summary>
        private IContainer components;
        private PTransGroupBox groupNumberOfChartPoints;
        private HorizontalNumericSlider sliderNumberOfChartPoints;
        private PTransLabelV2 lblNumberOfChartPoints;
        private PTransGroupBox groupSamplesPerPoint;
        private HorizontalNumericSlider sliderSamplesPerPoint;
        private PTransLabelV2 lblSamplesPerPoint;
        private PTransGroupBox groupSampleEveryNthPart;
        private HorizontalNumericSlider sliderSampleEveryNthPart;
        private PTransLabelV2 lblSampleEveryNthPart;
        private ucTransControlButtonStrip ucControlButtons;
        private PTransLabelV2 lblTitle;
        /// <summary>
        /// Ties sliderNumberOfChartPoints to udNumberOfChartPoints; the other two connectors do the
        /// same for their groups.
        /// </summary>
        private NumericInputControlConnector niccNumberOfChartPoints;
        private PNumericUpDownV2 udNumberOfChartPoints;
        private NumericInputControlConnector niccSamplesPerPoint;
        private NumericInputControlConnector niccSampleEveryNthPart;
        private PNumericUpDownV2 udSamplesPerPoint;
        private PNumericUpDownV2 udSampleEveryNthPart;
        #endregion

        #region Constructor
        /// <summary>
        /// SensorIndex is used to look up the sensor before any control exists. Whatever the sensor
        /// list does with a bad index therefore happens before InitializeComponent runs.
        /// </summary>
        public frmSPCParameterConfiguration ( int SensorIndex ) {

            m_sensorIndex = SensorIndex;
            // The name is needed here rather than later because SetText, called below, goes
            // straight on to ReSetText, which builds the title from it.
            m_sSensorName = LaneConfiguration.Instance().SensorConfiguration[m_sensorIndex].Name;

            // Must run before SetText and the slider assignments below, because those touch
            // controls that only exist once this call creates them.
            InitializeComponent();

            SetText();

            // Replaces the layout's starting values (13, 20 and 1) with the live configuration, so
            // the dialog opens on current settings. OnOK later compares the sliders against the
            // configuration, not against these starting values.
            sliderNumberOfChartPoints.ExternalValue = LaneConfiguration.Instance().NumberOfChartPoints;
            sliderSamplesPerPoint.ExternalValue = LaneConfiguration.Instance().SamplesPerPoint;
            sliderSampleEveryNthPart.ExternalValue = LaneConfiguration.Instance().SampleEveryNthPart;

            // Constructed for its effect on lblTitle and not kept in a field; nothing in this
            // class refers to it again.
            new MoveHandle ( lblTitle, Color.Red );
        }
        #endregion

        #region OnLoad
        /// <summary>
        /// base.OnLoad runs first so any Load event handlers run before DoLayout positions the
        /// form.
        /// </summary>
        protected override void OnLoad ( System.EventArgs e ) {
            base.OnLoad ( e );
            DoLayout();
        }
        #endregion

        #region DoLayout
        /// <summary>
        /// Hands the form and its current pixel size, 1180 by 631 client area plus whatever frame
        /// the base form adds, to LayoutHelper.PlaceOnScreen.
        /// </summary>
        private void DoLayout () {
            LayoutHelper.PlaceOnScreen ( this, Width, Height );
        }
        #endregion

        #region SetText
        /// <summary>
        /// Rebuilds the key table from scratch, then pushes the text onto the labels through
        /// ReSetText. Clearing first keeps a repeat call from adding the same keys a second time.
        /// </summary>
        private void SetText () {
            m_text.Clear();
            m_text.Add ( "@SPC Chart Configuration", Str.SPC_Chart_Configuration.Dflt );
            m_text.Add ( "@Sample Every Nth Part", Str.Sample_Every_Nth_Part.Dflt );
            // This key maps to the SPC variant of its string, while the other three keys use the
            // Dflt variant.
            m_text.Add ( "@Samples per Point", Str.Samples_per_Point.SPC );
            m_text.Add ( "@Number of Points", Str.Number_of_Points.Dflt );
            ReSetText();
        }
        #endregion

        #region ReSetText
        /// <summary>
        /// Applies the registered text to the title and the three group labels. Each key passed to
        /// GetText must match one added in SetText exactly.
        /// </summary>
        private void ReSetText () {
            // The same composed string becomes both the title label and the window caption. It is
            // made of the localized title, then TextHelper.Space, then the sensor name as returned
            // by SurroundWith_Parens.
            lblTitle.Text = Text = GetText ( "@SPC Chart Configuration" ) + Selmerix.Localization.TextHelper.Space + Selmerix.Localization.TextHelper.SurroundWith_Parens ( m_sSensorName );
            lblSampleEveryNthPart.Text = GetText ( "@Sample Every Nth Part" );
            lblSamplesPerPoint.Text = GetText ( "@Samples per Point" );
            lblNumberOfChartPoints.Text = GetText ( "@Number of Points" );
        }
        #endregion

        #region GetText
        /// <summary>
        /// This is the interface for retrieving the localized text.
        /// </summary>
        /// <param name="sKeyFormat"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private string GetText ( string sKeyFormat, params ArgBase[] args ) {
            // Every lookup in this class goes through m_text. Arguments are passed straight
            // through for keys that take them, though every call here passes none.
            return m_text.GetText ( sKeyFormat, args );
        }
        #endregion

        #region OnOK
        /// <summary>
        /// Reads each slider's ExternalValue and casts the decimal to int, which drops any
        /// fraction. It writes each value into the configuration, then saves. The method is
        /// virtual, so a subclass can replace this sequence.
        /// </summary>
        protected virtual void OnOK () {
            try {
                // The chart point count is written every time, with no change check and no
                // StatisticsCommands call.
                LaneConfiguration.Instance().NumberOfChartPoints = ( int ) sliderNumberOfChartPoints.ExternalValue;

                // Only a changed value is written and forwarded. Example: if the configuration
                // holds 20 and the slider shows 25, the property becomes 25 and
                // SetSamplesPerPoint(25) is sent. If the slider still shows 20, both steps are
                // skipped.
                if ( LaneConfiguration.Instance().SamplesPerPoint != ( int ) sliderSamplesPerPoint.ExternalValue ) {
                    LaneConfiguration.Instance().SamplesPerPoint = ( int ) sliderSamplesPerPoint.ExternalValue;
                    // The configuration property has already been updated when this runs. If the
                    // call throws, the new value stays in memory but Save below is skipped.
                    StatisticsCommands.Instance().SetSamplesPerPoint ( ( int ) sliderSamplesPerPoint.ExternalValue );
                }

                // Uses the same compare-then-forward pattern. For example, configuration 1 and
                // slider 3 give SampleEveryNthPart = 3 and a SetSampleEveryNthPart(3) call; equal
                // values send nothing.
                if ( LaneConfiguration.Instance().SampleEveryNthPart != ( int ) sliderSampleEveryNthPart.ExternalValue ) {
                    LaneConfiguration.Instance().SampleEveryNthPart = ( int ) sliderSampleEveryNthPart.ExternalValue;
                    StatisticsCommands.Instance().SetSampleEveryNthPart ( ( int ) sliderSampleEveryNthPart.ExternalValue );
                }

                // Persists all three properties in one save, and only after any StatisticsCommands
                // calls above have returned without throwing.
                LaneConfiguration.Instance().Save();
            } catch ( Exception x ) {

                // Handle decides the outcome. True rethrows the original exception with its stack
                // intact; false swallows it, and execution continues after the catch.
                if ( DefaultExceptionHandler.Handle ( x ) )
                    throw;
            }
            // Reached after the try block whether it completed or an exception was handled and
            // swallowed, so the dialog still ends with OK in the latter case. Only a rethrow skips
            // this line. Setting DialogResult closes a form shown with ShowDialog.
            DialogResult = DialogResult.OK;
        }
        #endregion

        #region OnCancel
        /// <summary>
        /// Writes nothing back, so any slider or up-down edits are discarded when the dialog
        /// closes.
        /// </summary>
        protected virtual void OnCancel () {
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region Event_ucControlButtons_ButtonClicked
        /// <summary>
        /// Single entry point for the button strip. It routes OK and Cancel to the virtual
        /// handlers, and any exception from them or from an unexpected button goes to
        /// DefaultExceptionHandler here. An exception that OnOK's own catch rethrows is therefore
        /// passed to Handle a second time.
        /// </summary>
        void Event_ucControlButtons_ButtonClicked ( object sender, ControlButtonClickedEventArgs e ) {
            try {
                switch ( e.ButtonClicked ) {
                    case ControlButton.OK:
                        OnOK();
                        break;
                    case ControlButton.Cancel:
                        OnCancel();
                        break;
                    default:
                        // Only OK and Cancel are listed in the strip's _ShowButtons, so this
                        // branch runs only if the strip reports some other button. The exception
                        // lands in the catch below.
                        throw new IllegalDefaultCase ( e.ButtonClicked );
                }
            } catch ( Exception x ) {
                if ( DefaultExceptionHandler.Handle ( x ) )
                    throw;
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Releases the component container, and with it the three connectors, only on explicit
        /// disposal. base.Dispose then disposes the form and its child controls.
        /// </summary>
        protected override void Dispose ( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose ( disposing );
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Builds every control, sets its properties, and ties each slider to its up-down box
        /// through a connector. Layout is suspended and ISupportInitialize.BeginInit is called up
        /// front, then both are ended at the bottom, so controls are not laid out while half
        /// configured.
        /// </summary>
        private void InitializeComponent () {
            this.components = new System.ComponentModel.Container();
            this.groupNumberOfChartPoints = new PopupDialogLib.PTransGroupBox();
            this.udNumberOfChartPoints = new PopupDialogLib.PNumericUpDownV2();
            this.sliderNumberOfChartPoints = new PopupDialogLib.HorizontalNumericSlider();
            this.lblNumberOfChartPoints = new PopupDialogLib.PTransLabelV2();
            this.groupSamplesPerPoint = new PopupDialogLib.PTransGroupBox();
            this.udSamplesPerPoint = new PopupDialogLib.PNumericUpDownV2();
            this.sliderSamplesPerPoint = new PopupDialogLib.HorizontalNumericSlider();
            this.lblSamplesPerPoint = new PopupDialogLib.PTransLabelV2();
            this.groupSampleEveryNthPart = new PopupDialogLib.PTransGroupBox();
            this.udSampleEveryNthPart = new PopupDialogLib.PNumericUpDownV2();
            this.sliderSampleEveryNthPart = new PopupDialogLib.HorizontalNumericSlider();
            this.lblSampleEveryNthPart = new PopupDialogLib.PTransLabelV2();
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            // Connectors are created with the components container so Dispose releases them. They
            // are components rather than controls and are never added to any Controls collection.
            this.niccNumberOfChartPoints = new PopupDialogLib.NumericInputControlConnector(this.components);
            this.niccSamplesPerPoint = new PopupDialogLib.NumericInputControlConnector(this.components);
            this.niccSampleEveryNthPart = new PopupDialogLib.NumericInputControlConnector(this.components);
            this.groupNumberOfChartPoints.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udNumberOfChartPoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNumberOfChartPoints)).BeginInit();
            this.groupSamplesPerPoint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udSamplesPerPoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSamplesPerPoint)).BeginInit();
            this.groupSampleEveryNthPart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udSampleEveryNthPart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSampleEveryNthPart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            // The form's own layout is suspended after its groups and resumed after them at the
            // end.
            this.SuspendLayout();
            // 
            // groupNumberOfChartPoints
            // 
            this.groupNumberOfChartPoints.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Default;
            // Each group holds an up-down box on the right, its slider on the left and a label
            // above. The three groups share these inner coordinates and stack vertically at y =
            // 82, 226 and 375.
            this.groupNumberOfChartPoints.Controls.Add(this.udNumberOfChartPoints);
            this.groupNumberOfChartPoints.Controls.Add(this.sliderNumberOfChartPoints);
            this.groupNumberOfChartPoints.Controls.Add(this.lblNumberOfChartPoints);
            this.groupNumberOfChartPoints.Location = new System.Drawing.Point(34, 82);
            this.groupNumberOfChartPoints.Name = "groupNumberOfChartPoints";
            this.groupNumberOfChartPoints.Size = new System.Drawing.Size(1116, 115);
            this.groupNumberOfChartPoints.TabIndex = 7;
            // 
            // udNumberOfChartPoints
            // 
            this.udNumberOfChartPoints._AllowKeypad = true;
            this.udNumberOfChartPoints._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.Stop;
            this.udNumberOfChartPoints._DesignShowValidatedNumberEntry = false;
            this.udNumberOfChartPoints._FastStep = new decimal(new int[] { 5, 0, 0, 0 });
            // Zero decimals keeps entries whole even though the number style is FloatingPoint,
            // which lines up with the int casts in OnOK.
            this.udNumberOfChartPoints._NumberOfDecimals = ((uint)(0u));
            this.udNumberOfChartPoints._NumberStyle = Misc.GUI.BasicNumberStyle.FloatingPoint;
            this.udNumberOfChartPoints._SlowStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.udNumberOfChartPoints.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.udNumberOfChartPoints.BackColor = System.Drawing.Color.White;
            this.udNumberOfChartPoints.Cursor = System.Windows.Forms.Cursors.Hand;
            this.udNumberOfChartPoints.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udNumberOfChartPoints.Location = new System.Drawing.Point(1013, 54);
            this.udNumberOfChartPoints.Margin = new System.Windows.Forms.Padding(0);
            // The range 1 to 40 is repeated on the slider below, both as ExternalMin/ExternalMax
            // and as Minimum/Maximum. A change here needs the same change there to keep the pair
            // in step.
            this.udNumberOfChartPoints.MaxValue = new decimal(new int[] { 40, 0, 0, 0 });
            this.udNumberOfChartPoints.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.udNumberOfChartPoints.Name = "udNumberOfChartPoints";
            this.udNumberOfChartPoints.Size = new System.Drawing.Size(83, 40);
            this.udNumberOfChartPoints.TabIndex = 59;
            // The constructor overwrites this starting value of 13 on the slider with the
            // configured chart point count.
            this.udNumberOfChartPoints.Value = new decimal(new int[] { 13, 0, 0, 0 });
            // 
            // sliderNumberOfChartPoints
            // 
            this.sliderNumberOfChartPoints._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.sliderNumberOfChartPoints._Selected = false;
            this.sliderNumberOfChartPoints._ShowBounds = PopupDialogLib.ShowMode.Never;
            this.sliderNumberOfChartPoints._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.sliderNumberOfChartPoints.ExternalIncrement = new decimal(new int[] { 1, 0, 0, 0 });
            // Both the External range and the plain Minimum/Maximum/Value are set on each slider,
            // but the constructor and OnOK use only ExternalValue.
            this.sliderNumberOfChartPoints.ExternalMax = new decimal(new int[] { 40, 0, 0, 0 });
            this.sliderNumberOfChartPoints.ExternalMin = new decimal(new int[] { 1, 0, 0, 0 });
            this.sliderNumberOfChartPoints.ExternalPrecision = new decimal(new int[] { 1, 0, 0, 0 });
            this.sliderNumberOfChartPoints.ExternalValue = new decimal(new int[] { 13, 0, 0, 0 });
            // ExternalPrecision 1 and FixedPoint 0 are set on all three sliders, consistent with
            // the whole-number casts applied to ExternalValue in OnOK.
            this.sliderNumberOfChartPoints.FixedPoint = 0;
            this.sliderNumberOfChartPoints.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sliderNumberOfChartPoints.Increment = 1;
            this.sliderNumberOfChartPoints.Location = new System.Drawing.Point(21, 57);
            this.sliderNumberOfChartPoints.Maximum = 40;
            this.sliderNumberOfChartPoints.Minimum = 1;
            this.sliderNumberOfChartPoints.Name = "sliderNumberOfChartPoints";
            this.sliderNumberOfChartPoints.Precision = 1;
            this.sliderNumberOfChartPoints.Size = new System.Drawing.Size(980, 36);
            this.sliderNumberOfChartPoints.TabIndex = 7;
            this.sliderNumberOfChartPoints.Value = 13;
            // 
            // lblNumberOfChartPoints
            // 
            this.lblNumberOfChartPoints._AutoAdjustFontSize = true;
            this.lblNumberOfChartPoints._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblNumberOfChartPoints._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblNumberOfChartPoints._LineSkip_em = 0.1F;
            this.lblNumberOfChartPoints._MinFontSize_points = 8F;
            this.lblNumberOfChartPoints._PinTextLayout = false;
            this.lblNumberOfChartPoints._ShowBorderOutline = PopupDialogLib.ShowMode.Never;
            this.lblNumberOfChartPoints._ShowText = PopupDialogLib.ShowMode.Always;
            this.lblNumberOfChartPoints._ShowTextOutline = PopupDialogLib.ShowMode.Never;
            this.lblNumberOfChartPoints._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblNumberOfChartPoints._UseEqualVerticalSpacing = false;
            this.lblNumberOfChartPoints.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumberOfChartPoints.Location = new System.Drawing.Point(21, 11);
            this.lblNumberOfChartPoints.Name = "lblNumberOfChartPoints";
            this.lblNumberOfChartPoints.Size = new System.Drawing.Size(980, 37);
            this.lblNumberOfChartPoints.TabIndex = 6;
            this.lblNumberOfChartPoints.TabStop = false;
            // ReSetText overwrites this text during construction, before the form is shown.
            this.lblNumberOfChartPoints.Text = "lblNumberOfChartPoints";
            this.lblNumberOfChartPoints.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupSamplesPerPoint
            // 
            this.groupSamplesPerPoint.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Default;
            this.groupSamplesPerPoint.Controls.Add(this.udSamplesPerPoint);
            this.groupSamplesPerPoint.Controls.Add(this.sliderSamplesPerPoint);
            this.groupSamplesPerPoint.Controls.Add(this.lblSamplesPerPoint);
            this.groupSamplesPerPoint.Location = new System.Drawing.Point(34, 226);
            this.groupSamplesPerPoint.Name = "groupSamplesPerPoint";
            this.groupSamplesPerPoint.Size = new System.Drawing.Size(1116, 115);
            this.groupSamplesPerPoint.TabIndex = 10;
            // 
            // udSamplesPerPoint
            // 
            this.udSamplesPerPoint._AllowKeypad = true;
            this.udSamplesPerPoint._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.Stop;
            this.udSamplesPerPoint._DesignShowValidatedNumberEntry = false;
            this.udSamplesPerPoint._FastStep = new decimal(new int[] { 5, 0, 0, 0 });
            this.udSamplesPerPoint._NumberOfDecimals = ((uint)(0u));
            this.udSamplesPerPoint._NumberStyle = Misc.GUI.BasicNumberStyle.FloatingPoint;
            this.udSamplesPerPoint._SlowStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.udSamplesPerPoint.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.udSamplesPerPoint.BackColor = System.Drawing.Color.White;
            this.udSamplesPerPoint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.udSamplesPerPoint.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udSamplesPerPoint.Location = new System.Drawing.Point(1013, 53);
            this.udSamplesPerPoint.Margin = new System.Windows.Forms.Padding(0);
            // Samples per point allows 2 to 80 and starts at 20. Its minimum is 2, while the other
            // two fields allow 1, and the slider below repeats both bounds.
            this.udSamplesPerPoint.MaxValue = new decimal(new int[] { 80, 0, 0, 0 });
            this.udSamplesPerPoint.MinValue = new decimal(new int[] { 2, 0, 0, 0 });
            this.udSamplesPerPoint.Name = "udSamplesPerPoint";
            this.udSamplesPerPoint.Size = new System.Drawing.Size(83, 40);
            this.udSamplesPerPoint.TabIndex = 60;
            this.udSamplesPerPoint.Value = new decimal(new int[] { 20, 0, 0, 0 });
            // 
            // sliderSamplesPerPoint
            // 
            this.sliderSamplesPerPoint._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.sliderSamplesPerPoint._Selected = false;
            this.sliderSamplesPerPoint._ShowBounds = PopupDialogLib.ShowMode.Never;
            this.sliderSamplesPerPoint._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.sliderSamplesPerPoint.ExternalIncrement = new decimal(new int[] { 1, 0, 0, 0 });
            this.sliderSamplesPerPoint.ExternalMax = new decimal(new int[] { 80, 0, 0, 0 });
            this.sliderSamplesPerPoint.ExternalMin = new decimal(new int[] { 2, 0, 0, 0 });
            this.sliderSamplesPerPoint.ExternalPrecision = new decimal(new int[] { 1, 0, 0, 0 });
            this.sliderSamplesPerPoint.ExternalValue = new decimal(new int[] { 20, 0, 0, 0 });
            this.sliderSamplesPerPoint.FixedPoint = 0;
            this.sliderSamplesPerPoint.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sliderSamplesPerPoint.Increment = 1;
            this.sliderSamplesPerPoint.Location = new System.Drawing.Point(21, 57);
            this.sliderSamplesPerPoint.Maximum = 80;
            this.sliderSamplesPerPoint.Minimum = 2;
            this.sliderSamplesPerPoint.Name = "sliderSamplesPerPoint";
            this.sliderSamplesPerPoint.Precision = 1;
            this.sliderSamplesPerPoint.Size = new System.Drawing.Size(980, 36);
            this.sliderSamplesPerPoint.TabIndex = 7;
            this.sliderSamplesPerPoint.Value = 20;
            // 
            // lblSamplesPerPoint
            // 
            this.lblSamplesPerPoint._AutoAdjustFontSize = true;
            this.lblSamplesPerPoint._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblSamplesPerPoint._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblSamplesPerPoint._LineSkip_em = 0.1F;
            this.lblSamplesPerPoint._MinFontSize_points = 8F;
            this.lblSamplesPerPoint._PinTextLayout = false;
            this.lblSamplesPerPoint._ShowBorderOutline = PopupDialogLib.ShowMode.Never;
            this.lblSamplesPerPoint._ShowText = PopupDialogLib.ShowMode.Always;
            this.lblSamplesPerPoint._ShowTextOutline = PopupDialogLib.ShowMode.Never;
            this.lblSamplesPerPoint._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblSamplesPerPoint._UseEqualVerticalSpacing = false;
            this.lblSamplesPerPoint.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSamplesPerPoint.Location = new System.Drawing.Point(21, 11);
            this.lblSamplesPerPoint.Name = "lblSamplesPerPoint";
            this.lblSamplesPerPoint.Size = new System.Drawing.Size(980, 37);
            this.lblSamplesPerPoint.TabIndex = 6;
            this.lblSamplesPerPoint.TabStop = false;
            this.lblSamplesPerPoint.Text = "lblSamplesPerPoint";
            this.lblSamplesPerPoint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupSampleEveryNthPart
            // 
            this.groupSampleEveryNthPart.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Default;
            this.groupSampleEveryNthPart.Controls.Add(this.udSampleEveryNthPart);
            this.groupSampleEveryNthPart.Controls.Add(this.sliderSampleEveryNthPart);
            this.groupSampleEveryNthPart.Controls.Add(this.lblSampleEveryNthPart);
            this.groupSampleEveryNthPart.Location = new System.Drawing.Point(34, 375);
            this.groupSampleEveryNthPart.Name = "groupSampleEveryNthPart";
            this.groupSampleEveryNthPart.Size = new System.Drawing.Size(1116, 115);
            this.groupSampleEveryNthPart.TabIndex = 11;
            // 
            // udSampleEveryNthPart
            // 
            this.udSampleEveryNthPart._AllowKeypad = true;
            this.udSampleEveryNthPart._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.Stop;
            this.udSampleEveryNthPart._DesignShowValidatedNumberEntry = false;
            this.udSampleEveryNthPart._FastStep = new decimal(new int[] { 5, 0, 0, 0 });
            this.udSampleEveryNthPart._NumberOfDecimals = ((uint)(0u));
            this.udSampleEveryNthPart._NumberStyle = Misc.GUI.BasicNumberStyle.FloatingPoint;
            this.udSampleEveryNthPart._SlowStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.udSampleEveryNthPart.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.udSampleEveryNthPart.BackColor = System.Drawing.Color.White;
            this.udSampleEveryNthPart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.udSampleEveryNthPart.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udSampleEveryNthPart.Location = new System.Drawing.Point(1013, 53);
            this.udSampleEveryNthPart.Margin = new System.Windows.Forms.Padding(0);
            // Range 1 to 80 with a start of 1, repeated on sliderSampleEveryNthPart; the
            // constructor replaces the start with the configured value.
            this.udSampleEveryNthPart.MaxValue = new decimal(new int[] { 80, 0, 0, 0 });
            this.udSampleEveryNthPart.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.udSampleEveryNthPart.Name = "udSampleEveryNthPart";
            this.udSampleEveryNthPart.Size = new System.Drawing.Size(83, 40);
            this.udSampleEveryNthPart.TabIndex = 61;
            this.udSampleEveryNthPart.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // sliderSampleEveryNthPart
            // 
            this.sliderSampleEveryNthPart._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.sliderSampleEveryNthPart._Selected = false;
            this.sliderSampleEveryNthPart._ShowBounds = PopupDialogLib.ShowMode.Never;
            this.sliderSampleEveryNthPart._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.sliderSampleEveryNthPart.ExternalIncrement = new decimal(new int[] { 1, 0, 0, 0 });
            this.sliderSampleEveryNthPart.ExternalMax = new decimal(new int[] { 80, 0, 0, 0 });
            this.sliderSampleEveryNthPart.ExternalMin = new decimal(new int[] { 1, 0, 0, 0 });
            this.sliderSampleEveryNthPart.ExternalPrecision = new decimal(new int[] { 1, 0, 0, 0 });
            this.sliderSampleEveryNthPart.ExternalValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.sliderSampleEveryNthPart.FixedPoint = 0;
            this.sliderSampleEveryNthPart.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sliderSampleEveryNthPart.Increment = 1;
            this.sliderSampleEveryNthPart.Location = new System.Drawing.Point(21, 57);
            this.sliderSampleEveryNthPart.Maximum = 80;
            this.sliderSampleEveryNthPart.Minimum = 1;
            this.sliderSampleEveryNthPart.Name = "sliderSampleEveryNthPart";
            this.sliderSampleEveryNthPart.Precision = 1;
            this.sliderSampleEveryNthPart.Size = new System.Drawing.Size(980, 36);
            this.sliderSampleEveryNthPart.TabIndex = 7;
            this.sliderSampleEveryNthPart.Value = 1;
            // 
            // lblSampleEveryNthPart
            // 
            this.lblSampleEveryNthPart._AutoAdjustFontSize = true;
            this.lblSampleEveryNthPart._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblSampleEveryNthPart._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblSampleEveryNthPart._LineSkip_em = 0.1F;
            this.lblSampleEveryNthPart._MinFontSize_points = 8F;
            this.lblSampleEveryNthPart._PinTextLayout = false;
            this.lblSampleEveryNthPart._ShowBorderOutline = PopupDialogLib.ShowMode.Never;
            this.lblSampleEveryNthPart._ShowText = PopupDialogLib.ShowMode.Always;
            this.lblSampleEveryNthPart._ShowTextOutline = PopupDialogLib.ShowMode.Never;
            this.lblSampleEveryNthPart._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblSampleEveryNthPart._UseEqualVerticalSpacing = false;
            this.lblSampleEveryNthPart.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSampleEveryNthPart.Location = new System.Drawing.Point(21, 11);
            this.lblSampleEveryNthPart.Name = "lblSampleEveryNthPart";
            this.lblSampleEveryNthPart.Size = new System.Drawing.Size(980, 37);
            this.lblSampleEveryNthPart.TabIndex = 6;
            this.lblSampleEveryNthPart.TabStop = false;
            this.lblSampleEveryNthPart.Text = "lblSampleEveryNthPart";
            this.lblSampleEveryNthPart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 85;
            // _EnableButtons lists six buttons, but _ShowButtons on the next statement limits
            // display to Cancel and OK. Those are the only two cases the click handler accepts.
            this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)((((((PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.OK)
                        | PopupDialogLib.ControlButtons.Apply)
                        | PopupDialogLib.ControlButtons.Help)
                        | PopupDialogLib.ControlButtons.Default)
                        | PopupDialogLib.ControlButtons.Print)));
            this.ucControlButtons._ShowButtons = ((PopupDialogLib.ControlButtons)((PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.OK)));
            // Anchored bottom-right so the strip keeps its distance from that corner if the form
            // is resized.
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(974, 531);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(194, 88);
            this.ucControlButtons.TabIndex = 22;
            // The only event wiring in the form; every button press goes through this handler.
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = true;
            this.lblTitle._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblTitle._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle._MinFontSize_points = 8F;
            this.lblTitle._PinTextLayout = false;
            this.lblTitle._ShowBorderOutline = PopupDialogLib.ShowMode.Never;
            this.lblTitle._ShowText = PopupDialogLib.ShowMode.Always;
            this.lblTitle._ShowTextOutline = PopupDialogLib.ShowMode.Never;
            this.lblTitle._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblTitle._UseEqualVerticalSpacing = false;
            // Anchored to top, left and right so the label stretches with the form's width and its
            // centered text stays centered.
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 6);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(1156, 53);
            this.lblTitle.TabIndex = 23;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // niccNumberOfChartPoints
            // 
            this.niccNumberOfChartPoints._InputControl1 = this.sliderNumberOfChartPoints;
            this.niccNumberOfChartPoints._InputControl2 = this.udNumberOfChartPoints;
            this.niccNumberOfChartPoints._InputControl3 = null;
            this.niccNumberOfChartPoints._InputControl4 = null;
            // 
            // niccSamplesPerPoint
            // 
            this.niccSamplesPerPoint._InputControl1 = this.sliderSamplesPerPoint;
            this.niccSamplesPerPoint._InputControl2 = this.udSamplesPerPoint;
            this.niccSamplesPerPoint._InputControl3 = null;
            this.niccSamplesPerPoint._InputControl4 = null;
            // 
            // niccSampleEveryNthPart
            // 
            this.niccSampleEveryNthPart._InputControl1 = this.sliderSampleEveryNthPart;
            this.niccSampleEveryNthPart._InputControl2 = this.udSampleEveryNthPart;
            this.niccSampleEveryNthPart._InputControl3 = null;
            this.niccSampleEveryNthPart._InputControl4 = null;
            // 
            // frmSPCParameterConfiguration
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            // With this 1180 by 631 client area, the button strip at (974, 531) sits in the
            // lower-right corner, where its anchor keeps it.
            this.ClientSize = new System.Drawing.Size(1180, 631);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ucControlButtons);
            this.Controls.Add(this.groupSampleEveryNthPart);
            this.Controls.Add(this.groupSamplesPerPoint);
            this.Controls.Add(this.groupNumberOfChartPoints);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmSPCParameterConfiguration";
            // ReSetText replaces this caption with the localized title and the sensor name.
            this.Text = "`frmChartConfiguration";
            // ResumeLayout(false) on each group ends the suspension without forcing a layout,
            // leaving that to the form's PerformLayout at the end.
            this.groupNumberOfChartPoints.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.udNumberOfChartPoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNumberOfChartPoints)).EndInit();
            this.groupSamplesPerPoint.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.udSamplesPerPoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSamplesPerPoint)).EndInit();
            this.groupSampleEveryNthPart.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.udSampleEveryNthPart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSampleEveryNthPart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            this.ResumeLayout(false);
            // Runs one layout pass for the whole form after every control is configured and
            // initialized.
            this.PerformLayout();
        }
        #endregion
    }
}
