/*
 * Builds the chart marker conditions that decide how each bar of a retrospective graph is
 * coloured. RetroSpecBarConditions keeps the graph and its editor form, and CreateBarCondition
 * maps each BarCondition value to a factory method. Each factory fills a Background from the
 * matching RetroSpecOptions colour block and attaches it as the condition's MarkerFill. The error
 * and warning conditions receive the limits and limits mode that the graph reports when the
 * condition is created. The two multi-selection condition classes ask the editor form, for each
 * data point, whether that point's part location is selected.
 */
#pragma warning disable 1591

namespace TreeViewLib {
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using LidorSystems.IntegralUI;
    using LidorSystems.IntegralUI.Lists;
    using Misc;
    using Misc.Exceptions;
    using Misc.Intellispec;
    using PopupDialogLib;

    public class RetroSpecBarConditions
    {
        /// <summary>
        /// Graph that supplies the error and warning limits, the limits mode and the part location
        /// of each data point; the multi-selection conditions reach it through this object.
        /// </summary>
        public readonly RetroSpecGraph _Owner;

        /// <summary>
        /// Editor form whose multi-selection and current part location the multi-selection
        /// conditions query for every data point they check.
        /// </summary>
        public readonly FormRetroSpec _OwnerEditor;

        /// <summary>
        /// Reads the graph's lower error limit and substitutes -999 when the graph reports none
        /// (null). For example, a null limit gives -999 and a limit of 2.5 gives 2.5.
        /// </summary>
        private double GetErrorMin()
        {
            var limit = this._Owner.GetMinError();

            bool isMissing = limit == null;

            var result =
                isMissing ?
                (-999) :
                (double)limit;

            return result;
        }

        /// <summary>
        /// Same null-to-(-999) substitution as GetErrorMin, applied to the graph's upper error
        /// limit.
        /// </summary>
        private double GetErrorMax()
        {
            var limit = this._Owner.GetMaxError();

            bool isMissing = limit == null;

            var result =
                isMissing ?
                (-999) :
                (double)limit;

            return result;
        }

        /// <summary>
        /// Same null-to-(-999) substitution, applied to the graph's lower warning limit.
        /// </summary>
        private double GetWarningMin()
        {
            var limit = this._Owner.GetMinWarning();

            bool isMissing = limit == null;

            var result =
                isMissing ?
                (-999) :
                (double)limit;

            return result;
        }

        /// <summary>
        /// Same null-to-(-999) substitution, applied to the graph's upper warning limit.
        /// </summary>
        private double GetWarningMax()
        {
            var limit = this._Owner.GetMaxWarning();

            bool isMissing = limit == null;

            var result =
                isMissing ?
                (-999) :
                (double)limit;

            return result;
        }

        /// <summary>
        /// The mode returned here is passed, together with the limits, to every error and warning
        /// marker condition.
        /// </summary>
        private ParameterLib.RetroLimitsMode GetRetroLimitsMode()
        {
            return _Owner.GetRetroLimitsMode();
        }

        /// <summary>
        /// Both references are kept for the lifetime of the object; the highlight and
        /// multi-selection conditions receive this instance so they can reach the graph and the
        /// editor through it.
        /// </summary>
        public RetroSpecBarConditions(RetroSpecGraph owner, FormRetroSpec ownerEditor)
        {
            this._Owner = owner;
            this._OwnerEditor = ownerEditor;
        }

        /// <summary>
        /// The start colour is copied to both Color and GradientStartColor, so the fill shows the
        /// same base colour whichever BackgroundType the options select.
        /// </summary>
        private SetDividerMarkerCondition CreateSetDividerCondition(RetroSpecOptions options)
        {
            var setDivide =
                new SetDividerMarkerCondition("Set Divider");

            var b = new SolvoTro.GSNet.Charting.Background();

            b.BackgroundType = options._SetDivider._BackgroundType;
            b.GradientStyle = options._SetDivider._GradientStyle;
            b.Color = options._SetDivider._StartColor;
            b.GradientStartColor = options._SetDivider._StartColor;
            b.GradientEndColor = options._SetDivider._EndColor;
            b.Transparency = options._SetDivider._Transparency;

            setDivide.MarkerFill = b;
            return setDivide;
        }

        /// <summary>
        /// The fill is always solid in the highlight's good colour with no transparency, whatever
        /// the options' gradient settings. _OriginalGoodColor is taken from the main good-colour
        /// block rather than the highlight options, so the condition holds both colours, and
        /// _Selected starts at 0.
        /// </summary>
        private SelectBarHighlighted CreateSelectedBarHighlightedCondition(RetroSpecOptions options)
        {
            var s =
                new SelectBarHighlighted(this);

            var b = new SolvoTro.GSNet.Charting.Background();
            b.BackgroundType = SolvoTro.GSNet.Charting.BackgroundType.SolidColor;
            b.GradientStyle = SolvoTro.GSNet.Charting.GradientType.GradientDown;
            b.GradientStartColor = options._SelectedHighlightOptions._GoodColor;
            b.GradientEndColor = options._SelectedHighlightOptions._GoodColor;
            b.Color = options._SelectedHighlightOptions._GoodColor;
            b.Transparency = 0;

            s.MarkerFill = b;

            s._HighlightEnabled = options._SelectedHighlightOptions._UseBarHighlighting;
            s._AutoLighten = options._SelectedHighlightOptions._UseAutomaticColorLighten;
            s._ExtraLighten = options._SelectedHighlightOptions._ExtraLighten;
            s._AutoDarken = options._SelectedHighlightOptions._UseAutomaticColorDarken;
            s._ExtraDarken = options._SelectedHighlightOptions._ExtraDarken;
            s._OriginalGoodColor = options._GoodColor._StartColor;
            s._GoodColor = options._SelectedHighlightOptions._GoodColor;
            s._WarningColor = options._SelectedHighlightOptions._WarningColor;
            s._ErrorColor = options._SelectedHighlightOptions._ErrorColor;
            s._Selected = 0;

            return s;
        }

        /// <summary>
        /// Returns a fresh condition built exactly like CreateSelectedBarHighlightedCondition, so
        /// SelectedLoBarHighlighted and SelectedBarHighlighted produce identical but separate
        /// objects.
        /// </summary>
        private SelectBarHighlighted CreateSelectedLoBarHighlightedCondition(RetroSpecOptions options)
        {
            return CreateSelectedBarHighlightedCondition(options);
        }

        /// <summary>
        /// Same construction as CreateSelectedBarHighlightedCondition, except that every highlight
        /// setting and colour is read from _MultiSelectedHighlightOptions. _OriginalGoodColor still
        /// comes from the main good-colour block.
        /// </summary>
        private MultiSelectBarHighlighted CreateMultiSelectedBarHighlightedCondition(RetroSpecOptions options)
        {
            var s =
                new MultiSelectBarHighlighted(this);

            var b = new SolvoTro.GSNet.Charting.Background();
            b.BackgroundType = SolvoTro.GSNet.Charting.BackgroundType.SolidColor;
            b.GradientStyle = SolvoTro.GSNet.Charting.GradientType.GradientDown;
            b.GradientStartColor = options._MultiSelectedHighlightOptions._GoodColor;
            b.GradientEndColor = options._MultiSelectedHighlightOptions._GoodColor;
            b.Color = options._MultiSelectedHighlightOptions._GoodColor;
            b.Transparency = 0;

            s.MarkerFill = b;

            s._HighlightEnabled = options._MultiSelectedHighlightOptions._UseBarHighlighting;
            s._AutoLighten = options._MultiSelectedHighlightOptions._UseAutomaticColorLighten;
            s._ExtraLighten = options._MultiSelectedHighlightOptions._ExtraLighten;
            s._AutoDarken = options._MultiSelectedHighlightOptions._UseAutomaticColorDarken;
            s._ExtraDarken = options._MultiSelectedHighlightOptions._ExtraDarken;
            s._OriginalGoodColor = options._GoodColor._StartColor;
            s._GoodColor = options._MultiSelectedHighlightOptions._GoodColor;
            s._WarningColor = options._MultiSelectedHighlightOptions._WarningColor;
            s._ErrorColor = options._MultiSelectedHighlightOptions._ErrorColor;
            s._Selected = 0;

            return s;
        }

        /// <summary>
        /// Returns the multi-select highlight as a SelectBarHighlighted, which relies on
        /// MultiSelectBarHighlighted being assignable to that type; both enum cases build identical
        /// but separate objects.
        /// </summary>
        private SelectBarHighlighted CreateMultiSelectedLoBarHighlightedCondition(RetroSpecOptions options)
        {
            return CreateMultiSelectedBarHighlightedCondition(options);
        }

        /// <summary>
        /// The Lo and Hi variants both pass the same minimum and maximum error limits and differ
        /// only in name. Because the limits are passed as numbers, a limit the graph reports later
        /// is not seen by a condition that already exists.
        /// </summary>
        private RetroSpecMarkerCondition CreateErrorMarkerCommon(RetroSpecOptions options, string name)
        {
            var mark =
                new RetroSpecMarkerCondition(GetRetroLimitsMode(), GetErrorMin(), GetErrorMax(), name);

            var b = new SolvoTro.GSNet.Charting.Background();

            b.BackgroundType = options._ErrorColor._BackgroundType;
            b.GradientStyle = options._ErrorColor._GradientStyle;
            b.Color = options._ErrorColor._StartColor;
            b.GradientStartColor = options._ErrorColor._StartColor;
            b.GradientEndColor = options._ErrorColor._EndColor;
            b.Transparency = options._ErrorColor._Transparency;

            mark.MarkerFill = b;
            return mark;
        }

        private RetroSpecMarkerCondition CreateErrorLoMarkerCondition(RetroSpecOptions options)
        {
            return CreateErrorMarkerCommon(options, "Error Lo");
        }

        private RetroSpecMarkerCondition CreateErrorHiMarkerCondition(RetroSpecOptions options)
        {
            return CreateErrorMarkerCommon(options, "Error Hi");
        }

        /// <summary>
        /// The warning counterpart of CreateErrorMarkerCommon: both the Hi and Lo variants receive
        /// the same minimum and maximum warning limits and the same fill.
        /// </summary>
        private RetroSpecMarkerCondition CreateWarningMarkerCommon(RetroSpecOptions options, string name)
        {
            var mark =
                new RetroSpecMarkerCondition(GetRetroLimitsMode(), GetWarningMin(), GetWarningMax(), name);

            var b = new SolvoTro.GSNet.Charting.Background();

            b.BackgroundType = options._WarningColor._BackgroundType;
            b.GradientStyle = options._WarningColor._GradientStyle;
            b.Color = options._WarningColor._StartColor;
            b.GradientStartColor = options._WarningColor._StartColor;
            b.GradientEndColor = options._WarningColor._EndColor;
            b.Transparency = options._WarningColor._Transparency;

            mark.MarkerFill = b;
            return mark;
        }

        private RetroSpecMarkerCondition CreateWarningHiMarkerCondition(RetroSpecOptions options)
        {
            return CreateWarningMarkerCommon(options, "Warning Hi");
        }

        private RetroSpecMarkerCondition CreateWarningLoMarkerCondition(RetroSpecOptions options)
        {
            return CreateWarningMarkerCommon(options, "Warning Lo");
        }

        /// <summary>
        /// The fill is solid in the selection colour. Transparency is not set here, so the
        /// Background's own default applies.
        /// </summary>
        private SelectedBarBackgroundCondition CreateSelectedBarBackgroundCondition(RetroSpecOptions options)
        {
            var sel =
                new SelectedBarBackgroundCondition("Selected");

            var b = new SolvoTro.GSNet.Charting.Background();

            b.BackgroundType = SolvoTro.GSNet.Charting.BackgroundType.SolidColor;
            b.GradientStyle = options._SelectGradientOptions._SelectGradientStyle;
            b.GradientStartColor = options._SelectGradientOptions._SelectColor;
            b.GradientEndColor = options._SelectGradientOptions._SelectColor;
            b.Color = options._SelectGradientOptions._SelectColor;

            sel.MarkerFill = b;
            return sel;
        }

        /// <summary>
        /// Passes this instance so the condition can map each data point to a part location and ask
        /// the editor whether that location is multi-selected.
        /// </summary>
        private MultiSelectedBarBackgroundCondition CreateMultiSelectedBarBackgroundCondition(RetroSpecOptions options)
        {
            var sel =
                new MultiSelectedBarBackgroundCondition(this, "Multi-Selected");

            var b = new SolvoTro.GSNet.Charting.Background();

            b.BackgroundType = SolvoTro.GSNet.Charting.BackgroundType.SolidColor;
            b.GradientStyle = options._MultiSelectGradientOptions._SelectGradientStyle;
            b.GradientStartColor = options._MultiSelectGradientOptions._SelectColor;
            b.GradientEndColor = options._MultiSelectGradientOptions._SelectColor;
            b.Color = options._MultiSelectGradientOptions._SelectColor;

            sel.MarkerFill = b;
            return sel;
        }

        /// <summary>
        /// Built like the multi-selected background, but with its own colour options, so the active
        /// bar of a multi-selection can be told apart from the others.
        /// </summary>
        private MultiSelectedActiveBarBackgroundCondition CreateMultiSelectedActiveBarBackgroundCondition(RetroSpecOptions options)
        {
            var sel =
                new MultiSelectedActiveBarBackgroundCondition(this, "Multi-Selected Active");

            var b = new SolvoTro.GSNet.Charting.Background();

            b.BackgroundType = SolvoTro.GSNet.Charting.BackgroundType.SolidColor;
            b.GradientStyle = options._MultiSelectActiveGradientOptions._SelectGradientStyle;
            b.GradientStartColor = options._MultiSelectActiveGradientOptions._SelectColor;
            b.GradientEndColor = options._MultiSelectActiveGradientOptions._SelectColor;
            b.Color = options._MultiSelectActiveGradientOptions._SelectColor;

            sel.MarkerFill = b;
            return sel;
        }

        /// <summary>
        /// The fill comes from the invalid-colour block in the same way the set-divider fill is
        /// copied, with the start colour doubling as the solid colour.
        /// </summary>
        private SolvoTro.GSNet.Charting.IMarkerCondition CreateInvalidDataCondition(RetroSpecOptions options)
        {
            var mark =
                new MarkerDataInvalidCondition("Validity");

            var b = new SolvoTro.GSNet.Charting.Background();

            b.BackgroundType = options._InvalidColor._BackgroundType;
            b.GradientStyle = options._InvalidColor._GradientStyle;
            b.Color = options._InvalidColor._StartColor;
            b.GradientStartColor = options._InvalidColor._StartColor;
            b.GradientEndColor = options._InvalidColor._EndColor;
            b.Transparency = options._InvalidColor._Transparency;

            mark.MarkerFill = b;
            return mark;
        }

        /// <summary>
        /// A single flag, _UsePrimaryColors, chooses both the fill and the three status colours.
        /// When it is true, the fill and colours come from the main error, good and warning blocks.
        /// When it is false, the fill is a solid, opaque part-status error colour, and the good,
        /// warning and error colours come from the part-status options.
        /// </summary>
        private SolvoTro.GSNet.Charting.IMarkerCondition CreatedPartResultBar(RetroSpecOptions options)
        {
            var bg = new SolvoTro.GSNet.Charting.Background();

            if (options._PartStatus._UsePrimaryColors)
            {
                bg.BackgroundType = options._ErrorColor._BackgroundType;
                bg.GradientStyle = options._ErrorColor._GradientStyle;
                bg.Color = options._ErrorColor._StartColor;
                bg.GradientStartColor = options._ErrorColor._StartColor;
                bg.GradientEndColor = options._ErrorColor._EndColor;
                bg.Transparency = options._ErrorColor._Transparency;
            }
            else
            {
                bg.BackgroundType = SolvoTro.GSNet.Charting.BackgroundType.SolidColor;
                bg.GradientStyle = SolvoTro.GSNet.Charting.GradientType.GradientDown;
                bg.Color = options._PartStatus._ErrorColor;
                bg.GradientStartColor = options._PartStatus._ErrorColor;
                bg.GradientEndColor = options._PartStatus._ErrorColor;
                bg.Transparency = 0;
            }

            var result = new PartResultCondition();
            result.MarkerFill = bg;
            // The condition is always created; this flag, copied from the options, decides whether
            // it is enabled.
            result._Enabled = options._PartStatus._EnablePartStatus;

            if (options._PartStatus._UsePrimaryColors)
            {
                result._GoodColor = options._GoodColor._StartColor;
                result._ErrorColor = options._ErrorColor._StartColor;
                result._WarningColor = options._WarningColor._StartColor;
            }
            else
            {
                result._GoodColor = options._PartStatus._GoodColor;
                result._ErrorColor = options._PartStatus._ErrorColor;
                result._WarningColor = options._PartStatus._WarningColor;
            }

            result._ShowGood = options._PartStatus._ShowGood;
            result._ShowAllProblems = options._PartStatus._ShowAllPartState;

            return result;
        }

        /// <summary>
        /// Builds a new condition object on every call from the current options and graph limits.
        /// Two Lo/non-Lo pairs, highlighted and multi-selected highlighted, map to the same
        /// builder.
        /// </summary>
        internal SolvoTro.GSNet.Charting.IMarkerCondition CreateBarCondition(BarCondition bar, RetroSpecOptions options)
        {
            switch (bar)
            {
                case BarCondition.DataInvalid:
                    return CreateInvalidDataCondition(options);
                case BarCondition.SelectedBarBackground:
                    return CreateSelectedBarBackgroundCondition(options);
                case BarCondition.MultiSelectedBarBackground:
                    return CreateMultiSelectedBarBackgroundCondition(options);
                case BarCondition.MultiSelectedActiveBarBackground:
                    return CreateMultiSelectedActiveBarBackgroundCondition(options);

                case BarCondition.ErrorHiBar:
                    return CreateErrorHiMarkerCondition(options);
                case BarCondition.ErrorLoBar:
                    return CreateErrorLoMarkerCondition(options);

                case BarCondition.WarningHiBar:
                    return CreateWarningHiMarkerCondition(options);
                case BarCondition.WarningLoBar:
                    return CreateWarningLoMarkerCondition(options);

                case BarCondition.SelectedBarHighlighted:
                    return CreateSelectedBarHighlightedCondition(options);
                case BarCondition.SelectedLoBarHighlighted:
                    return CreateSelectedLoBarHighlightedCondition(options);

                case BarCondition.MultiSelectedBarHighlighted:
                    return CreateMultiSelectedBarHighlightedCondition(options);
                case BarCondition.MultiSelectedLoBarHighlighted:
                    return CreateMultiSelectedLoBarHighlightedCondition(options);

                case BarCondition.Divider:
                    return CreateSetDividerCondition(options);
                case BarCondition.PartResultBar:
                    return CreatedPartResultBar(options);
            }

            // Any BarCondition value without a case above ends here, so a new enum member needs
            // its own case or creating that condition throws.
            throw new IllegalDefaultCase(bar);
        }
    }

    /// <summary>
    /// Marks a bar when the part location of its data point is in the editor's multi-selection.
    /// </summary>
    public class MultiSelectedBarBackgroundCondition : SelectedBarBackgroundCondition
    {
        private RetroSpecBarConditions m_owner;

        public MultiSelectedBarBackgroundCondition(RetroSpecBarConditions owner, string Name)
            : base(Name)
        {
            m_owner = owner;
        }

        /// <summary>
        /// Only the data point index is used. It is mapped to a part location through the graph,
        /// and the editor's multi-selection decides whether the condition matches.
        /// </summary>
        protected override bool CheckCondition_(SolvoTro.GSNet.SeriesData.Series DataSeries, int DataPoint, SolvoTro.GSNet.Charting.MarkerType markerType)
        {
            var loc = m_owner._Owner.GetPartLocation_(DataPoint);
            return m_owner._OwnerEditor.MultiSelection_IsSelected(loc);
        }
    }

    /// <summary>
    /// Marks only the bar whose part location is both multi-selected and the editor's current
    /// selected part location.
    /// </summary>
    public class MultiSelectedActiveBarBackgroundCondition : SelectedBarBackgroundCondition
    {
        private RetroSpecBarConditions m_owner;

        public MultiSelectedActiveBarBackgroundCondition(RetroSpecBarConditions owner, string Name)
            : base(Name)
        {
            m_owner = owner;
        }

        protected override bool CheckCondition_(SolvoTro.GSNet.SeriesData.Series DataSeries, int DataPoint, SolvoTro.GSNet.Charting.MarkerType markerType)
        {
            // Both tests must hold. A location that is the current selection but not
            // multi-selected does not match, and neither does a multi-selected location that is
            // not current.
            var loc = m_owner._Owner.GetPartLocation_(DataPoint);

            return
                m_owner._OwnerEditor._SelectedPartLocation_ == loc &&
                m_owner._OwnerEditor.MultiSelection_IsSelected(loc);
        }
    }
}
