using IntellispecResources;
namespace Lane_GUI
{
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using Misc.GUI;
    using Misc.Enumerations;
    using PopupDialogLib;

    public partial class FormDiverterProductWizard : PopupDialogLib.ResizableWizardBase
    {
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormDiverterProductWizard));
            this.pnlSelectProduct = new PopupDialogLib.PTransPanel();
            this.hlpSelectProduct = new PopupDialogLib.PTransHelpBoxV2();
            this.cmbSelectProduct = new PopupDialogLib.PTransComboBox();
            this.pnlDescription = new PopupDialogLib.PTransPanel();
            this.txtDescription = new PopupDialogLib.ValidatedTextBox();
            this.lblValidateDescription = new PopupDialogLib.PTransLabelV2();
            this.hlpDescription = new PopupDialogLib.PTransHelpBoxV2();
            this.lblDescription = new PopupDialogLib.PTransLabelV2();
            this.kbdDescription = new PopupDialogLib.KeyboardControlV2();
            this.pnlDimensions = new PopupDialogLib.PTransPanel();
            this.pnlFinish = new PopupDialogLib.PTransPanel();
            this.ucTableTextSummary = new PopupDialogLib.ucTableText();
            this.hlpFinish = new PopupDialogLib.PTransHelpBoxV2();
            this.hlpDimensions = new PopupDialogLib.PTransHelpBoxV2();
            this.lblMeasurementStep = new PopupDialogLib.PTransLabelV2();
            this.lblDistance = new PopupDialogLib.PTransLabelV2();
            this.numDistance = new PopupDialogLib.PNumericUpDownV2();
            this.lblWidth = new PopupDialogLib.PTransLabelV2();
            this.numWidth = new PopupDialogLib.PNumericUpDownV2();
            this.btnAutoMeasure = new PopupDialogLib.PTransTextButtonV2();
            this.pnlAnticipation = new PopupDialogLib.PTransPanel();
            this.tlAnticipation = new PopupDialogLib.PTransTableLayoutPanel();
            this.lblRetraction = new PopupDialogLib.PTransLabelV2();
            this.numRetraction = new PopupDialogLib.PNumericUpDownV2();
            this.numExtension = new PopupDialogLib.PNumericUpDownV2();
            this.lblExtension = new PopupDialogLib.PTransLabelV2();
            this.hlpAnticipation = new PopupDialogLib.PTransHelpBoxV2();
            this.pnlMaxSpeeds = new PopupDialogLib.PTransPanel();
            this.btnApplyCurrent3 = new PopupDialogLib.PGraphicButton();
            this.btnApplyCurrent4 = new PopupDialogLib.PGraphicButton();
            this.btnApplyCurrent5 = new PopupDialogLib.PGraphicButton();
            this.btnApplyCurrent6 = new PopupDialogLib.PGraphicButton();
            this.btnApplyCurrent7 = new PopupDialogLib.PGraphicButton();
            this.btnApplyCurrent8 = new PopupDialogLib.PGraphicButton();
            this.btnApplyCurrent9 = new PopupDialogLib.PGraphicButton();
            this.lblCaptUseBelowSpeed = new PopupDialogLib.PTransLabelV2();
            this.lblCaptUseNever = new PopupDialogLib.PTransLabelV2();
            this.lblCaptUseAlways = new PopupDialogLib.PTransLabelV2();
            this.rbUseNever6 = new PopupDialogLib.PCommonControls.PCheckBox();
            this.rbUseNever5 = new PopupDialogLib.PCommonControls.PCheckBox();
            this.rbUseNever4 = new PopupDialogLib.PCommonControls.PCheckBox();
            this.rbUseNever3 = new PopupDialogLib.PCommonControls.PCheckBox();
            this.rbUseNever7 = new PopupDialogLib.PCommonControls.PCheckBox();
            this.rbUseAlways6 = new PopupDialogLib.PCommonControls.PCheckBox();
            this.rbUseAlways5 = new PopupDialogLib.PCommonControls.PCheckBox();
            this.rbUseAlways4 = new PopupDialogLib.PCommonControls.PCheckBox();
            this.rbUseAlways3 = new PopupDialogLib.PCommonControls.PCheckBox();
            this.rbUseAlways7 = new PopupDialogLib.PCommonControls.PCheckBox();
            this.rbUseSpeed6 = new PopupDialogLib.PCommonControls.PCheckBox();
            this.rbUseSpeed5 = new PopupDialogLib.PCommonControls.PCheckBox();
            this.rbUseSpeed4 = new PopupDialogLib.PCommonControls.PCheckBox();
            this.rbUseSpeed3 = new PopupDialogLib.PCommonControls.PCheckBox();
            this.rbUseSpeed7 = new PopupDialogLib.PCommonControls.PCheckBox();
            this.rbUseNever8 = new PopupDialogLib.PCommonControls.PCheckBox();
            this.rbUseAlways8 = new PopupDialogLib.PCommonControls.PCheckBox();
            this.rbUseSpeed8 = new PopupDialogLib.PCommonControls.PCheckBox();
            this.rbUseSpeed9 = new PopupDialogLib.PCommonControls.PCheckBox();
            this.rbUseAlways9 = new PopupDialogLib.PCommonControls.PCheckBox();
            this.rbUseNever9 = new PopupDialogLib.PCommonControls.PCheckBox();
            this.lblCaptApplyCurrentSpeed = new PopupDialogLib.PTransLabelV2();
            this.tlCurrentSpeedAndSegments = new PopupDialogLib.PTransTableLayoutPanel();
            this.tlSegments = new PopupDialogLib.PTransTableLayoutPanel();
            this.txtSegmentsExtended = new PopupDialogLib.PTransLabelV2();
            this.btnFewerSegments = new PopupDialogLib.PGraphicButton();
            this.lblCurrentSpeed = new PopupDialogLib.PTransLabelV2();
            this.btnMoreSegments = new PopupDialogLib.PGraphicButton();
            this.lblSpeedUnit = new PopupDialogLib.PTransLabelV2();
            this.lblSpeedValue = new PopupDialogLib.PTransLabelV2();
            this.lblSegmentsExtended = new PopupDialogLib.PTransLabelV2();
            this.hlpMaxSpeeds = new PopupDialogLib.PTransHelpBoxV2();
            this.lblMaxSpeed9 = new PopupDialogLib.PTransLabelV2();
            this.numMaxSpeed9 = new PopupDialogLib.PNumericUpDownV2();
            this.lblMaxSpeed8 = new PopupDialogLib.PTransLabelV2();
            this.numMaxSpeed8 = new PopupDialogLib.PNumericUpDownV2();
            this.lblMaxSpeed7 = new PopupDialogLib.PTransLabelV2();
            this.numMaxSpeed7 = new PopupDialogLib.PNumericUpDownV2();
            this.lblMaxSpeed6 = new PopupDialogLib.PTransLabelV2();
            this.numMaxSpeed6 = new PopupDialogLib.PNumericUpDownV2();
            this.lblMaxSpeed5 = new PopupDialogLib.PTransLabelV2();
            this.numMaxSpeed5 = new PopupDialogLib.PNumericUpDownV2();
            this.lblMaxSpeed4 = new PopupDialogLib.PTransLabelV2();
            this.numMaxSpeed4 = new PopupDialogLib.PNumericUpDownV2();
            this.lblMaxSpeed3 = new PopupDialogLib.PTransLabelV2();
            this.numMaxSpeed3 = new PopupDialogLib.PNumericUpDownV2();
            this.pnlSelectProduct.SuspendLayout();
            this.pnlDescription.SuspendLayout();
            ((ISupportInitialize)(this.lblValidateDescription)).BeginInit();
            ((ISupportInitialize)(this.lblDescription)).BeginInit();
            this.pnlDimensions.SuspendLayout();
            this.pnlFinish.SuspendLayout();
            ((ISupportInitialize)(this.lblMeasurementStep)).BeginInit();
            ((ISupportInitialize)(this.lblDistance)).BeginInit();
            ((ISupportInitialize)(this.numDistance)).BeginInit();
            ((ISupportInitialize)(this.lblWidth)).BeginInit();
            ((ISupportInitialize)(this.numWidth)).BeginInit();
            ((ISupportInitialize)(this.btnAutoMeasure)).BeginInit();
            this.pnlAnticipation.SuspendLayout();
            this.tlAnticipation.SuspendLayout();
            ((ISupportInitialize)(this.lblRetraction)).BeginInit();
            ((ISupportInitialize)(this.numRetraction)).BeginInit();
            ((ISupportInitialize)(this.numExtension)).BeginInit();
            ((ISupportInitialize)(this.lblExtension)).BeginInit();
            this.pnlMaxSpeeds.SuspendLayout();
            ((ISupportInitialize)(this.lblCaptUseBelowSpeed)).BeginInit();
            ((ISupportInitialize)(this.lblCaptUseNever)).BeginInit();
            ((ISupportInitialize)(this.lblCaptUseAlways)).BeginInit();
            ((ISupportInitialize)(this.lblCaptApplyCurrentSpeed)).BeginInit();
            this.tlCurrentSpeedAndSegments.SuspendLayout();
            this.tlSegments.SuspendLayout();
            ((ISupportInitialize)(this.txtSegmentsExtended)).BeginInit();
            ((ISupportInitialize)(this.lblCurrentSpeed)).BeginInit();
            ((ISupportInitialize)(this.lblSpeedUnit)).BeginInit();
            ((ISupportInitialize)(this.lblSpeedValue)).BeginInit();
            ((ISupportInitialize)(this.lblSegmentsExtended)).BeginInit();
            ((ISupportInitialize)(this.lblMaxSpeed9)).BeginInit();
            ((ISupportInitialize)(this.numMaxSpeed9)).BeginInit();
            ((ISupportInitialize)(this.lblMaxSpeed8)).BeginInit();
            ((ISupportInitialize)(this.numMaxSpeed8)).BeginInit();
            ((ISupportInitialize)(this.lblMaxSpeed7)).BeginInit();
            ((ISupportInitialize)(this.numMaxSpeed7)).BeginInit();
            ((ISupportInitialize)(this.lblMaxSpeed6)).BeginInit();
            ((ISupportInitialize)(this.numMaxSpeed6)).BeginInit();
            ((ISupportInitialize)(this.lblMaxSpeed5)).BeginInit();
            ((ISupportInitialize)(this.numMaxSpeed5)).BeginInit();
            ((ISupportInitialize)(this.lblMaxSpeed4)).BeginInit();
            ((ISupportInitialize)(this.numMaxSpeed4)).BeginInit();
            ((ISupportInitialize)(this.lblMaxSpeed3)).BeginInit();
            ((ISupportInitialize)(this.numMaxSpeed3)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSelectProduct
            // 
            this.pnlSelectProduct._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.pnlSelectProduct.BackColor = Color.White;
            this.pnlSelectProduct.Controls.Add(this.hlpSelectProduct);
            this.pnlSelectProduct.Controls.Add(this.cmbSelectProduct);
            this.pnlSelectProduct.Location = new Point(229, 173);
            this.pnlSelectProduct.Name = "pnlSelectProduct";
            this.pnlSelectProduct.Size = new Size(1043, 800);
            this.pnlSelectProduct.TabIndex = 2;
            // 
            // hlpSelectProduct
            // 
            this.hlpSelectProduct._AutoAdjustFontSize = false;
            this.hlpSelectProduct._CornerSize_pix = 20;
            this.hlpSelectProduct._LineSkip_em = 0.1F;
            this.hlpSelectProduct.BackColor = Color.White;
            this.hlpSelectProduct.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.hlpSelectProduct.Location = new Point(11, 21);
            this.hlpSelectProduct.Name = "hlpSelectProduct";
            this.hlpSelectProduct.Padding = new Padding(17);
            this.hlpSelectProduct.Size = new Size(360, 360);
            this.hlpSelectProduct.TabIndex = 0;
            this.hlpSelectProduct.Text = "hlpSelectProduct";
            this.hlpSelectProduct.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // cmbSelectProduct
            // 
            this.cmbSelectProduct._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.ShrinkAndGrowToFit;
            this.cmbSelectProduct._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.cmbSelectProduct._ShowText = PopupDialogLib.ShowMode.ShowEverythingExceptHelpText;
            this.cmbSelectProduct.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.cmbSelectProduct.Location = new Point(450, 50);
            this.cmbSelectProduct.MaximumSize = new Size(580, 100);
            this.cmbSelectProduct.Name = "cmbSelectProduct";
            this.cmbSelectProduct.Padding = new Padding(0, 0, 42, 0);
            this.cmbSelectProduct.SelectedIndex = -1;
            this.cmbSelectProduct.SelectedItem = null;
            this.cmbSelectProduct.Size = new Size(252, 45);
            this.cmbSelectProduct.TabIndex = 1;
            this.cmbSelectProduct.Text = "cmbSelectProduct";
            this.cmbSelectProduct.SelectedIndexChanged += new System.EventHandler(this.Event_cmbSelectProduct_SelectedIndexChanged);
            // 
            // pnlDescription
            // 
            this.pnlDescription._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.pnlDescription.BackColor = Color.White;
            this.pnlDescription.Controls.Add(this.txtDescription);
            this.pnlDescription.Controls.Add(this.lblValidateDescription);
            this.pnlDescription.Controls.Add(this.hlpDescription);
            this.pnlDescription.Controls.Add(this.lblDescription);
            this.pnlDescription.Controls.Add(this.kbdDescription);
            this.pnlDescription.Location = new Point(220, 17);
            this.pnlDescription.Name = "pnlDescription";
            this.pnlDescription.Size = new Size(1385, 700);
            this.pnlDescription.TabIndex = 3;
            // 
            // txtDescription
            // 
            this.txtDescription._ShowInfoToolTip = false;
            this.txtDescription.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtDescription.Location = new Point(404, 98);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new Size(464, 72);
            this.txtDescription.TabIndex = 5;
            this.txtDescription.Text = "txtDescription";
            this.txtDescription.ValidationResultChanged += new System.EventHandler(this.Event_txtDescription_ValidationResultChanged);
            // 
            // lblValidateDescription
            // 
            this.lblValidateDescription._AutoAdjustFontSize = true;
            this.lblValidateDescription._LineSkip_em = 0.1F;
            this.lblValidateDescription._ShowText = PopupDialogLib.ShowMode.AlwaysShow;
            this.lblValidateDescription.Font = new Font("Arial Unicode MS", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblValidateDescription.ForeColor = Color.DarkRed;
            this.lblValidateDescription.Location = new Point(411, 175);
            this.lblValidateDescription.Name = "lblValidateDescription";
            this.lblValidateDescription.Size = new Size(939, 29);
            this.lblValidateDescription.TabIndex = 4;
            this.lblValidateDescription.TabStop = false;
            this.lblValidateDescription.Text = "lblValidateDescription";
            this.lblValidateDescription.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // hlpDescription
            // 
            this.hlpDescription._AutoAdjustFontSize = false;
            this.hlpDescription._CornerSize_pix = 20;
            this.hlpDescription._LineSkip_em = 0.1F;
            this.hlpDescription.BackColor = Color.White;
            this.hlpDescription.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.hlpDescription.Location = new Point(11, 21);
            this.hlpDescription.Margin = new Padding(11, 3, 0, 3);
            this.hlpDescription.Name = "hlpDescription";
            this.hlpDescription.Padding = new Padding(17);
            this.hlpDescription.Size = new Size(360, 360);
            this.hlpDescription.TabIndex = 0;
            this.hlpDescription.Text = "hlpDescription";
            this.hlpDescription.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDescription
            // 
            this.lblDescription._AutoAdjustFontSize = true;
            this.lblDescription._LineSkip_em = 0.1F;
            this.lblDescription.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new Point(404, 53);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(1068, 44);
            this.lblDescription.TabIndex = 1;
            this.lblDescription.TabStop = false;
            this.lblDescription.Text = "lblDescription";
            this.lblDescription.TextAlign = ContentAlignment.TopLeft;
            // 
            // kbdDescription
            // 
            this.kbdDescription._BackColor = PopupDialogLib.PTransGroupBox.BackColors.White;
            this.kbdDescription.BackgroundImage = ((Image)(resources.GetObject("kbdDescription.BackgroundImage")));
            this.kbdDescription.Location = new Point(400, 206);
            this.kbdDescription.Margin = new Padding(29, 3, 15, 3);
            this.kbdDescription.MaximumSize = new Size(954, 402);
            this.kbdDescription.MinimumSize = new Size(954, 402);
            this.kbdDescription.Name = "kbdDescription";
            this.kbdDescription.Size = new Size(954, 402);
            this.kbdDescription.TabIndex = 3;
            // 
            // pnlDimensions
            // 
            this.pnlDimensions._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.pnlDimensions.BackColor = Color.White;
            this.pnlDimensions.Controls.Add(this.pnlFinish);
            this.pnlDimensions.Controls.Add(this.hlpDimensions);
            this.pnlDimensions.Controls.Add(this.lblMeasurementStep);
            this.pnlDimensions.Controls.Add(this.lblDistance);
            this.pnlDimensions.Controls.Add(this.numDistance);
            this.pnlDimensions.Controls.Add(this.lblWidth);
            this.pnlDimensions.Controls.Add(this.numWidth);
            this.pnlDimensions.Controls.Add(this.btnAutoMeasure);
            this.pnlDimensions.Location = new Point(229, 173);
            this.pnlDimensions.Name = "pnlDimensions";
            this.pnlDimensions.Size = new Size(1385, 700);
            this.pnlDimensions.TabIndex = 4;
            // 
            // pnlFinish
            // 
            this.pnlFinish._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.pnlFinish.BackColor = Color.White;
            this.pnlFinish.Controls.Add(this.ucTableTextSummary);
            this.pnlFinish.Controls.Add(this.hlpFinish);
            this.pnlFinish.Location = new Point(47, 20);
            this.pnlFinish.Name = "pnlFinish";
            this.pnlFinish.Size = new Size(1385, 700);
            this.pnlFinish.TabIndex = 6;
            // 
            // ucTableTextSummary
            // 
            this.ucTableTextSummary._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.ucTableTextSummary._ShowBorder = PopupDialogLib.ShowMode.AlwaysShow;
            this.ucTableTextSummary._ShowTestText = PopupDialogLib.ShowMode.AlwaysHide;
            this.ucTableTextSummary.AutoSize = true;
            this.ucTableTextSummary.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ucTableTextSummary.Font = new Font("Arial Unicode MS", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.ucTableTextSummary.Location = new Point(585, 40);
            this.ucTableTextSummary.MinimumSize = new Size(250, 250);
            this.ucTableTextSummary.Name = "ucTableTextSummary";
            this.ucTableTextSummary.Size = new Size(250, 250);
            this.ucTableTextSummary.TabIndex = 3;
            // 
            // hlpFinish
            // 
            this.hlpFinish._AutoAdjustFontSize = false;
            this.hlpFinish._CornerSize_pix = 20;
            this.hlpFinish._LineSkip_em = 0.1F;
            this.hlpFinish.BackColor = Color.White;
            this.hlpFinish.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.hlpFinish.Location = new Point(11, 21);
            this.hlpFinish.Name = "hlpFinish";
            this.hlpFinish.Padding = new Padding(17);
            this.hlpFinish.Size = new Size(360, 360);
            this.hlpFinish.TabIndex = 0;
            this.hlpFinish.Text = "hlpFinish";
            this.hlpFinish.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // hlpDimensions
            // 
            this.hlpDimensions._AutoAdjustFontSize = false;
            this.hlpDimensions._CornerSize_pix = 20;
            this.hlpDimensions._LineSkip_em = 0.1F;
            this.hlpDimensions.BackColor = Color.White;
            this.hlpDimensions.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.hlpDimensions.Location = new Point(11, 21);
            this.hlpDimensions.Name = "hlpDimensions";
            this.hlpDimensions.Padding = new Padding(17);
            this.hlpDimensions.Size = new Size(360, 360);
            this.hlpDimensions.TabIndex = 0;
            this.hlpDimensions.Text = "hlpDimensions";
            this.hlpDimensions.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblMeasurementStep
            // 
            this.lblMeasurementStep._AutoAdjustFontSize = false;
            this.lblMeasurementStep._LineSkip_em = 0.1F;
            this.lblMeasurementStep._ShowBorderOutline = PopupDialogLib.ShowMode.AlwaysShow;
            this.lblMeasurementStep._UseEqualVerticalSpacing = true;
            this.lblMeasurementStep.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblMeasurementStep.Location = new Point(11, 550);
            this.lblMeasurementStep.Name = "lblMeasurementStep";
            this.lblMeasurementStep.Size = new Size(1350, 121);
            this.lblMeasurementStep.TabIndex = 1;
            this.lblMeasurementStep.TabStop = false;
            this.lblMeasurementStep.Text = "lblMeasurementStep";
            this.lblMeasurementStep.TextAlign = ContentAlignment.TopLeft;
            // 
            // lblDistance
            // 
            this.lblDistance._AutoAdjustFontSize = true;
            this.lblDistance._LineSkip_em = 0.1F;
            this.lblDistance.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblDistance.Location = new Point(450, 100);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Size = new Size(447, 76);
            this.lblDistance.TabIndex = 1;
            this.lblDistance.TabStop = false;
            this.lblDistance.Text = "lblDistance";
            this.lblDistance.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numDistance
            // 
            this.numDistance._AllowKeypad = true;
            this.numDistance._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.LimitAtBoundary;
            this.numDistance._DesignShowValidatedNumberEntry = false;
            this.numDistance._FastStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDistance._NumberOfDecimals = ((uint)(0u));
            this.numDistance._NumberStyle = Misc.GUI.BasicNumberStyle.UnsignedInteger;
            this.numDistance._SlowStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDistance.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.numDistance.Cursor = Cursors.Hand;
            this.numDistance.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.numDistance.Location = new Point(900, 100);
            this.numDistance.Margin = new Padding(0);
            this.numDistance.MaxValue = new decimal(new int[] { 999, 0, 0, 0 });
            this.numDistance.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.numDistance.Name = "numDistance";
            this.numDistance.Size = new Size(200, 72);
            this.numDistance.TabIndex = 2;
            this.numDistance.Value = new decimal(new int[] { 123, 0, 0, 0 });
            // 
            // lblWidth
            // 
            this.lblWidth._AutoAdjustFontSize = true;
            this.lblWidth._LineSkip_em = 0.1F;
            this.lblWidth.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblWidth.Location = new Point(450, 200);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new Size(447, 76);
            this.lblWidth.TabIndex = 3;
            this.lblWidth.TabStop = false;
            this.lblWidth.Text = "lblWidth";
            this.lblWidth.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numWidth
            // 
            this.numWidth._AllowKeypad = true;
            this.numWidth._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.LimitAtBoundary;
            this.numWidth._DesignShowValidatedNumberEntry = false;
            this.numWidth._FastStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.numWidth._NumberOfDecimals = ((uint)(0u));
            this.numWidth._NumberStyle = Misc.GUI.BasicNumberStyle.UnsignedInteger;
            this.numWidth._SlowStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.numWidth.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.numWidth.Cursor = Cursors.Hand;
            this.numWidth.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.numWidth.Location = new Point(900, 200);
            this.numWidth.Margin = new Padding(0);
            this.numWidth.MaxValue = new decimal(new int[] { 999, 0, 0, 0 });
            this.numWidth.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.numWidth.Name = "numWidth";
            this.numWidth.Size = new Size(200, 72);
            this.numWidth.TabIndex = 4;
            this.numWidth.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // btnAutoMeasure
            // 
            this.btnAutoMeasure._Behavior = PopupDialogLib.ButtonBehavior.Touch;
            this.btnAutoMeasure._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.btnAutoMeasure._IsPressed = false;
            this.btnAutoMeasure._ShowButton = PopupDialogLib.ShowMode.ShowEverythingExceptHelpText;
            this.btnAutoMeasure._UnpressedText = "btnAutoMeasure";
            this.btnAutoMeasure.AutoSize = true;
            this.btnAutoMeasure.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnAutoMeasure.Font = new Font("Arial Unicode MS", 24F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnAutoMeasure.Location = new Point(450, 300);
            this.btnAutoMeasure.MaximumSize = new Size(0, 70);
            this.btnAutoMeasure.MinimumSize = new Size(100, 70);
            this.btnAutoMeasure.Name = "btnAutoMeasure";
            this.btnAutoMeasure.Padding = new Padding(20, 8, 20, 10);
            this.btnAutoMeasure.Size = new Size(289, 70);
            this.btnAutoMeasure.TabIndex = 5;
            this.btnAutoMeasure.Click += new System.EventHandler(this.Event_btnAutoMeasure_Click);
            // 
            // pnlAnticipation
            // 
            this.pnlAnticipation._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.pnlAnticipation.BackColor = Color.White;
            this.pnlAnticipation.Controls.Add(this.tlAnticipation);
            this.pnlAnticipation.Controls.Add(this.hlpAnticipation);
            this.pnlAnticipation.Location = new Point(265, 103);
            this.pnlAnticipation.Name = "pnlAnticipation";
            this.pnlAnticipation.Size = new Size(1385, 700);
            this.pnlAnticipation.TabIndex = 5;
            // 
            // tlAnticipation
            // 
            this.tlAnticipation._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.tlAnticipation._BorderColor = Color.Empty;
            this.tlAnticipation.AutoSize = true;
            this.tlAnticipation.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tlAnticipation.ColumnCount = 3;
            this.tlAnticipation.ColumnStyles.Add(new ColumnStyle());
            this.tlAnticipation.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tlAnticipation.ColumnStyles.Add(new ColumnStyle());
            this.tlAnticipation.Controls.Add(this.lblRetraction, 0, 2);
            this.tlAnticipation.Controls.Add(this.numRetraction, 2, 2);
            this.tlAnticipation.Controls.Add(this.numExtension, 2, 0);
            this.tlAnticipation.Controls.Add(this.lblExtension, 0, 0);
            this.tlAnticipation.Location = new Point(569, 90);
            this.tlAnticipation.Name = "tlAnticipation";
            this.tlAnticipation.RowCount = 3;
            this.tlAnticipation.RowStyles.Add(new RowStyle());
            this.tlAnticipation.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlAnticipation.RowStyles.Add(new RowStyle());
            this.tlAnticipation.Size = new Size(439, 176);
            this.tlAnticipation.TabIndex = 5;
            // 
            // lblRetraction
            // 
            this.lblRetraction._AutoAdjustFontSize = true;
            this.lblRetraction._LineSkip_em = 0.1F;
            this.lblRetraction.AutoSize = true;
            this.lblRetraction.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblRetraction.Location = new Point(3, 101);
            this.lblRetraction.MaximumSize = new Size(510, 72);
            this.lblRetraction.MinimumSize = new Size(100, 72);
            this.lblRetraction.Name = "lblRetraction";
            this.lblRetraction.Size = new Size(277, 72);
            this.lblRetraction.TabIndex = 3;
            this.lblRetraction.TabStop = false;
            this.lblRetraction.Text = "lblRetraction";
            this.lblRetraction.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // numRetraction
            // 
            this.numRetraction._AllowKeypad = true;
            this.numRetraction._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.LimitAtBoundary;
            this.numRetraction._DesignShowValidatedNumberEntry = false;
            this.numRetraction._FastStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.numRetraction._NumberOfDecimals = ((uint)(0u));
            this.numRetraction._NumberStyle = Misc.GUI.BasicNumberStyle.UnsignedInteger;
            this.numRetraction._SlowStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.numRetraction.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.numRetraction.Cursor = Cursors.Hand;
            this.numRetraction.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.numRetraction.Location = new Point(303, 98);
            this.numRetraction.Margin = new Padding(0);
            this.numRetraction.MaxValue = new decimal(new int[] { 999, 0, 0, 0 });
            this.numRetraction.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.numRetraction.Name = "numRetraction";
            this.numRetraction.Size = new Size(136, 72);
            this.numRetraction.TabIndex = 4;
            this.numRetraction.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // numExtension
            // 
            this.numExtension._AllowKeypad = true;
            this.numExtension._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.LimitAtBoundary;
            this.numExtension._DesignShowValidatedNumberEntry = false;
            this.numExtension._FastStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.numExtension._NumberOfDecimals = ((uint)(0u));
            this.numExtension._NumberStyle = Misc.GUI.BasicNumberStyle.UnsignedInteger;
            this.numExtension._SlowStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.numExtension.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.numExtension.Cursor = Cursors.Hand;
            this.numExtension.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.numExtension.Location = new Point(303, 0);
            this.numExtension.Margin = new Padding(0);
            this.numExtension.MaxValue = new decimal(new int[] { 999, 0, 0, 0 });
            this.numExtension.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.numExtension.Name = "numExtension";
            this.numExtension.Size = new Size(136, 72);
            this.numExtension.TabIndex = 2;
            this.numExtension.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // lblExtension
            // 
            this.lblExtension._AutoAdjustFontSize = true;
            this.lblExtension._LineSkip_em = 0.1F;
            this.lblExtension.AutoSize = true;
            this.lblExtension.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblExtension.Location = new Point(3, 3);
            this.lblExtension.MaximumSize = new Size(510, 72);
            this.lblExtension.MinimumSize = new Size(100, 72);
            this.lblExtension.Name = "lblExtension";
            this.lblExtension.Size = new Size(268, 72);
            this.lblExtension.TabIndex = 1;
            this.lblExtension.TabStop = false;
            this.lblExtension.Text = "lblExtension";
            this.lblExtension.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // hlpAnticipation
            // 
            this.hlpAnticipation._AutoAdjustFontSize = false;
            this.hlpAnticipation._CornerSize_pix = 20;
            this.hlpAnticipation._LineSkip_em = 0.1F;
            this.hlpAnticipation.AutoSize = true;
            this.hlpAnticipation.BackColor = Color.White;
            this.hlpAnticipation.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.hlpAnticipation.Location = new Point(11, 21);
            this.hlpAnticipation.MaximumSize = new Size(450, 0);
            this.hlpAnticipation.MinimumSize = new Size(450, 360);
            this.hlpAnticipation.Name = "hlpAnticipation";
            this.hlpAnticipation.Padding = new Padding(17);
            this.hlpAnticipation.Size = new Size(450, 360);
            this.hlpAnticipation.TabIndex = 0;
            this.hlpAnticipation.Text = "hlpAnticipation";
            this.hlpAnticipation.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pnlMaxSpeeds
            // 
            this.pnlMaxSpeeds._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.pnlMaxSpeeds.BackColor = Color.White;
            this.pnlMaxSpeeds.Controls.Add(this.pnlDescription);
            this.pnlMaxSpeeds.Controls.Add(this.btnApplyCurrent3);
            this.pnlMaxSpeeds.Controls.Add(this.btnApplyCurrent4);
            this.pnlMaxSpeeds.Controls.Add(this.btnApplyCurrent5);
            this.pnlMaxSpeeds.Controls.Add(this.btnApplyCurrent6);
            this.pnlMaxSpeeds.Controls.Add(this.btnApplyCurrent7);
            this.pnlMaxSpeeds.Controls.Add(this.btnApplyCurrent8);
            this.pnlMaxSpeeds.Controls.Add(this.btnApplyCurrent9);
            this.pnlMaxSpeeds.Controls.Add(this.lblCaptUseBelowSpeed);
            this.pnlMaxSpeeds.Controls.Add(this.lblCaptUseNever);
            this.pnlMaxSpeeds.Controls.Add(this.lblCaptUseAlways);
            this.pnlMaxSpeeds.Controls.Add(this.rbUseNever6);
            this.pnlMaxSpeeds.Controls.Add(this.rbUseNever5);
            this.pnlMaxSpeeds.Controls.Add(this.rbUseNever4);
            this.pnlMaxSpeeds.Controls.Add(this.rbUseNever3);
            this.pnlMaxSpeeds.Controls.Add(this.rbUseNever7);
            this.pnlMaxSpeeds.Controls.Add(this.rbUseAlways6);
            this.pnlMaxSpeeds.Controls.Add(this.rbUseAlways5);
            this.pnlMaxSpeeds.Controls.Add(this.rbUseAlways4);
            this.pnlMaxSpeeds.Controls.Add(this.rbUseAlways3);
            this.pnlMaxSpeeds.Controls.Add(this.rbUseAlways7);
            this.pnlMaxSpeeds.Controls.Add(this.rbUseSpeed6);
            this.pnlMaxSpeeds.Controls.Add(this.rbUseSpeed5);
            this.pnlMaxSpeeds.Controls.Add(this.rbUseSpeed4);
            this.pnlMaxSpeeds.Controls.Add(this.rbUseSpeed3);
            this.pnlMaxSpeeds.Controls.Add(this.rbUseSpeed7);
            this.pnlMaxSpeeds.Controls.Add(this.rbUseNever8);
            this.pnlMaxSpeeds.Controls.Add(this.rbUseAlways8);
            this.pnlMaxSpeeds.Controls.Add(this.rbUseSpeed8);
            this.pnlMaxSpeeds.Controls.Add(this.rbUseSpeed9);
            this.pnlMaxSpeeds.Controls.Add(this.rbUseAlways9);
            this.pnlMaxSpeeds.Controls.Add(this.rbUseNever9);
            this.pnlMaxSpeeds.Controls.Add(this.lblCaptApplyCurrentSpeed);
            this.pnlMaxSpeeds.Controls.Add(this.tlCurrentSpeedAndSegments);
            this.pnlMaxSpeeds.Controls.Add(this.hlpMaxSpeeds);
            this.pnlMaxSpeeds.Controls.Add(this.lblMaxSpeed9);
            this.pnlMaxSpeeds.Controls.Add(this.numMaxSpeed9);
            this.pnlMaxSpeeds.Controls.Add(this.lblMaxSpeed8);
            this.pnlMaxSpeeds.Controls.Add(this.numMaxSpeed8);
            this.pnlMaxSpeeds.Controls.Add(this.lblMaxSpeed7);
            this.pnlMaxSpeeds.Controls.Add(this.numMaxSpeed7);
            this.pnlMaxSpeeds.Controls.Add(this.lblMaxSpeed6);
            this.pnlMaxSpeeds.Controls.Add(this.numMaxSpeed6);
            this.pnlMaxSpeeds.Controls.Add(this.lblMaxSpeed5);
            this.pnlMaxSpeeds.Controls.Add(this.numMaxSpeed5);
            this.pnlMaxSpeeds.Controls.Add(this.lblMaxSpeed4);
            this.pnlMaxSpeeds.Controls.Add(this.numMaxSpeed4);
            this.pnlMaxSpeeds.Controls.Add(this.lblMaxSpeed3);
            this.pnlMaxSpeeds.Controls.Add(this.numMaxSpeed3);
            this.pnlMaxSpeeds.Location = new Point(229, 173);
            this.pnlMaxSpeeds.Name = "pnlMaxSpeeds";
            this.pnlMaxSpeeds.Size = new Size(1385, 700);
            this.pnlMaxSpeeds.TabIndex = 6;
            // 
            // btnApplyCurrent3
            // 
            this.btnApplyCurrent3._ExteriorColor = Color.FromArgb(216, 231, 241);
            this.btnApplyCurrent3.Location = new Point(546, 621);
            this.btnApplyCurrent3.Name = "btnApplyCurrent3";
            this.btnApplyCurrent3.Padding = new Padding(12);
            this.btnApplyCurrent3.Size = new Size(72, 72);
            this.btnApplyCurrent3.TabIndex = 58;
            this.btnApplyCurrent3.Click += new System.EventHandler(this.Event_btnApplyCurrent_Click);
            // 
            // btnApplyCurrent4
            // 
            this.btnApplyCurrent4._ExteriorColor = Color.FromArgb(216, 231, 241);
            this.btnApplyCurrent4.Location = new Point(546, 533);
            this.btnApplyCurrent4.Name = "btnApplyCurrent4";
            this.btnApplyCurrent4.Padding = new Padding(12);
            this.btnApplyCurrent4.Size = new Size(72, 72);
            this.btnApplyCurrent4.TabIndex = 57;
            this.btnApplyCurrent4.Click += new System.EventHandler(this.Event_btnApplyCurrent_Click);
            // 
            // btnApplyCurrent5
            // 
            this.btnApplyCurrent5._ExteriorColor = Color.FromArgb(216, 231, 241);
            this.btnApplyCurrent5.Location = new Point(546, 445);
            this.btnApplyCurrent5.Name = "btnApplyCurrent5";
            this.btnApplyCurrent5.Padding = new Padding(12);
            this.btnApplyCurrent5.Size = new Size(72, 72);
            this.btnApplyCurrent5.TabIndex = 56;
            this.btnApplyCurrent5.Click += new System.EventHandler(this.Event_btnApplyCurrent_Click);
            // 
            // btnApplyCurrent6
            // 
            this.btnApplyCurrent6._ExteriorColor = Color.FromArgb(216, 231, 241);
            this.btnApplyCurrent6.Location = new Point(546, 357);
            this.btnApplyCurrent6.Name = "btnApplyCurrent6";
            this.btnApplyCurrent6.Padding = new Padding(12);
            this.btnApplyCurrent6.Size = new Size(72, 72);
            this.btnApplyCurrent6.TabIndex = 55;
            this.btnApplyCurrent6.Click += new System.EventHandler(this.Event_btnApplyCurrent_Click);
            // 
            // btnApplyCurrent7
            // 
            this.btnApplyCurrent7._ExteriorColor = Color.FromArgb(216, 231, 241);
            this.btnApplyCurrent7.Location = new Point(546, 269);
            this.btnApplyCurrent7.Name = "btnApplyCurrent7";
            this.btnApplyCurrent7.Padding = new Padding(12);
            this.btnApplyCurrent7.Size = new Size(72, 72);
            this.btnApplyCurrent7.TabIndex = 54;
            this.btnApplyCurrent7.Click += new System.EventHandler(this.Event_btnApplyCurrent_Click);
            // 
            // btnApplyCurrent8
            // 
            this.btnApplyCurrent8._ExteriorColor = Color.FromArgb(216, 231, 241);
            this.btnApplyCurrent8.Location = new Point(546, 181);
            this.btnApplyCurrent8.Name = "btnApplyCurrent8";
            this.btnApplyCurrent8.Padding = new Padding(12);
            this.btnApplyCurrent8.Size = new Size(72, 72);
            this.btnApplyCurrent8.TabIndex = 53;
            this.btnApplyCurrent8.Click += new System.EventHandler(this.Event_btnApplyCurrent_Click);
            // 
            // btnApplyCurrent9
            // 
            this.btnApplyCurrent9._ExteriorColor = Color.FromArgb(216, 231, 241);
            this.btnApplyCurrent9.Location = new Point(546, 93);
            this.btnApplyCurrent9.Name = "btnApplyCurrent9";
            this.btnApplyCurrent9.Padding = new Padding(12);
            this.btnApplyCurrent9.Size = new Size(72, 72);
            this.btnApplyCurrent9.TabIndex = 52;
            this.btnApplyCurrent9.Click += new System.EventHandler(this.Event_btnApplyCurrent_Click);
            // 
            // lblCaptUseBelowSpeed
            // 
            this.lblCaptUseBelowSpeed._AutoAdjustFontSize = true;
            this.lblCaptUseBelowSpeed._LineSkip_em = 0.1F;
            this.lblCaptUseBelowSpeed._ShowBorderOutline = PopupDialogLib.ShowMode.AlwaysShow;
            this.lblCaptUseBelowSpeed._UseEqualVerticalSpacing = true;
            this.lblCaptUseBelowSpeed.Font = new Font("Arial Unicode MS", 18F, FontStyle.Bold);
            this.lblCaptUseBelowSpeed.Location = new Point(546, 0);
            this.lblCaptUseBelowSpeed.Name = "lblCaptUseBelowSpeed";
            this.lblCaptUseBelowSpeed.Size = new Size(477, 87);
            this.lblCaptUseBelowSpeed.TabIndex = 51;
            this.lblCaptUseBelowSpeed.TabStop = false;
            this.lblCaptUseBelowSpeed.Text = "`Use Segment Below Speed";
            this.lblCaptUseBelowSpeed.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblCaptUseNever
            // 
            this.lblCaptUseNever._AutoAdjustFontSize = true;
            this.lblCaptUseNever._LineSkip_em = 0.1F;
            this.lblCaptUseNever._ShowBorderOutline = PopupDialogLib.ShowMode.AlwaysShow;
            this.lblCaptUseNever._UseEqualVerticalSpacing = true;
            this.lblCaptUseNever.Font = new Font("Arial Unicode MS", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblCaptUseNever.Location = new Point(1215, 0);
            this.lblCaptUseNever.Name = "lblCaptUseNever";
            this.lblCaptUseNever.Size = new Size(170, 87);
            this.lblCaptUseNever.TabIndex = 50;
            this.lblCaptUseNever.TabStop = false;
            this.lblCaptUseNever.Text = "`Never Use Segment";
            this.lblCaptUseNever.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblCaptUseAlways
            // 
            this.lblCaptUseAlways._AutoAdjustFontSize = true;
            this.lblCaptUseAlways._LineSkip_em = 0.1F;
            this.lblCaptUseAlways._ShowBorderOutline = PopupDialogLib.ShowMode.AlwaysShow;
            this.lblCaptUseAlways._UseEqualVerticalSpacing = true;
            this.lblCaptUseAlways.Font = new Font("Arial Unicode MS", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblCaptUseAlways.Location = new Point(1040, 0);
            this.lblCaptUseAlways.Name = "lblCaptUseAlways";
            this.lblCaptUseAlways.Size = new Size(170, 87);
            this.lblCaptUseAlways.TabIndex = 49;
            this.lblCaptUseAlways.TabStop = false;
            this.lblCaptUseAlways.Text = "`Always Use Segment";
            this.lblCaptUseAlways.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // rbUseNever6
            // 
            this.rbUseNever6._BackgroundImage_CheckedDisabled = PoolIcon.CheckBox_Checked_Disabled;
            this.rbUseNever6._BackgroundImage_CheckedEnabled = PoolIcon.CheckBox_Checked_Enabled;
            this.rbUseNever6._BackgroundImage_UncheckedDisabled = PoolIcon.CheckBox_Unchecked_Disabled;
            this.rbUseNever6._BackgroundImage_UncheckedEnabled = PoolIcon.CheckBox_Unchecked_Enabled;
            this.rbUseNever6._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.rbUseNever6._ButtonState = PopupDialogLib.PCommonControls.PCheckBox.State.Disabled;
            this.rbUseNever6._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Disabled;
            this.rbUseNever6._Mode = Misc.GUI.CheckBoxMode.RadioButton;
            this.rbUseNever6.BackColor = Color.Transparent;
            this.rbUseNever6.BackgroundImage = ((Image)(resources.GetObject("rbUseNever6.BackgroundImage")));
            this.rbUseNever6.BackgroundImageLayout = ImageLayout.Stretch;
            this.rbUseNever6.Checked = true;
            this.rbUseNever6.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbUseNever6.Location = new Point(1276, 371);
            this.rbUseNever6.Name = "rbUseNever6";
            this.rbUseNever6.Size = new Size(47, 47);
            this.rbUseNever6.TabIndex = 44;
            this.rbUseNever6.Text = "`n6";
            // 
            // rbUseNever5
            // 
            this.rbUseNever5._BackgroundImage_CheckedDisabled = PoolIcon.CheckBox_Checked_Disabled;
            this.rbUseNever5._BackgroundImage_CheckedEnabled = PoolIcon.CheckBox_Checked_Enabled;
            this.rbUseNever5._BackgroundImage_UncheckedDisabled = PoolIcon.CheckBox_Unchecked_Disabled;
            this.rbUseNever5._BackgroundImage_UncheckedEnabled = PoolIcon.CheckBox_Unchecked_Enabled;
            this.rbUseNever5._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.rbUseNever5._ButtonState = PopupDialogLib.PCommonControls.PCheckBox.State.Disabled;
            this.rbUseNever5._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Disabled;
            this.rbUseNever5._Mode = Misc.GUI.CheckBoxMode.RadioButton;
            this.rbUseNever5.BackColor = Color.Transparent;
            this.rbUseNever5.BackgroundImage = ((Image)(resources.GetObject("rbUseNever5.BackgroundImage")));
            this.rbUseNever5.BackgroundImageLayout = ImageLayout.Stretch;
            this.rbUseNever5.Checked = true;
            this.rbUseNever5.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbUseNever5.Location = new Point(1276, 459);
            this.rbUseNever5.Name = "rbUseNever5";
            this.rbUseNever5.Size = new Size(47, 47);
            this.rbUseNever5.TabIndex = 44;
            this.rbUseNever5.Text = "`n5";
            // 
            // rbUseNever4
            // 
            this.rbUseNever4._BackgroundImage_CheckedDisabled = PoolIcon.CheckBox_Checked_Disabled;
            this.rbUseNever4._BackgroundImage_CheckedEnabled = PoolIcon.CheckBox_Checked_Enabled;
            this.rbUseNever4._BackgroundImage_UncheckedDisabled = PoolIcon.CheckBox_Unchecked_Disabled;
            this.rbUseNever4._BackgroundImage_UncheckedEnabled = PoolIcon.CheckBox_Unchecked_Enabled;
            this.rbUseNever4._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.rbUseNever4._ButtonState = PopupDialogLib.PCommonControls.PCheckBox.State.Disabled;
            this.rbUseNever4._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Disabled;
            this.rbUseNever4._Mode = Misc.GUI.CheckBoxMode.RadioButton;
            this.rbUseNever4.BackColor = Color.Transparent;
            this.rbUseNever4.BackgroundImage = ((Image)(resources.GetObject("rbUseNever4.BackgroundImage")));
            this.rbUseNever4.BackgroundImageLayout = ImageLayout.Stretch;
            this.rbUseNever4.Checked = true;
            this.rbUseNever4.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbUseNever4.Location = new Point(1276, 547);
            this.rbUseNever4.Name = "rbUseNever4";
            this.rbUseNever4.Size = new Size(47, 47);
            this.rbUseNever4.TabIndex = 44;
            this.rbUseNever4.Text = "`n4";
            // 
            // rbUseNever3
            // 
            this.rbUseNever3._BackgroundImage_CheckedDisabled = PoolIcon.CheckBox_Checked_Disabled;
            this.rbUseNever3._BackgroundImage_CheckedEnabled = PoolIcon.CheckBox_Checked_Enabled;
            this.rbUseNever3._BackgroundImage_UncheckedDisabled = PoolIcon.CheckBox_Unchecked_Disabled;
            this.rbUseNever3._BackgroundImage_UncheckedEnabled = PoolIcon.CheckBox_Unchecked_Enabled;
            this.rbUseNever3._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.rbUseNever3._ButtonState = PopupDialogLib.PCommonControls.PCheckBox.State.Disabled;
            this.rbUseNever3._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Disabled;
            this.rbUseNever3._Mode = Misc.GUI.CheckBoxMode.RadioButton;
            this.rbUseNever3.BackColor = Color.Transparent;
            this.rbUseNever3.BackgroundImage = ((Image)(resources.GetObject("rbUseNever3.BackgroundImage")));
            this.rbUseNever3.BackgroundImageLayout = ImageLayout.Stretch;
            this.rbUseNever3.Checked = true;
            this.rbUseNever3.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbUseNever3.Location = new Point(1276, 635);
            this.rbUseNever3.Name = "rbUseNever3";
            this.rbUseNever3.Size = new Size(47, 47);
            this.rbUseNever3.TabIndex = 44;
            this.rbUseNever3.Text = "`n3";
            // 
            // rbUseNever7
            // 
            this.rbUseNever7._BackgroundImage_CheckedDisabled = PoolIcon.CheckBox_Checked_Disabled;
            this.rbUseNever7._BackgroundImage_CheckedEnabled = PoolIcon.CheckBox_Checked_Enabled;
            this.rbUseNever7._BackgroundImage_UncheckedDisabled = PoolIcon.CheckBox_Unchecked_Disabled;
            this.rbUseNever7._BackgroundImage_UncheckedEnabled = PoolIcon.CheckBox_Unchecked_Enabled;
            this.rbUseNever7._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.rbUseNever7._ButtonState = PopupDialogLib.PCommonControls.PCheckBox.State.Disabled;
            this.rbUseNever7._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Disabled;
            this.rbUseNever7._Mode = Misc.GUI.CheckBoxMode.RadioButton;
            this.rbUseNever7.BackColor = Color.Transparent;
            this.rbUseNever7.BackgroundImage = ((Image)(resources.GetObject("rbUseNever7.BackgroundImage")));
            this.rbUseNever7.BackgroundImageLayout = ImageLayout.Stretch;
            this.rbUseNever7.Checked = true;
            this.rbUseNever7.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbUseNever7.Location = new Point(1276, 283);
            this.rbUseNever7.Name = "rbUseNever7";
            this.rbUseNever7.Size = new Size(47, 47);
            this.rbUseNever7.TabIndex = 48;
            this.rbUseNever7.Text = "`n7";
            // 
            // rbUseAlways6
            // 
            this.rbUseAlways6._BackgroundImage_CheckedDisabled = PoolIcon.CheckBox_Checked_Disabled;
            this.rbUseAlways6._BackgroundImage_CheckedEnabled = PoolIcon.CheckBox_Checked_Enabled;
            this.rbUseAlways6._BackgroundImage_UncheckedDisabled = PoolIcon.CheckBox_Unchecked_Disabled;
            this.rbUseAlways6._BackgroundImage_UncheckedEnabled = PoolIcon.CheckBox_Unchecked_Enabled;
            this.rbUseAlways6._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.rbUseAlways6._ButtonState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.rbUseAlways6._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.rbUseAlways6._Mode = Misc.GUI.CheckBoxMode.RadioButton;
            this.rbUseAlways6.BackColor = Color.Transparent;
            this.rbUseAlways6.BackgroundImage = ((Image)(resources.GetObject("rbUseAlways6.BackgroundImage")));
            this.rbUseAlways6.BackgroundImageLayout = ImageLayout.Stretch;
            this.rbUseAlways6.Checked = false;
            this.rbUseAlways6.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbUseAlways6.Location = new Point(1116, 371);
            this.rbUseAlways6.Name = "rbUseAlways6";
            this.rbUseAlways6.Size = new Size(47, 47);
            this.rbUseAlways6.TabIndex = 43;
            this.rbUseAlways6.Text = "`a6";
            // 
            // rbUseAlways5
            // 
            this.rbUseAlways5._BackgroundImage_CheckedDisabled = PoolIcon.CheckBox_Checked_Disabled;
            this.rbUseAlways5._BackgroundImage_CheckedEnabled = PoolIcon.CheckBox_Checked_Enabled;
            this.rbUseAlways5._BackgroundImage_UncheckedDisabled = PoolIcon.CheckBox_Unchecked_Disabled;
            this.rbUseAlways5._BackgroundImage_UncheckedEnabled = PoolIcon.CheckBox_Unchecked_Enabled;
            this.rbUseAlways5._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.rbUseAlways5._ButtonState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.rbUseAlways5._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.rbUseAlways5._Mode = Misc.GUI.CheckBoxMode.RadioButton;
            this.rbUseAlways5.BackColor = Color.Transparent;
            this.rbUseAlways5.BackgroundImage = ((Image)(resources.GetObject("rbUseAlways5.BackgroundImage")));
            this.rbUseAlways5.BackgroundImageLayout = ImageLayout.Stretch;
            this.rbUseAlways5.Checked = false;
            this.rbUseAlways5.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbUseAlways5.Location = new Point(1116, 459);
            this.rbUseAlways5.Name = "rbUseAlways5";
            this.rbUseAlways5.Size = new Size(47, 47);
            this.rbUseAlways5.TabIndex = 43;
            this.rbUseAlways5.Text = "`a5";
            // 
            // rbUseAlways4
            // 
            this.rbUseAlways4._BackgroundImage_CheckedDisabled = PoolIcon.CheckBox_Checked_Disabled;
            this.rbUseAlways4._BackgroundImage_CheckedEnabled = PoolIcon.CheckBox_Checked_Enabled;
            this.rbUseAlways4._BackgroundImage_UncheckedDisabled = PoolIcon.CheckBox_Unchecked_Disabled;
            this.rbUseAlways4._BackgroundImage_UncheckedEnabled = PoolIcon.CheckBox_Unchecked_Enabled;
            this.rbUseAlways4._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.rbUseAlways4._ButtonState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.rbUseAlways4._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.rbUseAlways4._Mode = Misc.GUI.CheckBoxMode.RadioButton;
            this.rbUseAlways4.BackColor = Color.Transparent;
            this.rbUseAlways4.BackgroundImage = ((Image)(resources.GetObject("rbUseAlways4.BackgroundImage")));
            this.rbUseAlways4.BackgroundImageLayout = ImageLayout.Stretch;
            this.rbUseAlways4.Checked = false;
            this.rbUseAlways4.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbUseAlways4.Location = new Point(1116, 547);
            this.rbUseAlways4.Name = "rbUseAlways4";
            this.rbUseAlways4.Size = new Size(47, 47);
            this.rbUseAlways4.TabIndex = 43;
            this.rbUseAlways4.Text = "`a4";
            // 
            // rbUseAlways3
            // 
            this.rbUseAlways3._BackgroundImage_CheckedDisabled = PoolIcon.CheckBox_Checked_Disabled;
            this.rbUseAlways3._BackgroundImage_CheckedEnabled = PoolIcon.CheckBox_Checked_Enabled;
            this.rbUseAlways3._BackgroundImage_UncheckedDisabled = PoolIcon.CheckBox_Unchecked_Disabled;
            this.rbUseAlways3._BackgroundImage_UncheckedEnabled = PoolIcon.CheckBox_Unchecked_Enabled;
            this.rbUseAlways3._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.rbUseAlways3._ButtonState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.rbUseAlways3._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.rbUseAlways3._Mode = Misc.GUI.CheckBoxMode.RadioButton;
            this.rbUseAlways3.BackColor = Color.Transparent;
            this.rbUseAlways3.BackgroundImage = ((Image)(resources.GetObject("rbUseAlways3.BackgroundImage")));
            this.rbUseAlways3.BackgroundImageLayout = ImageLayout.Stretch;
            this.rbUseAlways3.Checked = false;
            this.rbUseAlways3.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbUseAlways3.Location = new Point(1116, 635);
            this.rbUseAlways3.Name = "rbUseAlways3";
            this.rbUseAlways3.Size = new Size(47, 47);
            this.rbUseAlways3.TabIndex = 43;
            this.rbUseAlways3.Text = "`a3";
            // 
            // rbUseAlways7
            // 
            this.rbUseAlways7._BackgroundImage_CheckedDisabled = PoolIcon.CheckBox_Checked_Disabled;
            this.rbUseAlways7._BackgroundImage_CheckedEnabled = PoolIcon.CheckBox_Checked_Enabled;
            this.rbUseAlways7._BackgroundImage_UncheckedDisabled = PoolIcon.CheckBox_Unchecked_Disabled;
            this.rbUseAlways7._BackgroundImage_UncheckedEnabled = PoolIcon.CheckBox_Unchecked_Enabled;
            this.rbUseAlways7._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.rbUseAlways7._ButtonState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.rbUseAlways7._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.rbUseAlways7._Mode = Misc.GUI.CheckBoxMode.RadioButton;
            this.rbUseAlways7.BackColor = Color.Transparent;
            this.rbUseAlways7.BackgroundImage = ((Image)(resources.GetObject("rbUseAlways7.BackgroundImage")));
            this.rbUseAlways7.BackgroundImageLayout = ImageLayout.Stretch;
            this.rbUseAlways7.Checked = false;
            this.rbUseAlways7.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbUseAlways7.Location = new Point(1116, 283);
            this.rbUseAlways7.Name = "rbUseAlways7";
            this.rbUseAlways7.Size = new Size(47, 47);
            this.rbUseAlways7.TabIndex = 47;
            this.rbUseAlways7.Text = "`a7";
            // 
            // rbUseSpeed6
            // 
            this.rbUseSpeed6._BackgroundImage_CheckedDisabled = PoolIcon.CheckBox_Checked_Disabled;
            this.rbUseSpeed6._BackgroundImage_CheckedEnabled = PoolIcon.CheckBox_Checked_Enabled;
            this.rbUseSpeed6._BackgroundImage_UncheckedDisabled = PoolIcon.CheckBox_Unchecked_Disabled;
            this.rbUseSpeed6._BackgroundImage_UncheckedEnabled = PoolIcon.CheckBox_Unchecked_Enabled;
            this.rbUseSpeed6._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.rbUseSpeed6._ButtonState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.rbUseSpeed6._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.rbUseSpeed6._Mode = Misc.GUI.CheckBoxMode.RadioButton;
            this.rbUseSpeed6.BackColor = Color.Transparent;
            this.rbUseSpeed6.BackgroundImage = ((Image)(resources.GetObject("rbUseSpeed6.BackgroundImage")));
            this.rbUseSpeed6.BackgroundImageLayout = ImageLayout.Stretch;
            this.rbUseSpeed6.Checked = false;
            this.rbUseSpeed6.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbUseSpeed6.Location = new Point(910, 371);
            this.rbUseSpeed6.Name = "rbUseSpeed6";
            this.rbUseSpeed6.Size = new Size(47, 47);
            this.rbUseSpeed6.TabIndex = 42;
            this.rbUseSpeed6.Text = "`s6";
            // 
            // rbUseSpeed5
            // 
            this.rbUseSpeed5._BackgroundImage_CheckedDisabled = PoolIcon.CheckBox_Checked_Disabled;
            this.rbUseSpeed5._BackgroundImage_CheckedEnabled = PoolIcon.CheckBox_Checked_Enabled;
            this.rbUseSpeed5._BackgroundImage_UncheckedDisabled = PoolIcon.CheckBox_Unchecked_Disabled;
            this.rbUseSpeed5._BackgroundImage_UncheckedEnabled = PoolIcon.CheckBox_Unchecked_Enabled;
            this.rbUseSpeed5._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.rbUseSpeed5._ButtonState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.rbUseSpeed5._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.rbUseSpeed5._Mode = Misc.GUI.CheckBoxMode.RadioButton;
            this.rbUseSpeed5.BackColor = Color.Transparent;
            this.rbUseSpeed5.BackgroundImage = ((Image)(resources.GetObject("rbUseSpeed5.BackgroundImage")));
            this.rbUseSpeed5.BackgroundImageLayout = ImageLayout.Stretch;
            this.rbUseSpeed5.Checked = false;
            this.rbUseSpeed5.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbUseSpeed5.Location = new Point(910, 459);
            this.rbUseSpeed5.Name = "rbUseSpeed5";
            this.rbUseSpeed5.Size = new Size(47, 47);
            this.rbUseSpeed5.TabIndex = 42;
            this.rbUseSpeed5.Text = "`s5";
            // 
            // rbUseSpeed4
            // 
            this.rbUseSpeed4._BackgroundImage_CheckedDisabled = PoolIcon.CheckBox_Checked_Disabled;
            this.rbUseSpeed4._BackgroundImage_CheckedEnabled = PoolIcon.CheckBox_Checked_Enabled;
            this.rbUseSpeed4._BackgroundImage_UncheckedDisabled = PoolIcon.CheckBox_Unchecked_Disabled;
            this.rbUseSpeed4._BackgroundImage_UncheckedEnabled = PoolIcon.CheckBox_Unchecked_Enabled;
            this.rbUseSpeed4._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.rbUseSpeed4._ButtonState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.rbUseSpeed4._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.rbUseSpeed4._Mode = Misc.GUI.CheckBoxMode.RadioButton;
            this.rbUseSpeed4.BackColor = Color.Transparent;
            this.rbUseSpeed4.BackgroundImage = ((Image)(resources.GetObject("rbUseSpeed4.BackgroundImage")));
            this.rbUseSpeed4.BackgroundImageLayout = ImageLayout.Stretch;
            this.rbUseSpeed4.Checked = false;
            this.rbUseSpeed4.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbUseSpeed4.Location = new Point(911, 547);
            this.rbUseSpeed4.Name = "rbUseSpeed4";
            this.rbUseSpeed4.Size = new Size(47, 47);
            this.rbUseSpeed4.TabIndex = 42;
            this.rbUseSpeed4.Text = "`s4";
            // 
            // rbUseSpeed3
            // 
            this.rbUseSpeed3._BackgroundImage_CheckedDisabled = PoolIcon.CheckBox_Checked_Disabled;
            this.rbUseSpeed3._BackgroundImage_CheckedEnabled = PoolIcon.CheckBox_Checked_Enabled;
            this.rbUseSpeed3._BackgroundImage_UncheckedDisabled = PoolIcon.CheckBox_Unchecked_Disabled;
            this.rbUseSpeed3._BackgroundImage_UncheckedEnabled = PoolIcon.CheckBox_Unchecked_Enabled;
            this.rbUseSpeed3._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.rbUseSpeed3._ButtonState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.rbUseSpeed3._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.rbUseSpeed3._Mode = Misc.GUI.CheckBoxMode.RadioButton;
            this.rbUseSpeed3.BackColor = Color.Transparent;
            this.rbUseSpeed3.BackgroundImage = ((Image)(resources.GetObject("rbUseSpeed3.BackgroundImage")));
            this.rbUseSpeed3.BackgroundImageLayout = ImageLayout.Stretch;
            this.rbUseSpeed3.Checked = false;
            this.rbUseSpeed3.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbUseSpeed3.Location = new Point(910, 635);
            this.rbUseSpeed3.Name = "rbUseSpeed3";
            this.rbUseSpeed3.Size = new Size(47, 47);
            this.rbUseSpeed3.TabIndex = 42;
            this.rbUseSpeed3.Text = "`s3";
            // 
            // rbUseSpeed7
            // 
            this.rbUseSpeed7._BackgroundImage_CheckedDisabled = PoolIcon.CheckBox_Checked_Disabled;
            this.rbUseSpeed7._BackgroundImage_CheckedEnabled = PoolIcon.CheckBox_Checked_Enabled;
            this.rbUseSpeed7._BackgroundImage_UncheckedDisabled = PoolIcon.CheckBox_Unchecked_Disabled;
            this.rbUseSpeed7._BackgroundImage_UncheckedEnabled = PoolIcon.CheckBox_Unchecked_Enabled;
            this.rbUseSpeed7._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.rbUseSpeed7._ButtonState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.rbUseSpeed7._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.rbUseSpeed7._Mode = Misc.GUI.CheckBoxMode.RadioButton;
            this.rbUseSpeed7.BackColor = Color.Transparent;
            this.rbUseSpeed7.BackgroundImage = ((Image)(resources.GetObject("rbUseSpeed7.BackgroundImage")));
            this.rbUseSpeed7.BackgroundImageLayout = ImageLayout.Stretch;
            this.rbUseSpeed7.Checked = false;
            this.rbUseSpeed7.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbUseSpeed7.Location = new Point(910, 283);
            this.rbUseSpeed7.Name = "rbUseSpeed7";
            this.rbUseSpeed7.Size = new Size(47, 47);
            this.rbUseSpeed7.TabIndex = 46;
            this.rbUseSpeed7.Text = "`s7";
            // 
            // rbUseNever8
            // 
            this.rbUseNever8._BackgroundImage_CheckedDisabled = PoolIcon.CheckBox_Checked_Disabled;
            this.rbUseNever8._BackgroundImage_CheckedEnabled = PoolIcon.CheckBox_Checked_Enabled;
            this.rbUseNever8._BackgroundImage_UncheckedDisabled = PoolIcon.CheckBox_Unchecked_Disabled;
            this.rbUseNever8._BackgroundImage_UncheckedEnabled = PoolIcon.CheckBox_Unchecked_Enabled;
            this.rbUseNever8._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.rbUseNever8._ButtonState = PopupDialogLib.PCommonControls.PCheckBox.State.Disabled;
            this.rbUseNever8._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Disabled;
            this.rbUseNever8._Mode = Misc.GUI.CheckBoxMode.RadioButton;
            this.rbUseNever8.BackColor = Color.Transparent;
            this.rbUseNever8.BackgroundImage = ((Image)(resources.GetObject("rbUseNever8.BackgroundImage")));
            this.rbUseNever8.BackgroundImageLayout = ImageLayout.Stretch;
            this.rbUseNever8.Checked = true;
            this.rbUseNever8.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbUseNever8.Location = new Point(1276, 195);
            this.rbUseNever8.Name = "rbUseNever8";
            this.rbUseNever8.Size = new Size(47, 47);
            this.rbUseNever8.TabIndex = 43;
            this.rbUseNever8.Text = "`n8";
            // 
            // rbUseAlways8
            // 
            this.rbUseAlways8._BackgroundImage_CheckedDisabled = PoolIcon.CheckBox_Checked_Disabled;
            this.rbUseAlways8._BackgroundImage_CheckedEnabled = PoolIcon.CheckBox_Checked_Enabled;
            this.rbUseAlways8._BackgroundImage_UncheckedDisabled = PoolIcon.CheckBox_Unchecked_Disabled;
            this.rbUseAlways8._BackgroundImage_UncheckedEnabled = PoolIcon.CheckBox_Unchecked_Enabled;
            this.rbUseAlways8._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.rbUseAlways8._ButtonState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.rbUseAlways8._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.rbUseAlways8._Mode = Misc.GUI.CheckBoxMode.RadioButton;
            this.rbUseAlways8.BackColor = Color.Transparent;
            this.rbUseAlways8.BackgroundImage = ((Image)(resources.GetObject("rbUseAlways8.BackgroundImage")));
            this.rbUseAlways8.BackgroundImageLayout = ImageLayout.Stretch;
            this.rbUseAlways8.Checked = false;
            this.rbUseAlways8.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbUseAlways8.Location = new Point(1116, 195);
            this.rbUseAlways8.Name = "rbUseAlways8";
            this.rbUseAlways8.Size = new Size(47, 47);
            this.rbUseAlways8.TabIndex = 42;
            this.rbUseAlways8.Text = "`a8";
            // 
            // rbUseSpeed8
            // 
            this.rbUseSpeed8._BackgroundImage_CheckedDisabled = PoolIcon.CheckBox_Checked_Disabled;
            this.rbUseSpeed8._BackgroundImage_CheckedEnabled = PoolIcon.CheckBox_Checked_Enabled;
            this.rbUseSpeed8._BackgroundImage_UncheckedDisabled = PoolIcon.CheckBox_Unchecked_Disabled;
            this.rbUseSpeed8._BackgroundImage_UncheckedEnabled = PoolIcon.CheckBox_Unchecked_Enabled;
            this.rbUseSpeed8._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.rbUseSpeed8._ButtonState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.rbUseSpeed8._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.rbUseSpeed8._Mode = Misc.GUI.CheckBoxMode.RadioButton;
            this.rbUseSpeed8.BackColor = Color.Transparent;
            this.rbUseSpeed8.BackgroundImage = ((Image)(resources.GetObject("rbUseSpeed8.BackgroundImage")));
            this.rbUseSpeed8.BackgroundImageLayout = ImageLayout.Stretch;
            this.rbUseSpeed8.Checked = false;
            this.rbUseSpeed8.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbUseSpeed8.Location = new Point(910, 195);
            this.rbUseSpeed8.Name = "rbUseSpeed8";
            this.rbUseSpeed8.Size = new Size(47, 47);
            this.rbUseSpeed8.TabIndex = 41;
            this.rbUseSpeed8.Text = "`s8";
            // 
            // rbUseSpeed9
            // 
            this.rbUseSpeed9._BackgroundImage_CheckedDisabled = PoolIcon.CheckBox_Checked_Disabled;
            this.rbUseSpeed9._BackgroundImage_CheckedEnabled = PoolIcon.CheckBox_Checked_Enabled;
            this.rbUseSpeed9._BackgroundImage_UncheckedDisabled = PoolIcon.CheckBox_Unchecked_Disabled;
            this.rbUseSpeed9._BackgroundImage_UncheckedEnabled = PoolIcon.CheckBox_Unchecked_Enabled;
            this.rbUseSpeed9._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.rbUseSpeed9._ButtonState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.rbUseSpeed9._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.rbUseSpeed9._Mode = Misc.GUI.CheckBoxMode.RadioButton;
            this.rbUseSpeed9.BackColor = Color.Transparent;
            this.rbUseSpeed9.BackgroundImage = ((Image)(resources.GetObject("rbUseSpeed9.BackgroundImage")));
            this.rbUseSpeed9.BackgroundImageLayout = ImageLayout.Stretch;
            this.rbUseSpeed9.Checked = false;
            this.rbUseSpeed9.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbUseSpeed9.Location = new Point(910, 107);
            this.rbUseSpeed9.Name = "rbUseSpeed9";
            this.rbUseSpeed9.Size = new Size(47, 47);
            this.rbUseSpeed9.TabIndex = 40;
            this.rbUseSpeed9.Text = "`s9";
            // 
            // rbUseAlways9
            // 
            this.rbUseAlways9._BackgroundImage_CheckedDisabled = PoolIcon.CheckBox_Checked_Disabled;
            this.rbUseAlways9._BackgroundImage_CheckedEnabled = PoolIcon.CheckBox_Checked_Enabled;
            this.rbUseAlways9._BackgroundImage_UncheckedDisabled = PoolIcon.CheckBox_Unchecked_Disabled;
            this.rbUseAlways9._BackgroundImage_UncheckedEnabled = PoolIcon.CheckBox_Unchecked_Enabled;
            this.rbUseAlways9._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.rbUseAlways9._ButtonState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.rbUseAlways9._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.rbUseAlways9._Mode = Misc.GUI.CheckBoxMode.RadioButton;
            this.rbUseAlways9.BackColor = Color.Transparent;
            this.rbUseAlways9.BackgroundImage = ((Image)(resources.GetObject("rbUseAlways9.BackgroundImage")));
            this.rbUseAlways9.BackgroundImageLayout = ImageLayout.Stretch;
            this.rbUseAlways9.Checked = false;
            this.rbUseAlways9.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbUseAlways9.Location = new Point(1116, 107);
            this.rbUseAlways9.Name = "rbUseAlways9";
            this.rbUseAlways9.Size = new Size(47, 47);
            this.rbUseAlways9.TabIndex = 39;
            this.rbUseAlways9.Text = "`a9";
            // 
            // rbUseNever9
            // 
            this.rbUseNever9._BackgroundImage_CheckedDisabled = PoolIcon.CheckBox_Checked_Disabled;
            this.rbUseNever9._BackgroundImage_CheckedEnabled = PoolIcon.CheckBox_Checked_Enabled;
            this.rbUseNever9._BackgroundImage_UncheckedDisabled = PoolIcon.CheckBox_Unchecked_Disabled;
            this.rbUseNever9._BackgroundImage_UncheckedEnabled = PoolIcon.CheckBox_Unchecked_Enabled;
            this.rbUseNever9._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.rbUseNever9._ButtonState = PopupDialogLib.PCommonControls.PCheckBox.State.Disabled;
            this.rbUseNever9._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Disabled;
            this.rbUseNever9._Mode = Misc.GUI.CheckBoxMode.RadioButton;
            this.rbUseNever9.BackColor = Color.Transparent;
            this.rbUseNever9.BackgroundImage = ((Image)(resources.GetObject("rbUseNever9.BackgroundImage")));
            this.rbUseNever9.BackgroundImageLayout = ImageLayout.Stretch;
            this.rbUseNever9.Checked = true;
            this.rbUseNever9.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbUseNever9.Location = new Point(1276, 107);
            this.rbUseNever9.Name = "rbUseNever9";
            this.rbUseNever9.Size = new Size(47, 47);
            this.rbUseNever9.TabIndex = 38;
            this.rbUseNever9.Text = "`n9";
            // 
            // lblCaptApplyCurrentSpeed
            // 
            this.lblCaptApplyCurrentSpeed._AutoAdjustFontSize = true;
            this.lblCaptApplyCurrentSpeed._LineSkip_em = 0.1F;
            this.lblCaptApplyCurrentSpeed._ShowBorderOutline = PopupDialogLib.ShowMode.AlwaysShow;
            this.lblCaptApplyCurrentSpeed._TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.lblCaptApplyCurrentSpeed._TextRotation = Misc.Enumerations.CardinalRotation.CW_270;
            this.lblCaptApplyCurrentSpeed.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblCaptApplyCurrentSpeed.Location = new Point(484, 88);
            this.lblCaptApplyCurrentSpeed.Name = "lblCaptApplyCurrentSpeed";
            this.lblCaptApplyCurrentSpeed.Size = new Size(56, 601);
            this.lblCaptApplyCurrentSpeed.TabIndex = 31;
            this.lblCaptApplyCurrentSpeed.TabStop = false;
            this.lblCaptApplyCurrentSpeed.Text = "`Apply Current Speed";
            this.lblCaptApplyCurrentSpeed.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tlCurrentSpeedAndSegments
            // 
            this.tlCurrentSpeedAndSegments._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.tlCurrentSpeedAndSegments._BorderColor = Color.Empty;
            this.tlCurrentSpeedAndSegments.AutoSize = true;
            this.tlCurrentSpeedAndSegments.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tlCurrentSpeedAndSegments.ColumnCount = 3;
            this.tlCurrentSpeedAndSegments.ColumnStyles.Add(new ColumnStyle());
            this.tlCurrentSpeedAndSegments.ColumnStyles.Add(new ColumnStyle());
            this.tlCurrentSpeedAndSegments.ColumnStyles.Add(new ColumnStyle());
            this.tlCurrentSpeedAndSegments.Controls.Add(this.tlSegments, 0, 3);
            this.tlCurrentSpeedAndSegments.Controls.Add(this.lblCurrentSpeed, 0, 0);
            this.tlCurrentSpeedAndSegments.Controls.Add(this.btnMoreSegments, 2, 3);
            this.tlCurrentSpeedAndSegments.Controls.Add(this.lblSpeedUnit, 2, 1);
            this.tlCurrentSpeedAndSegments.Controls.Add(this.lblSpeedValue, 0, 1);
            this.tlCurrentSpeedAndSegments.Controls.Add(this.lblSegmentsExtended, 0, 2);
            this.tlCurrentSpeedAndSegments.Location = new Point(24, 425);
            this.tlCurrentSpeedAndSegments.Name = "tlCurrentSpeedAndSegments";
            this.tlCurrentSpeedAndSegments.RowCount = 4;
            this.tlCurrentSpeedAndSegments.RowStyles.Add(new RowStyle());
            this.tlCurrentSpeedAndSegments.RowStyles.Add(new RowStyle());
            this.tlCurrentSpeedAndSegments.RowStyles.Add(new RowStyle());
            this.tlCurrentSpeedAndSegments.RowStyles.Add(new RowStyle());
            this.tlCurrentSpeedAndSegments.Size = new Size(457, 259);
            this.tlCurrentSpeedAndSegments.TabIndex = 25;
            // 
            // tlSegments
            // 
            this.tlSegments._BackgroundMode = PopupDialogLib.BackgroundMode.StretchToFit;
            this.tlSegments._BorderColor = Color.Empty;
            this.tlSegments.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.tlSegments.AutoSize = true;
            this.tlSegments.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tlSegments.ColumnCount = 2;
            this.tlCurrentSpeedAndSegments.SetColumnSpan(this.tlSegments, 2);
            this.tlSegments.ColumnStyles.Add(new ColumnStyle());
            this.tlSegments.ColumnStyles.Add(new ColumnStyle());
            this.tlSegments.Controls.Add(this.txtSegmentsExtended, 1, 0);
            this.tlSegments.Controls.Add(this.btnFewerSegments, 0, 0);
            this.tlSegments.Location = new Point(42, 193);
            this.tlSegments.Margin = new Padding(0);
            this.tlSegments.Name = "tlSegments";
            this.tlSegments.RowCount = 1;
            this.tlSegments.RowStyles.Add(new RowStyle());
            this.tlSegments.Size = new Size(127, 66);
            this.tlSegments.TabIndex = 26;
            // 
            // txtSegmentsExtended
            // 
            this.txtSegmentsExtended._AutoAdjustFontSize = false;
            this.txtSegmentsExtended._IsNumber = true;
            this.txtSegmentsExtended._LineSkip_em = 0.1F;
            this.txtSegmentsExtended.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txtSegmentsExtended.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtSegmentsExtended.Location = new Point(79, 3);
            this.txtSegmentsExtended.Name = "txtSegmentsExtended";
            this.txtSegmentsExtended.Size = new Size(45, 60);
            this.txtSegmentsExtended.TabIndex = 1;
            this.txtSegmentsExtended.TabStop = false;
            this.txtSegmentsExtended.Text = "`9";
            this.txtSegmentsExtended.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btnFewerSegments
            // 
            this.btnFewerSegments._ExteriorColor = Color.FromArgb(216, 231, 241);
            this.btnFewerSegments._GraphicDirection = Misc.Enumerations.CardinalDirection.West;
            this.btnFewerSegments.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnFewerSegments.Location = new Point(3, 3);
            this.btnFewerSegments.Name = "btnFewerSegments";
            this.btnFewerSegments.Padding = new Padding(12);
            this.btnFewerSegments.Size = new Size(70, 60);
            this.btnFewerSegments.TabIndex = 22;
            this.btnFewerSegments.Click += new System.EventHandler(this.Event_btnFewerSegments_Click);
            // 
            // lblCurrentSpeed
            // 
            this.lblCurrentSpeed._AutoAdjustFontSize = true;
            this.lblCurrentSpeed._LineSkip_em = 0.1F;
            this.tlCurrentSpeedAndSegments.SetColumnSpan(this.lblCurrentSpeed, 3);
            this.lblCurrentSpeed.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentSpeed.Location = new Point(3, 3);
            this.lblCurrentSpeed.Margin = new Padding(3, 3, 3, 7);
            this.lblCurrentSpeed.Name = "lblCurrentSpeed";
            this.lblCurrentSpeed.Size = new Size(451, 45);
            this.lblCurrentSpeed.TabIndex = 1;
            this.lblCurrentSpeed.TabStop = false;
            this.lblCurrentSpeed.Text = "lblCurrentSpeed";
            this.lblCurrentSpeed.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnMoreSegments
            // 
            this.btnMoreSegments._ExteriorColor = Color.FromArgb(216, 231, 241);
            this.btnMoreSegments._GraphicDirection = Misc.Enumerations.CardinalDirection.East;
            this.btnMoreSegments.Location = new Point(172, 196);
            this.btnMoreSegments.Name = "btnMoreSegments";
            this.btnMoreSegments.Padding = new Padding(12);
            this.btnMoreSegments.Size = new Size(70, 60);
            this.btnMoreSegments.TabIndex = 23;
            this.btnMoreSegments.Click += new System.EventHandler(this.Event_btnMoreSegments_Click);
            // 
            // lblSpeedUnit
            // 
            this.lblSpeedUnit._AutoAdjustFontSize = true;
            this.lblSpeedUnit._LineSkip_em = 0.1F;
            this.lblSpeedUnit._UseEqualVerticalSpacing = true;
            this.lblSpeedUnit.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblSpeedUnit.Location = new Point(184, 58);
            this.lblSpeedUnit.Margin = new Padding(15, 0, 3, 3);
            this.lblSpeedUnit.Padding = new Padding(0, 15, 0, 0);
            this.lblSpeedUnit.Name = "lblSpeedUnit";
            this.lblSpeedUnit.Size = new Size(270, 55);
            this.lblSpeedUnit.TabIndex = 24;
            this.lblSpeedUnit.TabStop = false;
            this.lblSpeedUnit.Text = "`m/min";
            this.lblSpeedUnit.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblSpeedValue
            // 
            this.lblSpeedValue._AutoAdjustFontSize = false;
            this.lblSpeedValue._IsNumber = true;
            this.lblSpeedValue._LineSkip_em = 0.1F;
            this.lblSpeedValue._UseEqualVerticalSpacing = true;
            this.lblSpeedValue.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.tlCurrentSpeedAndSegments.SetColumnSpan(this.lblSpeedValue, 2);
            this.lblSpeedValue.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblSpeedValue.Location = new Point(3, 58);
            this.lblSpeedValue.Name = "lblSpeedValue";
            this.lblSpeedValue.Size = new Size(163, 55);
            this.lblSpeedValue.TabIndex = 1;
            this.lblSpeedValue.TabStop = false;
            this.lblSpeedValue.Text = "`0";
            this.lblSpeedValue.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblSegmentsExtended
            // 
            this.lblSegmentsExtended._AutoAdjustFontSize = true;
            this.lblSegmentsExtended._LineSkip_em = 0.1F;
            this.tlCurrentSpeedAndSegments.SetColumnSpan(this.lblSegmentsExtended, 3);
            this.lblSegmentsExtended.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblSegmentsExtended.Location = new Point(3, 141);
            this.lblSegmentsExtended.Margin = new Padding(3, 25, 3, 7);
            this.lblSegmentsExtended.Name = "lblSegmentsExtended";
            this.lblSegmentsExtended.Size = new Size(451, 45);
            this.lblSegmentsExtended.TabIndex = 1;
            this.lblSegmentsExtended.TabStop = false;
            this.lblSegmentsExtended.Text = "lblSegmentsExtended";
            this.lblSegmentsExtended.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // hlpMaxSpeeds
            // 
            this.hlpMaxSpeeds._AutoAdjustFontSize = false;
            this.hlpMaxSpeeds._CornerSize_pix = 20;
            this.hlpMaxSpeeds._LineSkip_em = 0.1F;
            this.hlpMaxSpeeds.BackColor = Color.White;
            this.hlpMaxSpeeds.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.hlpMaxSpeeds.Location = new Point(11, 21);
            this.hlpMaxSpeeds.Name = "hlpMaxSpeeds";
            this.hlpMaxSpeeds.Padding = new Padding(17);
            this.hlpMaxSpeeds.Size = new Size(360, 360);
            this.hlpMaxSpeeds.TabIndex = 0;
            this.hlpMaxSpeeds.Text = "hlpMaxSpeeds";
            this.hlpMaxSpeeds.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblMaxSpeed9
            // 
            this.lblMaxSpeed9._AutoAdjustFontSize = true;
            this.lblMaxSpeed9._LineSkip_em = 0.1F;
            this.lblMaxSpeed9.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxSpeed9.Location = new Point(632, 93);
            this.lblMaxSpeed9.Name = "lblMaxSpeed9";
            this.lblMaxSpeed9.Size = new Size(54, 72);
            this.lblMaxSpeed9.TabIndex = 1;
            this.lblMaxSpeed9.TabStop = false;
            this.lblMaxSpeed9.Text = "`9";
            this.lblMaxSpeed9.TextAlign = ContentAlignment.MiddleRight;
            // 
            // numMaxSpeed9
            // 
            this.numMaxSpeed9._AllowKeypad = true;
            this.numMaxSpeed9._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.LimitAtBoundary;
            this.numMaxSpeed9._DesignShowValidatedNumberEntry = false;
            this.numMaxSpeed9._FastStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.numMaxSpeed9._NumberOfDecimals = ((uint)(1u));
            this.numMaxSpeed9._NumberStyle = Misc.GUI.BasicNumberStyle.FloatingPoint;
            this.numMaxSpeed9._SlowStep = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numMaxSpeed9.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.numMaxSpeed9.Cursor = Cursors.Hand;
            this.numMaxSpeed9.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.numMaxSpeed9.Location = new Point(697, 93);
            this.numMaxSpeed9.Margin = new Padding(0);
            this.numMaxSpeed9.MaxValue = new decimal(new int[] { 9999, 0, 0, 65536 });
            this.numMaxSpeed9.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.numMaxSpeed9.Name = "numMaxSpeed9";
            this.numMaxSpeed9.Size = new Size(200, 72);
            this.numMaxSpeed9.TabIndex = 2;
            this.numMaxSpeed9.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // lblMaxSpeed8
            // 
            this.lblMaxSpeed8._AutoAdjustFontSize = true;
            this.lblMaxSpeed8._LineSkip_em = 0.1F;
            this.lblMaxSpeed8.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxSpeed8.Location = new Point(632, 181);
            this.lblMaxSpeed8.Name = "lblMaxSpeed8";
            this.lblMaxSpeed8.Size = new Size(54, 72);
            this.lblMaxSpeed8.TabIndex = 4;
            this.lblMaxSpeed8.TabStop = false;
            this.lblMaxSpeed8.Text = "`8";
            this.lblMaxSpeed8.TextAlign = ContentAlignment.MiddleRight;
            // 
            // numMaxSpeed8
            // 
            this.numMaxSpeed8._AllowKeypad = true;
            this.numMaxSpeed8._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.LimitAtBoundary;
            this.numMaxSpeed8._DesignShowValidatedNumberEntry = false;
            this.numMaxSpeed8._FastStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.numMaxSpeed8._NumberOfDecimals = ((uint)(1u));
            this.numMaxSpeed8._NumberStyle = Misc.GUI.BasicNumberStyle.FloatingPoint;
            this.numMaxSpeed8._SlowStep = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numMaxSpeed8.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.numMaxSpeed8.Cursor = Cursors.Hand;
            this.numMaxSpeed8.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.numMaxSpeed8.Location = new Point(697, 181);
            this.numMaxSpeed8.Margin = new Padding(0);
            this.numMaxSpeed8.MaxValue = new decimal(new int[] { 9999, 0, 0, 65536 });
            this.numMaxSpeed8.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.numMaxSpeed8.Name = "numMaxSpeed8";
            this.numMaxSpeed8.Size = new Size(200, 72);
            this.numMaxSpeed8.TabIndex = 5;
            this.numMaxSpeed8.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // lblMaxSpeed7
            // 
            this.lblMaxSpeed7._AutoAdjustFontSize = true;
            this.lblMaxSpeed7._LineSkip_em = 0.1F;
            this.lblMaxSpeed7.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxSpeed7.Location = new Point(632, 269);
            this.lblMaxSpeed7.Name = "lblMaxSpeed7";
            this.lblMaxSpeed7.Size = new Size(54, 72);
            this.lblMaxSpeed7.TabIndex = 7;
            this.lblMaxSpeed7.TabStop = false;
            this.lblMaxSpeed7.Text = "`7";
            this.lblMaxSpeed7.TextAlign = ContentAlignment.MiddleRight;
            // 
            // numMaxSpeed7
            // 
            this.numMaxSpeed7._AllowKeypad = true;
            this.numMaxSpeed7._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.LimitAtBoundary;
            this.numMaxSpeed7._DesignShowValidatedNumberEntry = false;
            this.numMaxSpeed7._FastStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.numMaxSpeed7._NumberOfDecimals = ((uint)(1u));
            this.numMaxSpeed7._NumberStyle = Misc.GUI.BasicNumberStyle.FloatingPoint;
            this.numMaxSpeed7._SlowStep = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numMaxSpeed7.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.numMaxSpeed7.Cursor = Cursors.Hand;
            this.numMaxSpeed7.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.numMaxSpeed7.Location = new Point(697, 269);
            this.numMaxSpeed7.Margin = new Padding(0);
            this.numMaxSpeed7.MaxValue = new decimal(new int[] { 9999, 0, 0, 65536 });
            this.numMaxSpeed7.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.numMaxSpeed7.Name = "numMaxSpeed7";
            this.numMaxSpeed7.Size = new Size(200, 72);
            this.numMaxSpeed7.TabIndex = 8;
            this.numMaxSpeed7.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // lblMaxSpeed6
            // 
            this.lblMaxSpeed6._AutoAdjustFontSize = true;
            this.lblMaxSpeed6._LineSkip_em = 0.1F;
            this.lblMaxSpeed6.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxSpeed6.Location = new Point(632, 357);
            this.lblMaxSpeed6.Name = "lblMaxSpeed6";
            this.lblMaxSpeed6.Size = new Size(54, 72);
            this.lblMaxSpeed6.TabIndex = 10;
            this.lblMaxSpeed6.TabStop = false;
            this.lblMaxSpeed6.Text = "`6";
            this.lblMaxSpeed6.TextAlign = ContentAlignment.MiddleRight;
            // 
            // numMaxSpeed6
            // 
            this.numMaxSpeed6._AllowKeypad = true;
            this.numMaxSpeed6._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.LimitAtBoundary;
            this.numMaxSpeed6._DesignShowValidatedNumberEntry = false;
            this.numMaxSpeed6._FastStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.numMaxSpeed6._NumberOfDecimals = ((uint)(1u));
            this.numMaxSpeed6._NumberStyle = Misc.GUI.BasicNumberStyle.FloatingPoint;
            this.numMaxSpeed6._SlowStep = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numMaxSpeed6.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.numMaxSpeed6.Cursor = Cursors.Hand;
            this.numMaxSpeed6.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.numMaxSpeed6.Location = new Point(697, 357);
            this.numMaxSpeed6.Margin = new Padding(0);
            this.numMaxSpeed6.MaxValue = new decimal(new int[] { 9999, 0, 0, 65536 });
            this.numMaxSpeed6.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.numMaxSpeed6.Name = "numMaxSpeed6";
            this.numMaxSpeed6.Size = new Size(200, 72);
            this.numMaxSpeed6.TabIndex = 11;
            this.numMaxSpeed6.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // lblMaxSpeed5
            // 
            this.lblMaxSpeed5._AutoAdjustFontSize = true;
            this.lblMaxSpeed5._LineSkip_em = 0.1F;
            this.lblMaxSpeed5.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxSpeed5.Location = new Point(632, 445);
            this.lblMaxSpeed5.Name = "lblMaxSpeed5";
            this.lblMaxSpeed5.Size = new Size(54, 72);
            this.lblMaxSpeed5.TabIndex = 13;
            this.lblMaxSpeed5.TabStop = false;
            this.lblMaxSpeed5.Text = "`5";
            this.lblMaxSpeed5.TextAlign = ContentAlignment.MiddleRight;
            // 
            // numMaxSpeed5
            // 
            this.numMaxSpeed5._AllowKeypad = true;
            this.numMaxSpeed5._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.LimitAtBoundary;
            this.numMaxSpeed5._DesignShowValidatedNumberEntry = false;
            this.numMaxSpeed5._FastStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.numMaxSpeed5._NumberOfDecimals = ((uint)(1u));
            this.numMaxSpeed5._NumberStyle = Misc.GUI.BasicNumberStyle.FloatingPoint;
            this.numMaxSpeed5._SlowStep = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numMaxSpeed5.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.numMaxSpeed5.Cursor = Cursors.Hand;
            this.numMaxSpeed5.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.numMaxSpeed5.Location = new Point(697, 445);
            this.numMaxSpeed5.Margin = new Padding(0);
            this.numMaxSpeed5.MaxValue = new decimal(new int[] { 9999, 0, 0, 65536 });
            this.numMaxSpeed5.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.numMaxSpeed5.Name = "numMaxSpeed5";
            this.numMaxSpeed5.Size = new Size(200, 72);
            this.numMaxSpeed5.TabIndex = 14;
            this.numMaxSpeed5.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // lblMaxSpeed4
            // 
            this.lblMaxSpeed4._AutoAdjustFontSize = true;
            this.lblMaxSpeed4._LineSkip_em = 0.1F;
            this.lblMaxSpeed4.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxSpeed4.Location = new Point(632, 533);
            this.lblMaxSpeed4.Name = "lblMaxSpeed4";
            this.lblMaxSpeed4.Size = new Size(54, 72);
            this.lblMaxSpeed4.TabIndex = 16;
            this.lblMaxSpeed4.TabStop = false;
            this.lblMaxSpeed4.Text = "`4";
            this.lblMaxSpeed4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // numMaxSpeed4
            // 
            this.numMaxSpeed4._AllowKeypad = true;
            this.numMaxSpeed4._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.LimitAtBoundary;
            this.numMaxSpeed4._DesignShowValidatedNumberEntry = false;
            this.numMaxSpeed4._FastStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.numMaxSpeed4._NumberOfDecimals = ((uint)(1u));
            this.numMaxSpeed4._NumberStyle = Misc.GUI.BasicNumberStyle.FloatingPoint;
            this.numMaxSpeed4._SlowStep = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numMaxSpeed4.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.numMaxSpeed4.Cursor = Cursors.Hand;
            this.numMaxSpeed4.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.numMaxSpeed4.Location = new Point(700, 533);
            this.numMaxSpeed4.Margin = new Padding(0);
            this.numMaxSpeed4.MaxValue = new decimal(new int[] { 9999, 0, 0, 65536 });
            this.numMaxSpeed4.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.numMaxSpeed4.Name = "numMaxSpeed4";
            this.numMaxSpeed4.Size = new Size(200, 72);
            this.numMaxSpeed4.TabIndex = 17;
            this.numMaxSpeed4.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // lblMaxSpeed3
            // 
            this.lblMaxSpeed3._AutoAdjustFontSize = true;
            this.lblMaxSpeed3._LineSkip_em = 0.1F;
            this.lblMaxSpeed3.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxSpeed3.Location = new Point(632, 621);
            this.lblMaxSpeed3.Name = "lblMaxSpeed3";
            this.lblMaxSpeed3.Size = new Size(54, 72);
            this.lblMaxSpeed3.TabIndex = 19;
            this.lblMaxSpeed3.TabStop = false;
            this.lblMaxSpeed3.Text = "`3";
            this.lblMaxSpeed3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // numMaxSpeed3
            // 
            this.numMaxSpeed3._AllowKeypad = true;
            this.numMaxSpeed3._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.LimitAtBoundary;
            this.numMaxSpeed3._DesignShowValidatedNumberEntry = false;
            this.numMaxSpeed3._FastStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.numMaxSpeed3._NumberOfDecimals = ((uint)(1u));
            this.numMaxSpeed3._NumberStyle = Misc.GUI.BasicNumberStyle.FloatingPoint;
            this.numMaxSpeed3._SlowStep = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numMaxSpeed3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.numMaxSpeed3.Cursor = Cursors.Hand;
            this.numMaxSpeed3.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.numMaxSpeed3.Location = new Point(700, 621);
            this.numMaxSpeed3.Margin = new Padding(0, 16, 0, 0);
            this.numMaxSpeed3.MaxValue = new decimal(new int[] { 9999, 0, 0, 65536 });
            this.numMaxSpeed3.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.numMaxSpeed3.Name = "numMaxSpeed3";
            this.numMaxSpeed3.Size = new Size(200, 72);
            this.numMaxSpeed3.TabIndex = 20;
            this.numMaxSpeed3.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // FormDiverterProductWizard
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(1843, 1047);
            this.Controls.Add(this.pnlMaxSpeeds);
            this.Controls.Add(this.pnlAnticipation);
            this.Controls.Add(this.pnlSelectProduct);
            this.Controls.Add(this.pnlDimensions);
            this.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Location = new Point(0, 0);
            this.Name = "FormDiverterProductWizard";
            this.Text = "`FormDiverterProductWizard";
            this.Controls.SetChildIndex(this.transButtonOK, 0);
            this.Controls.SetChildIndex(this.transButtonCancel, 0);
            this.Controls.SetChildIndex(this.pnlDimensions, 0);
            this.Controls.SetChildIndex(this.pnlSelectProduct, 0);
            this.Controls.SetChildIndex(this.pnlAnticipation, 0);
            this.Controls.SetChildIndex(this.pnlMaxSpeeds, 0);
            this.pnlSelectProduct.ResumeLayout(false);
            this.pnlDescription.ResumeLayout(false);
            this.pnlDescription.PerformLayout();
            ((ISupportInitialize)(this.lblValidateDescription)).EndInit();
            ((ISupportInitialize)(this.lblDescription)).EndInit();
            this.pnlDimensions.ResumeLayout(false);
            this.pnlDimensions.PerformLayout();
            this.pnlFinish.ResumeLayout(false);
            this.pnlFinish.PerformLayout();
            ((ISupportInitialize)(this.lblMeasurementStep)).EndInit();
            ((ISupportInitialize)(this.lblDistance)).EndInit();
            ((ISupportInitialize)(this.numDistance)).EndInit();
            ((ISupportInitialize)(this.lblWidth)).EndInit();
            ((ISupportInitialize)(this.numWidth)).EndInit();
            ((ISupportInitialize)(this.btnAutoMeasure)).EndInit();
            this.pnlAnticipation.ResumeLayout(false);
            this.pnlAnticipation.PerformLayout();
            this.tlAnticipation.ResumeLayout(false);
            this.tlAnticipation.PerformLayout();
            ((ISupportInitialize)(this.lblRetraction)).EndInit();
            ((ISupportInitialize)(this.numRetraction)).EndInit();
            ((ISupportInitialize)(this.numExtension)).EndInit();
            ((ISupportInitialize)(this.lblExtension)).EndInit();
            this.pnlMaxSpeeds.ResumeLayout(false);
            this.pnlMaxSpeeds.PerformLayout();
            ((ISupportInitialize)(this.lblCaptUseBelowSpeed)).EndInit();
            ((ISupportInitialize)(this.lblCaptUseNever)).EndInit();
            ((ISupportInitialize)(this.lblCaptUseAlways)).EndInit();
            ((ISupportInitialize)(this.lblCaptApplyCurrentSpeed)).EndInit();
            this.tlCurrentSpeedAndSegments.ResumeLayout(false);
            this.tlCurrentSpeedAndSegments.PerformLayout();
            this.tlSegments.ResumeLayout(false);
            ((ISupportInitialize)(this.txtSegmentsExtended)).EndInit();
            ((ISupportInitialize)(this.lblCurrentSpeed)).EndInit();
            ((ISupportInitialize)(this.lblSpeedUnit)).EndInit();
            ((ISupportInitialize)(this.lblSpeedValue)).EndInit();
            ((ISupportInitialize)(this.lblSegmentsExtended)).EndInit();
            ((ISupportInitialize)(this.lblMaxSpeed9)).EndInit();
            ((ISupportInitialize)(this.numMaxSpeed9)).EndInit();
            ((ISupportInitialize)(this.lblMaxSpeed8)).EndInit();
            ((ISupportInitialize)(this.numMaxSpeed8)).EndInit();
            ((ISupportInitialize)(this.lblMaxSpeed7)).EndInit();
            ((ISupportInitialize)(this.numMaxSpeed7)).EndInit();
            ((ISupportInitialize)(this.lblMaxSpeed6)).EndInit();
            ((ISupportInitialize)(this.numMaxSpeed6)).EndInit();
            ((ISupportInitialize)(this.lblMaxSpeed5)).EndInit();
            ((ISupportInitialize)(this.numMaxSpeed5)).EndInit();
            ((ISupportInitialize)(this.lblMaxSpeed4)).EndInit();
            ((ISupportInitialize)(this.numMaxSpeed4)).EndInit();
            ((ISupportInitialize)(this.lblMaxSpeed3)).EndInit();
            ((ISupportInitialize)(this.numMaxSpeed3)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
