/*
 * Connects generic alarm-settings dialog calls, which pass alarms as Enum and sources by an
 * integer index, to the per-machine-part alarm configuration of a lane. Most operations convert
 * the source index through the configuration's MPLocalIndex generator into an MPNormalIndex and
 * then an MPJoseIndex, and use that to fetch the MachinePartAlarmConfiguration. Sample size and
 * trigger threshold live in type-specific properties of that configuration rather than in
 * AlarmSettings, so reading and writing switch on the alarm type, and the display methods choose
 * which of these values the dialog shows. SYSTEM_ERROR stands for the whole set returned by
 * GetSystemErrorAlarms in ADJOINED mode: the details dialog gathers all of them, and applying
 * settings to it repeats the apply for each.
 */
using System;
using System.Collections.Generic;

using Misc;
using Misc.Exceptions;
using Misc.Intellispec;
using Selmerix.Localization;
using LaneConfigurationLib;

namespace Lane_GUI.Alarms
{
    class AlarmSettingsTranslatorForMachinePart : AlarmSettingsTranslator
    {
        /// <summary>
        /// Stamped onto every AlarmSourceEx built by GetSelectableAlarmSources.
        /// </summary>
        public override AlarmSourceType SourceType { get { return AlarmSourceType.MACHINEPART; } }
        public override MsgF GetAlarmSourceTitle()
        {
            return Msg.F(Str.Machine_Part.Dflt);
        }

        public override MsgF GetDialogTitle()
        {
            return Msg.F("`Machine Part Alarm Configuration");
        }

        /// <summary>
        /// Both arguments are ignored, so every lane gets the same message.
        /// </summary>
        public override LocalizableMsg GetNoAlarmSourceForLaneMsg(int ndxLane, string sLaneName)
        {
            return Msg.F(Str.No_Machine_Parts.Dflt);
        }

        public override void GetSourceSelectionCaptions(out LocalizableMsg msgAll, out LocalizableMsg msgSelected)
        {
            msgAll = Msg.F("`All Machine Parts");
            msgSelected = Msg.F("`Selected Machine Parts");
        }

        /// <summary>
        /// For an ordinary alarm the dictionary has one entry; for SYSTEM_ERROR it has one entry
        /// per alarm in the ADJOINED system-error list, so a single dialog edits them together.
        /// Dictionary.Add throws on a repeated key, so that list must not contain duplicates.
        /// </summary>
        public override FormSystemErrorAlarmConfigurationBase CreateSystemErrorDetailsDialog(AlarmSettingsContext context)
        {
            AlarmConfiguration acfLane = context.Config;
            // context.Source.Index holds the normal index that GetSelectableAlarmSources stored,
            // and converting it back yields the MPJoseIndex that keys the configuration lookup.
            MPNormalIndex ndxMachinePart = acfLane.MPLocalIndex.NormalIndex(context.Source.Index);

            MPJoseIndex ndxMachinePartJose = ndxMachinePart.JoseIndex;
            MachinePartAlarmConfiguration mpaConfig = acfLane.GetMachinePartAlarmConfiguration(ndxMachinePartJose);

            // Unboxing cast: context.Alarm must hold a MachinePartAlarmType, otherwise an
            // InvalidCastException is thrown.
            MachinePartAlarmType specificAlarmType = (MachinePartAlarmType)context.Alarm;
            Dictionary<MachinePartAlarmType, AlarmSettings> dictAlarmSettings = new Dictionary<MachinePartAlarmType, AlarmSettings>();
            if (specificAlarmType != MachinePartAlarmType.SYSTEM_ERROR)
            {
                dictAlarmSettings.Add(specificAlarmType, mpaConfig.GetSettingsForAlarm(specificAlarmType));
            }
            else
            {
                foreach (MachinePartAlarmType alarm in AlarmTypeHelpers<MachinePartAlarmType, MachinePartAlarmTypes>.GetSystemErrorAlarms(AlarmsWithIndividualSettingsMode.ADJOINED))
                {
                    dictAlarmSettings.Add(alarm, mpaConfig.GetSettingsForAlarm(alarm));
                }
            }
            return new FormSystemAlarmConfiguration_MachinePart(dictAlarmSettings);
        }

        /// <summary>
        /// The result depends only on the alarm type through MachinePartAlarmTypeHelpers; lcfLane
        /// is not read.
        /// </summary>
        private static bool IncludeConditionals(MachinePartAlarmType alarm, LaneConfiguration lcfLane)
        {
            if (MachinePartAlarmTypeHelpers.IncludeSystemConditionalAlarm(alarm))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds a predicate that captures the lane, handed to GetGroupedAlarms and
        /// GetProperAlarms to decide which conditional alarms are listed.
        /// </summary>
        private static Func<MachinePartAlarmType, bool> IncludeConditionalsFor(LaneConfiguration lcfLane)
        {
            return (MachinePartAlarmType alarm) => IncludeConditionals(alarm, lcfLane);
        }

        /// <summary>
        /// Returns one source per MPJoseIndex in the half-open range from JoseFirstIndex to
        /// JoseEndIndex; for example, a first index of 0 and an end index of 3 yields three
        /// sources. A null alarm becomes DEFAULT_DUMMY_VALUE before the cast, and the alarm does
        /// not change which sources are returned.
        /// </summary>
        public override List<AlarmSourceEx> GetSelectableAlarmSources(Enum alarm, LaneConfiguration lcfLane)
        {
            int laneID = lcfLane.LaneID;
            List<AlarmSourceEx> sources = new List<AlarmSourceEx>();
            MPIndex.Generator genMachinePartIndex = lcfLane.MPLocalIndex;
            MachinePartAlarmType typeAlarm = (MachinePartAlarmType)(alarm ?? MachinePartAlarmType.DEFAULT_DUMMY_VALUE);

            for (MPJoseIndex nJoseIndex = genMachinePartIndex.JoseFirstIndex; nJoseIndex < genMachinePartIndex.JoseEndIndex; ++nJoseIndex)
            {
                bool include = false;
                if (!include)
                {
                    // The name is looked up by MPJoseIndex, while the source keeps the normal
                    // index as an int, which the other methods turn back into an MPJoseIndex.
                    AlarmSourceEx newSource = new AlarmSourceEx(SourceType, lcfLane.GetMachinePartName(nJoseIndex), laneID, (int)nJoseIndex.NormalIndex);
                    sources.Add(newSource);
                }
            }

            return sources;
        }

        /// <summary>
        /// Returns, in the helper's order, every alarm from group CLASSED_NO_SYSTEM in INDIVIDUAL
        /// mode that passes the lane's conditional predicate.
        /// </summary>
        protected override List<Enum> GetSelectableAlarmsImpl(AlarmSource source, LaneConfiguration lcfLane)
        {
            List<Enum> returnAlarms = new List<Enum>();
            foreach (MachinePartAlarmType alarm in AlarmTypeHelpers<MachinePartAlarmType, MachinePartAlarmTypes>.GetGroupedAlarms(AlarmGroup.CLASSED_NO_SYSTEM, AlarmsWithIndividualSettingsMode.INDIVIDUAL, IncludeConditionalsFor(lcfLane)))
            {
                bool include = false;
                if (!include)
                {
                    returnAlarms.Add(alarm);
                }
            }

            return returnAlarms;
        }

        /// <summary>
        /// Copies the common AlarmSettings through FromBase, then overlays sample size and
        /// threshold from the matching configuration properties. ConsecutiveDefectsError sets only
        /// the threshold, so its _SampleSize keeps whatever FromBase produced. DEFAULT_DUMMY_VALUE,
        /// SYSTEM_ERROR and SYSTEM_CONDITIONAL return the plain copy; any other type throws
        /// IllegalDefaultCase, so a new alarm type needs a case here and in ApplySettingsToAlarm.
        /// </summary>
        protected override AlarmSettingsEx GetSettingsForAlarmImpl(AlarmSettingsContext context)
        {
            AlarmConfiguration acfLane = context.Config;
            MPIndex.Generator genMPIndex = context.Config.MPLocalIndex;
            MPNormalIndex ndxNormal = genMPIndex.NormalIndex(context.Source.Index);
            MPJoseIndex ndxJose = ndxNormal.JoseIndex;
            MachinePartAlarmConfiguration mpaConfig = acfLane.GetMachinePartAlarmConfiguration(ndxJose);
            MachinePartAlarmType specificAlarmType = (MachinePartAlarmType)context.Alarm;
            AlarmSettings baseSettings = mpaConfig.GetSettingsForAlarm(specificAlarmType);
            AlarmSettingsEx returnSettings = AlarmSettingsEx.FromBase(baseSettings);
            switch (specificAlarmType)
            {
                case MachinePartAlarmType.PercentDefectsError:
                    // For percent defects the minimum overall count plays the role of sample size,
                    // which GetSampleSizeDisplayImpl labels MinimumCount.
                    returnSettings._SampleSize = mpaConfig.PercentDefectsMinimumOverallCount;
                    returnSettings._TriggerThreshold = mpaConfig.PercentDefectsPercentTrigger;
                    break;
                case MachinePartAlarmType.ExcessiveDefectsError:
                    returnSettings._SampleSize = mpaConfig.ExcessiveDefectsSampleSize;
                    returnSettings._TriggerThreshold = mpaConfig.ExcessiveDefectsPercentTrigger;
                    break;
                case MachinePartAlarmType.ExcessiveWarningsError:
                    returnSettings._SampleSize = mpaConfig.ExcessiveWarningsSampleSize;
                    returnSettings._TriggerThreshold = mpaConfig.ExcessiveWarningsPercentTrigger;
                    break;
                case MachinePartAlarmType.ConsecutiveDefectsError:
                    returnSettings._TriggerThreshold = mpaConfig.ConsecutiveDefectsConsecutiveTrigger;
                    break;
                case MachinePartAlarmType.CorrelationValueOutOfRangeError:
                    returnSettings._SampleSize = mpaConfig.CorrelationValueOutOfRangeSampleSize;
                    returnSettings._TriggerThreshold = mpaConfig.CorrelationValueOutOfRangeTrigger;
                    break;
                case MachinePartAlarmType.DEFAULT_DUMMY_VALUE:
                case MachinePartAlarmType.SYSTEM_ERROR:
                case MachinePartAlarmType.SYSTEM_CONDITIONAL:
                    break;
                default:
                    throw new IllegalDefaultCase(specificAlarmType);
            }

            return returnSettings;
        }

        /// <summary>
        /// Resolves the same configuration as the other methods, then lets it report the value for
        /// this alarm and setting.
        /// </summary>
        protected override object GetReadOnlySettingValueImpl(AlarmSettingsContext context, AlarmSettings.SingleSetting setting)
        {
            MPIndex.Generator genMPIndex = context.Config.MPLocalIndex;
            MPNormalIndex ndxNormal = genMPIndex.NormalIndex(context.Source.Index);
            MPJoseIndex ndxJose = ndxNormal.JoseIndex;
            MachinePartAlarmConfiguration mpaConfig = context.Config.GetMachinePartAlarmConfiguration(ndxJose);
            MachinePartAlarmType specificAlarmType = (MachinePartAlarmType)context.Alarm;
            return mpaConfig.GetReadOnlyValue(specificAlarmType, setting);
        }

        public override bool IsSystemError(Enum alarm)
        {
            MachinePartAlarmType mpType = (MachinePartAlarmType)alarm;
            // The umbrella SYSTEM_ERROR is tested explicitly in addition to the helper's
            // classification.
            return AlarmTypeHelpers<MachinePartAlarmType, MachinePartAlarmTypes>.IsSystemError(mpType) || (mpType == MachinePartAlarmType.SYSTEM_ERROR);
        }

        /// <summary>
        /// Only a system error without an individual setting shares its details; the ADJOINED list
        /// is then boxed into Enum values. Any other alarm gets an empty list, never null.
        /// </summary>
        public override List<Enum> GetAlarmsSharingDetailsSettingsWith(Enum alarm)
        {
            if (IsSystemError(alarm) && !AlarmTypeHelpers<MachinePartAlarmType, MachinePartAlarmTypes>.HasIndividualSetting((MachinePartAlarmType)alarm))
            {
                List<MachinePartAlarmType> returnAlarms = AlarmTypeHelpers<MachinePartAlarmType, MachinePartAlarmTypes>.GetSystemErrorAlarms(AlarmsWithIndividualSettingsMode.ADJOINED);
                List<Enum> returnGenericAlarms = new List<Enum>(returnAlarms.Count);
                foreach (MachinePartAlarmType alarmType in returnAlarms)
                {
                    returnGenericAlarms.Add(alarmType);
                }

                return returnGenericAlarms;
            }

            return new List<Enum>(0);
        }

        /// <summary>
        /// Applies the common fields first with the effective filter, then copies the type-specific
        /// sample size and threshold whatever the filter says. SYSTEM_CONDITIONAL and unknown types
        /// throw IllegalDefaultCase after the common fields have already been written.
        /// </summary>
        public override void ApplySettingsToAlarm(Enum alarm, AlarmSourceEx applyToItem, AlarmConfiguration acfApplyTo, AlarmSettingsEx applyFrom, AlarmSettings.Filter filter)
        {
            MPIndex.Generator genMPIndex = acfApplyTo.MPLocalIndex;
            MPNormalIndex ndxNormal = genMPIndex.NormalIndex(applyToItem.Index);
            MPJoseIndex ndxJose = ndxNormal.JoseIndex;
            MachinePartAlarmConfiguration mpaConfig = acfApplyTo.GetMachinePartAlarmConfiguration(ndxJose);
            MachinePartAlarmType specificAlarmType = (MachinePartAlarmType)alarm;

            AlarmSettings asToApply = mpaConfig.GetSettingsForAlarm(specificAlarmType);
            // The parameter is reassigned, so the SYSTEM_ERROR branch below passes the adjusted
            // filter on, and each nested call adjusts it again for its own alarm.
            filter = GetEffectiveFilter(filter, specificAlarmType);
            asToApply.ApplyFrom(applyFrom, filter);
            switch (specificAlarmType)
            {
                case MachinePartAlarmType.PercentDefectsError:
                    mpaConfig.PercentDefectsMinimumOverallCount = applyFrom._SampleSize;
                    mpaConfig.PercentDefectsPercentTrigger = applyFrom._TriggerThreshold;
                    break;
                case MachinePartAlarmType.ExcessiveDefectsError:
                    mpaConfig.ExcessiveDefectsSampleSize = applyFrom._SampleSize;
                    mpaConfig.ExcessiveDefectsPercentTrigger = applyFrom._TriggerThreshold;
                    break;
                case MachinePartAlarmType.ExcessiveWarningsError:
                    mpaConfig.ExcessiveWarningsSampleSize = applyFrom._SampleSize;
                    mpaConfig.ExcessiveWarningsPercentTrigger = applyFrom._TriggerThreshold;
                    break;
                case MachinePartAlarmType.ConsecutiveDefectsError:
                    // Explicit conversion to int; for a fractional value such as 4.7 this
                    // truncates to 4.
                    mpaConfig.ConsecutiveDefectsConsecutiveTrigger = (int)applyFrom._TriggerThreshold;
                    break;
                case MachinePartAlarmType.CorrelationValueOutOfRangeError:
                    mpaConfig.CorrelationValueOutOfRangeSampleSize = applyFrom._SampleSize;
                    mpaConfig.CorrelationValueOutOfRangeTrigger = (int)applyFrom._TriggerThreshold;
                    break;
                case MachinePartAlarmType.SYSTEM_ERROR:
                    // Each nested call reaches its own case above, so the umbrella's values are
                    // written into every adjoined system-error alarm as well as into
                    // SYSTEM_ERROR's own settings.
                    foreach (MachinePartAlarmType systemErrorAlarm in AlarmTypeHelpers<MachinePartAlarmType, MachinePartAlarmTypes>.GetSystemErrorAlarms(AlarmsWithIndividualSettingsMode.ADJOINED))
                    {
                        ApplySettingsToAlarm(systemErrorAlarm, applyToItem, acfApplyTo, applyFrom, filter);
                    }
                    break;
                case MachinePartAlarmType.DEFAULT_DUMMY_VALUE:
                    // Nothing type-specific to copy; only the common fields above were applied.
                    break;
                case MachinePartAlarmType.SYSTEM_CONDITIONAL:
                default:
                    throw new IllegalDefaultCase(specificAlarmType);
            }
        }

        /// <summary>
        /// Copies only the common AlarmSettings fields, not sample sizes or thresholds, into every
        /// proper alarm that passes the lane's conditional predicate, with the filter adjusted per
        /// alarm. lcfContextTo is used only to build that predicate.
        /// </summary>
        public override void ApplySettingsToAllAlarms(AlarmSource applyToItem, LaneConfiguration lcfContextTo, AlarmConfiguration acfApplyTo, AlarmSettings applyFrom, AlarmSettings.Filter filter)
        {
            MPIndex.Generator genMPIndex = acfApplyTo.MPLocalIndex;

            foreach (MachinePartAlarmType alarm in AlarmTypeHelpers<MachinePartAlarmType, MachinePartAlarmTypes>.GetProperAlarms(IncludeConditionalsFor(lcfContextTo)))
            {
                AlarmSettings.Filter effectiveFilter = GetEffectiveFilter(filter, alarm);
                // The index and configuration lookup give the same result on every pass, since
                // applyToItem does not change inside the loop.
                MPNormalIndex ndxNormal = genMPIndex.NormalIndex(applyToItem.Index);
                MPJoseIndex ndxJose = ndxNormal.JoseIndex;
                MachinePartAlarmConfiguration mpaConfig = acfApplyTo.GetMachinePartAlarmConfiguration(ndxJose);
                AlarmSettings asToApply = mpaConfig.GetSettingsForAlarm(alarm);
                asToApply.ApplyFrom(applyFrom, effectiveFilter);
            }
        }

        /// <summary>
        /// The same source index is resolved separately in each configuration, each through its own
        /// MPLocalIndex generator, before the static comparison on MachinePartAlarmConfiguration.
        /// </summary>
        public override bool SettingsDiffer(Enum alarm, AlarmSourceEx source, AlarmConfiguration lhsCompare, AlarmConfiguration rhsCompare)
        {
            MPIndex.Generator genMPIndexLeft = lhsCompare.MPLocalIndex;
            MPIndex.Generator genMPIndexRight = rhsCompare.MPLocalIndex;
            MPNormalIndex ndxNormalLeft = genMPIndexLeft.NormalIndex(source.Index);
            MPNormalIndex ndxNormalRight = genMPIndexRight.NormalIndex(source.Index);
            MPJoseIndex ndxJoseLeft = ndxNormalLeft.JoseIndex;
            MPJoseIndex ndxJoseRight = ndxNormalRight.JoseIndex;
            MachinePartAlarmConfiguration mpaConfigLeft = lhsCompare.GetMachinePartAlarmConfiguration(ndxJoseLeft);
            MachinePartAlarmConfiguration mpaConfigRight = rhsCompare.GetMachinePartAlarmConfiguration(ndxJoseRight);

            return MachinePartAlarmConfiguration.SettingsDiffer((MachinePartAlarmType)alarm, mpaConfigLeft, mpaConfigRight);
        }

        /// <summary>
        /// Percent-based alarms show a percent trigger, consecutive defects a count, and
        /// correlation out of range a number of parts. Unlike GetSettingsForAlarmImpl,
        /// SYSTEM_CONDITIONAL is not accepted here and throws IllegalDefaultCase.
        /// </summary>
        protected override TriggerDisplay GetTriggerDisplayImpl(AlarmSettingsContext context)
        {
            MachinePartAlarmType specificAlarmType = (MachinePartAlarmType)context.Alarm;
            switch (specificAlarmType)
            {
                case MachinePartAlarmType.PercentDefectsError:
                case MachinePartAlarmType.ExcessiveDefectsError:
                case MachinePartAlarmType.ExcessiveWarningsError:
                    return TriggerDisplay.Percent;
                case MachinePartAlarmType.ConsecutiveDefectsError:
                    return TriggerDisplay.NumberConsecutive;
                case MachinePartAlarmType.CorrelationValueOutOfRangeError:
                    return TriggerDisplay.Parts;
                case MachinePartAlarmType.DEFAULT_DUMMY_VALUE:
                case MachinePartAlarmType.SYSTEM_ERROR:
                    return TriggerDisplay.Hide;
                default:
                    throw new IllegalDefaultCase(specificAlarmType);
            }
        }

        protected override SampleSizeDisplay GetSampleSizeDisplayImpl(AlarmSettingsContext context)
        {
            // A null context hides the sample size rather than throwing; the other context-based
            // methods dereference it directly.
            if (context == null)
            {
                return SampleSizeDisplay.Hide;
            }

            MachinePartAlarmType specificAlarmType = (MachinePartAlarmType)context.Alarm;
            switch (specificAlarmType)
            {
                case MachinePartAlarmType.PercentDefectsError:
                    return SampleSizeDisplay.MinimumCount;
                case MachinePartAlarmType.ExcessiveDefectsError:
                case MachinePartAlarmType.ExcessiveWarningsError:
                case MachinePartAlarmType.CorrelationValueOutOfRangeError:
                    return SampleSizeDisplay.SampleSize;
                case MachinePartAlarmType.DEFAULT_DUMMY_VALUE:
                // Consecutive defects store only a threshold, so there is no sample size to show.
                case MachinePartAlarmType.ConsecutiveDefectsError:
                case MachinePartAlarmType.SYSTEM_ERROR:
                    return SampleSizeDisplay.Hide;
                default:
                    throw new IllegalDefaultCase(specificAlarmType);
            }
        }

        /// <summary>
        /// Negation of IsSystemError, so every system error, SYSTEM_ERROR included, returns false.
        /// </summary>
        protected override bool AllowDisableAlarmImpl(AlarmSettingsContext context)
        {
            return !IsSystemError(context.Alarm);
        }

        /// <summary>
        /// Complement of AllowDisableAlarmImpl: an alarm gets the details button exactly when it
        /// cannot be disabled.
        /// </summary>
        protected override bool ShowDetailsButtonImpl(AlarmSettingsContext context)
        {
            return IsSystemError(context.Alarm);
        }
    }
}
