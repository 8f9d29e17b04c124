/*
 * Handles the freeze-on-defect (FOD) screen and the single-sensor chart menus for the lane form.
 * FOD settings move between LaneConfiguration and the form's _FOD_ fields: Load copies them in,
 * the two setup dialogs edit them, and Save writes them back before UpdateFreezeonDefectSettings
 * is applied. Lock, unlock and manual-lock buttons send commands through ImageCommands, either to
 * one sensor, to every sensor, or to one lane via ProcessLaneLock, depending on the part-or-sensor
 * mode. The chart and SPC handlers send each menu choice to m_Graphs or m_SPC based on the
 * selected single-sensor page, and the SPC handlers save the choice right away.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Microsoft.Win32;
using Selmerix.Localization;

using InspectionManagerLib;
using PopupDialogLib;
using PopupDialogLib.PCommonControls;
using RemoteClassLib;

using OverviewControlsLib;
using LaneConfigurationLib;
using Misc;
using Misc.Exceptions;
using Misc.Intellispec;
using ModelViewLib;

namespace Lane_GUI {
    public partial class frmLane : Form, IView, IBackground, ISharedCaller, ILaneGUI {

        #region HOW FULL PLATE IS USED IN FOD MODE

        /// <summary>
        /// sensorNumber is 1-based and indexes SensorConfiguration at sensorNumber - 1. When the
        /// sensor's MuxedCameraConfiguration is above zero, the panel, picture box and label are
        /// laid out and false is returned; otherwise nothing is moved and true is returned.
        /// Example: a 1280x960 sensor gives AspectRatio 1.333, which is landscape, so height is
        /// 280, panel width is (int)373.33 = 373, and the picture box is 353x260.
        /// </summary>
        private static bool NotMuxedCamera(int sensorNumber,FullyPaintlessPanel panel_FOD,PopupDialogLib.PaintlessImagePanel pb_FOD, PTransLabelV2 lbl_FOD) {
            float AspectRatio = (float)LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorNumber - 1].DataWidth / (float)LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorNumber - 1].DataHeight;
            // A ratio of exactly 1 counts as portrait, so square sensors get the 700-pixel height.
            bool LandScape = AspectRatio > 1 ? true : false;

            int TotalHight = LandScape ? 280 : 700;

            if ( LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorNumber - 1].MuxedCameraConfiguration > 0 ) {
                // Only sensors 1 and 2 have a placement. Any other muxed sensor still returns
                // false, but its controls keep their current positions.
                switch (sensorNumber) {
                    case 1:
                        panel_FOD.Location = new Point(0,0);
                        panel_FOD.Size = new Size((int)(TotalHight * AspectRatio), TotalHight);
                        pb_FOD.Location = new Point(_AllSensorsView_COUNT, _AllSensorsView_COUNT);
                        pb_FOD.Size = new Size((int)(TotalHight * AspectRatio - 20), (TotalHight - 20));
                        // The label sits 20 pixels to the right of the panel and 45 pixels above
                        // its bottom edge. For the 373x280 example this puts it at (393, 235).
                        lbl_FOD.Location = new Point(panel_FOD.Location.X + panel_FOD.Size.Width + 20, panel_FOD.Location.Y + panel_FOD.Size.Height - 45);
                        break;
                    case 2:
                        // The second sensor's panel starts at x = 840, so in the 373-wide example
                        // its label lands at x = 1233.
                        panel_FOD.Location = new Point(840, 0);
                        panel_FOD.Size = new Size((int)(TotalHight * AspectRatio), TotalHight);
                        pb_FOD.Location = new Point(_AllSensorsView_COUNT, _AllSensorsView_COUNT);
                        pb_FOD.Size = new Size((int)(TotalHight * AspectRatio - 20), (TotalHight - 20));
                        lbl_FOD.Location = new Point(panel_FOD.Location.X + panel_FOD.Size.Width + 20, panel_FOD.Location.Y + panel_FOD.Size.Height - 45);
                        break;
                }
                return false;
            }
            return true;
        }
        #endregion ... HOW FULL PLATE IS USED IN FOD MODE
        /// <summary>
        /// Places the lane-level FOD buttons and labels relative to the bottom of the tab page.
        /// They are positioned before FOD_Setup_LaneImages and FOD_Setup_LaneLabels run. Example: a
        /// page height of 600 puts the lock buttons at y = 510 and the setup button at y = 520.
        /// </summary>
        private void FOD_MoveLaneViewControls() {
            int Height = ((Control)tp_LaneFreezeOnDefect).Size.Height;
            int LanesImagesX = 25;
            int SetupPushButtonX = 600;
            int LockedPushButtonX = 750;
            int LockedFreeTimeTextX = 875;
            int BottomRow1 = 90;
            int BottomRow2 = 80;
            // BottomRow1 (90) is larger than BottomRow2 (80), so the lock buttons start 10 pixels
            // higher than the setup button.
            int ManualLockTop = Height - BottomRow1;
            int ManualLockTopText = Height - BottomRow2;
            // The freeze-mode label goes 5 pixels below the setup button. Because this uses the
            // button's current height, resizing the button moves the label too.
            int LockedTop = Height - BottomRow2 + ( ((Control)pb_FOD_LaneSetup).Size.Height + 5 );
            int LockedTopText = Height - BottomRow1 + (((Control)pb_FOD_LaneLockedState).Size.Height + 5);
            int MLockedTopText = Height - BottomRow1 + (((Control)pb_FOD_LaneManualLock).Size.Height + 5);
            // The release-time text is centred vertically on the locked-state button by adding
            // half that button's height to the button row.
            int PBTimedTop = Height - BottomRow1 + ((Control)pb_FOD_LaneLockedState).Size.Height / 2;

            ((Control)pb_FOD_LaneSetup).Location = new Point(LanesImagesX, ManualLockTopText);
            lbl_FOD_LaneFreezeMode.Location = new Point(LanesImagesX, LockedTop);

            ((Control)pb_FOD_LaneManualLock).Location = new Point(SetupPushButtonX, ManualLockTop);
            lbl_FOD_LaneManualLock.Location = new Point(SetupPushButtonX, MLockedTopText);
            
            ((Control)pb_FOD_LaneLockedState).Location = new Point(LockedPushButtonX, ManualLockTop);
            lbl_FOD_LaneLockedState.Location = new Point(LockedPushButtonX, LockedTopText);

            lbl_FOD_LaneLockedReleaseTime.Location = new Point(LockedFreeTimeTextX, PBTimedTop);

            FOD_Setup_LaneImages();
            FOD_Setup_LaneLabels();
        }
        /// <summary>
        /// Toggles the sensor-level FOD controls as a group. The settings caption is localised
        /// again on every call, so showing and hiding always leave it current.
        /// </summary>
        private void ShowSensor_FOD_Controls(bool Show) {
            ((Control)pb_FOD_Setup).Text = GetText("@Settings");
            ((Control)pb_FOD_Setup).Visible = Show;
            ((Control)lbl_FOD_ClickOnInspection).Visible = Show;
            ((Control)lbl_FOD_FreezeMode).Visible = Show;
            ((Control)lbl_FOD_LockedState).Visible = Show;
            ((Control)lbl_FOD_ManualLock).Visible = Show;
            ((Control)lbl_FOD_LockedReleaseTime).Visible = Show;
            ((Control)pb_FOD_LockedState).Visible = Show;
            ((Control)pb_FOD_ManualLock).Visible = Show;
            // Attaching or detaching FOD depends on whether these controls are shown.
            // FOD_AttachIfActive and FOD_DetachIfNotActive decide the rest.
            if (Show) {
                FOD_AttachIfActive();
            }
            else {
                FOD_DetachIfNotActive();
            }
        }
        /// <summary>
        /// Shows or hides the lane-level FOD controls. When showing, it also fixes the captions and
        /// z-order so the per-lane buttons are drawn above the lane images.
        /// </summary>
        private void ShowSensor_FOD_LaneControls(bool Show) {
            if (Show) {
                // In Part mode the manual-lock caption is "Hold Image". In every other mode it is
                // "Hold Part".
                string manualLockText = _FOD_LanePartOrSensorMode == RemoteClassLib.ImageCommands.FOD_PartOrSensorMode.Part ? GetText("@Hold Image") : GetText("@Hold Part"); 
                lbl_FOD_LaneManualLock.Text = manualLockText;
                ((Control)pb_FOD_LaneSetup).Text = GetText("@Settings");
            }
            ((Control)lbl_FOD_LaneFreezeMode).Visible = Show;

            ((Control)lbl_FOD_LaneLockedState).Visible = Show;
            ((Control)lbl_FOD_LaneLockedReleaseTime).Visible = Show;
            ((Control)lbl_FOD_LaneManualLock).Visible = Show;

            ((Control)pb_FOD_LaneLockedState).Visible = Show;
            ((Control)pb_FOD_LaneManualLock).Visible = Show;
            ((Control)pb_FOD_LaneSetup).Visible      = Show;

            if (Show) {
                // Called after the blanket visibility above, so per-lane lock and timer buttons
                // are shown only where FOD_ShowLaneControls allows it.
                FOD_ShowLaneControls();
                ((Control)pb_FOD_LaneSetup).BringToFront();
                // Each BringToFront places its control above the previous one. Raising the images
                // after the setup button leaves the images above it.
                Control[] ctrls = { pb_FOD_LaneImage1,  pb_FOD_LaneImage2,  pb_FOD_LaneImage3,  pb_FOD_LaneImage4, 
										   pb_FOD_LaneImage5,  pb_FOD_LaneImage6,  pb_FOD_LaneImage7,  pb_FOD_LaneImage8 };
                foreach (Control ctrl in ctrls) { ctrl.BringToFront(); }

                // The per-lane buttons are raised last so they sit on top of the lane images. This
                // happens only in Part mode, which is the only mode where FOD_ShowLaneControls
                // makes them visible.
                if (_FOD_LanePartOrSensorMode == RemoteClassLib.ImageCommands.FOD_PartOrSensorMode.Part) {
                    Control[] ctrls2 = { pbut_FOD_LaneLock1, pbut_FOD_LaneManualLock1, pbut_FOD_LaneLockTimer1,
                                               pbut_FOD_LaneLock2, pbut_FOD_LaneManualLock2, pbut_FOD_LaneLockTimer2,
                                               pbut_FOD_LaneLock3, pbut_FOD_LaneManualLock3, pbut_FOD_LaneLockTimer3,
                                               pbut_FOD_LaneLock4, pbut_FOD_LaneManualLock4, pbut_FOD_LaneLockTimer4,
                                               pbut_FOD_LaneLock5, pbut_FOD_LaneManualLock5, pbut_FOD_LaneLockTimer5,
                                               pbut_FOD_LaneLock6, pbut_FOD_LaneManualLock6, pbut_FOD_LaneLockTimer6,
                                               pbut_FOD_LaneLock7, pbut_FOD_LaneManualLock7, pbut_FOD_LaneLockTimer7,
                                               pbut_FOD_LaneLock8, pbut_FOD_LaneManualLock8, pbut_FOD_LaneLockTimer8 };
                    foreach (Control ctrl in ctrls2) { ctrl.BringToFront(); }
                }
            }

            if (Show) {
                FOD_AttachIfActive();
            }
            else {
                FOD_DetachIfNotActive();
            }
        }
        /// <summary>
        /// Works out which of the eight per-lane button sets to show from the freeze mode, the
        /// part-or-sensor mode and the lane shown as the large image.
        /// </summary>
        private void FOD_ShowLaneControls() {
            ((Control)pb_FOD_LaneLockedState).Visible = true; ((Control)lbl_FOD_LaneLockedState).Visible = true;
            ((Control)lbl_FOD_LaneLockedReleaseTime).Visible = true; ((Control)lbl_FOD_LaneManualLock).Visible = true;
            ((Control)pb_FOD_LaneManualLock).Visible = true;

            // The lock state is shown only for the Reset_OnInspection and Reset_OnDefectLoad
            // freeze modes.
            bool ShowLockState = ((_FOD_FreezeMode == ImageCommands.FOD_FreezeMode.Reset_OnInspection) || (_FOD_FreezeMode == ImageCommands.FOD_FreezeMode.Reset_OnDefectLoad));
            // Timer buttons need both Part mode and one of those two freeze modes. Outside Part
            // mode they are always hidden.
            bool ShowLockTimed = (_FOD_LanePartOrSensorMode == ImageCommands.FOD_PartOrSensorMode.Part) ? ShowLockState : false;

            Button[] pMnL = { pbut_FOD_LaneManualLock1, pbut_FOD_LaneManualLock2, pbut_FOD_LaneManualLock3, pbut_FOD_LaneManualLock4, pbut_FOD_LaneManualLock5, pbut_FOD_LaneManualLock6, pbut_FOD_LaneManualLock7, pbut_FOD_LaneManualLock8 };
            Button[] pLock = { pbut_FOD_LaneLock1, pbut_FOD_LaneLock2, pbut_FOD_LaneLock3, pbut_FOD_LaneLock4, pbut_FOD_LaneLock5, pbut_FOD_LaneLock6, pbut_FOD_LaneLock7, pbut_FOD_LaneLock8 };
            Button[] pTimer = { pbut_FOD_LaneLockTimer1, pbut_FOD_LaneLockTimer2, pbut_FOD_LaneLockTimer3, pbut_FOD_LaneLockTimer4, pbut_FOD_LaneLockTimer5, pbut_FOD_LaneLockTimer6, pbut_FOD_LaneLockTimer7, pbut_FOD_LaneLockTimer8 };
            // The three arrays run in the same lane order, so sndx selects matching buttons for
            // lanes 1 to 8.
            for (int sndx = 0; sndx < 8; sndx++) {
                // The lane shown as the large image gets no buttons. Example: in Part mode with
                // _FOD_LaneSelectedLargeImage = 2, lanes at indexes 0, 1 and 3 to 7 show them. A
                // value outside 0 to 7 shows all eight.
                bool Show = (_FOD_LanePartOrSensorMode == ImageCommands.FOD_PartOrSensorMode.Part && (_FOD_LaneSelectedLargeImage != sndx));
                pMnL[sndx].Visible = Show;
                pLock[sndx].Visible = Show;
                pTimer[sndx].Visible = Show && ShowLockTimed;
            }
            if (!(_FOD_LanePartOrSensorMode == ImageCommands.FOD_PartOrSensorMode.Part)) {
                // Reposition from PartsLayout back to SensorLayout because Cycle is locked as sensor
                m_FOD.ImageWindowsRelocated();
            }
        }
        /// <summary>
        /// Copies seven FOD settings from the configuration into the form's fields, which the
        /// dialogs and button handlers then read and change.
        /// </summary>
        private void LoadFreezeOnDefectSettings() {
            LaneConfiguration lc = LaneConfigurationLib.LaneConfiguration.Instance();
            _FOD_FreezeMode = lc.FreezeOnDefect_FreezeMode;
            _FOD_GraphicsMode = lc.FreezeOnDefect_GraphicsMode;
            _FOD_TimedRelease = lc.FreezeOnDefect_TimedRelease;
            _FOD_LanePartOrSensorMode = lc.FreezeOnDefect_PartOrSensorMode;
            _FOD_HideEmptyPockets = lc.FreezeOnDefect_HideEmptyPockets;
            _FOD_LockOnEmptyPockets = lc.FreezeOnDefect_LockOnEmptyPockets;
            _FOD_LaneAutoSwapImages = lc.FreezeOnDefect_AutoSwapImages;

        }
        /// <summary>
        /// Tells Save and Update whether the change came from the sensor dialog or the lane dialog.
        /// </summary>
        internal enum FODFrom { FODF_Sensor, FODF_Lane }
        /// <summary>
        /// Writes the FOD fields back to the configuration and saves it. The part-or-sensor mode is
        /// written on both paths; on the sensor path it keeps the value the field already holds.
        /// </summary>
        private void SaveFreezeOnDefectSettings(FODFrom From) {
            LaneConfiguration lc = LaneConfigurationLib.LaneConfiguration.Instance();
            lc.FreezeOnDefect_FreezeMode = _FOD_FreezeMode;
            lc.FreezeOnDefect_GraphicsMode = _FOD_GraphicsMode;
            lc.FreezeOnDefect_TimedRelease = _FOD_TimedRelease;
            lc.FreezeOnDefect_PartOrSensorMode = _FOD_LanePartOrSensorMode;
            lc.FreezeOnDefect_HideEmptyPockets = _FOD_HideEmptyPockets;
            lc.FreezeOnDefect_LockOnEmptyPockets = _FOD_LockOnEmptyPockets;
            // Auto swap is written only when From is FODF_Lane.
            if (From == FODFrom.FODF_Lane) { lc.FreezeOnDefect_AutoSwapImages = _FOD_LaneAutoSwapImages; }
            lc.Save();
        }
        /// <summary>
        /// Sends a manual unlock for the sensor now shown. A negative m_ndxDisplayedSensor means no
        /// sensor is shown, so no command is sent.
        /// </summary>
        private void Event_pb_FOD_LockedState_ButtonPressed(object sender, EventArgs e) {
            try {
                if (m_ndxDisplayedSensor >= 0) {
                    ImageCommands.Instance().FreezeOnDefectManualUnlock(m_ndxDisplayedSensor);
                }
                // If the locked-state button is now Up, the manual-lock button is also set to Up
                // so the two buttons match.
                if (pb_FOD_LockedState._ButtonState == PButton.ButtonState.Up) { pb_FOD_ManualLock._ButtonState = PButton.ButtonState.Up; }
            }
            catch (Exception Ex) { if (DefaultExceptionHandler.Handle(Ex)) { throw; } }
        }
        /// <summary>
        /// Manually locks the displayed sensor. The button is pushed Down before the command is
        /// sent, and nothing happens when no sensor is displayed.
        /// </summary>
        private void Event_pb_FOD_ManualLock_ButtonPressed(object sender, EventArgs e) {
            try {
                if (m_ndxDisplayedSensor >= 0) {
                    pb_FOD_ManualLock._ButtonState = PButton.ButtonState.Down;
                    ImageCommands.Instance().FreezeOnDefectManualLock(m_ndxDisplayedSensor);
                    // After a manual lock, false is passed to FOD_AreLocksTimeBasedReleased on the
                    // reject-images view.
                    m_RejectImages.FOD_AreLocksTimeBasedReleased(false);
                }
            }
            catch (Exception Ex) { if (DefaultExceptionHandler.Handle(Ex)) { throw; } }
        }
        /// <summary>
        /// The button is set Down whatever the mode. Part mode locks only the lane shown as the
        /// large image; sensor mode locks every sensor.
        /// </summary>
        private void Event_pb_FOD_LaneManualLock_ButtonPressed(object sender, EventArgs e) {
            try {
                pb_FOD_LaneManualLock._ButtonState = PButton.ButtonState.Down;
                if (_FOD_LanePartOrSensorMode == ImageCommands.FOD_PartOrSensorMode.Part) {
                    ProcessLaneLock(_FOD_LaneSelectedLargeImage, true);
                }
                else {
                    int CamCount = LaneConfiguration.Instance().NumberOfSensors;
                    // Sensor indexes here are 0-based, from 0 to NumberOfSensors - 1. With zero
                    // sensors no command is sent.
                    for (int CamIndex = 0; CamIndex < CamCount; CamIndex++) {
                        ImageCommands.Instance().FreezeOnDefectManualLock(CamIndex);
                    }
                }
                m_RejectImages.FOD_AreLocksTimeBasedReleased(false);
            }
            catch (Exception Ex) { if (DefaultExceptionHandler.Handle(Ex)) { throw; } }
        }
        /// <summary>
        /// Opens the setup dialog in sensor scope, seeded with the current FOD fields. The fields
        /// change only when the dialog returns OK or Yes; any other result discards the edits, and
        /// the dialog is disposed either way.
        /// </summary>
        private void Event_pb_FOD_Setup_ButtonPressed(object sender, EventArgs e) {
            try {
                LaneConfiguration Cfg = LaneConfigurationLib.LaneConfiguration.Instance();
                using (frm_FOD_Setup dialog = new frm_FOD_Setup(ImageCommands.FOD_LaneOrSensor.Sensor)) {
                    dialog._SelectedMachinePart = _FOD_SelectedMPIndex;
                    dialog._SelectedMachinePartValue = _FOD_SelectedMPValue;

                    dialog._FreezeMode = _FOD_FreezeMode;
                    dialog._TimedRelease = _FOD_TimedRelease;
                    dialog._GraphicsMode = _FOD_GraphicsMode;
                    dialog._HideEmptyPockets = _FOD_HideEmptyPockets;
                    dialog._LockOnEmptyPockets = _FOD_LockOnEmptyPockets;
                    dialog._LanePartOrSensorMode = _FOD_LanePartOrSensorMode;
                    // Auto-switch is seeded from the saved configuration rather than
                    // _FOD_LaneAutoSwapImages, and on this path it is not read back afterwards.
                    dialog._AutoSwitchDisplay = Cfg.FreezeOnDefect_AutoSwapImages;
                    DialogResult Result = dialog.ShowDialog(this);
                    if (Result == DialogResult.OK || Result == DialogResult.Yes) {
                        // Only the machine part, freeze mode, timed release, graphics mode and the
                        // two empty-pocket options are read back in sensor scope.
                        _FOD_SelectedMPIndex = dialog._SelectedMachinePart;
                        _FOD_SelectedMPValue = dialog._SelectedMachinePartValue;

                        _FOD_FreezeMode = dialog._FreezeMode;
                        _FOD_TimedRelease = dialog._TimedRelease;
                        _FOD_GraphicsMode = dialog._GraphicsMode;
                        _FOD_HideEmptyPockets = dialog._HideEmptyPockets;
                        _FOD_LockOnEmptyPockets = dialog._LockOnEmptyPockets;
                        SaveFreezeOnDefectSettings(FODFrom.FODF_Sensor); // Does not set FOD_PartOrSensor, which is not shown for individual sensor mode
                        // The configuration is saved before the update is applied, so both work
                        // from the same values.
                        UpdateFreezeonDefectSettings(FODFrom.FODF_Sensor);
                    }
                }
            }
            catch (Exception Ex) { if (DefaultExceptionHandler.Handle(Ex)) { throw; } }
        }
        /// <summary>
        /// Returns true if any configured sensor has MuxedCameraConfiguration above zero. Every
        /// sensor is checked, with no early exit. Example: values 0, 2, 0 give true, and zero
        /// sensors give false.
        /// </summary>
        private static bool AnyMuxedSensors() {
            bool AnyMuxed = false;
            for (int i = 0; i < LaneConfiguration.Instance().NumberOfSensors; i++) {
                if (LaneConfiguration.Instance().SensorConfiguration[i].MuxedCameraConfiguration > 0) { AnyMuxed = true; }
            }
            return AnyMuxed;
        }
        /// <summary>
        /// Opens the setup dialog in lane scope. Unlike sensor scope, it also reads back the
        /// part-or-sensor mode and the auto-switch setting.
        /// </summary>
        private void Event_pb_FOD_LaneSetup_ButtonPressed(object sender, EventArgs e) {
            try {
                LaneConfiguration Cfg = LaneConfigurationLib.LaneConfiguration.Instance();
                using (frm_FOD_Setup dialog = new frm_FOD_Setup(ImageCommands.FOD_LaneOrSensor.Lane)) {
                    dialog._SelectedMachinePart = _FOD_SelectedMPIndex;
                    dialog._SelectedMachinePartValue = _FOD_SelectedMPValue;

                    dialog._FreezeMode = _FOD_FreezeMode;
                    dialog._TimedRelease = _FOD_TimedRelease;
                    dialog._GraphicsMode = _FOD_GraphicsMode;
                    dialog._LanePartOrSensorMode = _FOD_LanePartOrSensorMode;
                    dialog._AutoSwitchDisplay = Cfg.FreezeOnDefect_AutoSwapImages;
                    dialog._HideEmptyPockets = _FOD_HideEmptyPockets;
                    dialog._LockOnEmptyPockets = _FOD_LockOnEmptyPockets;
                    DialogResult Result = dialog.ShowDialog(this);
                    if (Result == DialogResult.OK || Result == DialogResult.Yes) {
                        _FOD_SelectedMPIndex = dialog._SelectedMachinePart;
                        _FOD_SelectedMPValue = dialog._SelectedMachinePartValue;

                        _FOD_FreezeMode = dialog._FreezeMode;
                        _FOD_TimedRelease = dialog._TimedRelease;
                        _FOD_GraphicsMode = dialog._GraphicsMode;
                        _FOD_LanePartOrSensorMode = dialog._LanePartOrSensorMode;
                        _FOD_LaneAutoSwapImages = dialog._AutoSwitchDisplay;
                        _FOD_HideEmptyPockets = dialog._HideEmptyPockets;
                        _FOD_LockOnEmptyPockets = dialog._LockOnEmptyPockets;

                        // The FODF_Lane path also saves the auto-swap setting.
                        SaveFreezeOnDefectSettings(FODFrom.FODF_Lane);
                        UpdateFreezeonDefectSettings(FODFrom.FODF_Lane);
                        // Reapplied because a mode change alters the manual-lock caption and which
                        // per-lane buttons are visible and raised.
                        ShowSensor_FOD_LaneControls(true);
                    }
                }
            }
            catch (Exception Ex) { if (DefaultExceptionHandler.Handle(Ex)) { throw; } }
        }
        /// <summary>
        /// Mirrors the lane manual lock. Part mode unlocks the selected large-image lane through
        /// ProcessLaneLock with false; sensor mode unlocks every sensor.
        /// </summary>
        private void Event_pb_FOD_LaneLockedState_ButtonPressed(object sender, EventArgs e) {
            try {
                if (_FOD_LanePartOrSensorMode == ImageCommands.FOD_PartOrSensorMode.Part) {
                    ProcessLaneLock(_FOD_LaneSelectedLargeImage, false);
                }
                else {
                    int CamCount = LaneConfiguration.Instance().NumberOfSensors;
                    for (int CamIndex = 0; CamIndex < CamCount; CamIndex++) {
                        ImageCommands.Instance().FreezeOnDefectManualUnlock(CamIndex);
                    }
                    // The manual-lock button is released here only in sensor mode. In Part mode
                    // its state is left as it is.
                    if (pb_FOD_LaneLockedState._ButtonState == PButton.ButtonState.Up) { pb_FOD_LaneManualLock._ButtonState = PButton.ButtonState.Up; }
                }
            }
            catch (Exception Ex) { if (DefaultExceptionHandler.Handle(Ex)) { throw; } }
        }

        /// <summary>
        /// Sends the horizontal-axis choice to the chart on the selected single-sensor page. Pages
        /// not listed ignore it.
        /// </summary>
        private void Event_chartMenuSensorHAxis1_MenuSelected(object sender, EventArgs e) {
            try {
                if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_TrendGraphs) {
                    m_Graphs.ChangeSensorTrendChartHAxis(m_ndxDisplayedSensor);
                }
                else if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_MachineParts) {
                    // The menu position is a normal machine-part index, mapped here to the
                    // configuration's MPJoseIndex. An invalid result changes nothing.
                    Misc.Intellispec.MPJoseIndex mpJoseNdx = LaneConfiguration.Instance().MPJoseIndex((Misc.Intellispec.MPNormalIndex)this.chartMenuSensorHAxis1.SelectedMenuItem);
                    if (mpJoseNdx.IsValid) {
                        pTransLabelMachinePart.Text = LaneConfiguration.Instance().GetMachinePartName(mpJoseNdx);
                        m_Graphs.ChangeSensorCorrelationHAxis(m_ndxDisplayedSensor);
                        m_lastMachinePartSelected = mpJoseNdx;
                        // The correlation value is reset to -1 when the machine part changes. That
                        // reset value goes to the reject images, and the viewer is refreshed with
                        // false.
                        m_lastCorrelationValueSelected = -1;
                        m_RejectImages.SetCorrelation((int)mpJoseNdx, m_lastCorrelationValueSelected);
                        m_RejectImages.UpdateSensorDefectViewer(false);
                    }
                }
                else if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_TimingTrend) {
                    m_Graphs.ChangeSensorTimingHAxis(m_ndxDisplayedSensor);
                }
                else if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_Inspections) {
                    m_Graphs.ChangeSensorInspectionsHAxis(m_ndxDisplayedSensor);
                }
            }
            catch (Exception Ex) { if (DefaultExceptionHandler.Handle(Ex)) { throw; } }
        }
        /// <summary>
        /// Vertical-axis choices apply only to the trend and machine-parts pages.
        /// </summary>
        private void Event_chartMenuSensorVAxis1_MenuSelected(object sender, EventArgs e) {
            try {
                if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_TrendGraphs) {
                    m_Graphs.ChangeSensorTrendChartVAxis(m_ndxDisplayedSensor);
                }
                else if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_MachineParts) {
                    m_Graphs.ChangeSensorCorrelationVAxis(m_ndxDisplayedSensor);
                }
            }
            catch (Exception Ex) { if (DefaultExceptionHandler.Handle(Ex)) { throw; } }
        }
        /// <summary>
        /// Inspection choices apply only to the trend and machine-parts pages.
        /// </summary>
        private void Event_chartMenuSensorInspection1_MenuSelected(object sender, EventArgs e) {
            try {
                if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_TrendGraphs) {
                    m_Graphs.ChangeSensorTrendInspection(m_ndxDisplayedSensor);
                }
                else if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_MachineParts) {
                    m_Graphs.ChangeSensorCorrelationInspection(m_ndxDisplayedSensor);
                }
            }
            catch (Exception Ex) { if (DefaultExceptionHandler.Handle(Ex)) { throw; } }
        }
        /// <summary>
        /// Series choices apply to the trend, machine-parts and timing pages, but not the
        /// inspections page.
        /// </summary>
        private void Event_chartMenuSensorSeries1_MenuSelected(object sender, EventArgs e) {
            try {
                if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_TrendGraphs) {
                    m_Graphs.ChangeSensorTrendChartSeries(m_ndxDisplayedSensor);
                }
                else if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_MachineParts) {
                    m_Graphs.ChangeSensorCorrelationSeries(m_ndxDisplayedSensor);
                }
                else if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_TimingTrend) {
                    m_Graphs.ChangeSensorTimingSeries(m_ndxDisplayedSensor);
                }
            }
            catch (Exception Ex) { if (DefaultExceptionHandler.Handle(Ex)) { throw; } }
        }
        /// <summary>
        /// A right-click on the trend or timing page opens the modal inspection picker for the
        /// displayed sensor. The form is disposed when it closes.
        /// </summary>
        private void Event_chartMenuSensorSeries1_MouseClick(object sender, MouseEventArgs e) {
            try {
                if (e.Button == System.Windows.Forms.MouseButtons.Right) {
                    if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_TrendGraphs
                    || punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_TimingTrend) {
                        using (frmSelectInspectionsForCharts frm = new frmSelectInspectionsForCharts(m_ndxDisplayedSensor)) {
                            ShowModalForm(frm);
                        }
                    }
                }
            }
            catch (Exception Ex) { if (DefaultExceptionHandler.Handle(Ex)) { throw; } }
        }
        /// <summary>
        /// The four axis labels show only when the scroll control is wider than 500 pixels, so a
        /// width of exactly 500 hides them. The chart is then told about the press with the fixed
        /// value 5 and the stored scroll position.
        /// </summary>
        private void Event_graphScrollControlSensor1_ButtonPressed(object sender, EventArgs e) {
            try {
                bool Show = (graphScrollControlSensor1.Width > 500);
                labelSensorHAxis1.Visible = Show;
                labelSensorVAxis1.Visible = Show;
                labelSensorInspection1.Visible = Show;
                labelSensorSeries1.Visible = Show;
                m_Graphs.SensorScrollButtonPressed(5, m_SensorScrollXPosition);
            }
            catch (Exception Ex) { if (DefaultExceptionHandler.Handle(Ex)) { throw; } }
        }
        private void Event_graphScrollControlSensor1_ScrollChart(object sender, EventArgs e) {
            try {
                m_Graphs.ScrollSensorTrendChart();
            }
            catch (Exception Ex) { if (DefaultExceptionHandler.Handle(Ex)) { throw; } }
        }
        /// <summary>
        /// Redraws the chart on the selected page using Format mode. It does nothing on pages not
        /// listed.
        /// </summary>
        private void UpdateSensorGraph() {
            if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_TrendGraphs) {
                m_Graphs.UpdateSensorTrendGraph(m_ndxDisplayedSensor, GraphUpdateMode.Format);
            }
            else if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_MachineParts) {
                m_Graphs.UpdateSensorParetoChart(m_ndxDisplayedSensor, GraphUpdateMode.Format);

                Misc.Intellispec.MPJoseIndex mpJoseNdx = LaneConfiguration.Instance().MPJoseIndex((Misc.Intellispec.MPNormalIndex)this.chartMenuSensorHAxis1.SelectedMenuItem);

                // Unlike the menu handler, this passes the first correlation value,
                // GetCorrelationValue(0), and refreshes the defect viewer with true.
                m_RejectImages.SetCorrelation((int)mpJoseNdx, m_Graphs.GetCorrelationValue(0));
                m_RejectImages.UpdateSensorDefectViewer(true);
                // The label shows the machine-part name, a space, and that same correlation value
                // formatted as a number.
                this.pTransLabelMachinePart.Text = LaneConfiguration.Instance().GetMachinePartName(mpJoseNdx) + TextHelper.Space + Misc.Text.Number.Format(m_Graphs.GetCorrelationValue(0));
            }
            else if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_TimingTrend) {
                m_Graphs.UpdateSensorTimingTrendGraph(m_ndxDisplayedSensor, GraphUpdateMode.Format);
            }
            else if (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_Inspections) {
                m_Graphs.UpdateSensorInspectionsChart(m_ndxDisplayedSensor, GraphUpdateMode.Format);
            }
        }
        /// <summary>
        /// Redraws the SPC chart from the current menus. The out argument replaces
        /// m_SPC1_DataElements, then the series choice is saved.
        /// </summary>
        private void Event_chartMenuSPC1_MenuSelected(object sender, EventArgs e) {
            try {
                m_SPC.UpdateSPCChart(
                    this.graphControlSensor1,
                    this.chartMenuSPCSource1,
                    this.chartMenuSPCType1,
                    this.chartMenuSPCSeries1,
                    this.chartMenuSPCMachinePart1,
                    this.graphScrollControlSPC1,
                    out m_SPC1_DataElements,
                    m_ndxDisplayedSensor,
                    true);

                LaneConfiguration.Instance().SPCSeriesShow1 = this.chartMenuSPCSeries1.SelectedMenuItem;
                LaneConfiguration.Instance().Save();
            }
            catch (Exception Ex) { if (DefaultExceptionHandler.Handle(Ex)) { throw; } }
        }
        private void Event_chartMenuSPCType1_MenuSelected(object sender, EventArgs e) {
            try {
                // The series menu is rebuilt for the new type before the chart is redrawn, so the
                // redraw reads the rebuilt menus.
                m_SPC.RebuildSPCSeriesMenu(
                    this.chartMenuSPCType1,
                    this.chartMenuSPCSeries1,
                    this.labelSPCSeries1,
                    this.chartMenuSPCMachinePart1);

                m_SPC.UpdateSPCChart(
                    this.graphControlSensor1,
                    this.chartMenuSPCSource1,
                    this.chartMenuSPCType1,
                    this.chartMenuSPCSeries1,
                    this.chartMenuSPCMachinePart1,
                    this.graphScrollControlSPC1,
                    out m_SPC1_DataElements,
                    m_ndxDisplayedSensor,
                    true);
                // Only the type is saved here. The series menu may have changed during the
                // rebuild, but its selection is not saved on this path.
                LaneConfiguration.Instance().SPCGraphType1 = this.chartMenuSPCType1.SelectedMenuItem;
                LaneConfiguration.Instance().Save();
            }
            catch (Exception Ex) { if (DefaultExceptionHandler.Handle(Ex)) { throw; } }
        }
        private void Event_chartMenuSPCSeries1_MenuSelected(object sender, EventArgs e) {
            try {
                // The machine-part menu depends on the type and series, so it is rebuilt before
                // the chart is redrawn from it.
                m_SPC.RebuildSPCMachinePartMenu(
                    this.chartMenuSPCType1,
                    this.chartMenuSPCSeries1,
                    this.chartMenuSPCMachinePart1);

                m_SPC.UpdateSPCChart(
                    this.graphControlSensor1,
                    this.chartMenuSPCSource1,
                    this.chartMenuSPCType1,
                    this.chartMenuSPCSeries1,
                    this.chartMenuSPCMachinePart1,
                    this.graphScrollControlSPC1,
                    out m_SPC1_DataElements,
                    m_ndxDisplayedSensor,
                    true);

                // Each series change is saved to the configuration right away.
                LaneConfiguration.Instance().SPCSeriesShow1 = this.chartMenuSPCSeries1.SelectedMenuItem;
                LaneConfiguration.Instance().Save();
            }
            catch (Exception Ex) { if (DefaultExceptionHandler.Handle(Ex)) { throw; } }
        }

    }
}
