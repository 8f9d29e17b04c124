// Added: the handlers that frmLane's designer wires to the setup menus (lane and sensor set-up, rejecting,
// hardware set-up), which no file of the first commit declares; each opens the screen of its menu item or
// does the setting its name says, written from the lane's own members and dialogs.
using System;
using System.Windows.Forms;
using LaneConfigurationLib;
using Misc.Exceptions;
using Misc.Intellispec;
using PopupDialogLib;
using RemoteClassLib;

namespace Lane_GUI
{
    public partial class frmLane
    {
        /// <summary>Runs a menu action, handing its exception to the default handler.</summary>
        private static void RunMenuAction(Action action)
        {
            try
            {
                // The action runs on the calling thread. An exception anywhere inside it ends the
                // action at that point and reaches the handler, which rethrows only when Handle
                // returns true.
                action();
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>Asks for a new name; null when the user cancels.</summary>
        private string AskName(string title, string name)
        {
            using (FormEditNameV2 form = new FormEditNameV2(title, name))
                return ShowModalForm(form) == DialogResult.OK ? form._Text.Trim() : null;
        }

        private void Event_tsmiChangeLaneName_Click(object sender, EventArgs e)
        {
            RunMenuAction(() =>
            {
                string name = AskName(tsmiChangeLaneName.Text, LaneConfiguration.Instance().Name);
                // Both null (cancel) and "" (a blank entry) leave the lane name unchanged.
                if (string.IsNullOrEmpty(name)) return;
                LaneConfiguration.Instance().Name = name;
                // The name is stored and saved before SetText runs.
                LaneConfiguration.Instance().Save();
                SetText();
            });
        }

        private void Event_tsmiChangeSensorName_Click(object sender, EventArgs e)
        {
            RunMenuAction(() =>
            {
                // sensor is the configuration's own entry for the clicked sensor. It is changed in
                // place and then saved.
                SensorConfiguration sensor = LaneConfiguration.Instance().SensorConfiguration[m_ndxSensorLastClicked];
                string name = AskName(tsmiChangeSensorName.Text, sensor.Name);
                if (string.IsNullOrEmpty(name)) return;
                sensor.Name = name;
                LaneConfiguration.Instance().Save();
                // the sensor's button shows its new name at once
                m_SensorButton[m_ndxSensorLastClicked].SensorName = name;
                m_SensorButton[m_ndxSensorLastClicked].Invalidate();
            });
        }

        private void Event_tsmiSkipNextPartsConfig_Click(object sender, EventArgs e)
        {
            // The skip-next-parts item and the reduced retro-spec item both open this same setup
            // dialog.
            RunMenuAction(() => m_alternateProcessing.ShowSetupDialog());
        }

        private void Event_tsmiReducedRetroSpecConfig_Click(object sender, EventArgs e) { Event_tsmiSkipNextPartsConfig_Click(sender, e); }

        /// <summary>
        /// The statistics configuration item does exactly what the statistics grid configuration
        /// item does.
        /// </summary>
        private void Event_tsmiStatsConfig_Click(object sender, EventArgs e) { Event_tsmiStatisticsGridConfiguration_Click(sender, e); }

        private void Event_tsmiWalkBy_Click(object sender, EventArgs e)
        {
            RunMenuAction(() =>
            {
                // Setup runs first, so UpdateWalkByGroups works from the groups as just
                // configured.
                m_WalkBy.Setup();
                m_WalkBy.UpdateWalkByGroups();
            });
        }

        /// <summary>
        /// Three menu items in this class (this one, the encoder one and the advanced one) all lead
        /// to the same part-present delay calibration of the clicked sensor.
        /// </summary>
        private void Event_tsmiPartPresentDelayCalibration_Click(object sender, EventArgs e) { Event_tsmiSensorPartPresentDelayCalibration_Click(sender, e); }

        private void Event_tsmiSensorPartPresentDelayWithEncoder_Click(object sender, EventArgs e) { Event_tsmiSensorPartPresentDelayCalibration_Click(sender, e); }

        private void Event_tsmiPartTrackerSimulation_Click(object sender, EventArgs e)
        {
            RunMenuAction(() =>
            {
                using (FormPartTrackerTesting form = new FormPartTrackerTesting())
                    ShowModalForm(form);
            });
        }

        private void Event_tsmiDualSnapConfiguration_Click(object sender, EventArgs e)
        {
            RunMenuAction(() =>
            {
                SensorConfiguration sensor = LaneConfiguration.Instance().SensorConfiguration[m_ndxSensorLastClicked];
                // The dialog offers exactly three dual-snap choices, titled by the menu text and
                // showing the sensor's name.
                using (FormSelectionDialog form = new FormSelectionDialog(tsmiDualSnapConfiguration.Text, sensor.Name,
                           DualSnapTypes.Not, DualSnapTypes.RealCamera, DualSnapTypes.VirtualCamera))
                {
                    form._AllowCancel = true;
                    // Any result other than OK leaves DualSnapType unchanged.
                    if (ShowModalForm(form) != DialogResult.OK) return;
                    // The selected item is cast back to DualSnapTypes, which holds because the
                    // list offers only the three values passed above.
                    sensor.DualSnapType = (DualSnapTypes)form._SelectedItem;
                    LaneConfiguration.Instance().Save();
                }
            });
        }

        private void Event_tsmiEncoderRateAlarmThreshold_Click(object sender, EventArgs e)
        {
            RunMenuAction(() =>
            {
                using (KeypadPopup keypad = new KeypadPopup())
                {
                    keypad._Title = tsmiEncoderRateAlarmThreshold.Text;
                    // The keypad accepts unsigned whole numbers from 1 to 1000000 Hz and starts
                    // from the current threshold.
                    keypad.SetLimitsAndCurrent(1, 1000000, LaneConfiguration.Instance().ExcessiveEncoderRateThreshold_Hz, Misc.GUI.BasicNumberStyle.UnsignedInteger);
                    keypad.SetClearOnNextKey(true);
                    DialogResult result = ShowModalForm(keypad);
                    // Both OK and Yes accept the value; any other result keeps the old threshold.
                    if (result != DialogResult.OK && result != DialogResult.Yes) return;
                    LaneConfiguration.Instance().ExcessiveEncoderRateThreshold_Hz = keypad.GetValueAsInt();
                    LaneConfiguration.Instance().Save();
                }
            });
        }

        /// <summary>The computer that runs OPTISPEC for this lane.</summary>
        private void Event_tsmiOPTISPECConfiguration_Click(object sender, EventArgs e)
        {
            RunMenuAction(() =>
            {
                // A null node is shown as an empty entry.
                string node = AskName(tsmiOPTISPECConfiguration.Text, LaneConfiguration.Instance().OPTISPECNode ?? string.Empty);
                // Only null (cancel) stops here. Unlike the name items, an OK with blank text
                // stores "" as the node.
                if (node == null) return;
                LaneConfiguration.Instance().OPTISPECNode = node;
                LaneConfiguration.Instance().Save();
            });
        }

        /// <summary>
        /// The reject overview item does whatever the rejecter enable item does.
        /// </summary>
        private void Event_tsmiRejectOverview_Click(object sender, EventArgs e) { Event_tsmiRejecterEnable_Click(sender, e); }

        private void Event_tsmiSensorAdvancedPartPresentDelayCalibration_Click(object sender, EventArgs e) { Event_tsmiSensorPartPresentDelayCalibration_Click(sender, e); }

        private void Event_tsmiSensorScalarLighting_Click(object sender, EventArgs e)
        {
            RunMenuAction(() => OpenScalarLightingCalibration(m_ndxSensorLastClicked));
        }

        /// <summary>A mass sensor's lighting (its scalar lighting calibration).</summary>
        private void OpenScalarLightingCalibration(int ndxSensor)
        {
            using (frmMassLighting form = new frmMassLighting(ndxSensor))
                ShowModalForm(form);
        }

        private void Event_tsmiSensorBasicAdjustLighting_Click(object sender, EventArgs e) { OpenSensorLighting(false); }

        private void Event_tsmiSensorAdvancedAdjustLighting_Click(object sender, EventArgs e) { OpenSensorLighting(true); }

        /// <summary>The lighting editor of the camera whose menu is open (Part Setup's items ask which sensor).</summary>
        private void OpenSensorLighting(bool isAdvancedMode)
        {
            RunMenuAction(() =>
            {
                // The editor opens only when checkForPartProgram passes and the clicked sensor is
                // enabled.
                if (!checkForPartProgram() || !SensorIsEnabled(m_ndxSensorLastClicked)) return;
                // LaneID − 1 is the zero-based lane index, so lane 2 passes 1.
                using (FormEditLightSettings dialog = new FormEditLightSettings(GlobalSettings.LaneID - 1, m_ndxSensorLastClicked, isAdvancedMode))
                    ShowModalForm(dialog);
            });
        }

        /// <summary>Switches the rejecting of the sensor whose menu is open on or off.</summary>
        private void Event_tsmiSensorRejectEnabled_Click(object sender, EventArgs e)
        {
            RunMenuAction(() =>
            {
                SensorConfiguration sensor = LaneConfiguration.Instance().SensorConfiguration[m_ndxSensorLastClicked];
                // The flag is inverted: a sensor whose rejecter was disabled becomes enabled, and
                // the other way round.
                sensor.DisableRejecter = !sensor.DisableRejecter;
                // The new value is saved to the configuration first, then sent with
                // SetRejectorDisable, and only then is the rejecter image updated.
                LaneConfiguration.Instance().Save();
                RemoteCommands.Instance().SetRejectorDisable(m_ndxSensorLastClicked, sensor.DisableRejecter);
                UpdateShowRejecterImage();
            });
        }

        /// <summary>The sensor whose menu is open fires rejecter ndxRejecter (0-based).</summary>
        private void SelectSensorRejecter(int ndxRejecter)
        {
            RunMenuAction(() =>
            {
                // The index is zero-based, so Rejector 1 stores 0. It is written to the
                // configuration, saved, then sent with SetSensorRejecter.
                LaneConfiguration.Instance().SensorConfiguration[m_ndxSensorLastClicked].RejecterSelection = ndxRejecter;
                LaneConfiguration.Instance().Save();
                RemoteCommands.Instance().SetSensorRejecter(m_ndxSensorLastClicked, ndxRejecter);
            });
        }

        /// <summary>The rejecters that the sensor may fire, as FormSelectSensorRejecter offers them (Rejector 1 and 2, 3 and 4 on a
        /// lane of more), the sensor's checked.</summary>
        private void ShowSensorRejecter()
        {
            // At most four items exist, whatever NumberOfRejecters says.
            ToolStripMenuItem[] rejecters = { tsmiSensorRejector1, tsmiSensorRejector2, tsmiSensorRejector3, tsmiSensorRejector4 };
            for (int i = 0; i < rejecters.Length; i++)
            {
                // At least two items always show. For example, NumberOfRejecters 3 shows Rejector
                // 1 to 3, 0 or 1 shows two items, and more than 4 still shows four.
                rejecters[i].Visible = i < Math.Max(2, LaneConfiguration.Instance().NumberOfRejecters);
                // Only the item whose position equals RejecterSelection is checked; a selection
                // outside 0 to 3 checks none.
                rejecters[i].Checked = i == LaneConfiguration.Instance().SensorConfiguration[m_ndxSensorLastClicked].RejecterSelection;
            }
        }

        private void Event_tsmiRejector1_Click(object sender, EventArgs e) { SelectSensorRejecter(0); }
        private void Event_tsmiRejector2_Click(object sender, EventArgs e) { SelectSensorRejecter(1); }
        private void Event_tsmiRejector3_Click(object sender, EventArgs e) { SelectSensorRejecter(2); }
        private void Event_tsmiRejector4_Click(object sender, EventArgs e) { SelectSensorRejecter(3); }

        /// <summary>The colour of the lane's indicator (the indicator and its menu item).</summary>
        private void Event_ciColorIndicator_Click(object sender, EventArgs e)
        {
            RunMenuAction(() =>
            {
                using (ColorDialog dialog = new ColorDialog())
                {
                    // The stored uint is reinterpreted as a signed ARGB value. For example,
                    // 0xFF0000FF becomes −16776961, which is opaque blue.
                    dialog.Color = System.Drawing.Color.FromArgb((int)LaneConfiguration.Instance().ColorIndicatorSelection);
                    // This dialog is shown with ShowDialog directly, not through ShowModalForm.
                    if (dialog.ShowDialog(this) != DialogResult.OK) return;
                    // ToArgb gives the same 32 bits back, which are stored again as a uint.
                    LaneConfiguration.Instance().ColorIndicatorSelection = (uint)dialog.Color.ToArgb();
                    LaneConfiguration.Instance().Save();
                    ConfigureColorIndicator();
                }
            });
        }
    }
}
