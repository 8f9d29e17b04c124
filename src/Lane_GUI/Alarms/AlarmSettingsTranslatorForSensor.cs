/*
 * Adapts the generic alarm-settings dialogs to sensor alarms on a lane. Each source is a sensor
 * addressed by its index in the lane, and each alarm arrives as an Enum that is cast to
 * SensorAlarmType. Settings are read from and written to that sensor's SensorAlarmConfiguration.
 * For some alarm types, the sample size and trigger threshold are kept in dedicated properties
 * instead of the common AlarmSettings, and the translator copies them across in both directions.
 * SystemErrorMulti stands for the group of system-error alarms that have no individual settings,
 * and the details dialog and the apply path expand it to that group. Which alarms a sensor offers
 * is filtered per sensor through IncludeConditionals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Misc.Intellispec;
using LaneConfigurationLib;
using SensorAlarmConfiguration = LaneConfigurationLib.SensorAlarmConfiguration;
using Selmerix.Localization;
using Str = Selmerix.Localization.Str;
using Dflt = Selmerix.Localization.Strings;
using LocalizableMsg = Selmerix.Localization.LocalizableMsg;
using Msg = Selmerix.Localization.Msg;
using Misc.Exceptions;
using InspectionManagerLib;

namespace Lane_GUI.Alarms
{
    class AlarmSettingsTranslatorForSensor : AlarmSettingsTranslator
    {
        #region Interface Methods

        /// <summary>
        /// GetSelectableAlarmSources stamps this value on every AlarmSourceEx it builds.
        /// </summary>
        public override AlarmSourceType SourceType
        {
            get
            {
                return AlarmSourceType.Sensor;
            }
        }

        public override MsgF GetAlarmSourceTitle()
        {
            return Msg.F(Term.Sensor.Dflt);
        }

        public override MsgF GetDialogTitle()
        {
            return Msg.F(Str.Sensor_Alarm_Configuration);
        }

        /// <summary>
        /// No message is produced for any lane; callers always receive null.
        /// </summary>
        public override LocalizableMsg GetNoAlarmSourceForLaneMsg(int ndxLane, string sLaneName)
        {
            return null;
        }

        public override void GetSourceSelectionCaptions(out LocalizableMsg msgAll, out LocalizableMsg msgSelected)
        {
            msgAll = Msg.F(Str.All_Sensors.Dflt);
            msgSelected = Msg.F("`Selected Sensors");
        }

        public override FormSystemErrorAlarmConfigurationBase CreateSystemErrorDetailsDialog(AlarmSettingsContext context)
        {
            // A single alarm maps to its own settings. SystemErrorMulti is expanded to every
            // system-error alarm without individual settings, so one dialog edits the whole group.
            // Dictionary.Add throws if the helper yields the same alarm twice.
            SensorAlarmConfiguration sacLane = context.Config.GetSensorAlarmConfiguration(context.Source.Index);
            SensorAlarmType alarm = (SensorAlarmType)context.Alarm;
            Dictionary<SensorAlarmType, AlarmSettings> dictSettings = new Dictionary<SensorAlarmType, AlarmSettings>();
            if (alarm != SensorAlarmType.SystemErrorMulti)
            {
                dictSettings.Add(alarm, sacLane.GetSettingsForAlarm(alarm));
            }
            else
            {
                foreach (SensorAlarmType subAlarm in SensorAlarmTypeHelpers.GetSystemErrorAlarms(
                    AlarmsWithIndividualSettingsMode.Exclude))
                {
                    dictSettings.Add(subAlarm, sacLane.GetSettingsForAlarm(subAlarm));
                }
            }
                
            return new FormSensorSystemAlarmConfiguration(
                SensorID.FromIndex(context.Source.Index), dictSettings);
        }

        /// <summary>
        /// Decides whether a conditional alarm applies to one sensor. It accepts whatever the
        /// shared system-conditional helper accepts, and also DefectStatusOther, but only when the
        /// sensor is a laser scanner. Example: DefectStatusOther on a non-laser sensor returns
        /// false unless the helper already accepted it.
        /// </summary>
        private static bool IncludeConditionals(SensorAlarmType alarm, SensorConfiguration scf)
        {
            // Defect Status Other if it's laser...
            if (SensorAlarmTypeHelpers.IncludeSystemConditionalAlarm(alarm)) { return true; }
            if (alarm == SensorAlarmType.DefectStatusOther &&
                scf.SensorType == SensorTypes.LaserScanner) { return true; }
            return false;
        }

        /// <summary>
        /// Binds one sensor's configuration into a one-argument predicate, because the alarm-type
        /// helpers filter with Func&lt;SensorAlarmType, bool&gt; and know nothing about sensors.
        /// </summary>
        private static Func<SensorAlarmType, bool> IncludeConditionalsFor(SensorConfiguration scfLane)
        {
            return (alarm) => IncludeConditionals(alarm, scfLane);
        }

        /// <summary>
        /// Returns the sensors in the lane that can carry the given alarm, in index order. A null
        /// alarm or SystemErrorMulti selects every sensor. Any other alarm selects only sensors
        /// that pass CheckIncludeProperAlarm with their own conditionals. Example: three sensors of
        /// which only index 1 is a laser scanner, asked for DefectStatusOther, may yield only index
        /// 1.
        /// </summary>
        public override List<AlarmSourceEx> GetSelectableAlarmSources(Enum alarm, LaneConfiguration lcfLane)
        {
            int ndxLane = lcfLane.LaneID;

            List<AlarmSourceEx> selectableAlarms = new List<AlarmSourceEx>();

            int numSensors = lcfLane.NumberOfSensors;
            // The cast is guarded because unboxing a null Enum to SensorAlarmType would throw;
            // None is only a placeholder here, since the loop tests alarm for null first.
            SensorAlarmType sensorAlarm = alarm != null ? (SensorAlarmType)alarm : SensorAlarmType.None;

            for (int ndxSensor = 0; ndxSensor < numSensors; ndxSensor++)
            {
                SensorConfiguration scfLane = lcfLane.SensorConfiguration[ndxSensor];
                if (alarm == null || sensorAlarm == SensorAlarmType.SystemErrorMulti ||
                    AlarmTypeHelpers<SensorAlarmType, SensorAlarmTypes>.CheckIncludeProperAlarm(
                        sensorAlarm, IncludeConditionalsFor(scfLane)))
                {
                    AlarmSourceEx item = new AlarmSourceEx(this.SourceType, scfLane.Name, ndxLane, ndxSensor);
                    selectableAlarms.Add(item);
                }
            }

            return selectableAlarms;
        }

        /// <summary>
        /// Lists the alarms selectable for one sensor. It uses the individual-alarms group,
        /// including alarms with individual settings, filtered by that sensor's conditional rules,
        /// in the order the helper returns them.
        /// </summary>
        protected override List<Enum> GetSelectableAlarmsImpl(AlarmSource source, LaneConfiguration lcfLane)
        {
            AlarmConfiguration acfLane = lcfLane.AlarmConfiguration;

            SensorAlarmConfiguration sacLane = acfLane.GetSensorAlarmConfiguration(source.Index);

            SensorConfiguration scfLane = lcfLane.SensorConfiguration[source.Index];

            List<Enum> selectableAlarms = new List<Enum>();
            List<SensorAlarmType> sortedTypes = 
                AlarmTypeHelpers<SensorAlarmType, SensorAlarmTypes>.GetGroupedAlarms(
                    AlarmGroup.IndividualAlarms, AlarmsWithIndividualSettingsMode.Include, 
                    IncludeConditionalsFor(scfLane));
            foreach (SensorAlarmType type in sortedTypes)
            {
                selectableAlarms.Add(type);
            }
            return selectableAlarms;
        }

        /// <summary>
        /// Starts from a copy-like wrapper of the common settings, then fills the fields the common
        /// settings do not hold from the sensor's dedicated properties.
        /// </summary>
        protected override AlarmSettingsEx GetSettingsForAlarmImpl(AlarmSettingsContext context)
        {
            AlarmConfiguration acfLane = context.Config;
            int ndxSensor = context.Source.Index;
            SensorAlarmConfiguration sacLane = acfLane.GetSensorAlarmConfiguration(ndxSensor);
            SensorAlarmType alarm = (SensorAlarmType)context.Alarm;
            AlarmSettings sngCommon = sacLane.GetSettingsForAlarm(alarm);
            AlarmSettingsEx settings = AlarmSettingsEx.FromBase(sngCommon);
            switch (alarm)
            {
                // For Percent, the sample-size field carries the minimum overall count, matching
                // the MinimumCount label chosen in GetSampleSizeDisplayImpl.
                case SensorAlarmType.Percent:
                    settings._SampleSize = sacLane.PercentDefectsMinimumOverallCount;
                    settings._TriggerThreshold = sacLane.PercentDefectsPercentTrigger;
                    break;
                
                case SensorAlarmType.Excessive:
                    settings._SampleSize = sacLane.ExcessiveDefectsSampleSize;
                    settings._TriggerThreshold = sacLane.ExcessiveDefectsPercentTrigger;
                    break;

                case SensorAlarmType.Warning:
                    settings._SampleSize = sacLane.ExcessiveWarningsSampleSize;
                    settings._TriggerThreshold = sacLane.ExcessiveWarningsPercentTrigger;
                    break;

                // Consecutive has no sample size, so only the threshold is filled.
                case SensorAlarmType.Consecutive:
                    settings._TriggerThreshold = sacLane.ConsecutiveDefectsConsecutiveTrigger;
                    break;

                case SensorAlarmType.DefectStatusOther:
                    settings._TriggerThreshold = 0; // Not Needed
                break;

                // These types keep exactly the common settings. Any value not listed throws, so a
                // new SensorAlarmType must be added here deliberately.
                case SensorAlarmType.None:
                case SensorAlarmType.NoPackageControl:
                case SensorAlarmType.NotCounting:
                case SensorAlarmType.NotRegistrating:
                case SensorAlarmType.SystemErrorMulti:
                case SensorAlarmType.Unknown:
                    break;

                default:
                    throw new IllegalDefaultCase(alarm);
            }

            return settings;
        }

        /// <summary>
        /// Read-only values are answered by the sensor configuration for the given alarm and
        /// setting, looked up with the same sensor index as the editable settings.
        /// </summary>
        protected override object GetReadOnlySettingValueImpl(AlarmSettingsContext context,
            AlarmSettings.SingleSetting setting)
        {
            AlarmConfiguration acfLane = context.Config;
            int ndxSensor = context.Source.Index;
            SensorAlarmConfiguration sacLane = acfLane.GetSensorAlarmConfiguration(ndxSensor);
            return sacLane.GetReadOnlyValue((SensorAlarmType)context.Alarm, setting);
        }
        
        /// <summary>
        /// SystemErrorMulti is checked explicitly, so the group value counts as a system error
        /// whatever the helper says about it.
        /// </summary>
        public override bool IsSystemError(Enum alarm)
        {
            SensorAlarmType type = (SensorAlarmType)alarm;
            return SensorAlarmTypeHelpers.IsSystemError(type) || type==SensorAlarmType.SystemErrorMulti;
        }

        /// <summary>
        /// Only system errors without individual settings share their details settings, and they
        /// share them with the whole group. Every other alarm gets an empty list, never null.
        /// </summary>
        public override List<Enum> GetAlarmsSharingDetailsSettingsWith(Enum alarm)
        {
            if (IsSystemError(alarm) &&
                !SensorAlarmTypeHelpers.HasIndividualSetting((SensorAlarmType)alarm))
            {
                List<SensorAlarmType> interchangeableAlarms =
                    SensorAlarmTypeHelpers.GetSystemErrorAlarms(AlarmsWithIndividualSettingsMode.Exclude);
                List<Enum> sharedAlarms = new List<Enum>(interchangeableAlarms.Count);
                foreach (SensorAlarmType type in interchangeableAlarms)
                {
                    sharedAlarms.Add(type);
                }
                return sharedAlarms;
            }

            return new List<Enum>(0);
        }

        /// <summary>
        /// Writes edited settings back for one sensor. The filter is first narrowed for the alarm
        /// type and then used for the common fields. After that, the dedicated sample-size and
        /// threshold properties are written from applyFrom without consulting the filter.
        /// </summary>
        public override void ApplySettingsToAlarm(Enum alarm, AlarmSourceEx applyToItem,
            AlarmConfiguration acfApplyTo, AlarmSettingsEx applyFrom,
            AlarmSettings.Filter filter)
        {
            int ndxSensor = applyToItem.Index;
            SensorAlarmConfiguration sacApplyTo = acfApplyTo.GetSensorAlarmConfiguration(ndxSensor);
            SensorAlarmType type = (SensorAlarmType)alarm;
            
            AlarmSettings settingsApplyTo = sacApplyTo.GetSettingsForAlarm(type);

            filter = GetEffectiveFilter(filter, type);
            settingsApplyTo.ApplyFrom(applyFrom, filter);

            switch (type)
            {
                case SensorAlarmType.Percent:
                    sacApplyTo.PercentDefectsMinimumOverallCount = applyFrom._SampleSize;
                    sacApplyTo.PercentDefectsPercentTrigger = applyFrom._TriggerThreshold;
                    break;

                case SensorAlarmType.Excessive:
                    sacApplyTo.ExcessiveDefectsSampleSize = applyFrom._SampleSize;
                    sacApplyTo.ExcessiveDefectsPercentTrigger = applyFrom._TriggerThreshold;
                    break;

                case SensorAlarmType.Warning:
                    sacApplyTo.ExcessiveWarningsSampleSize = applyFrom._SampleSize;
                    sacApplyTo.ExcessiveWarningsPercentTrigger = applyFrom._TriggerThreshold;
                    break;

                case SensorAlarmType.Consecutive:
                    // The explicit int cast drops any fractional part of a fractional threshold,
                    // e.g. 3.7 becomes 3.
                    sacApplyTo.ConsecutiveDefectsConsecutiveTrigger = (int)applyFrom._TriggerThreshold;
                    break;

                // The group's own settings were already updated above. Each member is then updated
                // by recursion, which narrows the already-effective filter again for that member's
                // type.
                case SensorAlarmType.SystemErrorMulti:
                    foreach (SensorAlarmType subAlarm in SensorAlarmTypeHelpers.GetSystemErrorAlarms(AlarmsWithIndividualSettingsMode.Exclude))
                    {
                        ApplySettingsToAlarm(subAlarm, applyToItem, acfApplyTo, applyFrom, filter);
                    }
                    break;

                case SensorAlarmType.None:
                case SensorAlarmType.NoPackageControl:
                case SensorAlarmType.NotCounting:
                case SensorAlarmType.NotRegistrating:
                case SensorAlarmType.DefectStatusOther:
                    break;

                default:
                    throw new IllegalDefaultCase(type);
            }
        }

        /// <summary>
        /// Copies common settings onto every proper alarm this sensor offers, filtered per alarm.
        /// Unlike ApplySettingsToAlarm, it leaves the dedicated sample-size and threshold
        /// properties untouched, because applyFrom is a plain AlarmSettings.
        /// </summary>
        public override void ApplySettingsToAllAlarms(AlarmSource applyToItem,
            LaneConfiguration lcfContextTo, AlarmConfiguration afcApplyTo,
            AlarmSettings applyFrom, AlarmSettings.Filter filter)
        {
            SensorConfiguration scfApplyToContext = lcfContextTo.SensorConfiguration[applyToItem.Index];
            List<Enum> alarmsSharingSettings = new List<Enum>();
            foreach (SensorAlarmType alarm in SensorAlarmTypeHelpers.GetProperAlarms(
                IncludeConditionalsFor(scfApplyToContext)))
            {
                AlarmSettings.Filter filterEffective = GetEffectiveFilter(filter, alarm);
                AlarmSettings sngApplyTo = afcApplyTo.GetSensorAlarmConfiguration(
                    applyToItem.Index).GetSettingsForAlarm(alarm);
                sngApplyTo.ApplyFrom(applyFrom, filterEffective);
            }
        }

        /// <summary>
        /// Compares the same sensor index across two configurations and delegates the per-type
        /// comparison to SensorAlarmConfiguration.
        /// </summary>
        public override bool SettingsDiffer(Enum alarm, AlarmSourceEx source,
            AlarmConfiguration lhsCompare, AlarmConfiguration rhsCompare)
        {
            int ndxSensor = source.Index;
            SensorAlarmConfiguration sacLhsCompare = lhsCompare.GetSensorAlarmConfiguration(ndxSensor);
            SensorAlarmConfiguration sacRhsCompare = rhsCompare.GetSensorAlarmConfiguration(ndxSensor);
            return SensorAlarmConfiguration.SettingsDiffer(
                (SensorAlarmType) alarm, sacLhsCompare, sacRhsCompare);
        }
        #endregion

        /// <summary>
        /// Percent-based alarms show a percentage trigger and Consecutive shows a count. The
        /// remaining listed types hide the trigger, and an unlisted value throws.
        /// </summary>
        protected override TriggerDisplay GetTriggerDisplayImpl(AlarmSettingsContext context)
        {
            SensorAlarmType alarm = (SensorAlarmType)context.Alarm;
            switch (alarm)
            {
                case SensorAlarmType.Percent:
                case SensorAlarmType.Excessive:
                case SensorAlarmType.Warning:
                    return TriggerDisplay.Percent;

                case SensorAlarmType.Consecutive:
                    return TriggerDisplay.NumberConsecutive;

                case SensorAlarmType.DefectStatusOther:
                case SensorAlarmType.NoPackageControl:
                case SensorAlarmType.NotCounting:
                case SensorAlarmType.NotRegistrating:
                case SensorAlarmType.None:
                case SensorAlarmType.SystemErrorMulti:
                    return TriggerDisplay.Hide;

                default:
                    throw new IllegalDefaultCase(alarm);
            }
        }

        protected override SampleSizeDisplay GetSampleSizeDisplayImpl(AlarmSettingsContext context)
        {
            // This null check comes before the cast, so callers can ask for the sample-size
            // display without a context and get Hide.
            if (context == null) { return SampleSizeDisplay.Hide; }

            SensorAlarmType alarm = (SensorAlarmType)context.Alarm;
            switch (alarm)
            {
                // Percent labels its sample size as a minimum count. Excessive and Warning use a
                // true sample size, matching the properties filled in GetSettingsForAlarmImpl.
                case SensorAlarmType.Percent:
                    return SampleSizeDisplay.MinimumCount;

                case SensorAlarmType.Excessive:
                case SensorAlarmType.Warning:
                    return SampleSizeDisplay.SampleSize;

                case SensorAlarmType.Consecutive:
                case SensorAlarmType.DefectStatusOther:
                case SensorAlarmType.NoPackageControl:
                case SensorAlarmType.NotCounting:
                case SensorAlarmType.NotRegistrating:
                case SensorAlarmType.None:
                case SensorAlarmType.SystemErrorMulti:
                    return SampleSizeDisplay.Hide;

                default:
                    throw new IllegalDefaultCase(alarm);
            }
        }

        /// <summary>
        /// System errors cannot be disabled and are configured through the details dialog instead,
        /// so the next method returns the opposite answer for the same alarm.
        /// </summary>
        protected override bool AllowDisableAlarmImpl(AlarmSettingsContext context)
        {
            return !IsSystemError(context.Alarm);
        }
        protected override bool ShowDetailsButtonImpl(AlarmSettingsContext context)
        {
            return IsSystemError(context.Alarm);
        }
    }
}
