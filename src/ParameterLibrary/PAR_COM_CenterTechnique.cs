/*
 * Defines a parameter that holds a CenterOfMassTechnique value, defaults to Consensus when built
 * without a source, and compares values by plain enum equality.
 */
using Misc.Reflection;
using Misc;
using Misc.PropertyDescriptionCompanion;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization;
using PSerialization.Attributes;
using InspectionManagerLib;
using ParameterLib;
using RemoteClassLib;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary {
	[ContainmentInheritable( typeof( InspectionBase ) )]
	[PSerializableIfContainedBy( typeof( PARGroup ), typeof( InspectionBase ) )]
	public class PAR_COM_CenterTechnique : PARAtomSimpleValue<PARCOMPANION_COM_CenterTechnique, CenterOfMassTechnique> {

		/// <summary>
		/// Exposes _Value to the serializer under the stored name CenterOfMassTechnique,
		/// independent of the property name.
		/// </summary>
		[PSerializableAttribute]
		[PSerializedAs( "CenterOfMassTechnique" )]
		public CenterOfMassTechnique _CenterOfMassTechnique {
			get { return _Value; }
			set { _Value = value; }
		}


		public PAR_COM_CenterTechnique()
			: base() {
			// Consensus is set only by this constructor; the copy constructor keeps the source's
			// value.
			_Value = CenterOfMassTechnique.Consensus;
		}

		public PAR_COM_CenterTechnique( PAR_COM_CenterTechnique src )
			: base( src ) {
		}


		static PAR_COM_CenterTechnique() {
			// Registers this type with the library once, before its first use.
			PARLibraryElement.initStatic( typeof( PAR_COM_CenterTechnique ) );
		}


		/// <summary>
		/// Compares the held value with rhs by enum equality.
		/// </summary>
		protected override bool ValueEquals( CenterOfMassTechnique rhs ) {
			return _Value == rhs;
		}

	}

}
