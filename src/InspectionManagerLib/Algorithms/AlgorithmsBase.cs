/*
 * Defines an abstract inspection node for algorithms that plugs into the inspection tree and the
 * property grid. It fixes the node type to GeneralSPC and the classification to NR_Editable,
 * allows use with the Trend Chart, forbids children and permits placement under regions only. Its
 * explicit interface members forward grid and view-root queries to members inherited from
 * InspectionBase.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using InspectionManagerLib.Inspection;
using Misc;
using Misc.Diagnostics;
using Misc.GUI;
using Misc.Intellispec;
using Selmerix.Localization;
using PropertyDescriptionCompanion;
using SmartPropertyGridExtendedLib;

namespace InspectionManagerLib.Algorithms
{
    /// <summary>
    /// Common parent of various algorithms.
    /// </summary>
    public abstract class AlgorithmsBase : InspectionBase, IInspectionCategory, IGridRootObject, ICanGetViewRootTitle
    {
        #region -- Grid description

        #region -- IInspectionCategory implementation

        InspectionBase IInspectionCategory.Inspection
        {
            get
            {
                // The algorithm is its own inspection for category purposes, so callers going
                // through IInspectionCategory get this same instance back.
                return this;
            }
        }
        #endregion

        #region -- IGridRootObject implementation
        MsgF IGridRootObject.GridRootObjectCategoryTitle
        {
            get
            {
                return Msg.F(Str.Analyses.Inspection);
            }
        }

        List<IUserDisplayable> IGridRootObject.UserDisplayableItems
        {
            get
            {
                // The grid's displayable items are fetched from getLiveEditors on every read
                // rather than cached here.
                return getLiveEditors();
            }
        }
        #endregion

        #region -- ICanGetViewRootTitle implementation

        MsgF ICanGetViewRootTitle.GetViewRootTitle(string candidateKey)
        {
            // Explicit implementation, so grid code reaches the inherited GetViewRootTitle only
            // through the ICanGetViewRootTitle interface.
            return GetViewRootTitle(candidateKey);
        }

        /// <summary>
        /// Sorts the view roots.
        /// </summary>
        /// <param name="keys"></param>
        /// <returns></returns>
        List<string> IGridRootObject.SortViewRoots(List<string> keys)
        {
            return SortViewRoots(keys);
        }
        #endregion
        #endregion

        public AlgorithmsBase() : base() { }
        /// <summary>
        /// Copy constructor; all copying is left to the InspectionBase copy constructor since this
        /// class adds no fields.
        /// </summary>
        public AlgorithmsBase(AlgorithmsBase src)
            : base(src) 
        { }

        public AlgorithmsBase(Size? cameraDimensions_pix_) : base(cameraDimensions_pix_) { }

        /// <summary>
        /// Sealed, so no derived algorithm can report a different node type; Browsable(false) keeps
        /// it out of the property grid.
        /// </summary>
        [Browsable(false)]
        public sealed override InspectionNodeType _InspectionNodeType
        {
            get
            {
                return InspectionNodeType.GeneralSPC;
            }
        }

        [Browsable(false)]
        public sealed override Classification.CameraNode _Classification
        {
            get { return Classification.CameraNode.NR_Editable; }
        }

        /// <summary>
        /// Flag returning whether this inspection step can be used in conjunction with the Trend Chart component
        /// </summary>
        [Browsable(false)]
        public override bool _CanUseAsTrendChartInspection
        {
            get { return true; }
        }

        /// <summary>
        /// Answers whether the Algorithm can have children.
        /// </summary>
        [Browsable(false)]
        public override bool _CanHaveChildren
        {
            // Returning false keeps every algorithm a leaf in the inspection tree.
            get { return false; }
        }

        /// <summary>
        /// Allows Algorithms to be made children of any region only.
        /// </summary>
        protected override TreeDesignInfo GetDefaultTreeDesignInfo()
        {
            var whereAmIAllowed = new List<TreeDesignHandling.TreeDesignConditionInfo>();
            // AnyRegion is the only condition registered, so the resulting design info lets an
            // algorithm be attached beneath a region and nowhere else.
            TreeDesignHandling.TreeDesignConditionInfo.Add_CanMakeChildOf(whereAmIAllowed, TreeDesignHandling.CanAddInspectionTo.AnyRegion);

            return new TreeDesignInfo(whereAmIAllowed);
        }
    }
}
