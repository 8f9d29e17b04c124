/*
 * Gives every enhancement inspection one fixed profile: the Enhancements node type, camera node
 * NR, and capability flags that all report false. Some of those flags are sealed and some stay
 * overridable for subclasses. It also supplies a default tree-design rule and implements the
 * grid-root, view-title and inspection-category interfaces by passing each call to this object's
 * own members. Results display adds nothing specific to enhancements.
 */
using System;
using System.Collections.Generic;
using Selmerix.Localization;
using Misc;
using Misc.GUI;

namespace InspectionManagerLib.Enhancements
{
    /// <summary>
    /// Base class containing behaviors across all Enhancements
    /// </summary>
    public abstract class EnhancementsBase : InspectionBase, InspectionManagerLib.Inspection.IInspectionCategory, SmartPropertyGridExtendedLib.IGridRootObject, PropertyDescriptionCompanion.ICanGetViewRootTitle
    {
        #region Properties

        #region inspection properties
        /// <summary>
        ///   Type of inspection
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public sealed override Misc.Intellispec.InspectionNodeType _InspectionNodeType
        {
            // Sealed, so every subclass reports the Enhancements node type regardless of its own
            // kind.
            get { return Misc.Intellispec.InspectionNodeType.Enhancements; }
        }

        /// <summary>
        ///   Camera node where inspection occurs
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public sealed override Classification.CameraNode _Classification
        {
            // Sealed; every enhancement inspection is bound to CameraNode.NR and no subclass can
            // choose another node.
            get { return InspectionManagerLib.Classification.CameraNode.NR; }
        }

        /// <summary>
        ///   Whether this inspection type incorporates RetroSpec parameters
        /// </summary>
        protected sealed override bool _HasRetroSpecParameters
        {
            get { return false; }
        }

        /// <summary>
        ///   Flag indicating whether this inspection has a population browser group possibility
        /// </summary>
        /// <remarks>
        ///   This is the onlyway to suppress the display of that group for a broken inspection.
        ///   It may also be used to provide a way to control the admittance of
        ///   that group on a per-inspection basis
        /// </remarks>
        [global::System.ComponentModel.Browsable(false)]
        public override bool _HasPopulationView
        {
            // Not sealed, unlike several neighbouring flags, so a subclass can still return true
            // to offer a population view group.
            get { return false; }
        }

        [global::System.ComponentModel.Browsable(false)]
        public override bool _CanHaveChildren
        {
            // Overridable; by default an enhancement inspection is a leaf and accepts no child
            // nodes.
            get { return false; }
        }

        /// <summary>
        /// The empty-pocket, rejector-disabled and failure-mode flags are sealed false, while
        /// rejector selection and sampling use stay overridable.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public sealed override bool _IsEmptyPocketApplicable
        {
            get { return false; }
        }

        [global::System.ComponentModel.Browsable(false)]
        public sealed override bool _IsRejectorDisabledApplicable
        {
            get { return false; }
        }

        [global::System.ComponentModel.Browsable(false)]
        public override bool _IsRejectorSelectionApplicable
        {
            get { return false; }
        }

        [global::System.ComponentModel.Browsable(false)]
        public sealed override bool _IsFailureModeApplicable
        {
            get { return false; }
        }

        [global::System.ComponentModel.Browsable(false)]
        public override bool _CanUseAsSamplingInspection
        {
            get { return false; }
        }
        #endregion

        #endregion

        #region c'tors
        /// <summary>
        /// c'tor
        /// </summary>
        protected EnhancementsBase()
        {
        }

        /// <summary>
        /// Copy c'tor
        /// </summary>
        /// <param name="src"></param>
        protected EnhancementsBase(EnhancementsBase src)
            : base(src)
        {
        }

        /// <summary>
        /// Alternative c'tor
        /// </summary>
        /// <param name="cameraDimensions_pix_"></param>
        protected EnhancementsBase(System.Nullable<System.Drawing.Size> cameraDimensions_pix_)
            : base(cameraDimensions_pix_)
        {
        }
        #endregion

        #region Methods

        #region Auxilliary Shared Code

        protected override TreeDesignInfo GetDefaultTreeDesignInfo()
        {
            // The list starts empty and receives only the single condition below, so that rule is
            // the whole default placement policy.
            var TreeDesignConditions = new System.Collections.Generic.List<TreeDesignHandling.TreeDesignConditionInfo>();

            // AnyRegion permits adding the inspection as a child of any region node.
            TreeDesignHandling.TreeDesignConditionInfo.Add_CanMakeChildOf(TreeDesignConditions,
                                                                          TreeDesignHandling.CanAddInspectionTo.AnyRegion);
            
            return new TreeDesignInfo(TreeDesignConditions);
        }
        #endregion

        #endregion

        #region IGridRootObject
        /// <summary>
        /// These members are explicit interface implementations, so they are reachable only through
        /// an IGridRootObject reference.
        /// </summary>
        Selmerix.Localization.MsgF SmartPropertyGridExtendedLib.IGridRootObject.GridRootObjectCategoryTitle
        {
            // The category title is the same localized enhancement-inspection message for every
            // subclass.
            get { return Selmerix.Localization.Msg.F(Str.Enhancements.Inspection); }
        }

        List<IUserDisplayable> SmartPropertyGridExtendedLib.IGridRootObject.UserDisplayableItems
        {
            // Returns the list from getLiveEditors as is, with no filtering or copying here.
            get { return this.getLiveEditors(); }
        }
        #endregion

        #region ICanGetViewRootTitle
        Selmerix.Localization.MsgF PropertyDescriptionCompanion.ICanGetViewRootTitle.GetViewRootTitle(string candidateKey)
        {
            // Passes the key unchanged to this instance's GetViewRootTitle.
            return this.GetViewRootTitle(candidateKey);
        }

        /// <summary>
        /// Although it sits in the view-title region, this implements IGridRootObject and forwards
        /// the keys to this instance's SortViewRoots.
        /// </summary>
        List<string> SmartPropertyGridExtendedLib.IGridRootObject.SortViewRoots(List<string> keys)
        {
            return this.SortViewRoots(keys);
        }
        #endregion

        #region IInspectionCategory
        InspectionBase InspectionManagerLib.Inspection.IInspectionCategory.Inspection
        {
            // The category object and the inspection it exposes are the same instance.
            get { return this; }
        }
        #endregion


        #region Results display
        /// <summary>
        /// Empty override, so no enhancement-specific text is written to ResultWindow.
        /// </summary>
        protected override void ShowSpecificResults(InspectionResultsPackage results, System.Windows.Forms.RichTextBox ResultWindow)
        {
        }
        #endregion
    }
}
