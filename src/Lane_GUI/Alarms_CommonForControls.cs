using System;
using System.Text;
using System.Windows.Forms;
using Lane_GUI.Alarms;
using LaneConfigurationLib;
using Misc.Intellispec;

namespace Lane_GUI
{
    /// <summary>The alarm dialogs that the main window's menus open, and the merge of alarm settings another lane edited for this one.</summary>
    public static class Alarms_CommonForControls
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

        /// <summary>Lists the settings of every alarm of every source of the lane, read only.</summary>
        public static void ShowAllAlarmConfigurations()
        {
            LaneConfiguration laneConfig = LaneConfiguration.Instance();
            StringBuilder text = new StringBuilder();
            foreach (AlarmSourceType type in new[] { AlarmSourceType.Lane, AlarmSourceType.Sensor, AlarmSourceType.Rejector, AlarmSourceType.MachinePart })
            {
                AlarmSettingsTranslator translator = AlarmSettingsTranslator.For(type);
                foreach (AlarmSourceEx source in translator.GetSelectableAlarmSources(laneConfig))
                {
                    foreach (Enum alarm in translator.GetSelectableAlarms(source, laneConfig))
                    {
                        AlarmSettingsEx settings = translator.GetSettingsForAlarm(new AlarmSettingsContext(alarm, source, laneConfig.AlarmConfiguration));
                        text.AppendFormat("{0}\t{1}\t{2}", source.Name, Misc.Enumerations.EnumGUITools.EnumGetItemDisplayName(alarm), settings.AlarmEnable ? "On" : "Off");
                        if (settings.AlarmEnable)
                            text.AppendFormat("\tAudible: {0}\tVisual: {1}\tOutputs: {2}\tTrigger: {3}\tSample size: {4}", settings.AudibleEnable, settings.VisualEnable, settings.AlarmOutput, settings._TriggerThreshold, settings._SampleSize);
                        text.AppendLine();
                    }
                }
            }
            using (Form form = new Form { Text = laneConfig.Name, ClientSize = new System.Drawing.Size(1000, 700) })
            {
                form.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Text = text.ToString() });
                form.ShowDialog();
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
