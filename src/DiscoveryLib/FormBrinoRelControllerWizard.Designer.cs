using System.Drawing;
using System.Windows.Forms;

using PopupDialogLib;

namespace DiscoveryLib
{
    partial class FormBrinoRelControllerWizard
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBrinoRelControllerWizard));
            this.panelSelectBrinoRelControllerDevice = new PopupDialogLib.PTransPanel();
            this.pTransHelpBoxSelectBrinoRelControllerDevice1 = new PopupDialogLib.PTransHelpBox();
            this.pTransDeviceBrinoRelControllerDevice8 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceBrinoRelControllerDevice7 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceBrinoRelControllerDevice6 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceBrinoRelControllerDevice5 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceBrinoRelControllerDevice4 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceBrinoRelControllerDevice3 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceBrinoRelControllerDevice2 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceBrinoRelControllerDevice1 = new PopupDialogLib.PTransDevice();
            this.panelFinish = new PopupDialogLib.PTransPanel();
            this.pTransLabelFinished = new PopupDialogLib.PTransLabel();
            this.helpBoxFinish1 = new PopupDialogLib.PTransHelpBox();
            this.panelBrinoRelControllerName = new PopupDialogLib.PTransPanel();
            this.keyboardControl2 = new PopupDialogLib.KeyboardControlV2();
            this.helpBoxBrinoRelControllerName1 = new PopupDialogLib.PTransHelpBox();
            this.textBoxBrinoRelControllerName = new System.Windows.Forms.TextBox();
            this.panelSelectBrinoRelControllerDevice.SuspendLayout();
            this.panelFinish.SuspendLayout();
            this.panelBrinoRelControllerName.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSelectBrinoRelControllerDevice
            // 
            this.panelSelectBrinoRelControllerDevice.BackColor = System.Drawing.Color.White;
            this.panelSelectBrinoRelControllerDevice.Controls.Add(this.pTransHelpBoxSelectBrinoRelControllerDevice1);
            this.panelSelectBrinoRelControllerDevice.Controls.Add(this.pTransDeviceBrinoRelControllerDevice8);
            this.panelSelectBrinoRelControllerDevice.Controls.Add(this.pTransDeviceBrinoRelControllerDevice7);
            this.panelSelectBrinoRelControllerDevice.Controls.Add(this.pTransDeviceBrinoRelControllerDevice6);
            this.panelSelectBrinoRelControllerDevice.Controls.Add(this.pTransDeviceBrinoRelControllerDevice5);
            this.panelSelectBrinoRelControllerDevice.Controls.Add(this.pTransDeviceBrinoRelControllerDevice4);
            this.panelSelectBrinoRelControllerDevice.Controls.Add(this.pTransDeviceBrinoRelControllerDevice3);
            this.panelSelectBrinoRelControllerDevice.Controls.Add(this.pTransDeviceBrinoRelControllerDevice2);
            this.panelSelectBrinoRelControllerDevice.Controls.Add(this.pTransDeviceBrinoRelControllerDevice1);
            this.panelSelectBrinoRelControllerDevice.Location = new System.Drawing.Point(229, 173);
            this.panelSelectBrinoRelControllerDevice.Name = "panelSelectBrinoRelControllerDevice";
            this.panelSelectBrinoRelControllerDevice.Size = new System.Drawing.Size(1043, 700);
            this.panelSelectBrinoRelControllerDevice.TabIndex = 6;
            // 
            // pTransHelpBoxSelectBrinoRelControllerDevice1
            // 
            this.pTransHelpBoxSelectBrinoRelControllerDevice1.BackColor = System.Drawing.Color.White;
            this.pTransHelpBoxSelectBrinoRelControllerDevice1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransHelpBoxSelectBrinoRelControllerDevice1.Location = new System.Drawing.Point(16, 9);
            this.pTransHelpBoxSelectBrinoRelControllerDevice1.Name = "pTransHelpBoxSelectBrinoRelControllerDevice1";
            this.pTransHelpBoxSelectBrinoRelControllerDevice1.Size = new System.Drawing.Size(378, 88);
            this.pTransHelpBoxSelectBrinoRelControllerDevice1.TabIndex = 59;
            this.pTransHelpBoxSelectBrinoRelControllerDevice1.Text = "`Click on the device at the right that corresponds to this Mass Controller.";
            this.pTransHelpBoxSelectBrinoRelControllerDevice1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pTransDeviceBrinoRelControllerDevice8
            // 
            this.pTransDeviceBrinoRelControllerDevice8.Address = "";
            this.pTransDeviceBrinoRelControllerDevice8.DeviceName = null;
            this.pTransDeviceBrinoRelControllerDevice8.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.BrinoRelController;
            this.pTransDeviceBrinoRelControllerDevice8.IsPressed = false;
            this.pTransDeviceBrinoRelControllerDevice8.Location = new System.Drawing.Point(567, 623);
            this.pTransDeviceBrinoRelControllerDevice8.Name = "pTransDeviceBrinoRelControllerDevice8";
            this.pTransDeviceBrinoRelControllerDevice8.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceBrinoRelControllerDevice8.TabIndex = 58;
            this.pTransDeviceBrinoRelControllerDevice8.DoubleClick += new System.EventHandler(this.pTransDeviceBrinoRelControllerDevice8_DoubleClick);
            this.pTransDeviceBrinoRelControllerDevice8.ButtonPressed += new System.EventHandler(this.pTransDeviceBrinoRelControllerDevice8_ButtonPressed);
            // 
            // pTransDeviceBrinoRelControllerDevice7
            // 
            this.pTransDeviceBrinoRelControllerDevice7.Address = "";
            this.pTransDeviceBrinoRelControllerDevice7.DeviceName = null;
            this.pTransDeviceBrinoRelControllerDevice7.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.BrinoRelController;
            this.pTransDeviceBrinoRelControllerDevice7.IsPressed = false;
            this.pTransDeviceBrinoRelControllerDevice7.Location = new System.Drawing.Point(567, 535);
            this.pTransDeviceBrinoRelControllerDevice7.Name = "pTransDeviceBrinoRelControllerDevice7";
            this.pTransDeviceBrinoRelControllerDevice7.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceBrinoRelControllerDevice7.TabIndex = 57;
            this.pTransDeviceBrinoRelControllerDevice7.DoubleClick += new System.EventHandler(this.pTransDeviceBrinoRelControllerDevice7_DoubleClick);
            this.pTransDeviceBrinoRelControllerDevice7.ButtonPressed += new System.EventHandler(this.pTransDeviceBrinoRelControllerDevice7_ButtonPressed);
            // 
            // pTransDeviceBrinoRelControllerDevice6
            // 
            this.pTransDeviceBrinoRelControllerDevice6.Address = "";
            this.pTransDeviceBrinoRelControllerDevice6.DeviceName = null;
            this.pTransDeviceBrinoRelControllerDevice6.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.BrinoRelController;
            this.pTransDeviceBrinoRelControllerDevice6.IsPressed = false;
            this.pTransDeviceBrinoRelControllerDevice6.Location = new System.Drawing.Point(567, 447);
            this.pTransDeviceBrinoRelControllerDevice6.Name = "pTransDeviceBrinoRelControllerDevice6";
            this.pTransDeviceBrinoRelControllerDevice6.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceBrinoRelControllerDevice6.TabIndex = 56;
            this.pTransDeviceBrinoRelControllerDevice6.DoubleClick += new System.EventHandler(this.pTransDeviceBrinoRelControllerDevice6_DoubleClick);
            this.pTransDeviceBrinoRelControllerDevice6.ButtonPressed += new System.EventHandler(this.pTransDeviceBrinoRelControllerDevice6_ButtonPressed);
            // 
            // pTransDeviceBrinoRelControllerDevice5
            // 
            this.pTransDeviceBrinoRelControllerDevice5.Address = "";
            this.pTransDeviceBrinoRelControllerDevice5.DeviceName = null;
            this.pTransDeviceBrinoRelControllerDevice5.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.BrinoRelController;
            this.pTransDeviceBrinoRelControllerDevice5.IsPressed = false;
            this.pTransDeviceBrinoRelControllerDevice5.Location = new System.Drawing.Point(567, 359);
            this.pTransDeviceBrinoRelControllerDevice5.Name = "pTransDeviceBrinoRelControllerDevice5";
            this.pTransDeviceBrinoRelControllerDevice5.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceBrinoRelControllerDevice5.TabIndex = 55;
            this.pTransDeviceBrinoRelControllerDevice5.DoubleClick += new System.EventHandler(this.pTransDeviceBrinoRelControllerDevice5_DoubleClick);
            this.pTransDeviceBrinoRelControllerDevice5.ButtonPressed += new System.EventHandler(this.pTransDeviceBrinoRelControllerDevice5_ButtonPressed);
            // 
            // pTransDeviceBrinoRelControllerDevice4
            // 
            this.pTransDeviceBrinoRelControllerDevice4.Address = "";
            this.pTransDeviceBrinoRelControllerDevice4.DeviceName = null;
            this.pTransDeviceBrinoRelControllerDevice4.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.BrinoRelController;
            this.pTransDeviceBrinoRelControllerDevice4.IsPressed = false;
            this.pTransDeviceBrinoRelControllerDevice4.Location = new System.Drawing.Point(567, 271);
            this.pTransDeviceBrinoRelControllerDevice4.Name = "pTransDeviceBrinoRelControllerDevice4";
            this.pTransDeviceBrinoRelControllerDevice4.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceBrinoRelControllerDevice4.TabIndex = 54;
            this.pTransDeviceBrinoRelControllerDevice4.DoubleClick += new System.EventHandler(this.pTransDeviceBrinoRelControllerDevice4_DoubleClick);
            this.pTransDeviceBrinoRelControllerDevice4.ButtonPressed += new System.EventHandler(this.pTransDeviceBrinoRelControllerDevice4_ButtonPressed);
            // 
            // pTransDeviceBrinoRelControllerDevice3
            // 
            this.pTransDeviceBrinoRelControllerDevice3.Address = "";
            this.pTransDeviceBrinoRelControllerDevice3.DeviceName = null;
            this.pTransDeviceBrinoRelControllerDevice3.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.BrinoRelController;
            this.pTransDeviceBrinoRelControllerDevice3.IsPressed = false;
            this.pTransDeviceBrinoRelControllerDevice3.Location = new System.Drawing.Point(567, 183);
            this.pTransDeviceBrinoRelControllerDevice3.Name = "pTransDeviceBrinoRelControllerDevice3";
            this.pTransDeviceBrinoRelControllerDevice3.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceBrinoRelControllerDevice3.TabIndex = 53;
            this.pTransDeviceBrinoRelControllerDevice3.DoubleClick += new System.EventHandler(this.pTransDeviceBrinoRelControllerDevice3_DoubleClick);
            this.pTransDeviceBrinoRelControllerDevice3.ButtonPressed += new System.EventHandler(this.pTransDeviceBrinoRelControllerDevice3_ButtonPressed);
            // 
            // pTransDeviceBrinoRelControllerDevice2
            // 
            this.pTransDeviceBrinoRelControllerDevice2.Address = "";
            this.pTransDeviceBrinoRelControllerDevice2.DeviceName = null;
            this.pTransDeviceBrinoRelControllerDevice2.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.BrinoRelController;
            this.pTransDeviceBrinoRelControllerDevice2.IsPressed = false;
            this.pTransDeviceBrinoRelControllerDevice2.Location = new System.Drawing.Point(567, 95);
            this.pTransDeviceBrinoRelControllerDevice2.Name = "pTransDeviceBrinoRelControllerDevice2";
            this.pTransDeviceBrinoRelControllerDevice2.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceBrinoRelControllerDevice2.TabIndex = 52;
            this.pTransDeviceBrinoRelControllerDevice2.DoubleClick += new System.EventHandler(this.pTransDeviceBrinoRelControllerDevice2_DoubleClick);
            this.pTransDeviceBrinoRelControllerDevice2.ButtonPressed += new System.EventHandler(this.pTransDeviceBrinoRelControllerDevice2_ButtonPressed);
            // 
            // pTransDeviceBrinoRelControllerDevice1
            // 
            this.pTransDeviceBrinoRelControllerDevice1.Address = "";
            this.pTransDeviceBrinoRelControllerDevice1.DeviceName = null;
            this.pTransDeviceBrinoRelControllerDevice1.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.BrinoRelController;
            this.pTransDeviceBrinoRelControllerDevice1.IsPressed = false;
            this.pTransDeviceBrinoRelControllerDevice1.Location = new System.Drawing.Point(567, 7);
            this.pTransDeviceBrinoRelControllerDevice1.Name = "pTransDeviceBrinoRelControllerDevice1";
            this.pTransDeviceBrinoRelControllerDevice1.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceBrinoRelControllerDevice1.TabIndex = 51;
            this.pTransDeviceBrinoRelControllerDevice1.DoubleClick += new System.EventHandler(this.pTransDeviceBrinoRelControllerDevice1_DoubleClick);
            this.pTransDeviceBrinoRelControllerDevice1.ButtonPressed += new System.EventHandler(this.pTransDeviceBrinoRelControllerDevice1_ButtonPressed);
            // 
            // panelFinish
            // 
            this.panelFinish.BackColor = System.Drawing.Color.White;
            this.panelFinish.Controls.Add(this.pTransLabelFinished);
            this.panelFinish.Controls.Add(this.helpBoxFinish1);
            this.panelFinish.Location = new System.Drawing.Point(237, 181);
            this.panelFinish.Name = "panelFinish";
            this.panelFinish.Size = new System.Drawing.Size(1043, 700);
            this.panelFinish.TabIndex = 7;
            // 
            // pTransLabelFinished
            // 
            this.pTransLabelFinished.AutoSize = true;
            this.pTransLabelFinished.Font = new System.Drawing.Font("Arial Unicode MS", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransLabelFinished.Location = new System.Drawing.Point(411, 314);
            this.pTransLabelFinished.Name = "pTransLabelFinished";
            this.pTransLabelFinished.Size = new System.Drawing.Size(220, 56);
            this.pTransLabelFinished.TabIndex = 31;
            this.pTransLabelFinished.Text = "`Finished";
            // 
            // helpBoxFinish1
            // 
            this.helpBoxFinish1.BackColor = System.Drawing.Color.White;
            this.helpBoxFinish1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpBoxFinish1.Location = new System.Drawing.Point(11, 21);
            this.helpBoxFinish1.Name = "helpBoxFinish1";
            this.helpBoxFinish1.Size = new System.Drawing.Size(364, 94);
            this.helpBoxFinish1.TabIndex = 30;
            this.helpBoxFinish1.Text = "`Finish.";
            this.helpBoxFinish1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelBrinoRelControllerName
            // 
            this.panelBrinoRelControllerName.BackColor = System.Drawing.Color.White;
            this.panelBrinoRelControllerName.Controls.Add(this.keyboardControl2);
            this.panelBrinoRelControllerName.Controls.Add(this.helpBoxBrinoRelControllerName1);
            this.panelBrinoRelControllerName.Controls.Add(this.textBoxBrinoRelControllerName);
            this.panelBrinoRelControllerName.Location = new System.Drawing.Point(261, 205);
            this.panelBrinoRelControllerName.Name = "panelBrinoRelControllerName";
            this.panelBrinoRelControllerName.Size = new System.Drawing.Size(1043, 700);
            this.panelBrinoRelControllerName.TabIndex = 60;
            // 
            // keyboardControl2
            // 
            this.keyboardControl2._BackColor = PopupDialogLib.PTransGroupBox.BackColors.White;
            this.keyboardControl2.Location = new System.Drawing.Point(42, 174);
            this.keyboardControl2.Name = "keyboardControl2";
            this.keyboardControl2.Size = new System.Drawing.Size(958, 411);
            this.keyboardControl2.TabIndex = 45;
            // 
            // helpBoxBrinoRelControllerName1
            // 
            this.helpBoxBrinoRelControllerName1.BackColor = System.Drawing.Color.White;
            this.helpBoxBrinoRelControllerName1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpBoxBrinoRelControllerName1.Location = new System.Drawing.Point(6, 14);
            this.helpBoxBrinoRelControllerName1.Name = "helpBoxBrinoRelControllerName1";
            this.helpBoxBrinoRelControllerName1.Size = new System.Drawing.Size(369, 63);
            this.helpBoxBrinoRelControllerName1.TabIndex = 30;
            this.helpBoxBrinoRelControllerName1.Text = "`Enter or edit the camera name.";
            this.helpBoxBrinoRelControllerName1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxBrinoRelControllerName
            // 
            this.textBoxBrinoRelControllerName.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxBrinoRelControllerName.Location = new System.Drawing.Point(157, 110);
            this.textBoxBrinoRelControllerName.Name = "textBoxBrinoRelControllerName";
            this.textBoxBrinoRelControllerName.Size = new System.Drawing.Size(728, 32);
            this.textBoxBrinoRelControllerName.TabIndex = 0;
            // 
            // FormBrinoRelControllerWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1843, 1047);
            this.Controls.Add(this.panelSelectBrinoRelControllerDevice);
            this.Controls.Add(this.panelBrinoRelControllerName);
            this.Controls.Add(this.panelFinish);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FormBrinoRelControllerWizard";
            this.Text = "`FormBrinoRelControllerWizard";
            this.Controls.SetChildIndex(this.panelFinish, 0);
            this.Controls.SetChildIndex(this.panelBrinoRelControllerName, 0);
            this.Controls.SetChildIndex(this.panelSelectBrinoRelControllerDevice, 0);
            this.Controls.SetChildIndex(this.transButtonOK, 0);
            this.Controls.SetChildIndex(this.transButtonCancel, 0);
            this.panelSelectBrinoRelControllerDevice.ResumeLayout(false);
            this.panelFinish.ResumeLayout(false);
            this.panelFinish.PerformLayout();
            this.panelBrinoRelControllerName.ResumeLayout(false);
            this.panelBrinoRelControllerName.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private PopupDialogLib.PTransPanel panelSelectBrinoRelControllerDevice;
        private PopupDialogLib.PTransHelpBox pTransHelpBoxSelectBrinoRelControllerDevice1;
        private PopupDialogLib.PTransDevice pTransDeviceBrinoRelControllerDevice8;
        private PopupDialogLib.PTransDevice pTransDeviceBrinoRelControllerDevice7;
        private PopupDialogLib.PTransDevice pTransDeviceBrinoRelControllerDevice6;
        private PopupDialogLib.PTransDevice pTransDeviceBrinoRelControllerDevice5;
        private PopupDialogLib.PTransDevice pTransDeviceBrinoRelControllerDevice4;
        private PopupDialogLib.PTransDevice pTransDeviceBrinoRelControllerDevice3;
        private PopupDialogLib.PTransDevice pTransDeviceBrinoRelControllerDevice2;
        private PopupDialogLib.PTransDevice pTransDeviceBrinoRelControllerDevice1;
        private PopupDialogLib.PTransPanel panelFinish;
        private PopupDialogLib.PTransLabel pTransLabelFinished;
        private PopupDialogLib.PTransHelpBox helpBoxFinish1;
        private PopupDialogLib.PTransPanel panelBrinoRelControllerName;
        private PopupDialogLib.KeyboardControlV2 keyboardControl2;
        private PopupDialogLib.PTransHelpBox helpBoxBrinoRelControllerName1;
        private System.Windows.Forms.TextBox textBoxBrinoRelControllerName;
    }
}
