#pragma warning disable 1591

namespace TreeViewLib {
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using LidorSystems.IntegralUI;
    using LidorSystems.IntegralUI.Containers;
    using LidorSystems.IntegralUI.Lists;
    using Misc;
    using Misc.ControlDesign;
    using Misc.Exceptions;
    using Misc.ExtentionMethods;
    using Misc.Intellispec;
    using Misc.Internationalization;
    using Misc.LanguageTools;
    using Misc.SPC;
    using PopupDialogLib;
    

    /// <summary>
    /// Wraps an int so it can be passed as a reference that may be null. The value is fixed at
    /// construction and read-only afterwards.
    /// </summary>
    public class nullableInt
    {
        private int _val;

        public int val
        {
            get
            {
                return this._val;
            }
        }

        public nullableInt(int valu)
        {
            this._val = valu;
        }
    }

    /// <summary>
    /// Groups an inspection ID, its node type and its display name. All three are set together in
    /// the constructor.
    /// </summary>
    public class NodeTypeEntry
    {
        private InspectionManagerLib.InspectionID m_inspectionID;

        private Misc.Intellispec.InspectionNodeType m_nodeType;

        private string m_displayName;

        public InspectionManagerLib.InspectionID _InspectionID
        {
            get
            {
                return this.m_inspectionID;
            }
            set
            {
                this.m_inspectionID = value;
            }
        }

        public Misc.Intellispec.InspectionNodeType _NodeType
        {
            get
            {
                return this.m_nodeType;
            }
            set
            {
                this.m_nodeType = value;
            }
        }

        public string _DisplayName
        {
            get
            {
                return this.m_displayName;
            }
            set
            {
                this.m_displayName = value;
            }
        }

        public NodeTypeEntry(InspectionManagerLib.InspectionID ID, Misc.Intellispec.InspectionNodeType Node, string Name)
        {
            this._InspectionID = ID;
            this._NodeType = Node;
            this._DisplayName = Name;
        }
    }

    /// <summary>
    /// Tree node for one inspection. Most state properties read through to the wrapped inspection
    /// on every call, so they always show its current state and cache nothing.
    /// </summary>
    public class InspectionTreeNode : LidorSystems.IntegralUI.Lists.TreeNode
    {
        private readonly InspectionManagerLib.InspectionBase m_inspection;

        public InspectionManagerLib.InspectionBase _Inspection
        {
            get
            {
                return this.m_inspection;
            }
        }

        public bool _IsRoot
        {
            get
            {
                // For a null inspection, every type test here returns false, so
                // _IsProperInspection is true in that case.
                return this._Inspection is InspectionManagerLib.RootInspection;
            }
        }

        public bool _IsProperInspection
        {
            get
            {
                // This is always the opposite of _IsPsedoInspection, so a root inspection counts
                // as proper here.
                return !(this._Inspection is InspectionManagerLib.PseudoInspection);
            }
        }

        public bool _IsPsedoInspection
        {
            get
            {
                return this._Inspection is InspectionManagerLib.PseudoInspection;
            }
        }

        public InspectionManagerLib.SimpleInspectionTreeNode _BackingTreeNode
        {
            get;
            set;
        }

        public override string ToString()
        {
            // Delegates to the backing node, so _BackingTreeNode must be assigned before this node
            // is turned into a string.
            return _BackingTreeNode.ToString();
        }

        public string _PreviewText
        {
            get;
            set;
        }

        public InspectionManagerLib.InspectionID _InspectionID
        {
            get
            {
                return this._Inspection._UniqueID;
            }
        }

        public bool _RejecterDisabled
        {
            get
            {
                return this._Inspection._RejectorDisabled;
            }
        }

        public bool _IsEmptyPocket
        {
            get
            {
                return this._Inspection._IsEmptyPocket;
            }
        }

        /// <summary>
        /// Unlike most properties here, this checks for a null inspection and returns false when
        /// there is none.
        /// </summary>
        public bool _ExcludeFromStatistics
        {
            get
            {
                return ((this._Inspection != null) && (this._Inspection._FailureMode == RemoteClassLib.InspectionEditCommands.FailureMode.ExcludeFromStatistics));
            }
        }

        /// <summary>
        /// Returns false when there is no inspection.
        /// </summary>
        public bool _IncludeInSPCReports
        {
            get
            {
                return ((this._Inspection != null) && this._Inspection._IncludeInSPCReports);
            }
        }

        public bool _InspectionDisabled
        {
            get
            {
                // An EndIf marker takes its disabled state from the backing tree node, which holds
                // _IsDisabledEndIf. If no backing node is set yet, it falls back to the
                // inspection's own flag.
                if (this._Inspection is InspectionManagerLib.EndIfMarker && _BackingTreeNode != null)
                    return _BackingTreeNode._IsDisabledEndIf;
                else
                    return this._Inspection._InspectionDisabled;
            }
        }

        public bool _IsSamplingInspection
        {
            get
            {
                return this._Inspection._IsSamplingInspection;
            }
            set
            {
                // Writes through to the inspection itself, so the change is seen by everything
                // else that holds that inspection.
                this._Inspection._IsSamplingInspection = value;
            }
        }

        public bool _ImpliedDisabled
        {
            get
            {
                return this._Inspection._InspectionImpliedDisabled;
            }
        }

        public bool _HasStateWarnings
        {
            get
            {
                // Any state other than NoState counts as a warning.
                return this._Inspection._StateWarnings != InspectionManagerLib.StateWarnings.NoState;
            }
        }

        public InspectionTreeNode(InspectionManagerLib.InspectionBase inspection)
        {
            m_inspection = inspection;
        }

        public override string Text
        {
            get
            {
                // Preview text, when set, hides the stored text without replacing it. Setting
                // _PreviewText back to null shows base.Text again.
                if (this._PreviewText != null)
                    return this._PreviewText;
                else
                    return base.Text;
            }
            set
            {
                // The setter always writes the stored text, even while a preview is showing.
                base.Text = value;
            }
        }

        /// <summary>
        /// Each call creates a new RootInspection for the sensor, so two roots for the same sensor
        /// are separate nodes.
        /// </summary>
        public static InspectionTreeNode CreateRoot(InspectionManagerLib.SensorID sensorID)
        {
            return new InspectionTreeNode(new InspectionManagerLib.RootInspection(sensorID));
        }
    }

    public class SensorPopupMenuTag
    {
        public InspectionManagerLib.SensorID _SensorID;

        public SensorPopupMenuTag()
        {
        }
    }

    public class RetroSpecBarConditions
    {
        /// <summary>
        /// Public so the selection conditions below can reach the graph and the editor through
        /// their owner.
        /// </summary>
        public readonly RetroSpecGraph _Owner;

        public readonly FormRetroSpec _OwnerEditor;

        private double GetErrorMin()
        {
            // A missing limit becomes -999. The same value is used for missing min and max limits,
            // and for errors and warnings alike.
            var limit = this._Owner.GetMinError();

            bool isMissing = limit == null;

            var result =
                isMissing ?
                (-999) :
                (double)limit;

            return result;
        }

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
        /// The mode is read when a condition is built and passed to its constructor with the
        /// limits.
        /// </summary>
        private ParameterLib.RetroLimitsMode GetRetroLimitsMode()
        {
            return _Owner.GetRetroLimitsMode();
        }

        public RetroSpecBarConditions(RetroSpecGraph owner, FormRetroSpec ownerEditor)
        {
            this._Owner = owner;
            this._OwnerEditor = ownerEditor;
        }

        private SetDividerMarkerCondition CreateSetDividerCondition(RetroSpecOptions options)
        {
            var setDivide =
                new SetDividerMarkerCondition("Set Divider");

            var b = new SolvoTro.GSNet.Charting.Background();

            // Color and GradientStartColor both come from StartColor, so a solid fill and a
            // gradient start with the same colour.
            b.BackgroundType = options._SetDivider._BackgroundType;
            b.GradientStyle = options._SetDivider._GradientStyle;
            b.Color = options._SetDivider._StartColor;
            b.GradientStartColor = options._SetDivider._StartColor;
            b.GradientEndColor = options._SetDivider._EndColor;
            b.Transparency = options._SetDivider._Transparency;

            setDivide.MarkerFill = b;
            return setDivide;
        }

        private SelectBarHighlighted CreateSelectedBarHighlightedCondition(RetroSpecOptions options)
        {
            var s =
                new SelectBarHighlighted(this);

            var b = new SolvoTro.GSNet.Charting.Background();
            // The highlight fill is always solid and opaque. Both gradient ends use the good
            // colour, so changing the gradient style has no visible effect.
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
            // The original good colour comes from the main good-bar options, not from the
            // highlight options. This gives the condition the un-highlighted colour to compare
            // against or lighten from.
            s._OriginalGoodColor = options._GoodColor._StartColor;
            s._GoodColor = options._SelectedHighlightOptions._GoodColor;
            s._WarningColor = options._SelectedHighlightOptions._WarningColor;
            s._ErrorColor = options._SelectedHighlightOptions._ErrorColor;
            // Starts with no bar selected.
            s._Selected = 0;

            return s;
        }

        private SelectBarHighlighted CreateSelectedLoBarHighlightedCondition(RetroSpecOptions options)
        {
            // The Lo variant is built exactly like the plain highlight, with the same options and
            // colours.
            return CreateSelectedBarHighlightedCondition(options);
        }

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

        private SelectBarHighlighted CreateMultiSelectedLoBarHighlightedCondition(RetroSpecOptions options)
        {
            // MultiSelectBarHighlighted is returned here as a SelectBarHighlighted, so the Lo
            // variant gives the same object as the plain multi-select highlight.
            return CreateMultiSelectedBarHighlightedCondition(options);
        }

        private RetroSpecMarkerCondition CreateErrorMarkerCommon(RetroSpecOptions options, string name)
        {
            // The limits are read once, as doubles, when the condition is built. If the limits or
            // the mode change later, the condition must be rebuilt to follow them.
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
            // Lo and Hi use the same error limits and fill and differ only in name. Which side
            // applies is left to RetroSpecMarkerCondition and the limits mode.
            return CreateErrorMarkerCommon(options, "Error Lo");
        }

        private RetroSpecMarkerCondition CreateErrorHiMarkerCondition(RetroSpecOptions options)
        {
            return CreateErrorMarkerCommon(options, "Error Hi");
        }

        private RetroSpecMarkerCondition CreateWarningMarkerCommon(RetroSpecOptions options, string name)
        {
            // Warning bars use the warning limits. Otherwise they are built like the error bars.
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

        private SelectedBarBackgroundCondition CreateSelectedBarBackgroundCondition(RetroSpecOptions options)
        {
            var sel =
                new SelectedBarBackgroundCondition("Selected");

            var b = new SolvoTro.GSNet.Charting.Background();

            // The selection fill is always solid. Unlike the other fills, no transparency is set.
            b.BackgroundType = SolvoTro.GSNet.Charting.BackgroundType.SolidColor;
            b.GradientStyle = options._SelectGradientOptions._SelectGradientStyle;
            b.GradientStartColor = options._SelectGradientOptions._SelectColor;
            b.GradientEndColor = options._SelectGradientOptions._SelectColor;
            b.Color = options._SelectGradientOptions._SelectColor;

            sel.MarkerFill = b;
            return sel;
        }

        private MultiSelectedBarBackgroundCondition CreateMultiSelectedBarBackgroundCondition(RetroSpecOptions options)
        {
            // Passes this object so the condition can look up the editor's multi-selection each
            // time it is checked.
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

        private SolvoTro.GSNet.Charting.IMarkerCondition CreatedPartResultBar(RetroSpecOptions options)
        {
            var bg = new SolvoTro.GSNet.Charting.Background();

            // With primary colours, the part result bar uses the error-bar fill. Without them, it
            // uses a solid, opaque fill in the part-status error colour.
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
            result._Enabled = options._PartStatus._EnablePartStatus;

            // This must use the same colour source as the fill above, so the good, warning and
            // error colours match the chosen scheme.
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
            // Maps the _ShowAllPartState option onto _ShowAllProblems.
            result._ShowAllProblems = options._PartStatus._ShowAllPartState;

            return result;
        }

        /// <summary>
        /// Builds one chart marker condition for the given bar kind. Each call returns a new
        /// condition with the current options and limits.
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

            // Any BarCondition value without a case here throws, so a new bar kind needs a case
            // added.
            throw new IllegalDefaultCase(bar);
        }
    }

    /// <summary>
    /// True for a bar whose part is in the editor's multi-selection. The answer is computed on each
    /// check, so it follows selection changes without the condition being rebuilt.
    /// </summary>
    public class MultiSelectedBarBackgroundCondition : SelectedBarBackgroundCondition
    {
        private RetroSpecBarConditions m_owner;

        public MultiSelectedBarBackgroundCondition(RetroSpecBarConditions owner, string Name)
            : base(Name)
        {
            m_owner = owner;
        }

        protected override bool CheckCondition_(SolvoTro.GSNet.SeriesData.Series DataSeries, int DataPoint, SolvoTro.GSNet.Charting.MarkerType markerType)
        {
            // The data point index is turned into a part location by the graph, and selection is
            // tracked by location.
            var loc = m_owner._Owner.GetPartLocation_(DataPoint);
            return m_owner._OwnerEditor.MultiSelection_IsSelected(loc);
        }
    }

    /// <summary>
    /// True only for the bar of the editor's current part, and only while that part is also in the
    /// multi-selection.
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
            var loc = m_owner._Owner.GetPartLocation_(DataPoint);

            // Both tests are needed. The current part alone is not enough if it has been left out
            // of the multi-selection.
            return
                m_owner._OwnerEditor._SelectedPartLocation_ == loc &&
                m_owner._OwnerEditor.MultiSelection_IsSelected(loc);
        }
    }
}
