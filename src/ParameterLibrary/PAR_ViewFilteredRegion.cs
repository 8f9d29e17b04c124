/*
 * Defines a button parameter whose button is stored in the inherited _InternalButton. The
 * command-button attribute on _Button supplies its appearance. The static constructor registers
 * the type with PARLibraryElement.initStatic, and both constructors only forward to
 * PARAtom_Button.
 */
using ParameterLib;
using Selmerix.Localization;
using System;

namespace ParameterLibrary
{
	[SmartPropertyGridExtendedLib.Attributes.ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	public class PAR_ViewFilteredRegion : PARAtom_Button<PARCOMPANION_ViewFilteredRegion>
	{
		#region Persistable

		/// <summary>
		/// The getter and setter pass straight through to _InternalButton, so this override adds no
		/// storage of its own.
		/// </summary>
		[SmartPropertyGridExtendedLib.Attributes.CommandButtonAppearance(6128, 1, "@View Filtered Region", new Object[] { })]
		public override ButtonProperty _Button { get { return _InternalButton; } set { _InternalButton = value; } }
		#endregion

		#region Construction 
		public PAR_ViewFilteredRegion()
			:base()
		{
		}
		/// <summary>
		/// copy ctor
		/// </summary>
		/// <param name="src"></param>
		public PAR_ViewFilteredRegion(PAR_ViewFilteredRegion src)
			: base(src)
		{
		}
		static PAR_ViewFilteredRegion()
		{
			PARLibraryElement.initStatic(typeof(PAR_ViewFilteredRegion));
		}
		#endregion
	};//end class
}//end namespace
