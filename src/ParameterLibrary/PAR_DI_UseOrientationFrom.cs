/*
 * Wraps a single DistanceOrientationFrom value as a parameter attached to Distance containers,
 * starting at DistanceOrientationFrom.Inspection; its serialized property forwards to the base
 * _Value, and the static constructor registers the type once with PARLibraryElement.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib;
using PSerialization;
using InspectionManagerLib.Measurements;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary
{
	[ContainmentInheritableAttribute(typeof(PARGroup), typeof(Distance))]
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(Distance))]
	public class PAR_DI_UseOrientationFrom : PARAtomSimpleValue<PARCOMPANION_DI_UseOrientationFrom, DistanceOrientationFrom>
	{
		#region Overrides ParameterBase

		/// <summary>
		/// True only when rhs equals the held value under ==.
		/// </summary>
		protected override bool ValueEquals(DistanceOrientationFrom rhs)
		{
			return _Value == rhs;
		}

		#endregion

		#region Inherited from PARAtomSimpleValue

		[PSerializable()]
		[PSerializedAs("UseOrientationFrom")]
		public DistanceOrientationFrom _UseOrientationFrom
		{
			get { return this._Value; }
			set { this._Value = value; }
		}

		#endregion

		#region Construction / Destruction

		public PAR_DI_UseOrientationFrom()
			: base()
		{
			_Value = DistanceOrientationFrom.Inspection;
		}

		public PAR_DI_UseOrientationFrom(PAR_DI_UseOrientationFrom src)
			: base(src)
		{

		}

		#endregion

		#region Static ctor

		/// <summary>
		/// Runs once, before the type's first use, passing the concrete type rather than a base
		/// type to initStatic.
		/// </summary>
		static PAR_DI_UseOrientationFrom()
		{
			PARLibraryElement.initStatic(typeof(PAR_DI_UseOrientationFrom));
		}

		#endregion
	}
}
