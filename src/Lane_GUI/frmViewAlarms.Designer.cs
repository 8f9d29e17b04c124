using PopupDialogLib;
namespace Lane_GUI
{
	public partial class frmViewAlarms
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose (bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent ()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmViewAlarms));
			this.groupLane = new PopupDialogLib.PTransGroupBox();
			this.tlLaneAlarms = new PopupDialogLib.PTransTableLayoutPanel();
			this.ledLane0 = new PopupDialogLib.LEDV2();
			this.btnClearLane0 = new PopupDialogLib.PTransTextButtonV2();
			this.groupSelectedSensor = new PopupDialogLib.PTransGroupBox();
			this.tlSelectedSensorAlarms = new PopupDialogLib.PTransTableLayoutPanel();
			this.panelCmbSensor = new PopupDialogLib.PTransPanel();
			this.cmbSensor = new PopupDialogLib.PTransComboBox();
			this.btnClearSensor0 = new PopupDialogLib.PTransTextButtonV2();
			this.ledSelectedSensor0 = new PopupDialogLib.LEDV2();
			this.hlpInfo = new PopupDialogLib.PTransHelpBoxV2();
			this.btnClearAll = new PopupDialogLib.PTransTextButtonV2();
			this.groupSensors = new PopupDialogLib.PTransGroupBox();
			this.ledSensor0 = new PopupDialogLib.LEDV2();
			this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
			this.lblTitle = new PopupDialogLib.PTransLabelV2();
			this.tlMain = new PopupDialogLib.PTransTableLayoutPanel();
			this.groupLane.SuspendLayout();
			this.tlLaneAlarms.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnClearLane0)).BeginInit();
			this.groupSelectedSensor.SuspendLayout();
			this.tlSelectedSensorAlarms.SuspendLayout();
			this.panelCmbSensor.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnClearSensor0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnClearAll)).BeginInit();
			this.groupSensors.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
			this.tlMain.SuspendLayout();
			this.SuspendLayout();
			//
			// groupLane
			//
			this.groupLane.AutoSize = true;
			this.groupLane.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupLane.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.None;
			this.groupLane.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupLane.BackgroundImage")));
			this.groupLane.Controls.Add(this.tlLaneAlarms);
			this.groupLane.Location = new System.Drawing.Point(0, 249);
			this.groupLane.Margin = new System.Windows.Forms.Padding(0);
			this.groupLane.Name = "groupLane";
			this.groupLane.Size = new System.Drawing.Size(434, 108);
			this.groupLane.TabIndex = 6;
			//
			// tlLaneAlarms
			//
			this.tlLaneAlarms.AutoSize = true;
			this.tlLaneAlarms.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlLaneAlarms.ColumnCount = 2;
			this.tlLaneAlarms.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlLaneAlarms.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlLaneAlarms.Controls.Add(this.ledLane0, 0, 0);
			this.tlLaneAlarms.Controls.Add(this.btnClearLane0, 1, 0);
			this.tlLaneAlarms.Location = new System.Drawing.Point(19, 19);
			this.tlLaneAlarms.Margin = new System.Windows.Forms.Padding(19, 19, 22, 22);
			this.tlLaneAlarms.Name = "tlLaneAlarms";
			this.tlLaneAlarms.RowCount = 1;
			this.tlLaneAlarms.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlLaneAlarms.Size = new System.Drawing.Size(393, 67);
			this.tlLaneAlarms.TabIndex = 6;
			//
			// ledLane0
			//
			this.ledLane0._AutoAdjustFontSize = true;
			this.ledLane0._Color = PopupDialogLib.LED.LEDColor.Red;
			this.ledLane0._LEDCursor = System.Windows.Forms.Cursors.Hand;
			this.ledLane0._LEDToTextHGap = 10;
			this.ledLane0._LEDToTextVGap = 0;
			this.ledLane0._Lit = false;
			this.ledLane0._Selected = false;
			this.ledLane0._ShowBounds = PopupDialogLib.ShowMode.Never;
			this.ledLane0._TextPadding = new System.Windows.Forms.Padding(0);
			this.ledLane0._TextPosition = System.Drawing.ContentAlignment.MiddleRight;
			this.ledLane0.AutoSize = true;
			this.ledLane0.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ledLane0.Location = new System.Drawing.Point(1, 1);
			this.ledLane0.Margin = new System.Windows.Forms.Padding(1);
			this.ledLane0.MaximumSize = new System.Drawing.Size(600, 65);
			this.ledLane0.Name = "ledLane0";
			this.ledLane0.Size = new System.Drawing.Size(179, 65);
			this.ledLane0.TabIndex = 25;
			this.ledLane0.TabStop = false;
			this.ledLane0.Text = "ledLane0";
			this.ledLane0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// btnClearLane0
			//
			this.btnClearLane0._UnpressedText = "btnClearLane0";
			this.btnClearLane0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClearLane0.AutoSize = true;
			this.btnClearLane0.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnClearLane0.Location = new System.Drawing.Point(201, 10);
			this.btnClearLane0.Margin = new System.Windows.Forms.Padding(20, 10, 0, 0);
			this.btnClearLane0.MinimumSize = new System.Drawing.Size(154, 47);
			this.btnClearLane0.Name = "btnClearLane0";
			this.btnClearLane0.Padding = new System.Windows.Forms.Padding(20, 14, 20, 14);
			this.btnClearLane0.Size = new System.Drawing.Size(192, 47);
			this.btnClearLane0.TabIndex = 26;
			//
			// groupSelectedSensor
			//
			this.groupSelectedSensor.AutoSize = true;
			this.groupSelectedSensor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupSelectedSensor.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.None;
			this.groupSelectedSensor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupSelectedSensor.BackgroundImage")));
			this.groupSelectedSensor.Controls.Add(this.tlSelectedSensorAlarms);
			this.groupSelectedSensor.Location = new System.Drawing.Point(721, 249);
			this.groupSelectedSensor.Margin = new System.Windows.Forms.Padding(0);
			this.groupSelectedSensor.MinimumSize = new System.Drawing.Size(701, 0);
			this.groupSelectedSensor.Name = "groupSelectedSensor";
			this.groupSelectedSensor.Size = new System.Drawing.Size(701, 190);
			this.groupSelectedSensor.TabIndex = 8;
			//
			// tlSelectedSensorAlarms
			//
			this.tlSelectedSensorAlarms.AutoSize = true;
			this.tlSelectedSensorAlarms.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlSelectedSensorAlarms.ColumnCount = 2;
			this.tlSelectedSensorAlarms.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlSelectedSensorAlarms.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlSelectedSensorAlarms.Controls.Add(this.panelCmbSensor, 0, 0);
			this.tlSelectedSensorAlarms.Controls.Add(this.btnClearSensor0, 1, 2);
			this.tlSelectedSensorAlarms.Controls.Add(this.ledSelectedSensor0, 0, 2);
			this.tlSelectedSensorAlarms.Location = new System.Drawing.Point(19, 19);
			this.tlSelectedSensorAlarms.Margin = new System.Windows.Forms.Padding(19, 19, 22, 22);
			this.tlSelectedSensorAlarms.Name = "tlSelectedSensorAlarms";
			this.tlSelectedSensorAlarms.RowCount = 3;
			this.tlSelectedSensorAlarms.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlSelectedSensorAlarms.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
			this.tlSelectedSensorAlarms.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlSelectedSensorAlarms.Size = new System.Drawing.Size(540, 149);
			this.tlSelectedSensorAlarms.TabIndex = 7;
			//
			// panelCmbSensor
			//
			this.panelCmbSensor.AutoSize = true;
			this.panelCmbSensor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlSelectedSensorAlarms.SetColumnSpan(this.panelCmbSensor, 2);
			this.panelCmbSensor.Controls.Add(this.cmbSensor);
			this.panelCmbSensor.Location = new System.Drawing.Point(1, 1);
			this.panelCmbSensor.Margin = new System.Windows.Forms.Padding(1);
			this.panelCmbSensor.MinimumSize = new System.Drawing.Size(0, 65);
			this.panelCmbSensor.Name = "panelCmbSensor";
			this.panelCmbSensor.Size = new System.Drawing.Size(401, 65);
			this.panelCmbSensor.TabIndex = 25;
			//
			// cmbSensor
			//
			this.cmbSensor._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.ByFont;
			this.cmbSensor._BackgroundMode = PopupDialogLib.BackgroundMode.BackgroundImage;
			this.cmbSensor._ShowText = PopupDialogLib.ShowMode.DesignTime;
			this.cmbSensor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbSensor.BackgroundImage")));
			this.cmbSensor.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbSensor.Location = new System.Drawing.Point(198, 3);
			this.cmbSensor.MinimumSize = new System.Drawing.Size(200, 41);
			this.cmbSensor.Name = "cmbSensor";
			this.cmbSensor.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
			this.cmbSensor.SelectedIndex = -1;
			this.cmbSensor.SelectedItem = null;
			this.cmbSensor.Size = new System.Drawing.Size(200, 41);
			this.cmbSensor.TabIndex = 24;
			this.cmbSensor.Text = "cmbSensor";
			this.cmbSensor.SelectedIndexChanged += new System.EventHandler(this.Event_cmbSelectedSensor_SelectedIndexChanged);
			//
			// btnClearSensor0
			//
			this.btnClearSensor0._UnpressedText = "btnClearSensor0";
			this.btnClearSensor0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClearSensor0.AutoSize = true;
			this.btnClearSensor0.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnClearSensor0.Location = new System.Drawing.Point(326, 92);
			this.btnClearSensor0.Margin = new System.Windows.Forms.Padding(20, 10, 0, 0);
			this.btnClearSensor0.MinimumSize = new System.Drawing.Size(154, 47);
			this.btnClearSensor0.Name = "btnClearSensor0";
			this.btnClearSensor0.Padding = new System.Windows.Forms.Padding(20, 14, 20, 14);
			this.btnClearSensor0.Size = new System.Drawing.Size(214, 47);
			this.btnClearSensor0.TabIndex = 27;
			//
			// ledSelectedSensor0
			//
			this.ledSelectedSensor0._AutoAdjustFontSize = true;
			this.ledSelectedSensor0._Color = PopupDialogLib.LED.LEDColor.Red;
			this.ledSelectedSensor0._LEDCursor = System.Windows.Forms.Cursors.Hand;
			this.ledSelectedSensor0._LEDToTextHGap = 10;
			this.ledSelectedSensor0._LEDToTextVGap = 0;
			this.ledSelectedSensor0._Lit = false;
			this.ledSelectedSensor0._Selected = false;
			this.ledSelectedSensor0._ShowBounds = PopupDialogLib.ShowMode.Never;
			this.ledSelectedSensor0._TextPadding = new System.Windows.Forms.Padding(0);
			this.ledSelectedSensor0._TextPosition = System.Drawing.ContentAlignment.MiddleRight;
			this.ledSelectedSensor0.AutoSize = true;
			this.ledSelectedSensor0.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ledSelectedSensor0.Location = new System.Drawing.Point(1, 83);
			this.ledSelectedSensor0.Margin = new System.Windows.Forms.Padding(1);
			this.ledSelectedSensor0.MaximumSize = new System.Drawing.Size(600, 65);
			this.ledSelectedSensor0.Name = "ledSelectedSensor0";
			this.ledSelectedSensor0.Size = new System.Drawing.Size(304, 65);
			this.ledSelectedSensor0.TabIndex = 26;
			this.ledSelectedSensor0.TabStop = false;
			this.ledSelectedSensor0.Text = "ledSelectedSensor0";
			this.ledSelectedSensor0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// hlpInfo
			//
			this.hlpInfo._AutoAdjustFontSize = false;
			this.hlpInfo._LineSkip_em = 0.1F;
			this.hlpInfo.BackColor = System.Drawing.Color.White;
			this.hlpInfo.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.hlpInfo.Location = new System.Drawing.Point(3, 3);
			this.hlpInfo.Name = "hlpInfo";
			this.hlpInfo.Padding = new System.Windows.Forms.Padding(10);
			this.hlpInfo.Size = new System.Drawing.Size(705, 233);
			this.hlpInfo.TabIndex = 9;
			this.hlpInfo.Text = "lblInfo";
			this.hlpInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// btnClearAll
			//
			this.btnClearAll._UnpressedText = "btnClearAll";
			this.btnClearAll.AutoSize = true;
			this.btnClearAll.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnClearAll.Location = new System.Drawing.Point(674, 615);
			this.btnClearAll.MinimumSize = new System.Drawing.Size(154, 47);
			this.btnClearAll.Name = "btnClearAll";
			this.btnClearAll.Padding = new System.Windows.Forms.Padding(20, 14, 20, 14);
			this.btnClearAll.Size = new System.Drawing.Size(154, 47);
			this.btnClearAll.TabIndex = 10;
			this.btnClearAll.Click += new System.EventHandler(this.Event_btnClearAll_Click);
			//
			// groupSensors
			//
			this.groupSensors.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.None;
			this.groupSensors.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupSensors.BackgroundImage")));
			this.groupSensors.Controls.Add(this.ledSensor0);
			this.groupSensors.Location = new System.Drawing.Point(721, 0);
			this.groupSensors.Margin = new System.Windows.Forms.Padding(0);
			this.groupSensors.Name = "groupSensors";
			this.groupSensors.Padding = new System.Windows.Forms.Padding(10);
			this.groupSensors.Size = new System.Drawing.Size(701, 233);
			this.groupSensors.TabIndex = 19;
			//
			// ledSensor0
			//
			this.ledSensor0._AutoAdjustFontSize = true;
			this.ledSensor0._Color = PopupDialogLib.LED.LEDColor.Red;
			this.ledSensor0._LEDCursor = System.Windows.Forms.Cursors.Hand;
			this.ledSensor0._LEDToTextHGap = 0;
			this.ledSensor0._LEDToTextVGap = 10;
			this.ledSensor0._Lit = false;
			this.ledSensor0._Selected = false;
			this.ledSensor0._ShowBounds = PopupDialogLib.ShowMode.Never;
			this.ledSensor0._TextPadding = new System.Windows.Forms.Padding(0);
			this.ledSensor0._TextPosition = System.Drawing.ContentAlignment.BottomCenter;
			this.ledSensor0.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ledSensor0.Location = new System.Drawing.Point(21, 20);
			this.ledSensor0.Margin = new System.Windows.Forms.Padding(40, 20, 0, 0);
			this.ledSensor0.Name = "ledSensor0";
			this.ledSensor0.Size = new System.Drawing.Size(117, 90);
			this.ledSensor0.TabIndex = 19;
			this.ledSensor0.TabStop = false;
			this.ledSensor0.Text = "ledSensor0";
			this.ledSensor0.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			// ucControlButtons
			//
			this.ucControlButtons._ButtonGap = 10;
			this.ucControlButtons._ButtonSize = 85;
			this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)((PopupDialogLib.ControlButtons.ExitWithOk | PopupDialogLib.ControlButtons.Help)
						| PopupDialogLib.ControlButtons.Print));
			this.ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.ExitWithOk | PopupDialogLib.ControlButtons.Help;
			this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
			this.ucControlButtons.AutoSize = true;
			this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
			this.ucControlButtons.Location = new System.Drawing.Point(1393, 615);
			this.ucControlButtons.Margin = new System.Windows.Forms.Padding(3, 3, 12, 12);
			this.ucControlButtons.Name = "ucControlButtons";
			this.ucControlButtons.Size = new System.Drawing.Size(94, 88);
			this.ucControlButtons.TabIndex = 22;
			this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
			//
			// lblTitle
			//
			this.lblTitle._AutoAdjustFontSize = false;
			this.lblTitle._LineSkip_em = 0.1F;
			this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(12, 12);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(1493, 45);
			this.lblTitle.TabIndex = 23;
			this.lblTitle.TabStop = false;
			this.lblTitle.Text = "lblTitle";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// tlMain
			//
			this.tlMain._ShowBorder = PopupDialogLib.ShowMode.DesignTime;
			this.tlMain.AutoSize = true;
			this.tlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlMain.ColumnCount = 3;
			this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlMain.Controls.Add(this.hlpInfo, 0, 0);
			this.tlMain.Controls.Add(this.groupSensors, 2, 0);
			this.tlMain.Controls.Add(this.groupLane, 0, 2);
			this.tlMain.Controls.Add(this.groupSelectedSensor, 2, 2);
			this.tlMain.Location = new System.Drawing.Point(26, 60);
			this.tlMain.Margin = new System.Windows.Forms.Padding(26, 3, 29, 29);
			this.tlMain.Name = "tlMain";
			this.tlMain.RowCount = 3;
			this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlMain.Size = new System.Drawing.Size(1422, 439);
			this.tlMain.TabIndex = 24;
			//
			// frmViewAlarms
			//
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(1498, 715);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.tlMain);
			this.Controls.Add(this.ucControlButtons);
			this.Controls.Add(this.btnClearAll);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "frmViewAlarms";
			this.Text = "`frmViewAlarms";
			this.groupLane.ResumeLayout(false);
			this.groupLane.PerformLayout();
			this.tlLaneAlarms.ResumeLayout(false);
			this.tlLaneAlarms.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnClearLane0)).EndInit();
			this.groupSelectedSensor.ResumeLayout(false);
			this.groupSelectedSensor.PerformLayout();
			this.tlSelectedSensorAlarms.ResumeLayout(false);
			this.tlSelectedSensorAlarms.PerformLayout();
			this.panelCmbSensor.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnClearSensor0)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnClearAll)).EndInit();
			this.groupSensors.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
			this.tlMain.ResumeLayout(false);
			this.tlMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private PopupDialogLib.PTransGroupBox groupLane;
		private PopupDialogLib.PTransGroupBox groupSelectedSensor;
		private PopupDialogLib.PTransHelpBoxV2 hlpInfo;
		private PopupDialogLib.PTransTextButtonV2 btnClearAll;
		private PopupDialogLib.PTransGroupBox groupSensors;
		private PopupDialogLib.LEDV2 ledSensor0;
		private PopupDialogLib.PTransComboBox cmbSensor;
		private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
		private PopupDialogLib.PTransLabelV2 lblTitle;
		private PopupDialogLib.LEDV2 ledLane0;
		private PopupDialogLib.PTransTextButtonV2 btnClearLane0;
		private PopupDialogLib.PTransTableLayoutPanel tlLaneAlarms;
		private PopupDialogLib.PTransTableLayoutPanel tlSelectedSensorAlarms;
		private PopupDialogLib.LEDV2 ledSelectedSensor0;
		private PopupDialogLib.PTransTextButtonV2 btnClearSensor0;
		private PopupDialogLib.PTransPanel panelCmbSensor;
		private PopupDialogLib.PTransTableLayoutPanel tlMain;
	}
}
