namespace OverviewControlsLib
{
    partial class FormLogin
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private bool disposed = false;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLogin));
			this.keyboardControl1 = new PopupDialogLib.KeyboardControlV2();
			this.lblCaptUserName = new PopupDialogLib.PTransLabelV2();
			this.lblCaptlPassword = new PopupDialogLib.PTransLabelV2();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.cmbUserName = new PopupDialogLib.PTransComboBox();
			this.tlNameAndPassword = new PopupDialogLib.PTransTableLayoutPanel();
			this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
			this.lblTitle = new PopupDialogLib.PTransLabelV2();
			((System.ComponentModel.ISupportInitialize)(this.lblCaptUserName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCaptlPassword)).BeginInit();
			this.tlNameAndPassword.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
			this.SuspendLayout();
			// 
			// keyboardControl1
			// 
			this.keyboardControl1._DisabledCharacters = "";
			this.keyboardControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keyboardControl1.BackgroundImage")));
			this.keyboardControl1.Location = new System.Drawing.Point(42, 233);
			this.keyboardControl1.Margin = new System.Windows.Forms.Padding(42, 43, 45, 0);
			this.keyboardControl1.MaximumSize = new System.Drawing.Size(954, 402);
			this.keyboardControl1.MinimumSize = new System.Drawing.Size(954, 402);
			this.keyboardControl1.Name = "keyboardControl1";
			this.keyboardControl1.Size = new System.Drawing.Size(954, 402);
			this.keyboardControl1.TabIndex = 3;
			this.keyboardControl1.EnterPressed += new System.ComponentModel.CancelEventHandler(this.Event_keyboardControl1_EnterPressed);
			// 
			// lblCaptUserName
			// 
			this.lblCaptUserName._AutoAdjustFontSize = false;
			this.lblCaptUserName._LineSkip_em = 0.1F;
			this.lblCaptUserName.AutoSize = true;
			this.lblCaptUserName.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCaptUserName.Location = new System.Drawing.Point(3, 10);
			this.lblCaptUserName.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
			this.lblCaptUserName.Name = "lblCaptUserName";
			this.lblCaptUserName.Size = new System.Drawing.Size(181, 19);
			this.lblCaptUserName.TabIndex = 4;
			this.lblCaptUserName.TabStop = false;
			this.lblCaptUserName.Text = "lblCaptUserName";
			this.lblCaptUserName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCaptlPassword
			// 
			this.lblCaptlPassword._AutoAdjustFontSize = false;
			this.lblCaptlPassword._LineSkip_em = 0.1F;
			this.lblCaptlPassword.AutoSize = true;
			this.lblCaptlPassword.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCaptlPassword.Location = new System.Drawing.Point(3, 68);
			this.lblCaptlPassword.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
			this.lblCaptlPassword.Name = "lblCaptlPassword";
			this.lblCaptlPassword.Size = new System.Drawing.Size(177, 19);
			this.lblCaptlPassword.TabIndex = 5;
			this.lblCaptlPassword.TabStop = false;
			this.lblCaptlPassword.Text = "lblCaptlPassword";
			this.lblCaptlPassword.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxPassword.Location = new System.Drawing.Point(210, 61);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.Size = new System.Drawing.Size(277, 36);
			this.textBoxPassword.TabIndex = 7;
			this.textBoxPassword.UseSystemPasswordChar = true;
			this.textBoxPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPassword_KeyDown);
			// 
			// cmbUserName
			// 
			this.cmbUserName._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.AutoSizeByItem;
			this.cmbUserName._BackgroundMode = PopupDialogLib.BackgroundMode.Blended;
			this.cmbUserName._ShowText = PopupDialogLib.ShowMode.On;
			this.cmbUserName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbUserName.BackgroundImage")));
			this.cmbUserName.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbUserName.Location = new System.Drawing.Point(210, 3);
			this.cmbUserName.MinimumSize = new System.Drawing.Size(200, 0);
			this.cmbUserName.Name = "cmbUserName";
			this.cmbUserName.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
			this.cmbUserName.SelectedIndex = -1;
			this.cmbUserName.SelectedItem = null;
			this.cmbUserName.Size = new System.Drawing.Size(247, 42);
			this.cmbUserName.TabIndex = 8;
			this.cmbUserName.Text = "cmbUserName xy";
			// 
			// tlNameAndPassword
			// 
			this.tlNameAndPassword._BackgroundMode = PopupDialogLib.BackgroundMode.Blended;
			this.tlNameAndPassword._BorderColor = System.Drawing.Color.Empty;
			this.tlNameAndPassword.AutoSize = true;
			this.tlNameAndPassword.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlNameAndPassword.ColumnCount = 3;
			this.tlNameAndPassword.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlNameAndPassword.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlNameAndPassword.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlNameAndPassword.Controls.Add(this.cmbUserName, 2, 0);
			this.tlNameAndPassword.Controls.Add(this.lblCaptUserName, 0, 0);
			this.tlNameAndPassword.Controls.Add(this.lblCaptlPassword, 0, 2);
			this.tlNameAndPassword.Controls.Add(this.textBoxPassword, 2, 2);
			this.tlNameAndPassword.Location = new System.Drawing.Point(42, 90);
			this.tlNameAndPassword.Margin = new System.Windows.Forms.Padding(42, 26, 45, 0);
			this.tlNameAndPassword.Name = "tlNameAndPassword";
			this.tlNameAndPassword.RowCount = 3;
			this.tlNameAndPassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlNameAndPassword.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.tlNameAndPassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlNameAndPassword.Size = new System.Drawing.Size(490, 100);
			this.tlNameAndPassword.TabIndex = 9;
			// 
			// ucControlButtons
			// 
			this.ucControlButtons._ButtonGap = 10;
			this.ucControlButtons._ButtonSize = 85;
			this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)((((PopupDialogLib.ControlButtons.Ok | PopupDialogLib.ControlButtons.Cancel) 
            | PopupDialogLib.ControlButtons.Escape) 
            | PopupDialogLib.ControlButtons.Apply)));
			this.ucControlButtons._ShowButtons = ((PopupDialogLib.ControlButtons)((PopupDialogLib.ControlButtons.Ok | PopupDialogLib.ControlButtons.Cancel)));
			this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ucControlButtons.AutoSize = true;
			this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
			this.ucControlButtons.Location = new System.Drawing.Point(835, 665);
			this.ucControlButtons.Margin = new System.Windows.Forms.Padding(3, 30, 12, 12);
			this.ucControlButtons.Name = "ucControlButtons";
			this.ucControlButtons.Size = new System.Drawing.Size(194, 88);
			this.ucControlButtons.TabIndex = 10;
			this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
			// 
			// lblTitle
			// 
			this.lblTitle._AutoAdjustFontSize = false;
			this.lblTitle._LineSkip_em = 0.1F;
			this.lblTitle._ShowBorderOutline = PopupDialogLib.ShowMode.On;
			this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(12, 12);
			this.lblTitle.Margin = new System.Windows.Forms.Padding(12, 12, 15, 0);
			this.lblTitle.MinimumSize = new System.Drawing.Size(0, 52);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(1017, 52);
			this.lblTitle.TabIndex = 11;
			this.lblTitle.TabStop = false;
			this.lblTitle.Text = "lblTitle";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// FormLogin
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(1041, 765);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.ucControlButtons);
			this.Controls.Add(this.tlNameAndPassword);
			this.Controls.Add(this.keyboardControl1);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "FormLogin";
			this.Text = "`FormLogin";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.lblCaptUserName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCaptlPassword)).EndInit();
			this.tlNameAndPassword.ResumeLayout(false);
			this.tlNameAndPassword.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
        }
        #endregion

        private PopupDialogLib.KeyboardControlV2 keyboardControl1;
        private PopupDialogLib.PTransLabelV2 lblCaptUserName;
        private PopupDialogLib.PTransLabelV2 lblCaptlPassword;
        private System.Windows.Forms.TextBox textBoxPassword;
        private PopupDialogLib.PTransComboBox cmbUserName;
        private PopupDialogLib.PTransTableLayoutPanel tlNameAndPassword;
        private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
        private PopupDialogLib.PTransLabelV2 lblTitle;
    }
}
