using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using static InspectionManagerLib.Classification;
using InspectionManagerLib.Inspection;
using Misc.GUI;
using Misc.Intellispec;
using Selmerix.Localization;
using PropertyDescriptionCompanion;
using SmartPropertyGridExtendedLib;
using TreeDesignHandling;

namespace InspectionManagerLib.Measurements
{
    /// <summary>
    /// Abstract base for all picture-based inspections
    /// that measure distance between cursors.
    /// 
    /// Plugs of all types (for split, overfill, & orange) 
    /// have a rim that comes down to an intersection point with a post of some kind.
    /// That intersection point is what the <see cref="DimensionBase"/> measurements look for.
    /// 
    /// "Dimensions" are different from runner and cavity measurements in that
    /// the default <see cref="InspectionScopeHandling.AcceptableRange"/> is the entire allowable range of the FOV
    /// rather than a range based on the runner dimensions.
    /// (Plugs appear at undetermined locations.)
    /// </summary>
    public abstract class DimensionBase : InspectionBase, IInspectionCategory, IGridRootObject, ICanGetViewRootTitle
    {
        #region Properties

        //===============================================================================================================================
        #region Overriding Abstract Methods

        /// <summary>
        /// Which type of inspection does this represent?  
        /// </summary>
        [Browsable(false)]
        public sealed override InspectionNodeType _InspectionNodeType
        {
            // Every dimension subtype reports the plug inspection node type, and the override is
            // sealed so no subclass can classify itself differently.
            get { return InspectionNodeType.PlugInspection; }
        }

        /// <summary>
        /// Gets the node classification.
        /// </summary>
        [Browsable(false)]
        public sealed override CameraNode _Classification
        {
            // Sealed like the node type, so all dimensions share the same camera-node
            // classification.
            get { return CameraNode.NR_Editable; }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="DimensionBase"/> can have children.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can have children; otherwise, <c>false</c>.
        /// </value>
        [Browsable(false)]
        public override bool _CanHaveChildren
        {
            // Dimensions are leaves in the inspection tree; the tree design below only ever
            // attaches them to a parent and never gives them children.
            get { return false; }
        }

        /// <summary>
        /// <see langword="true"/> means this inspection can be added directly under the Inspection Configuration node.
        /// </summary>
        [Browsable(false)]
        public override bool _CanAddToRoot
        {
            // Matches the single condition in GetDefaultTreeDesignInfo, which allows the
            // inspection root as the only parent.
            get { return true; }
        }
        #endregion Overriding Abstract Methods
        //===============================================================================================================================

        //===============================================================================================================================
        #region Mutually Exclusive List Of Properties

        /// <summary>
        /// Is this inspection in a category that all inspection nodes are able to link to?
        /// </summary>
        [Browsable(false)]
        public override bool _IsPushDownInspection
        {
            // Returning true lets any inspection node link to this one.
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="DimensionBase"/> can be added to a <see cref="Charting.TrendTool"/>.
        /// </summary>
        [Browsable(false)]
        public override bool _CanUseAsTrendChartInspection
        {
            // Returning true allows the measured distance to be plotted in a trend chart.
            get { return true; }
        }
        #endregion Mutually Exclusive List Of Properties
        //===============================================================================================================================


        #endregion Properties




        #region Constructors

        protected DimensionBase()
            : base()
        { }

        /// <summary>
        /// Copy constructor; derived types pass themselves here so the base state is copied through
        /// InspectionBase.
        /// </summary>
        protected DimensionBase(DimensionBase src)
            : base(src)
        { }

        /// <summary>
        /// A null size is passed through unchanged, so the base class decides what an unknown
        /// camera size means.
        /// </summary>
        protected DimensionBase(Size? cameraDimensions_pix_)
            : base(cameraDimensions_pix_)
        { }

        #endregion Constructors




        /// <summary>
        /// Returns the <see cref="TreeDesignInfo"/> that defines the default children/parent
        /// attachment points for a new <see cref="DimensionBase"/>.
        /// </summary>
        protected override TreeDesignInfo GetDefaultTreeDesignInfo()
        {
            // A fresh list is built on every call, so callers never share or modify one another's
            // conditions.
            List<TreeDesignConditionInfo> conditions = new List<TreeDesignConditionInfo>();

            // The inspection root is the only attachment point, which keeps this in line with
            // _CanAddToRoot and _CanHaveChildren.
            TreeDesignConditionInfo.Add_CanMakeChildOf(conditions, CanAddInspectionTo.InspectionRoot);

            return new TreeDesignInfo(conditions);
        }




        //==================================================================================================================================================
        #region IInspectionCategory /IGridRootObject - Members

        /// <summary>
        /// The title of this root object
        /// </summary>
        MsgF IGridRootObject.GridRootObjectCategoryTitle
        {
            get
            {
                // The title comes from the localized string table rather than a literal, so the
                // property editor shows it in the current language.
                return Msg.F(Str.Dimensions.Inspection);
            }
        }

        /// <summary>
        /// Items that have DoUseAsViewRoot sections
        /// </summary>
        List<IUserDisplayable> IGridRootObject.UserDisplayableItems
        {
            // The live editors are fetched again on each read, so the property grid lists whatever
            // editors exist at that moment.
            get { return getLiveEditors(); }
        }

        /// <summary>
        /// Creates a view root title for the view root specified by <paramref name="candidateKey"/>
        /// </summary>
        MsgF ICanGetViewRootTitle.GetViewRootTitle(string candidateKey)
        {
            // Explicit interface members forward to the inherited methods, so overrides in the
            // base class still take effect.
            return GetViewRootTitle(candidateKey);
        }

        /// <summary>
        /// Reorder the input list
        /// </summary>
        List<string> IGridRootObject.SortViewRoots(List<string> keys)
        {
            return SortViewRoots(keys);
        }

        InspectionBase IInspectionCategory.Inspection
        {
            // This category object is itself the inspection, so no separate wrapper is created.
            get { return this; }
        }
        #endregion IInspectionCategory - Members
        //==================================================================================================================================================
    }
}
