/*
 * Helper types for the defect-database viewer form. They include a search progress manager that
 * forwards progress and state changes to the form, plain settings and result holders for report,
 * search and export work, and list items whose ToString supplies the translated text a combo box
 * displays. There is also a control factory for template rows, and MPFilterInfo, which tracks the
 * available and selected values of one machine part. MPFilterInfo turns that selection into a
 * compact range filter and a display string. The enums name progress kinds, machine-part filter
 * choices, quick time spans and data-ready watcher states.
 */
using System;
using System.Linq;
using Selmerix.Localization;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using WelsaRia;
using Environment;
using DefectDBReports;
using Misc.Attributes;
using Misc.Enumerations;
using GUIElementsLib;
using Misc.GUI;
using Misc.Exceptions;
using Misc.Intellispec;
using Misc.Win32;
using PopupDialogLib;
using PSerialization;
using Misc.Math;
using System.Windows.Forms.Layout;


namespace DefectDB
{
    public partial class FormDefectDBViewer : PShadowForm
    {
        #region Nested classes

        /// <summary>
        /// Connects the base search progress machinery to the form: progress counts go to
        /// SearchProgressUpdate and state transitions to SearchStateUpdate.
        /// </summary>
        private class SearchProgressManager : SearchProgressManagerBase
        {
            private FormDefectDBViewer m_outer;

            public SearchProgressManager( FormDefectDBViewer outer )
            {
                m_outer = outer;
            }

            public override void UpdateProgress( int ctr, int countExpected )
            {
                m_outer.SearchProgressUpdate( ctr, countExpected );
            }

            protected override void OnSearchStateChanged( SearchState prevState )
            {
                // The base call comes first, so _SearchState already holds the new state when it
                // is passed on with the previous one and the form's current progress.
                base.OnSearchStateChanged(prevState);
                m_outer.SearchStateUpdate(prevState, _SearchState, m_outer.m_currentProgress);
            }
        }

        private class PrepareReportSettings
        {
            public ReportPreparer   Preparer;
            public int?  PartProgramNameID_;
            public DateTime FromDate;
            public DateTime ToDate;
            public ReportPreparer.TimeStep TimeStep;
        }

        private class PrepareReportResults
        {
            public PrepareReportSettings            Settings;
            public DataSetReports                   DataSet;
            public int                              LabelStep;
        }

        private class SearchSettings
        {
            /// <summary>
            /// Each SearchSettings instance starts with its own new SearchFilter.
            /// </summary>
            public SearchFilter _Filter = new SearchFilter();
        }

        private class PerformExportSettings
        {
            public DefectDBSearchExportWriter.Settings WriterSettings;
            public string ExportFullPath;
            public SearchFilter Filter;
        }

        private enum ProgressType
        {
            None,
            Search,
            Export,
            Report,
        }

        private class TimeStepItem
        {
            public readonly ReportPreparer.TimeStep TimeStep;

            public TimeStepItem(ReportPreparer.TimeStep timeStep)
            {
                TimeStep = timeStep;
            }

            /// <summary>
            /// A combo box with no display member shows ToString, so the translated display name of
            /// the enum value becomes the item text.
            /// </summary>
            public override string ToString()
            {
                return EnumGUITools.GetDisplayName(TimeStep).ToTranslatedString();
            }
        }

        private class TimeSpanQuickSelectionItem
        {
            public readonly TimeSpanQuickSelection Selection;

            public TimeSpanQuickSelectionItem(TimeSpanQuickSelection selection)
            {
                Selection = selection;
            }

            public override string ToString()
            {
                return EnumGUITools.GetDisplayName(Selection).ToTranslatedString();
            }
        }

        /// <summary>
        /// Base for sensor, part program and inspection list items: it wraps an info object, and
        /// each subclass decides through ShowID whether the numeric ID prefixes the name.
        /// </summary>
        public abstract class NamedSelectionItem<T> where T : NamedItemInfo, IHasID, ICanFilter
        {
            public readonly T Info;

            protected abstract Boolean ShowID { get; }

            protected abstract String GetAllString();

            protected NamedSelectionItem(T info)
            {
                this.Info = info;
            }

            /// <summary>
            /// Linear scan returning the first item whose Info has the given NameID; null entries
            /// and entries without Info are skipped, and null is returned when nothing matches.
            /// </summary>
            public static NamedSelectionItem<T> Find(IEnumerable<NamedSelectionItem<T>> items, NameID id)
            {
                foreach (NamedSelectionItem<T> e in items)
                {
                    if (e == null)
                        continue;
                    if (e.Info != null && e.Info.NameID == id)
                        return e;
                }
                return null;
            }

            /// <summary>
            /// Same lookup over an untyped collection, such as a combo box's items; objects that
            /// are not items of this type are skipped.
            /// </summary>
            public static NamedSelectionItem<T> Find(IEnumerable<Object> items, NameID id)
            {
                foreach (Object o in items)
                {
                    NamedSelectionItem<T> e = o as NamedSelectionItem<T>;
                    if (e == null)
                        continue;
                    if (e.Info != null && e.Info.NameID == id)
                        return e;
                }
                return null;
            }

            public override String ToString()
            {
                var e = Info;
                // The all-filter entry shows the translated all-groups text instead of a name.
                if (e.IsAllFilter())
                {
                    String all = GetAllString();
                    return Msg.F(Str.All.Groups).ToTranslatedString();
                }

                String prefix = "";
                if (ShowID)
                {
                    // Example: with ShowID on, ID 12 gives "[12] Name" and ID -3 gives "[* ]Name";
                    // any other negative ID gets no prefix, and with ShowID off no ID is shown.
                    if (e.GetID() >= 0)
                        prefix = "[" + e.GetID() + "] ";
                    else if (e.GetID() == -3)
                        prefix = "[* ]";
                }

                return prefix + Info.DisplayName;
            }
        }

        private class SensorItem : NamedSelectionItem<SensorInfo>
        {
            public SensorItem(SensorInfo info)
                : base(info)
            {
            }

            protected override Boolean ShowID
            {
                get
                {
                    return SeriesV.DefectDatabase.ShowSensorID.On;
                }
            }

            protected override String GetAllString()
            {
                return Msg.F(Str.All.Groups).ToTranslatedString();
            }
        }

        private class PartProgramItem : NamedSelectionItem<PartProgramInfo>
        {
            public PartProgramItem(PartProgramInfo info)
                : base(info)
            {
            }

            protected override String GetAllString()
            {
                return Msg.F(Str.All.Groups).ToTranslatedString();
            }

            protected override Boolean ShowID
            {
                get
                {
                    return SeriesV.PartPrograms.DisplayID.On;
                }
            }
        }

        private class InspectionItem : NamedSelectionItem<InspectionInfo>
        {
            public InspectionItem(InspectionInfo info)
                : base(info)
            {
            }

            protected override String GetAllString()
            {
                return Msg.F(Str.All.Groups).ToTranslatedString();
            }

            protected override Boolean ShowID
            {
                get
                {
                    return SeriesV.DefectDatabase.ShowInspectionID.On;
                }
            }
        }

        private class InspectionTypeItem
        {
            /// <summary>
            /// One shared all-filter entry, so callers can add it to a list or compare against it.
            /// </summary>
            public static readonly InspectionTypeItem AllSelector = new InspectionTypeItem(InspectionTypeInfo.AllFilter);

            public readonly InspectionTypeInfo Info;

            public InspectionTypeItem(InspectionTypeInfo info)
            {
                Info = info;
            }

            public override String ToString()
            {
                // The all-filter entry shows the translated all-groups text; every other entry
                // shows the inspection type name.
                if (Info.IsAllFilter())
                {
                    return Msg.F(Str.All.Groups).ToTranslatedString();
                }

                return Info.InspectionTypeName;
            }
        }

        private class MPFilterTag
        {
            public readonly int MPIndex;
            public MPFilterTag(int mpIndex)
            {
                MPIndex = mpIndex;
            }
        }

        /// <summary>
        /// Creates a new, empty control of the same type as the template; row and column are not
        /// used. Properties are not copied, and any other template type throws
        /// NotImplementedException naming that type.
        /// </summary>
        private class Factory : ITemplateControlFactory
        {
            public Control NewControl(int row, int column, Control ctrlTemplate)
            {
                if (ctrlTemplate is PTransCheckBoxV2)
                {
                    return new PTransCheckBoxV2();
                }
                else if (ctrlTemplate is PTransTextButtonV2)
                {
                    return new PTransTextButtonV2();
                }
                else if (ctrlTemplate is PTransLabelV2)
                {
                    return new PTransLabelV2();
                }
                else if (ctrlTemplate is PTransComboBox)
                {
                    return new PTransComboBox();
                }

                throw new NotImplementedException("Type is not implemented: " + ctrlTemplate.GetType().Name);
            }
        }

        /// <summary>
        /// Filter state for one machine part: every value sits in either the Available or the
        /// Selected list of its kind, alphanumeric names or integers.
        /// </summary>
        private class MPFilterInfo
        {
            public readonly MachinePartInfo MPInfo;

            public readonly List<NamedItemInfo> AlphaNumericalAvailable = new List<NamedItemInfo>();
            public readonly List<NamedItemInfo> AlphaNumericalSelected = new List<NamedItemInfo>();
            public readonly List<int> NumericalAvailable = new List<int>();
            public readonly List<int> NumericalSelected = new List<int>();

            public MPFilterInfo(MachinePartInfo mpInfo)
            {
                MPInfo = new MachinePartInfo(mpInfo);

                // Starts with everything available and nothing selected: one entry per correlation
                // value name and each integer from RangeMin to RangeMax inclusive. For example, 1
                // to 4 gives 1, 2, 3, 4; if RangeMin is greater than RangeMax the numeric list
                // stays empty.
                foreach (var e in mpInfo.CorrelationValueNames)
                {
                    AlphaNumericalAvailable.Add(new NamedItemInfo(e));
                }

                for (int ctr = mpInfo.RangeMin; ctr <= mpInfo.RangeMax; ++ctr)
                {
                    NumericalAvailable.Add(ctr);
                }
            }

            /// <summary>
            /// Empties all four lists, leaving neither available nor selected values.
            /// </summary>
            public void Clear()
            {
                AlphaNumericalAvailable.Clear();
                AlphaNumericalSelected.Clear();
                NumericalAvailable.Clear();
                NumericalSelected.Clear();
            }

            private void SortAll()
            {
                // Names are ordered by their NameID's ID and integers ascend, so lists and
                // formatted text come out in a stable order.
                var cmp = new Comparison<NamedItemInfo>((lhs, rhs) => lhs.NameID.ID.CompareTo(rhs.NameID.ID));
                AlphaNumericalAvailable.Sort(cmp);
                AlphaNumericalSelected.Sort(cmp);
                NumericalAvailable.Sort();
                NumericalSelected.Sort();
            }

            /// <summary>
            /// First returns all selected values to Available, then selects only the requested
            /// values that are available, so requested values unknown to this part are dropped.
            /// Example: available 1 to 5 and request {2, 9} gives selected {2} and available {1, 3,
            /// 4, 5}.
            /// </summary>
            public void SelectIfPresent(List<NamedItemInfo> alphaNumerical, List<int> numerical)
            {
                NumericalAvailable.AddRange(NumericalSelected);
                NumericalSelected.Clear();

                AlphaNumericalAvailable.AddRange(AlphaNumericalSelected);
                AlphaNumericalSelected.Clear();

                foreach (var e in alphaNumerical)
                {
                    if (AlphaNumericalAvailable.Contains(e))
                    {
                        AlphaNumericalSelected.Add(e);
                    }
                }
                AlphaNumericalAvailable.RemoveAll(item_ => AlphaNumericalSelected.Contains(item_));

                // Available is pruned only after the loop, so a value requested twice is added to
                // Selected twice.
                foreach (var e in numerical)
                {
                    if (NumericalAvailable.Contains(e))
                    {
                        NumericalSelected.Add(e);
                    }
                }
                NumericalAvailable.RemoveAll(item_ => NumericalSelected.Contains(item_));

                SortAll();
            }

            /// <summary>
            /// Builds the filter from the selected values only: name IDs are negated, and each of
            /// the two lists is coalesced into ranges separately before its ranges are added.
            /// </summary>
            public MachinePartFilter GetCompactFilter()
            {
                MachinePartFilter filter = new MachinePartFilter();

                List<int> alphaNumerical = new List<int>(AlphaNumericalSelected.Count);
                foreach (var e in AlphaNumericalSelected)
                {
                    alphaNumerical.Add(-(int)e.NameID);
                }

                List<int> numerical = new List<int>(NumericalSelected.Count);
                foreach (var e in NumericalSelected)
                {
                    numerical.Add(e);
                }

                List<int> alphaNumericalCoalesced = IntegerSet.CoalesceToRanges(alphaNumerical);
                filter.AddRanges(alphaNumericalCoalesced);

                List<int> numericalCoalesced = IntegerSet.CoalesceToRanges(numerical);
                filter.AddRanges(numericalCoalesced);

                return filter;
            }

            /// <summary>
            /// True when nothing is left unselected, which also holds for a part that has no values
            /// at all.
            /// </summary>
            public Boolean _IsAllFilter
            {
                get
                {
                    return AlphaNumericalAvailable.Count + NumericalAvailable.Count == 0;
                }
            }

            /// <summary>
            /// Joins the selected names with the item separator, then appends the numeric selection
            /// formatted as ranges. A separator goes between the two parts only when both are
            /// non-empty, and a non-empty result is wrapped in parentheses.
            /// </summary>
            public string FormatFilter(FormDefectDBViewer outer)
            {
                var alphaNumericalSelected = AlphaNumericalSelected;
                var numericalSelected = NumericalSelected;

                string item_separator_ = outer.GetText("@ITEM_SEPARATOR") + " ";
                string range_separator_ = outer.GetText("@RANGE_SEPARATOR");

                var alphaPart = "";

                for (var ctr = 0; ctr < alphaNumericalSelected.Count; ++ctr)
                {
                    // Names are appended through their ToString.
                    alphaPart += alphaNumericalSelected[ctr];
                    if (ctr < alphaNumericalSelected.Count - 1)
                        alphaPart += item_separator_;
                }
                string numericalPart = IntegerSet.FormatSelectionString_range(numericalSelected, item_separator_, range_separator_);

                string result = alphaPart;
                if (alphaPart != "" && numericalPart != "")
                    result += item_separator_;
                result += numericalPart;

                // When everything is selected the text is empty, so an all-values filter shows no
                // list.
                if (_IsAllFilter)
                    result = "";

                if (result != "")
                    result = TextHelper.SurroundWith_Parens(result);
                return result;
            }

            /// <summary>
            /// Converts names to the subset selector dialog's form, using the int value of each
            /// NameID; FromMPFilterDialogNameInfo below casts the IDs back.
            /// </summary>
            public static List<FormMachinePartSubsetSelector.NameInfo> ToMPFilterDialogNameInfo(List<NamedItemInfo> src)
            {
                List<FormMachinePartSubsetSelector.NameInfo> dst = new List<FormMachinePartSubsetSelector.NameInfo>(src.Count);
                foreach (var e in src)
                {
                    dst.Add(new FormMachinePartSubsetSelector.NameInfo((int)e.NameID, e.DisplayName));
                }
                return dst;
            }

            public static List<NamedItemInfo> FromMPFilterDialogNameInfo(List<FormMachinePartSubsetSelector.NameInfo> src)
            {
                List<NamedItemInfo> dst = new List<NamedItemInfo>(src.Count);
                foreach (var e in src)
                {
                    dst.Add(new NamedItemInfo((NameID)e.ID, e.DisplayName));
                }
                return dst;
            }
        }

        private enum MPFilterSelection
        {
            [EnumItemDisplayName(2086, 1, "@All [Groups]")]
            All,
            [EnumItemDisplayName("`Use Filter")]
            UseFilter,
            [EnumItemDisplayName("`Edit Filter ...")]
            EditFilter,
        }

        private enum TimeSpanQuickSelection
        {
            [EnumItemDisplayName("`Today")]
            Today,
            [EnumItemDisplayName("`Last 24 Hours")]
            Last24,
            [EnumItemDisplayName("`All Available Data")]
            AllAvailable,
        }

        private enum DataReadyWatcherState
        {
            NotStarted,
            Waiting,
            DataReady,
            Exited,
        }

        #endregion Nested classes
    }
}
