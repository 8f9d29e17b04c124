using System.ComponentModel;


using static RemoteClassLib.InspectionUpdateCommands;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
	//***********************************************************
	/// <summary>
	/// Create the view for all orientations of the inspection.
	///  Defaults to true so that when you build an inspection from scratch
	///  and immediately call youInspection.View.n.show() there will be a view.
	/// </summary>
	//***********************************************************
	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.Orientations.OrientationsBase))]
	[PSerialization.Attributes.PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.Orientations.OrientationsBase))]
	public class   PAR_ShowOrientation : PARAtomSimpleValue<PARCOMPANION_ShowOrientation, bool>
	{
		public   PAR_ShowOrientation()
		{
			// Defaults to true so that a newly built inspection shows its orientation views; this
			// differs from the bool default and raises a notification.
			_Value	= true;
		}
		public   PAR_ShowOrientation(PAR_ShowOrientation   src)
		: base(src)
		{
		}

		static PAR_ShowOrientation()
		{
			// The static constructor registers this type with the library before any instance is
			// used.
			PARLibraryElement.initStatic(typeof(PAR_ShowOrientation));
		}

		/// <summary>
		/// The serialized name is ShowOrientation and must stay stable for saved data.
		/// </summary>
		[PSerialization.Attributes.PSerializedAs   ("ShowOrientation")]
		[PSerialization.Attributes.PSerializable]
		[Category("@Inspection Setup")]
		public   bool   _ShowOrientation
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

		protected  override  bool   ValueEquals(bool   rhs)
		{
			return this._Value == rhs;
		}
	}
}
