using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using PopupDialogLib;
using PopupDialogLib.PCommonControls;
using Misc.Serialization;
using LaneConfigurationLib;
using IntellispecResources;
using NL = System.Environment;
using System.Drawing.Imaging;
using Binding = System.Windows.Forms.Binding;
using Label = System.Windows.Forms.Label;
using TextBox = System.Windows.Forms.TextBox;
using ThreadTiming;
using RemoteClassLib;
using ushort_Type = System.UInt16;
using SharedMemory_OperationGroupsSource = System.Boolean;
using ImageLib;
using InspectionManagerLib;
using Misc;
using Misc.Text;
using String = System.String;
using Selmerix.Localization;
using Microsoft.Win32;
using ChromaPulseLib;

namespace Lane_GUI
{
	public partial class frmLane : Form
	{
        #region Menu Setup

		private void SetMenus()
		{
		    tsmiLaneGraphSort.DropDownItems.Clear();
            tsmiLaneGraphSort.DropDownItems.AddRange(new ToolStripItem[] { tsmiLaneGraphSortParetoAscending, tsmiLaneGraphSortParetoDescending, tsmiLaneGraphSortParetoMaximumError,tsmiLaneGraphSortSequential });
		}

		#endregion

        private void ShowSensorGraphControls(bool Show)
        {
            graphControlSensor1.Visible = Show;
            labelSensorHAxis1.Visible = Show;
            labelSensorVAxis1.Visible = Show;
            labelSensorSeries1.Visible = Show;
            chartMenuSensorHAxis1.Visible = Show;
            chartMenuSensorVAxis1.Visible = Show;
            chartMenuSensorSeries1.Visible = Show;
            if (!Show)
            {
                labelSensorInspection1.Visible = Show;
                chartMenuSensorInspection1.Visible = Show;
            }
        }

        private void ShowSensorSPCControls(bool Show)
        {
            graphControlSensor1.Visible = Show;
            graphControlSensor2.Visible = Show;
            graphControlSensor3.Visible = Show;
            graphControlSensor4.Visible = Show;
            labelSPCSource1.Visible = Show;
            labelSPCType1.Visible = Show;
            labelSPCSeries1.Visible = Show;
            chartMenuSPCSource1.Visible = Show;
            chartMenuSPCType1.Visible = Show;
            chartMenuSPCSeries1.Visible = Show;
            chartMenuSPCMachinePart1.Visible = Show;
            
            labelSPCSource2.Visible = Show;
            labelSPCType2.Visible = Show;
            labelSPCSeries2.Visible = Show;
            chartMenuSPCSource2.Visible = Show;
            chartMenuSPCType2.Visible = Show;
            chartMenuSPCSeries2.Visible = Show;
            chartMenuSPCMachinePart2.Visible = Show;

            labelSPCSource3.Visible = Show;
            labelSPCType3.Visible = Show;
            labelSPCSeries3.Visible = Show;
            chartMenuSPCSource3.Visible = Show;
            chartMenuSPCType3.Visible = Show;
            chartMenuSPCSeries3.Visible = Show;
            chartMenuSPCMachinePart3.Visible = Show;

            labelSPCSource4.Visible = Show;
            labelSPCType4.Visible = Show;
            labelSPCSeries4.Visible = Show;
            chartMenuSPCSource4.Visible = Show;
            chartMenuSPCType4.Visible = Show;
            chartMenuSPCSeries4.Visible = Show;
            chartMenuSPCMachinePart4.Visible = Show;

            if (!Show)
            {
                graphScrollControlSPC1.Visible = false;
                graphScrollControlSPC2.Visible = false;
                graphScrollControlSPC3.Visible = false;
                graphScrollControlSPC4.Visible = false;
            }
        }

        #region FOD methods

        /// <summary>
        /// Fires every "fOD_RefreshDisplay_Timer.Interval" milliseconds
        /// if display of freeze on defect is up
        /// </summary>
        private void FOD_OnDisplayTimerTick()
        {
            if (_FODRefreshSensor)
            {
                if (m_ndxDisplayedSensor >= 0)
                {
                    ImageCommands.Instance().RefreshSensorFreezeOnDefect(m_ndxDisplayedSensor);
                }
                _FODRefreshSensor = false;
            }

            if (_FODRefreshLane)
            {
                ImageCommands.Instance().RefreshLaneFreezeOnDefect();
                _FODRefreshLane = false;
            }

            // Bug 1461 show pin only in Punch Panel / Freeze-On-Defect
            GetAllSensorsViewFromPunchPanelSelectionIndex(punchPanel_AllSensorsView.SelectedIndex);
            if (m_mainView == MainView.AllSensors && GetCurrentAllSensorsView() == AllSensorsViewItem.FreezeOnDefect)
            {
                lbl_FOD_LaneImagePin.Visible = _FOD_IsLaneAutoSwapSuppressed; // controls both displayed images
            }
        }

        /// <summary>
        /// Update display after message from sensor freeze on defect is received
        /// </summary>
        /// <param name="LockInfo"></param>
        private void FOD_UpdateSensor(ImageCommands.FreezeOnDefectLockMessage LockInfo)
        {
            FOD_SaveLastLockMessage(LockInfo);

            if (FOD_DetachIfNotActive())
                return;

            // only update screen if this window is showing
            if (m_mainView != MainView.SingleSensor)
                return;
            
            var isTimed = _FOD_FreezeMode == ImageCommands.FOD_FreezeMode.Timed || _FOD_FreezeMode == ImageCommands.FOD_FreezeMode.Combo;
            m_RejectImages.FOD_AreLocksTimeBasedReleased(isTimed && ! LockInfo.ImageManuallyLocked);

            if (!FOD_IsFODViewActive())
                return;

            FOD_LabelTag tag = lbl_FOD_LockedReleaseTime.Tag as FOD_LabelTag;
            tag.IsTimedRelease = false;
            if (LockInfo.ImageLocked)
            {
                _FODSelectedFromSensor = true;
                pb_FOD_LockedState._ButtonState = PButton.ButtonState.Alternate1; // red
                lbl_FOD_LockedState._ShowText = ShowMode.ShowSelected;
                var isFoodTimedRelease = LockInfo.AutoReleaseTime != -1;
                FOD_SetTimedReleaseTag(lbl_FOD_LockedReleaseTime, isFoodTimedRelease);
                if (isFoodTimedRelease)
                    lbl_FOD_LockedReleaseTime.Text = GetText("@Release in {0} seconds", LockInfo.AutoReleaseTime);
                else if (LockInfo.ImageManuallyLocked)
                    lbl_FOD_LockedReleaseTime.Text = GetText("@Manually Locked");
                else
                    lbl_FOD_LockedReleaseTime.Text = GetText("@Image Automatically Locked");
                DisplayFODImageGraphics(LockInfo.SensorIndex);
            }
            else
            {
                _FODSelectedFromSensor = false;
                pb_FOD_LockedState._ButtonState = PButton.ButtonState.Regular; // black
                pb_FOD_ManualLock._ButtonState = PButton.ButtonState.Regular; // black

                FOD_SetTimedReleaseTag(lbl_FOD_LockedReleaseTime, false);
                lbl_FOD_LockedReleaseTime.Text = GetText("@Unlocked");
                lbl_FOD_LockedState._ShowText = ShowMode.NoShow;
            }
        }

        private static void DisplayFODImageGraphics(int SensorIndex)
        {
        }

        /// <summary>
        /// Set the lock state and the buttons of one lane image
        /// from a freeze on defect lock message
        /// </summary>
        /// <param name="LockInfo"></param>
        private void FOD_SetLaneImageButtons(ImageCommands.FreezeOnDefectLockMessage LockInfo, 
            ref Button HoldButton, ref Button LockButton, ref Button TimerButton)
        {
            if (LockInfo.SensorIndex != -1)
            {
                if (!LockInfo.ImageLocked)
                    _FOD_LaneLockState[(int)LockInfo.SensorIndex] = FODLockState.LS_Unlocked;
                else if (LockInfo.ImageManuallyLocked)
                    _FOD_LaneLockState[(int)LockInfo.SensorIndex] = FODLockState.LS_ManualLocked;
                else
                    _FOD_LaneLockState[(int)LockInfo.SensorIndex] = FODLockState.LS_AutoLocked;
            }

            if (LockInfo.ImageLocked)
            {
                if (LockInfo.AutoReleaseTime != -1)
                {
                    TimerButton.Text = Number.Format(LockInfo.AutoReleaseTime);
                    TimerButton.BackColor = Color.Red;
                    TimerButton.ForeColor = Color.Black;
                    LockButton.BackgroundImage = IconPool.getImage(PoolIcon._30S);
                    HoldButton.BackgroundImage = IconPool.getImage(PoolIcon.FODLargeImage);
                }
                else
                {
                    TimerButton.Text = "";
                    TimerButton.BackColor = Color.Black;
                    if (LockInfo.ImageManuallyLocked)
                    {
                        LockButton.BackgroundImage = IconPool.getImage(PoolIcon._30S);
                        HoldButton.BackgroundImage = IconPool.getImage(PoolIcon.FODLockedRedAlert);
                    }
                    else
                    {
                        LockButton.BackgroundImage = IconPool.getImage(PoolIcon._30S);
                        HoldButton.BackgroundImage = IconPool.getImage(PoolIcon.FODLargeImage);
                    }
                }
            }
            else
            {
                TimerButton.Text = "";
                TimerButton.BackColor = Color.Black;
                LockButton.BackgroundImage = IconPool.getImage(PoolIcon.Blank);
                HoldButton.BackgroundImage = IconPool.getImage(PoolIcon.FODLargeImage);
            }
        }

        private void FOD_UpdateLaneLargeImageButtons(ImageCommands.FreezeOnDefectLockMessage LockInfo)
        {
            if (LockInfo.ImageLocked)
            {
                pb_FOD_LaneLockedState._ButtonState = PButton.ButtonState.Alternate1; // red
                lbl_FOD_LaneLockedState._ShowText = ShowMode.ShowSelected;
                FODLockState lockState = LockInfo.ImageLocked ? LockInfo.ImageManuallyLocked ? 
                    FODLockState.LS_ManualLocked : FODLockState.LS_AutoLocked : FODLockState.LS_Unlocked;
                pb_FOD_LaneManualLock._ButtonState = lockState == FODLockState.LS_ManualLocked ? 
                    PButton.ButtonState.Alternate1 : PButton.ButtonState.Regular;
                var isFoodTimedRelease = LockInfo.AutoReleaseTime != -1;
                FOD_SetTimedReleaseTag(lbl_FOD_LaneLockedReleaseTime, isFoodTimedRelease);
                if (isFoodTimedRelease)
                {
                    string timedRelease = GetText("@Release in {0} seconds", LockInfo.AutoReleaseTime);
                    lbl_FOD_LaneLockedReleaseTime.Text = timedRelease;
                }
                else if (LockInfo.ImageManuallyLocked)
                {
                    lbl_FOD_LaneLockedReleaseTime.Text = GetText("@Manually Locked");
                }
                else
                {
                    lbl_FOD_LaneLockedReleaseTime.Text = GetText("@Image Automatically Locked");
                }
            }
            else
            {
                pb_FOD_LaneLockedState._ButtonState = PButton.ButtonState.Regular; // black
                pb_FOD_LaneManualLock._ButtonState = PButton.ButtonState.Regular; // black
                FOD_SetTimedReleaseTag(lbl_FOD_LaneLockedReleaseTime, false);
                lbl_FOD_LaneLockedReleaseTime.Text = GetText("@Unlocked");
                lbl_FOD_LaneLockedState._ShowText = ShowMode.NoShow;
            }
        }

        /// <summary>
        /// Remember the last freeze on defect lock message of a sensor
        /// </summary>
        /// <param name="LockInfo"></param>
        private void FOD_SaveLastLockMessage(ImageCommands.FreezeOnDefectLockMessage LockInfo)
        {
            var message = LockInfo.LaneOrSensor == ImageCommands.FOD_LaneOrSensor.FOD_Lane ?
                _FOD_LastLaneLockMessage : _FOD_LastSensorLockMessage;
            int index = LockInfo.SensorIndex >= 0 ? LockInfo.SensorIndex : message.Length - 1;
            message[index] = LockInfo;
        }

        private ImageCommands.FreezeOnDefectLockMessage FOD_GetLastLockMessage(FODFrom laneOrSensor, int ndxSensor)
        {
            var messages = (FODFrom.FODF_Lane == laneOrSensor) ? _FOD_LastLaneLockMessage : _FOD_LastSensorLockMessage;
            int index = ndxSensor >= 0 ? ndxSensor : messages.Length - 1;
            return messages[index];
        }

        private bool FOD_HasAnyLockedImage()
        {
            int numberOfSensors = LaneConfiguration.Instance().NumberOfSensors;
            for (var ndxSensor = 0; ndxSensor < numberOfSensors; ++ndxSensor)
            {
                if (FOD_GetLastLockMessage(FODFrom.FODF_Lane, ndxSensor).ImageLocked)
                    return true;
                if (FOD_GetLastLockMessage(FODFrom.FODF_Sensor, ndxSensor).ImageLocked)
                    return true;
            }
            return false;
        }

        private bool FOD_IsFODViewActive()
        {
            if (m_mainView == MainView.SingleSensor)
                return GetCurrentSingleSensorView() == SingleSensorViewItem.FreezeOnDefect;
            return m_mainView == MainView.AllSensors && GetCurrentAllSensorsView() == AllSensorsViewItem.FreezeOnDefect;
        }

        private bool FOD_AttachIfActive()
        {
            if (FOD_IsFODViewActive())
            {
                ImageCommands.Instance().Attach(this);
                return true;
            }
            return false;
        }

        private bool FOD_DetachIfNotActive()
        {
            if (!FOD_IsFODViewActive() && !FOD_HasAnyLockedImage())
            {
                ImageCommands.Instance().Detach(this);
                return true;
            }
            return false;
        }

        private void FOD_UnlockAll()
        {
            int numberOfSensors = LaneConfiguration.Instance().NumberOfSensors;
            for (int ndxSensor = 0; ndxSensor < numberOfSensors; ++ndxSensor)
                ImageCommands.Instance().FreezeOnDefectManualUnlock(ndxSensor);
        }

        /// <summary>
        /// Update display after message from lane freeze on defect is received
        /// </summary>
        /// <param name="LockInfo"></param>
        private void FOD_UpdateLane(ImageCommands.FreezeOnDefectLockMessage LockInfo)
        {
            FOD_SaveLastLockMessage(LockInfo);

            if (FOD_DetachIfNotActive())
                return;

            // only update screen if this window is showing
            if (m_mainView != MainView.AllSensors)
                return;
       
            var isTimed = _FOD_FreezeMode == ImageCommands.FOD_FreezeMode.Timed || _FOD_FreezeMode == ImageCommands.FOD_FreezeMode.Combo;
            m_RejectImages.FOD_AreLocksTimeBasedReleased(isTimed && ! LockInfo.ImageManuallyLocked);
            if (!FOD_IsFODViewActive())
                return;

            if (_FOD_LaneAutoSwapImages && !LockInfo.ImageManuallyLocked && !LockInfo.ProcessingManualLockUnlock && !_FOD_IsLaneAutoSwapSuppressed)
            {
                FOD_ImageSelected(LockInfo.SensorIndex, false);
            }
            if (ImageCommands.FOD_PartOrSensorMode.PartMode == _FOD_LanePartOrSensorMode || 
                LockInfo.SensorIndex == _FOD_LaneSelectedLargeImage)
            {
                FOD_UpdateLaneLargeImageButtons(LockInfo);
                return;
            }

            switch (LockInfo.SensorIndex)
            {
                case 0:
                    FOD_SetLaneImageButtons(LockInfo, ref pbut_FOD_LaneManualLock1, ref pbut_FOD_LaneLock1, ref pbut_FOD_LaneLockTimer1);
                    break;
                case 1:
                    FOD_SetLaneImageButtons(LockInfo, ref pbut_FOD_LaneManualLock2, ref pbut_FOD_LaneLock2, ref pbut_FOD_LaneLockTimer2);
                    break;
                case 2:
                    FOD_SetLaneImageButtons(LockInfo, ref pbut_FOD_LaneManualLock3, ref pbut_FOD_LaneLock3, ref pbut_FOD_LaneLockTimer3);
                    break;
                case 3:
                    FOD_SetLaneImageButtons(LockInfo, ref pbut_FOD_LaneManualLock4, ref pbut_FOD_LaneLock4, ref pbut_FOD_LaneLockTimer4);
                    break;
                case 4:
                    FOD_SetLaneImageButtons(LockInfo, ref pbut_FOD_LaneManualLock5, ref pbut_FOD_LaneLock5, ref pbut_FOD_LaneLockTimer5);
                    break;
                case 5:
                    FOD_SetLaneImageButtons(LockInfo, ref pbut_FOD_LaneManualLock6, ref pbut_FOD_LaneLock6, ref pbut_FOD_LaneLockTimer6);
                    break;
                case 6:
                    FOD_SetLaneImageButtons(LockInfo, ref pbut_FOD_LaneManualLock7, ref pbut_FOD_LaneLock7, ref pbut_FOD_LaneLockTimer7);
                    break;
                case 7:
                    FOD_SetLaneImageButtons(LockInfo, ref pbut_FOD_LaneManualLock8, ref pbut_FOD_LaneLock8, ref pbut_FOD_LaneLockTimer8);
                    break;
            }
        }

        /// <summary>
        /// Note: Display is assumed to be 7 inch
        /// </summary>
        private void FOD_MoveSensorViewControls()
        {
            // move over the images to accommodate the oval arrow pointing at the list of inspections
            var leftOfImage = panel_FOD_SensorImage.Location.X + panel_FOD_SensorImage.Size.Width + _AllSensorsView_COUNT;
            // move over the reject image to accomodate the arrow
            transPanelSensorView.Padding = new Padding(0, 0, 3, 0);
            var rightBoundOfField = lbl_FOD_FreezeMode.Parent.Width - lbl_FOD_FreezeMode.Parent.Padding.Right;
            pb_FOD_Setup.Location = new Point(leftOfImage, panel_FOD_SensorImage.Location.Y + _AllSensorsView_COUNT);
            pb_FOD_LockedState.Location = new Point(leftOfImage, panel_FOD_SensorImage.Location.Y + 180);
            pb_FOD_ManualLock.Location = new Point(leftOfImage, panel_FOD_SensorImage.Location.Y + 300);

            var left = leftOfImage;
            var top = pb_FOD_Setup.Bottom + pb_FOD_Setup.Margin.Bottom + lbl_FOD_FreezeMode.Margin.Top;
            var width = rightBoundOfField - lbl_FOD_FreezeMode.Margin.Right - left;
            var height = pb_FOD_LockedState.Top - pb_FOD_LockedState.Margin.Top - (top + lbl_FOD_FreezeMode.Margin.Bottom);
            lbl_FOD_FreezeMode.Bounds = new Rectangle(left, top, width, height);
            
            left = pb_FOD_LockedState.Right + pb_FOD_LockedState.Margin.Right + lbl_FOD_LockedReleaseTime.Margin.Left;
            top = pb_FOD_LockedState.Top;
            width = rightBoundOfField - lbl_FOD_LockedReleaseTime.Margin.Right - left;
            height = pb_FOD_LockedState.Height;
            lbl_FOD_LockedReleaseTime.Bounds = new Rectangle(left, top, width, height);
            lbl_FOD_LockedReleaseTime.TextAlign = ContentAlignment.MiddleLeft;

            left = pb_FOD_LockedState.Left;
            top = pb_FOD_LockedState.Bottom + pb_FOD_LockedState.Margin.Bottom + lbl_FOD_LockedState.Margin.Top;
            width = rightBoundOfField - lbl_FOD_LockedState.Margin.Right - left;
            height = pb_FOD_ManualLock.Top - pb_FOD_ManualLock.Margin.Top - lbl_FOD_LockedState.Margin.Bottom - ((pb_FOD_LockedState.Bottom + pb_FOD_LockedState.Margin.Bottom + lbl_FOD_LockedState.Margin.Top));
            lbl_FOD_LockedState.Bounds = new Rectangle(left, top, width, height);

            left = pb_FOD_ManualLock.Left;
            top = pb_FOD_ManualLock.Bottom + pb_FOD_ManualLock.Margin.Bottom + lbl_FOD_ManualLock.Margin.Top;
            width = rightBoundOfField - lbl_FOD_ManualLock.Margin.Right - left;
            height = lbl_FOD_LockedState.Height;
            lbl_FOD_ManualLock.Bounds = new Rectangle(left, top, width, height);

            // Now set up Sensor List "Arrow"
            left = 0;
            var right = panel_FOD_ArrowToInspectionList.Parent.Width; // full right
            var bottom = panel_FOD_ArrowToInspectionList.Parent.Height - _AllSensorsView_COUNT;
            var HEIGHT = 100;
            top = bottom - HEIGHT;
            panel_FOD_ArrowToInspectionList.Bounds = new Rectangle(left, top, right, HEIGHT);
            panel_FOD_ArrowToInspectionList.SendToBack();

            // Now set up Sensor List "Arrow Label"
            left = pb_FOD_ManualLock.Left;
            width = rightBoundOfField - lbl_FOD_ManualLock.Margin.Right - left;
            var clickOnRectangleOriginY = panel_FOD_ArrowToInspectionList.Top;
            var clickOnRectangleHeight = lbl_FOD_ClickOnInspection.Height;
            top = clickOnRectangleOriginY - clickOnRectangleHeight;
            lbl_FOD_ClickOnInspection.Bounds = new Rectangle(left, top, width, clickOnRectangleHeight);
        }

        private void FOD_Setup_LaneLabels()
        {
            int numberOfImages = LaneConfiguration.Instance().NumberOfSensors;
            lbl_FOD_LaneFreezeMode.Margin = new Padding(0, 0, 0, 0);
            var left = pb_FOD_LaneSetup.Left;
            var top = pb_FOD_LaneSetup.Bottom + pb_FOD_LaneSetup.Margin.Bottom + lbl_FOD_LaneFreezeMode.Margin.Top;
            var right = pb_FOD_LaneManualLock.Left - pb_FOD_LaneManualLock.Margin.Left - lbl_FOD_LaneFreezeMode.Margin.Right;
            var width = right - left;
            var bottom = lbl_FOD_LaneFreezeMode.Parent.Height - lbl_FOD_LaneFreezeMode.Padding.Bottom - lbl_FOD_LaneFreezeMode.Margin.Bottom;
            var height = bottom - top;
            lbl_FOD_LaneFreezeMode.Bounds = new Rectangle(left, top, width, height);


            lbl_FOD_LaneManualLock.Margin = new Padding(0, 0, 0, 0);
            left = pb_FOD_LaneManualLock.Left;
            top = pb_FOD_LaneManualLock.Bottom + pb_FOD_LaneManualLock.Margin.Bottom + lbl_FOD_LaneManualLock.Margin.Top;
            right = pb_FOD_LaneLockedState.Left - pb_FOD_LaneLockedState.Margin.Left - lbl_FOD_LaneManualLock.Margin.Right;
            width = right - left;
            bottom = lbl_FOD_LaneManualLock.Parent.Height - lbl_FOD_LaneManualLock.Parent.Padding.Bottom - lbl_FOD_LaneManualLock.Margin.Bottom;
            height = bottom - top;
            lbl_FOD_LaneManualLock.Bounds = new Rectangle(left, top, width, height);


            left = pb_FOD_LaneLockedState.Right;
            top = pb_FOD_LaneLockedState.Top;
            width = lbl_FOD_LaneLockedReleaseTime.Parent.Width - left;
            height = pb_FOD_LaneLockedState.Height;
            Rectangle bounds = new Rectangle(left, top, width, height);
            Control[] frames = new Control[] { panel_FOD_LaneImage1, panel_FOD_LaneImage2, panel_FOD_LaneImage3, panel_FOD_LaneImage4, 
                panel_FOD_LaneImage5, panel_FOD_LaneImage6, panel_FOD_LaneImage7, panel_FOD_LaneImage8};
            for (int sensor = 0; sensor < numberOfImages; ++sensor)
            {
                Control label = frames[sensor];
                if (label.Bounds.IntersectsWith(bounds) && label.Left < bounds.Right)
                    bounds.Width = label.Left - bounds.Left;
            }
            lbl_FOD_LaneLockedReleaseTime.Bounds = bounds;

            lbl_FOD_LaneLockedState.Margin = new Padding(0, 0, 0, 0);
            left = pb_FOD_LaneLockedState.Left;
            top = pb_FOD_LaneLockedState.Bottom + pb_FOD_LaneLockedState.Margin.Bottom + lbl_FOD_LaneLockedState.Margin.Top;
            bottom = lbl_FOD_LaneLockedState.Parent.Height - lbl_FOD_LaneLockedState.Parent.Padding.Bottom - lbl_FOD_LaneLockedState.Margin.Bottom;
            height = bottom - top;
            width = lbl_FOD_LaneLockedReleaseTime.Right - left;
            lbl_FOD_LaneLockedState.Bounds = new Rectangle(left, top, width, height);
        }

        private static void FOD_GetLaneImageSeparations(int numberOfImages, out int hSep, out int vSep)
        {
            hSep = _AllSensorsView_COUNT;
            vSep = 35;
            if (numberOfImages == 8)
                vSep = 30;
        }

        private FOD_LabelTag FOD_GetLaneLockTag(int ndxSensor)
        {
            Button uselessHoldButton, uselessLockButton, timerButton;
            FOD_GetLaneLockButtons(ndxSensor, out uselessHoldButton, out uselessLockButton, out timerButton);
            return (FOD_LabelTag)timerButton.Tag;
        }

        #endregion
    }
}
