/*
 * Abstract base shared by region inspections. It fixes the node type, the camera classification
 * and a set of capability flags, some of them sealed, and it lists the tree nodes a region may be
 * placed under. It implements the property-grid root, view-title and category interfaces
 * explicitly, forwarding each one to the matching InspectionBase member. The grid therefore shows
 * regions under the Str.Regions category title and takes its editors from getLiveEditors.
 */
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;

using Str = Selmerix.Localization.Str;
using StrID = Selmerix.Localization.StrID;
using Msg = Selmerix.Localization.Msg;
using MsgF = Selmerix.Localization.MsgF;

namespace InspectionManagerLib.Regions
{
	#region Base Class

	/// <summary>
	/// This is the base class for all Regions
	/// </summary>
	public abstract class RegionsBase : InspectionBase, InspectionManagerLib.Inspection.IInspectionCategory, SmartPropertyGridExtendedLib.IGridRootObject, PropertyDescriptionCompanion.ICanGetViewRootTitle
	{
		/// <summary>
		/// Hidden from the grid. PolygonRegion sends its int entries as the inline enhancements
		/// list in its setup message.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public ParameterLibrary.PARBASE_InlineEnhancements _InlineEnhancements { get; set; }

		#region boilerplate info

		/// <summary>
		/// Sealed, so no region subclass can report retrospective parameters.
		/// </summary>
		protected override sealed bool _HasRetroSpecParameters
		{
			get { return (false); }
		}
		[System.ComponentModel.Browsable(false)]
		public override bool _HasPopulationView
		{
			get { return (false); }
		}
		[System.ComponentModel.Browsable(false)]
		public override Classification.CameraNode _Classification
		{
			get { return Classification.CameraNode.R; }
		}
		[System.ComponentModel.Browsable(false)]
		public override Misc.Intellispec.InspectionNodeType _InspectionNodeType
		{
			get { return Misc.Intellispec.InspectionNodeType.Region; }
		}
		/// <summary>
		/// Regions may hold child inspections. RegistrationBase only accepts a region as its
		/// parent, so registrations hang under regions this way.
		/// </summary>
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
        public override bool _CanAddToRoot
        {
            get { return (true); }
        }
		/// <summary>
		/// This flag and the next two are sealed to false, so no region can offer empty-pocket,
		/// failure-mode or rejector-disabled settings.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
        public sealed override bool _IsEmptyPocketApplicable
        {
            get { return (false); }
        }
		[System.ComponentModel.Browsable(false)]
        public sealed override bool _IsFailureModeApplicable
        {
            get { return (false); }
        }
		[System.ComponentModel.Browsable(false)]
        public sealed override bool _IsRejectorDisabledApplicable
        {
            get { return (false); }
        }
		[System.ComponentModel.Browsable(false)]
        public override bool _IsRejectorSelectionApplicable
        {
            get { return (false); }
        }
		[System.ComponentModel.Browsable(false)]
        public override bool _CanUseAsSamplingInspection
        {
            get { return (false); }
        }
		#endregion

		#region Constructors/Destructors
		public RegionsBase() : base() {}
		protected RegionsBase(RegionsBase src) : base(src){}
		protected RegionsBase(Size? cameraDimensions_pix_) : base(cameraDimensions_pix_){}
		#endregion

		#region Misc

		protected override TreeDesignInfo GetDefaultTreeDesignInfo()
		{
			// A region may be placed at the inspection root, or under any registration,
			// orientation or fixture generator node. Because registrations can in turn sit under
			// regions, the two kinds can nest both ways.
			List<TreeDesignHandling.TreeDesignConditionInfo> l = new List<TreeDesignHandling.TreeDesignConditionInfo>();

			TreeDesignHandling.TreeDesignConditionInfo.Add_CanMakeChildOf(l, TreeDesignHandling.CanAddInspectionTo.InspectionRoot);
			TreeDesignHandling.TreeDesignConditionInfo.Add_CanMakeChildOf(l, TreeDesignHandling.CanAddInspectionTo.AnyRegistration);			// Could be a "rotated region".
			TreeDesignHandling.TreeDesignConditionInfo.Add_CanMakeChildOf(l, TreeDesignHandling.CanAddInspectionTo.AnyOrientation);
			TreeDesignHandling.TreeDesignConditionInfo.Add_CanMakeChildOf(l, TreeDesignHandling.CanAddInspectionTo.AnyFixtureGenerator);	// Could be fixture generator.

			return (new TreeDesignInfo(l));
		}

		/// <summary>
		/// Explicit implementation, so this title is only reachable through the IGridRootObject
		/// interface.
		/// </summary>
		Selmerix.Localization.MsgF SmartPropertyGridExtendedLib.IGridRootObject.GridRootObjectCategoryTitle
		{
			get { return (Msg.F(Str.Regions.Inspection)); }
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

		InspectionBase InspectionManagerLib.Inspection.IInspectionCategory.Inspection
		{
			get { return (this); }
		}

		/// <summary>
		/// Left empty, so regions add nothing to the results text box.
		/// </summary>
		protected override void ShowSpecificResults(InspectionResultsPackage results, System.Windows.Forms.RichTextBox ResultWindow)
		{
		}
		#endregion
	}

	#endregion
}
