namespace DiscoveryLib {
	partial class FormWhichLane {
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		protected override void Dispose( bool disposing ) {
			if ( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWhichLane));
			this.pTransTextButtonLane8 = new PopupDialogLib.PTransTextButton();
			this.pTransTextButtonLane7 = new PopupDialogLib.PTransTextButton();
			this.pTransTextButtonLane6 = new PopupDialogLib.PTransTextButton();
			this.pTransTextButtonLane5 = new PopupDialogLib.PTransTextButton();
			this.pTransTextButtonLane4 = new PopupDialogLib.PTransTextButton();
			this.pTransTextButtonLane3 = new PopupDialogLib.PTransTextButton();
			this.pTransTextButtonLane2 = new PopupDialogLib.PTransTextButton();
			this.pTransTextButtonLane1 = new PopupDialogLib.PTransTextButton();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(400, 337);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(500, 337);
			// 
			// buttonUndo
			// 
			this.buttonUndo.Location = new System.Drawing.Point(300, 337);
			// 
			// pTransTextButtonLane8
			// 
			this.pTransTextButtonLane8.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonLane8.DisabledImage")));
			this.pTransTextButtonLane8.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pTransTextButtonLane8.ForeColor = System.Drawing.Color.White;
			this.pTransTextButtonLane8.IsPressed = false;
			this.pTransTextButtonLane8.Location = new System.Drawing.Point(305, 265);
			this.pTransTextButtonLane8.Name = "pTransTextButtonLane8";
			this.pTransTextButtonLane8.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonLane8.PressedImage")));
			this.pTransTextButtonLane8.Size = new System.Drawing.Size(262, 47);
			this.pTransTextButtonLane8.TabIndex = 18;
			this.pTransTextButtonLane8.Text = "`Lane 8";
			this.pTransTextButtonLane8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.pTransTextButtonLane8.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonLane8.UnpressedImage")));
			this.pTransTextButtonLane8.ButtonPressed += new System.EventHandler(this.pTransTextButtonLane8_ButtonPressed);
			// 
			// pTransTextButtonLane7
			// 
			this.pTransTextButtonLane7.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonLane7.DisabledImage")));
			this.pTransTextButtonLane7.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pTransTextButtonLane7.ForeColor = System.Drawing.Color.White;
			this.pTransTextButtonLane7.IsPressed = false;
			this.pTransTextButtonLane7.Location = new System.Drawing.Point(305, 203);
			this.pTransTextButtonLane7.Name = "pTransTextButtonLane7";
			this.pTransTextButtonLane7.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonLane7.PressedImage")));
			this.pTransTextButtonLane7.Size = new System.Drawing.Size(262, 47);
			this.pTransTextButtonLane7.TabIndex = 17;
			this.pTransTextButtonLane7.Text = "`Lane 7";
			this.pTransTextButtonLane7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.pTransTextButtonLane7.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonLane7.UnpressedImage")));
			this.pTransTextButtonLane7.ButtonPressed += new System.EventHandler(this.pTransTextButtonLane7_ButtonPressed);
			// 
			// pTransTextButtonLane6
			// 
			this.pTransTextButtonLane6.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonLane6.DisabledImage")));
			this.pTransTextButtonLane6.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pTransTextButtonLane6.ForeColor = System.Drawing.Color.White;
			this.pTransTextButtonLane6.IsPressed = false;
			this.pTransTextButtonLane6.Location = new System.Drawing.Point(305, 141);
			this.pTransTextButtonLane6.Name = "pTransTextButtonLane6";
			this.pTransTextButtonLane6.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonLane6.PressedImage")));
			this.pTransTextButtonLane6.Size = new System.Drawing.Size(262, 47);
			this.pTransTextButtonLane6.TabIndex = 16;
			this.pTransTextButtonLane6.Text = "`Lane 6";
			this.pTransTextButtonLane6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.pTransTextButtonLane6.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonLane6.UnpressedImage")));
			this.pTransTextButtonLane6.ButtonPressed += new System.EventHandler(this.pTransTextButtonLane6_ButtonPressed);
			// 
			// pTransTextButtonLane5
			// 
			this.pTransTextButtonLane5.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonLane5.DisabledImage")));
			this.pTransTextButtonLane5.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pTransTextButtonLane5.ForeColor = System.Drawing.Color.White;
			this.pTransTextButtonLane5.IsPressed = false;
			this.pTransTextButtonLane5.Location = new System.Drawing.Point(305, 79);
			this.pTransTextButtonLane5.Name = "pTransTextButtonLane5";
			this.pTransTextButtonLane5.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonLane5.PressedImage")));
			this.pTransTextButtonLane5.Size = new System.Drawing.Size(262, 47);
			this.pTransTextButtonLane5.TabIndex = 15;
			this.pTransTextButtonLane5.Text = "`Lane 5";
			this.pTransTextButtonLane5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.pTransTextButtonLane5.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonLane5.UnpressedImage")));
			this.pTransTextButtonLane5.ButtonPressed += new System.EventHandler(this.pTransTextButtonLane5_ButtonPressed);
			// 
			// pTransTextButtonLane4
			// 
			this.pTransTextButtonLane4.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonLane4.DisabledImage")));
			this.pTransTextButtonLane4.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pTransTextButtonLane4.ForeColor = System.Drawing.Color.White;
			this.pTransTextButtonLane4.IsPressed = false;
			this.pTransTextButtonLane4.Location = new System.Drawing.Point(22, 265);
			this.pTransTextButtonLane4.Name = "pTransTextButtonLane4";
			this.pTransTextButtonLane4.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonLane4.PressedImage")));
			this.pTransTextButtonLane4.Size = new System.Drawing.Size(262, 47);
			this.pTransTextButtonLane4.TabIndex = 14;
			this.pTransTextButtonLane4.Text = "`Lane 4";
			this.pTransTextButtonLane4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.pTransTextButtonLane4.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonLane4.UnpressedImage")));
			this.pTransTextButtonLane4.ButtonPressed += new System.EventHandler(this.pTransTextButtonLane4_ButtonPressed);
			// 
			// pTransTextButtonLane3
			// 
			this.pTransTextButtonLane3.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonLane3.DisabledImage")));
			this.pTransTextButtonLane3.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pTransTextButtonLane3.ForeColor = System.Drawing.Color.White;
			this.pTransTextButtonLane3.IsPressed = false;
			this.pTransTextButtonLane3.Location = new System.Drawing.Point(22, 203);
			this.pTransTextButtonLane3.Name = "pTransTextButtonLane3";
			this.pTransTextButtonLane3.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonLane3.PressedImage")));
			this.pTransTextButtonLane3.Size = new System.Drawing.Size(262, 47);
			this.pTransTextButtonLane3.TabIndex = 13;
			this.pTransTextButtonLane3.Text = "`Lane 3";
			this.pTransTextButtonLane3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.pTransTextButtonLane3.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonLane3.UnpressedImage")));
			this.pTransTextButtonLane3.ButtonPressed += new System.EventHandler(this.pTransTextButtonLane3_ButtonPressed);
			// 
			// pTransTextButtonLane2
			// 
			this.pTransTextButtonLane2.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonLane2.DisabledImage")));
			this.pTransTextButtonLane2.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pTransTextButtonLane2.ForeColor = System.Drawing.Color.White;
			this.pTransTextButtonLane2.IsPressed = false;
			this.pTransTextButtonLane2.Location = new System.Drawing.Point(22, 141);
			this.pTransTextButtonLane2.Name = "pTransTextButtonLane2";
			this.pTransTextButtonLane2.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonLane2.PressedImage")));
			this.pTransTextButtonLane2.Size = new System.Drawing.Size(262, 47);
			this.pTransTextButtonLane2.TabIndex = 12;
			this.pTransTextButtonLane2.Text = "`Lane 2";
			this.pTransTextButtonLane2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.pTransTextButtonLane2.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonLane2.UnpressedImage")));
			this.pTransTextButtonLane2.ButtonPressed += new System.EventHandler(this.pTransTextButtonLane2_ButtonPressed);
			// 
			// pTransTextButtonLane1
			// 
			this.pTransTextButtonLane1.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonLane1.DisabledImage")));
			this.pTransTextButtonLane1.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pTransTextButtonLane1.ForeColor = System.Drawing.Color.White;
			this.pTransTextButtonLane1.IsPressed = false;
			this.pTransTextButtonLane1.Location = new System.Drawing.Point(22, 79);
			this.pTransTextButtonLane1.Name = "pTransTextButtonLane1";
			this.pTransTextButtonLane1.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonLane1.PressedImage")));
			this.pTransTextButtonLane1.Size = new System.Drawing.Size(262, 47);
			this.pTransTextButtonLane1.TabIndex = 11;
			this.pTransTextButtonLane1.Text = "`Lane 1";
			this.pTransTextButtonLane1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.pTransTextButtonLane1.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonLane1.UnpressedImage")));
			this.pTransTextButtonLane1.ButtonPressed += new System.EventHandler(this.pTransTextButtonLane1_ButtonPressed);
			// 
			// FormWhichLane
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(600, 437);
			this.Controls.Add(this.pTransTextButtonLane8);
			this.Controls.Add(this.pTransTextButtonLane7);
			this.Controls.Add(this.pTransTextButtonLane6);
			this.Controls.Add(this.pTransTextButtonLane5);
			this.Controls.Add(this.pTransTextButtonLane4);
			this.Controls.Add(this.pTransTextButtonLane3);
			this.Controls.Add(this.pTransTextButtonLane2);
			this.Controls.Add(this.pTransTextButtonLane1);
			this.EnableUndo = true;
			this.Name = "FormWhichLane";
			this.Text = "`FormSelectLane";
			this.Controls.SetChildIndex(this.buttonUndo, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.Controls.SetChildIndex(this.pTransTextButtonLane1, 0);
			this.Controls.SetChildIndex(this.pTransTextButtonLane2, 0);
			this.Controls.SetChildIndex(this.pTransTextButtonLane3, 0);
			this.Controls.SetChildIndex(this.pTransTextButtonLane4, 0);
			this.Controls.SetChildIndex(this.pTransTextButtonLane5, 0);
			this.Controls.SetChildIndex(this.pTransTextButtonLane6, 0);
			this.Controls.SetChildIndex(this.pTransTextButtonLane7, 0);
			this.Controls.SetChildIndex(this.pTransTextButtonLane8, 0);
			this.ResumeLayout(false);
		}

		#endregion

		private PopupDialogLib.PTransTextButton pTransTextButtonLane8;
		private PopupDialogLib.PTransTextButton pTransTextButtonLane7;
		private PopupDialogLib.PTransTextButton pTransTextButtonLane6;
		private PopupDialogLib.PTransTextButton pTransTextButtonLane5;
		private PopupDialogLib.PTransTextButton pTransTextButtonLane4;
		private PopupDialogLib.PTransTextButton pTransTextButtonLane3;
		private PopupDialogLib.PTransTextButton pTransTextButtonLane2;
		private PopupDialogLib.PTransTextButton pTransTextButtonLane1;
	}
}
