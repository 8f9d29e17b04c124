namespace Lane_GUI
{
    using System.Drawing;
    using System.Windows.Forms;

    using GUIElementsLib;
    using IntellispecResources;
    using Misc.Intellispec;
    using ModelViewLib;
    using PopupDialogLib;
    using PopupDialogLib.PCommonControls;
    using System.Drawing.Imaging;
    using System;

    /// <summary>
    /// Main GUI window for a lane, containing tabs for the Freeze on Defect, Defect Summary, support controls, and side bar info.
    /// </summary>
    public partial class frmLane
    {
        /// <summary>
        /// Performs the part of the GUI initialization that sets up the machine part label and the Freeze on Defect tab
        /// </summary>
        // ReSharper disable once FunctionComplexityOverflow
        private void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLane));

            this.defectImageViewerSensor1.ImageRepaint += new System.EventHandler(this.Event_defectImageViewerSensor1_ImageRepaint);
            this.pTransGroupBoxMachinePartLabel.BackGroundColor = PTransGroupBox.BackColors.Yellow;
            this.pTransGroupBoxMachinePartLabel.Controls.Add(this.pTransLabelMachinePart);
            //
            // pTransGroupBoxMachinePartLabel
            //
            this.pTransGroupBoxMachinePartLabel.Location = new System.Drawing.Point(430, 265);
            this.pTransGroupBoxMachinePartLabel.Name = "pTransGroupBoxMachinePartLabel";
            this.pTransGroupBoxMachinePartLabel.Size = new System.Drawing.Size(400, 40);
            this.pTransGroupBoxMachinePartLabel.TabIndex = 70;
            //
            // pTransLabelMachinePart
            //
            this.pTransLabelMachinePart._BackgroundMode = BackgroundMode.Opaque;
            this.pTransLabelMachinePart.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransLabelMachinePart.Location = new System.Drawing.Point(0, 5);
            this.pTransLabelMachinePart.Name = "pTransLabelMachinePart";
            this.pTransLabelMachinePart.Size = new System.Drawing.Size(380, 30);
            this.pTransLabelMachinePart.TabIndex = 70;
            this.pTransLabelMachinePart.Text = "`Machine Part";
            this.pTransLabelMachinePart.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            /* Lane Freeze on Defect Image Tab ***********************************************************************/
            //
            // tp_LaneFreezeOnDefect
            //
            this.tp_LaneFreezeOnDefect._DebugBackColor = null;
            this.tp_LaneFreezeOnDefect.Controls.Add(this.lbl_FOD_LaneFreezeMode);
            this.tp_LaneFreezeOnDefect.Controls.Add(this.lbl_FOD_LaneLockedState);
            this.tp_LaneFreezeOnDefect.Controls.Add(this.lbl_FOD_LaneLockedReleaseTime);
            this.tp_LaneFreezeOnDefect.Controls.Add(this.lbl_FOD_LaneManualLock);
            this.tp_LaneFreezeOnDefect.Controls.Add(this.pb_FOD_LaneLockedState);
            this.tp_LaneFreezeOnDefect.Controls.Add(this.pb_FOD_LaneManualLock);
            this.tp_LaneFreezeOnDefect.Controls.Add(this.pb_FOD_LaneSetup);
            this.tp_LaneFreezeOnDefect.Controls.Add(this.panel_FOD_LaneImage1);
            this.tp_LaneFreezeOnDefect.Controls.Add(this.panel_FOD_LaneImage2);
            this.tp_LaneFreezeOnDefect.Controls.Add(this.panel_FOD_LaneImage3);
            this.tp_LaneFreezeOnDefect.Controls.Add(this.panel_FOD_LaneImage4);
            this.tp_LaneFreezeOnDefect.Controls.Add(this.panel_FOD_LaneImage5);
            this.tp_LaneFreezeOnDefect.Controls.Add(this.panel_FOD_LaneImage6);
            this.tp_LaneFreezeOnDefect.Controls.Add(this.panel_FOD_LaneImage7);
            this.tp_LaneFreezeOnDefect.Controls.Add(this.panel_FOD_LaneImage8);
            this.tp_LaneFreezeOnDefect.Controls.Add(this.lbl_FOD_LaneImage1);
            this.tp_LaneFreezeOnDefect.Controls.Add(this.lbl_FOD_LaneImage2);
            this.tp_LaneFreezeOnDefect.Controls.Add(this.lbl_FOD_LaneImage3);
            this.tp_LaneFreezeOnDefect.Controls.Add(this.lbl_FOD_LaneImage4);
            this.tp_LaneFreezeOnDefect.Controls.Add(this.lbl_FOD_LaneImage5);
            this.tp_LaneFreezeOnDefect.Controls.Add(this.lbl_FOD_LaneImage6);
            this.tp_LaneFreezeOnDefect.Controls.Add(this.lbl_FOD_LaneImage7);
            this.tp_LaneFreezeOnDefect.Controls.Add(this.lbl_FOD_LaneImage8);
            this.tp_LaneFreezeOnDefect.Controls.Add(this.lbl_FOD_LaneImagePin);
            this.tp_LaneFreezeOnDefect.Location = new System.Drawing.Point(0, 4);
            this.tp_LaneFreezeOnDefect.Name = "tp_LaneFreezeOnDefect";
            this.tp_LaneFreezeOnDefect.Size = new System.Drawing.Size(1870, 790);
            this.tp_LaneFreezeOnDefect.TabIndex = 67;
            //
            // lbl_FOD_LaneFreezeMode
            //
            this.lbl_FOD_LaneFreezeMode._AutoAdjustFontSize = false;
            this.lbl_FOD_LaneFreezeMode._LineSkip_em = 0.1F;
            this.lbl_FOD_LaneFreezeMode.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_FOD_LaneFreezeMode.Location = new System.Drawing.Point(935, 20);
            this.lbl_FOD_LaneFreezeMode.Name = "lbl_FOD_LaneFreezeMode";
            this.lbl_FOD_LaneFreezeMode.Size = new System.Drawing.Size(139, 20);
            this.lbl_FOD_LaneFreezeMode.TabIndex = 52;
            this.lbl_FOD_LaneFreezeMode.TabStop = false;
            this.lbl_FOD_LaneFreezeMode.Text = "`Timed Release:";
            this.lbl_FOD_LaneFreezeMode.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lbl_FOD_LaneFreezeMode.UserPaint = true;
            this.lbl_FOD_LaneFreezeMode.Paint += new System.Windows.Forms.PaintEventHandler(this.Event_FOD_TimedReleaseLabel_Paint);
            //
            // lbl_FOD_LaneLockedState
            //
            this.lbl_FOD_LaneLockedState._AutoAdjustFontSize = false;
            this.lbl_FOD_LaneLockedState._LineSkip_em = 0.1F;
            this.lbl_FOD_LaneLockedState._ShowText = PopupDialogLib.ShowMode.Hidden;
            this.lbl_FOD_LaneLockedState.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_FOD_LaneLockedState.Location = new System.Drawing.Point(935, 400);
            this.lbl_FOD_LaneLockedState.Name = "lbl_FOD_LaneLockedState";
            this.lbl_FOD_LaneLockedState.Size = new System.Drawing.Size(127, 20);
            this.lbl_FOD_LaneLockedState.TabIndex = 52;
            this.lbl_FOD_LaneLockedState.TabStop = false;
            this.lbl_FOD_LaneLockedState.Text = "`Locked State:";
            this.lbl_FOD_LaneLockedState.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            //
            // lbl_FOD_LaneLockedReleaseTime
            //
            this.lbl_FOD_LaneLockedReleaseTime._AutoAdjustFontSize = false;
            this.lbl_FOD_LaneLockedReleaseTime._LineSkip_em = 0.1F;
            this.lbl_FOD_LaneLockedReleaseTime.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_FOD_LaneLockedReleaseTime.Location = new System.Drawing.Point(935, 400);
            this.lbl_FOD_LaneLockedReleaseTime.Name = "lbl_FOD_LaneLockedReleaseTime";
            this.lbl_FOD_LaneLockedReleaseTime.Size = new System.Drawing.Size(19, 20);
            this.lbl_FOD_LaneLockedReleaseTime.TabIndex = 52;
            this.lbl_FOD_LaneLockedReleaseTime.TabStop = false;
            this.lbl_FOD_LaneLockedReleaseTime.Text = "  ";
            this.lbl_FOD_LaneLockedReleaseTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_FOD_LaneLockedReleaseTime.UserPaint = true;
            this.lbl_FOD_LaneLockedReleaseTime.Paint += new System.Windows.Forms.PaintEventHandler(this.Event_FOD_TimedReleaseLabel_Paint);
            //
            // lbl_FOD_LaneManualLock
            //
            this.lbl_FOD_LaneManualLock._AutoAdjustFontSize = false;
            this.lbl_FOD_LaneManualLock._LineSkip_em = 0.1F;
            this.lbl_FOD_LaneManualLock.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_FOD_LaneManualLock.Location = new System.Drawing.Point(935, 400);
            this.lbl_FOD_LaneManualLock.Name = "lbl_FOD_LaneManualLock";
            this.lbl_FOD_LaneManualLock.Size = new System.Drawing.Size(95, 20);
            this.lbl_FOD_LaneManualLock.TabIndex = 52;
            this.lbl_FOD_LaneManualLock.TabStop = false;
            this.lbl_FOD_LaneManualLock.Text = "`Hold Part:";
            this.lbl_FOD_LaneManualLock.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            //
            // pb_FOD_LaneLockedState
            //
            this.pb_FOD_LaneLockedState._BackgroundImage_Disabled = PoolIcon.GreenButtonDisabled;
            this.pb_FOD_LaneLockedState._BackgroundImage_Pressed = PoolIcon.RedButtonDown;
            this.pb_FOD_LaneLockedState._BackgroundImage_Unpressed = PoolIcon.RedButtonUp;
            this.pb_FOD_LaneLockedState._OperationMode = PButton.OperationMode.Toggle;
            this.pb_FOD_LaneLockedState.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pb_FOD_LaneLockedState.BackgroundImage")));
            this.pb_FOD_LaneLockedState.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pb_FOD_LaneLockedState.Location = new System.Drawing.Point(586, 1014);
            this.pb_FOD_LaneLockedState.Name = "pb_FOD_LaneLockedState";
            this.pb_FOD_LaneLockedState.Size = new System.Drawing.Size(64, 64);
            this.pb_FOD_LaneLockedState.TabIndex = 50;
            this.pb_FOD_LaneLockedState.Click += new System.EventHandler(this.Event_pb_FOD_LaneLockedState_ButtonPressed);
            //
            // pb_FOD_LaneManualLock
            //
            this.pb_FOD_LaneManualLock._BackgroundImage_Disabled = PoolIcon.GreenButtonDisabled;
            this.pb_FOD_LaneManualLock._BackgroundImage_Pressed = PoolIcon.RedButtonDown;
            this.pb_FOD_LaneManualLock._BackgroundImage_Unpressed = PoolIcon.RedButtonUp;
            this.pb_FOD_LaneManualLock._OperationMode = PButton.OperationMode.Toggle;
            this.pb_FOD_LaneManualLock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pb_FOD_LaneManualLock.BackgroundImage")));
            this.pb_FOD_LaneManualLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pb_FOD_LaneManualLock.Location = new System.Drawing.Point(586, 1014);
            this.pb_FOD_LaneManualLock.Name = "pb_FOD_LaneManualLock";
            this.pb_FOD_LaneManualLock.Size = new System.Drawing.Size(64, 64);
            this.pb_FOD_LaneManualLock.TabIndex = 50;
            this.pb_FOD_LaneManualLock.Click += new System.EventHandler(this.Event_pb_FOD_LaneManualLock_ButtonPressed);
            //
            // pb_FOD_LaneSetup
            //
            this.pb_FOD_LaneSetup._UnpressedText = "`Setup";
            this.pb_FOD_LaneSetup.AutoSize = true;
            this.pb_FOD_LaneSetup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pb_FOD_LaneSetup.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pb_FOD_LaneSetup.Location = new System.Drawing.Point(586, 1014);
            this.pb_FOD_LaneSetup.Name = "pb_FOD_LaneSetup";
            this.pb_FOD_LaneSetup.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.pb_FOD_LaneSetup.Size = new System.Drawing.Size(250, 47);
            this.pb_FOD_LaneSetup.TabIndex = 50;
            this.pb_FOD_LaneSetup.Click += new System.EventHandler(this.Event_pb_FOD_LaneSetup_ButtonPressed);
            //
            // panel_FOD_LaneImage1
            //
            this.panel_FOD_LaneImage1.BackColor = System.Drawing.Color.Red;
            this.panel_FOD_LaneImage1.Controls.Add(this.pb_FOD_LaneImage1);
            this.panel_FOD_LaneImage1.Controls.Add(this.pbut_FOD_LaneLock1);
            this.panel_FOD_LaneImage1.Controls.Add(this.pbut_FOD_LaneManualLock1);
            this.panel_FOD_LaneImage1.Controls.Add(this.pbut_FOD_LaneLockTimer1);
            this.panel_FOD_LaneImage1.Location = new System.Drawing.Point(5, 5);
            this.panel_FOD_LaneImage1.Name = "panel_FOD_LaneImage1";
            this.panel_FOD_LaneImage1.Size = new System.Drawing.Size(920, 695);
            this.panel_FOD_LaneImage1.TabIndex = 69;
            this.panel_FOD_LaneImage1.RepaintRequest += new System.EventHandler(this.Event_panel_FOD_LaneImage_RepaintRequest);
            //
            // pb_FOD_LaneImage1
            //
            this.pb_FOD_LaneImage1.BackColor = System.Drawing.Color.Black;
            this.pb_FOD_LaneImage1.Location = new System.Drawing.Point(0, 0);
            this.pb_FOD_LaneImage1.Name = "pb_FOD_LaneImage1";
            this.pb_FOD_LaneImage1.Size = new System.Drawing.Size(900, 675);
            this.pb_FOD_LaneImage1.TabIndex = 0;
            this.pb_FOD_LaneImage1.MouseDown += Event_FOD_LaneImage_MouseDown;
            //
            // pbut_FOD_LaneLock1
            //
            this.pbut_FOD_LaneLock1.BackColor = System.Drawing.Color.ForestGreen;
            this.pbut_FOD_LaneLock1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbut_FOD_LaneLock1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbut_FOD_LaneLock1.ForeColor = System.Drawing.Color.Black;
            this.pbut_FOD_LaneLock1.Location = new System.Drawing.Point(100, 0);
            this.pbut_FOD_LaneLock1.Name = "pbut_FOD_LaneLock1";
            this.pbut_FOD_LaneLock1.Size = new System.Drawing.Size(32, 32);
            this.pbut_FOD_LaneLock1.TabIndex = 1;
            this.pbut_FOD_LaneLock1.UseVisualStyleBackColor = false;
            this.pbut_FOD_LaneLock1.Click += new System.EventHandler(this.Event_pbutLaneLock1_ButtonPressed);
            //
            // pbut_FOD_LaneManualLock1
            //
            this.pbut_FOD_LaneManualLock1.BackColor = System.Drawing.Color.ForestGreen;
            this.pbut_FOD_LaneManualLock1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbut_FOD_LaneManualLock1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbut_FOD_LaneManualLock1.ForeColor = System.Drawing.Color.White;
            this.pbut_FOD_LaneManualLock1.Location = new System.Drawing.Point(100, 0);
            this.pbut_FOD_LaneManualLock1.Name = "pbut_FOD_LaneManualLock1";
            this.pbut_FOD_LaneManualLock1.Size = new System.Drawing.Size(32, 32);
            this.pbut_FOD_LaneManualLock1.TabIndex = 1;
            this.pbut_FOD_LaneManualLock1.UseVisualStyleBackColor = false;
            this.pbut_FOD_LaneManualLock1.Click += new System.EventHandler(this.Event_pbutLaneManualLock1_ButtonPressed);
            //
            // pbut_FOD_LaneLockTimer1
            //
            this.pbut_FOD_LaneLockTimer1.BackColor = System.Drawing.Color.Black;
            this.pbut_FOD_LaneLockTimer1.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbut_FOD_LaneLockTimer1.ForeColor = System.Drawing.Color.Black;
            this.pbut_FOD_LaneLockTimer1.Location = new System.Drawing.Point(100, 0);
            this.pbut_FOD_LaneLockTimer1.Name = "pbut_FOD_LaneLockTimer1";
            this.pbut_FOD_LaneLockTimer1.Size = new System.Drawing.Size(32, 32);
            this.pbut_FOD_LaneLockTimer1.TabIndex = 1;
            this.pbut_FOD_LaneLockTimer1.Text = " ";
            this.pbut_FOD_LaneLockTimer1.UseVisualStyleBackColor = false;
            //
            // panel_FOD_LaneImage2
            //
            this.panel_FOD_LaneImage2.BackColor = System.Drawing.Color.Red;
            this.panel_FOD_LaneImage2.Controls.Add(this.pb_FOD_LaneImage2);
            this.panel_FOD_LaneImage2.Controls.Add(this.pbut_FOD_LaneLock2);
            this.panel_FOD_LaneImage2.Controls.Add(this.pbut_FOD_LaneManualLock2);
            this.panel_FOD_LaneImage2.Controls.Add(this.pbut_FOD_LaneLockTimer2);
            this.panel_FOD_LaneImage2.Location = new System.Drawing.Point(5, 5);
            this.panel_FOD_LaneImage2.Name = "panel_FOD_LaneImage2";
            this.panel_FOD_LaneImage2.Size = new System.Drawing.Size(920, 695);
            this.panel_FOD_LaneImage2.TabIndex = 69;
            this.panel_FOD_LaneImage2.RepaintRequest += new System.EventHandler(this.Event_panel_FOD_LaneImage_RepaintRequest);
            //
            // pb_FOD_LaneImage2
            //
            this.pb_FOD_LaneImage2.BackColor = System.Drawing.Color.Black;
            this.pb_FOD_LaneImage2.Location = new System.Drawing.Point(0, 0);
            this.pb_FOD_LaneImage2.Name = "pb_FOD_LaneImage2";
            this.pb_FOD_LaneImage2.Size = new System.Drawing.Size(900, 675);
            this.pb_FOD_LaneImage2.TabIndex = 0;
            this.pb_FOD_LaneImage2.MouseDown += Event_FOD_LaneImage_MouseDown;
            //
            // pbut_FOD_LaneLock2
            //
            this.pbut_FOD_LaneLock2.BackColor = System.Drawing.Color.ForestGreen;
            this.pbut_FOD_LaneLock2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbut_FOD_LaneLock2.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbut_FOD_LaneLock2.ForeColor = System.Drawing.Color.Black;
            this.pbut_FOD_LaneLock2.Location = new System.Drawing.Point(100, 0);
            this.pbut_FOD_LaneLock2.Name = "pbut_FOD_LaneLock2";
            this.pbut_FOD_LaneLock2.Size = new System.Drawing.Size(32, 32);
            this.pbut_FOD_LaneLock2.TabIndex = 1;
            this.pbut_FOD_LaneLock2.UseVisualStyleBackColor = false;
            this.pbut_FOD_LaneLock2.Click += new System.EventHandler(this.Event_pbutLaneLock2_ButtonPressed);
            //
            // pbut_FOD_LaneManualLock2
            //
            this.pbut_FOD_LaneManualLock2.BackColor = System.Drawing.Color.ForestGreen;
            this.pbut_FOD_LaneManualLock2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbut_FOD_LaneManualLock2.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbut_FOD_LaneManualLock2.ForeColor = System.Drawing.Color.White;
            this.pbut_FOD_LaneManualLock2.Location = new System.Drawing.Point(100, 0);
            this.pbut_FOD_LaneManualLock2.Name = "pbut_FOD_LaneManualLock2";
            this.pbut_FOD_LaneManualLock2.Size = new System.Drawing.Size(32, 32);
            this.pbut_FOD_LaneManualLock2.TabIndex = 1;
            this.pbut_FOD_LaneManualLock2.UseVisualStyleBackColor = false;
            this.pbut_FOD_LaneManualLock2.Click += new System.EventHandler(this.Event_pbutLaneManualLock2_ButtonPressed);
            //
            // pbut_FOD_LaneLockTimer2
            //
            this.pbut_FOD_LaneLockTimer2.BackColor = System.Drawing.Color.Black;
            this.pbut_FOD_LaneLockTimer2.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbut_FOD_LaneLockTimer2.ForeColor = System.Drawing.Color.Black;
            this.pbut_FOD_LaneLockTimer2.Location = new System.Drawing.Point(100, 0);
            this.pbut_FOD_LaneLockTimer2.Name = "pbut_FOD_LaneLockTimer2";
            this.pbut_FOD_LaneLockTimer2.Size = new System.Drawing.Size(32, 32);
            this.pbut_FOD_LaneLockTimer2.TabIndex = 1;
            this.pbut_FOD_LaneLockTimer2.Text = " ";
            this.pbut_FOD_LaneLockTimer2.UseVisualStyleBackColor = false;
            //
            // panel_FOD_LaneImage3
            //
            this.panel_FOD_LaneImage3.BackColor = System.Drawing.Color.Red;
            this.panel_FOD_LaneImage3.Controls.Add(this.pb_FOD_LaneImage3);
            this.panel_FOD_LaneImage3.Controls.Add(this.pbut_FOD_LaneLock3);
            this.panel_FOD_LaneImage3.Controls.Add(this.pbut_FOD_LaneManualLock3);
            this.panel_FOD_LaneImage3.Controls.Add(this.pbut_FOD_LaneLockTimer3);
            this.panel_FOD_LaneImage3.Location = new System.Drawing.Point(5, 5);
            this.panel_FOD_LaneImage3.Name = "panel_FOD_LaneImage3";
            this.panel_FOD_LaneImage3.Size = new System.Drawing.Size(920, 695);
            this.panel_FOD_LaneImage3.TabIndex = 69;
            this.panel_FOD_LaneImage3.RepaintRequest += new System.EventHandler(this.Event_panel_FOD_LaneImage_RepaintRequest);
            //
            // pb_FOD_LaneImage3
            //
            this.pb_FOD_LaneImage3.BackColor = System.Drawing.Color.Black;
            this.pb_FOD_LaneImage3.Location = new System.Drawing.Point(0, 0);
            this.pb_FOD_LaneImage3.Name = "pb_FOD_LaneImage3";
            this.pb_FOD_LaneImage3.Size = new System.Drawing.Size(900, 675);
            this.pb_FOD_LaneImage3.TabIndex = 0;
            this.pb_FOD_LaneImage3.MouseDown += Event_FOD_LaneImage_MouseDown;
            //
            // pbut_FOD_LaneLock3
            //
            this.pbut_FOD_LaneLock3.BackColor = System.Drawing.Color.ForestGreen;
            this.pbut_FOD_LaneLock3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbut_FOD_LaneLock3.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbut_FOD_LaneLock3.ForeColor = System.Drawing.Color.Black;
            this.pbut_FOD_LaneLock3.Location = new System.Drawing.Point(100, 0);
            this.pbut_FOD_LaneLock3.Name = "pbut_FOD_LaneLock3";
            this.pbut_FOD_LaneLock3.Size = new System.Drawing.Size(32, 32);
            this.pbut_FOD_LaneLock3.TabIndex = 1;
            this.pbut_FOD_LaneLock3.UseVisualStyleBackColor = false;
            this.pbut_FOD_LaneLock3.Click += new System.EventHandler(this.Event_pbutLaneLock3_ButtonPressed);
            //
            // pbut_FOD_LaneManualLock3
            //
            this.pbut_FOD_LaneManualLock3.BackColor = System.Drawing.Color.ForestGreen;
            this.pbut_FOD_LaneManualLock3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbut_FOD_LaneManualLock3.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbut_FOD_LaneManualLock3.ForeColor = System.Drawing.Color.White;
            this.pbut_FOD_LaneManualLock3.Location = new System.Drawing.Point(100, 0);
            this.pbut_FOD_LaneManualLock3.Name = "pbut_FOD_LaneManualLock3";
            this.pbut_FOD_LaneManualLock3.Size = new System.Drawing.Size(32, 32);
            this.pbut_FOD_LaneManualLock3.TabIndex = 1;
            this.pbut_FOD_LaneManualLock3.UseVisualStyleBackColor = false;
            this.pbut_FOD_LaneManualLock3.Click += new System.EventHandler(this.Event_pbutLaneManualLock3_ButtonPressed);
            //
            // pbut_FOD_LaneLockTimer3
            //
            this.pbut_FOD_LaneLockTimer3.BackColor = System.Drawing.Color.Black;
            this.pbut_FOD_LaneLockTimer3.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbut_FOD_LaneLockTimer3.ForeColor = System.Drawing.Color.Black;
            this.pbut_FOD_LaneLockTimer3.Location = new System.Drawing.Point(100, 0);
            this.pbut_FOD_LaneLockTimer3.Name = "pbut_FOD_LaneLockTimer3";
            this.pbut_FOD_LaneLockTimer3.Size = new System.Drawing.Size(32, 32);
            this.pbut_FOD_LaneLockTimer3.TabIndex = 1;
            this.pbut_FOD_LaneLockTimer3.Text = " ";
            this.pbut_FOD_LaneLockTimer3.UseVisualStyleBackColor = false;
            //
            // panel_FOD_LaneImage4
            //
            this.panel_FOD_LaneImage4.BackColor = System.Drawing.Color.Red;
            this.panel_FOD_LaneImage4.Controls.Add(this.pb_FOD_LaneImage4);
            this.panel_FOD_LaneImage4.Controls.Add(this.pbut_FOD_LaneLock4);
            this.panel_FOD_LaneImage4.Controls.Add(this.pbut_FOD_LaneManualLock4);
            this.panel_FOD_LaneImage4.Controls.Add(this.pbut_FOD_LaneLockTimer4);
            this.panel_FOD_LaneImage4.Location = new System.Drawing.Point(5, 5);
            this.panel_FOD_LaneImage4.Name = "panel_FOD_LaneImage4";
            this.panel_FOD_LaneImage4.Size = new System.Drawing.Size(920, 695);
            this.panel_FOD_LaneImage4.TabIndex = 69;
            this.panel_FOD_LaneImage4.RepaintRequest += new System.EventHandler(this.Event_panel_FOD_LaneImage_RepaintRequest);
            //
            // pb_FOD_LaneImage4
            //
            this.pb_FOD_LaneImage4.BackColor = System.Drawing.Color.Black;
            this.pb_FOD_LaneImage4.Location = new System.Drawing.Point(0, 0);
            this.pb_FOD_LaneImage4.Name = "pb_FOD_LaneImage4";
            this.pb_FOD_LaneImage4.Size = new System.Drawing.Size(900, 675);
            this.pb_FOD_LaneImage4.TabIndex = 0;
            this.pb_FOD_LaneImage4.MouseDown += Event_FOD_LaneImage_MouseDown;
            //
            // pbut_FOD_LaneLock4
            //
            this.pbut_FOD_LaneLock4.BackColor = System.Drawing.Color.ForestGreen;
            this.pbut_FOD_LaneLock4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbut_FOD_LaneLock4.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbut_FOD_LaneLock4.ForeColor = System.Drawing.Color.Black;
            this.pbut_FOD_LaneLock4.Location = new System.Drawing.Point(100, 0);
            this.pbut_FOD_LaneLock4.Name = "pbut_FOD_LaneLock4";
            this.pbut_FOD_LaneLock4.Size = new System.Drawing.Size(32, 32);
            this.pbut_FOD_LaneLock4.TabIndex = 1;
            this.pbut_FOD_LaneLock4.UseVisualStyleBackColor = false;
            this.pbut_FOD_LaneLock4.Click += new System.EventHandler(this.Event_pbutLaneLock4_ButtonPressed);
            //  
            // pbut_FOD_LaneManualLock4
            //
            this.pbut_FOD_LaneManualLock4.BackColor = System.Drawing.Color.ForestGreen;
            this.pbut_FOD_LaneManualLock4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbut_FOD_LaneManualLock4.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbut_FOD_LaneManualLock4.ForeColor = System.Drawing.Color.White;
            this.pbut_FOD_LaneManualLock4.Location = new System.Drawing.Point(100, 0);
            this.pbut_FOD_LaneManualLock4.Name = "pbut_FOD_LaneManualLock4";
            this.pbut_FOD_LaneManualLock4.Size = new System.Drawing.Size(32, 32);
            this.pbut_FOD_LaneManualLock4.TabIndex = 1;
            this.pbut_FOD_LaneManualLock4.UseVisualStyleBackColor = false;
            this.pbut_FOD_LaneManualLock4.Click += new System.EventHandler(this.Event_pbutLaneManualLock4_ButtonPressed);
            //
            // pbut_FOD_LaneLockTimer4
            //
            this.pbut_FOD_LaneLockTimer4.BackColor = System.Drawing.Color.Black;
            this.pbut_FOD_LaneLockTimer4.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbut_FOD_LaneLockTimer4.ForeColor = System.Drawing.Color.Black;
            this.pbut_FOD_LaneLockTimer4.Location = new System.Drawing.Point(100, 0);
            this.pbut_FOD_LaneLockTimer4.Name = "pbut_FOD_LaneLockTimer4";
            this.pbut_FOD_LaneLockTimer4.Size = new System.Drawing.Size(32, 32);
            this.pbut_FOD_LaneLockTimer4.TabIndex = 1;
            this.pbut_FOD_LaneLockTimer4.Text = " ";
            this.pbut_FOD_LaneLockTimer4.UseVisualStyleBackColor = false;
            //
            // panel_FOD_LaneImage5
            //
            this.panel_FOD_LaneImage5.BackColor = System.Drawing.Color.Red;
            this.panel_FOD_LaneImage5.Controls.Add(this.pb_FOD_LaneImage5);
            this.panel_FOD_LaneImage5.Controls.Add(this.pbut_FOD_LaneLock5);
            this.panel_FOD_LaneImage5.Controls.Add(this.pbut_FOD_LaneManualLock5);
            this.panel_FOD_LaneImage5.Controls.Add(this.pbut_FOD_LaneLockTimer5);
            this.panel_FOD_LaneImage5.Location = new System.Drawing.Point(5, 5);
            this.panel_FOD_LaneImage5.Name = "panel_FOD_LaneImage5";
            this.panel_FOD_LaneImage5.Size = new System.Drawing.Size(920, 695);
            this.panel_FOD_LaneImage5.TabIndex = 69;
            this.panel_FOD_LaneImage5.RepaintRequest += new System.EventHandler(this.Event_panel_FOD_LaneImage_RepaintRequest);
            //
            // pb_FOD_LaneImage5
            //
            this.pb_FOD_LaneImage5.BackColor = System.Drawing.Color.Black;
            this.pb_FOD_LaneImage5.Location = new System.Drawing.Point(0, 0);
            this.pb_FOD_LaneImage5.Name = "pb_FOD_LaneImage5";
            this.pb_FOD_LaneImage5.Size = new System.Drawing.Size(900, 675);
            this.pb_FOD_LaneImage5.TabIndex = 0;
            this.pb_FOD_LaneImage5.MouseDown += Event_FOD_LaneImage_MouseDown;
            //
            // pbut_FOD_LaneLock5
            //
            this.pbut_FOD_LaneLock5.BackColor = System.Drawing.Color.ForestGreen;
            this.pbut_FOD_LaneLock5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbut_FOD_LaneLock5.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbut_FOD_LaneLock5.ForeColor = System.Drawing.Color.Black;
            this.pbut_FOD_LaneLock5.Location = new System.Drawing.Point(100, 0);
            this.pbut_FOD_LaneLock5.Name = "pbut_FOD_LaneLock5";
            this.pbut_FOD_LaneLock5.Size = new System.Drawing.Size(32, 32);
            this.pbut_FOD_LaneLock5.TabIndex = 1;
            this.pbut_FOD_LaneLock5.UseVisualStyleBackColor = false;
            this.pbut_FOD_LaneLock5.Click += new System.EventHandler(this.Event_pbutLaneLock5_ButtonPressed);
            //
            // pbut_FOD_LaneManualLock5
            //
            this.pbut_FOD_LaneManualLock5.BackColor = System.Drawing.Color.ForestGreen;
            this.pbut_FOD_LaneManualLock5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbut_FOD_LaneManualLock5.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbut_FOD_LaneManualLock5.ForeColor = System.Drawing.Color.White;
            this.pbut_FOD_LaneManualLock5.Location = new System.Drawing.Point(100, 0);
            this.pbut_FOD_LaneManualLock5.Name = "pbut_FOD_LaneManualLock5";
            this.pbut_FOD_LaneManualLock5.Size = new System.Drawing.Size(32, 32);
            this.pbut_FOD_LaneManualLock5.TabIndex = 1;
            this.pbut_FOD_LaneManualLock5.UseVisualStyleBackColor = false;
            this.pbut_FOD_LaneManualLock5.Click += new System.EventHandler(this.Event_pbutLaneManualLock5_ButtonPressed);
            //
            // pbut_FOD_LaneLockTimer5
            //
            this.pbut_FOD_LaneLockTimer5.BackColor = System.Drawing.Color.Black;
            this.pbut_FOD_LaneLockTimer5.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbut_FOD_LaneLockTimer5.ForeColor = System.Drawing.Color.Black;
            this.pbut_FOD_LaneLockTimer5.Location = new System.Drawing.Point(100, 0);
            this.pbut_FOD_LaneLockTimer5.Name = "pbut_FOD_LaneLockTimer5";
            this.pbut_FOD_LaneLockTimer5.Size = new System.Drawing.Size(32, 32);
            this.pbut_FOD_LaneLockTimer5.TabIndex = 1;
            this.pbut_FOD_LaneLockTimer5.Text = " ";
            this.pbut_FOD_LaneLockTimer5.UseVisualStyleBackColor = false;
            //
            // panel_FOD_LaneImage6
            //
            this.panel_FOD_LaneImage6.BackColor = System.Drawing.Color.Red;
            this.panel_FOD_LaneImage6.Controls.Add(this.pb_FOD_LaneImage6);
            this.panel_FOD_LaneImage6.Controls.Add(this.pbut_FOD_LaneLock6);
            this.panel_FOD_LaneImage6.Controls.Add(this.pbut_FOD_LaneManualLock6);
            this.panel_FOD_LaneImage6.Controls.Add(this.pbut_FOD_LaneLockTimer6);
            this.panel_FOD_LaneImage6.Location = new System.Drawing.Point(5, 5);
            this.panel_FOD_LaneImage6.Name = "panel_FOD_LaneImage6";
            this.panel_FOD_LaneImage6.Size = new System.Drawing.Size(920, 695);
            this.panel_FOD_LaneImage6.TabIndex = 69;
            this.panel_FOD_LaneImage6.RepaintRequest += new System.EventHandler(this.Event_panel_FOD_LaneImage_RepaintRequest);
            //
            // pb_FOD_LaneImage6
            //
            this.pb_FOD_LaneImage6.BackColor = System.Drawing.Color.Black;
            this.pb_FOD_LaneImage6.Location = new System.Drawing.Point(0, 0);
            this.pb_FOD_LaneImage6.Name = "pb_FOD_LaneImage6";
            this.pb_FOD_LaneImage6.Size = new System.Drawing.Size(900, 675);
            this.pb_FOD_LaneImage6.TabIndex = 0;
            this.pb_FOD_LaneImage6.MouseDown += Event_FOD_LaneImage_MouseDown;
            //
            // pbut_FOD_LaneLock6
            //
            this.pbut_FOD_LaneLock6.BackColor = System.Drawing.Color.ForestGreen;
            this.pbut_FOD_LaneLock6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbut_FOD_LaneLock6.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbut_FOD_LaneLock6.ForeColor = System.Drawing.Color.Black;
            this.pbut_FOD_LaneLock6.Location = new System.Drawing.Point(100, 0);
            this.pbut_FOD_LaneLock6.Name = "pbut_FOD_LaneLock6";
            this.pbut_FOD_LaneLock6.Size = new System.Drawing.Size(32, 32);
            this.pbut_FOD_LaneLock6.TabIndex = 1;
            this.pbut_FOD_LaneLock6.UseVisualStyleBackColor = false;
            this.pbut_FOD_LaneLock6.Click += new System.EventHandler(this.Event_pbutLaneLock6_ButtonPressed);
            //
            // pbut_FOD_LaneManualLock6
            //
            this.pbut_FOD_LaneManualLock6.BackColor = System.Drawing.Color.ForestGreen;
            this.pbut_FOD_LaneManualLock6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbut_FOD_LaneManualLock6.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbut_FOD_LaneManualLock6.ForeColor = System.Drawing.Color.White;
            this.pbut_FOD_LaneManualLock6.Location = new System.Drawing.Point(100, 0);
            this.pbut_FOD_LaneManualLock6.Name = "pbut_FOD_LaneManualLock6";
            this.pbut_FOD_LaneManualLock6.Size = new System.Drawing.Size(32, 32);
            this.pbut_FOD_LaneManualLock6.TabIndex = 1;
            this.pbut_FOD_LaneManualLock6.UseVisualStyleBackColor = false;
            this.pbut_FOD_LaneManualLock6.Click += new System.EventHandler(this.Event_pbutLaneManualLock6_ButtonPressed);
            //
            // pbut_FOD_LaneLockTimer6
            //
            this.pbut_FOD_LaneLockTimer6.BackColor = System.Drawing.Color.Black;
            this.pbut_FOD_LaneLockTimer6.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbut_FOD_LaneLockTimer6.ForeColor = System.Drawing.Color.Black;
            this.pbut_FOD_LaneLockTimer6.Location = new System.Drawing.Point(100, 0);
            this.pbut_FOD_LaneLockTimer6.Name = "pbut_FOD_LaneLockTimer6";
            this.pbut_FOD_LaneLockTimer6.Size = new System.Drawing.Size(32, 32);
            this.pbut_FOD_LaneLockTimer6.TabIndex = 1;
            this.pbut_FOD_LaneLockTimer6.Text = " ";
            this.pbut_FOD_LaneLockTimer6.UseVisualStyleBackColor = false;
            //
            // panel_FOD_LaneImage7
            //
            this.panel_FOD_LaneImage7.BackColor = System.Drawing.Color.Red;
            this.panel_FOD_LaneImage7.Controls.Add(this.pb_FOD_LaneImage7);
            this.panel_FOD_LaneImage7.Controls.Add(this.pbut_FOD_LaneLock7);
            this.panel_FOD_LaneImage7.Controls.Add(this.pbut_FOD_LaneManualLock7);
            this.panel_FOD_LaneImage7.Controls.Add(this.pbut_FOD_LaneLockTimer7);
            this.panel_FOD_LaneImage7.Location = new System.Drawing.Point(5, 5);
            this.panel_FOD_LaneImage7.Name = "panel_FOD_LaneImage7";
            this.panel_FOD_LaneImage7.Size = new System.Drawing.Size(920, 695);
            this.panel_FOD_LaneImage7.TabIndex = 69;
            this.panel_FOD_LaneImage7.RepaintRequest += new System.EventHandler(this.Event_panel_FOD_LaneImage_RepaintRequest);
            //
            // pb_FOD_LaneImage7
            //
            this.pb_FOD_LaneImage7.BackColor = System.Drawing.Color.Black;
            this.pb_FOD_LaneImage7.Location = new System.Drawing.Point(0, 0);
            this.pb_FOD_LaneImage7.Name = "pb_FOD_LaneImage7";
            this.pb_FOD_LaneImage7.Size = new System.Drawing.Size(900, 675);
            this.pb_FOD_LaneImage7.TabIndex = 0;
            this.pb_FOD_LaneImage7.MouseDown += Event_FOD_LaneImage_MouseDown;
            //
            // pbut_FOD_LaneLock7
            //
            this.pbut_FOD_LaneLock7.BackColor = System.Drawing.Color.ForestGreen;
            this.pbut_FOD_LaneLock7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbut_FOD_LaneLock7.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbut_FOD_LaneLock7.ForeColor = System.Drawing.Color.Black;
            this.pbut_FOD_LaneLock7.Location = new System.Drawing.Point(100, 0);
            this.pbut_FOD_LaneLock7.Name = "pbut_FOD_LaneLock7";
            this.pbut_FOD_LaneLock7.Size = new System.Drawing.Size(32, 32);
            this.pbut_FOD_LaneLock7.TabIndex = 1;
            this.pbut_FOD_LaneLock7.UseVisualStyleBackColor = false;
            this.pbut_FOD_LaneLock7.Click += new System.EventHandler(this.Event_pbutLaneLock7_ButtonPressed);
            //
            // pbut_FOD_LaneManualLock7
            //
            this.pbut_FOD_LaneManualLock7.BackColor = System.Drawing.Color.ForestGreen;
            this.pbut_FOD_LaneManualLock7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbut_FOD_LaneManualLock7.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbut_FOD_LaneManualLock7.ForeColor = System.Drawing.Color.White;
            this.pbut_FOD_LaneManualLock7.Location = new System.Drawing.Point(100, 0);
            this.pbut_FOD_LaneManualLock7.Name = "pbut_FOD_LaneManualLock7";
            this.pbut_FOD_LaneManualLock7.Size = new System.Drawing.Size(32, 32);
            this.pbut_FOD_LaneManualLock7.TabIndex = 1;
            this.pbut_FOD_LaneManualLock7.UseVisualStyleBackColor = false;
            this.pbut_FOD_LaneManualLock7.Click += new System.EventHandler(this.Event_pbutLaneManualLock7_ButtonPressed);
            //
            // pbut_FOD_LaneLockTimer7
            //
            this.pbut_FOD_LaneLockTimer7.BackColor = System.Drawing.Color.Black;
            this.pbut_FOD_LaneLockTimer7.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbut_FOD_LaneLockTimer7.ForeColor = System.Drawing.Color.Black;
            this.pbut_FOD_LaneLockTimer7.Location = new System.Drawing.Point(100, 0);
            this.pbut_FOD_LaneLockTimer7.Name = "pbut_FOD_LaneLockTimer7";
            this.pbut_FOD_LaneLockTimer7.Size = new System.Drawing.Size(32, 32);
            this.pbut_FOD_LaneLockTimer7.TabIndex = 1;
            this.pbut_FOD_LaneLockTimer7.Text = " ";
            this.pbut_FOD_LaneLockTimer7.UseVisualStyleBackColor = false;
            //
            // panel_FOD_LaneImage8
            //
            this.panel_FOD_LaneImage8.BackColor = System.Drawing.Color.Red;
            this.panel_FOD_LaneImage8.Controls.Add(this.pb_FOD_LaneImage8);
            this.panel_FOD_LaneImage8.Controls.Add(this.pbut_FOD_LaneLock8);
            this.panel_FOD_LaneImage8.Controls.Add(this.pbut_FOD_LaneManualLock8);
            this.panel_FOD_LaneImage8.Controls.Add(this.pbut_FOD_LaneLockTimer8);
            this.panel_FOD_LaneImage8.Location = new System.Drawing.Point(5, 5);
            this.panel_FOD_LaneImage8.Name = "panel_FOD_LaneImage8";
            this.panel_FOD_LaneImage8.Size = new System.Drawing.Size(920, 695);
            this.panel_FOD_LaneImage8.TabIndex = 69;
            this.panel_FOD_LaneImage8.RepaintRequest += new System.EventHandler(this.Event_panel_FOD_LaneImage_RepaintRequest);
            //
            // pb_FOD_LaneImage8
            //
            this.pb_FOD_LaneImage8.BackColor = System.Drawing.Color.Black;
            this.pb_FOD_LaneImage8.Location = new System.Drawing.Point(0, 0);
            this.pb_FOD_LaneImage8.Name = "pb_FOD_LaneImage8";
            this.pb_FOD_LaneImage8.Size = new System.Drawing.Size(900, 675);
            this.pb_FOD_LaneImage8.TabIndex = 0;
            this.pb_FOD_LaneImage8.MouseDown += Event_FOD_LaneImage_MouseDown;
            //
            // pbut_FOD_LaneLock8
            //
            this.pbut_FOD_LaneLock8.BackColor = System.Drawing.Color.ForestGreen;
            this.pbut_FOD_LaneLock8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbut_FOD_LaneLock8.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbut_FOD_LaneLock8.ForeColor = System.Drawing.Color.Black;
            this.pbut_FOD_LaneLock8.Location = new System.Drawing.Point(100, 0);
            this.pbut_FOD_LaneLock8.Name = "pbut_FOD_LaneLock8";
            this.pbut_FOD_LaneLock8.Size = new System.Drawing.Size(32, 32);
            this.pbut_FOD_LaneLock8.TabIndex = 1;
            this.pbut_FOD_LaneLock8.UseVisualStyleBackColor = false;
            this.pbut_FOD_LaneLock8.Click += new System.EventHandler(this.Event_pbutLaneLock8_ButtonPressed);
            //
            // pbut_FOD_LaneManualLock8
            //
            this.pbut_FOD_LaneManualLock8.BackColor = System.Drawing.Color.ForestGreen;
            this.pbut_FOD_LaneManualLock8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbut_FOD_LaneManualLock8.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbut_FOD_LaneManualLock8.ForeColor = System.Drawing.Color.White;
            this.pbut_FOD_LaneManualLock8.Location = new System.Drawing.Point(100, 0);
            this.pbut_FOD_LaneManualLock8.Name = "pbut_FOD_LaneManualLock8";
            this.pbut_FOD_LaneManualLock8.Size = new System.Drawing.Size(32, 32);
            this.pbut_FOD_LaneManualLock8.TabIndex = 1;
            this.pbut_FOD_LaneManualLock8.UseVisualStyleBackColor = false;
            this.pbut_FOD_LaneManualLock8.Click += new System.EventHandler(this.Event_pbutLaneManualLock8_ButtonPressed);
            //
            // pbut_FOD_LaneLockTimer8
            //
            this.pbut_FOD_LaneLockTimer8.BackColor = System.Drawing.Color.Black;
            this.pbut_FOD_LaneLockTimer8.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbut_FOD_LaneLockTimer8.ForeColor = System.Drawing.Color.Black;
            this.pbut_FOD_LaneLockTimer8.Location = new System.Drawing.Point(100, 0);
            this.pbut_FOD_LaneLockTimer8.Name = "pbut_FOD_LaneLockTimer8";
            this.pbut_FOD_LaneLockTimer8.Size = new System.Drawing.Size(32, 32);
            this.pbut_FOD_LaneLockTimer8.TabIndex = 1;
            this.pbut_FOD_LaneLockTimer8.Text = " ";
            this.pbut_FOD_LaneLockTimer8.UseVisualStyleBackColor = false;
            //
            // lbl_FOD_LaneImage1
            //
            this.lbl_FOD_LaneImage1._AutoAdjustFontSize = false;
            this.lbl_FOD_LaneImage1._LineSkip_em = 0.1F;
            this.lbl_FOD_LaneImage1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_FOD_LaneImage1.Location = new System.Drawing.Point(935, 400);
            this.lbl_FOD_LaneImage1.Name = "lbl_FOD_LaneImage1";
            this.lbl_FOD_LaneImage1.Size = new System.Drawing.Size(81, 20);
            this.lbl_FOD_LaneImage1.TabIndex = 52;
            this.lbl_FOD_LaneImage1.TabStop = false;
            this.lbl_FOD_LaneImage1.Text = "`Sensor 1";
            this.lbl_FOD_LaneImage1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            //
            // lbl_FOD_LaneImage2
            //
            this.lbl_FOD_LaneImage2._AutoAdjustFontSize = false;
            this.lbl_FOD_LaneImage2._LineSkip_em = 0.1F;
            this.lbl_FOD_LaneImage2.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_FOD_LaneImage2.Location = new System.Drawing.Point(935, 400);
            this.lbl_FOD_LaneImage2.Name = "lbl_FOD_LaneImage2";
            this.lbl_FOD_LaneImage2.Size = new System.Drawing.Size(81, 20);
            this.lbl_FOD_LaneImage2.TabIndex = 52;
            this.lbl_FOD_LaneImage2.TabStop = false;
            this.lbl_FOD_LaneImage2.Text = "`Sensor 2";
            this.lbl_FOD_LaneImage2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            //
            // lbl_FOD_LaneImage3
            //
            this.lbl_FOD_LaneImage3._AutoAdjustFontSize = false;
            this.lbl_FOD_LaneImage3._LineSkip_em = 0.1F;
            this.lbl_FOD_LaneImage3.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_FOD_LaneImage3.Location = new System.Drawing.Point(935, 400);
            this.lbl_FOD_LaneImage3.Name = "lbl_FOD_LaneImage3";
            this.lbl_FOD_LaneImage3.Size = new System.Drawing.Size(81, 20);
            this.lbl_FOD_LaneImage3.TabIndex = 52;
            this.lbl_FOD_LaneImage3.TabStop = false;
            this.lbl_FOD_LaneImage3.Text = "`Sensor 3";
            this.lbl_FOD_LaneImage3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            //
            // lbl_FOD_LaneImage4
            //
            this.lbl_FOD_LaneImage4._AutoAdjustFontSize = false;
            this.lbl_FOD_LaneImage4._LineSkip_em = 0.1F;
            this.lbl_FOD_LaneImage4.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_FOD_LaneImage4.Location = new System.Drawing.Point(935, 400);
            this.lbl_FOD_LaneImage4.Name = "lbl_FOD_LaneImage4";
            this.lbl_FOD_LaneImage4.Size = new System.Drawing.Size(81, 20);
            this.lbl_FOD_LaneImage4.TabIndex = 52;
            this.lbl_FOD_LaneImage4.TabStop = false;
            this.lbl_FOD_LaneImage4.Text = "`Sensor 4";
            this.lbl_FOD_LaneImage4.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            //
            // lbl_FOD_LaneImage5
            this.lbl_FOD_LaneImage5._AutoAdjustFontSize = false;
            this.lbl_FOD_LaneImage5._LineSkip_em = 0.1F;
            this.lbl_FOD_LaneImage5.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_FOD_LaneImage5.Location = new System.Drawing.Point(935, 400);
            this.lbl_FOD_LaneImage5.Name = "lbl_FOD_LaneImage5";
            this.lbl_FOD_LaneImage5.Size = new System.Drawing.Size(81, 20);
            this.lbl_FOD_LaneImage5.TabIndex = 52;
            this.lbl_FOD_LaneImage5.TabStop = false;
            this.lbl_FOD_LaneImage5.Text = "`Sensor 5";
            this.lbl_FOD_LaneImage5.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            //
            // lbl_FOD_LaneImage6
            //
            this.lbl_FOD_LaneImage6._AutoAdjustFontSize = false;
            this.lbl_FOD_LaneImage6._LineSkip_em = 0.1F;
            this.lbl_FOD_LaneImage6.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_FOD_LaneImage6.Location = new System.Drawing.Point(935, 400);
            this.lbl_FOD_LaneImage6.Name = "lbl_FOD_LaneImage6";
            this.lbl_FOD_LaneImage6.Size = new System.Drawing.Size(81, 20);
            this.lbl_FOD_LaneImage6.TabIndex = 52;
            this.lbl_FOD_LaneImage6.TabStop = false;
            this.lbl_FOD_LaneImage6.Text = "`Sensor 6";
            this.lbl_FOD_LaneImage6.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            //
            // lbl_FOD_LaneImage7
            //
            this.lbl_FOD_LaneImage7._AutoAdjustFontSize = false;
            this.lbl_FOD_LaneImage7._LineSkip_em = 0.1F;
            this.lbl_FOD_LaneImage7.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_FOD_LaneImage7.Location = new System.Drawing.Point(935, 400);
            this.lbl_FOD_LaneImage7.Name = "lbl_FOD_LaneImage7";
            this.lbl_FOD_LaneImage7.Size = new System.Drawing.Size(81, 20);
            this.lbl_FOD_LaneImage7.TabIndex = 52;
            this.lbl_FOD_LaneImage7.TabStop = false;
            this.lbl_FOD_LaneImage7.Text = "`Sensor 7";
            this.lbl_FOD_LaneImage7.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            //
            // lbl_FOD_LaneImage8
            //
            this.lbl_FOD_LaneImage8._AutoAdjustFontSize = false;
            this.lbl_FOD_LaneImage8._LineSkip_em = 0.1F;
            this.lbl_FOD_LaneImage8.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_FOD_LaneImage8.Location = new System.Drawing.Point(935, 400);
            this.lbl_FOD_LaneImage8.Name = "lbl_FOD_LaneImage8";
            this.lbl_FOD_LaneImage8.Size = new System.Drawing.Size(81, 20);
            this.lbl_FOD_LaneImage8.TabIndex = 52;
            this.lbl_FOD_LaneImage8.TabStop = false;
            this.lbl_FOD_LaneImage8.Text = "`Sensor 8";
            this.lbl_FOD_LaneImage8.TextAlign = System.Drawing.ContentAlignment.TopLeft;
        }
    }
}
