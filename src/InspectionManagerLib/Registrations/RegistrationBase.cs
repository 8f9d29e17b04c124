/*
 * Abstract base for registration inspections. It seals the node type to Registration and the
 * classification to NRStar, allows children and camera dimensions, and enables use as a
 * trend-chart inspection. Distances measured from it are typed Between_Registrations. It may only
 * be placed under a region. The property-grid and category interfaces forward to InspectionBase
 * members in the same way as RegionsBase, under the Str.Registrations title.
 */
using System.Collections.Generic;


using System.Windows.Forms;
using System.Drawing;

using Str = Selmerix.Localization.Str;
using StrID = Selmerix.Localization.StrID;
using Msg = Selmerix.Localization.Msg;
using MsgF = Selmerix.Localization.MsgF;

namespace InspectionManagerLib.Registrations
{
	public abstract class RegistrationBase : InspectionBase, InspectionManagerLib.Inspection.IInspectionCategory, SmartPropertyGridExtendedLib.IGridRootObject, PropertyDescriptionCompanion.ICanGetViewRootTitle
    {
		#region Inspection Params
		ParameterLibrary.PARBASE_Center _Center { get; set; }
		#endregion

		#region Constructors
		public RegistrationBase()
		{ }
		protected RegistrationBase(RegistrationBase src) : base(src) { }
		protected RegistrationBase(Size? cameraDimensions_pix_) : base(cameraDimensions_pix_) { }
		#endregion

		#region Inspection info
		/// <summary>
		/// Sealed, so every registration subclass reports the Registration node type and the NRStar
		/// classification.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
        public sealed override Misc.Intellispec.InspectionNodeType _InspectionNodeType
        {
            get { return (Misc.Intellispec.InspectionNodeType.Registration); }
        }
		[System.ComponentModel.Browsable(false)]
        public sealed override Classification.CameraNode _Classification
        {
            get { return (Classification.CameraNode.NRStar); }
        }

		[System.ComponentModel.Browsable(false)]
        public override bool _CanHaveChildren
        {
			get { return (true); }
        }
		[System.ComponentModel.Browsable(false)]
        public override bool _UsesCameraDimension
        {
			get { return (true); }
        }
		[System.ComponentModel.Browsable(false)]
		public override bool _CanUseAsTrendChartInspection
		{
			get { return true; }
		}
        #endregion

		#region InspectionBase descendants

		public void RegisterCenterPosition()
		{
		}
		/// <summary>
		/// Subclasses inherit the Between_Registrations measure type unless they override it.
		/// </summary>
		public override RemoteClassLib.InspectionUpdateCommands.DistanceMeasureType GetMeasureType()
        {
            return (RemoteClassLib.InspectionUpdateCommands.DistanceMeasureType.Between_Registrations);
        }
		protected override TreeDesignInfo GetDefaultTreeDesignInfo()
		{
			List<TreeDesignHandling.TreeDesignConditionInfo> l = new List<TreeDesignHandling.TreeDesignConditionInfo>();

			// A region is the only allowed parent here, unlike regions, which accept four parent
			// kinds.
			TreeDesignHandling.TreeDesignConditionInfo.Add_CanMakeChildOf(l, TreeDesignHandling.CanAddInspectionTo.AnyRegion);

			return (new TreeDesignInfo(l));
		}
		Selmerix.Localization.MsgF SmartPropertyGridExtendedLib.IGridRootObject.GridRootObjectCategoryTitle
		{
			get { return (Msg.F(Str.Registrations.Inspection)); }
		}
		List<Misc.GUI.IUserDisplayable> SmartPropertyGridExtendedLib.IGridRootObject.UserDisplayableItems
		{
			get { return (this.getLiveEditors()); }
		}
		MsgF PropertyDescriptionCompanion.ICanGetViewRootTitle.GetViewRootTitle(string candidateKey)
		{
			return (this.GetViewRootTitle(candidateKey));
		}
		List<string> SmartPropertyGridExtendedLib.IGridRootObject.SortViewRoots(List<string> keys)
		{
			return (this.SortViewRoots(keys));
		}

		/// <summary>
		/// Returns this instance, so category lookups work on the registration itself.
		/// </summary>
		InspectionBase InspectionManagerLib.Inspection.IInspectionCategory.Inspection
		{
			get { return (this); }
		}

		#endregion
	}
}
