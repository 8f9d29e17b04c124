/*
 * Defines the shared behaviour of orientation inspections, which act as inspection categories and
 * always provide orientation. The class pins the node type, classification and orientation flag
 * with sealed overrides, and reports the orientation distance measure type. Its tree design lets
 * it be placed under any region. It also serves as a property grid root through explicit interface
 * members that forward to GetViewRootTitle, SortViewRoots and getLiveEditors, and it returns
 * itself as its category's inspection.
 */
using System;
using System.Collections.Generic;
using Selmerix.Localization;
using System.ComponentModel;
using System.Drawing;
using Misc.GUI;

using RemoteClassLib;
using InspectionManagerLib.Inspection;
using TreeDesignHandling;
using SmartPropertyGridExtendedLib;
using PropertyDescriptionCompanion;

namespace InspectionManagerLib.Orientations
{
    public abstract class OrientationsBase : InspectionBase, IInspectionCategory, IGridRootObject, ICanGetViewRootTitle
    {
        //_____________________________________________________________________________________________________
        //

        ParameterLibrary.PARBASE_OrientAngle _OrientAngle { get; set; }
        ParameterLibrary.PARBASE_ReferenceRadius _ReferenceRadius { get; set; }

        //_____________________________________________________________________________________________________
        //
        #region IInspectionRoot Members
        [Browsable(false)]
        public sealed override Misc.Intellispec.InspectionNodeType _InspectionNodeType
        {
            // Sealed, so every derived orientation is handled as a category node and cannot report
            // another type.
            get { return Misc.Intellispec.InspectionNodeType.InspectionCategory; }
        }
        [Browsable(false)]
        public sealed override Classification.CameraNode _Classification
        {
            get { return Classification.CameraNode.NRStar; }
        }
        [Browsable(false)]
        public override bool _CanHaveChildren
        {
            // Not sealed, unlike the neighbouring overrides, so a derived orientation may turn off
            // child support.
            get { return true; }
        }
        [Browsable(false)]
        public sealed override InspectionManagerLib.InEffect _ProvidesOrientation
        {
            // Because the value is Always and the override is sealed, orientation is provided
            // whatever the derived class or its settings.
            get { return InspectionManagerLib.InEffect.Always; }
        }
        [Browsable(false)]
        public override bool _CanUseAsTrendChartInspection
        {
            get { return true; }
        }
        #endregion IInspectionRoot Members

        //_____________________________________________________________________________________________________
        //
        protected OrientationsBase()
        {
        }

        /// <summary>
        /// The copy constructor adds no state of its own and leaves all copying of src to the base.
        /// </summary>
        protected OrientationsBase(OrientationsBase src)
            : base(src)
        {
        }

        /// <summary>
        /// A null camera size is passed to the base unchanged.
        /// </summary>
        protected OrientationsBase(Size? cameraDimensions_pix_)
            : base(cameraDimensions_pix_)
        {
        }


        //_____________________________________________________________________________________________________
        //
        public void RegisterOrientation()
        {
        }

        //_____________________________________________________________________________________________________
        //
        public override InspectionUpdateCommands.DistanceMeasureType GetMeasureType()
        {
            // Tells distance measurement code to treat this inspection as an orientation measure.
            return InspectionUpdateCommands.DistanceMeasureType.DistanceMeasureType_Orientation;
        }

        //_____________________________________________________________________________________________________
        //
        protected override TreeDesignInfo GetDefaultTreeDesignInfo()
        {
            var cnds = new List<TreeDesignConditionInfo>();

            // The only placement condition is that the inspection may become a child of any
            // region, so the tree editor rejects other parents.
            TreeDesignConditionInfo.Add_CanMakeChildOf(cnds, CanAddInspectionTo.AnyRegion);

            return new TreeDesignInfo(cnds);
        }

        //-------MEMBERS-FOR-INTERFACE-IGridRootObject
        #region INTERFACE-IGridRootObject
        //_____________________________________________________________________________________________________
        //
        MsgF IGridRootObject.GridRootObjectCategoryTitle
        {
            get
            {
                // The grid category heading is the localized orientation inspection text, wrapped
                // as a message.
                return Msg.F(Str.Orientations.Inspection);
            }
        }

        //_____________________________________________________________________________________________________
        //
        List<IUserDisplayable> IGridRootObject.UserDisplayableItems
        {
            get
            {
                // The grid shows whatever getLiveEditors returns, so grid content follows the live
                // editors list.
                return getLiveEditors();
            }
        }
        #endregion INTERFACE-IGridRootObject


        //-------MEMBERS-FOR-INTERFACE-ICanGetViewRootTitle
        #region INTERFACE-ICanGetViewRootTitle
        //_____________________________________________________________________________________________________
        //
        MsgF ICanGetViewRootTitle.GetViewRootTitle(string candidateKey)
        {
            // Explicit implementation, so callers holding the interface reach the same
            // GetViewRootTitle as the class.
            return GetViewRootTitle(candidateKey);
        }
        //_____________________________________________________________________________________________________
        //
        List<String> IGridRootObject.SortViewRoots(List<String> keys)
        {
            // Passes the keys to SortViewRoots and returns its ordering unchanged.
            return SortViewRoots(keys);
        }
        #endregion INTERFACE-ICanGetViewRootTitle


        #region INTERFACE-IInspectionCategory
        InspectionBase IInspectionCategory.Inspection
        {
            // The category is its own inspection, so no separate object is made.
            get { return this; }
        }
        #endregion INTERFACE-IInspectionCategory



    }
}
