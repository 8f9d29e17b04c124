/*
 * Wraps a single DistanceMeasureComponent value as a parameter attached to Distance containers,
 * defaulting to PerpendicularOffset; the serialized _MeasureComponent property forwards to the
 * base _Value, and the static constructor registers the type with PARLibraryElement.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib;
using PSerialization;
using static RemoteClassLib.InspectionUpdateCommands;
using InspectionManagerLib.Measurements;

namespace ParameterLibrary
{
	[ContainmentInheritableAttribute(typeof(PARGroup), typeof(Distance))]
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(Distance))]
	public class PAR_DI_MeasureComponent : PARAtomSimpleValue<PARCOMPANION_DI_MeasureComponent, DistanceMeasureComponent>
	{
		#region Overrides ParameterBase

		protected override bool ValueEquals(DistanceMeasureComponent rhs)
		{
			return _Value == rhs;
		}
		#endregion

		#region Inherited from PARAtomSimpleValue

		/// <summary>
		/// Getter and setter touch only _Value, so this property and ValueEquals always see the
		/// same value.
		/// </summary>
		[PSerializable()]
		[PSerializedAs("DistanceMeasureComponent")]
		public DistanceMeasureComponent _MeasureComponent
		{
			get { return this._Value; }
			set { this._Value = value; }
		}

		#endregion

		#region Construction / Destruction

		public PAR_DI_MeasureComponent()
			: base()
		{
			_Value = DistanceMeasureComponent.PerpendicularOffset;
		}

		/// <summary>
		/// Skips the PerpendicularOffset default; only base(src) runs.
		/// </summary>
		public PAR_DI_MeasureComponent(PAR_DI_MeasureComponent src)
			: base(src)
		{

		}

		#endregion

		#region Static ctor

		static PAR_DI_MeasureComponent()
		{
			PARLibraryElement.initStatic(typeof(PAR_DI_MeasureComponent));
		}

		#endregion
	}
}
