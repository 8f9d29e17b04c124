/*
 * Holds one fill-part orientation setting as a simple-value parameter. The _FillPartOrientation
 * property reads and writes the inherited _Value, so serialization under the name
 * "FillPartOrientation" and the Setup category in the property grid both act on that single field.
 * New instances start as Vertical, and copies take their state from the base copy constructor.
 */
using Misc;
using Misc.Attributes;
using PSerialization;
using PSerialization.Attributes;
using RemoteClassLib;
using SmartPropertyGridExtendedLib.Attributes;
using ParameterLibrary;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(ParameterLibrary.PARGroup),
            typeof(InspectionManagerLib.InspectionBase))]
	[PSerializableIfContainedBy(typeof(ParameterLibrary.PARGroup),
		    typeof(InspectionManagerLib.InspectionBase))]
	public class PAR_FH_FillPartOrientation :
		PARAtomSimpleValue<PARCOMPANION_FH_FillPartOrientation,
		    RemoteClassLib.InspectionUpdateCommands.FillPartOrientation>
	{
		[LocalizedCategory(3789, 0, "@Setup")]
		[PSerializable]
		[PSerializedAs("FillPartOrientation")]
		public RemoteClassLib.InspectionUpdateCommands.FillPartOrientation
		   _FillPartOrientation
		{
			get { return this._Value; }
			set { this._Value = value; }
		}

		public PAR_FH_FillPartOrientation()
			: base()
		{
			// This default applies only to new instances, because the copy constructor does not
			// set it.
			this._Value = RemoteClassLib.InspectionUpdateCommands.FillPartOrientation.Vertical;
		}

		public PAR_FH_FillPartOrientation(PAR_FH_FillPartOrientation src)
			: base(src)
		{ }
		
		static PAR_FH_FillPartOrientation()
		{
			ParameterLibrary.PARLibraryElement.initStatic(typeof(PAR_FH_FillPartOrientation));
		}

		public string GetDisplayName()
		{
			return this._PropertyDescriptionCompanion.GetPropertyDisplayName(this, "");
		}
		
		/// <summary>
		/// Equality is a plain enum comparison of the stored value with rhs.
		/// </summary>
		protected override bool ValueEquals(RemoteClassLib.InspectionUpdateCommands.FillPartOrientation rhs)
		{ return _Value == rhs; }
	}
}
