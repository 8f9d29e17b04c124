/*
 * Wraps one Boolean setting as a library parameter, false by default, exposed as _Festivus and
 * serialized under the name Festivus; the class attributes tie serialization and containment
 * inheritance to PARGroup and InspectionBase containers.
 */
using System;
using System.ComponentModel;

using PSerialization.Attributes;

using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
	[
	ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase)),
	PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase)),
	]
	public class PAR_ANC_Festivus : PARAtomSimpleValue<PARCOMPANION_ANC_Festivus, Boolean>
	{
		protected override Boolean ValueEquals(Boolean rhs) { return this._Value == rhs; }

		[
		Category("Settings"),
		PSerializable,
		PSerializedAs("Festivus"),
		]
		public Boolean _Festivus
		{
			get { return this._Value; }
			set { this._Value = value; }
		}

		public PAR_ANC_Festivus() { this._Value = false; }
		public PAR_ANC_Festivus(PAR_ANC_Festivus src) : base(src) { }

		/// <summary>
		/// Runs once before the type is first used, registering it with PARLibraryElement.
		/// </summary>
		static PAR_ANC_Festivus()
		{
			PARLibraryElement.initStatic(typeof(PAR_ANC_Festivus));
		}
	}
}
