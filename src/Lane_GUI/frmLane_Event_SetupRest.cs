// Added: the handlers of Lane Setup > Select Features > Defect Recording and of the Reject Delay Calibration
// items, which no file of the first commit declares; written from the screens beside them (the defect recording
// configuration, which FormDefectRecordingGlobalConfiguration sends the user to through this menu; the encoder
// rate threshold's keypad and the reject confirm calibration's delays to the part tracker).
using System;
using System.Windows.Forms;
using LaneConfigurationLib;
using Misc.Intellispec;
using PopupDialogLib;
using RemoteClassLib;

namespace Lane_GUI
{
    public partial class frmLane
    {
        private void Event_tsmiDefectRecording_Click(object sender, EventArgs e)
        {
            RunMenuAction(() =>
            {
                using (FormDefectRecordingConfiguration form = new FormDefectRecordingConfiguration(GlobalSettings.LaneID))
                    ShowModalForm(form);
            });
        }

        /// <summary>
        /// The reject delay (encoder ticks) of the clicked sensor's rejecter: the part tracker gets the delays at once
        /// and the lane's configuration keeps them.
        /// </summary>
        private void Event_tsmiRejectDelayCalibration_Click(object sender, EventArgs e)
        {
            RunMenuAction(() =>
            {
                LaneConfiguration lc = LaneConfiguration.Instance();
                int rejecter = (m_ndxSensorLastClicked >= 0 && m_ndxSensorLastClicked < lc.NumberOfSensors) ? lc.SensorConfiguration[m_ndxSensorLastClicked].RejecterSelection : 0;
                using (KeypadPopup keypad = new KeypadPopup())
                {
                    keypad._Title = tsmiRejectDelayCalibration.Text + " " + (rejecter + 1);
                    keypad.SetLimitsAndCurrent(0, 750000, lc.GetRejectorDelay(rejecter), Misc.GUI.BasicNumberStyle.UnsignedInteger);
                    keypad.SetClearOnNextKey(true);
                    DialogResult result = ShowModalForm(keypad);
                    if (result != DialogResult.OK && result != DialogResult.Yes) return;
                    lc.SetRejectorDelay(rejecter, keypad.GetValueAsInt());
                    lc.Save();
                    PartTrackerCommands.EncoderDelays delays = new PartTrackerCommands.EncoderDelays();
                    for (int i = 0; i < 4; i++)
                    {
                        delays.SetDelay(i, lc.GetRejectorDelay(i));
                        delays.SetDelay(4 + i, lc.GetRejectorConfirmDelay(i));
                    }
                    PartTrackerCommands.Instance().SetRejecterDelays(delays);
                }
            });
        }
    }
}
