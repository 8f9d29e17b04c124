namespace TouchScreenCleaning
{
	partial class FormSettings
	{
		private System.ComponentModel.IContainer components;

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
			this.lblTitle = new PopupDialogLib.PTransLabelV2();
			this.sliderSeconds = new PopupDialogLib.ucHSlider();
			this.lblEchoTime = new PopupDialogLib.PTransLabelV2();
			this.ucTTInstructions = new PopupDialogLib.ucTableText();
			this.lblUnitsSeconds = new PopupDialogLib.PTransLabelV2();
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblEchoTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblUnitsSeconds)).BeginInit();
			this.SuspendLayout();
			// 
			// ucControlButtons
			// 
			this.ucControlButtons._ButtonGap = 10;
			this.ucControlButtons._ButtonSize = 85;
			this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)(187));
			this.ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.OK | PopupDialogLib.ControlButtons.Cancel;
			this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ucControlButtons.AutoSize = true;
			this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
			this.ucControlButtons.Location = new System.Drawing.Point(551, 590);
			this.ucControlButtons.Margin = new System.Windows.Forms.Padding(50, 40, 10, 10);
			this.ucControlButtons.Name = "ucControlButtons";
			this.ucControlButtons.Size = new System.Drawing.Size(194, 88);
			this.ucControlButtons.TabIndex = 3;
			this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
			// 
			// lblTitle
			// 
			this.lblTitle._AutoAdjustFontSize = false;
			this.lblTitle._LineSkip_em = 0.1F;
			this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.Black;
			this.lblTitle.Location = new System.Drawing.Point(12, 12);
			this.lblTitle.Margin = new System.Windows.Forms.Padding(12, 12, 15, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(731, 40);
			this.lblTitle.TabIndex = 4;
			this.lblTitle.TabStop = false;
			this.lblTitle.Text = "lblTitle";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// sliderSeconds
			// 
			this.sliderSeconds._FastStep = new decimal(new int[] { 5, 0, 0, 0 });
			this.sliderSeconds._LayoutVisibility = 0;
			this.sliderSeconds._NumberOfDecimals = ((uint)(0u));
			this.sliderSeconds._NumberStyle = 0;
			this.sliderSeconds._PinSliderWidth = false;
			this.sliderSeconds._ShowBounds = 0;
			this.sliderSeconds._SliderToUpDownGap = 30;
			this.sliderSeconds._SlowStep = new decimal(new int[] { 1, 0, 0, 0 });
			this.sliderSeconds.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.sliderSeconds.Location = new System.Drawing.Point(28, 504);
			this.sliderSeconds.Margin = new System.Windows.Forms.Padding(28, 6, 3, 0);
			this.sliderSeconds.MaxValue = new decimal(new int[] { 1200, 0, 0, 0 });
			this.sliderSeconds.MinimumSize = new System.Drawing.Size(600, 0);
			this.sliderSeconds.MinValue = new decimal(new int[] { 30, 0, 0, 0 });
			this.sliderSeconds.Name = "sliderSeconds";
			this.sliderSeconds.Size = new System.Drawing.Size(611, 44);
			this.sliderSeconds.TabIndex = 6;
			this.sliderSeconds.Value = new decimal(new int[] { 300, 0, 0, 0 });
			this.sliderSeconds.ValueChanged += new System.EventHandler(this.Event_sliderSeconds_ValueChanged);
			// 
			// lblEchoTime
			// 
			this.lblEchoTime._AutoAdjustFontSize = false;
			this.lblEchoTime._LineSkip_em = 0.1F;
			this.lblEchoTime.Location = new System.Drawing.Point(564, 475);
			this.lblEchoTime.Margin = new System.Windows.Forms.Padding(0, 14, 0, 0);
			this.lblEchoTime.Name = "lblEchoTime";
			this.lblEchoTime.Size = new System.Drawing.Size(155, 23);
			this.lblEchoTime.TabIndex = 7;
			this.lblEchoTime.TabStop = false;
			this.lblEchoTime.Text = "lblEchoTime";
			this.lblEchoTime.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// ucTTInstructions
			// 
			this.ucTTInstructions._CreateSuspended = 0;
			this.ucTTInstructions._ShowBorder = ((PopupDialogLib.ShowMode)(1));
			this.ucTTInstructions.AutoSize = true;
			this.ucTTInstructions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ucTTInstructions.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ucTTInstructions.Location = new System.Drawing.Point(28, 78);
			this.ucTTInstructions.Margin = new System.Windows.Forms.Padding(28, 28, 31, 0);
			this.ucTTInstructions.MaximumSize = new System.Drawing.Size(700, 0);
			this.ucTTInstructions.MinimumSize = new System.Drawing.Size(250, 250);
			this.ucTTInstructions.Name = "ucTTInstructions";
			this.ucTTInstructions.Size = new System.Drawing.Size(698, 383);
			this.ucTTInstructions.TabIndex = 8;
			// 
			// lblUnitsSeconds
			// 
			this.lblUnitsSeconds._AutoAdjustFontSize = false;
			this.lblUnitsSeconds._LineSkip_em = 0.1F;
			this.lblUnitsSeconds._UseEqualVerticalSpacing = true;
			this.lblUnitsSeconds.AutoSize = true;
			this.lblUnitsSeconds.Location = new System.Drawing.Point(645, 504);
			this.lblUnitsSeconds.Margin = new System.Windows.Forms.Padding(3, 0, 14, 0);
			this.lblUnitsSeconds.MinimumSize = new System.Drawing.Size(0, 44);
			this.lblUnitsSeconds.Name = "lblUnitsSeconds";
			this.lblUnitsSeconds.Padding = new System.Windows.Forms.Padding(0, 15, 0, 0);
			this.lblUnitsSeconds.Size = new System.Drawing.Size(87, 44);
			this.lblUnitsSeconds.TabIndex = 9;
			this.lblUnitsSeconds.TabStop = false;
			this.lblUnitsSeconds.Text = "`seconds";
			this.lblUnitsSeconds.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// FormSettings
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(755, 688);
			this.Controls.Add(this.lblEchoTime);
			this.Controls.Add(this.lblUnitsSeconds);
			this.Controls.Add(this.ucTTInstructions);
			this.Controls.Add(this.sliderSeconds);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.ucControlButtons);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "FormSettings";
			this.Text = "FormSettings";
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblEchoTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblUnitsSeconds)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
		private PopupDialogLib.PTransLabelV2 lblTitle;
		private PopupDialogLib.ucHSlider sliderSeconds;
		private PopupDialogLib.PTransLabelV2 lblEchoTime;
		private PopupDialogLib.ucTableText ucTTInstructions;
		private PopupDialogLib.PTransLabelV2 lblUnitsSeconds;
	}
}
