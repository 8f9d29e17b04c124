/*
 * Lays out the calibration, keypad and board-assignment controls, and routes their clicks and
 * selections to shared handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using PopupDialogLib;

using ChromaPulseLib;
using GUIElementsLib;
using System.ComponentModel;
using OverviewControlsLib;

namespace DiscoveryLib
{
	public partial class FormPresetEditor : PShadowForm
	{
		/// <summary>
		/// Button images come from the form's resource file, looked up by control and property
		/// name.
		/// </summary>
		private void InitializeComponentPart2()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPresetEditor));
			//
			// lblCalibrationMidInfrared
			//
			lblCalibrationMidInfrared.Text = "`Mid Infrared";
			//
			// lblCalibrationCustom
			//
			lblCalibrationCustom._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
			lblCalibrationCustom.AutoSize = true;
			lblCalibrationCustom.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblCalibrationCustom.Location = new System.Drawing.Point(42, 447);
			lblCalibrationCustom.Name = "lblCalibrationCustom";
			lblCalibrationCustom.Size = new System.Drawing.Size(100, 28);
			lblCalibrationCustom.TabIndex = 59;
			lblCalibrationCustom.Text = "`Custom";
			//
			// lblCalibrationUltraviolet
			//
			lblCalibrationUltraviolet._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
			lblCalibrationUltraviolet.AutoSize = true;
			lblCalibrationUltraviolet.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblCalibrationUltraviolet.Location = new System.Drawing.Point(42, 403);
			lblCalibrationUltraviolet.Name = "lblCalibrationUltraviolet";
			lblCalibrationUltraviolet.Size = new System.Drawing.Size(124, 28);
			lblCalibrationUltraviolet.TabIndex = 58;
			lblCalibrationUltraviolet.Text = "`Ultraviolet";
			//
			// txtCalibrationWhite
			//
			txtCalibrationWhite.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtCalibrationWhite.Location = new System.Drawing.Point(227, 198);
			txtCalibrationWhite.Name = "txtCalibrationWhite";
			txtCalibrationWhite.Size = new System.Drawing.Size(100, 36);
			txtCalibrationWhite.TabIndex = 55;
			txtCalibrationWhite.Click += new System.EventHandler(this.Event_txtCalibrationColor_Click);
			//
			// txtCalibrationBlue
			//
			txtCalibrationBlue.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtCalibrationBlue.Location = new System.Drawing.Point(227, 155);
			txtCalibrationBlue.Name = "txtCalibrationBlue";
			txtCalibrationBlue.Size = new System.Drawing.Size(100, 36);
			txtCalibrationBlue.TabIndex = 54;
			txtCalibrationBlue.Click += new System.EventHandler(this.Event_txtCalibrationColor_Click);
			//
			// txtCalibrationGreen
			//
			txtCalibrationGreen.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtCalibrationGreen.Location = new System.Drawing.Point(227, 113);
			txtCalibrationGreen.Name = "txtCalibrationGreen";
			txtCalibrationGreen.Size = new System.Drawing.Size(100, 36);
			txtCalibrationGreen.TabIndex = 53;
			txtCalibrationGreen.Click += new System.EventHandler(this.Event_txtCalibrationColor_Click);
			//
			// txtCalibrationRed
			//
			txtCalibrationRed.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtCalibrationRed.Location = new System.Drawing.Point(227, 69);
			txtCalibrationRed.Name = "txtCalibrationRed";
			txtCalibrationRed.Size = new System.Drawing.Size(100, 36);
			txtCalibrationRed.TabIndex = 52;
			txtCalibrationRed.Click += new System.EventHandler(this.Event_txtCalibrationColor_Click);
			//
			// lblVisible
			//
			lblVisible._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
			lblVisible.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblVisible.Location = new System.Drawing.Point(38, 18);
			lblVisible.Name = "lblVisible";
			lblVisible.Size = new System.Drawing.Size(281, 25);
			lblVisible.TabIndex = 51;
			lblVisible.Text = "`Visible";
			lblVisible.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// lblCalibrationColorWhite
			//
			lblCalibrationColorWhite.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblCalibrationColorWhite.Location = new System.Drawing.Point(180, 197);
			lblCalibrationColorWhite.Name = "lblCalibrationColorWhite";
			lblCalibrationColorWhite.Size = new System.Drawing.Size(32, 32);
			lblCalibrationColorWhite.TabIndex = 50;
			//
			// lblCalibrationColorBlue
			//
			lblCalibrationColorBlue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblCalibrationColorBlue.Location = new System.Drawing.Point(180, 154);
			lblCalibrationColorBlue.Name = "lblCalibrationColorBlue";
			lblCalibrationColorBlue.Size = new System.Drawing.Size(32, 32);
			lblCalibrationColorBlue.TabIndex = 49;
			//
			// lblCalibrationColorGreen
			//
			lblCalibrationColorGreen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblCalibrationColorGreen.Location = new System.Drawing.Point(180, 112);
			lblCalibrationColorGreen.Name = "lblCalibrationColorGreen";
			lblCalibrationColorGreen.Size = new System.Drawing.Size(32, 32);
			lblCalibrationColorGreen.TabIndex = 48;
			//
			// lblCalibrationColorRed
			//
			lblCalibrationColorRed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblCalibrationColorRed.Location = new System.Drawing.Point(180, 69);
			lblCalibrationColorRed.Name = "lblCalibrationColorRed";
			lblCalibrationColorRed.Size = new System.Drawing.Size(32, 32);
			lblCalibrationColorRed.TabIndex = 46;
			//
			// lblCalibrationBlue
			//
			lblCalibrationBlue._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
			lblCalibrationBlue.AutoSize = true;
			lblCalibrationBlue.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblCalibrationBlue.Location = new System.Drawing.Point(38, 160);
			lblCalibrationBlue.Name = "lblCalibrationBlue";
			lblCalibrationBlue.Size = new System.Drawing.Size(66, 28);
			lblCalibrationBlue.TabIndex = 45;
			lblCalibrationBlue.Text = "`Blue";
			//
			// lblCalibrationGreen
			//
			lblCalibrationGreen._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
			lblCalibrationGreen.AutoSize = true;
			lblCalibrationGreen.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblCalibrationGreen.Location = new System.Drawing.Point(38, 116);
			lblCalibrationGreen.Name = "lblCalibrationGreen";
			lblCalibrationGreen.Size = new System.Drawing.Size(84, 28);
			lblCalibrationGreen.TabIndex = 44;
			lblCalibrationGreen.Text = "`Green";
			//
			// lblCalibrationRed
			//
			lblCalibrationRed._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
			lblCalibrationRed.AutoSize = true;
			lblCalibrationRed.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblCalibrationRed.Location = new System.Drawing.Point(38, 76);
			lblCalibrationRed.Name = "lblCalibrationRed";
			lblCalibrationRed.Size = new System.Drawing.Size(62, 28);
			lblCalibrationRed.TabIndex = 43;
			lblCalibrationRed.Text = "`Red";
			//
			// lblCalibrationWhite
			//
			lblCalibrationWhite._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
			lblCalibrationWhite.AutoSize = true;
			lblCalibrationWhite.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblCalibrationWhite.Location = new System.Drawing.Point(38, 201);
			lblCalibrationWhite.Name = "lblCalibrationWhite";
			lblCalibrationWhite.Size = new System.Drawing.Size(79, 28);
			lblCalibrationWhite.TabIndex = 47;
			lblCalibrationWhite.Text = "`White";
			//
			// keypadControl1
			//
			keypadControl1._BackColor = PopupDialogLib.PTransGroupBox.BackColors.Image;
			keypadControl1.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Image;
			keypadControl1.ClearSelected = false;
			keypadControl1.KeyLayout = 0;
			keypadControl1.Location = new System.Drawing.Point(1008, 22);
			keypadControl1.Name = "keypadControl1";
			keypadControl1.Size = new System.Drawing.Size(316, 355);
			keypadControl1.TabIndex = 35;
			keypadControl1.TargetControl = null;
			//
			// btnUseDefaults
			//
			btnUseDefaults._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
			btnUseDefaults.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnUseDefaults.DisabledImage")));
			btnUseDefaults.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnUseDefaults.ForeColor = System.Drawing.Color.White;
			btnUseDefaults.IsPressed = false;
			btnUseDefaults.Location = new System.Drawing.Point(1053, 400);
			btnUseDefaults.Name = "btnUseDefaults";
			btnUseDefaults.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnUseDefaults.PressedImage")));
			btnUseDefaults.Size = new System.Drawing.Size(249, 47);
			btnUseDefaults.TabIndex = 34;
			btnUseDefaults.Text = "`Use Default Values";
			btnUseDefaults.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			btnUseDefaults.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("btnUseDefaults.UnpressedImage")));
			btnUseDefaults.Click += new System.EventHandler(this.Event_btnUseDefaults_Click);
			//
			// panelControllerBoardAssignment
			//
			panelControllerBoardAssignment._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
			panelControllerBoardAssignment.BackColor = System.Drawing.Color.White;
			panelControllerBoardAssignment.Controls.Add(group4);
			panelControllerBoardAssignment.Controls.Add(group3);
			panelControllerBoardAssignment.Controls.Add(groupSelectedArray);
			panelControllerBoardAssignment.Controls.Add(cmbOutput);
			panelControllerBoardAssignment.Controls.Add(cmbBoxStrobe);
			panelControllerBoardAssignment.Controls.Add(cmbBoard);
			panelControllerBoardAssignment.Controls.Add(txtOutput16);
			panelControllerBoardAssignment.Controls.Add(txtOutput15);
			panelControllerBoardAssignment.Controls.Add(txtOutput14);
			panelControllerBoardAssignment.Controls.Add(txtOutput13);
			panelControllerBoardAssignment.Controls.Add(txtOutput12);
			panelControllerBoardAssignment.Controls.Add(txtOutput11);
			panelControllerBoardAssignment.Controls.Add(txtOutput10);
			panelControllerBoardAssignment.Controls.Add(txtOutput9);
			panelControllerBoardAssignment.Controls.Add(txtOutput8);
			panelControllerBoardAssignment.Controls.Add(txtOutput7);
			panelControllerBoardAssignment.Controls.Add(txtOutput6);
			panelControllerBoardAssignment.Controls.Add(txtOutput5);
			panelControllerBoardAssignment.Controls.Add(txtOutput4);
			panelControllerBoardAssignment.Controls.Add(txtOutput3);
			panelControllerBoardAssignment.Controls.Add(txtOutput2);
			panelControllerBoardAssignment.Controls.Add(txtOutput1);
			panelControllerBoardAssignment.Controls.Add(btnClear16);
			panelControllerBoardAssignment.Controls.Add(btnClear15);
			panelControllerBoardAssignment.Controls.Add(btnClear14);
			panelControllerBoardAssignment.Controls.Add(btnClear13);
			panelControllerBoardAssignment.Controls.Add(btnClear12);
			panelControllerBoardAssignment.Controls.Add(btnClear11);
			panelControllerBoardAssignment.Controls.Add(btnClear10);
			panelControllerBoardAssignment.Controls.Add(btnClear9);
			panelControllerBoardAssignment.Controls.Add(btnClear8);
			panelControllerBoardAssignment.Controls.Add(btnClear7);
			panelControllerBoardAssignment.Controls.Add(btnClear6);
			panelControllerBoardAssignment.Controls.Add(btnClear5);
			panelControllerBoardAssignment.Controls.Add(btnClear4);
			panelControllerBoardAssignment.Controls.Add(btnClear3);
			panelControllerBoardAssignment.Controls.Add(btnClear2);
			panelControllerBoardAssignment.Controls.Add(btnClear1);
			panelControllerBoardAssignment.Controls.Add(btnAssign16);
			panelControllerBoardAssignment.Controls.Add(txtStrobe16);
			panelControllerBoardAssignment.Controls.Add(txtBoard16);
			panelControllerBoardAssignment.Controls.Add(lblZoneColor16);
			panelControllerBoardAssignment.Controls.Add(lblZone16);
			panelControllerBoardAssignment.Controls.Add(btnAssign15);
			panelControllerBoardAssignment.Controls.Add(txtStrobe15);
			panelControllerBoardAssignment.Controls.Add(txtBoard15);
			panelControllerBoardAssignment.Controls.Add(lblZoneColor15);
			panelControllerBoardAssignment.Controls.Add(lblZone15);
			panelControllerBoardAssignment.Controls.Add(btnAssign14);
			panelControllerBoardAssignment.Controls.Add(txtStrobe14);
			panelControllerBoardAssignment.Controls.Add(txtBoard14);
			panelControllerBoardAssignment.Controls.Add(lblZoneColor14);
			panelControllerBoardAssignment.Controls.Add(lblZone14);
			panelControllerBoardAssignment.Controls.Add(btnAssign13);
			panelControllerBoardAssignment.Controls.Add(txtStrobe13);
			panelControllerBoardAssignment.Controls.Add(txtBoard13);
			panelControllerBoardAssignment.Controls.Add(lblZoneColor13);
			panelControllerBoardAssignment.Controls.Add(lblZone13);
			panelControllerBoardAssignment.Controls.Add(btnAssign12);
			panelControllerBoardAssignment.Controls.Add(txtStrobe12);
			panelControllerBoardAssignment.Controls.Add(txtBoard12);
			panelControllerBoardAssignment.Controls.Add(lblZoneColor12);
			panelControllerBoardAssignment.Controls.Add(lblZone12);
			panelControllerBoardAssignment.Controls.Add(btnAssign11);
			panelControllerBoardAssignment.Controls.Add(txtStrobe11);
			panelControllerBoardAssignment.Controls.Add(txtBoard11);
			panelControllerBoardAssignment.Controls.Add(lblZoneColor11);
			panelControllerBoardAssignment.Controls.Add(lblZone11);
			panelControllerBoardAssignment.Controls.Add(btnAssign10);
			panelControllerBoardAssignment.Controls.Add(txtStrobe10);
			panelControllerBoardAssignment.Controls.Add(txtBoard10);
			panelControllerBoardAssignment.Controls.Add(lblZoneColor10);
			panelControllerBoardAssignment.Controls.Add(lblZone10);
			panelControllerBoardAssignment.Controls.Add(btnAssign9);
			panelControllerBoardAssignment.Controls.Add(txtStrobe9);
			panelControllerBoardAssignment.Controls.Add(txtBoard9);
			panelControllerBoardAssignment.Controls.Add(lblZoneColor9);
			panelControllerBoardAssignment.Controls.Add(lblZone9);
			panelControllerBoardAssignment.Controls.Add(btnAssign8);
			panelControllerBoardAssignment.Controls.Add(txtStrobe8);
			panelControllerBoardAssignment.Controls.Add(txtBoard8);
			panelControllerBoardAssignment.Controls.Add(lblZoneColor8);
			panelControllerBoardAssignment.Controls.Add(lblZone8);
			panelControllerBoardAssignment.Controls.Add(btnAssign7);
			panelControllerBoardAssignment.Controls.Add(txtStrobe7);
			panelControllerBoardAssignment.Controls.Add(txtBoard7);
			panelControllerBoardAssignment.Controls.Add(lblZoneColor7);
			panelControllerBoardAssignment.Controls.Add(lblZone7);
			panelControllerBoardAssignment.Controls.Add(btnAssign6);
			panelControllerBoardAssignment.Controls.Add(txtStrobe6);
			panelControllerBoardAssignment.Controls.Add(txtBoard6);
			panelControllerBoardAssignment.Controls.Add(lblZoneColor6);
			panelControllerBoardAssignment.Controls.Add(lblZone6);
			panelControllerBoardAssignment.Controls.Add(btnAssign5);
			panelControllerBoardAssignment.Controls.Add(txtStrobe5);
			panelControllerBoardAssignment.Controls.Add(txtBoard5);
			panelControllerBoardAssignment.Controls.Add(lblZoneColor5);
			panelControllerBoardAssignment.Controls.Add(lblZone5);
			panelControllerBoardAssignment.Controls.Add(btnAssign4);
			panelControllerBoardAssignment.Controls.Add(txtStrobe4);
			panelControllerBoardAssignment.Controls.Add(txtBoard4);
			panelControllerBoardAssignment.Controls.Add(lblZoneColor4);
			panelControllerBoardAssignment.Controls.Add(lblZone4);
			panelControllerBoardAssignment.Controls.Add(btnAssign3);
			panelControllerBoardAssignment.Controls.Add(txtStrobe3);
			panelControllerBoardAssignment.Controls.Add(txtBoard3);
			panelControllerBoardAssignment.Controls.Add(lblZoneColor3);
			panelControllerBoardAssignment.Controls.Add(lblZone3);
			panelControllerBoardAssignment.Controls.Add(btnAssign2);
			panelControllerBoardAssignment.Controls.Add(txtStrobe2);
			panelControllerBoardAssignment.Controls.Add(txtBoard2);
			panelControllerBoardAssignment.Controls.Add(lblZoneColor2);
			panelControllerBoardAssignment.Controls.Add(lblZone2);
			panelControllerBoardAssignment.Controls.Add(btnAssign1);
			panelControllerBoardAssignment.Controls.Add(txtStrobe1);
			panelControllerBoardAssignment.Controls.Add(txtBoard1);
			panelControllerBoardAssignment.Controls.Add(lblZoneColor1);
			panelControllerBoardAssignment.Controls.Add(lblZone1);
			panelControllerBoardAssignment.Location = new System.Drawing.Point(20, 20);
			panelControllerBoardAssignment.Name = "panelControllerBoardAssignment";
			panelControllerBoardAssignment.Size = new System.Drawing.Size(1385, 900);
			panelControllerBoardAssignment.TabIndex = 9;
			//
			// group4
			//
			group4.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Image;
			group4.Controls.Add(cmbAssignSensor);
			group4.Controls.Add(lblAssignSensor);
			group4.Location = new System.Drawing.Point(16, 16);
			group4.Name = "group4";
			group4.Size = new System.Drawing.Size(493, 280);
			group4.TabIndex = 198;
			//
			// cmbAssignSensor
			//
			cmbAssignSensor._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Smallest;
			cmbAssignSensor._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
			cmbAssignSensor.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			cmbAssignSensor.Location = new System.Drawing.Point(123, 64);
			cmbAssignSensor.Margin = new System.Windows.Forms.Padding(7, 3, 3, 7);
			cmbAssignSensor.MinimumSize = new System.Drawing.Size(200, 0);
			cmbAssignSensor.Name = "cmbAssignSensor";
			cmbAssignSensor.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
			cmbAssignSensor.SelectedIndex = -1;
			cmbAssignSensor.SelectedItem = null;
			cmbAssignSensor.Size = new System.Drawing.Size(250, 36);
			cmbAssignSensor.TabIndex = 164;
			cmbAssignSensor.Text = "cmbAssignSensor";
			cmbAssignSensor.SelectedIndexChanged += new System.EventHandler(this.Event_cmbAssignSensor_SelectedIndexChanged);
			//
			// lblAssignSensor
			//
			lblAssignSensor._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
			lblAssignSensor.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblAssignSensor.Location = new System.Drawing.Point(52, 17);
			lblAssignSensor.Name = "lblAssignSensor";
			lblAssignSensor.Size = new System.Drawing.Size(387, 31);
			lblAssignSensor.TabIndex = 163;
			lblAssignSensor.Text = "`Camera";
			lblAssignSensor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// group3
			//
			group3.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Image;
			group3.Controls.Add(btnAssignSequential);
			group3.Controls.Add(btnClearAllAssignments);
			group3.Location = new System.Drawing.Point(16, 685);
			group3.Name = "group3";
			group3.Size = new System.Drawing.Size(496, 185);
			group3.TabIndex = 197;
			//
			// btnAssignSequential
			//
			btnAssignSequential._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
			btnAssignSequential.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnAssignSequential.DisabledImage")));
			btnAssignSequential.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnAssignSequential.ForeColor = System.Drawing.Color.White;
			btnAssignSequential.IsPressed = false;
			btnAssignSequential.Location = new System.Drawing.Point(73, 109);
			btnAssignSequential.Name = "btnAssignSequential";
			btnAssignSequential.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnAssignSequential.PressedImage")));
			btnAssignSequential.Size = new System.Drawing.Size(340, 47);
			btnAssignSequential.TabIndex = 1;
			btnAssignSequential.Text = "`Assign Sequential Outputs";
			btnAssignSequential.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			btnAssignSequential.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("btnAssignSequential.UnpressedImage")));
			btnAssignSequential.ButtonPressed += new System.EventHandler(this.Event_btnAssignSequential_Click);
			//
			// btnClearAllAssignments
			//
			btnClearAllAssignments._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
			btnClearAllAssignments.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnClearAllAssignments.DisabledImage")));
			btnClearAllAssignments.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnClearAllAssignments.ForeColor = System.Drawing.Color.White;
			btnClearAllAssignments.IsPressed = false;
			btnClearAllAssignments.Location = new System.Drawing.Point(73, 38);
			btnClearAllAssignments.Name = "btnClearAllAssignments";
			btnClearAllAssignments.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnClearAllAssignments.PressedImage")));
			btnClearAllAssignments.Size = new System.Drawing.Size(340, 47);
			btnClearAllAssignments.TabIndex = 0;
			btnClearAllAssignments.Text = "`Clear All Assignments";
			btnClearAllAssignments.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			btnClearAllAssignments.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("btnClearAllAssignments.UnpressedImage")));
			btnClearAllAssignments.ButtonPressed += new System.EventHandler(this.Event_btnClearAllAssignments_Click);
			//
			// groupSelectedArray
			//
			groupSelectedArray.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Image;
			groupSelectedArray.Controls.Add(lblAssignArray);
			groupSelectedArray.Controls.Add(cmbArray);
			groupSelectedArray.Controls.Add(picSelectedArray);
			groupSelectedArray.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			groupSelectedArray.Location = new System.Drawing.Point(13, 310);
			groupSelectedArray.Name = "groupSelectedArray";
			groupSelectedArray.Size = new System.Drawing.Size(496, 363);
			groupSelectedArray.TabIndex = 196;
			//
			// lblAssignArray
			//
			lblAssignArray._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
			lblAssignArray.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblAssignArray.Location = new System.Drawing.Point(55, 18);
			lblAssignArray.Name = "lblAssignArray";
			lblAssignArray.Size = new System.Drawing.Size(387, 31);
			lblAssignArray.TabIndex = 162;
			lblAssignArray.Text = "`Array";
			lblAssignArray.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// cmbArray
			//
			cmbArray._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Smallest;
			cmbArray._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
			cmbArray.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			cmbArray.Location = new System.Drawing.Point(113, 149);
			cmbArray.Margin = new System.Windows.Forms.Padding(7, 3, 3, 7);
			cmbArray.MinimumSize = new System.Drawing.Size(200, 0);
			cmbArray.Name = "cmbArray";
			cmbArray.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
			cmbArray.SelectedIndex = -1;
			cmbArray.SelectedItem = null;
			cmbArray.Size = new System.Drawing.Size(250, 36);
			cmbArray.TabIndex = 161;
			cmbArray.Text = "cmbArray";
			cmbArray.SelectedIndexChanged += new System.EventHandler(this.Event_cmbArray_SelectedIndexChanged);
			//
			// picSelectedArray
			//
			picSelectedArray.Location = new System.Drawing.Point(113, 70);
			picSelectedArray.Name = "picSelectedArray";
			picSelectedArray.Size = new System.Drawing.Size(250, 50);
			picSelectedArray.TabIndex = 160;
			picSelectedArray.TabStop = false;
			//
			// cmbOutput
			//
			cmbOutput._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Smallest;
			cmbOutput._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
			cmbOutput.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			cmbOutput.Location = new System.Drawing.Point(1090, 16);
			cmbOutput.Margin = new System.Windows.Forms.Padding(7, 3, 3, 7);
			cmbOutput.MinimumSize = new System.Drawing.Size(200, 0);
			cmbOutput.Name = "cmbOutput";
			cmbOutput.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
			cmbOutput.SelectedIndex = -1;
			cmbOutput.SelectedItem = null;
			cmbOutput.Size = new System.Drawing.Size(193, 36);
			cmbOutput.TabIndex = 195;
			cmbOutput.Text = "cmbOutput";
			cmbOutput.SelectedIndexChanged += new System.EventHandler(this.Event_cmbOutput_SelectedIndexChanged);
			//
			// cmbBoxStrobe
			//
			cmbBoxStrobe._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Smallest;
			cmbBoxStrobe._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
			cmbBoxStrobe.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			cmbBoxStrobe.Location = new System.Drawing.Point(831, 16);
			cmbBoxStrobe.Margin = new System.Windows.Forms.Padding(7, 3, 3, 7);
			cmbBoxStrobe.MinimumSize = new System.Drawing.Size(200, 0);
			cmbBoxStrobe.Name = "cmbBoxStrobe";
			cmbBoxStrobe.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
			cmbBoxStrobe.SelectedIndex = -1;
			cmbBoxStrobe.SelectedItem = null;
			cmbBoxStrobe.Size = new System.Drawing.Size(193, 36);
			cmbBoxStrobe.TabIndex = 194;
			cmbBoxStrobe.Text = "cmbBoxStrobe";
			cmbBoxStrobe.SelectedIndexChanged += new System.EventHandler(this.Event_cmbStrobe_SelectedIndexChanged);
			//
			// cmbBoard
			//
			cmbBoard._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Smallest;
			cmbBoard._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
			cmbBoard.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			cmbBoard.Location = new System.Drawing.Point(579, 16);
			cmbBoard.Margin = new System.Windows.Forms.Padding(7, 3, 3, 7);
			cmbBoard.MinimumSize = new System.Drawing.Size(200, 0);
			cmbBoard.Name = "cmbBoard";
			cmbBoard.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
			cmbBoard.SelectedIndex = -1;
			cmbBoard.SelectedItem = null;
			cmbBoard.Size = new System.Drawing.Size(193, 36);
			cmbBoard.TabIndex = 193;
			cmbBoard.Text = "cmbBoard";
			cmbBoard.SelectedIndexChanged += new System.EventHandler(this.Event_cmbBoard_SelectedIndexChanged);
			//
			// txtOutput16
			//
			txtOutput16.BackColor = System.Drawing.Color.LightGray;
			txtOutput16.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtOutput16.Location = new System.Drawing.Point(906, 846);
			txtOutput16.Name = "txtOutput16";
			txtOutput16.ReadOnly = true;
			txtOutput16.Size = new System.Drawing.Size(140, 36);
			txtOutput16.TabIndex = 192;
			//
			// txtOutput15
			//
			txtOutput15.BackColor = System.Drawing.Color.LightGray;
			txtOutput15.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtOutput15.Location = new System.Drawing.Point(906, 795);
			txtOutput15.Name = "txtOutput15";
			txtOutput15.ReadOnly = true;
			txtOutput15.Size = new System.Drawing.Size(140, 36);
			txtOutput15.TabIndex = 191;
			//
			// txtOutput14
			//
			txtOutput14.BackColor = System.Drawing.Color.LightGray;
			txtOutput14.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtOutput14.Location = new System.Drawing.Point(906, 744);
			txtOutput14.Name = "txtOutput14";
			txtOutput14.ReadOnly = true;
			txtOutput14.Size = new System.Drawing.Size(140, 36);
			txtOutput14.TabIndex = 190;
			//
			// txtOutput13
			//
			txtOutput13.BackColor = System.Drawing.Color.LightGray;
			txtOutput13.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtOutput13.Location = new System.Drawing.Point(906, 693);
			txtOutput13.Name = "txtOutput13";
			txtOutput13.ReadOnly = true;
			txtOutput13.Size = new System.Drawing.Size(140, 36);
			txtOutput13.TabIndex = 189;
			//
			// txtOutput12
			//
			txtOutput12.BackColor = System.Drawing.Color.LightGray;
			txtOutput12.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtOutput12.Location = new System.Drawing.Point(906, 642);
			txtOutput12.Name = "txtOutput12";
			txtOutput12.ReadOnly = true;
			txtOutput12.Size = new System.Drawing.Size(140, 36);
			txtOutput12.TabIndex = 188;
			//
			// txtOutput11
			//
			txtOutput11.BackColor = System.Drawing.Color.LightGray;
			txtOutput11.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtOutput11.Location = new System.Drawing.Point(906, 591);
			txtOutput11.Name = "txtOutput11";
			txtOutput11.ReadOnly = true;
			txtOutput11.Size = new System.Drawing.Size(140, 36);
			txtOutput11.TabIndex = 187;
			//
			// txtOutput10
			//
			txtOutput10.BackColor = System.Drawing.Color.LightGray;
			txtOutput10.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtOutput10.Location = new System.Drawing.Point(906, 540);
			txtOutput10.Name = "txtOutput10";
			txtOutput10.ReadOnly = true;
			txtOutput10.Size = new System.Drawing.Size(140, 36);
			txtOutput10.TabIndex = 186;
			//
			// txtOutput9
			//
			txtOutput9.BackColor = System.Drawing.Color.LightGray;
			txtOutput9.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtOutput9.Location = new System.Drawing.Point(906, 489);
			txtOutput9.Name = "txtOutput9";
			txtOutput9.ReadOnly = true;
			txtOutput9.Size = new System.Drawing.Size(140, 36);
			txtOutput9.TabIndex = 185;
			//
			// txtOutput8
			//
			txtOutput8.BackColor = System.Drawing.Color.LightGray;
			txtOutput8.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtOutput8.Location = new System.Drawing.Point(906, 438);
			txtOutput8.Name = "txtOutput8";
			txtOutput8.ReadOnly = true;
			txtOutput8.Size = new System.Drawing.Size(140, 36);
			txtOutput8.TabIndex = 184;
			//
			// txtOutput7
			//
			txtOutput7.BackColor = System.Drawing.Color.LightGray;
			txtOutput7.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtOutput7.Location = new System.Drawing.Point(906, 387);
			txtOutput7.Name = "txtOutput7";
			txtOutput7.ReadOnly = true;
			txtOutput7.Size = new System.Drawing.Size(140, 36);
			txtOutput7.TabIndex = 183;
			//
			// txtOutput6
			//
			txtOutput6.BackColor = System.Drawing.Color.LightGray;
			txtOutput6.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtOutput6.Location = new System.Drawing.Point(906, 336);
			txtOutput6.Name = "txtOutput6";
			txtOutput6.ReadOnly = true;
			txtOutput6.Size = new System.Drawing.Size(140, 36);
			txtOutput6.TabIndex = 182;
			//
			// txtOutput5
			//
			txtOutput5.BackColor = System.Drawing.Color.LightGray;
			txtOutput5.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtOutput5.Location = new System.Drawing.Point(906, 285);
			txtOutput5.Name = "txtOutput5";
			txtOutput5.ReadOnly = true;
			txtOutput5.Size = new System.Drawing.Size(140, 36);
			txtOutput5.TabIndex = 181;
			//
			// txtOutput4
			//
			txtOutput4.BackColor = System.Drawing.Color.LightGray;
			txtOutput4.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtOutput4.Location = new System.Drawing.Point(906, 234);
			txtOutput4.Name = "txtOutput4";
			txtOutput4.ReadOnly = true;
			txtOutput4.Size = new System.Drawing.Size(140, 36);
			txtOutput4.TabIndex = 180;
			//
			// txtOutput3
			//
			txtOutput3.BackColor = System.Drawing.Color.LightGray;
			txtOutput3.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtOutput3.Location = new System.Drawing.Point(906, 183);
			txtOutput3.Name = "txtOutput3";
			txtOutput3.ReadOnly = true;
			txtOutput3.Size = new System.Drawing.Size(140, 36);
			txtOutput3.TabIndex = 179;
			//
			// txtOutput2
			//
			txtOutput2.BackColor = System.Drawing.Color.LightGray;
			txtOutput2.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtOutput2.Location = new System.Drawing.Point(906, 132);
			txtOutput2.Name = "txtOutput2";
			txtOutput2.ReadOnly = true;
			txtOutput2.Size = new System.Drawing.Size(140, 36);
			txtOutput2.TabIndex = 178;
			//
			// txtOutput1
			//
			txtOutput1.BackColor = System.Drawing.Color.LightGray;
			txtOutput1.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtOutput1.Location = new System.Drawing.Point(906, 81);
			txtOutput1.Name = "txtOutput1";
			txtOutput1.ReadOnly = true;
			txtOutput1.Size = new System.Drawing.Size(140, 36);
			txtOutput1.TabIndex = 177;
			//
			// btnClear16
			//
			btnClear16._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
			btnClear16.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnClear16.DisabledImage")));
			btnClear16.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnClear16.ForeColor = System.Drawing.Color.White;
			btnClear16.IsPressed = false;
			btnClear16.Location = new System.Drawing.Point(1208, 839);
			btnClear16.Name = "btnClear16";
			btnClear16.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnClear16.PressedImage")));
			btnClear16.Size = new System.Drawing.Size(150, 47);
			btnClear16.TabIndex = 176;
			btnClear16.Text = "`Clear";
			btnClear16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			btnClear16.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("btnClear16.UnpressedImage")));
			btnClear16.ButtonPressed += new System.EventHandler(this.Event_btnClear_Click);
			//
			// btnClear15
			//
			btnClear15._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
			btnClear15.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnClear15.DisabledImage")));
			btnClear15.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnClear15.ForeColor = System.Drawing.Color.White;
			btnClear15.IsPressed = false;
			btnClear15.Location = new System.Drawing.Point(1208, 788);
			btnClear15.Name = "btnClear15";
			btnClear15.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnClear15.PressedImage")));
			btnClear15.Size = new System.Drawing.Size(150, 47);
			btnClear15.TabIndex = 175;
			btnClear15.Text = "`Clear";
			btnClear15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			btnClear15.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("btnClear15.UnpressedImage")));
			btnClear15.ButtonPressed += new System.EventHandler(this.Event_btnClear_Click);
			//
			// btnClear14
			//
			btnClear14._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
			btnClear14.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnClear14.DisabledImage")));
			btnClear14.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnClear14.ForeColor = System.Drawing.Color.White;
			btnClear14.IsPressed = false;
			btnClear14.Location = new System.Drawing.Point(1208, 737);
			btnClear14.Name = "btnClear14";
			btnClear14.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnClear14.PressedImage")));
			btnClear14.Size = new System.Drawing.Size(150, 47);
			btnClear14.TabIndex = 174;
			btnClear14.Text = "`Clear";
			btnClear14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			btnClear14.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("btnClear14.UnpressedImage")));
			btnClear14.ButtonPressed += new System.EventHandler(this.Event_btnClear_Click);
			//
			// btnClear13
			//
			btnClear13._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
			btnClear13.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnClear13.DisabledImage")));
			btnClear13.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnClear13.ForeColor = System.Drawing.Color.White;
			btnClear13.IsPressed = false;
			btnClear13.Location = new System.Drawing.Point(1208, 686);
			btnClear13.Name = "btnClear13";
			btnClear13.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnClear13.PressedImage")));
			btnClear13.Size = new System.Drawing.Size(150, 47);
			btnClear13.TabIndex = 173;
			btnClear13.Text = "`Clear";
			btnClear13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			btnClear13.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("btnClear13.UnpressedImage")));
			btnClear13.ButtonPressed += new System.EventHandler(this.Event_btnClear_Click);
			//
			// btnClear12
			//
			btnClear12._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
			btnClear12.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnClear12.DisabledImage")));
			btnClear12.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnClear12.ForeColor = System.Drawing.Color.White;
			btnClear12.IsPressed = false;
			btnClear12.Location = new System.Drawing.Point(1208, 635);
			btnClear12.Name = "btnClear12";
			btnClear12.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnClear12.PressedImage")));
			btnClear12.Size = new System.Drawing.Size(150, 47);
			btnClear12.TabIndex = 172;
			btnClear12.Text = "`Clear";
			btnClear12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			btnClear12.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("btnClear12.UnpressedImage")));
			btnClear12.ButtonPressed += new System.EventHandler(this.Event_btnClear_Click);
			//
			// btnClear11
			//
			btnClear11._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
			btnClear11.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnClear11.DisabledImage")));
			btnClear11.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnClear11.ForeColor = System.Drawing.Color.White;
			btnClear11.IsPressed = false;
			btnClear11.Location = new System.Drawing.Point(1208, 584);
			btnClear11.Name = "btnClear11";
			btnClear11.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnClear11.PressedImage")));
			btnClear11.Size = new System.Drawing.Size(150, 47);
			btnClear11.TabIndex = 171;
			btnClear11.Text = "`Clear";
			btnClear11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			btnClear11.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("btnClear11.UnpressedImage")));
			btnClear11.ButtonPressed += new System.EventHandler(this.Event_btnClear_Click);
			//
			// btnClear10
			//
			btnClear10._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
			btnClear10.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnClear10.DisabledImage")));
			btnClear10.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnClear10.ForeColor = System.Drawing.Color.White;
			btnClear10.IsPressed = false;
			btnClear10.Location = new System.Drawing.Point(1208, 533);
			btnClear10.Name = "btnClear10";
			btnClear10.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnClear10.PressedImage")));
			btnClear10.Size = new System.Drawing.Size(150, 47);
			btnClear10.TabIndex = 170;
			btnClear10.Text = "`Clear";
			btnClear10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			btnClear10.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("btnClear10.UnpressedImage")));
			btnClear10.ButtonPressed += new System.EventHandler(this.Event_btnClear_Click);
			//
			// btnClear9
			//
			btnClear9._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
			btnClear9.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnClear9.DisabledImage")));
			btnClear9.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnClear9.ForeColor = System.Drawing.Color.White;
			btnClear9.IsPressed = false;
			btnClear9.Location = new System.Drawing.Point(1208, 482);
			btnClear9.Name = "btnClear9";
			btnClear9.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnClear9.PressedImage")));
			btnClear9.Size = new System.Drawing.Size(150, 47);
			btnClear9.TabIndex = 169;
			btnClear9.Text = "`Clear";
			btnClear9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			btnClear9.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("btnClear9.UnpressedImage")));
			btnClear9.ButtonPressed += new System.EventHandler(this.Event_btnClear_Click);
			//
			// btnClear8
			//
			btnClear8._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
			btnClear8.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnClear8.DisabledImage")));
			btnClear8.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnClear8.ForeColor = System.Drawing.Color.White;
			btnClear8.IsPressed = false;
			btnClear8.Location = new System.Drawing.Point(1208, 431);
			btnClear8.Name = "btnClear8";
			btnClear8.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnClear8.PressedImage")));
			btnClear8.Size = new System.Drawing.Size(150, 47);
			btnClear8.TabIndex = 168;
			btnClear8.Text = "`Clear";
			btnClear8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			btnClear8.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("btnClear8.UnpressedImage")));
			btnClear8.ButtonPressed += new System.EventHandler(this.Event_btnClear_Click);
			//
			// btnClear7
			//
			btnClear7._BackgroundMode = PopupDialogLib.BackgroundMode.Image;
			btnClear7.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnClear7.DisabledImage")));
			btnClear7.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnClear7.ForeColor = System.Drawing.Color.White;
			btnClear7.IsPressed = false;
			btnClear7.Location = new System.Drawing.Point(1208, 380);
			btnClear7.Name = "btnClear7";
			btnClear7.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnClear7.PressedImage")));
			btnClear7.Size = new System.Drawing.Size(150, 47);
			btnClear7.TabIndex = 167;
		}
	}
}
