namespace PopupDialogLib {
	partial class frmEnterVnc {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEnterVnc));
			this.lblTitle = new PTransLabelV2();
			this.ucControlButtons = new ucTransControlButtonStrip();
			this.kbd = new KeyboardControlV2();
			this.lblStatus = new PTransLabelV2();
			this.txtComputerReference = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.lblPassword = new PTransLabelV2();
			this.lblConnection = new PTransLabelV2();
			this.cmbWindowSize = new PTransComboBox();
			this.lblWindowSize = new PTransLabelV2();
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblPassword)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblConnection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblWindowSize)).BeginInit();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle._AutoAdjustFontSize = false;
			this.lblTitle._LineSkip_em = 0.1F;
			this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(12, 9);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(990, 45);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.TabStop = false;
			this.lblTitle.Text = "`lblTitle";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ucControlButtons
			// 
			this.ucControlButtons._ButtonGap = 10;
			this.ucControlButtons._ButtonSize = 80;
			this.ucControlButtons._EnableButtons = ControlButtons.OKCancelUndoRedoHelp;
			this.ucControlButtons._ShowButtons = ControlButtons.OKCancel;
			this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ucControlButtons.AutoSize = true;
			this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ucControlButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(231)))), ((int)(((byte)(241)))));
			this.ucControlButtons.Location = new System.Drawing.Point(821, 843);
			this.ucControlButtons.Margin = new System.Windows.Forms.Padding(3, 14, 10, 10);
			this.ucControlButtons.Name = "ucControlButtons";
			this.ucControlButtons.Size = new System.Drawing.Size(184, 83);
			this.ucControlButtons.TabIndex = 1;
			this.ucControlButtons.ButtonClicked += new System.EventHandler<ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
			// 
			// kbd
			// 
			this.kbd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("kbd.BackgroundImage")));
			this.kbd.BasePadding = new System.Windows.Forms.Padding(0);
			this.kbd.Location = new System.Drawing.Point(38, 427);
			this.kbd.Margin = new System.Windows.Forms.Padding(26, 3, 29, 0);
			this.kbd.MaximumSize = new System.Drawing.Size(954, 402);
			this.kbd.MinimumSize = new System.Drawing.Size(954, 402);
			this.kbd.Name = "kbd";
			this.kbd.Size = new System.Drawing.Size(954, 402);
			this.kbd.TabIndex = 5;
			this.kbd.EnterPressed += new System.ComponentModel.CancelEventHandler(this.Event_kbd_EnterPressed);
			// 
			// lblStatus
			// 
			this.lblStatus._AutoAdjustFontSize = false;
			this.lblStatus._LineSkip_em = 0.1F;
			this.lblStatus.AutoSize = true;
			this.lblStatus.ForeColor = System.Drawing.Color.Red;
			this.lblStatus.Location = new System.Drawing.Point(52, 409);
			this.lblStatus.MaximumSize = new System.Drawing.Size(954, 40);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(75, 12);
			this.lblStatus.TabIndex = 7;
			this.lblStatus.TabStop = false;
			this.lblStatus.Text = "`lblStatus";
			this.lblStatus.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// txtComputerReference
			// 
			this.txtComputerReference.Font = new System.Drawing.Font("Arial Unicode MS", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtComputerReference.Location = new System.Drawing.Point(38, 135);
			this.txtComputerReference.Margin = new System.Windows.Forms.Padding(38, 3, 34, 0);
			this.txtComputerReference.Name = "txtComputerReference";
			this.txtComputerReference.Size = new System.Drawing.Size(942, 44);
			this.txtComputerReference.TabIndex = 8;
			this.txtComputerReference.Text = "`txtURL";
			this.txtComputerReference.TextChanged += new System.EventHandler(this.Event_txtText_TextChanged);
			this.txtComputerReference.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtComputerReference_MouseClick);
			this.txtComputerReference.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Event_txtText_KeyPress);
			this.txtComputerReference.Enter += new System.EventHandler(this.txtComputerReference_Enter);
			// 
			// txtPassword
			// 
			this.txtPassword.Font = new System.Drawing.Font("Arial Unicode MS", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtPassword.Location = new System.Drawing.Point(38, 226);
			this.txtPassword.Margin = new System.Windows.Forms.Padding(38, 3, 34, 0);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(942, 44);
			this.txtPassword.TabIndex = 10;
			this.txtPassword.Text = "`txtPassword";
			this.txtPassword.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtPassword_MouseClick);
			this.txtPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPassword_KeyPress);
			this.txtPassword.Enter += new System.EventHandler(this.txtPassword_Enter);
			// 
			// lblPassword
			// 
			this.lblPassword._AutoAdjustFontSize = false;
			this.lblPassword._LineSkip_em = 0.1F;
			this.lblPassword.AutoSize = true;
			this.lblPassword.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPassword.ForeColor = System.Drawing.Color.Black;
			this.lblPassword.Location = new System.Drawing.Point(38, 205);
			this.lblPassword.MaximumSize = new System.Drawing.Size(954, 40);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(146, 17);
			this.lblPassword.TabIndex = 11;
			this.lblPassword.TabStop = false;
			this.lblPassword.Text = "`lblPassword";
			this.lblPassword.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// lblConnection
			// 
			this.lblConnection._AutoAdjustFontSize = false;
			this.lblConnection._LineSkip_em = 0.1F;
			this.lblConnection.AutoSize = true;
			this.lblConnection.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblConnection.ForeColor = System.Drawing.Color.Black;
			this.lblConnection.Location = new System.Drawing.Point(38, 106);
			this.lblConnection.MaximumSize = new System.Drawing.Size(954, 40);
			this.lblConnection.Name = "lblConnection";
			this.lblConnection.Size = new System.Drawing.Size(164, 17);
			this.lblConnection.TabIndex = 12;
			this.lblConnection.TabStop = false;
			this.lblConnection.Text = "`lblConnection";
			this.lblConnection.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// cmbWindowSize
			// 
			this.cmbWindowSize._AutoSizeMode = ComboBoxSizeMode.None;
			this.cmbWindowSize._BackgroundMode = BackgroundMode.UseParentImage;
			this.cmbWindowSize._ShowText = ShowMode.DesignerOnly;
			this.cmbWindowSize.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbWindowSize.Location = new System.Drawing.Point(38, 337);
			this.cmbWindowSize.Name = "cmbWindowSize";
			this.cmbWindowSize.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
			this.cmbWindowSize.SelectedIndex = -1;
			this.cmbWindowSize.SelectedItem = null;
			this.cmbWindowSize.Size = new System.Drawing.Size(340, 49);
			this.cmbWindowSize.TabIndex = 13;
			this.cmbWindowSize.Text = "pTransComboBox1";
			this.cmbWindowSize.SelectedIndexChanged += new System.EventHandler(this.cmbWindowSize_SelectedIndexChanged);
			// 
			// lblWindowSize
			// 
			this.lblWindowSize._AutoAdjustFontSize = false;
			this.lblWindowSize._LineSkip_em = 0.1F;
			this.lblWindowSize.AutoSize = true;
			this.lblWindowSize.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblWindowSize.ForeColor = System.Drawing.Color.Black;
			this.lblWindowSize.Location = new System.Drawing.Point(38, 314);
			this.lblWindowSize.MaximumSize = new System.Drawing.Size(954, 40);
			this.lblWindowSize.Name = "lblWindowSize";
			this.lblWindowSize.Size = new System.Drawing.Size(175, 17);
			this.lblWindowSize.TabIndex = 14;
			this.lblWindowSize.TabStop = false;
			this.lblWindowSize.Text = "`lblWindowSize";
			this.lblWindowSize.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// frmEnterVnc
			// 
			this._SmallBorder = true;
			this.ClientSize = new System.Drawing.Size(1014, 936);
			this.Controls.Add(this.lblWindowSize);
			this.Controls.Add(this.cmbWindowSize);
			this.Controls.Add(this.lblConnection);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.txtComputerReference);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.kbd);
			this.Controls.Add(this.ucControlButtons);
			this.Controls.Add(this.lblTitle);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "frmEnterVnc";
			this.Text = "`frmEnterVnc";
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblPassword)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblConnection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblWindowSize)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private PTransLabelV2 lblTitle;
		private ucTransControlButtonStrip ucControlButtons;
		private KeyboardControlV2 kbd;
		private PTransLabelV2 lblStatus;
		private System.Windows.Forms.TextBox txtComputerReference;
		private System.Windows.Forms.TextBox txtPassword;
		private PTransLabelV2 lblPassword;
		private PTransLabelV2 lblConnection;
		private PTransComboBox cmbWindowSize;
		private PTransLabelV2 lblWindowSize;
	}
}
