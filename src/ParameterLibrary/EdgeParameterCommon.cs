/*
 * Parameter wrappers for edge searching: a search direction shown as a checkbox but stored and
 * serialized as a VectorDirection, a Learn button whose display name can be overridden, and a
 * group holding eight common edge parameters. Both atom classes register themselves through
 * PARLibraryElement.initStatic in their static constructors.
 */
using System.ComponentModel;
using PSerialization.Attributes;
using PropertyGridDescriptionCompanion;
using SmartPropertyGridExtendedLib.Attributes;
using LimitsLib.Constraints;
using LimitsLib.Constraints2;
using InspectionManagerLib.Interfaces;
using Misc.StateManagement;
using Misc.PropertyDescriptionCompanion;
using static RemoteClassLib.InspectionUpdateCommands;
using InspectionManagerLib.Limits;
using ParameterLib.RetroSpec;
using Misc.Attributes;
using Misc;
using Selmerix.Localization;
using Misc.Exceptions;
using Misc.Copying;

namespace ParameterLibrary
{
	#region PARModifier_SearchDirecton
	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	public class PAR_SearchDirection : PARAtomSimpleValue<PARCOMPANION_SearchDirection, VectorDirection>
	{
		protected override bool ValueEquals(VectorDirection rhs)
		{
			return _Value == rhs;
		}

		/// <summary>
		/// Boolean view of the direction: true means OUTWARD, false means INWARD.
		/// </summary>
		private bool _DisplayValue
		{
			get { return _Value == VectorDirection.OUTWARD; }
			set { _Value = (value ? VectorDirection.OUTWARD : VectorDirection.INWARD); }
		}


		[Category("@Inspection Setup")]
		public bool _DisplaySearchDirection
		{
			get { return _DisplayValue; }
			// Any value written here ends up as OUTWARD for true and INWARD for false.
			set
			{
				_DisplayValue = value;
				if (_DisplayValue)
					_Value = VectorDirection.OUTWARD;
				else
					_Value = VectorDirection.INWARD;
			}
		}

		/// <summary>
		/// Serialization path: loading writes _Value and then runs SetValue, which normalizes the
		/// loaded direction.
		/// </summary>
		[PSerializable, PSerializedAs("SearchDirection")]
		private VectorDirection _SearchDirection
		{
			get { return _Value; }
			set
			{
				_Value = value;
				SetValue();
			}
		}

		/// <summary>
		/// Reads through the boolean view, so any direction other than OUTWARD is reported as
		/// INWARD.
		/// </summary>
		public VectorDirection GetValue()
		{
			VectorDirection retVal = VectorDirection.INWARD;
			if (_DisplayValue)
				retVal = VectorDirection.OUTWARD;
			else
				retVal = VectorDirection.INWARD;

			return retVal;

		}

		/// <summary>
		/// Passes _Value back through the boolean view, so INWARD stays INWARD and every other
		/// value becomes OUTWARD.
		/// </summary>
		private void SetValue()
		{
			if (_Value == VectorDirection.INWARD)
				_DisplayValue = false;
			else
				_DisplayValue = true;

		}

		/// <summary>
		/// New instances start with OUTWARD.
		/// </summary>
		public PAR_SearchDirection()
		{
			_Value = VectorDirection.OUTWARD;
			SetValue();
		}

		public PAR_SearchDirection(PAR_SearchDirection src)
			: base(src)
		{
			SetValue();
		}

		static PAR_SearchDirection()
		{
			PARLibraryElement.initStatic(typeof(PAR_SearchDirection));
		}

	}
	#endregion PARModifier_SearchDirecton

	#region PARModifier_LearnTargetSizeButton
	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	public class PAR_LearnTargetSizeButton : PARAtom_Button<PARCOMPANION_LearnTargetSizeButton>
	{
		[CommandButtonAppearance(3383, 0, "@Learn"), Category("@Inspection Setup")]
		public override ButtonProperty _Button
		{
			get { return _InternalButton; }
			set { _InternalButton = value; }
		}

		public PAR_LearnTargetSizeButton()
		{

		}

		public PAR_LearnTargetSizeButton(PAR_LearnTargetSizeButton src)
			: base(src)
		{

		}

		/// <summary>
		/// Overrides the label on the companion, so GetDisplayName returns it in place of the
		/// default.
		/// </summary>
		public void SetDisplayName(Selmerix.Localization.Msg msgDisplayName)
		{
			_PropertyDescriptionCompanion.SetOverrideDisplayName(msgDisplayName);
		}

		public Selmerix.Localization.Name GetDisplayName()
		{
			IPropertyDescriptionCompanion descrip;
			descrip = _PropertyDescriptionCompanion;
			return (Selmerix.Localization.Name)descrip.GetPropertyDisplayName("");
		}

		static PAR_LearnTargetSizeButton()
		{
			PARLibraryElement.initStatic(typeof(PAR_LearnTargetSizeButton));
		}




	}
	#endregion PARModifier_LearnTargetSizeButton

	/// <summary>
	/// Serialized only when it is inside a PARGroup or an InspectionBase.
	/// </summary>
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	[ContainmentInheritable(typeof(InspectionManagerLib.InspectionBase))]
	public class PARGROUP_CommonEdge : PARGroup
	{
		public PAR_ShowVectors _ShowVectors                   { get; set; }
		public PAR_EdgePolarity _EdgePolarity                 { get; set; }
		public PAR_EdgeGradient _EdgeGradient                 { get; set; }
		public PAR_EdgeDelta _EdgeDelta                       { get; set; }
		public PAR_EdgeKernel _EdgeKernel                     { get; set; }
		public PAR_Edge_UseSubpixel _UseEdgeSubpixel          { get; set; }
		public PAR_EnhanceVector _EnhanceVector               { get; set; }
		public PAR_ShowEdges _ShowEdges                       { get; set; }
	}

}
