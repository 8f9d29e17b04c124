/*
 * Lays out the overview form's icon strip and header controls for a 1080-line or 1200-line screen,
 * forwards thumbnail repaints and background-process clicks to each lane's remote object, runs
 * low-memory monitoring, and vets go-online requests from the lane traffic lights. Per-lane state
 * lives in parallel arrays indexed by lane (m_LaneRemoteObject, m_TrafficLights,
 * m_PartProgramControls, m_LaneOnlineState), and CanAccessLane guards most remote calls. A traffic
 * light asks a confirm handler before it switches, and the handler's return value decides whether
 * the light may change state. The plain handler checks the sensors, the part program, X-ray power,
 * rejects, the simulation state and reject timing in that order. The correlation-forwarding
 * handler checks a pair of lanes and switches both itself, so it returns false to the light.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels;
using System.Resources;

using Lane_GUI;
using LaneConfigurationLib;
using DiscoveryLib;
using InspectionManagerLib;
using MiscLib;
using GUIElementsLib;
using UserManagementLib;
using IntellispecResources;
using PopupDialogLib;
using UPSLib;
using PermissionsLib;
using Selmerix;

using Misc.Collections;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;
using Logging;

using Misc;
using OverviewControlsLib;

using Localization = Selmerix.Localization;

using Log = Logging.Log;

namespace System_Overview
{
    public partial class FormSystemOverview : Form, IBackground, ISharedCaller, IBiometricClient, ILoginClient
    {
        /// <summary>
        /// this method configures the main menu icons buttons to strech across the desktop width.
        /// called once on form load.
        /// </summary>
        /// <param name="rectMenuIcons"></param>
        private void ConfigureMenuIconStrip(Rectangle rectMenuIcons)
        {
            // True on every non-1080p screen and on the 6i theme at any height; it picks both the
            // 64 px button size and the large_ icon set, so sizes and images always agree.
            bool is1080_2i = !is1080p || ThemesHelper.Is6i;
            PushButton[] pushButtons = new PushButton[]
            {   
                pushButtonHome, 
                pushButtonAlarms,
                pushButtonConfiguration, 
                pushButtonStar, 
                pushButtonBackupRestore, 
                pushButtonLanguage,
                pushButtonHelp};

            // Seven buttons share the strip's width with equal gaps between them; the first button
            // sits flush with the left edge and the last ends near the right edge.
            int buttonSize = is1080_2i ? 64 : 48;

            float divWidth;

            int width = rectMenuIcons.Width;
            int count = pushButtons.Length;
            // All operands are int, so the gap is found by integer division before it is stored in
            // the float. For example, 1080p gives (450 - 7*48) / 6 = 114 / 6 = 19; 1200-line gives
            // (514 - 448) / 6 = 11; and 6i gives (526 - 448) / 6 = 13.
            divWidth = (width - count * buttonSize) / (count - 1);

            for (int i = 0; i < pushButtons.Length; i++)
            {
                // Each button's left edge is the strip's left plus i times one button-and-gap
                // step. For example, on 1080p button 3 (Star) lands at 12 + 3*(48 + 19) = 213, and
                // the last button at 12 + 6*67 = 414, which ends at 462 = 12 + 450.
                int left = rectMenuIcons.Left + (int)Math.Round(i * (buttonSize + divWidth));
                PushButton pushBtn = pushButtons[i];
                // The icons are drawn at their own size with no stretching, so the bitmap set has
                // to match the button size chosen above.
                pushBtn.BackgroundImageLayout = ImageLayout.None;
                // Every button takes the strip's top and is square, buttonSize on each side.
                pushBtn.Bounds = new Rectangle(left, rectMenuIcons.Top, buttonSize, buttonSize);
            }

            // The two divider pictures are hidden, since the strip's layout puts only the evenly
            // spaced icons in that area.
            transPictureBoxDivider1.Visible = false;
            transPictureBoxDivider2.Visible = false;

            // Each button gets unpressed, pressed and disabled bitmaps from the icon pool, taken
            // from the large_ or big_ family by the same flag. The configuration button is the
            // only one given no disabled image here.
            pushButtonHome.UnpressedImage = (Bitmap)IconPool.GetImage(is1080_2i ? PoolIcon.large_icon_Home : PoolIcon.big_widget_1_Home);
            pushButtonHome.PressedImage = (Bitmap)IconPool.GetImage(is1080_2i ? PoolIcon.large_icon_Home_On : PoolIcon.big_widget_1_Home_On);
            pushButtonHome.DisabledImage = (Bitmap)IconPool.GetImage(is1080_2i ? PoolIcon.large_icon_Home_Over : PoolIcon.big_widget_1_Home_Over);

            pushButtonAlarms.UnpressedImage = (Bitmap)IconPool.GetImage(is1080_2i ? PoolIcon.large_Alarms_Overlay : PoolIcon.big_Alarms_Overlay);
            pushButtonAlarms.PressedImage = (Bitmap)IconPool.GetImage(is1080_2i ? PoolIcon.large_Alarms_Overlay_Pressed : PoolIcon.big_Alarms_Overlay_Pressed);
            pushButtonAlarms.DisabledImage = (Bitmap)IconPool.GetImage(is1080_2i ? PoolIcon.large_Alarms_Overlay_Over : PoolIcon.big_Alarms_Overlay_Over);
            // Besides its three base images, the alarms button gets a second image set through
            // SetImage2, with a rectangle given in fractions rather than pixels.
            pushButtonAlarms.SetImage2(IconPool.GetImage(PoolIcon.big_widget_Alarms), IconPool.GetImage(PoolIcon.big_widget_Alarms_Overlay2),
                IconPool.GetImage(PoolIcon.big_widget_Alarms_Overlay2_Pressed), new RectangleF(0.6f, 0.6f, 0.33f, 0.33f));

            pushButtonConfiguration.UnpressedImage = (Bitmap)IconPool.GetImage(is1080_2i ? PoolIcon.large_ConfigMenu : PoolIcon.big_widget_1_ConfigMenu);
            pushButtonConfiguration.PressedImage = (Bitmap)IconPool.GetImage(is1080_2i ? PoolIcon.large_ConfigMenu_On : PoolIcon.big_widget_1_ConfigMenu_On);

            pushButtonStar.UnpressedImage = (Bitmap)IconPool.GetImage(is1080_2i ? PoolIcon.large_star_calibration : PoolIcon.big_widget_star_calibration);
            pushButtonStar.PressedImage = (Bitmap)IconPool.GetImage(is1080_2i ? PoolIcon.large_star_calibration_on : PoolIcon.big_widget_star_calibration_on);
            pushButtonStar.DisabledImage = (Bitmap)IconPool.GetImage(is1080_2i ? PoolIcon.large_star_calibration_overlay : PoolIcon.big_widget_star_calibration_overlay);

            pushButtonBackupRestore.UnpressedImage = (Bitmap)IconPool.GetImage(is1080_2i ? PoolIcon.large_backup_up : PoolIcon.big_widget_1_Backup_Up);
            pushButtonBackupRestore.PressedImage = (Bitmap)IconPool.GetImage(is1080_2i ? PoolIcon.large_backup_up_on : PoolIcon.big_widget_1_Backup_Up_On);
            pushButtonBackupRestore.DisabledImage = (Bitmap)IconPool.GetImage(is1080_2i ? PoolIcon.large_backup_up_over : PoolIcon.big_widget_1_Backup_Up_Over);

            pushButtonLanguage.UnpressedImage = (Bitmap)IconPool.GetImage(is1080_2i ? PoolIcon.large_language : PoolIcon.big_widget_language);
            pushButtonLanguage.PressedImage = (Bitmap)IconPool.GetImage(is1080_2i ? PoolIcon.large_language_on : PoolIcon.big_widget_language_on);
            pushButtonLanguage.DisabledImage = (Bitmap)IconPool.GetImage(is1080_2i ? PoolIcon.large_language_over : PoolIcon.big_widget_language_over);

            pushButtonHelp.UnpressedImage = (Bitmap)IconPool.GetImage(is1080_2i ? PoolIcon.large_help_icon : PoolIcon.big_widget_help_icon);
            pushButtonHelp.PressedImage = (Bitmap)IconPool.GetImage(is1080_2i ? PoolIcon.large_help_icon_on: PoolIcon.big_widget_help_icon_on);
            pushButtonHelp.DisabledImage = (Bitmap)IconPool.GetImage(is1080_2i ? PoolIcon.large_help_icon_over: PoolIcon.big_widget_help_icon_over);
        }

        /// <summary>
        /// event handler for receiving sys image repaint notitification.
        ///     This updates the bitmap thumbnail on the main diagram, which is a child control.
        /// </summary>
        void Event_LaneSensorImage_ThumbnailRepaintNeeded(object sender, EventArgs e)
        {
            // Finds which lane's system-image control raised the event by comparing references. A
            // sender that matches no lane is ignored.
            try
            {
                // find the control that posted the event.
                for (int iLane = 0; iLane < m_NumberOfLanes; ++iLane)
                {
                    if (m_SystemImageControls[iLane] == sender)
                    {
                        // An inaccessible lane ends the search without a refresh; the break also
                        // stops the loop because only one control can match.
                        if (!CanAccessLane(iLane))
                        {
                            break;
                        }

                        // once we know which control posted the event, trigger the remote lane to repaint the system image.
                        m_LaneRemoteObject[iLane].RefreshSystemThumbnail(m_CurrentSensor[iLane]);

                        break;
                    }
                }
            }
            catch (Exception exc)
            {
                // When the default handler reports true, the exception is rethrown with its stack
                // intact; otherwise it is swallowed and the event ends quietly. Every handler in
                // this class follows this pattern.
                if (DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// respond to a click event on the lane background process image.
        /// </summary>
        void Event_LaneBackgroundProcessStateButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The clicked control's Tag must be a BackgroundProgessTag that carries the lane
                // index; any other Tag throws InvalidCastException, which goes to the default
                // handler.
                BackgroundProgessTag tag = (BackgroundProgessTag)((Control)sender).Tag;

                if (CanAccessLane(tag._LaneIndex))
                    m_LaneRemoteObject[tag._LaneIndex].ShowBackgroundProgressDialog(this.Handle);
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Positions the header controls and sets the form size for a 1080-line or 1200-line
        /// layout, with the 6i theme overriding some positions. It returns through rectMenuIcons
        /// the strip rectangle whose width holds seven icons at the matching size: 450 for 48 px
        /// icons on 1080p, 514 for 64 px on 1200-line, and 526 for 64 px on 6i.
        /// </summary>
        private void AdjustFor1080p(out Rectangle rectMenuIcons)
        {
            rectMenuIcons = is1080p
                ? new Rectangle(12, 6, 450, 48)
                : new Rectangle(12, 6, 514, 64);

            // The 6i check runs after the height choice, so on 6i the strip moves to the right
            // side of the header whatever the height.
            if (ThemesHelper.Is6i)
            {
                rectMenuIcons = new Rectangle(1382, 13, 526, 64);
            }

            // The nested conditional tests 6i first, so the 1080p split applies only to non-6i
            // themes.
            loginControl1.Location =
                ThemesHelper.Is6i ?
                    new Point(1039, 21) : 
                    is1080p ?  
                    new Point(550, 12) :
                    new Point(550, 23);

            // On 6i the login control also gets a larger fixed size and font to fill its position.
            if (ThemesHelper.Is6i)
            {
                loginControl1.Size = new Size(304, 56);
                loginControl1.Font = ProjectFonts.SelmerixDefaultFont20;
            }

            // On 1080p the clock sits in the top header in dark green; on the 1200-line layout it
            // moves to the bottom band near y 1176 in white.
            transLabelDateTime.ForeColor = is1080p
                ? Color.DarkGreen
                : Color.White;
            transLabelDateTime.Location =
                is1080p
                    ? new Point(1600, 36)
                    : new Point(1620, 1176);

            // The temperature, UPS and log-alert icons form a row 50 px apart, placed in the top
            // header on 1080p and in the bottom band on the 1200-line layout.
            this.transPictureBoxTemperatureAlarm.Location = 
                is1080p
                ? new Point(1275, 20)
                : new Point(1480, 1166);

            this.transPictureBoxUPSAlarm.Location = 
                is1080p
                ? new Point(1325, 20)
                : new Point(1530, 1166);

            this.transPictureBoxLogAlert.Location =
                is1080p
                ? new Point(1375, 20)
                : new Point(1580, 1166);

            transPictureExperimentalBomb.Location = ThemesHelper.Is6i
                ? new Point(850, 15)
                : new Point(1100, 6);

            // The experimental marker is sized to its bitmap's own pixel dimensions so the image
            // is shown unscaled.
            transPictureExperimentalBomb.Size = new Size(ImageLib.Bitmaps.ExperimentalBomb.Width, ImageLib.Bitmaps.ExperimentalBomb.Height);

            bitmapLabelHeader.Location = is1080p
                ? new Point(835, 5)
                : new Point(835, 23);

            // Both the outer size and the client size are set to the full screen size: 1920 by
            // 1080 or by 1200.
            Size = new Size(1920, is1080p ? 1080 : 1200);
            ClientSize = new Size(1920, is1080p ? 1080 : 1200);
        }

        /// <summary>
        /// creates the memory monitor object and attaches events
        /// </summary>
        private void StartMemoryMonitor()
        {
            // get the configuration data.
            SystemConfiguration sysCfg = SystemConfiguration.Instance();
            // The total is read from m_memoryMonitor, so the monitor object must already exist
            // before this runs.
            ulong mem_totalVisMem_kb = m_memoryMonitor._TotalVisibleMemorySize_kb;
            double mem_lowThreshold_pct = sysCfg.MemoryLowThreshold_percent;
            int mem_lowClear_deltaMB = sysCfg.MemoryLowClear_deltaMB;
            int mem_pollingInterval_sec = sysCfg.Memory_PollingInterval_seconds;

            // setup the monitor's parameters and start it polling.
            m_memoryMonitor._ThresholdForRaisingFreeMemoryTooLow_kb = (ulong)(mem_lowThreshold_pct * .01 * mem_totalVisMem_kb);
            // The raise threshold is a percentage of total visible memory, and the clear threshold
            // sits the configured MB delta above it, leaving a band between them. For example,
            // 16,777,216 kB total at 10% gives 1,677,721 kB, and a 200 MB delta adds 204,800 kB to
            // give 1,882,521 kB.
            m_memoryMonitor._ThresholdForClearingFreeMemoryTooLow_kb = m_memoryMonitor._ThresholdForRaisingFreeMemoryTooLow_kb + (ulong)(mem_lowClear_deltaMB * 1024);
            // Both thresholds are logged in whole MB with the fraction truncated; for example,
            // 1,677,721 kB is logged as 1638.
            Localization.MsgL msgGuts = Localization.Msg.L("@Memory monitor threshold values set to: " +
                                        ((int)(m_memoryMonitor._ThresholdForRaisingFreeMemoryTooLow_kb / 1024.0)) + ", " +
                                        ((int)(m_memoryMonitor._ThresholdForClearingFreeMemoryTooLow_kb / 1024.0)));
            Log.writeDiagnostic(msgGuts);
            DebugOut.TraceLine(msgGuts.ToEnglishString());

            // Both handlers are attached before polling starts, so events raised by the first poll
            // already reach them.
            m_memoryMonitor.FreeMemoryBelowThreshold += new EventHandler<MemoryMonitor.MemoryMonitorEventArgs>(Event_FreeMemoryBelowThreshold);
            // Polling uses the configured interval in seconds, multiplied by 1000 to give
            // milliseconds.
            m_memoryMonitor.FreeMemoryBelowThresholdCleared += new EventHandler<MemoryMonitor.MemoryMonitorEventArgs>(Event_FreeMemoryBelowThresholdCleared);

            // kick off the polling using the polling interval config value from system config.
            m_memoryMonitor.StartPolling(1000 * mem_pollingInterval_sec);
        }

        /// <summary>
        /// respond to an indication that the the free memory is no longer below the threshold.
        /// </summary>
        private void Event_FreeMemoryBelowThresholdCleared(object sender, MemoryMonitor.MemoryMonitorEventArgs e)
        {
            try
            {
                // The monitor may raise events on a non-UI thread. BeginInvoke queues this same
                // handler on the form's thread and returns at once, and the queued call then finds
                // InvokeRequired false and carries on.
                if (InvokeRequired)
                {
                    BeginInvoke(new Action<object, MemoryMonitor.MemoryMonitorEventArgs>(Event_FreeMemoryBelowThresholdCleared), sender, e);
                    return;
                }

                // Log the event.
                int currentMB = (int)(e._FreeMemory_kb / 1024.0);
                // Both figures are converted from kB to whole MB, with the fraction dropped, for
                // the log message.
                int totalMB = (int)(e._TotalMemory_kb / 1024.0);
                Localization.MsgS msg = Localization.Msg.S(Localization.Str.The_memory_is_not_critically_low_anymore_its_current_size_is_R0_MB_of_a_total_of_R1_MB_.Dflt, currentMB, totalMB);
                Log.writeWarning(msg);
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// respond to an indication that the free memory is below the threshold.
        /// </summary>
        private void Event_FreeMemoryBelowThreshold(object sender, MemoryMonitor.MemoryMonitorEventArgs e)
        {
            // This check sits outside the try here, so only the logging and the popup below go
            // through the default handler.
            if (InvokeRequired)
            {
                BeginInvoke(new Action<object, MemoryMonitor.MemoryMonitorEventArgs>(Event_FreeMemoryBelowThreshold), sender, e);
                return;
            }

            try
            {
                // Log the event.
                int currentMB = (int)(e._FreeMemory_kb / 1024.0);
                int totalMB = (int)(e._TotalMemory_kb / 1024.0);
                Localization.MsgS msg = Localization.Msg.S(Localization.Str.The_available_memory_has_become_critically_low_its_current_size_is_R0_MB_of_a_total_of_R1_MB_.Dflt, currentMB, totalMB);
                // A warning is always logged; the popup follows only when the system configuration
                // enables it, and that setting is read fresh on each event.
                Log.writeWarning(msg);

                // show the user a popup notification.
                if (SystemConfiguration.Instance().Memory_ShowMessageBoxOnLowMemory)
                    PMessageBox.Show(msg);
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Runs one poll of the memory monitor on demand, apart from its timed polling.
        /// </summary>
        internal void PollMemoryMonitorOnce()
        {
            m_memoryMonitor.PollOnce();
        }

        /// <summary>
        /// updates all of the labels and buttons etc. to reflect changes in text language settings.
        /// </summary>
        private void Event_LanguageSettingsChanged(object sender, EventArgs e)
        {
            try
            {
                // All text is rebuilt first, and then the selected languages are saved to the
                // last-settings path so they can be read back later.
                ReSetText();

                Misc.Intellispec.CurrentLanguageSettings.SaveLastLanguages(ProjectFileLocations.BuildLastSettingPath());
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
            }
        }

        private string GetText(string sKeyFormat, params Localization.ArgBase[] args)
        {
            // Looks up the text through m_text using the format key and the localization
            // arguments.
            return m_text.GetText(sKeyFormat, args);
        }

        /// <summary>
        /// Returns true to let the traffic light change state and false to keep it as it is. Going
        /// offline is never checked. Going online passes only when the veto reason is None or
        /// PerPartMonitor and every check below succeeds.
        /// </summary>
        private bool Event_TrafficLight_ConfirmGoOnOrOffLine(object sender, bool goingOnLine)
        {
            try
            {
                if (goingOnLine)
                {
                    TrafficLight trafficLight = (TrafficLight)sender;
                    TrafficLightTag tag = (TrafficLightTag)trafficLight.Tag;

                    GoOnlineVetoReason reason = CanGoOnline(tag._LaneIndex);
                    // A lane that cannot go online because of its sensor setup gets a warning box
                    // saying no sensors are enabled, padded with blank lines, and the request is
                    // refused.
                    if (reason == GoOnlineVetoReason.Requested_online_mode_does_not_match_number_of_sensors_enabled)
                    {
                        Localization.RecursiveMsgList msgLinesNotChar = new Localization.RecursiveMsgList();
                        msgLinesNotChar.Add(Localization.SpacingMsg.NewLine);
                        msgLinesNotChar.Add(Localization.Msg.S(Localization.Str.No_sensors_are_enabled_.Dflt));
                        msgLinesNotChar.Add(Localization.SpacingMsg.NewLine);
                        msgLinesNotChar.Add(Localization.SpacingMsg.NewLine);
                        PMessageBox.Show(msgLinesNotChar, Localization.Msg.F(Localization.Str.Warning.Dflt)
                            , MessageBoxIcon.Warning);
                        return false;
                    }
                    else if ((reason == GoOnlineVetoReason.Lane_is_currently_performing_a_background_process)
                        && CanAccessLane(tag._LaneIndex))
                    {
                        // For a lane busy with a background process, the lane's error details are
                        // shown. Even when Show returns false, the switch below sends this reason
                        // to the default case, so a background process always vetoes going online.
                        SystemStateErrorsDetails result
                           = m_LaneRemoteObject[tag._LaneIndex].CheckForErrors(SystemStateErrors.BackgroundProcess);

                        if (result.Show())
                        {
                            return false;
                        }
                    }

                    // Only these two reasons proceed; every other reason is logged and vetoed in
                    // the default case.
                    switch (reason)
                    {
                        case GoOnlineVetoReason.None:
                        case GoOnlineVetoReason.Lane_is_PerPartMonitor:
                            // avoid confusing message on some tunnels with only master lanes
                            // otherwise if we are a tunnel with no part program the "reject" settings
                            // will not be correct.
                            bool isMasterLane = LaneConfiguration.PartTracker_t.Master
                                == DiscoveryConfiguration.LaneConfiguration[tag._LaneIndex].PartTrackerType;
                            // Only non-master lanes need a part program. A negative selection
                            // means none is chosen, and the message depends on whether the list
                            // has any programs to pick from.
                            if (!isMasterLane)
                            {
                                int partProgramIndex = GetPartProgramSelection(tag._LaneIndex);
                                if (partProgramIndex < 0)
                                {
                                    if (m_PartProgramControls[tag._LaneIndex].Items.Count > 0)
                                    {
                                        Localization.MsgS msg = Localization.Msg.S(Localization.Str.You_must_select_or_create_a_part_program_first_.Dflt);
                                        PMessageBox.Show(msg);
                                        return false;
                                    }
                                    else
                                    {
                                        Localization.MsgS msg = Localization.Msg.S(Localization.Str.You_must_create_a_part_program_first_.Dflt);
                                        PMessageBox.Show(msg);
                                        return false;
                                    }
                                }
                            }

                            if (!GetAllXrayUnitsPowered(tag._LaneIndex))
                            {
                                // result in this case is already annunciated
                                return false;
                            }

                            // result2 starts false, so a lane that cannot be accessed is vetoed
                            // without any reject dialog.
                            bool result2 = false;
                            if (CanAccessLane(tag._LaneIndex))
                            {
                                List<string> channelsNames;
                                List<bool> channelsAreEnabled;
                                m_LaneRemoteObject[tag._LaneIndex].GetRejectEnabledStates(out channelsNames, out channelsAreEnabled);
                                // The simulation warning runs only when the reject check passes,
                                // and the reject timing check runs only when both pass; the first
                                // refusal ends the chain.
                                result2 = LaneDialogs.CheckRejectsAndWarnBeforeGoOnline(channelsNames, channelsAreEnabled);
                                if (result2)
                                {
                                    result2 = LaneDialogs.CheckSimProblemAndWarnBeforeGoOnline();
                                }
                            }
                            if (result2)
                            {
                                return CheckPpdRejectTiming(tag);
                            }
                            return false;
                        default:
                            Log.writeIntWrn(Localization.Msg.L("@Go Online (TrafficLight) was vetoed. Reason: " + reason));
                            return false;
                    }
                }
                else
                {
                    // do not do same check as above when going offline.
                }
                // Reached only when going offline, which always proceeds.
                return true;
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
                // A swallowed exception returns true, so the traffic light still changes state.
                return true;
            }
        }

        /// <summary>
        /// if a slave and if the ppd has rejects what is not set then do not go online
        /// </summary>
        private bool CheckPpdRejectTiming(TrafficLightTag tag)
        {
            try
            {
                // Returns false when the lane cannot be accessed; a lane with no reject channels has
                // no timing to check and passes.
                if (CanAccessLane(tag._LaneIndex))
                {
                    int[] aheadCnts;
                    int[] behindCnts;
                    int[] partCntAheadOfRejectCtr;
                    List<string> chanNames;
                    bool[,] chanOptions;
                    bool isVCT;

                    // The remote lane fills all six outputs, one entry per reject channel in the
                    // arrays and names, plus the lane's isVCT flag.
                    m_LaneRemoteObject[tag._LaneIndex].GetRejectAndPartDelays(
                        out chanNames,
                        out behindCnts,
                        out aheadCnts,
                        out partCntAheadOfRejectCtr,
                        out chanOptions, 
                        out isVCT);

                    if (chanNames.Count > 0)
                    {
                        // Note that the dialog takes the ahead counts before the behind counts,
                        // which is the reverse of the order the remote call fills them.
                        return LaneDialogs.CheckTimingAndWarnBeforeGoOnline(
                             chanOptions,
                             aheadCnts,
                             behindCnts,
                             partCntAheadOfRejectCtr,
                             chanNames,
                             isVCT);
                    }
                    return true;
                }

                return false;
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
                // A swallowed exception here returns false, so a failure while reading timing
                // vetoes going online.
                return false;
            }
        }

        /// <summary>
        /// if it is a forwarding master, reverse the lane to go online.
        /// </summary>
        private bool Event_TrafficLight_ConfirmGoOnOrOffLineCorrelationForwarding(object sender, bool goingOnLine)
        {
            try
            {
                TrafficLight trafficLight = (TrafficLight)sender;
                TrafficLightTag tag = (TrafficLightTag)trafficLight.Tag;

                int lane1;
                int lane2;
                // A pair's master is the higher lane index of the two. For example, clicking index
                // 2 pairs it with index 1 when index 2 is the master, and with index 3 otherwise.
                if (m_LaneRemoteObject[tag._LaneIndex].IsLaneCorrelationForwardingMaster())
                {
                    lane2 = tag._LaneIndex;
                    lane1 = lane2 - 1;
                }
                else
                {
                    lane1 = tag._LaneIndex;
                    lane2 = lane1 + 1;
                }

                // Both flags must be true before either lane goes online; both stay false on every
                // veto path.
                bool okLane1 = false;
                bool okLane2 = false;

                // note this is not symmetrical, if we are going online both lanes are checked before both go
                // online, while going offline takes both lanes (and their lights) offline without checks.
                if (goingOnLine)
                {
                    // Only lane2 is vetted first, but the background-process error details are
                    // requested from the clicked lane, which may be either member of the pair.
                    GoOnlineVetoReason reason = CanGoOnline(lane2);
                    if ((reason == GoOnlineVetoReason.Lane_is_currently_performing_a_background_process)
                        && CanAccessLane(tag._LaneIndex))
                    {
                        SystemStateErrorsDetails result
                           = m_LaneRemoteObject[tag._LaneIndex].CheckForErrors(SystemStateErrors.BackgroundProcess);

                        if (result.Show())
                        {
                            return false;
                        }
                    }

                    switch (reason)
                    {
                        case GoOnlineVetoReason.None:
                        case GoOnlineVetoReason.Lane_is_PerPartMonitor:
                            {
                                // Unlike the plain handler, this one requires a part program on
                                // lane2 without checking whether it is a master lane.
                                int partProgramIndex = GetPartProgramSelection(lane2);
                                if (partProgramIndex < 0)
                                {
                                    if (m_PartProgramControls[lane2].Items.Count > 0)
                                    {
                                        Localization.MsgS msg = Localization.Msg.S(Localization.Str.You_must_select_or_create_a_part_program_first_.Dflt);
                                        PMessageBox.Show(msg);
                                        return false;
                                    }
                                    else
                                    {
                                        Localization.MsgS msg = Localization.Msg.S(Localization.Str.You_must_create_a_part_program_first_.Dflt);
                                        PMessageBox.Show(msg);
                                        return false;
                                    }
                                }
                                // Warn about Sim RejectEnable State.
                                List<string> channelsNames;
                                List<bool> channelsAreEnabled;
                                m_LaneRemoteObject[lane2].GetRejectEnabledStates(out channelsNames, out channelsAreEnabled);
                                okLane2 = LaneDialogs.CheckRejectsAndWarnBeforeGoOnline(channelsNames, channelsAreEnabled);
                                if (!okLane2)
                                {
                                    return false;
                                }

                                {
                                    // The timing check is given the clicked lane's tag, so it
                                    // examines that lane's reject delays.
                                    bool result3 = CheckPpdRejectTiming(tag);
                                    if (!result3)
                                    {
                                        return false;
                                    }
                                }

                                // lane1 gets its own veto and part-program check and a
                                // reject-enabled check, but no timing check or simulation check.
                                GoOnlineVetoReason reason1 = CanGoOnline(lane1);
                                switch (reason1)
                                {
                                    case GoOnlineVetoReason.None:
                                    case GoOnlineVetoReason.Lane_is_PerPartMonitor:
                                        {
                                            int partProgramIndex1 = GetPartProgramSelection(lane1);
                                            if (partProgramIndex1 < 0)
                                            {
                                                if (m_PartProgramControls[lane1].Items.Count > 0)
                                                {
                                                    Localization.MsgS msg = Localization.Msg.S(Localization.Str.You_must_select_or_create_a_part_program_first_.Dflt);
                                                    PMessageBox.Show(msg);
                                                    return false;
                                                }
                                                else
                                                {
                                                    Localization.MsgS msg = Localization.Msg.S(Localization.Str.You_must_create_a_part_program_first_.Dflt);
                                                    PMessageBox.Show(msg);
                                                    return false;
                                                }
                                            }
                                            // Warn about Sim RejectEnable State.
                                            m_LaneRemoteObject[lane1].GetRejectEnabledStates(out channelsNames, out channelsAreEnabled);
                                            okLane1 = LaneDialogs.CheckRejectsAndWarnBeforeGoOnline(channelsNames, channelsAreEnabled);
                                            if (!okLane1)
                                            {
                                                return false;
                                            }
                                            break;
                                        }
                                    default:
                                        Log.writeIntWrn(Localization.Msg.L("@Go Online (TrafficLight) was vetoed. Reason: " + reason1));
                                        return false;
                                }

                                // lane2 (the master) is switched first and then lane1. For each
                                // lane, the remote update is begun, GoOnline is called, and then
                                // the light is set, so this handler itself sets both lights.
                                if (okLane2 && okLane1)
                                {
                                    BeginRemoteUpdate(lane2, OnlineState.Online);
                                    if (Tracing.FlagsSet(TracingFlags.OnlineProcess))
                                    {
                                        // Lane numbers in traces are shown counting from 1.
                                        DebugOut.TraceLine("Event_TrafficLight_SystemOverView() MASTER GoOnline Lane #{0} ONLINE", lane2 + 1);
                                    }
                                    m_LaneRemoteObject[lane2].GoOnline();
                                    m_TrafficLights[lane2].OnLineState = OnlineState.OnLine;

                                    BeginRemoteUpdate(lane1, OnlineState.Online);
                                    if (Tracing.FlagsSet(TracingFlags.OnlineProcess))
                                    {
                                        DebugOut.TraceLine("Event_TrafficLight_SystemOverView() SLAVE GoOnline Lane #{0}  ONLINE", lane1 + 1);
                                    }
                                    m_LaneRemoteObject[lane1].GoOnline();
                                    m_TrafficLights[lane1].OnLineState = OnlineState.OnLine;
                                }
                            }
                            // After both lanes go online, control falls through to the final
                            // return false, because the lights were already set here.
                            break;
                        default:
                            Log.writeIntWrn(Localization.Msg.L("@Go Online (TrafficLight) was vetoed. Reason: " + reason));
                            return false;
                    }
                }
                else
                {
                    // Going offline takes lane1 down first, then lane2. Each lane's light is set
                    // offline, and permissions are refreshed after each lane's state
                    // changes.
                    m_LaneOnlineState[lane1] = OnlineState.OffLine;
                    // Local state and the light change before the remote call, so permissions
                    // reflect the offline lane even while the remote lane is still going offline.
                    m_TrafficLights[lane1].OnLineState = OnlineState.OffLine;
                    UpdatePermissions();

                    BeginRemoteUpdate(lane1, OnlineState.Offline);
                    if (Tracing.FlagsSet(TracingFlags.OnlineProcess))
                    {
                        DebugOut.TraceLine("Event_TrafficLight_SystemOverView() SLAVE GoOffline Lane #{0} OFFLINE", lane1 + 1);
                    }
                    m_LaneRemoteObject[lane1].GoOffline();

                    m_LaneOnlineState[lane2] = OnlineState.OffLine;
                    m_TrafficLights[lane2].OnLineState = OnlineState.OffLine;
                    UpdatePermissions();

                    BeginRemoteUpdate(lane2, OnlineState.Offline);
                    if (Tracing.FlagsSet(TracingFlags.OnlineProcess))
                    {
                        DebugOut.TraceLine("Event_TrafficLight_SystemOverView() MASTER GoOffline Lane #{0} OFFLINE", lane2 + 1);
                    }
                    m_LaneRemoteObject[lane2].GoOffline();
                }

                // This is reached after both online and offline paths, since this handler sets
                // both lights itself.
                return false; // stop the calling code from changing the state
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
                // A swallowed exception returns true here, letting the clicked light change state
                // even though the pair may be left part-way switched.
                return true;
            }
        }
    }
}
