/*
 * Holds three parallel sets of eight buttons on the lane form and maps a zero-based sensor index
 * to the matching button from each set. Callers use FOD_GetLaneLockButtons to get the manual-lock,
 * unlock and release-time buttons for one sensor without naming the numbered fields. The numeric
 * suffix of each field is the sensor index plus one.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

using GUIElementsLib;
using LaneConfigurationLib;
using Lane_GUI.Properties;
using MiscLib;
using ModelViewLib;
using PopupDialogLib;
using System.Windows.Forms.DataVisualization.Charting;
using ImageLib;
using DefectDB;
using BackgroundProgressHandling;
using DiscoveryLib;
using File = System.IO.File;
using Environment = System.Environment;
using ThreadTiming;

namespace Lane_GUI
{
	partial class frmLane : ModelViewLib.IView, PopupDialogLib.IBackground, ISharedCaller, Misc.Intellispec.ILaneGUI
	{
        /// <summary>
        /// Sensor index n (0 to 7) pairs with pbut_FOD_LaneLock(n+1). The method hands it back as
        /// btnUnlock.
        /// </summary>
        private Button pbut_FOD_LaneLock1;
        private Button pbut_FOD_LaneLock2;
        private Button pbut_FOD_LaneLock3;
        private Button pbut_FOD_LaneLock4;
        private Button pbut_FOD_LaneLock5;
        private Button pbut_FOD_LaneLock6;
        private Button pbut_FOD_LaneLock7;
        private Button pbut_FOD_LaneLock8;

        /// <summary>
        /// Sensor index n pairs with pbut_FOD_LaneManualLock(n+1). The method hands it back as
        /// btnManualLock.
        /// </summary>
        private Button pbut_FOD_LaneManualLock1;
        private Button pbut_FOD_LaneManualLock2;
        private Button pbut_FOD_LaneManualLock3;
        private Button pbut_FOD_LaneManualLock4;
        private Button pbut_FOD_LaneManualLock5;
        private Button pbut_FOD_LaneManualLock6;
        private Button pbut_FOD_LaneManualLock7;
        private Button pbut_FOD_LaneManualLock8;

        /// <summary>
        /// Sensor index n pairs with pbut_FOD_LaneLockTimer(n+1). The method hands it back as
        /// btnReleaseTime.
        /// </summary>
        private Button pbut_FOD_LaneLockTimer1;
        private Button pbut_FOD_LaneLockTimer2;
        private Button pbut_FOD_LaneLockTimer3;
        private Button pbut_FOD_LaneLockTimer4;
        private Button pbut_FOD_LaneLockTimer5;
        private Button pbut_FOD_LaneLockTimer6;
        private Button pbut_FOD_LaneLockTimer7;
        private Button pbut_FOD_LaneLockTimer8;
        /// <summary>
        /// Returns, through its out parameters, the field references held at call time, so a field
        /// that is still null comes back as null. The three buttons always share the same suffix.
        /// </summary>
        private void FOD_GetLaneLockButtons(int ndxSensor, out Button btnManualLock, out Button btnUnlock, out Button btnReleaseTime)
        {
            // Each case sets all three out parameters, which C# requires before the method
            // returns.
            switch (ndxSensor)
            {
                // Any index outside 0 to 7, such as -1 or 8, falls through to default and gets
                // sensor 1's buttons instead of raising an error.
                case 0:
                default:
                    btnManualLock = pbut_FOD_LaneManualLock1;
                    btnUnlock = pbut_FOD_LaneLock1;
                    btnReleaseTime = pbut_FOD_LaneLockTimer1;
                    break;
                // For example, an index of 1 yields the buttons with suffix 2.
                case 1:
                    btnManualLock = pbut_FOD_LaneManualLock2;
                    btnUnlock = pbut_FOD_LaneLock2;
                    btnReleaseTime = pbut_FOD_LaneLockTimer2;
                    break;
                case 2:
                    btnManualLock = pbut_FOD_LaneManualLock3;
                    btnUnlock = pbut_FOD_LaneLock3;
                    btnReleaseTime = pbut_FOD_LaneLockTimer3;
                    break;
                case 3:
                    btnManualLock = pbut_FOD_LaneManualLock4;
                    btnUnlock = pbut_FOD_LaneLock4;
                    btnReleaseTime = pbut_FOD_LaneLockTimer4;
                    break;
                case 4:
                    btnManualLock = pbut_FOD_LaneManualLock5;
                    btnUnlock = pbut_FOD_LaneLock5;
                    btnReleaseTime = pbut_FOD_LaneLockTimer5;
                    break;
                case 5:
                    btnManualLock = pbut_FOD_LaneManualLock6;
                    btnUnlock = pbut_FOD_LaneLock6;
                    btnReleaseTime = pbut_FOD_LaneLockTimer6;
                    break;
                case 6:
                    btnManualLock = pbut_FOD_LaneManualLock7;
                    btnUnlock = pbut_FOD_LaneLock7;
                    btnReleaseTime = pbut_FOD_LaneLockTimer7;
                    break;
                // Index 7 is the last of the eight sensors covered. It maps to suffix 8.
                case 7:
                    btnManualLock = pbut_FOD_LaneManualLock8;
                    btnUnlock = pbut_FOD_LaneLock8;
                    btnReleaseTime = pbut_FOD_LaneLockTimer8;
                    break;
            }
        }
	}
}
