using System;
using System.Collections.Generic;
using System.Linq;

namespace Lane_GUI.Alarms
{
    /// <summary>
    /// The alarm, its source and the configuration passed to translator methods. All three fields
    /// are readonly, so a different alarm needs a new context.
    /// </summary>
    public class AlarmSettingsContext
    {
        public readonly Enum Alarm;
        public readonly Misc.Intellispec.AlarmSourceEx Source;
        public readonly LaneConfigurationLib.AlarmConfiguration Config;

        public AlarmSettingsContext(
            Enum alarm,
            Misc.Intellispec.AlarmSourceEx source,
            LaneConfigurationLib.AlarmConfiguration config)
        {
            this.Alarm = alarm;
            this.Source = source;
            this.Config = config;
        } // ctor

        /// <summary>
        /// Creates a new context for use where are the only difference is the alarm. Used
        /// internal to implement an alarm type where only the type matters so the call site
        /// can use the same context for determining captions.
        /// </summary>
        /// <param name="newAlarm">Alarm.</param>
        /// <returns>A new context. Warning, the new context returned is read-only since it
        /// so not have a reference to the LaneConfiguration and PartConfiguration.</returns>
        public AlarmSettingsContext ChangeContext(Enum newAlarm)
        {
            // The source and configuration references are shared with the original context, not
            // copied.
            return new AlarmSettingsContext(newAlarm, this.Source, this.Config);
        } // ChangeContext()
    } // AlarmSettingsContext

    /// <summary>
    /// Alarm settings behavior for one alarm source type. Public wrappers treat a null context as
    /// "do nothing" before calling the derived Impl methods.
    /// </summary>
    abstract class AlarmSettingsTranslator
    {
        #region Class Methods
        /// <summary>
        /// Translate single sample size display setting to bit flag settings.
        /// </summary>
        /// <param name="single">A single sample sise display setting.</param>
        /// <returns>Corresponding set of bit flags.</returns>
        public static SampleSizeDisplays ToFlags(SampleSizeDisplay single)
        {
            switch (single)
            {
                case SampleSizeDisplay.Hide: return SampleSizeDisplays.None;
                case SampleSizeDisplay.SampleSize: return SampleSizeDisplays.SampleSize;
                case SampleSizeDisplay.MinimumCount: return SampleSizeDisplays.MinimumCount;
                default:
                    // New enum members must be added here, or the conversion throws.
                    throw new Misc.Exceptions.IllegalDefaultCase(single);
            }
        } // ToFlags()

        /// <summary>
        /// Maps a single trigger display choice to its flag. Hide maps to None, and an unknown
        /// value throws.
        /// </summary>
        public static TriggerDisplays ToFlags(TriggerDisplay single)
        {
            switch (single)
            {
                case TriggerDisplay.Hide: return TriggerDisplays.None;
                case TriggerDisplay.Percent: return TriggerDisplays.Percent;
                case TriggerDisplay.Thousand: return TriggerDisplays.Thousand;
                case TriggerDisplay.NumberConsecutive: return TriggerDisplays.NumberConsecutive;
                case TriggerDisplay.Parts: return TriggerDisplays.Parts;
                default:
                    throw new Misc.Exceptions.IllegalDefaultCase(single);
            }
        } // ToFlags()
        #endregion

        public abstract Misc.Intellispec.AlarmSourceType SourceType
        {
            get;
        }

        protected abstract List<Enum> GetSelectableAlarmsImpl(
            Misc.Intellispec.AlarmSource source,
            LaneConfigurationLib.LaneConfiguration lcfLane);

        protected abstract TriggerDisplay GetTriggerDisplayImpl(AlarmSettingsContext context);
        protected abstract SampleSizeDisplay GetSampleSizeDisplayImpl(AlarmSettingsContext context);
        protected abstract bool AllowDisableAlarmImpl(AlarmSettingsContext context);
        protected abstract bool ShowDetailsButtonImpl(AlarmSettingsContext context);
        protected abstract LaneConfigurationLib.AlarmSettingsEx GetSettingsForAlarmImpl(AlarmSettingsContext context);
        protected abstract object GetReadOnlySettingValueImpl(AlarmSettingsContext context, LaneConfigurationLib.AlarmSettings.SingleSetting setting);

        #region Dynamic Dispatch Methods
        /// <summary>
        /// Gets the sources for which the alarm may be set.
        /// </summary>
        /// <param name="alarm">Alarm enum value.</param>
        /// <param name="lcfLane">Lane config.</param>
        /// <returns>List of enum values that may apply this alarm for lane.</returns>
        public abstract List<Misc.Intellispec.AlarmSourceEx> GetSelectableAlarmSources(
            Enum alarm,
            LaneConfigurationLib.LaneConfiguration lcfLane);

        public abstract Selmerix.Localization.MsgF GetAlarmSourceTitle();

        public abstract Selmerix.Localization.LocalizableMsg GetNoAlarmSourceForLaneMsg(
            int ndxLane,
            string sLaneName);

        public abstract void GetSourceSelectionCaptions(
            out Selmerix.Localization.LocalizableMsg msgAll,
            out Selmerix.Localization.LocalizableMsg msgSelected);

        public abstract Selmerix.Localization.MsgF GetDialogTitle();

        public abstract FormSystemErrorAlarmConfigurationBase CreateSystemErrorDetailsDialog(
            AlarmSettingsContext context);

        public abstract bool IsSystemError(Enum alarm);

        public abstract List<Enum> GetAlarmsSharingDetailsSettingsWith(Enum alarm);

        public abstract void ApplySettingsToAlarm(
            Enum alarm,
            Misc.Intellispec.AlarmSourceEx applyToItem,
            LaneConfigurationLib.AlarmConfiguration acfApplyTo,
            LaneConfigurationLib.AlarmSettingsEx applyFrom,
            LaneConfigurationLib.AlarmSettings.Filter filter);

        public abstract void ApplySettingsToAllAlarms(
            Misc.Intellispec.AlarmSource applyToItem,
            LaneConfigurationLib.LaneConfiguration lcfContextTo,
            LaneConfigurationLib.AlarmConfiguration afcApplyTo,
            LaneConfigurationLib.AlarmSettings applyFrom,
            LaneConfigurationLib.AlarmSettings.Filter filter);

        public abstract bool SettingsDiffer(
            Enum alarm,
            Misc.Intellispec.AlarmSourceEx source,
            LaneConfigurationLib.AlarmConfiguration lhsCompare,
            LaneConfigurationLib.AlarmConfiguration rhsCompare);
        #endregion

        #region Helper functions
        /// <summary>
        /// Checks alarm settings translation context.
        /// </summary>
        /// <param name="context">aarm settings translation context.</param>
        /// <returns><c>true</c> if context is not <c>null</c>; <c>false</c> otherwise.</returns>
        protected static bool CheckContext(AlarmSettingsContext context)
        {
            // Null is a valid input meaning no alarm is selected; the callers return a neutral
            // value instead of throwing.
            return null != context; // Sometimes intentionally null, means "don't do anything"
        } // CheckContext()
        #endregion

        /// <summary>
        /// Gets the sample size display setting.
        /// </summary>
        /// <param name="context">context (display setting may be alarm specific</param>
        /// <returns>Sample size display setting.</returns>
        public SampleSizeDisplay GetSampleSizeDisplay(AlarmSettingsContext context)
        {
            if (false == CheckContext(context))
            { // Intentionally null, let caller decide that means
                // Hide maps to SampleSizeDisplays.None, so a null context shows no sample size.
                return SampleSizeDisplay.Hide;
            }

            // Let derived class put the details...
            return GetSampleSizeDisplayImpl(context);
        } // GetSampleSizeDisplay()

        /// <summary>
        /// Flag form of the sample size display; a null context gives None.
        /// </summary>
        public SampleSizeDisplays GetSampleSizeDisplaysUsed(AlarmSettingsContext context)
        {
            var ss = GetSampleSizeDisplay(context);
            return ToFlags(ss);
        } // GetSampleSizeDisplays()

        /// <summary>
        /// Gets the trigger display setting.
        /// </summary>
        /// <param name="context">context (display setting may be alarm specific</param>
        /// <returns>Sample size display setting.</returns>
        public TriggerDisplay GetTriggerDisplay(AlarmSettingsContext context)
        {
            if (false == CheckContext(context))
            { // Intentionally null, let caller decide that means
                return TriggerDisplay.Hide;
            }
            return GetTriggerDisplayImpl(context);
        } // GetTriggerDisplay()

        /// <summary>
        /// Flag form of the trigger display; a null context gives None.
        /// </summary>
        public TriggerDisplays GetTriggerDisplaysUsed(AlarmSettingsContext context)
        {
            var td = GetTriggerDisplay(context);
            return ToFlags(td);
        } // GetTriggerDisplays()

        /// <summary>
        /// Determines whether alarm on/off setting should be enabled.
        /// </summary>
        /// <param name="context">The context.</param>
        public bool AllowDisableAlarm(AlarmSettingsContext context)
        {
            // Short-circuit evaluation keeps a null context from reaching the derived method.
            return CheckContext(context) && AllowDisableAlarmImpl(context);
        } // AllowDisableAlarm()

        /// <summary>
        /// Determines whether the appropriate <b>settings</b> alarm configuration
        /// specific dialog button should be shown. Note: may return <c>false</c> even
        /// if the alarm configuration specific details dialog derives from base class
        /// that allows there general alarm configuration settings.
        /// </summary>
        /// <param name="context">alarm settings translation context.</param>
        /// <returns><c>true</c> if alarm configurtion specific dialog is shown; <c>false</c> otherwise.</returns>
        public bool ShowDetailsButton(AlarmSettingsContext context)
        {
            return CheckContext(context) && ShowDetailsButtonImpl(context);
        } // ShowDetailsButton()

        /// <summary>
        /// Returns a snapshop of the alarm settings.
        /// </summary>
        /// <param name="context">alarm settings context.</param>
        /// <returns>Alarm settings.</returns>
        public LaneConfigurationLib.AlarmSettingsEx GetSettingsForAlarm(AlarmSettingsContext context)
        {
            if (false == CheckContext(context))
            {
                return null;
            }
            return GetSettingsForAlarmImpl(context);
        } // GetSettingsForAlarm()

        /// <summary>
        /// Gets the alarms for which the source may be set.
        /// </summary>
        /// <param name="source">Alarm source; if <c>null</c>, no alarms are returned.</param>
        /// <param name="lcf">Lane config.</param>
        /// <returns>List of enum values that may apply this alarm to alarm source.</returns>
        public List<Enum> GetSelectableAlarms(
            Misc.Intellispec.AlarmSource source,
            LaneConfigurationLib.LaneConfiguration lcf)
        {
            List<Enum> selectable;
            if (null != source && null != lcf)
            {
                selectable = GetSelectableAlarmsImpl(source, lcf);
            }
            else
            {
                selectable = null;
            }

            // If null, then there are no selectable alarms for the source
            // translator combination
            if (null == selectable)
            {
                // An empty list is returned instead of null, so callers can iterate without
                // checking.
                selectable = new List<Enum>(0);
            }

            return selectable;
        } // GetSelectableAlarms()

        /// <summary>
        /// Returns null for a null context; otherwise the derived class supplies the read-only
        /// value.
        /// </summary>
        public object GetReadonlySettingValue(AlarmSettingsContext context, LaneConfigurationLib.AlarmSettings.SingleSetting setting)
        {
            if (false == CheckContext(context))
            {
                return null;
            }
            return GetReadOnlySettingValueImpl(context, setting);
        } // GetReadonlySettingValue()

        /// <summary>
        /// Gets the alarm sources for which the alarm may be set.
        /// </summary>
        /// <param name="lcfLane">The lane config.</param>
        /// <returns>List of alarm source enum values.</returns>
        public List<Misc.Intellispec.AlarmSourceEx> GetSelectableAlarmSources(LaneConfigurationLib.LaneConfiguration lcfLane)
        {
            // A null alarm asks for sources over all alarms. A null result becomes an empty list.
            return GetSelectableAlarmSources(null, lcfLane) ?? new List<Misc.Intellispec.AlarmSourceEx>(0);
        } // GetSelectableAlarmSources()

        /// <summary>
        /// Hook for derived classes to restrict the filter further; by default the filter is
        /// unchanged.
        /// </summary>
        protected virtual LaneConfigurationLib.AlarmSettings.Filter GetEffectiveFilterImpl(LaneConfigurationLib.AlarmSettings.Filter filter, Enum alarm)
        {
            return filter;
        } // GetEffectiveFilterImpl()

        /// <summary>
        /// Modifies filter to add restrictions that are aplicable bases upon alarm type. For example,
        /// system errors do not allow display to be changed.
        /// </summary>
        /// <param name="filter">original filter value</param>
        /// <param name="alarm">alarm to which filter is applicable</param>
        /// <returns>filter value modified as necessary based upon alarm type</returns>
        protected LaneConfigurationLib.AlarmSettings.Filter GetEffectiveFilter(
            LaneConfigurationLib.AlarmSettings.Filter filter,
            Enum alarm)
        {
            if (IsSystemError(alarm))
            {
                // System errors lose InMenu before the derived hook runs, so a derived class
                // cannot add InMenu back for them without this step.
                filter &= ~LaneConfigurationLib.AlarmSettings.Filter.InMenu;
            }

            return GetEffectiveFilterImpl(filter, alarm);
        } // GetEffectiveFilter()

        /// <summary>
        /// By default only InDetails settings belong to the details dialog.
        /// </summary>
        protected virtual LaneConfigurationLib.AlarmSettings.Filter GetDetailsSettingsFilterImpl(Enum alarm)
        {
            return LaneConfigurationLib.AlarmSettings.Filter.InDetails;
        } // GetDetailsSettingsFilterImpl()

        public LaneConfigurationLib.AlarmSettings.Filter GetDetailsSettingsFilter(Enum alarm)
        {
            return GetDetailsSettingsFilterImpl(alarm);
        } // GetDetailsSettingsFilter()

        /// <summary>
        /// A new translator is created on every call, so instances are not shared. An unknown
        /// source type throws.
        /// </summary>
        public static AlarmSettingsTranslator For(Misc.Intellispec.AlarmSourceType sourceType)
        {
            switch (sourceType)
            {
                case Misc.Intellispec.AlarmSourceType.Sensor:
                    return new AlarmSettingsTranslatorForSensor();

                case Misc.Intellispec.AlarmSourceType.Lane:
                    return new AlarmSettingsTranslatorForLane();

                case Misc.Intellispec.AlarmSourceType.Rejector:
                    return new AlarmSettingsTranslatorForRejector();

                case Misc.Intellispec.AlarmSourceType.MachinePart:
                    return new AlarmSettingsTranslatorForMachinePart();

                default:
                    throw new Misc.Exceptions.IllegalDefaultCase(sourceType);
            } // switch()
        } // For()
    } // AlarmSettingsTranslator
} // Lane_GUI.Alarms
