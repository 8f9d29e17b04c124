/*
 * Adapts the shared alarm settings screens to the lane's own alarms, where the lane is the only
 * alarm source. Each alarm's settings are read from and written to the lane's AlarmConfiguration.
 * The exception is TooManyRejects and TooFewGoodParts, whose sample size and trigger live in
 * separate configuration fields: GetSettingsForAlarmImpl copies them in and ApplySettingsToAlarm
 * writes them back. Every Enum passed in must be a LaneAlarmType, because the methods cast it and
 * any other enum throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Misc.Intellispec;
using Selmerix.Localization;
using LaneConfigurationLib;

namespace Lane_GUI.Alarms
{
    /// <summary>
    /// Alarm settings translator for the lane's own alarms: the lane is the one source (index 0),
    /// its alarms' settings are those of its alarm configuration itself.
    /// </summary>
    internal class AlarmSettingsTranslatorForLane : AlarmSettingsTranslator
    {
        public override AlarmSourceType SourceType
        {
            get { return AlarmSourceType.Lane; }
        }

        public override MsgF GetAlarmSourceTitle()
        {
            return Msg.F("`Lane");
        }

        public override MsgF GetDialogTitle()
        {
            return Msg.F("`Lane Alarm Configuration");
        }

        /// <summary>
        /// Returns null: GetSelectableAlarmSources always offers the lane itself, so there is no
        /// missing-source message to give.
        /// </summary>
        public override LocalizableMsg GetNoAlarmSourceForLaneMsg(int ndxLane, String sLaneName)
        {
            return null;
        }

        public override void GetSourceSelectionCaptions(out LocalizableMsg msgAll, out LocalizableMsg msgSelected)
        {
            msgAll = Msg.F("`All Lanes");
            msgSelected = Msg.F("`Selected Lanes");
        }

        /// <summary>
        /// Gathers the settings of every alarm that shares details with context.Alarm. When none
        /// share, DefaultIfEmpty leaves context.Alarm alone in the list, so a system error with an
        /// individual setting opens the dialog for just itself.
        /// </summary>
        public override FormSystemErrorAlarmConfigurationBase CreateSystemErrorDetailsDialog(AlarmSettingsContext context)
        {
            Dictionary<LaneAlarmType, AlarmSettings> settings = new Dictionary<LaneAlarmType, AlarmSettings>();
            foreach (LaneAlarmType alarm in GetAlarmsSharingDetailsSettingsWith(context.Alarm).DefaultIfEmpty(context.Alarm))
                settings.Add(alarm, context.Config.GetSettingsForAlarm(alarm));
            return new FormLaneSystemAlarmConfiguration(settings);
        }

        public override List<AlarmSourceEx> GetSelectableAlarmSources(Enum alarm, LaneConfiguration lcfLane)
        {
            // The lane's own name and ID, with source index 0.
            return new List<AlarmSourceEx> { new AlarmSourceEx(SourceType, lcfLane.Name, lcfLane.LaneID, 0) };
        }

        protected override List<Enum> GetSelectableAlarmsImpl(AlarmSource source, LaneConfiguration lcfLane)
        {
            return LaneAlarmTypeHelpers.GetGroupedAlarms(AlarmGroup.IndividualAlarms).Cast<Enum>().ToList();
        }

        protected override AlarmSettingsEx GetSettingsForAlarmImpl(AlarmSettingsContext context)
        {
            AlarmConfiguration config = context.Config;
            // The settings are built from the stored ones. For the two statistics alarms the
            // sample size and trigger are then overwritten with the configuration's dedicated
            // fields.
            AlarmSettingsEx settings = AlarmSettingsEx.FromBase(config.GetSettingsForAlarm(context.Alarm));
            // (the lane's statistics alarms keep their trigger and sample size in the lane's alarm configuration)
            if ((LaneAlarmType)context.Alarm == LaneAlarmType.TooManyRejects)
            {
                settings._SampleSize = config.PercentDefectsMinimumOverallCount;
                settings._TriggerThreshold = config.PercentDefectsPercentTrigger;
            }
            else if ((LaneAlarmType)context.Alarm == LaneAlarmType.TooFewGoodParts)
            {
                settings._SampleSize = config.GoodPartsSampleSize;
                settings._TriggerThreshold = config.GoodPartsTrigger;
            }
            return settings;
        }

        protected override object GetReadOnlySettingValueImpl(AlarmSettingsContext context, AlarmSettings.SingleSetting setting)
        {
            return context.Config.GetReadOnlyValue(context.Alarm, setting);
        }

        public override bool IsSystemError(Enum alarm)
        {
            return LaneAlarmTypeHelpers.IsSystemError((LaneAlarmType)alarm);
        }

        public override List<Enum> GetAlarmsSharingDetailsSettingsWith(Enum alarm)
        {
            // A system error without an individual setting shares details with every system error
            // that also has none. Any other alarm gets an empty list, which the details dialog
            // turns into that alarm alone.
            if (IsSystemError(alarm) && !LaneAlarmTypeHelpers.HasIndividualSetting((LaneAlarmType)alarm))
                return LaneAlarmTypeHelpers.GetSystemErrorAlarms(AlarmsWithIndividualSettingsMode.Exclude).Cast<Enum>().ToList();
            return new List<Enum>(0);
        }

        public override void ApplySettingsToAlarm(Enum alarm, AlarmSourceEx applyToItem, AlarmConfiguration acfApplyTo,
            AlarmSettingsEx applyFrom, AlarmSettings.Filter filter)
        {
            // The filtered settings go into the alarm's own entry first. Then the two statistics
            // alarms write sample size and trigger back to the fields GetSettingsForAlarmImpl
            // reads, so a read followed by an apply keeps them.
            acfApplyTo.GetSettingsForAlarm(alarm).ApplyFrom(applyFrom, GetEffectiveFilter(filter, alarm));
            if ((LaneAlarmType)alarm == LaneAlarmType.TooManyRejects)
            {
                acfApplyTo.PercentDefectsMinimumOverallCount = applyFrom._SampleSize;
                acfApplyTo.PercentDefectsPercentTrigger = applyFrom._TriggerThreshold;
            }
            else if ((LaneAlarmType)alarm == LaneAlarmType.TooFewGoodParts)
            {
                acfApplyTo.GoodPartsSampleSize = applyFrom._SampleSize;
                acfApplyTo.GoodPartsTrigger = (int)applyFrom._TriggerThreshold;
            }
        }

        public override void ApplySettingsToAllAlarms(AlarmSource applyToItem, LaneConfiguration lcfContextTo, AlarmConfiguration afcApplyTo,
            AlarmSettings applyFrom, AlarmSettings.Filter filter)
        {
            // Only the alarms from GetProperAlarms are changed, and only through ApplyFrom. The
            // dedicated sample size and trigger fields of TooManyRejects and TooFewGoodParts are
            // therefore left as they were.
            foreach (LaneAlarmType alarm in LaneAlarmTypeHelpers.GetProperAlarms())
                afcApplyTo.GetSettingsForAlarm(alarm).ApplyFrom(applyFrom, GetEffectiveFilter(filter, alarm));
        }

        public override bool SettingsDiffer(Enum alarm, AlarmSourceEx source, AlarmConfiguration lhsCompare, AlarmConfiguration rhsCompare)
        {
            // The comparison is done by SensorAlarmConfiguration.SettingsDiffer, on the alarm and
            // the two configurations.
            return SensorAlarmConfiguration.SettingsDiffer(alarm, lhsCompare, rhsCompare);
        }

        protected override TriggerDisplay GetTriggerDisplayImpl(AlarmSettingsContext context)
        {
            // TooManyRejects shows its trigger as a percent and TooFewGoodParts as a part count,
            // matching the fields they are stored in; every other alarm hides it.
            if ((LaneAlarmType)context.Alarm == LaneAlarmType.TooManyRejects) return TriggerDisplay.Percent;
            if ((LaneAlarmType)context.Alarm == LaneAlarmType.TooFewGoodParts) return TriggerDisplay.Parts;
            return TriggerDisplay.Hide;
        }

        protected override SampleSizeDisplay GetSampleSizeDisplayImpl(AlarmSettingsContext context)
        {
            // A null context hides the sample size before the cast could throw.
            if (context == null) return SampleSizeDisplay.Hide;
            if ((LaneAlarmType)context.Alarm == LaneAlarmType.TooManyRejects) return SampleSizeDisplay.MinimumCount;
            if ((LaneAlarmType)context.Alarm == LaneAlarmType.TooFewGoodParts) return SampleSizeDisplay.SampleSize;
            return SampleSizeDisplay.Hide;
        }

        protected override bool AllowDisableAlarmImpl(AlarmSettingsContext context)
        {
            // System errors cannot be disabled but do show a details button, so for any alarm
            // these two methods return opposite values.
            return !IsSystemError(context.Alarm);
        }

        protected override bool ShowDetailsButtonImpl(AlarmSettingsContext context)
        {
            return IsSystemError(context.Alarm);
        }
    }
}
