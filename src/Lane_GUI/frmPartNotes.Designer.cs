namespace Lane_GUI {
   partial class frmPartNotes {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components;
      PopupDialogLib.KeyboardControlV2 kbd;
      PopupDialogLib.PTransLabel separatorBottom;
      System.Windows.Forms.Timer tmrUpdate;
      System.Windows.Forms.TextBox txtTheText;
      PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
      PopupDialogLib.PTransLabelV2 lblTitle;
      private PopupDialogLib.PTransLabelV2 lblEditingNow;
      private PopupDialogLib.PTransLabelV2 lblStatus;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         this.components = new System.ComponentModel.Container();
         this.kbd = new PopupDialogLib.KeyboardControlV2();
         this.txtTheText = new System.Windows.Forms.TextBox();
         this.separatorBottom = new PopupDialogLib.PTransLabel();
         this.tmrUpdate = new System.Windows.Forms.Timer(this.components);
         this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
         this.lblTitle = new PopupDialogLib.PTransLabelV2();
         this.lblEditingNow = new PopupDialogLib.PTransLabelV2();
         this.lblStatus = new PopupDialogLib.PTransLabelV2();
         ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblEditingNow)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblStatus)).BeginInit();
         this.SuspendLayout();
         // 
         // kbd
         // 
         this.kbd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.kbd.Location = new System.Drawing.Point(732, 64);
         this.kbd.Margin = new System.Windows.Forms.Padding(3, 20, 20, 3);
         this.kbd.MaximumSize = new System.Drawing.Size(954, 402);
         this.kbd.MinimumSize = new System.Drawing.Size(954, 402);
         this.kbd.Name = "kbd";
         this.kbd.Size = new System.Drawing.Size(954, 402);
         this.kbd.TabIndex = 14;
         // 
         // txtTheText
         // 
         this.txtTheText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
         this.txtTheText.Font = new System.Drawing.Font("Arial Unicode MS", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.txtTheText.Location = new System.Drawing.Point(20, 64);
         this.txtTheText.Multiline = true;
         this.txtTheText.Name = "txtTheText";
         this.txtTheText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
         this.txtTheText.Size = new System.Drawing.Size(695, 787);
         this.txtTheText.TabIndex = 0;
         this.txtTheText.Text = "`txtTheText";
         this.txtTheText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Event_txtTheText_KeyDown);
         this.txtTheText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Event_txtTheText_KeyPress);
         // 
         // separatorBottom
         // 
         this.separatorBottom._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent29;
         this.separatorBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
         this.separatorBottom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.separatorBottom.Location = new System.Drawing.Point(20, 854);
         this.separatorBottom.Name = "separatorBottom";
         this.separatorBottom.Size = new System.Drawing.Size(1727, 2);
         this.separatorBottom.TabIndex = 8;
         this.separatorBottom.Text = "`label1";
         // 
         // tmrUpdate
         // 
         this.tmrUpdate.Interval = 300;
         this.tmrUpdate.Tick += new System.EventHandler(this.Event_tmrUpdate_Tick);
         // 
         // ucControlButtons
         // 
         this.ucControlButtons._ButtonGap = 10;
         this.ucControlButtons._ButtonSize = 90;
         this.ucControlButtons._EnableButtons = PopupDialogLib.ControlButtons.Undo | PopupDialogLib.ControlButtons.OK | PopupDialogLib.ControlButtons.Cancel;
         this.ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.Undo | PopupDialogLib.ControlButtons.OK | PopupDialogLib.ControlButtons.Cancel;
         this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.ucControlButtons.AutoSize = true;
         this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
         this.ucControlButtons.Location = new System.Drawing.Point(1438, 867);
         this.ucControlButtons.Name = "ucControlButtons";
         this.ucControlButtons.Size = new System.Drawing.Size(309, 93);
         this.ucControlButtons.TabIndex = 15;
         this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucTransControlButtons_ButtonClicked);
         // 
         // lblTitle
         // 
         this.lblTitle._AutoAdjustFontSize = false;
         this.lblTitle._LineSkip_em = 0.1F;
         this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblTitle.Location = new System.Drawing.Point(20, 13);
         this.lblTitle.Name = "lblTitle";
         this.lblTitle.Size = new System.Drawing.Size(1727, 45);
         this.lblTitle.TabIndex = 16;
         this.lblTitle.TabStop = false;
         this.lblTitle.Text = "`lblTitle";
         this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // lblEditingNow
         // 
         this.lblEditingNow._AutoAdjustFontSize = false;
         this.lblEditingNow._LineSkip_em = 0.1F;
         this.lblEditingNow.AutoSize = true;
         this.lblEditingNow.Location = new System.Drawing.Point(20, 867);
         this.lblEditingNow.MaximumSize = new System.Drawing.Size(695, 0);
         this.lblEditingNow.Name = "lblEditingNow";
         this.lblEditingNow.Size = new System.Drawing.Size(140, 19);
         this.lblEditingNow.TabIndex = 17;
         this.lblEditingNow.TabStop = false;
         this.lblEditingNow.Text = "lblEditingNow";
         this.lblEditingNow.TextAlign = System.Drawing.ContentAlignment.TopLeft;
         // 
         // lblStatus
         // 
         this.lblStatus._AutoAdjustFontSize = false;
         this.lblStatus._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent0;
         this.lblStatus._LineSkip_em = 0.1F;
         this.lblStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
         this.lblStatus.ForeColor = System.Drawing.Color.Red;
         this.lblStatus.Location = new System.Drawing.Point(121, 346);
         this.lblStatus.Name = "lblStatus";
         this.lblStatus.Size = new System.Drawing.Size(517, 100);
         this.lblStatus.TabIndex = 18;
         this.lblStatus.TabStop = false;
         this.lblStatus.Text = "lblStatus";
         this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.lblStatus.Visible = false;
         // 
         // frmPartNotes
         // 
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.ClientSize = new System.Drawing.Size(1767, 972);
         this.Controls.Add(this.lblStatus);
         this.Controls.Add(this.lblEditingNow);
         this.Controls.Add(this.lblTitle);
         this.Controls.Add(this.ucControlButtons);
         this.Controls.Add(this.separatorBottom);
         this.Controls.Add(this.txtTheText);
         this.Controls.Add(this.kbd);
         this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.Name = "frmPartNotes";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "`frmNotepad";
         ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblEditingNow)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblStatus)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      #endregion
   }
}
