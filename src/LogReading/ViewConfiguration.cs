/*
 * Holds the reader's view settings in one shared instance created when the type loads.
 * RestoreDefaults sets every instance field and runs from the constructor, so a new instance
 * always starts at the defaults. An edit works on GetCopy, and FindDifferences compares the edited
 * copy with the original and returns one flag per area that changed. The static fields are shared
 * by all instances and are neither copied nor compared.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Selmerix;
using Selmerix.Localization;

namespace LogReading
{
    /// <summary>
    /// How the reader shows the log: columns, details, filters, language. One instance is in
    /// force (Instance()); FormConfiguration edits a copy and tells the differences.
    /// </summary>
    public class ViewConfiguration
    {
        /// <summary>
        /// These are flags, so several areas combine: columns and filters changed together give 1 |
        /// 4 = 5.
        /// </summary>
        [Flags]
        public enum Items
        {
            None = 0,
            Columns = 1,
            DetailsLevel = 2,
            Filters = 4,
            Display = 8,
        }

        /// <summary>
        /// The reader was started for support (--support): the support level and its columns may
        /// be shown.
        /// </summary>
        public static bool _AllowSupportMode;

        /// <summary>
        /// The language of the texts, dates and times.
        /// </summary>
        public static CultureInfo _Language = CultureInfo.CurrentUICulture;

        static ViewConfiguration s_instance = new ViewConfiguration();

        public static ViewConfiguration Instance()
        {
            return s_instance;
        }

        public LogColumns _ColumnsShown;
        public DetailsLevel _DetailsLevel;
        public DetailsShown _DetailsShown;
        public Msg.Mode _MsgMode;
        public WeekdayDisplayMode _WeekdayFormat;
        public ExtendedDateTime.View _TimeView;

        public bool _ShowInternalDetails;
        public bool _ShowInternalWarnings;
        public bool _ShowStartupDetails;
        public bool _ShowStateChanges;
        public bool _CollapseInternalErrors;
        public bool _CollapseInternalWarnings;

        public bool _UseLaneFilter;
        public List<int> _LaneIndicesPassedByFilter;
        public bool _UsePartProgramFilter;
        public PartProgramDescriptor _PartProgramPassedByFilter;
        public bool _UseDailyTimeSpanFilter;
        public DateTime _DailyTimeSpanFrom;
        public DateTime _DailyTimeSpanTo;

        /// <summary>
        /// Reads the static flag, so it is the same for every instance.
        /// </summary>
        public bool _IsSupportLevel { get { return _AllowSupportMode; } }

        public ViewConfiguration()
        {
            RestoreDefaults();
        }

        public void RestoreDefaults()
        {
            _ColumnsShown = LogColumns.DateTime | LogColumns.LogType | LogColumns.Lane | LogColumns.Message
                | LogColumns.User | LogColumns.PartProgram | LogColumns.AlarmOverall;
            _DetailsLevel = DetailsLevel.User;
            _DetailsShown = DetailsShown.Filtered;
            _MsgMode = Msg.Mode.Translated;
            _WeekdayFormat = WeekdayDisplayMode.ThreeLetter;
            _TimeView = new ExtendedDateTime.View() { Format = TimeFormat.User, SortAscending = true };
            _ShowInternalDetails = false;
            _ShowInternalWarnings = false;
            _ShowStartupDetails = false;
            _ShowStateChanges = false;
            _CollapseInternalErrors = true;
            _CollapseInternalWarnings = true;
            _UseLaneFilter = false;
            // A new list each time, so a list from before the reset is neither cleared nor shared.
            _LaneIndicesPassedByFilter = new List<int>();
            _UsePartProgramFilter = false;
            _PartProgramPassedByFilter = PartProgramDescriptor.Empty;
            _UseDailyTimeSpanFilter = false;
            _DailyTimeSpanFrom = DateTime.MinValue;
            _DailyTimeSpanTo = DateTime.MaxValue;
        }

        public ViewConfiguration GetCopy()
        {
            // MemberwiseClone copies the fields shallowly. The list and the time view are then
            // replaced by new ones, so editing them in the copy leaves this instance unchanged.
            ViewConfiguration copy = (ViewConfiguration)MemberwiseClone();
            copy._LaneIndicesPassedByFilter = new List<int>(_LaneIndicesPassedByFilter);
            copy._TimeView = new ExtendedDateTime.View() { Format = _TimeView.Format, SortAscending = _TimeView.SortAscending };
            return copy;
        }

        public Items FindDifferences(ViewConfiguration other)
        {
            Items items = Items.None;
            if (_ColumnsShown != other._ColumnsShown)
                items |= Items.Columns;
            // The details level and which details are shown share one flag.
            if (_DetailsLevel != other._DetailsLevel || _DetailsShown != other._DetailsShown)
                items |= Items.DetailsLevel;
            // The lane indices are compared as sets, ignoring order and duplicates: {1, 2} and {2,
            // 1, 1} count as equal. They are compared even while the lane filter is off, and the
            // show and collapse switches count under Filters too.
            if (_UseLaneFilter != other._UseLaneFilter || !new HashSet<int>(_LaneIndicesPassedByFilter).SetEquals(other._LaneIndicesPassedByFilter)
                || _UsePartProgramFilter != other._UsePartProgramFilter || _PartProgramPassedByFilter != other._PartProgramPassedByFilter
                || _UseDailyTimeSpanFilter != other._UseDailyTimeSpanFilter || _DailyTimeSpanFrom != other._DailyTimeSpanFrom || _DailyTimeSpanTo != other._DailyTimeSpanTo
                || _ShowInternalDetails != other._ShowInternalDetails || _ShowInternalWarnings != other._ShowInternalWarnings
                || _ShowStartupDetails != other._ShowStartupDetails || _ShowStateChanges != other._ShowStateChanges
                || _CollapseInternalErrors != other._CollapseInternalErrors || _CollapseInternalWarnings != other._CollapseInternalWarnings)
                items |= Items.Filters;
            // The time view is compared field by field, since GetCopy makes a new View object.
            if (_MsgMode != other._MsgMode || _WeekdayFormat != other._WeekdayFormat
                || _TimeView.Format != other._TimeView.Format || _TimeView.SortAscending != other._TimeView.SortAscending)
                items |= Items.Display;
            return items;
        }
    }
}
