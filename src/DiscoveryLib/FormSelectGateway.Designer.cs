namespace DiscoveryLib
{
    partial class FormSelectGateway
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectGateway));
			this.pTransHelpBoxSelectFocusDevice = new PopupDialogLib.PTransHelpBox();
			this.pTransDeviceFocus8 = new PopupDialogLib.PTransDevice();
			this.pTransDeviceFocus7 = new PopupDialogLib.PTransDevice();
			this.pTransDeviceFocus6 = new PopupDialogLib.PTransDevice();
			this.pTransDeviceFocus5 = new PopupDialogLib.PTransDevice();
			this.pTransDeviceFocus4 = new PopupDialogLib.PTransDevice();
			this.pTransDeviceFocus3 = new PopupDialogLib.PTransDevice();
			this.pTransDeviceFocus2 = new PopupDialogLib.PTransDevice();
			this.pTransDeviceFocus1 = new PopupDialogLib.PTransDevice();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(460, 594);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(560, 594);
			// 
			// buttonUndo
			// 
			this.buttonUndo.Location = new System.Drawing.Point(360, 594);
			// 
			// pTransHelpBoxSelectFocusDevice
			// 
			this.pTransHelpBoxSelectFocusDevice.BackColor = System.Drawing.Color.White;
			this.pTransHelpBoxSelectFocusDevice.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pTransHelpBoxSelectFocusDevice.Location = new System.Drawing.Point(141, 87);
			this.pTransHelpBoxSelectFocusDevice.Name = "pTransHelpBoxSelectFocusDevice";
			this.pTransHelpBoxSelectFocusDevice.Size = new System.Drawing.Size(378, 107);
			this.pTransHelpBoxSelectFocusDevice.TabIndex = 76;
			this.pTransHelpBoxSelectFocusDevice.Text = "`Click on a focus device to select it.  If there is only one available, it will already be selected.";
			this.pTransHelpBoxSelectFocusDevice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pTransDeviceFocus8
			// 
			this.pTransDeviceFocus8.Address = "";
			this.pTransDeviceFocus8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceFocus8.BackgroundImage")));
			this.pTransDeviceFocus8.DeviceName = null;
			this.pTransDeviceFocus8.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.InspectionModule;
			this.pTransDeviceFocus8.IsPressed = false;
			this.pTransDeviceFocus8.Location = new System.Drawing.Point(348, 497);
			this.pTransDeviceFocus8.Name = "pTransDeviceFocus8";
			this.pTransDeviceFocus8.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceFocus8.TabIndex = 75;
			this.pTransDeviceFocus8.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus8_ButtonPressed);
			// 
			// pTransDeviceFocus7
			// 
			this.pTransDeviceFocus7.Address = "";
			this.pTransDeviceFocus7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceFocus7.BackgroundImage")));
			this.pTransDeviceFocus7.DeviceName = null;
			this.pTransDeviceFocus7.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.InspectionModule;
			this.pTransDeviceFocus7.IsPressed = false;
			this.pTransDeviceFocus7.Location = new System.Drawing.Point(348, 409);
			this.pTransDeviceFocus7.Name = "pTransDeviceFocus7";
			this.pTransDeviceFocus7.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceFocus7.TabIndex = 74;
			this.pTransDeviceFocus7.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus7_ButtonPressed);
			// 
			// pTransDeviceFocus6
			// 
			this.pTransDeviceFocus6.Address = "";
			this.pTransDeviceFocus6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceFocus6.BackgroundImage")));
			this.pTransDeviceFocus6.DeviceName = null;
			this.pTransDeviceFocus6.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.InspectionModule;
			this.pTransDeviceFocus6.IsPressed = false;
			this.pTransDeviceFocus6.Location = new System.Drawing.Point(348, 321);
			this.pTransDeviceFocus6.Name = "pTransDeviceFocus6";
			this.pTransDeviceFocus6.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceFocus6.TabIndex = 73;
			this.pTransDeviceFocus6.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus6_ButtonPressed);
			// 
			// pTransDeviceFocus5
			// 
			this.pTransDeviceFocus5.Address = "";
			this.pTransDeviceFocus5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceFocus5.BackgroundImage")));
			this.pTransDeviceFocus5.DeviceName = null;
			this.pTransDeviceFocus5.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.InspectionModule;
			this.pTransDeviceFocus5.IsPressed = false;
			this.pTransDeviceFocus5.Location = new System.Drawing.Point(348, 233);
			this.pTransDeviceFocus5.Name = "pTransDeviceFocus5";
			this.pTransDeviceFocus5.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceFocus5.TabIndex = 72;
			this.pTransDeviceFocus5.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus5_ButtonPressed);
			// 
			// pTransDeviceFocus4
			// 
			this.pTransDeviceFocus4.Address = "";
			this.pTransDeviceFocus4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceFocus4.BackgroundImage")));
			this.pTransDeviceFocus4.DeviceName = null;
			this.pTransDeviceFocus4.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.InspectionModule;
			this.pTransDeviceFocus4.IsPressed = false;
			this.pTransDeviceFocus4.Location = new System.Drawing.Point(50, 497);
			this.pTransDeviceFocus4.Name = "pTransDeviceFocus4";
			this.pTransDeviceFocus4.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceFocus4.TabIndex = 71;
			this.pTransDeviceFocus4.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus4_ButtonPressed);
			// 
			// pTransDeviceFocus3
			// 
			this.pTransDeviceFocus3.Address = "";
			this.pTransDeviceFocus3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceFocus3.BackgroundImage")));
			this.pTransDeviceFocus3.DeviceName = null;
			this.pTransDeviceFocus3.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.InspectionModule;
			this.pTransDeviceFocus3.IsPressed = false;
			this.pTransDeviceFocus3.Location = new System.Drawing.Point(50, 409);
			this.pTransDeviceFocus3.Name = "pTransDeviceFocus3";
			this.pTransDeviceFocus3.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceFocus3.TabIndex = 70;
			this.pTransDeviceFocus3.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus3_ButtonPressed);
			// 
			// pTransDeviceFocus2
			// 
			this.pTransDeviceFocus2.Address = "";
			this.pTransDeviceFocus2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceFocus2.BackgroundImage")));
			this.pTransDeviceFocus2.DeviceName = null;
			this.pTransDeviceFocus2.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.InspectionModule;
			this.pTransDeviceFocus2.IsPressed = false;
			this.pTransDeviceFocus2.Location = new System.Drawing.Point(50, 321);
			this.pTransDeviceFocus2.Name = "pTransDeviceFocus2";
			this.pTransDeviceFocus2.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceFocus2.TabIndex = 69;
			this.pTransDeviceFocus2.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus2_ButtonPressed);
			// 
			// pTransDeviceFocus1
			// 
			this.pTransDeviceFocus1.Address = "";
			this.pTransDeviceFocus1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceFocus1.BackgroundImage")));
			this.pTransDeviceFocus1.DeviceName = null;
			this.pTransDeviceFocus1.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.InspectionModule;
			this.pTransDeviceFocus1.IsPressed = false;
			this.pTransDeviceFocus1.Location = new System.Drawing.Point(50, 233);
			this.pTransDeviceFocus1.Name = "pTransDeviceFocus1";
			this.pTransDeviceFocus1.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceFocus1.TabIndex = 68;
			this.pTransDeviceFocus1.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus1_ButtonPressed);
			// 
			// FormSelectGateway
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(660, 694);
			this.Controls.Add(this.pTransHelpBoxSelectFocusDevice);
			this.Controls.Add(this.pTransDeviceFocus8);
			this.Controls.Add(this.pTransDeviceFocus7);
			this.Controls.Add(this.pTransDeviceFocus6);
			this.Controls.Add(this.pTransDeviceFocus5);
			this.Controls.Add(this.pTransDeviceFocus4);
			this.Controls.Add(this.pTransDeviceFocus3);
			this.Controls.Add(this.pTransDeviceFocus2);
			this.Controls.Add(this.pTransDeviceFocus1);
			this.EnableUndo = true;
			this.Name = "FormSelectGateway";
			this.Text = "`FormSelectGateway";
			this.Controls.SetChildIndex(this.buttonUndo, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.Controls.SetChildIndex(this.pTransDeviceFocus1, 0);
			this.Controls.SetChildIndex(this.pTransDeviceFocus2, 0);
			this.Controls.SetChildIndex(this.pTransDeviceFocus3, 0);
			this.Controls.SetChildIndex(this.pTransDeviceFocus4, 0);
			this.Controls.SetChildIndex(this.pTransDeviceFocus5, 0);
			this.Controls.SetChildIndex(this.pTransDeviceFocus6, 0);
			this.Controls.SetChildIndex(this.pTransDeviceFocus7, 0);
			this.Controls.SetChildIndex(this.pTransDeviceFocus8, 0);
			this.Controls.SetChildIndex(this.pTransHelpBoxSelectFocusDevice, 0);
			this.ResumeLayout(false);

        }

        #endregion

        private PopupDialogLib.PTransHelpBox pTransHelpBoxSelectFocusDevice;
        private PopupDialogLib.PTransDevice pTransDeviceFocus8;
        private PopupDialogLib.PTransDevice pTransDeviceFocus7;
        private PopupDialogLib.PTransDevice pTransDeviceFocus6;
        private PopupDialogLib.PTransDevice pTransDeviceFocus5;
        private PopupDialogLib.PTransDevice pTransDeviceFocus4;
        private PopupDialogLib.PTransDevice pTransDeviceFocus3;
        private PopupDialogLib.PTransDevice pTransDeviceFocus2;
        private PopupDialogLib.PTransDevice pTransDeviceFocus1;
    }
}
