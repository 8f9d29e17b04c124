using LaneConfigurationLib;
using Misc.Intellispec;

namespace Lane_GUI
{
    /// <summary>The alarm dialogs that the main window's menus open, and the merge of alarm settings another lane edited for this one.</summary>
    internal static class Alarms_CommonForControls
    {
        public static void ShowViewClearAlarmsDialog()
        {
            using (frmViewAlarms form = new frmViewAlarms(Lane_GUI_Alarms.Instance()))
            {
                form.ShowDialog();
            }
        }

        /// <summary>Opens the alarm configuration on the source's type; returns the types whose settings were saved.</summary>
        public static AlarmSourceTypes ShowAlarmConfiguration(AlarmSource source)
        {
            using (FormAlarmConfigurationV2 form = new FormAlarmConfigurationV2(source))
            {
                return (form.ShowDialog() == System.Windows.Forms.DialogResult.OK) ? AlarmSourceTypeHelpers.ConvertFrom(source.Type) : AlarmSourceTypes.None;
            }
        }

        /// <summary>Takes the alarm settings another lane's dialog saved for this lane into the lane's configuration.</summary>
        public static void MergeAlarmSettingsEditFile(AlarmSourceTypes sources)
        {
            LaneConfiguration laneConfig = LaneConfiguration.Instance();
            if (laneConfig.AlarmConfiguration.LoadEditFile(GlobalSettings.LaneID))
            {
                Lane_GUI_Alarms.Instance().ReConfigureAlarms(CurrentUser._ID);
                laneConfig.Save();
            }
        }
    }
}
