namespace DiscoveryLib
{
	partial class FormWhichInspectionModule
	{
		#region Variables


        private PopupDialogLib.PTransTextButton pTransTextButtonInspect8;
        private PopupDialogLib.PTransTextButton pTransTextButtonInspect7;
        private PopupDialogLib.PTransTextButton pTransTextButtonInspect6;
        private PopupDialogLib.PTransTextButton pTransTextButtonInspect5;
        private PopupDialogLib.PTransTextButton pTransTextButtonInspect4;
        private PopupDialogLib.PTransTextButton pTransTextButtonInspect3;
        private PopupDialogLib.PTransTextButton pTransTextButtonInspect2;
        private PopupDialogLib.PTransTextButton pTransTextButtonInspect1;


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		#endregion

		#region clean up

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose( );
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWhichInspectionModule));
            this.pTransTextButtonInspect8 = new PopupDialogLib.PTransTextButton();
            this.pTransTextButtonInspect7 = new PopupDialogLib.PTransTextButton();
            this.pTransTextButtonInspect6 = new PopupDialogLib.PTransTextButton();
            this.pTransTextButtonInspect5 = new PopupDialogLib.PTransTextButton();
            this.pTransTextButtonInspect4 = new PopupDialogLib.PTransTextButton();
            this.pTransTextButtonInspect3 = new PopupDialogLib.PTransTextButton();
            this.pTransTextButtonInspect2 = new PopupDialogLib.PTransTextButton();
            this.pTransTextButtonInspect1 = new PopupDialogLib.PTransTextButton();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(402, 337);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(502, 337);
            // 
            // buttonUndo
            // 
            this.buttonUndo.Location = new System.Drawing.Point(302, 337);
            // 
            // pTransTextButtonInspect8
            // 
            this.pTransTextButtonInspect8.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonInspect8.DisabledImage")));
            this.pTransTextButtonInspect8.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransTextButtonInspect8.ForeColor = System.Drawing.Color.White;
            this.pTransTextButtonInspect8.IsPressed = false;
            this.pTransTextButtonInspect8.Location = new System.Drawing.Point(305, 265);
            this.pTransTextButtonInspect8.Name = "pTransTextButtonInspect8";
            this.pTransTextButtonInspect8.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonInspect8.PressedImage")));
            this.pTransTextButtonInspect8.Size = new System.Drawing.Size(262, 47);
            this.pTransTextButtonInspect8.TabIndex = 18;
            this.pTransTextButtonInspect8.Text = "`Inspect 8";
            this.pTransTextButtonInspect8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pTransTextButtonInspect8.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonInspect8.UnpressedImage")));
            this.pTransTextButtonInspect8.ButtonPressed += new System.EventHandler(this.pTransTextButtonInspect8_ButtonPressed);
            // 
            // pTransTextButtonInspect7
            // 
            this.pTransTextButtonInspect7.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonInspect7.DisabledImage")));
            this.pTransTextButtonInspect7.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransTextButtonInspect7.ForeColor = System.Drawing.Color.White;
            this.pTransTextButtonInspect7.IsPressed = false;
            this.pTransTextButtonInspect7.Location = new System.Drawing.Point(305, 203);
            this.pTransTextButtonInspect7.Name = "pTransTextButtonInspect7";
            this.pTransTextButtonInspect7.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonInspect7.PressedImage")));
            this.pTransTextButtonInspect7.Size = new System.Drawing.Size(262, 47);
            this.pTransTextButtonInspect7.TabIndex = 17;
            this.pTransTextButtonInspect7.Text = "`Inspect 7";
            this.pTransTextButtonInspect7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pTransTextButtonInspect7.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonInspect7.UnpressedImage")));
            this.pTransTextButtonInspect7.ButtonPressed += new System.EventHandler(this.pTransTextButtonInspect7_ButtonPressed);
            // 
            // pTransTextButtonInspect6
            // 
            this.pTransTextButtonInspect6.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonInspect6.DisabledImage")));
            this.pTransTextButtonInspect6.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransTextButtonInspect6.ForeColor = System.Drawing.Color.White;
            this.pTransTextButtonInspect6.IsPressed = false;
            this.pTransTextButtonInspect6.Location = new System.Drawing.Point(305, 141);
            this.pTransTextButtonInspect6.Name = "pTransTextButtonInspect6";
            this.pTransTextButtonInspect6.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonInspect6.PressedImage")));
            this.pTransTextButtonInspect6.Size = new System.Drawing.Size(262, 47);
            this.pTransTextButtonInspect6.TabIndex = 16;
            this.pTransTextButtonInspect6.Text = "`Inspect 6";
            this.pTransTextButtonInspect6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pTransTextButtonInspect6.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonInspect6.UnpressedImage")));
            this.pTransTextButtonInspect6.ButtonPressed += new System.EventHandler(this.pTransTextButtonInspect6_ButtonPressed);
            // 
            // pTransTextButtonInspect5
            // 
            this.pTransTextButtonInspect5.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonInspect5.DisabledImage")));
            this.pTransTextButtonInspect5.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransTextButtonInspect5.ForeColor = System.Drawing.Color.White;
            this.pTransTextButtonInspect5.IsPressed = false;
            this.pTransTextButtonInspect5.Location = new System.Drawing.Point(305, 79);
            this.pTransTextButtonInspect5.Name = "pTransTextButtonInspect5";
            this.pTransTextButtonInspect5.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonInspect5.PressedImage")));
            this.pTransTextButtonInspect5.Size = new System.Drawing.Size(262, 47);
            this.pTransTextButtonInspect5.TabIndex = 15;
            this.pTransTextButtonInspect5.Text = "`Inspect 5";
            this.pTransTextButtonInspect5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pTransTextButtonInspect5.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonInspect5.UnpressedImage")));
            this.pTransTextButtonInspect5.ButtonPressed += new System.EventHandler(this.pTransTextButtonInspect5_ButtonPressed);
            // 
            // pTransTextButtonInspect4
            // 
            this.pTransTextButtonInspect4.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonInspect4.DisabledImage")));
            this.pTransTextButtonInspect4.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransTextButtonInspect4.ForeColor = System.Drawing.Color.White;
            this.pTransTextButtonInspect4.IsPressed = false;
            this.pTransTextButtonInspect4.Location = new System.Drawing.Point(22, 265);
            this.pTransTextButtonInspect4.Name = "pTransTextButtonInspect4";
            this.pTransTextButtonInspect4.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonInspect4.PressedImage")));
            this.pTransTextButtonInspect4.Size = new System.Drawing.Size(262, 47);
            this.pTransTextButtonInspect4.TabIndex = 14;
            this.pTransTextButtonInspect4.Text = "`Inspect 4";
            this.pTransTextButtonInspect4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pTransTextButtonInspect4.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonInspect4.UnpressedImage")));
            this.pTransTextButtonInspect4.ButtonPressed += new System.EventHandler(this.pTransTextButtonInspect4_ButtonPressed);
            // 
            // pTransTextButtonInspect3
            // 
            this.pTransTextButtonInspect3.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonInspect3.DisabledImage")));
            this.pTransTextButtonInspect3.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransTextButtonInspect3.ForeColor = System.Drawing.Color.White;
            this.pTransTextButtonInspect3.IsPressed = false;
            this.pTransTextButtonInspect3.Location = new System.Drawing.Point(22, 203);
            this.pTransTextButtonInspect3.Name = "pTransTextButtonInspect3";
            this.pTransTextButtonInspect3.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonInspect3.PressedImage")));
            this.pTransTextButtonInspect3.Size = new System.Drawing.Size(262, 47);
            this.pTransTextButtonInspect3.TabIndex = 13;
            this.pTransTextButtonInspect3.Text = "`Inspect 3";
            this.pTransTextButtonInspect3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pTransTextButtonInspect3.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonInspect3.UnpressedImage")));
            this.pTransTextButtonInspect3.ButtonPressed += new System.EventHandler(this.pTransTextButtonInspect3_ButtonPressed);
            // 
            // pTransTextButtonInspect2
            // 
            this.pTransTextButtonInspect2.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonInspect2.DisabledImage")));
            this.pTransTextButtonInspect2.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransTextButtonInspect2.ForeColor = System.Drawing.Color.White;
            this.pTransTextButtonInspect2.IsPressed = false;
            this.pTransTextButtonInspect2.Location = new System.Drawing.Point(22, 141);
            this.pTransTextButtonInspect2.Name = "pTransTextButtonInspect2";
            this.pTransTextButtonInspect2.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonInspect2.PressedImage")));
            this.pTransTextButtonInspect2.Size = new System.Drawing.Size(262, 47);
            this.pTransTextButtonInspect2.TabIndex = 12;
            this.pTransTextButtonInspect2.Text = "`Inspect 2";
            this.pTransTextButtonInspect2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pTransTextButtonInspect2.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonInspect2.UnpressedImage")));
            this.pTransTextButtonInspect2.ButtonPressed += new System.EventHandler(this.pTransTextButtonInspect2_ButtonPressed);
            // 
            // pTransTextButtonInspect1
            // 
            this.pTransTextButtonInspect1.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonInspect1.DisabledImage")));
            this.pTransTextButtonInspect1.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransTextButtonInspect1.ForeColor = System.Drawing.Color.White;
            this.pTransTextButtonInspect1.IsPressed = false;
            this.pTransTextButtonInspect1.Location = new System.Drawing.Point(22, 79);
            this.pTransTextButtonInspect1.Name = "pTransTextButtonInspect1";
            this.pTransTextButtonInspect1.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonInspect1.PressedImage")));
            this.pTransTextButtonInspect1.Size = new System.Drawing.Size(262, 47);
            this.pTransTextButtonInspect1.TabIndex = 11;
            this.pTransTextButtonInspect1.Text = "`Inspect 1";
            this.pTransTextButtonInspect1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pTransTextButtonInspect1.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonInspect1.UnpressedImage")));
            this.pTransTextButtonInspect1.ButtonPressed += new System.EventHandler(this.pTransTextButtonInspect1_ButtonPressed);
            // 
            // FormWhichInspectionModule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(602, 437);
            this.Controls.Add(this.pTransTextButtonInspect8);
            this.Controls.Add(this.pTransTextButtonInspect7);
            this.Controls.Add(this.pTransTextButtonInspect6);
            this.Controls.Add(this.pTransTextButtonInspect5);
            this.Controls.Add(this.pTransTextButtonInspect4);
            this.Controls.Add(this.pTransTextButtonInspect3);
            this.Controls.Add(this.pTransTextButtonInspect2);
            this.Controls.Add(this.pTransTextButtonInspect1);
            this.EnableUndo = true;
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
            this.Name = "FormWhichInspectionModule";
            this.Text = "`FormChooseInspectionModule";
            this.Controls.SetChildIndex(this.buttonUndo, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.pTransTextButtonInspect1, 0);
            this.Controls.SetChildIndex(this.pTransTextButtonInspect2, 0);
            this.Controls.SetChildIndex(this.pTransTextButtonInspect3, 0);
            this.Controls.SetChildIndex(this.pTransTextButtonInspect4, 0);
            this.Controls.SetChildIndex(this.pTransTextButtonInspect5, 0);
            this.Controls.SetChildIndex(this.pTransTextButtonInspect6, 0);
            this.Controls.SetChildIndex(this.pTransTextButtonInspect7, 0);
            this.Controls.SetChildIndex(this.pTransTextButtonInspect8, 0);
            this.ResumeLayout(false);

        }
        #endregion
	}
}
