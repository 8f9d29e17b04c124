namespace System_Overview
{
    partial class FormChangePassword
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChangePassword));
            this.kbd = new PopupDialogLib.KeyboardControlV2();
            this.lblOldPassword = new PopupDialogLib.PTransLabelV2();
            this.lblNewPassword = new PopupDialogLib.PTransLabelV2();
            this.lblConfirm = new PopupDialogLib.PTransLabelV2();
            this.txtOldPassword = new PopupDialogLib.PTextBox();
            this.txtNewPassword = new PopupDialogLib.PTextBox();
            this.txtConfirm = new PopupDialogLib.PTextBox();
            this.tlPassword = new PopupDialogLib.PTransTableLayoutPanel();
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            ((System.ComponentModel.ISupportInitialize)(this.lblOldPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNewPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblConfirm)).BeginInit();
            this.tlPassword.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // kbd
            // 
            this.kbd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("kbd.BackgroundImage")));
            this.kbd.Location = new System.Drawing.Point(42, 293);
            this.kbd.Margin = new System.Windows.Forms.Padding(42, 43, 45, 0);
            this.kbd.MaximumSize = new System.Drawing.Size(954, 402);
            this.kbd.MinimumSize = new System.Drawing.Size(954, 402);
            this.kbd.Name = "kbd";
            this.kbd.Size = new System.Drawing.Size(954, 402);
            this.kbd.TabIndex = 3;
            this.kbd.EnterPressed += new System.ComponentModel.CancelEventHandler(this.Event_kbd_EnterPressed);
            // 
            // lblOldPassword
            // 
            this.lblOldPassword._AutoAdjustFontSize = false;
            this.lblOldPassword._LineSkip_em = 0.1F;
            this.lblOldPassword.AutoSize = true;
            this.lblOldPassword.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOldPassword.Location = new System.Drawing.Point(3, 4);
            this.lblOldPassword.Margin = new System.Windows.Forms.Padding(3, 4, 3, 0);
            this.lblOldPassword.Name = "lblOldPassword";
            this.lblOldPassword.Size = new System.Drawing.Size(159, 15);
            this.lblOldPassword.TabIndex = 4;
            this.lblOldPassword.TabStop = false;
            this.lblOldPassword.Text = "lblOldPassword";
            this.lblOldPassword.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblNewPassword
            // 
            this.lblNewPassword._AutoAdjustFontSize = false;
            this.lblNewPassword._LineSkip_em = 0.1F;
            this.lblNewPassword.AutoSize = true;
            this.lblNewPassword.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewPassword.Location = new System.Drawing.Point(3, 61);
            this.lblNewPassword.Margin = new System.Windows.Forms.Padding(3, 19, 3, 0);
            this.lblNewPassword.Name = "lblNewPassword";
            this.lblNewPassword.Size = new System.Drawing.Size(169, 15);
            this.lblNewPassword.TabIndex = 5;
            this.lblNewPassword.TabStop = false;
            this.lblNewPassword.Text = "lblNewPassword";
            this.lblNewPassword.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblConfirm
            // 
            this.lblConfirm._AutoAdjustFontSize = false;
            this.lblConfirm._LineSkip_em = 0.1F;
            this.lblConfirm.AutoSize = true;
            this.lblConfirm.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfirm.Location = new System.Drawing.Point(3, 115);
            this.lblConfirm.Margin = new System.Windows.Forms.Padding(3, 19, 3, 0);
            this.lblConfirm.Name = "lblConfirm";
            this.lblConfirm.Size = new System.Drawing.Size(105, 15);
            this.lblConfirm.TabIndex = 6;
            this.lblConfirm.TabStop = false;
            this.lblConfirm.Text = "lblConfirm";
            this.lblConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtOldPassword
            // 
            this.txtOldPassword.BackGroundColor = PopupDialogLib.PTextBox.BackColors.Transparent;
            this.txtOldPassword.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOldPassword.Location = new System.Drawing.Point(195, 3);
            this.txtOldPassword.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.txtOldPassword.Name = "txtOldPassword";
            this.txtOldPassword.Size = new System.Drawing.Size(201, 36);
            this.txtOldPassword.TabIndex = 7;
            this.txtOldPassword.UseSystemPasswordChar = true;
            this.txtOldPassword.Click += new System.EventHandler(this.Event_txtOldPassword_Click);
            // 
            // txtNewPassword
            // 
            this.txtNewPassword.BackGroundColor = PopupDialogLib.PTextBox.BackColors.Transparent;
            this.txtNewPassword.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNewPassword.Location = new System.Drawing.Point(195, 57);
            this.txtNewPassword.Margin = new System.Windows.Forms.Padding(20, 15, 3, 3);
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.Size = new System.Drawing.Size(201, 36);
            this.txtNewPassword.TabIndex = 8;
            this.txtNewPassword.UseSystemPasswordChar = true;
            this.txtNewPassword.Click += new System.EventHandler(this.Event_txtNewPassword_Click);
            // 
            // txtConfirm
            // 
            this.txtConfirm.BackGroundColor = PopupDialogLib.PTextBox.BackColors.Transparent;
            this.txtConfirm.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtConfirm.Location = new System.Drawing.Point(195, 111);
            this.txtConfirm.Margin = new System.Windows.Forms.Padding(20, 15, 3, 3);
            this.txtConfirm.Name = "txtConfirm";
            this.txtConfirm.Size = new System.Drawing.Size(201, 36);
            this.txtConfirm.TabIndex = 9;
            this.txtConfirm.UseSystemPasswordChar = true;
            this.txtConfirm.Click += new System.EventHandler(this.Event_txtConfirm_Click);
            // 
            // tlPassword
            // 
            this.tlPassword._BackgroundMode = PopupDialogLib.BackgroundMode.Panel;
            this.tlPassword._BorderColor = System.Drawing.Color.Empty;
            this.tlPassword.AutoSize = true;
            this.tlPassword.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlPassword.ColumnCount = 2;
            this.tlPassword.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlPassword.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlPassword.Controls.Add(this.txtOldPassword, 1, 0);
            this.tlPassword.Controls.Add(this.txtNewPassword, 1, 1);
            this.tlPassword.Controls.Add(this.lblConfirm, 0, 2);
            this.tlPassword.Controls.Add(this.lblNewPassword, 0, 1);
            this.tlPassword.Controls.Add(this.lblOldPassword, 0, 0);
            this.tlPassword.Controls.Add(this.txtConfirm, 1, 2);
            this.tlPassword.Location = new System.Drawing.Point(42, 90);
            this.tlPassword.Margin = new System.Windows.Forms.Padding(42, 26, 45, 0);
            this.tlPassword.Name = "tlPassword";
            this.tlPassword.RowCount = 3;
            this.tlPassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlPassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlPassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlPassword.Size = new System.Drawing.Size(399, 150);
            this.tlPassword.TabIndex = 10;
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 85;
            this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)(187));
            this.ucControlButtons._ShowButtons = ((PopupDialogLib.ControlButtons)(((PopupDialogLib.ControlButtons.Back | PopupDialogLib.ControlButtons.OK))));
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(839, 725);
            this.ucControlButtons.Margin = new System.Windows.Forms.Padding(3, 30, 12, 12);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(194, 88);
            this.ucControlButtons.TabIndex = 11;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle._ShowBorderOutline = PopupDialogLib.ShowMode.Always;
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(12, 12, 15, 0);
            this.lblTitle.MinimumSize = new System.Drawing.Size(0, 52);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(1017, 52);
            this.lblTitle.TabIndex = 12;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormChangePassword
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(1045, 824);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ucControlButtons);
            this.Controls.Add(this.tlPassword);
            this.Controls.Add(this.kbd);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
            this.Name = "FormChangePassword";
            this.Text = "`FormChangePassword";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.lblOldPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNewPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblConfirm)).EndInit();
            this.tlPassword.ResumeLayout(false);
            this.tlPassword.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PopupDialogLib.KeyboardControlV2 kbd;
        private PopupDialogLib.PTransLabelV2 lblOldPassword;
        private PopupDialogLib.PTransLabelV2 lblNewPassword;
        private PopupDialogLib.PTransLabelV2 lblConfirm;
        private PopupDialogLib.PTextBox txtOldPassword;
        private PopupDialogLib.PTextBox txtNewPassword;
        private PopupDialogLib.PTextBox txtConfirm;
        private PopupDialogLib.PTransTableLayoutPanel tlPassword;
        private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
        private PopupDialogLib.PTransLabelV2 lblTitle;   
    }
}
