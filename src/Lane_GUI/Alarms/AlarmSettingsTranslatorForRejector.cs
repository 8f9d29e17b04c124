/*
 * Maps rejector alarm configuration onto the generic alarm settings screens. It lists each
 * rejector of a lane as an alarm source and lists the rejector-group alarms. It reads and writes
 * AlarmSettings through the RejectorAlarmConfiguration picked by the source's zero-based index,
 * and decides per alarm which controls are shown. System errors are treated as a group:
 * AllSystemRejectorAlarms stands for every system error alarm without individual settings, and
 * both the details dialog and ApplySettingsToAlarm fan out to that set. Most context-based members
 * cast context.Alarm to RejectorAlarmType, so callers must pass rejector alarms.
 */
using System;
using System.Collections.Generic;
using Misc.Exceptions;
using Misc.Intellispec;
using Selmerix.Localization;
using LaneConfigurationLib;

namespace Lane_GUI.Alarms
{
    internal class AlarmSettingsTranslatorForRejector : AlarmSettingsTranslator
    {
        /// <summary>
        /// Builds the display name from the format string plus a one-based number, so rejector
        /// index 2 is shown with the number 3.
        /// </summary>
        private static String GetRejectorName(int ndxRejector)
        {
            // The alarm engine uses zero-based indexes
            // But the GUI uses human friendly 1-based indexes
            return Msg.F(Str.Rejector_R0.Dflt, ndxRejector + 1).ToTranslatedString();
        }
        public override AlarmSourceType SourceType
        {
            get { return AlarmSourceType.Rejector; }
        }

        public override MsgF GetAlarmSourceTitle()
        {
            return Msg.F(Term.Rejector.Dflt);
        }

        public override MsgF GetDialogTitle()
        {
            return Msg.F("`Rejector Alarm Configuration");
        }

        /// <summary>
        /// Returns null rather than a message for every lane.
        /// </summary>
        public override LocalizableMsg GetNoAlarmSourceForLaneMsg(int ndxLane, String sLaneName)
        {
            return null;
        }
        public override void GetSourceSelectionCaptions(
            out LocalizableMsg msgAll, out LocalizableMsg msgSelected)
        {
            msgAll = Msg.F("`All Rejectors");
            msgSelected = Msg.F("`Selected Rejectors");
        }
        /// <summary>
        /// Collects the settings the system error dialog edits, keyed by alarm. A single alarm
        /// gives a one-entry dictionary; the aggregate AllSystemRejectorAlarms gives one entry per
        /// system error alarm without individual settings.
        /// </summary>
        public override FormSystemErrorAlarmConfigurationBase CreateSystemErrorDetailsDialog(AlarmSettingsContext context)
        {
            AlarmConfiguration acfLane = context.Config;

            // The source index is the zero-based rejector index that GetSelectableAlarmSources
            // stored.
            RejectorAlarmConfiguration racfRej = acfLane.GetRejectorAlarmConfiguration(context.Source.Index);
            RejectorAlarmType rejat = (RejectorAlarmType)context.Alarm;

            Dictionary<RejectorAlarmType, AlarmSettings> dctRej2cfg;
            dctRej2cfg = new Dictionary<RejectorAlarmType, AlarmSettings>();
            if (rejat != RejectorAlarmType.AllSystemRejectorAlarms)
            {
                dctRej2cfg.Add(rejat, racfRej.GetSettingsForAlarm(rejat));
            }
            else
            {
                // Dictionary.Add throws ArgumentException if this sequence repeats an alarm.
                foreach (RejectorAlarmType alarm in AlarmTypeHelpers<RejectorAlarmType, RejectorAlarmTypes>.GetSystemErrorAlarms(AlarmsWithIndividualSettingsMode.Exclude))
                {
                    dctRej2cfg.Add(alarm, racfRej.GetSettingsForAlarm(alarm));
                }
            }

            {
                FormSystemAlarmConfiguration_Rejector frmAlmRej;
                frmAlmRej = new FormSystemAlarmConfiguration_Rejector(dctRej2cfg);
                return frmAlmRej;
            }
        }

        /// <summary>
        /// Decides only from the alarm itself; the lane configuration argument is accepted but not
        /// read here.
        /// </summary>
        private static bool IncludeConditionals(RejectorAlarmType alarm, LaneConfiguration lcfLane)
        {
            if (RejectorAlarmTypeHelpers.IncludeSystemConditionalAlarm(alarm)) return true;
            
            
            return false;
        }

        /// <summary>
        /// Wraps IncludeConditionals as a predicate bound to one lane, in the form the
        /// AlarmTypeHelpers queries take.
        /// </summary>
        private static Func<RejectorAlarmType, bool> IncludeConditionalsFor(LaneConfiguration lcfLane)
        {
            return delegate(RejectorAlarmType alarm) { return IncludeConditionals(alarm, lcfLane); };
        }
        /// <summary>
        /// Yields one source per configured rejector, with the lane ID, a one-based display name
        /// and the zero-based index. For example, 3 rejecters give indexes 0, 1, 2 named with 1, 2,
        /// 3; 0 rejecters give an empty list.
        /// </summary>
        public override List<AlarmSourceEx> GetSelectableAlarmSources(Enum alarm, LaneConfiguration lcfLane)
        {
            int ndxLane = lcfLane.LaneID;
            List<AlarmSourceEx> lstIDL = new List<AlarmSourceEx>();
            
            int cRej = lcfLane.NumberOfRejecters;
            // A null alarm is taken as the enum's default value instead of failing the unboxing
            // cast.
            RejectorAlarmType rejat = (RejectorAlarmType)(alarm ?? default(RejectorAlarmType));
            for (int ndxRej = 0; ndxRej < cRej; ++ndxRej)
            {
                bool isExcluded = false;
                if (!isExcluded)
                {
                    var alarmSrc = new AlarmSourceEx(SourceType, GetRejectorName(ndxRej), ndxLane, ndxRej);
                    lstIDL.Add(alarmSrc);
                }
            }
            return lstIDL;
        }

        /// <summary>
        /// Offers the alarms of the Rejector group, including those with individual settings, and
        /// includes conditional alarms only where IncludeConditionals accepts them.
        /// </summary>
        protected override List<Enum> GetSelectableAlarmsImpl(AlarmSource source, LaneConfiguration lcfLane
            )
        {
            List<Enum> lstenmAlarm = new List<Enum>();
            foreach (RejectorAlarmType alarm in AlarmTypeHelpers<RejectorAlarmType, RejectorAlarmTypes>.GetGroupedAlarms(
                AlarmGroup.Rejector, AlarmsWithIndividualSettingsMode.Include, IncludeConditionalsFor(lcfLane)))
            {
                bool include = false;
                if (!include) lstenmAlarm.Add(alarm);
            }
            return lstenmAlarm;
        }
        /// <summary>
        /// Wraps the stored settings of the chosen rejector and alarm in an AlarmSettingsEx. The
        /// switch passes the listed alarms through unchanged and throws IllegalDefaultCase for any
        /// other value.
        /// </summary>
        protected override AlarmSettingsEx GetSettingsForAlarmImpl(AlarmSettingsContext context)
        {
            AlarmConfiguration acfLane = context.Config;
            int ndxRej = context.Source.Index;

            RejectorAlarmConfiguration racfRej = acfLane.GetRejectorAlarmConfiguration(ndxRej);
            RejectorAlarmType rejat = (RejectorAlarmType)context.Alarm;

            AlarmSettings stgAlarm = racfRej.GetSettingsForAlarm(rejat);
            AlarmSettingsEx eacs;
            eacs = AlarmSettingsEx.FromBase(stgAlarm);

            switch (rejat)
            {
                case RejectorAlarmType.SystemError_TooManyClearEjects:
                case RejectorAlarmType.SystemError_AirPlugPurgePressureLow:
                case RejectorAlarmType.SystemError_AirPlugRetractPressureLow:
                case RejectorAlarmType.SystemError_AirPlugRetracted:
                    break;
                
                case RejectorAlarmType.AllSystemRejectorAlarms:
                    break;

                case RejectorAlarmType.Sample_ConsecutiveDefectiveRejects:
                    break;

                default:
                    throw new IllegalDefaultCase(rejat);
            }
            
            return eacs;
        }
        /// <summary>
        /// Delegates to the rejector configuration, which owns read-only values per alarm and
        /// setting.
        /// </summary>
        protected override object GetReadOnlySettingValueImpl(AlarmSettingsContext context, AlarmSettings.SingleSetting setting)
        {
            AlarmConfiguration acfLane = context.Config;
            int ndxRej = context.Source.Index;

            RejectorAlarmConfiguration racfRej = acfLane.GetRejectorAlarmConfiguration(ndxRej);
            RejectorAlarmType rejat = (RejectorAlarmType)context.Alarm;

            return racfRej.GetReadOnlyValue(rejat, setting);
        }
        /// <summary>
        /// Counts the aggregate AllSystemRejectorAlarms entry as a system error too, so it gets the
        /// same display rules as the alarms it stands for.
        /// </summary>
        public override bool IsSystemError(Enum alarm)
        {
            RejectorAlarmType rejat = (RejectorAlarmType)alarm;
            return AlarmTypeHelpers<RejectorAlarmType, RejectorAlarmTypes>.IsSystemError(rejat) || rejat == RejectorAlarmType.AllSystemRejectorAlarms;
        }

        /// <summary>
        /// System errors that lack individual settings share one details group: each of them, and
        /// the aggregate entry, returns the same list of those alarms. Any other alarm gets an
        /// empty list, never null.
        /// </summary>
        public override List<Enum> GetAlarmsSharingDetailsSettingsWith(Enum alarm)
        {
            if (IsSystemError(alarm) && !AlarmTypeHelpers<RejectorAlarmType, RejectorAlarmTypes>.HasIndividualSetting((RejectorAlarmType)alarm))
            {
                List<RejectorAlarmType> lstKindred = AlarmTypeHelpers<RejectorAlarmType, RejectorAlarmTypes>.GetSystemErrorAlarms(AlarmsWithIndividualSettingsMode.Exclude);
                List<Enum> lstenm;
                {
                    lstenm = new List<Enum>(lstKindred.Count);
                    // Each value is boxed into the List<Enum> the base type expects.
                    foreach (RejectorAlarmType rejat in lstKindred) lstenm.Add(rejat);
                }
                return lstenm;
            }
            return new List<Enum>(0);
        }
        /// <summary>
        /// Writes applyFrom into the target rejector's settings for this alarm using the effective
        /// filter for that alarm. For the aggregate entry it then recurses once per system error
        /// alarm without individual settings.
        /// </summary>
        public override void ApplySettingsToAlarm(Enum alarm, AlarmSourceEx applyToItem, AlarmConfiguration acfApplyTo,
            AlarmSettingsEx applyFrom, AlarmSettings.Filter filter)
        {
            RejectorAlarmConfiguration racfApplyTo = acfApplyTo.GetRejectorAlarmConfiguration(applyToItem.Index);
            RejectorAlarmType rejat = (RejectorAlarmType)alarm;
            AlarmSettings settingsAlarm = racfApplyTo.GetSettingsForAlarm(rejat);

            // The adjusted filter is what the recursive calls receive, and each call adjusts it
            // again for its own alarm.
            filter = GetEffectiveFilter(filter, rejat);
            settingsAlarm.ApplyFrom(applyFrom, filter);

            switch (rejat)
            {
                case RejectorAlarmType.AllSystemRejectorAlarms:
                    // Every alarm returned here must be one of the four listed system error cases,
                    // or the recursive call reaches the default case and throws.
                    foreach (RejectorAlarmType cur in AlarmTypeHelpers<RejectorAlarmType, RejectorAlarmTypes>.GetSystemErrorAlarms(AlarmsWithIndividualSettingsMode.Exclude))
                    {
                        ApplySettingsToAlarm(cur, applyToItem, acfApplyTo, applyFrom, filter);
                    }
                    break;
                case RejectorAlarmType.SystemError_TooManyClearEjects:
                case RejectorAlarmType.SystemError_AirPlugPurgePressureLow:
                case RejectorAlarmType.SystemError_AirPlugRetractPressureLow:
                case RejectorAlarmType.SystemError_AirPlugRetracted:
                    {
                        break;
                    }

                default:
                    throw new IllegalDefaultCase(rejat);
            }
        }
        /// <summary>
        /// Applies one settings object to every proper alarm of the rejector picked by
        /// applyToItem.Index. Each alarm gets its own effective filter, and conditional alarms are
        /// included only where IncludeConditionals accepts them.
        /// </summary>
        public override void ApplySettingsToAllAlarms(AlarmSource applyToItem, LaneConfiguration lcfContextTo, AlarmConfiguration afcApplyTo,
            AlarmSettings applyFrom, AlarmSettings.Filter filter)
        {
            foreach (RejectorAlarmType alarm in AlarmTypeHelpers<RejectorAlarmType, RejectorAlarmTypes>.GetProperAlarms(IncludeConditionalsFor(lcfContextTo)))
            {
                AlarmSettings.Filter filterActual = GetEffectiveFilter(filter, alarm);
                afcApplyTo.GetRejectorAlarmConfiguration(applyToItem.Index).GetSettingsForAlarm(alarm).ApplyFrom(applyFrom, filterActual);
            }
        }

        /// <summary>
        /// Compares the same rejector index in both configurations, so both must hold a rejector at
        /// that index.
        /// </summary>
        public override bool SettingsDiffer(
            Enum alarm, AlarmSourceEx source, AlarmConfiguration lhsCompare, AlarmConfiguration rhsCompare
            )
        {
            int ndx = source.Index;
            RejectorAlarmConfiguration lhsRej = lhsCompare.GetRejectorAlarmConfiguration(ndx);
            RejectorAlarmConfiguration rhsRej = rhsCompare.GetRejectorAlarmConfiguration(ndx);
            return RejectorAlarmConfiguration.SettingsDiffer(
                (RejectorAlarmType)alarm, lhsRej, rhsRej
                );
        }
        /// <summary>
        /// Hides the trigger control for the four system errors and the aggregate entry. Any other
        /// alarm throws IllegalDefaultCase.
        /// </summary>
        protected override TriggerDisplay GetTriggerDisplayImpl(AlarmSettingsContext context)
        {
            RejectorAlarmType rejat = (RejectorAlarmType)context.Alarm;

            switch (rejat)
            {
                case RejectorAlarmType.SystemError_TooManyClearEjects:
                case RejectorAlarmType.SystemError_AirPlugPurgePressureLow:
                case RejectorAlarmType.SystemError_AirPlugRetractPressureLow:
                case RejectorAlarmType.SystemError_AirPlugRetracted:
                    return TriggerDisplay.Hide;
                case RejectorAlarmType.AllSystemRejectorAlarms:
                    return TriggerDisplay.Hide;
                default:
                    throw new IllegalDefaultCase(rejat);
            }
        }
        protected override SampleSizeDisplay GetSampleSizeDisplayImpl(AlarmSettingsContext context)
        {
            // A null context returns Hide before context.Alarm is read.
            if (context == null)
            {
                return SampleSizeDisplay.Hide;
            }
            RejectorAlarmType rejat = (RejectorAlarmType)context.Alarm;

            switch (rejat)
            {
                case RejectorAlarmType.SystemError_TooManyClearEjects:
                case RejectorAlarmType.SystemError_AirPlugPurgePressureLow:
                case RejectorAlarmType.SystemError_AirPlugRetractPressureLow:
                case RejectorAlarmType.SystemError_AirPlugRetracted:
                    return SampleSizeDisplay.Hide;
                case RejectorAlarmType.AllSystemRejectorAlarms:
                    return SampleSizeDisplay.Hide;
                default:
                    throw new IllegalDefaultCase(rejat);
            }
        }
        /// <summary>
        /// System errors, the aggregate entry included, cannot be disabled. Together with
        /// ShowDetailsButtonImpl, each alarm gets exactly one of the two: a disable option or a
        /// details button.
        /// </summary>
        protected override bool AllowDisableAlarmImpl(AlarmSettingsContext context)
        {
            return !this.IsSystemError(context.Alarm);
        }

        protected override bool ShowDetailsButtonImpl(AlarmSettingsContext context)
        {
            return IsSystemError(context.Alarm);
        }

    }
}
