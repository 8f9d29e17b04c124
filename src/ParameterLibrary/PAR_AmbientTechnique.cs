/*
 * Parameter holding an AmbientTechnique choice, starting at Dark. It is serialized under
 * "AmbientTechnique" and shown in the "@Inspection Setup" grid category, and its property reads
 * and writes the base value, so an edit raises Notify only when the technique actually changes.
 */
using System.ComponentModel;


using static RemoteClassLib.InspectionUpdateCommands;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
	//***********************************************************

	//***********************************************************
	[ContainmentInheritable(typeof(InspectionManagerLib.Algorithms.Ambient), typeof(InspectionManagerLib.Algorithms.FillHeight), typeof(InspectionManagerLib.Algorithms.FillHeightSegmented))]
	[PSerialization.Attributes.PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.Algorithms.Ambient), typeof(InspectionManagerLib.Algorithms.FillHeight), typeof(InspectionManagerLib.Algorithms.FillHeightSegmented))]
	public class   PAR_AmbientTechnique : PARAtomSimpleValue<PARCOMPANION_AmbientTechnique,AmbientTechnique>
	{
		public   PAR_AmbientTechnique()
		{
			_Value	= AmbientTechnique.Dark;
		}
		public   PAR_AmbientTechnique(PAR_AmbientTechnique   src) : base(src)
		{
		}

		static PAR_AmbientTechnique()
		{
			// The static constructor hands the type to initStatic before the first instance is
			// created.
			PARLibraryElement.initStatic(typeof(PAR_AmbientTechnique));
		}

		[PSerialization.Attributes.PSerializedAs   ("AmbientTechnique")]
		[PSerialization.Attributes.PSerializable]
		[Category("@Inspection Setup")]
		public   AmbientTechnique	_AmbientTechnique
		{
			get
			{
				return this._Value;
			}
			set
			{
				this._Value	= value;
			}
		}

		/// <summary>
		/// Plain enum equality decides whether the base setter raises Notify.
		/// </summary>
		protected override bool ValueEquals(AmbientTechnique rhs)
		{
			return this._Value == rhs;
		}
	}
}
