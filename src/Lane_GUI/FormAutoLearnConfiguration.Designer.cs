namespace Lane_GUI
{
	partial class FormAutoLearnConfiguration
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
			this.lblTitle = new PopupDialogLib.PTransLabelV2();
			this.chkAutoLearnEnabled = new PopupDialogLib.PTransCheckBoxV2();
			this.ucBitSetSelector = new PopupDialogLib.ucBitSetSelector();
			this.btnWhyDisabled = new PopupDialogLib.PTransTextButtonV3();
			this.lblStatus = new PopupDialogLib.PTransLabelV2();
			( (System.ComponentModel.ISupportInitialize) ( this.lblTitle ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize) ( this.ucBitSetSelector ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize) ( this.btnWhyDisabled ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize) ( this.lblStatus ) ).BeginInit();
			this.SuspendLayout();
			// 
			// ucControlButtons
			// 
			this.ucControlButtons._ButtonGap = 10;
			this.ucControlButtons._ButtonSize = 85;
			this.ucControlButtons._EnableButtons = ( (PopupDialogLib.ControlButtons) ( ( ( ( ( ( PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.Ok ) 
				| PopupDialogLib.ControlButtons.Reset ) 
				| PopupDialogLib.ControlButtons.Previous ) 
				| PopupDialogLib.ControlButtons.Help ) 
				| PopupDialogLib.ControlButtons.Close ) ) );
			this.ucControlButtons._ShowButtons = ( (PopupDialogLib.ControlButtons) ( ( ( PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.Ok ) 
				| PopupDialogLib.ControlButtons.Help ) ) );
			this.ucControlButtons.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.ucControlButtons.AutoSize = true;
			this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
			this.ucControlButtons.Location = new System.Drawing.Point( 353, 294 );
			this.ucControlButtons.Margin = new System.Windows.Forms.Padding( 50, 40, 12, 12 );
			this.ucControlButtons.Name = "ucControlButtons";
			this.ucControlButtons.Size = new System.Drawing.Size( 294, 88 );
			this.ucControlButtons.TabIndex = 3;
			this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>( this.Event_ucControlButtons_ButtonClicked );
			// 
			// lblTitle
			// 
			this.lblTitle._AutoAdjustFontSize = false;
			this.lblTitle._LineSkip_em = 0.1F;
			this.lblTitle.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.lblTitle.Font = new System.Drawing.Font( "Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.lblTitle.ForeColor = System.Drawing.Color.Black;
			this.lblTitle.Location = new System.Drawing.Point( 12, 12 );
			this.lblTitle.Margin = new System.Windows.Forms.Padding( 12, 12, 15, 0 );
			this.lblTitle.MaximumSize = new System.Drawing.Size( 633, 0 );
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Padding = new System.Windows.Forms.Padding( 10 );
			this.lblTitle.Size = new System.Drawing.Size( 633, 40 );
			this.lblTitle.TabIndex = 4;
			this.lblTitle.TabStop = false;
			this.lblTitle.Text = "lblTitle";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// chkAutoLearnEnabled
			// 
			this.chkAutoLearnEnabled._AutoAdjustFontSize = false;
			this.chkAutoLearnEnabled.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
			this.chkAutoLearnEnabled.Font = new System.Drawing.Font( "Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.chkAutoLearnEnabled.Location = new System.Drawing.Point( -10, 322 );
			this.chkAutoLearnEnabled.Margin = new System.Windows.Forms.Padding( 0, 10, 0, 0 );
			this.chkAutoLearnEnabled.Name = "chkAutoLearnEnabled";
			this.chkAutoLearnEnabled.Size = new System.Drawing.Size( 296, 43 );
			this.chkAutoLearnEnabled.TabIndex = 28;
			this.chkAutoLearnEnabled.Text = "`unused-chkAutoLearnEnabled";
			this.chkAutoLearnEnabled.Visible = false;
			this.chkAutoLearnEnabled.CheckedChanged += new System.EventHandler( this.Event_chkAutoLearnEnabled_CheckedChanged );
			// 
			// ucBitSetSelector
			// 
			this.ucBitSetSelector._KeepValueSetOnSingleBitMask = true;
			this.ucBitSetSelector.AutoSize = true;
			this.ucBitSetSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ucBitSetSelector.Font = new System.Drawing.Font( "Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.ucBitSetSelector.Location = new System.Drawing.Point( 90, 76 );
			this.ucBitSetSelector.Margin = new System.Windows.Forms.Padding( 20, 24, 3, 0 );
			this.ucBitSetSelector.Name = "ucBitSetSelector";
			this.ucBitSetSelector.Size = new System.Drawing.Size( 509, 149 );
			this.ucBitSetSelector.TabIndex = 27;
			this.ucBitSetSelector.ValueChanged += new System.EventHandler<PopupDialogLib.ucBitSetSelector.ValueChangedEventArgs>( this.Event_ucBitSetSelector_ValueChanged );
			// 
			// btnWhyDisabled
			// 
			this.btnWhyDisabled._UnpressedText = "`*Why Disabled?";
			this.btnWhyDisabled.AutoSize = true;
			this.btnWhyDisabled.Font = new System.Drawing.Font( "Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.btnWhyDisabled.Location = new System.Drawing.Point( 90, 250 );
			this.btnWhyDisabled.Margin = new System.Windows.Forms.Padding( 0, 25, 0, 0 );
			this.btnWhyDisabled.Name = "btnWhyDisabled";
			this.btnWhyDisabled.Padding = new System.Windows.Forms.Padding( 10 );
			this.btnWhyDisabled.Size = new System.Drawing.Size( 193, 47 );
			this.btnWhyDisabled.TabIndex = 29;
			this.btnWhyDisabled.Click += new System.EventHandler( this.Event_btnWhyDisabled_Click );
			// 
			// lblStatus
			// 
			this.lblStatus._AutoAdjustFontSize = true;
			this.lblStatus._LineSkip_em = 0.1F;
			this.lblStatus._ShowBorderOutline = PopupDialogLib.ShowMode.Always;
			this.lblStatus.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
			this.lblStatus.ForeColor = System.Drawing.Color.Red;
			this.lblStatus.Location = new System.Drawing.Point( 31, 238 );
			this.lblStatus.Margin = new System.Windows.Forms.Padding( 3, 20, 3, 8 );
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size( 597, 50 );
			this.lblStatus.TabIndex = 30;
			this.lblStatus.TabStop = false;
			this.lblStatus.Text = "lblStatus";
			this.lblStatus.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.lblStatus.Visible = false;
			// 
			// FormAutoLearnConfiguration
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size( 657, 392 );
			this.Controls.Add( this.btnWhyDisabled );
			this.Controls.Add( this.chkAutoLearnEnabled );
			this.Controls.Add( this.ucBitSetSelector );
			this.Controls.Add( this.lblTitle );
			this.Controls.Add( this.ucControlButtons );
			this.Controls.Add( this.lblStatus );
			this.Font = new System.Drawing.Font( "Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold );
			this.Name = "FormAutoLearnConfiguration";
			this.Text = "FormAutoLearnConfiguration";
			( (System.ComponentModel.ISupportInitialize) ( this.lblTitle ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize) ( this.ucBitSetSelector ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize) ( this.btnWhyDisabled ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize) ( this.lblStatus ) ).EndInit();
			this.ResumeLayout( false );
			this.PerformLayout();

		}

		#endregion

		private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
		private PopupDialogLib.PTransLabelV2 lblTitle;
		private PopupDialogLib.PTransCheckBoxV2 chkAutoLearnEnabled;
		private PopupDialogLib.ucBitSetSelector ucBitSetSelector;
		private PopupDialogLib.PTransTextButtonV3 btnWhyDisabled;
		private PopupDialogLib.PTransLabelV2 lblStatus;
	}
}
