namespace Lane_GUI
{
    public partial class FormOPCTests : PopupDialogLib.PShadowForm
    {
        System.ComponentModel.IContainer components;
        PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.ucControlButtons=new PopupDialogLib.ucTransControlButtonStrip ();
            this.lblTitle=new PopupDialogLib.PTransLabelV2 ();
            this.chkUseQueuedRequests=new PopupDialogLib.PTransCheckBoxV2 ();
            this.chkPreEmptTestInProgress=new PopupDialogLib.PTransCheckBoxV2 ();
            this.sliderThreadCount=new PopupDialogLib.ucHSlider ();
            this.btnRun=new PopupDialogLib.PTransTextButtonV2 ();
            this.lblThreadCount=new PopupDialogLib.PTransLabelV2 ();
            this.lblStepsPerProfileRun=new PopupDialogLib.PTransLabelV2 ();
            this.sliderStepsPerProfileRun=new PopupDialogLib.ucHSlider ();
            this.sliderProfileRuns=new PopupDialogLib.ucHSlider ();
            this.lblProfileRuns=new PopupDialogLib.PTransLabelV2 ();
            this.btnCancel=new PopupDialogLib.PTransTextButtonV2 ();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRun)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblThreadCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStepsPerProfileRun)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblProfileRuns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._ButtonGap=10;
            this.ucControlButtons._ButtonSize=85;
            this.ucControlButtons._EnableButtons=((PopupDialogLib.ControlButtons)(187));
            this.ucControlButtons._ShowButtons=((PopupDialogLib.ControlButtons)(2));
            this.ucControlButtons.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize=true;
            this.ucControlButtons.AutoSizeMode=System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor=System.Drawing.Color.Transparent;
            this.ucControlButtons.Location=new System.Drawing.Point(767, 570);
            this.ucControlButtons.Margin=new System.Windows.Forms.Padding(50, 40, 12, 12);
            this.ucControlButtons.Name="ucControlButtons";
            this.ucControlButtons.Size=new System.Drawing.Size(94, 88);
            this.ucControlButtons.TabIndex=3;
            this.ucControlButtons.ButtonClicked+=new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize=false;
            this.lblTitle._LineSkip_em=0.1F;
            this.lblTitle.Anchor=((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Font=new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor=System.Drawing.Color.Black;
            this.lblTitle.Location=new System.Drawing.Point(12, 12);
            this.lblTitle.Name="lblTitle";
            this.lblTitle.Size=new System.Drawing.Size(847, 40);
            this.lblTitle.TabIndex=4;
            this.lblTitle.TabStop=false;
            this.lblTitle.Text="lblTitle";
            this.lblTitle.TextAlign=System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkUseQueuedRequests
            // 
            this.chkUseQueuedRequests._AutoAdjustFontSize=false;
            this.chkUseQueuedRequests.Font=new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkUseQueuedRequests.Location=new System.Drawing.Point(82, 89);
            this.chkUseQueuedRequests.Name="chkUseQueuedRequests";
            this.chkUseQueuedRequests.Size=new System.Drawing.Size(249, 43);
            this.chkUseQueuedRequests.TabIndex=5;
            this.chkUseQueuedRequests.Text="chkUseQueuedRequests";
            // 
            // chkPreEmptTestInProgress
            // 
            this.chkPreEmptTestInProgress._AutoAdjustFontSize=false;
            this.chkPreEmptTestInProgress.Font=new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkPreEmptTestInProgress.Location=new System.Drawing.Point(82, 176);
            this.chkPreEmptTestInProgress.Name="chkPreEmptTestInProgress";
            this.chkPreEmptTestInProgress.Size=new System.Drawing.Size(268, 43);
            this.chkPreEmptTestInProgress.TabIndex=6;
            this.chkPreEmptTestInProgress.Text="chkPreEmptTestInProgress";
            // 
            // sliderThreadCount
            // 
            this.sliderThreadCount._FastStep=(new decimal(new int[] {
                    5,
                    0,
                    0,
                    0}));
            this.sliderThreadCount._LayoutVisibility=PopupDialogLib.LayoutVisibility.All;
            this.sliderThreadCount._NumberOfDecimals=((uint)(0u));
            this.sliderThreadCount._NumberStyle=Misc.GUI.BasicNumberStyle.SignedInteger;
            this.sliderThreadCount._PinSliderWidth=false;
            this.sliderThreadCount._ShowBounds=PopupDialogLib.ShowMode.All;
            this.sliderThreadCount._SliderToUpDownGap=30;
            this.sliderThreadCount._SlowStep=(new decimal(new int[] {
                    1,
                    0,
                    0,
                    0}));
            this.sliderThreadCount.Font=new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sliderThreadCount.Location=new System.Drawing.Point(82, 268);
            this.sliderThreadCount.MaxValue=(new decimal(new int[] {
                    100,
                    0,
                    0,
                    0}));
            this.sliderThreadCount.MinValue=(new decimal(new int[] {
                    1,
                    0,
                    0,
                    0}));
            this.sliderThreadCount.Name="sliderThreadCount";
            this.sliderThreadCount.Size=new System.Drawing.Size(670, 43);
            this.sliderThreadCount.TabIndex=7;
            this.sliderThreadCount.Value=(new decimal(new int[] {
                    100,
                    0,
                    0,
                    0}));
            // 
            // btnRun
            // 
            this.btnRun._UnpressedText="btnRun";
            this.btnRun.Font=new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRun.Location=new System.Drawing.Point(82, 559);
            this.btnRun.Name="btnRun";
            this.btnRun.Padding=new System.Windows.Forms.Padding(14);
            this.btnRun.Size=new System.Drawing.Size(132, 47);
            this.btnRun.TabIndex=8;
            this.btnRun.Click+=new System.EventHandler(this.Event_btnRun_Click);
            // 
            // lblThreadCount
            // 
            this.lblThreadCount._AutoAdjustFontSize=false;
            this.lblThreadCount._LineSkip_em=0.1F;
            this.lblThreadCount.AutoSize=true;
            this.lblThreadCount.Location=new System.Drawing.Point(41, 251);
            this.lblThreadCount.Name="lblThreadCount";
            this.lblThreadCount.Size=new System.Drawing.Size(120, 11);
            this.lblThreadCount.TabIndex=9;
            this.lblThreadCount.TabStop=false;
            this.lblThreadCount.Text="lblThreadCount";
            this.lblThreadCount.TextAlign=System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblStepsPerProfileRun
            // 
            this.lblStepsPerProfileRun._AutoAdjustFontSize=false;
            this.lblStepsPerProfileRun._LineSkip_em=0.1F;
            this.lblStepsPerProfileRun.AutoSize=true;
            this.lblStepsPerProfileRun.Location=new System.Drawing.Point(38, 337);
            this.lblStepsPerProfileRun.Name="lblStepsPerProfileRun";
            this.lblStepsPerProfileRun.Size=new System.Drawing.Size(171, 14);
            this.lblStepsPerProfileRun.TabIndex=11;
            this.lblStepsPerProfileRun.TabStop=false;
            this.lblStepsPerProfileRun.Text="lblStepsPerProfileRun";
            this.lblStepsPerProfileRun.TextAlign=System.Drawing.ContentAlignment.TopLeft;
            // 
            // sliderStepsPerProfileRun
            // 
            this.sliderStepsPerProfileRun._FastStep=(new decimal(new int[] {
                    5,
                    0,
                    0,
                    0}));
            this.sliderStepsPerProfileRun._LayoutVisibility=PopupDialogLib.LayoutVisibility.All;
            this.sliderStepsPerProfileRun._NumberOfDecimals=((uint)(0u));
            this.sliderStepsPerProfileRun._NumberStyle=Misc.GUI.BasicNumberStyle.SignedInteger;
            this.sliderStepsPerProfileRun._PinSliderWidth=false;
            this.sliderStepsPerProfileRun._ShowBounds=PopupDialogLib.ShowMode.All;
            this.sliderStepsPerProfileRun._SliderToUpDownGap=30;
            this.sliderStepsPerProfileRun._SlowStep=(new decimal(new int[] {
                    1,
                    0,
                    0,
                    0}));
            this.sliderStepsPerProfileRun.Font=new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sliderStepsPerProfileRun.Location=new System.Drawing.Point(82, 357);
            this.sliderStepsPerProfileRun.MaxValue=(new decimal(new int[] {
                    1000000,
                    0,
                    0,
                    0}));
            this.sliderStepsPerProfileRun.MinValue=(new decimal(new int[] {
                    1000,
                    0,
                    0,
                    0}));
            this.sliderStepsPerProfileRun.Name="sliderStepsPerProfileRun";
            this.sliderStepsPerProfileRun.Size=new System.Drawing.Size(726, 43);
            this.sliderStepsPerProfileRun.TabIndex=10;
            this.sliderStepsPerProfileRun.Value=(new decimal(new int[] {
                    10000,
                    0,
                    0,
                    0}));
            // 
            // sliderProfileRuns
            // 
            this.sliderProfileRuns._FastStep=(new decimal(new int[] {
                    5,
                    0,
                    0,
                    0}));
            this.sliderProfileRuns._LayoutVisibility=PopupDialogLib.LayoutVisibility.All;
            this.sliderProfileRuns._NumberOfDecimals=((uint)(0u));
            this.sliderProfileRuns._NumberStyle=Misc.GUI.BasicNumberStyle.SignedInteger;
            this.sliderProfileRuns._PinSliderWidth=false;
            this.sliderProfileRuns._ShowBounds=PopupDialogLib.ShowMode.All;
            this.sliderProfileRuns._SliderToUpDownGap=30;
            this.sliderProfileRuns._SlowStep=(new decimal(new int[] {
                    1,
                    0,
                    0,
                    0}));
            this.sliderProfileRuns.Font=new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sliderProfileRuns.Location=new System.Drawing.Point(82, 450);
            this.sliderProfileRuns.MaxValue=(new decimal(new int[] {
                    10,
                    0,
                    0,
                    0}));
            this.sliderProfileRuns.MinValue=(new decimal(new int[] {
                    0,
                    0,
                    0,
                    0}));
            this.sliderProfileRuns.Name="sliderProfileRuns";
            this.sliderProfileRuns.Size=new System.Drawing.Size(660, 43);
            this.sliderProfileRuns.TabIndex=12;
            this.sliderProfileRuns.Value=(new decimal(new int[] {
                    2,
                    0,
                    0,
                    0}));
            // 
            // lblProfileRuns
            // 
            this.lblProfileRuns._AutoAdjustFontSize=false;
            this.lblProfileRuns._LineSkip_em=0.1F;
            this.lblProfileRuns.AutoSize=true;
            this.lblProfileRuns.Location=new System.Drawing.Point(41, 430);
            this.lblProfileRuns.Name="lblProfileRuns";
            this.lblProfileRuns.Size=new System.Drawing.Size(109, 11);
            this.lblProfileRuns.TabIndex=13;
            this.lblProfileRuns.TabStop=false;
            this.lblProfileRuns.Text="lblProfileRuns";
            this.lblProfileRuns.TextAlign=System.Drawing.ContentAlignment.TopLeft;
            // 
            // btnCancel
            // 
            this.btnCancel._UnpressedText="btnCancel";
            this.btnCancel.Font=new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location=new System.Drawing.Point(286, 559);
            this.btnCancel.Name="btnCancel";
            this.btnCancel.Padding=new System.Windows.Forms.Padding(14);
            this.btnCancel.Size=new System.Drawing.Size(132, 47);
            this.btnCancel.TabIndex=14;
            this.btnCancel.Click+=new System.EventHandler(this.Event_btnCancel_Click);
            // 
            // FormOPCTests
            // 
            this.ClientSize=new System.Drawing.Size(871, 668);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblProfileRuns);
            this.Controls.Add(this.sliderProfileRuns);
            this.Controls.Add(this.lblStepsPerProfileRun);
            this.Controls.Add(this.sliderStepsPerProfileRun);
            this.Controls.Add(this.lblThreadCount);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.sliderThreadCount);
            this.Controls.Add(this.chkPreEmptTestInProgress);
            this.Controls.Add(this.chkUseQueuedRequests);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ucControlButtons);
            this.Font=new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name="FormOPCTests";
            this.Text="FormOPCTests";
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRun)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblThreadCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStepsPerProfileRun)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblProfileRuns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        PopupDialogLib.PTransLabelV2 lblTitle;
        PopupDialogLib.PTransCheckBoxV2 chkUseQueuedRequests;
        PopupDialogLib.PTransCheckBoxV2 chkPreEmptTestInProgress;
        PopupDialogLib.ucHSlider sliderThreadCount;
        PopupDialogLib.PTransTextButtonV2 btnRun;
        PopupDialogLib.PTransLabelV2 lblThreadCount;
        PopupDialogLib.PTransLabelV2 lblStepsPerProfileRun;
        PopupDialogLib.ucHSlider sliderStepsPerProfileRun;
        PopupDialogLib.ucHSlider sliderProfileRuns;
        PopupDialogLib.PTransLabelV2 lblProfileRuns;
        PopupDialogLib.PTransTextButtonV2 btnCancel;
    }
}
