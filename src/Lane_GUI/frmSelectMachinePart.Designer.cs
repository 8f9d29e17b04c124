namespace Lane_GUI
{
	partial class frmSelectMachinePart
	{
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectMachinePart));
			this.lblTitle = new PopupDialogLib.PTransLabelV2();
			this.groupSingleMachinePart = new PopupDialogLib.PTransGroupBox();
			this.tlSingleMP = new PopupDialogLib.PTransTableLayoutPanel();
			this.lblStatusMP = new PopupDialogLib.PTransLabelV2();
			this.btnMPSingle = new PopupDialogLib.PTransTextButtonV2();
			this.lblMPSet_Single = new PopupDialogLib.PTransLabelV2();
			this.lblMPRange = new PopupDialogLib.PTransLabelV2();
			this.cmbMachinePart = new PopupDialogLib.PTransComboBox();
			this.txtMachinePartNums = new PopupDialogLib.ucValidatedNumberEntry();
			this.keypad = new PopupDialogLib.KeypadControl();
			this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
			this.groupSingleMachinePart.SuspendLayout();
			this.tlSingleMP.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblStatusMP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnMPSingle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblMPSet_Single)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblMPRange)).BeginInit();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle._AutoAdjustFontSize = false;
			this.lblTitle._LineSkip_em = 0.1F;
			this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(12, 12);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(888, 36);
			this.lblTitle.TabIndex = 26;
			this.lblTitle.TabStop = false;
			this.lblTitle.Text = "lblTitle";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupSingleMachinePart
			// 
			this.groupSingleMachinePart.AutoSize = true;
			this.groupSingleMachinePart.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.blue_2;
			this.groupSingleMachinePart.Controls.Add(this.tlSingleMP);
			this.groupSingleMachinePart.Location = new System.Drawing.Point(22, 116);
			this.groupSingleMachinePart.Name = "groupSingleMachinePart";
			this.groupSingleMachinePart.Size = new System.Drawing.Size(458, 223);
			this.groupSingleMachinePart.TabIndex = 27;
			// 
			// tlSingleMP
			// 
			this.tlSingleMP._BackgroundMode = PopupDialogLib.BackgroundMode.Default;
			this.tlSingleMP._BorderColor = System.Drawing.Color.Empty;
			this.tlSingleMP.AutoSize = true;
			this.tlSingleMP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlSingleMP.ColumnCount = 2;
			this.tlSingleMP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlSingleMP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlSingleMP.Controls.Add(this.lblStatusMP, 0, 4);
			this.tlSingleMP.Controls.Add(this.btnMPSingle, 1, 2);
			this.tlSingleMP.Controls.Add(this.lblMPSet_Single, 0, 2);
			this.tlSingleMP.Controls.Add(this.lblMPRange, 1, 1);
			this.tlSingleMP.Controls.Add(this.cmbMachinePart, 0, 0);
			this.tlSingleMP.Controls.Add(this.txtMachinePartNums, 0, 1);
			this.tlSingleMP.Location = new System.Drawing.Point(12, 12);
			this.tlSingleMP.Margin = new System.Windows.Forms.Padding(12, 12, 15, 15);
			this.tlSingleMP.Name = "tlSingleMP";
			this.tlSingleMP.RowCount = 5;
			this.tlSingleMP.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlSingleMP.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlSingleMP.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlSingleMP.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlSingleMP.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlSingleMP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlSingleMP.Size = new System.Drawing.Size(417, 170);
			this.tlSingleMP.TabIndex = 26;
			// 
			// lblStatusMP
			// 
			this.lblStatusMP._AutoAdjustFontSize = true;
			this.lblStatusMP._LineSkip_em = 0.1F;
			this.lblStatusMP._ShowText = PopupDialogLib.ShowMode.Default;
			this.lblStatusMP.AutoSize = true;
			this.tlSingleMP.SetColumnSpan(this.lblStatusMP, 2);
			this.lblStatusMP.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStatusMP.ForeColor = System.Drawing.Color.OrangeRed;
			this.lblStatusMP.Location = new System.Drawing.Point(0, 150);
			this.lblStatusMP.Margin = new System.Windows.Forms.Padding(0);
			this.lblStatusMP.MaximumSize = new System.Drawing.Size(700, 40);
			this.lblStatusMP.MinimumSize = new System.Drawing.Size(0, 20);
			this.lblStatusMP.Name = "lblStatusMP";
			this.lblStatusMP.Size = new System.Drawing.Size(124, 20);
			this.lblStatusMP.TabIndex = 30;
			this.lblStatusMP.TabStop = false;
			this.lblStatusMP.Text = "lblStatusMP";
			this.lblStatusMP.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// btnMPSingle
			// 
			this.btnMPSingle._UnpressedText = "btnMPSingle";
			this.btnMPSingle.AutoSize = true;
			this.btnMPSingle.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btnMPSingle.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnMPSingle.Location = new System.Drawing.Point(257, 103);
			this.btnMPSingle.Margin = new System.Windows.Forms.Padding(10, 5, 0, 0);
			this.btnMPSingle.MaximumSize = new System.Drawing.Size(0, 47);
			this.btnMPSingle.MinimumSize = new System.Drawing.Size(160, 47);
			this.btnMPSingle.Name = "btnMPSingle";
			this.btnMPSingle.Padding = new System.Windows.Forms.Padding(14);
			this.btnMPSingle.Size = new System.Drawing.Size(160, 47);
			this.btnMPSingle.TabIndex = 25;
			this.btnMPSingle.Click += new System.EventHandler(this.Event_btnMPSingle_Click);
			// 
			// lblMPSet_Single
			// 
			this.lblMPSet_Single._AutoAdjustFontSize = false;
			this.lblMPSet_Single._LineSkip_em = 0.1F;
			this.lblMPSet_Single.AutoSize = true;
			this.lblMPSet_Single.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMPSet_Single.Location = new System.Drawing.Point(0, 106);
			this.lblMPSet_Single.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
			this.lblMPSet_Single.MinimumSize = new System.Drawing.Size(247, 36);
			this.lblMPSet_Single.Name = "lblMPSet_Single";
			this.lblMPSet_Single.Size = new System.Drawing.Size(247, 36);
			this.lblMPSet_Single.TabIndex = 28;
			this.lblMPSet_Single.TabStop = false;
			this.lblMPSet_Single.Text = "lblMPSet_Single";
			this.lblMPSet_Single.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblMPRange
			// 
			this.lblMPRange._AutoAdjustFontSize = false;
			this.lblMPRange._LineSkip_em = 0.1F;
			this.lblMPRange.AutoSize = true;
			this.lblMPRange.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMPRange.Location = new System.Drawing.Point(257, 51);
			this.lblMPRange.Margin = new System.Windows.Forms.Padding(10, 5, 0, 0);
			this.lblMPRange.MinimumSize = new System.Drawing.Size(160, 47);
			this.lblMPRange.Name = "lblMPRange";
			this.lblMPRange.Size = new System.Drawing.Size(160, 47);
			this.lblMPRange.TabIndex = 24;
			this.lblMPRange.TabStop = false;
			this.lblMPRange.Text = "lblMPRange";
			this.lblMPRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbMachinePart
			// 
			this.cmbMachinePart._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.ToMinimumSize;
			this.cmbMachinePart._BackgroundMode = PopupDialogLib.BackgroundMode.Default;
			this.cmbMachinePart._ShowText = PopupDialogLib.ShowMode.Default;
			this.tlSingleMP.SetColumnSpan(this.cmbMachinePart, 2);
			this.cmbMachinePart.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbMachinePart.Location = new System.Drawing.Point(3, 3);
			this.cmbMachinePart.MinimumSize = new System.Drawing.Size(300, 40);
			this.cmbMachinePart.Name = "cmbMachinePart";
			this.cmbMachinePart.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
			this.cmbMachinePart.SelectedIndex = -1;
			this.cmbMachinePart.SelectedItem = null;
			this.cmbMachinePart.Size = new System.Drawing.Size(300, 40);
			this.cmbMachinePart.TabIndex = 0;
			this.cmbMachinePart.Text = "cmbMachinePart";
			this.cmbMachinePart.SelectedIndexChanged += new System.EventHandler(this.Event_cmbMachinePart_SelectedIndexChanged);
			// 
			// txtMachinePartNums
			// 
			this.txtMachinePartNums._InputText = "txtInput";
			this.txtMachinePartNums._Max = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.txtMachinePartNums._Min = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.txtMachinePartNums._NumberStyle = Misc.GUI.BasicNumberStyle.Decimal;
			this.txtMachinePartNums._NumberType = Misc.Text.SelectableNumberType.IntegerPositiveNonZero;
			this.txtMachinePartNums._SelectAllOnNextClick = true;
			this.txtMachinePartNums._ShowInfoToolTip = true;
			this.txtMachinePartNums.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMachinePartNums.Location = new System.Drawing.Point(0, 54);
			this.txtMachinePartNums.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
			this.txtMachinePartNums.Name = "txtMachinePartNums";
			this.txtMachinePartNums.Size = new System.Drawing.Size(247, 36);
			this.txtMachinePartNums.TabIndex = 23;
			this.txtMachinePartNums.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			// 
			// keypad
			// 
			this.keypad._BackColor = PopupDialogLib.PTransGroupBox.BackColors.blue_2;
			this.keypad._ClearKeyIsCancel = false;
			this.keypad._NumberStyle = Misc.GUI.BasicNumberStyle.Integer;
			this.keypad._OffsetX = 14;
			this.keypad._OffsetY = 33;
			this.keypad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.keypad.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.blue_2;
			this.keypad.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keypad.BackgroundImage")));
			this.keypad.ClearSelected = false;
			this.keypad.Location = new System.Drawing.Point(570, 54);
			this.keypad.Name = "keypad";
			this.keypad.Size = new System.Drawing.Size(316, 355);
			this.keypad.TabIndex = 28;
			this.keypad.TargetControl = null;
			// 
			// ucControlButtons
			// 
			this.ucControlButtons._ButtonGap = 10;
			this.ucControlButtons._ButtonSize = 85;
			this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)((((((PopupDialogLib.ControlButtons.btnCANCEL | PopupDialogLib.ControlButtons.btnDEFAULT) | PopupDialogLib.ControlButtons.btnHELP) | PopupDialogLib.ControlButtons.btnEDIT) | PopupDialogLib.ControlButtons.btnOPTIONS) | PopupDialogLib.ControlButtons.btnLAST)));
			this.ucControlButtons._ShowButtons = ((PopupDialogLib.ControlButtons)((PopupDialogLib.ControlButtons.btnDEFAULT | PopupDialogLib.ControlButtons.btnCANCEL)));
			this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ucControlButtons.AutoSize = true;
			this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
			this.ucControlButtons.Location = new System.Drawing.Point(706, 429);
			this.ucControlButtons.Name = "ucControlButtons";
			this.ucControlButtons.Size = new System.Drawing.Size(194, 88);
			this.ucControlButtons.TabIndex = 44;
			this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
			// 
			// frmSelectMachinePart
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(912, 524);
			this.Controls.Add(this.ucControlButtons);
			this.Controls.Add(this.keypad);
			this.Controls.Add(this.groupSingleMachinePart);
			this.Controls.Add(this.lblTitle);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "frmSelectMachinePart";
			this.Text = "frmSelectMachinePart";
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
			this.groupSingleMachinePart.ResumeLayout(false);
			this.groupSingleMachinePart.PerformLayout();
			this.tlSingleMP.ResumeLayout(false);
			this.tlSingleMP.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblStatusMP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnMPSingle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblMPSet_Single)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblMPRange)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
