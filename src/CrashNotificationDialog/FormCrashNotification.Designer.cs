namespace CrashNotificationDialog
{
	partial class FormCrashNotification
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
        private PopupDialogLib.PTransLabelV2 lblTitle;
        private System.Windows.Forms.Timer tmrPoll;
		private PopupDialogLib.PTransTableLayoutPanel tlMain;
		private PopupDialogLib.PTransLabelV2 lblStatus0;
		private PopupDialogLib.PTransLabelV2 lblLane0;
		private PopupDialogLib.PTransLabelV2 lblCaptStatus;
		private PopupDialogLib.PTransLabelV2 lblCaptLane;
		private PopupDialogLib.PTransLabelV2 lblInstructions;
		private PopupDialogLib.PTransLabelV2 lblTime0;
		private PopupDialogLib.PTransLabelV2 lblCaptTime;
		private PopupDialogLib.PTransLabelV2 lblInfo;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
			this.lblTitle = new PopupDialogLib.PTransLabelV2();
			this.tmrPoll = new System.Windows.Forms.Timer(this.components);
			this.tlMain = new PopupDialogLib.PTransTableLayoutPanel();
			this.lblStatus0 = new PopupDialogLib.PTransLabelV2();
			this.lblLane0 = new PopupDialogLib.PTransLabelV2();
			this.lblCaptStatus = new PopupDialogLib.PTransLabelV2();
			this.lblCaptLane = new PopupDialogLib.PTransLabelV2();
			this.lblInstructions = new PopupDialogLib.PTransLabelV2();
			this.lblTime0 = new PopupDialogLib.PTransLabelV2();
			this.lblCaptTime = new PopupDialogLib.PTransLabelV2();
			this.lblInfo = new PopupDialogLib.PTransLabelV2();
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
			this.tlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblStatus0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblLane0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCaptStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCaptLane)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblInstructions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblTime0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCaptTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblInfo)).BeginInit();
			this.SuspendLayout();
			// 
			// ucControlButtons
			// 
			this.ucControlButtons._BackgroundMode = PopupDialogLib.BackgroundMode.Color3D;
			this.ucControlButtons._ButtonGap = 10;
			this.ucControlButtons._ButtonSize = 85;
			this.ucControlButtons._EnableButtons = PopupDialogLib.ControlButtons.ActivateDialog | PopupDialogLib.ControlButtons.CapturePrintScreen | PopupDialogLib.ControlButtons.ResetMinSize | PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.OK | PopupDialogLib.ControlButtons.Help;
			this.ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.CapturePrintScreen;
			this.ucControlButtons._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.ucControlButtons._UserPaint = false;
			this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ucControlButtons.AutoSize = true;
			this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
			this.ucControlButtons.Location = new System.Drawing.Point(564, 265);
			this.ucControlButtons.Margin = new System.Windows.Forms.Padding(50, 40, 12, 12);
			this.ucControlButtons.Name = "ucControlButtons";
			this.ucControlButtons.Size = new System.Drawing.Size(94, 88);
			this.ucControlButtons.TabIndex = 3;
			this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
			// 
			// lblTitle
			// 
			this.lblTitle._AutoAdjustFontSize = false;
			this.lblTitle._BackgroundMode = PopupDialogLib.BackgroundMode.Color3D;
			this.lblTitle._FontSizeAtWhichToUseRegularStyle_points = 8F;
			this.lblTitle._LineSkip_em = 0.1F;
			this.lblTitle._MinFontSize_points = 8F;
			this.lblTitle._PinTextLayout = false;
			this.lblTitle._ShowBorderOutline = PopupDialogLib.ShowMode.Invisible;
			this.lblTitle._ShowText = PopupDialogLib.ShowMode.Enabled;
			this.lblTitle._ShowTextOutline = PopupDialogLib.ShowMode.Invisible;
			this.lblTitle._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.lblTitle._UseEqualVerticalSpacing = false;
			this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold);
			this.lblTitle.ForeColor = System.Drawing.Color.DarkRed;
			this.lblTitle.Location = new System.Drawing.Point(12, 12);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(644, 40);
			this.lblTitle.TabIndex = 4;
			this.lblTitle.TabStop = false;
			this.lblTitle.Text = "lblTitle";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tmrPoll
			// 
			this.tmrPoll.Enabled = true;
			this.tmrPoll.Interval = 1000;
			this.tmrPoll.Tick += new System.EventHandler(this.Event_tmrPoll_Tick);
			// 
			// tlMain
			// 
			this.tlMain._BackgroundMode = PopupDialogLib.BackgroundMode.Color3D;
			this.tlMain._ShowBorder = PopupDialogLib.ShowMode.Invisible;
			this.tlMain.AutoSize = true;
			this.tlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlMain.ColumnCount = 5;
			this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
			this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
			this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlMain.Controls.Add(this.lblTime0, 4, 2);
			this.tlMain.Controls.Add(this.lblCaptTime, 4, 0);
			this.tlMain.Controls.Add(this.lblStatus0, 2, 2);
			this.tlMain.Controls.Add(this.lblLane0, 0, 2);
			this.tlMain.Controls.Add(this.lblCaptStatus, 2, 0);
			this.tlMain.Controls.Add(this.lblCaptLane, 0, 0);
			this.tlMain.Location = new System.Drawing.Point(61, 81);
			this.tlMain.Margin = new System.Windows.Forms.Padding(61, 61, 61, 0);
			this.tlMain.Name = "tlMain";
			this.tlMain.RowCount = 3;
			this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlMain.Size = new System.Drawing.Size(472, 64);
			this.tlMain.TabIndex = 5;
			// 
			// lblStatus0
			// 
			this.lblStatus0._AutoAdjustFontSize = false;
			this.lblStatus0._BackgroundMode = PopupDialogLib.BackgroundMode.Color3D;
			this.lblStatus0._FontSizeAtWhichToUseRegularStyle_points = 8F;
			this.lblStatus0._LineSkip_em = 0.1F;
			this.lblStatus0._MinFontSize_points = 8F;
			this.lblStatus0._PinTextLayout = false;
			this.lblStatus0._ShowBorderOutline = PopupDialogLib.ShowMode.Invisible;
			this.lblStatus0._ShowText = PopupDialogLib.ShowMode.Enabled;
			this.lblStatus0._ShowTextOutline = PopupDialogLib.ShowMode.Invisible;
			this.lblStatus0._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.lblStatus0._UseEqualVerticalSpacing = false;
			this.lblStatus0.AutoSize = true;
			this.lblStatus0.Location = new System.Drawing.Point(173, 47);
			this.lblStatus0.Name = "lblStatus0";
			this.lblStatus0.Size = new System.Drawing.Size(94, 14);
			this.lblStatus0.TabIndex = 8;
			this.lblStatus0.TabStop = false;
			this.lblStatus0.Text = "lblStatus0";
			this.lblStatus0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblLane0
			// 
			this.lblLane0._AutoAdjustFontSize = false;
			this.lblLane0._BackgroundMode = PopupDialogLib.BackgroundMode.Color3D;
			this.lblLane0._FontSizeAtWhichToUseRegularStyle_points = 8F;
			this.lblLane0._LineSkip_em = 0.1F;
			this.lblLane0._MinFontSize_points = 8F;
			this.lblLane0._PinTextLayout = false;
			this.lblLane0._ShowBorderOutline = PopupDialogLib.ShowMode.Invisible;
			this.lblLane0._ShowText = PopupDialogLib.ShowMode.Enabled;
			this.lblLane0._ShowTextOutline = PopupDialogLib.ShowMode.Invisible;
			this.lblLane0._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.lblLane0._UseEqualVerticalSpacing = false;
			this.lblLane0.AutoSize = true;
			this.lblLane0.Location = new System.Drawing.Point(3, 47);
			this.lblLane0.Name = "lblLane0";
			this.lblLane0.Size = new System.Drawing.Size(81, 14);
			this.lblLane0.TabIndex = 7;
			this.lblLane0.TabStop = false;
			this.lblLane0.Text = "lblLane0";
			this.lblLane0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCaptStatus
			// 
			this.lblCaptStatus._AutoAdjustFontSize = false;
			this.lblCaptStatus._BackgroundMode = PopupDialogLib.BackgroundMode.Color3D;
			this.lblCaptStatus._FontSizeAtWhichToUseRegularStyle_points = 8F;
			this.lblCaptStatus._LineSkip_em = 0.1F;
			this.lblCaptStatus._MinFontSize_points = 8F;
			this.lblCaptStatus._PinTextLayout = false;
			this.lblCaptStatus._ShowBorderOutline = PopupDialogLib.ShowMode.Invisible;
			this.lblCaptStatus._ShowText = PopupDialogLib.ShowMode.Enabled;
			this.lblCaptStatus._ShowTextOutline = PopupDialogLib.ShowMode.Invisible;
			this.lblCaptStatus._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.lblCaptStatus._UseEqualVerticalSpacing = false;
			this.lblCaptStatus.AutoSize = true;
			this.lblCaptStatus.Location = new System.Drawing.Point(173, 3);
			this.lblCaptStatus.Name = "lblCaptStatus";
			this.lblCaptStatus.Size = new System.Drawing.Size(126, 18);
			this.lblCaptStatus.TabIndex = 7;
			this.lblCaptStatus.TabStop = false;
			this.lblCaptStatus.Text = "lblCaptStatus";
			this.lblCaptStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCaptLane
			// 
			this.lblCaptLane._AutoAdjustFontSize = false;
			this.lblCaptLane._BackgroundMode = PopupDialogLib.BackgroundMode.Color3D;
			this.lblCaptLane._FontSizeAtWhichToUseRegularStyle_points = 8F;
			this.lblCaptLane._LineSkip_em = 0.1F;
			this.lblCaptLane._MinFontSize_points = 8F;
			this.lblCaptLane._PinTextLayout = false;
			this.lblCaptLane._ShowBorderOutline = PopupDialogLib.ShowMode.Invisible;
			this.lblCaptLane._ShowText = PopupDialogLib.ShowMode.Enabled;
			this.lblCaptLane._ShowTextOutline = PopupDialogLib.ShowMode.Invisible;
			this.lblCaptLane._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.lblCaptLane._UseEqualVerticalSpacing = false;
			this.lblCaptLane.AutoSize = true;
			this.lblCaptLane.Location = new System.Drawing.Point(3, 3);
			this.lblCaptLane.Name = "lblCaptLane";
			this.lblCaptLane.Size = new System.Drawing.Size(114, 18);
			this.lblCaptLane.TabIndex = 6;
			this.lblCaptLane.TabStop = false;
			this.lblCaptLane.Text = "lblCaptLane";
			this.lblCaptLane.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblInstructions
			// 
			this.lblInstructions._AutoAdjustFontSize = false;
			this.lblInstructions._BackgroundMode = PopupDialogLib.BackgroundMode.Color3D;
			this.lblInstructions._FontSizeAtWhichToUseRegularStyle_points = 8F;
			this.lblInstructions._LineSkip_em = 0.1F;
			this.lblInstructions._MinFontSize_points = 8F;
			this.lblInstructions._PinTextLayout = false;
			this.lblInstructions._ShowBorderOutline = PopupDialogLib.ShowMode.Invisible;
			this.lblInstructions._ShowText = PopupDialogLib.ShowMode.Enabled;
			this.lblInstructions._ShowTextOutline = PopupDialogLib.ShowMode.Invisible;
			this.lblInstructions._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.lblInstructions._UseEqualVerticalSpacing = false;
			this.lblInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lblInstructions.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold);
			this.lblInstructions.ForeColor = System.Drawing.Color.DarkOrange;
			this.lblInstructions.Location = new System.Drawing.Point(61, 208);
			this.lblInstructions.Margin = new System.Windows.Forms.Padding(61, 55, 3, 50);
			this.lblInstructions.Name = "lblInstructions";
			this.lblInstructions.Size = new System.Drawing.Size(491, 105);
			this.lblInstructions.TabIndex = 8;
			this.lblInstructions.TabStop = false;
			this.lblInstructions.Text = "lblInstructions";
			this.lblInstructions.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// lblTime0
			// 
			this.lblTime0._AutoAdjustFontSize = false;
			this.lblTime0._BackgroundMode = PopupDialogLib.BackgroundMode.Color3D;
			this.lblTime0._FontSizeAtWhichToUseRegularStyle_points = 8F;
			this.lblTime0._LineSkip_em = 0.1F;
			this.lblTime0._MinFontSize_points = 8F;
			this.lblTime0._PinTextLayout = false;
			this.lblTime0._ShowBorderOutline = PopupDialogLib.ShowMode.Invisible;
			this.lblTime0._ShowText = PopupDialogLib.ShowMode.Enabled;
			this.lblTime0._ShowTextOutline = PopupDialogLib.ShowMode.Invisible;
			this.lblTime0._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.lblTime0._UseEqualVerticalSpacing = false;
			this.lblTime0.AutoSize = true;
			this.lblTime0.Location = new System.Drawing.Point(355, 47);
			this.lblTime0.Name = "lblTime0";
			this.lblTime0.Size = new System.Drawing.Size(80, 14);
			this.lblTime0.TabIndex = 10;
			this.lblTime0.TabStop = false;
			this.lblTime0.Text = "lblTime0";
			this.lblTime0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCaptTime
			// 
			this.lblCaptTime._AutoAdjustFontSize = false;
			this.lblCaptTime._BackgroundMode = PopupDialogLib.BackgroundMode.Color3D;
			this.lblCaptTime._FontSizeAtWhichToUseRegularStyle_points = 8F;
			this.lblCaptTime._LineSkip_em = 0.1F;
			this.lblCaptTime._MinFontSize_points = 8F;
			this.lblCaptTime._PinTextLayout = false;
			this.lblCaptTime._ShowBorderOutline = PopupDialogLib.ShowMode.Invisible;
			this.lblCaptTime._ShowText = PopupDialogLib.ShowMode.Enabled;
			this.lblCaptTime._ShowTextOutline = PopupDialogLib.ShowMode.Invisible;
			this.lblCaptTime._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.lblCaptTime._UseEqualVerticalSpacing = false;
			this.lblCaptTime.AutoSize = true;
			this.lblCaptTime.Location = new System.Drawing.Point(355, 3);
			this.lblCaptTime.Name = "lblCaptTime";
			this.lblCaptTime.Size = new System.Drawing.Size(114, 18);
			this.lblCaptTime.TabIndex = 9;
			this.lblCaptTime.TabStop = false;
			this.lblCaptTime.Text = "lblCaptTime";
			this.lblCaptTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblInfo
			// 
			this.lblInfo._AutoAdjustFontSize = false;
			this.lblInfo._BackgroundMode = PopupDialogLib.BackgroundMode.Color3D;
			this.lblInfo._FontSizeAtWhichToUseRegularStyle_points = 8F;
			this.lblInfo._LineSkip_em = 0.1F;
			this.lblInfo._MinFontSize_points = 8F;
			this.lblInfo._PinTextLayout = false;
			this.lblInfo._ShowBorderOutline = PopupDialogLib.ShowMode.Invisible;
			this.lblInfo._ShowText = PopupDialogLib.ShowMode.Enabled;
			this.lblInfo._ShowTextOutline = PopupDialogLib.ShowMode.Invisible;
			this.lblInfo._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.lblInfo._UseEqualVerticalSpacing = false;
			this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblInfo.AutoSize = true;
			this.lblInfo.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
			this.lblInfo.Location = new System.Drawing.Point(35, 331);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(49, 11);
			this.lblInfo.TabIndex = 9;
			this.lblInfo.TabStop = false;
			this.lblInfo.Text = "lblInfo";
			this.lblInfo.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// FormCrashNotification
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(668, 363);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.lblInstructions);
			this.Controls.Add(this.tlMain);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.ucControlButtons);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold);
			this.Name = "FormCrashNotification";
			this.Text = "FormCrashNotification";
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
			this.tlMain.ResumeLayout(false);
			this.tlMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblStatus0)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblLane0)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCaptStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCaptLane)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblInstructions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblTime0)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCaptTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblInfo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
		#endregion
	}
}
