/*
 * Lets the shared system error details dialog edit the trigger modes held in a caller's dictionary
 * of alarm settings, keyed by one alarm enum type. The base dialog gets the dictionary's keys as
 * Enum values. It reads and writes each alarm's mode through the two overrides, which go to the
 * dictionary and fall back to the base behaviour for alarms not in it. The sensor and lane
 * subclasses only fix the enum type and the subtitle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LaneConfigurationLib;
using Misc.Intellispec;

namespace Lane_GUI
{
    /// <summary>
    /// The system error details dialog over a set of alarms' settings (the caller's dictionary:
    /// the trigger mode chosen lands in its settings).
    /// </summary>
    public class FormSystemAlarmConfigurationFor<TAlarm> : FormSystemErrorAlarmConfigurationBase
    {
        private readonly Dictionary<TAlarm, AlarmSettings> _AlarmSettings = new Dictionary<TAlarm, AlarmSettings>();

        public FormSystemAlarmConfigurationFor(Dictionary<TAlarm, AlarmSettings> alarmSettings, string subTitle)
            : base(alarmSettings.Keys.Cast<Enum>().ToList(), subTitle)
        {
            // The caller's dictionary itself is kept, so modes set here are written into the
            // entries of the caller's own dictionary.
            _AlarmSettings = alarmSettings;
        }

        protected override AlarmSettings.eTriggerMode GetTriggerModeForAlarm(Enum oAlarm)
        {
            AlarmSettings settings;
            // The cast goes through object because C# allows no direct conversion from Enum to an
            // unconstrained type parameter; oAlarm must therefore be a TAlarm value.
            return _AlarmSettings.TryGetValue((TAlarm)(object)oAlarm, out settings) ? settings.TriggerMode : base.GetTriggerModeForAlarm(oAlarm);
        }

        protected override void SetTriggerModeForAlarm(Enum oAlarm, AlarmSettings.eTriggerMode mode)
        {
            AlarmSettings settings;
            if (_AlarmSettings.TryGetValue((TAlarm)(object)oAlarm, out settings))
                settings.TriggerMode = mode;
            else
                base.SetTriggerModeForAlarm(oAlarm, mode);
        }
    }

    /// <summary>The system error details of one sensor's alarms.</summary>
    public class FormSensorSystemAlarmConfiguration : FormSystemAlarmConfigurationFor<SensorAlarmType>
    {
        public FormSensorSystemAlarmConfiguration(InspectionManagerLib.SensorID sensor, Dictionary<SensorAlarmType, AlarmSettings> alarmSettings)
            : base(alarmSettings, Selmerix.Localization.Msg.F("`Sensor {0}", sensor.ID).ToTranslatedString())
        {
        }
    }

    /// <summary>The system error details of the lane's alarms.</summary>
    public class FormLaneSystemAlarmConfiguration : FormSystemAlarmConfigurationFor<LaneAlarmType>
    {
        public FormLaneSystemAlarmConfiguration(Dictionary<LaneAlarmType, AlarmSettings> alarmSettings)
            : base(alarmSettings, null)
        {
        }
    }
}
