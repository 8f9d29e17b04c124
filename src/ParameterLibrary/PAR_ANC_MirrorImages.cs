/*
 * Holds one Boolean parameter, false by default, read and written through _MirrorImages and
 * serialized under the name MirrorImages, with serialization and containment inheritance tied to
 * PARGroup and InspectionBase containers.
 */
using System;
using System.ComponentModel;

using PSerialization.Attributes;

using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
	[
	PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase)),
	ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase)),
	]
	public class PAR_ANC_MirrorImages : PARAtomSimpleValue<PARCOMPANION_ANC_MirrorImages, Boolean>
	{
		protected override bool ValueEquals(bool rhs) { return this._Value == rhs; }

		[
		Category("Settings"),
		PSerializable,
		PSerializedAs("MirrorImages"),
		]
		public Boolean _MirrorImages
		{
			get { return this._Value; }
			set { this._Value = value; }
		}

		public PAR_ANC_MirrorImages() { this._Value = false; }
		/// <summary>
		/// Its own body is empty, so the copied value comes only from base(src).
		/// </summary>
		public PAR_ANC_MirrorImages(PAR_ANC_MirrorImages src) : base(src) { }

		static PAR_ANC_MirrorImages()
		{
			PARLibraryElement.initStatic(typeof(PAR_ANC_MirrorImages));
		}
	}
}
