namespace DiscoveryLib
{
    public partial class FormPresetEditor : PopupDialogLib.PShadowForm
    {
        /// <summary>
        /// Light-array rows one to eight sit 79 pixels apart, starting at y 189.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPresetEditor));
            this.btnAssign1.ButtonPressed += new System.EventHandler(this.Event_AssignArrayButton_Click);
            this.txtStrobe1.BackColor = System.Drawing.Color.LightGray;
            this.txtStrobe1.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStrobe1.Location = new System.Drawing.Point(760, 81);
            this.txtStrobe1.Name = "txtStrobe1";
            this.txtStrobe1.ReadOnly = true;
            this.txtStrobe1.Size = new System.Drawing.Size(140, 36);
            this.txtStrobe1.TabIndex = 81;
            // 
            // txtBoard1
            // 
            this.txtBoard1.BackColor = System.Drawing.Color.LightGray;
            this.txtBoard1.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoard1.Location = new System.Drawing.Point(614, 81);
            this.txtBoard1.Name = "txtBoard1";
            this.txtBoard1.ReadOnly = true;
            this.txtBoard1.Size = new System.Drawing.Size(140, 36);
            this.txtBoard1.TabIndex = 80;
            // 
            // lblZoneColor1
            // 
            this.lblZoneColor1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblZoneColor1.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZoneColor1.Location = new System.Drawing.Point(578, 80);
            this.lblZoneColor1.Name = "lblZoneColor1";
            this.lblZoneColor1.Size = new System.Drawing.Size(30, 30);
            this.lblZoneColor1.TabIndex = 73;
            // 
            // lblZone1
            // 
            this.lblZone1._BackgroundMode = PopupDialogLib.BackgroundMode.OwnerDraw;
            this.lblZone1.AutoSize = true;
            this.lblZone1.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZone1.Location = new System.Drawing.Point(540, 83);
            this.lblZone1.Name = "lblZone1";
            this.lblZone1.Size = new System.Drawing.Size(33, 28);
            this.lblZone1.TabIndex = 67;
            this.lblZone1.Text = "`1";
            // 
            // panelConfiguration
            // 
            this.panelConfiguration._BackgroundMode = PopupDialogLib.BackgroundMode.OwnerDraw;
            this.panelConfiguration.Controls.Add(this.cmbSharesSensor);
            this.panelConfiguration.Controls.Add(this.chkSharesSensor);
            this.panelConfiguration.Controls.Add(this.groupConfigCamera);
            this.panelConfiguration.Controls.Add(this.lblC);
            this.panelConfiguration.Controls.Add(this.lblU);
            this.panelConfiguration.Controls.Add(this.lblM);
            this.panelConfiguration.Controls.Add(this.lblN);
            this.panelConfiguration.Controls.Add(this.lblW);
            this.panelConfiguration.Controls.Add(this.lblB);
            this.panelConfiguration.Controls.Add(this.lblG);
            this.panelConfiguration.Controls.Add(this.lblR);
            this.panelConfiguration.Controls.Add(this.lblSC);
            this.panelConfiguration.Controls.Add(this.lblNonVisibleColors);
            this.panelConfiguration.Controls.Add(this.lblVisibleColors);
            this.panelConfiguration.Controls.Add(this.lblSelectedColor);
            this.panelConfiguration.Controls.Add(this.btnConfigurationMidInfrared);
            this.panelConfiguration.Controls.Add(this.btnConfigurationCustom);
            this.panelConfiguration.Controls.Add(this.btnConfigurationGreen);
            this.panelConfiguration.Controls.Add(this.btnConfigurationUltraviolet);
            this.panelConfiguration.Controls.Add(this.btnConfigurationWhite);
            this.panelConfiguration.Controls.Add(this.btnConfigurationNearInfrared);
            this.panelConfiguration.Controls.Add(this.btnSelectedColor);
            this.panelConfiguration.Controls.Add(this.btnConfigurationRed);
            this.panelConfiguration.Controls.Add(this.btnConfigurationBlue);
            this.panelConfiguration.Controls.Add(this.picArray8);
            this.panelConfiguration.Controls.Add(this.picArray7);
            this.panelConfiguration.Controls.Add(this.picArray6);
            this.panelConfiguration.Controls.Add(this.picArray5);
            this.panelConfiguration.Controls.Add(this.picArray4);
            this.panelConfiguration.Controls.Add(this.picArray3);
            this.panelConfiguration.Controls.Add(this.picArray2);
            this.panelConfiguration.Controls.Add(this.picArray1);
            this.panelConfiguration.Controls.Add(this.picArrayKeyboard8);
            this.panelConfiguration.Controls.Add(this.picArrayKeyboard7);
            this.panelConfiguration.Controls.Add(this.picArrayKeyboard6);
            this.panelConfiguration.Controls.Add(this.picArrayKeyboard5);
            this.panelConfiguration.Controls.Add(this.picArrayKeyboard4);
            this.panelConfiguration.Controls.Add(this.picArrayKeyboard3);
            this.panelConfiguration.Controls.Add(this.picArrayKeyboard2);
            this.panelConfiguration.Controls.Add(this.picArrayKeyboard1);
            this.panelConfiguration.Controls.Add(this.btnReset);
            this.panelConfiguration.Controls.Add(this.lblConfiguationeEnable);
            this.panelConfiguration.Controls.Add(this.chkConfigurationEnable8);
            this.panelConfiguration.Controls.Add(this.chkConfigurationEnable7);
            this.panelConfiguration.Controls.Add(this.chkConfigurationEnable6);
            this.panelConfiguration.Controls.Add(this.chkConfigurationEnable5);
            this.panelConfiguration.Controls.Add(this.chkConfigurationEnable4);
            this.panelConfiguration.Controls.Add(this.chkConfigurationEnable3);
            this.panelConfiguration.Controls.Add(this.chkConfigurationEnable2);
            this.panelConfiguration.Controls.Add(this.chkConfigurationEnable1);
            this.panelConfiguration.Controls.Add(this.lblConfigurationNumberOfZones);
            this.panelConfiguration.Controls.Add(this.lblConfigurationArrayType);
            this.panelConfiguration.Controls.Add(this.lblConfigurationArrayName);
            this.panelConfiguration.Controls.Add(this.panelArrayColors8);
            this.panelConfiguration.Controls.Add(this.cmbNumberOfZones8);
            this.panelConfiguration.Controls.Add(this.cmbArrayType8);
            this.panelConfiguration.Controls.Add(this.txtArrayName8);
            this.panelConfiguration.Controls.Add(this.panelArrayColors7);
            this.panelConfiguration.Controls.Add(this.cmbNumberOfZones7);
            this.panelConfiguration.Controls.Add(this.cmbArrayType7);
            this.panelConfiguration.Controls.Add(this.txtArrayName7);
            this.panelConfiguration.Controls.Add(this.panelArrayColors6);
            this.panelConfiguration.Controls.Add(this.cmbNumberOfZones6);
            this.panelConfiguration.Controls.Add(this.cmbArrayType6);
            this.panelConfiguration.Controls.Add(this.txtArrayName6);
            this.panelConfiguration.Controls.Add(this.panelArrayColors5);
            this.panelConfiguration.Controls.Add(this.cmbNumberOfZones5);
            this.panelConfiguration.Controls.Add(this.cmbArrayType5);
            this.panelConfiguration.Controls.Add(this.txtArrayName5);
            this.panelConfiguration.Controls.Add(this.panelArrayColors4);
            this.panelConfiguration.Controls.Add(this.cmbNumberOfZones4);
            this.panelConfiguration.Controls.Add(this.cmbArrayType4);
            this.panelConfiguration.Controls.Add(this.txtArrayName4);
            this.panelConfiguration.Controls.Add(this.panelArrayColors3);
            this.panelConfiguration.Controls.Add(this.cmbNumberOfZones3);
            this.panelConfiguration.Controls.Add(this.cmbArrayType3);
            this.panelConfiguration.Controls.Add(this.txtArrayName3);
            this.panelConfiguration.Controls.Add(this.panelArrayColors2);
            this.panelConfiguration.Controls.Add(this.cmbNumberOfZones2);
            this.panelConfiguration.Controls.Add(this.cmbArrayType2);
            this.panelConfiguration.Controls.Add(this.txtArrayName2);
            this.panelConfiguration.Controls.Add(this.panelArrayColors1);
            this.panelConfiguration.Controls.Add(this.cmbNumberOfZones1);
            this.panelConfiguration.Controls.Add(this.cmbArrayType1);
            this.panelConfiguration.Controls.Add(this.txtArrayName1);
            this.panelConfiguration.Location = new System.Drawing.Point(20, 20);
            this.panelConfiguration.Name = "panelConfiguration";
            this.panelConfiguration.Size = new System.Drawing.Size(1385, 900);
            this.panelConfiguration.TabIndex = 10;
            // 
            // cmbSharesSensor
            // 
            this.cmbSharesSensor._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.VariableWidth;
            this.cmbSharesSensor._BackgroundMode = PopupDialogLib.BackgroundMode.OwnerDraw;
            this.cmbSharesSensor.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSharesSensor.Location = new System.Drawing.Point(331, 822);
            this.cmbSharesSensor.Margin = new System.Windows.Forms.Padding(7, 3, 3, 7);
            this.cmbSharesSensor.MinimumSize = new System.Drawing.Size(200, 25);
            this.cmbSharesSensor.Name = "cmbSharesSensor";
            this.cmbSharesSensor.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbSharesSensor.SelectedIndex = -1;
            this.cmbSharesSensor.SelectedItem = null;
            this.cmbSharesSensor.Size = new System.Drawing.Size(390, 36);
            this.cmbSharesSensor.TabIndex = 169;
            this.cmbSharesSensor.Text = "cmbSharesSensor";
            // 
            // chkSharesSensor
            // 
            this.chkSharesSensor.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSharesSensor.Location = new System.Drawing.Point(21, 818);
            this.chkSharesSensor.Name = "chkSharesSensor";
            this.chkSharesSensor.Size = new System.Drawing.Size(262, 41);
            this.chkSharesSensor.TabIndex = 168;
            this.chkSharesSensor.Text = "`Shares Sensor";
            this.chkSharesSensor.UseVisualStyleBackColor = true;
            // 
            // groupConfigCamera
            // 
            this.groupConfigCamera.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.OwnerDraw;
            this.groupConfigCamera.Controls.Add(this.cmbConfigSensor);
            this.groupConfigCamera.Controls.Add(this.lblConfigCamera);
            this.groupConfigCamera.Location = new System.Drawing.Point(19, 19);
            this.groupConfigCamera.Name = "groupConfigCamera";
            this.groupConfigCamera.Size = new System.Drawing.Size(513, 109);
            this.groupConfigCamera.TabIndex = 167;
            // 
            // cmbConfigSensor
            // 
            this.cmbConfigSensor._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.VariableWidth;
            this.cmbConfigSensor._BackgroundMode = PopupDialogLib.BackgroundMode.OwnerDraw;
            this.cmbConfigSensor.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbConfigSensor.Location = new System.Drawing.Point(134, 60);
            this.cmbConfigSensor.Margin = new System.Windows.Forms.Padding(7, 3, 3, 7);
            this.cmbConfigSensor.MinimumSize = new System.Drawing.Size(200, 0);
            this.cmbConfigSensor.Name = "cmbConfigSensor";
            this.cmbConfigSensor.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbConfigSensor.SelectedIndex = -1;
            this.cmbConfigSensor.SelectedItem = null;
            this.cmbConfigSensor.Size = new System.Drawing.Size(250, 35);
            this.cmbConfigSensor.TabIndex = 168;
            this.cmbConfigSensor.Text = "cmbConfigSensor";
            this.cmbConfigSensor.SelectedIndexChanged += new System.EventHandler(this.Event_cmbConfigSensor_SelectedIndexChanged);
            // 
            // lblConfigCamera
            // 
            this.lblConfigCamera._BackgroundMode = PopupDialogLib.BackgroundMode.OwnerDraw;
            this.lblConfigCamera.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfigCamera.Location = new System.Drawing.Point(63, 13);
            this.lblConfigCamera.Name = "lblConfigCamera";
            this.lblConfigCamera.Size = new System.Drawing.Size(387, 31);
            this.lblConfigCamera.TabIndex = 167;
            this.lblConfigCamera.Text = "`Camera";
            this.lblConfigCamera.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblC
            // 
            this.lblC._BackgroundMode = PopupDialogLib.BackgroundMode.OwnerDraw;
            this.lblC.AutoSize = true;
            this.lblC.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblC.Location = new System.Drawing.Point(1335, 100);
            this.lblC.Name = "lblC";
            this.lblC.Size = new System.Drawing.Size(36, 28);
            this.lblC.TabIndex = 156;
            this.lblC.Text = "`C";
            // 
            // lblU
            // 
            this.lblU._BackgroundMode = PopupDialogLib.BackgroundMode.OwnerDraw;
            this.lblU.AutoSize = true;
            this.lblU.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblU.Location = new System.Drawing.Point(1281, 100);
            this.lblU.Name = "lblU";
            this.lblU.Size = new System.Drawing.Size(36, 28);
            this.lblU.TabIndex = 155;
            this.lblU.Text = "`U";
            // 
            // lblM
            // 
            this.lblM._BackgroundMode = PopupDialogLib.BackgroundMode.OwnerDraw;
            this.lblM.AutoSize = true;
            this.lblM.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblM.Location = new System.Drawing.Point(1226, 100);
            this.lblM.Name = "lblM";
            this.lblM.Size = new System.Drawing.Size(39, 28);
            this.lblM.TabIndex = 154;
            this.lblM.Text = "`M";
            // 
            // lblN
            // 
            this.lblN._BackgroundMode = PopupDialogLib.BackgroundMode.OwnerDraw;
            this.lblN.AutoSize = true;
            this.lblN.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblN.Location = new System.Drawing.Point(1169, 100);
            this.lblN.Name = "lblN";
            this.lblN.Size = new System.Drawing.Size(36, 28);
            this.lblN.TabIndex = 153;
            this.lblN.Text = "`N";
            // 
            // lblW
            // 
            this.lblW._BackgroundMode = PopupDialogLib.BackgroundMode.OwnerDraw;
            this.lblW.AutoSize = true;
            this.lblW.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblW.Location = new System.Drawing.Point(1078, 100);
            this.lblW.Name = "lblW";
            this.lblW.Size = new System.Drawing.Size(41, 28);
            this.lblW.TabIndex = 152;
            this.lblW.Text = "`W";
            // 
            // lblB
            // 
            this.lblB._BackgroundMode = PopupDialogLib.BackgroundMode.OwnerDraw;
            this.lblB.AutoSize = true;
            this.lblB.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblB.Location = new System.Drawing.Point(1031, 100);
            this.lblB.Name = "lblB";
            this.lblB.Size = new System.Drawing.Size(35, 28);
            this.lblB.TabIndex = 151;
            this.lblB.Text = "`B";
            // 
            // lblG
            // 
            this.lblG._BackgroundMode = PopupDialogLib.BackgroundMode.OwnerDraw;
            this.lblG.AutoSize = true;
            this.lblG.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblG.Location = new System.Drawing.Point(978, 100);
            this.lblG.Name = "lblG";
            this.lblG.Size = new System.Drawing.Size(37, 28);
            this.lblG.TabIndex = 150;
            this.lblG.Text = "`G";
            // 
            // lblR
            // 
            this.lblR._BackgroundMode = PopupDialogLib.BackgroundMode.OwnerDraw;
            this.lblR.AutoSize = true;
            this.lblR.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblR.Location = new System.Drawing.Point(928, 100);
            this.lblR.Name = "lblR";
            this.lblR.Size = new System.Drawing.Size(36, 28);
            this.lblR.TabIndex = 149;
            this.lblR.Text = "`R";
            // 
            // lblSC
            // 
            this.lblSC._BackgroundMode = PopupDialogLib.BackgroundMode.OwnerDraw;
            this.lblSC.AutoSize = true;
            this.lblSC.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSC.Location = new System.Drawing.Point(804, 100);
            this.lblSC.Name = "lblSC";
            this.lblSC.Size = new System.Drawing.Size(36, 28);
            this.lblSC.TabIndex = 148;
            this.lblSC.Text = "`R";
            // 
            // lblNonVisibleColors
            // 
            this.lblNonVisibleColors._BackgroundMode = PopupDialogLib.BackgroundMode.OwnerDraw;
            this.lblNonVisibleColors.AutoSize = true;
            this.lblNonVisibleColors.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNonVisibleColors.Location = new System.Drawing.Point(1166, 21);
            this.lblNonVisibleColors.Name = "lblNonVisibleColors";
            this.lblNonVisibleColors.Size = new System.Drawing.Size(212, 28);
            this.lblNonVisibleColors.TabIndex = 147;
            this.lblNonVisibleColors.Text = "`Non-Visible Colors";
            // 
            // lblVisibleColors
            // 
            this.lblVisibleColors._BackgroundMode = PopupDialogLib.BackgroundMode.OwnerDraw;
            this.lblVisibleColors.AutoSize = true;
            this.lblVisibleColors.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVisibleColors.Location = new System.Drawing.Point(944, 21);
            this.lblVisibleColors.Name = "lblVisibleColors";
            this.lblVisibleColors.Size = new System.Drawing.Size(162, 28);
            this.lblVisibleColors.TabIndex = 146;
            this.lblVisibleColors.Text = "`Visible Colors";
            // 
            // lblSelectedColor
            // 
            this.lblSelectedColor._BackgroundMode = PopupDialogLib.BackgroundMode.OwnerDraw;
            this.lblSelectedColor.AutoSize = true;
            this.lblSelectedColor.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectedColor.Location = new System.Drawing.Point(749, 21);
            this.lblSelectedColor.Name = "lblSelectedColor";
            this.lblSelectedColor.Size = new System.Drawing.Size(173, 28);
            this.lblSelectedColor.TabIndex = 145;
            this.lblSelectedColor.Text = "`Selected Color";
            // 
            // btnConfigurationMidInfrared
            // 
            this.btnConfigurationMidInfrared.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfigurationMidInfrared.Location = new System.Drawing.Point(1218, 54);
            this.btnConfigurationMidInfrared.Name = "btnConfigurationMidInfrared";
            this.btnConfigurationMidInfrared.Size = new System.Drawing.Size(32, 32);
            this.btnConfigurationMidInfrared.TabIndex = 139;
            this.btnConfigurationMidInfrared.UseVisualStyleBackColor = true;
            this.btnConfigurationMidInfrared.Click += new System.EventHandler(this.Event_btnConfigurationColor_Click);
            // 
            // btnConfigurationCustom
            // 
            this.btnConfigurationCustom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfigurationCustom.Location = new System.Drawing.Point(1330, 54);
            this.btnConfigurationCustom.Name = "btnConfigurationCustom";
            this.btnConfigurationCustom.Size = new System.Drawing.Size(32, 32);
            this.btnConfigurationCustom.TabIndex = 140;
            this.btnConfigurationCustom.UseVisualStyleBackColor = true;
            this.btnConfigurationCustom.Click += new System.EventHandler(this.Event_btnConfigurationColor_Click);
            // 
            // btnConfigurationGreen
            // 
            this.btnConfigurationGreen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfigurationGreen.Location = new System.Drawing.Point(973, 54);
            this.btnConfigurationGreen.Name = "btnConfigurationGreen";
            this.btnConfigurationGreen.Size = new System.Drawing.Size(32, 32);
            this.btnConfigurationGreen.TabIndex = 137;
            this.btnConfigurationGreen.UseVisualStyleBackColor = true;
            this.btnConfigurationGreen.Click += new System.EventHandler(this.Event_btnConfigurationColor_Click);
            // 
            // btnConfigurationUltraviolet
            // 
            this.btnConfigurationUltraviolet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfigurationUltraviolet.Location = new System.Drawing.Point(1274, 54);
            this.btnConfigurationUltraviolet.Name = "btnConfigurationUltraviolet";
            this.btnConfigurationUltraviolet.Size = new System.Drawing.Size(32, 32);
            this.btnConfigurationUltraviolet.TabIndex = 138;
            this.btnConfigurationUltraviolet.UseVisualStyleBackColor = true;
            this.btnConfigurationUltraviolet.Click += new System.EventHandler(this.Event_btnConfigurationColor_Click);
            // 
            // btnConfigurationWhite
            // 
            this.btnConfigurationWhite.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfigurationWhite.Location = new System.Drawing.Point(1075, 54);
            this.btnConfigurationWhite.Name = "btnConfigurationWhite";
            this.btnConfigurationWhite.Size = new System.Drawing.Size(32, 32);
            this.btnConfigurationWhite.TabIndex = 143;
            this.btnConfigurationWhite.UseVisualStyleBackColor = true;
            this.btnConfigurationWhite.Click += new System.EventHandler(this.Event_btnConfigurationColor_Click);
            // 
            // btnConfigurationNearInfrared
            // 
            this.btnConfigurationNearInfrared.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfigurationNearInfrared.Location = new System.Drawing.Point(1162, 54);
            this.btnConfigurationNearInfrared.Name = "btnConfigurationNearInfrared";
            this.btnConfigurationNearInfrared.Size = new System.Drawing.Size(32, 32);
            this.btnConfigurationNearInfrared.TabIndex = 142;
            this.btnConfigurationNearInfrared.UseVisualStyleBackColor = true;
            this.btnConfigurationNearInfrared.Click += new System.EventHandler(this.Event_btnConfigurationColor_Click);
            // 
            // btnSelectedColor
            // 
            this.btnSelectedColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectedColor.Location = new System.Drawing.Point(798, 54);
            this.btnSelectedColor.Name = "btnSelectedColor";
            this.btnSelectedColor.Size = new System.Drawing.Size(32, 32);
            this.btnSelectedColor.TabIndex = 144;
            this.btnSelectedColor.UseVisualStyleBackColor = true;
            // 
            // btnConfigurationRed
            // 
            this.btnConfigurationRed.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfigurationRed.Location = new System.Drawing.Point(922, 54);
            this.btnConfigurationRed.Name = "btnConfigurationRed";
            this.btnConfigurationRed.Size = new System.Drawing.Size(32, 32);
            this.btnConfigurationRed.TabIndex = 136;
            this.btnConfigurationRed.UseVisualStyleBackColor = true;
            this.btnConfigurationRed.Click += new System.EventHandler(this.Event_btnConfigurationColor_Click);
            // 
            // btnConfigurationBlue
            // 
            this.btnConfigurationBlue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfigurationBlue.Location = new System.Drawing.Point(1024, 54);
            this.btnConfigurationBlue.Name = "btnConfigurationBlue";
            this.btnConfigurationBlue.Size = new System.Drawing.Size(32, 32);
            this.btnConfigurationBlue.TabIndex = 141;
            this.btnConfigurationBlue.UseVisualStyleBackColor = true;
            this.btnConfigurationBlue.Click += new System.EventHandler(this.Event_btnConfigurationColor_Click);
            // 
            // picArray8
            // 
            this.picArray8.Location = new System.Drawing.Point(1113, 742);
            this.picArray8.Name = "picArray8";
            this.picArray8.Size = new System.Drawing.Size(250, 50);
            this.picArray8.TabIndex = 135;
            this.picArray8.TabStop = false;
            // 
            // picArray7
            // 
            this.picArray7.Location = new System.Drawing.Point(1113, 663);
            this.picArray7.Name = "picArray7";
            this.picArray7.Size = new System.Drawing.Size(250, 50);
            this.picArray7.TabIndex = 134;
            this.picArray7.TabStop = false;
            // 
            // picArray6
            // 
            this.picArray6.Location = new System.Drawing.Point(1113, 584);
            this.picArray6.Name = "picArray6";
            this.picArray6.Size = new System.Drawing.Size(250, 50);
            this.picArray6.TabIndex = 133;
            this.picArray6.TabStop = false;
            // 
            // picArray5
            // 
            this.picArray5.Location = new System.Drawing.Point(1113, 505);
            this.picArray5.Name = "picArray5";
            this.picArray5.Size = new System.Drawing.Size(250, 50);
            this.picArray5.TabIndex = 132;
            this.picArray5.TabStop = false;
            // 
            // picArray4
            // 
            this.picArray4.Location = new System.Drawing.Point(1113, 426);
            this.picArray4.Name = "picArray4";
            this.picArray4.Size = new System.Drawing.Size(250, 50);
            this.picArray4.TabIndex = 131;
            this.picArray4.TabStop = false;
            // 
            // picArray3
            // 
            this.picArray3.Location = new System.Drawing.Point(1113, 347);
            this.picArray3.Name = "picArray3";
            this.picArray3.Size = new System.Drawing.Size(250, 50);
            this.picArray3.TabIndex = 130;
            this.picArray3.TabStop = false;
            // 
            // picArray2
            // 
            this.picArray2.Location = new System.Drawing.Point(1113, 268);
            this.picArray2.Name = "picArray2";
            this.picArray2.Size = new System.Drawing.Size(250, 50);
            this.picArray2.TabIndex = 129;
            this.picArray2.TabStop = false;
            // 
            // picArray1
            // 
            this.picArray1.Location = new System.Drawing.Point(1113, 189);
            this.picArray1.Name = "picArray1";
            this.picArray1.Size = new System.Drawing.Size(250, 50);
            this.picArray1.TabIndex = 128;
            this.picArray1.TabStop = false;
            // 
            // picArrayKeyboard8
            // 
            this.picArrayKeyboard8.Location = new System.Drawing.Point(280, 753);
            this.picArrayKeyboard8.Name = "picArrayKeyboard8";
            this.picArrayKeyboard8.Size = new System.Drawing.Size(32, 17);
            this.picArrayKeyboard8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picArrayKeyboard8.TabIndex = 127;
            this.picArrayKeyboard8.TabStop = false;
            this.picArrayKeyboard8.Click += new System.EventHandler(this.Event_picArrayKeyboard_Click);
            // 
            // picArrayKeyboard7
            // 
            this.picArrayKeyboard7.Location = new System.Drawing.Point(280, 674);
            this.picArrayKeyboard7.Name = "picArrayKeyboard7";
            this.picArrayKeyboard7.Size = new System.Drawing.Size(32, 17);
            this.picArrayKeyboard7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picArrayKeyboard7.TabIndex = 126;
            this.picArrayKeyboard7.TabStop = false;
            this.picArrayKeyboard7.Click += new System.EventHandler(this.Event_picArrayKeyboard_Click);
            // 
            // picArrayKeyboard6
            // 
            this.picArrayKeyboard6.Location = new System.Drawing.Point(280, 595);
            this.picArrayKeyboard6.Name = "picArrayKeyboard6";
            this.picArrayKeyboard6.Size = new System.Drawing.Size(32, 17);
            this.picArrayKeyboard6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picArrayKeyboard6.TabIndex = 125;
            this.picArrayKeyboard6.TabStop = false;
            this.picArrayKeyboard6.Click += new System.EventHandler(this.Event_picArrayKeyboard_Click);
            // 
            // picArrayKeyboard5
            // 
            this.picArrayKeyboard5.Location = new System.Drawing.Point(280, 516);
            this.picArrayKeyboard5.Name = "picArrayKeyboard5";
            this.picArrayKeyboard5.Size = new System.Drawing.Size(32, 17);
            this.picArrayKeyboard5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picArrayKeyboard5.TabIndex = 124;
            this.picArrayKeyboard5.TabStop = false;
            this.picArrayKeyboard5.Click += new System.EventHandler(this.Event_picArrayKeyboard_Click);
            // 
            // picArrayKeyboard4
            // 
            this.picArrayKeyboard4.Location = new System.Drawing.Point(280, 437);
            this.picArrayKeyboard4.Name = "picArrayKeyboard4";
            this.picArrayKeyboard4.Size = new System.Drawing.Size(32, 17);
            this.picArrayKeyboard4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picArrayKeyboard4.TabIndex = 123;
            this.picArrayKeyboard4.TabStop = false;
            this.picArrayKeyboard4.Click += new System.EventHandler(this.Event_picArrayKeyboard_Click);
            // 
            // picArrayKeyboard3
            // 
            this.picArrayKeyboard3.Location = new System.Drawing.Point(280, 358);
            this.picArrayKeyboard3.Name = "picArrayKeyboard3";
            this.picArrayKeyboard3.Size = new System.Drawing.Size(32, 17);
            this.picArrayKeyboard3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picArrayKeyboard3.TabIndex = 122;
            this.picArrayKeyboard3.TabStop = false;
            this.picArrayKeyboard3.Click += new System.EventHandler(this.Event_picArrayKeyboard_Click);
            // 
            // picArrayKeyboard2
            // 
            this.picArrayKeyboard2.Location = new System.Drawing.Point(280, 279);
            this.picArrayKeyboard2.Name = "picArrayKeyboard2";
            this.picArrayKeyboard2.Size = new System.Drawing.Size(32, 17);
            this.picArrayKeyboard2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picArrayKeyboard2.TabIndex = 121;
            this.picArrayKeyboard2.TabStop = false;
            this.picArrayKeyboard2.Click += new System.EventHandler(this.Event_picArrayKeyboard_Click);
            // 
            // picArrayKeyboard1
            // 
            this.picArrayKeyboard1.Location = new System.Drawing.Point(280, 200);
            this.picArrayKeyboard1.Name = "picArrayKeyboard1";
            this.picArrayKeyboard1.Size = new System.Drawing.Size(32, 17);
            this.picArrayKeyboard1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picArrayKeyboard1.TabIndex = 120;
            this.picArrayKeyboard1.TabStop = false;
            this.picArrayKeyboard1.Click += new System.EventHandler(this.Event_picArrayKeyboard_Click);
            // 
            // btnReset
            // 
            this.btnReset._BackgroundMode = PopupDialogLib.BackgroundMode.OwnerDraw;
            this.btnReset.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnReset.DisabledImage")));
            this.btnReset.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReset.ForeColor = System.Drawing.Color.White;
            this.btnReset.IsPressed = false;
            this.btnReset.Location = new System.Drawing.Point(1277, 820);
            this.btnReset.Name = "btnReset";
            this.btnReset.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnReset.PressedImage")));
            this.btnReset.Size = new System.Drawing.Size(86, 47);
            this.btnReset.TabIndex = 118;
            this.btnReset.Text = "`Reset";
            this.btnReset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReset.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("btnReset.UnpressedImage")));
            this.btnReset.ButtonPressed += new System.EventHandler(this.Event_btnReset_Click);
            // 
            // lblConfiguationeEnable
            // 
            this.lblConfiguationeEnable._BackgroundMode = PopupDialogLib.BackgroundMode.OwnerDraw;
            this.lblConfiguationeEnable.AutoSize = true;
            this.lblConfiguationeEnable.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfiguationeEnable.Location = new System.Drawing.Point(17, 146);
            this.lblConfiguationeEnable.Name = "lblConfiguationeEnable";
            this.lblConfiguationeEnable.Size = new System.Drawing.Size(92, 28);
            this.lblConfiguationeEnable.TabIndex = 116;
            this.lblConfiguationeEnable.Text = "`Enable";
            // 
            // chkConfigurationEnable8
            // 
            this.chkConfigurationEnable8.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkConfigurationEnable8.Location = new System.Drawing.Point(21, 742);
            this.chkConfigurationEnable8.Name = "chkConfigurationEnable8";
            this.chkConfigurationEnable8.Size = new System.Drawing.Size(44, 44);
            this.chkConfigurationEnable8.TabIndex = 115;
            this.chkConfigurationEnable8.UseVisualStyleBackColor = true;
            this.chkConfigurationEnable8.CheckedChanged += new System.EventHandler(this.Event_chkConfigurationEnable);
            // 
            // chkConfigurationEnable7
            // 
            this.chkConfigurationEnable7.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkConfigurationEnable7.Location = new System.Drawing.Point(21, 663);
            this.chkConfigurationEnable7.Name = "chkConfigurationEnable7";
            this.chkConfigurationEnable7.Size = new System.Drawing.Size(44, 44);
            this.chkConfigurationEnable7.TabIndex = 114;
            this.chkConfigurationEnable7.UseVisualStyleBackColor = true;
            this.chkConfigurationEnable7.CheckedChanged += new System.EventHandler(this.Event_chkConfigurationEnable);
            // 
            // chkConfigurationEnable6
            // 
            this.chkConfigurationEnable6.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkConfigurationEnable6.Location = new System.Drawing.Point(21, 584);
            this.chkConfigurationEnable6.Name = "chkConfigurationEnable6";
            this.chkConfigurationEnable6.Size = new System.Drawing.Size(44, 44);
            this.chkConfigurationEnable6.TabIndex = 113;
            this.chkConfigurationEnable6.UseVisualStyleBackColor = true;
            this.chkConfigurationEnable6.CheckedChanged += new System.EventHandler(this.Event_chkConfigurationEnable);
            // 
            // chkConfigurationEnable5
            // 
            this.chkConfigurationEnable5.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkConfigurationEnable5.Location = new System.Drawing.Point(21, 505);
            this.chkConfigurationEnable5.Name = "chkConfigurationEnable5";
            this.chkConfigurationEnable5.Size = new System.Drawing.Size(44, 44);
            this.chkConfigurationEnable5.TabIndex = 112;
            this.chkConfigurationEnable5.UseVisualStyleBackColor = true;
            this.chkConfigurationEnable5.CheckedChanged += new System.EventHandler(this.Event_chkConfigurationEnable);
            // 
            // chkConfigurationEnable4
            // 
            this.chkConfigurationEnable4.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkConfigurationEnable4.Location = new System.Drawing.Point(21, 426);
            this.chkConfigurationEnable4.Name = "chkConfigurationEnable4";
            this.chkConfigurationEnable4.Size = new System.Drawing.Size(44, 44);
            this.chkConfigurationEnable4.TabIndex = 111;
            this.chkConfigurationEnable4.UseVisualStyleBackColor = true;
            this.chkConfigurationEnable4.CheckedChanged += new System.EventHandler(this.Event_chkConfigurationEnable);
            // 
            // chkConfigurationEnable3
            // 
            this.chkConfigurationEnable3.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkConfigurationEnable3.Location = new System.Drawing.Point(21, 347);
            this.chkConfigurationEnable3.Name = "chkConfigurationEnable3";
            this.chkConfigurationEnable3.Size = new System.Drawing.Size(44, 44);
            this.chkConfigurationEnable3.TabIndex = 110;
            this.chkConfigurationEnable3.UseVisualStyleBackColor = true;
            this.chkConfigurationEnable3.CheckedChanged += new System.EventHandler(this.Event_chkConfigurationEnable);
            // 
            // chkConfigurationEnable2
            // 
            this.chkConfigurationEnable2.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkConfigurationEnable2.Location = new System.Drawing.Point(21, 268);
            this.chkConfigurationEnable2.Name = "chkConfigurationEnable2";
            this.chkConfigurationEnable2.Size = new System.Drawing.Size(44, 44);
            this.chkConfigurationEnable2.TabIndex = 109;
            this.chkConfigurationEnable2.UseVisualStyleBackColor = true;
            this.chkConfigurationEnable2.CheckedChanged += new System.EventHandler(this.Event_chkConfigurationEnable);
            // 
            // chkConfigurationEnable1
            // 
            this.chkConfigurationEnable1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkConfigurationEnable1.Location = new System.Drawing.Point(21, 189);
            this.chkConfigurationEnable1.Name = "chkConfigurationEnable1";
            this.chkConfigurationEnable1.Size = new System.Drawing.Size(44, 44);
            this.chkConfigurationEnable1.TabIndex = 108;
            this.chkConfigurationEnable1.UseVisualStyleBackColor = true;
            this.chkConfigurationEnable1.CheckedChanged += new System.EventHandler(this.Event_chkConfigurationEnable);
            // 
            // lblConfigurationNumberOfZones
            // 
            this.lblConfigurationNumberOfZones._BackgroundMode = PopupDialogLib.BackgroundMode.OwnerDraw;
            this.lblConfigurationNumberOfZones.AutoSize = true;
            this.lblConfigurationNumberOfZones.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfigurationNumberOfZones.Location = new System.Drawing.Point(555, 146);
            this.lblConfigurationNumberOfZones.Name = "lblConfigurationNumberOfZones";
            this.lblConfigurationNumberOfZones.Size = new System.Drawing.Size(201, 28);
            this.lblConfigurationNumberOfZones.TabIndex = 107;
            this.lblConfigurationNumberOfZones.Text = "`Number of Zones";
            // 
            // lblConfigurationArrayType
            // 
            this.lblConfigurationArrayType._BackgroundMode = PopupDialogLib.BackgroundMode.OwnerDraw;
            this.lblConfigurationArrayType.AutoSize = true;
            this.lblConfigurationArrayType.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfigurationArrayType.Location = new System.Drawing.Point(368, 146);
            this.lblConfigurationArrayType.Name = "lblConfigurationArrayType";
            this.lblConfigurationArrayType.Size = new System.Drawing.Size(135, 28);
            this.lblConfigurationArrayType.TabIndex = 106;
            this.lblConfigurationArrayType.Text = "`Array Type";
            // 
            // lblConfigurationArrayName
            // 
            this.lblConfigurationArrayName._BackgroundMode = PopupDialogLib.BackgroundMode.OwnerDraw;
            this.lblConfigurationArrayName.AutoSize = true;
            this.lblConfigurationArrayName.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfigurationArrayName.Location = new System.Drawing.Point(147, 146);
            this.lblConfigurationArrayName.Name = "lblConfigurationArrayName";
            this.lblConfigurationArrayName.Size = new System.Drawing.Size(144, 28);
            this.lblConfigurationArrayName.TabIndex = 105;
            this.lblConfigurationArrayName.Text = "`Array Name";
            // 
            // panelArrayColors8
            // 
            this.panelArrayColors8._BackgroundMode = PopupDialogLib.BackgroundMode.OwnerDraw;
            this.panelArrayColors8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelArrayColors8.Controls.Add(this.button8_16);
            this.panelArrayColors8.Controls.Add(this.button8_15);
            this.panelArrayColors8.Controls.Add(this.button8_8);
            this.panelArrayColors8.Controls.Add(this.button8_14);
            this.panelArrayColors8.Controls.Add(this.button8_7);
            this.panelArrayColors8.Controls.Add(this.button8_13);
            this.panelArrayColors8.Controls.Add(this.button8_6);
            this.panelArrayColors8.Controls.Add(this.button8_5);
            this.panelArrayColors8.Controls.Add(this.button8_12);
            this.panelArrayColors8.Controls.Add(this.button8_11);
            this.panelArrayColors8.Controls.Add(this.button8_4);
            this.panelArrayColors8.Controls.Add(this.button8_10);
            this.panelArrayColors8.Controls.Add(this.button8_3);
            this.panelArrayColors8.Controls.Add(this.button8_9);
            this.panelArrayColors8.Controls.Add(this.button8_2);
            this.panelArrayColors8.Controls.Add(this.button8_1);
            this.panelArrayColors8.Location = new System.Drawing.Point(823, 742);
            this.panelArrayColors8.Name = "panelArrayColors8";
            this.panelArrayColors8.Size = new System.Drawing.Size(261, 50);
            this.panelArrayColors8.TabIndex = 104;
            this.panelArrayColors8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_panelArrayColors_MouseDown);
            // 
            // button8_16
            // 
            this.button8_16.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button8_16.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button8_16.Location = new System.Drawing.Point(225, 25);
            this.button8_16.Name = "button8_16";
            this.button8_16.Size = new System.Drawing.Size(25, 20);
            this.button8_16.TabIndex = 63;
            this.button8_16.Text = "16";
            this.button8_16.UseVisualStyleBackColor = true;
            this.button8_16.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button8_16.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button8_15
            // 
            this.button8_15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button8_15.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button8_15.Location = new System.Drawing.Point(194, 25);
            this.button8_15.Name = "button8_15";
            this.button8_15.Size = new System.Drawing.Size(25, 20);
            this.button8_15.TabIndex = 64;
            this.button8_15.Text = "15";
            this.button8_15.UseVisualStyleBackColor = true;
            this.button8_15.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button8_15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button8_8
            // 
            this.button8_8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button8_8.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button8_8.Location = new System.Drawing.Point(225, 3);
            this.button8_8.Name = "button8_8";
            this.button8_8.Size = new System.Drawing.Size(25, 20);
            this.button8_8.TabIndex = 60;
            this.button8_8.Text = "8";
            this.button8_8.UseVisualStyleBackColor = true;
            this.button8_8.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button8_8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button8_14
            // 
            this.button8_14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button8_14.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button8_14.Location = new System.Drawing.Point(163, 25);
            this.button8_14.Name = "button8_14";
            this.button8_14.Size = new System.Drawing.Size(25, 20);
            this.button8_14.TabIndex = 62;
            this.button8_14.Text = "14";
            this.button8_14.UseVisualStyleBackColor = true;
            this.button8_14.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button8_14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button8_7
            // 
            this.button8_7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button8_7.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button8_7.Location = new System.Drawing.Point(194, 3);
            this.button8_7.Name = "button8_7";
            this.button8_7.Size = new System.Drawing.Size(25, 20);
            this.button8_7.TabIndex = 61;
            this.button8_7.Text = "7";
            this.button8_7.UseVisualStyleBackColor = true;
            this.button8_7.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button8_7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button8_13
            // 
            this.button8_13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button8_13.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button8_13.Location = new System.Drawing.Point(132, 25);
            this.button8_13.Name = "button8_13";
            this.button8_13.Size = new System.Drawing.Size(25, 20);
            this.button8_13.TabIndex = 66;
            this.button8_13.Text = "13";
            this.button8_13.UseVisualStyleBackColor = true;
            this.button8_13.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button8_13.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button8_6
            // 
            this.button8_6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button8_6.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button8_6.Location = new System.Drawing.Point(163, 3);
            this.button8_6.Name = "button8_6";
            this.button8_6.Size = new System.Drawing.Size(25, 20);
            this.button8_6.TabIndex = 59;
            this.button8_6.Text = "6";
            this.button8_6.UseVisualStyleBackColor = true;
            this.button8_6.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button8_6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button8_5
            // 
            this.button8_5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button8_5.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button8_5.Location = new System.Drawing.Point(132, 3);
            this.button8_5.Name = "button8_5";
            this.button8_5.Size = new System.Drawing.Size(25, 20);
            this.button8_5.TabIndex = 56;
            this.button8_5.Text = "5";
            this.button8_5.UseVisualStyleBackColor = true;
            this.button8_5.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button8_5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button8_12
            // 
            this.button8_12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button8_12.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button8_12.Location = new System.Drawing.Point(101, 25);
            this.button8_12.Name = "button8_12";
            this.button8_12.Size = new System.Drawing.Size(25, 20);
            this.button8_12.TabIndex = 65;
            this.button8_12.Text = "12";
            this.button8_12.UseVisualStyleBackColor = true;
            this.button8_12.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button8_12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button8_11
            // 
            this.button8_11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button8_11.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button8_11.Location = new System.Drawing.Point(70, 25);
            this.button8_11.Name = "button8_11";
            this.button8_11.Size = new System.Drawing.Size(25, 20);
            this.button8_11.TabIndex = 68;
            this.button8_11.Text = "11";
            this.button8_11.UseVisualStyleBackColor = true;
            this.button8_11.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button8_11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button8_4
            // 
            this.button8_4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button8_4.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button8_4.Location = new System.Drawing.Point(101, 3);
            this.button8_4.Name = "button8_4";
            this.button8_4.Size = new System.Drawing.Size(25, 20);
            this.button8_4.TabIndex = 55;
            this.button8_4.Text = "4";
            this.button8_4.UseVisualStyleBackColor = true;
            this.button8_4.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button8_4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button8_10
            // 
            this.button8_10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button8_10.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button8_10.Location = new System.Drawing.Point(39, 25);
            this.button8_10.Name = "button8_10";
            this.button8_10.Size = new System.Drawing.Size(25, 20);
            this.button8_10.TabIndex = 67;
            this.button8_10.Text = "10";
            this.button8_10.UseVisualStyleBackColor = true;
            this.button8_10.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button8_10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button8_3
            // 
            this.button8_3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button8_3.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button8_3.Location = new System.Drawing.Point(70, 3);
            this.button8_3.Name = "button8_3";
            this.button8_3.Size = new System.Drawing.Size(25, 20);
            this.button8_3.TabIndex = 58;
            this.button8_3.Text = "3";
            this.button8_3.UseVisualStyleBackColor = true;
            this.button8_3.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button8_3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button8_9
            // 
            this.button8_9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button8_9.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button8_9.Location = new System.Drawing.Point(8, 25);
            this.button8_9.Name = "button8_9";
            this.button8_9.Size = new System.Drawing.Size(25, 20);
            this.button8_9.TabIndex = 54;
            this.button8_9.Text = "9";
            this.button8_9.UseVisualStyleBackColor = true;
            this.button8_9.Click += new System.EventHandler(this.Event_ArrayButton_Click);
            this.button8_9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_ArrayButton_MouseDown);
            // 
            // button8_2
            // 
            this.button8_2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button8_2.Font = new System.Drawing.Font("Arial Unicode MS", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button8_2.Location = new System.Drawing.Point(39, 3);
        }
    }
}
