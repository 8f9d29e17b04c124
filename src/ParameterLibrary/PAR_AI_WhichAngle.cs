/*
 * Holds which AngleMode an angle measurement uses. The value lives in the base class's _Value,
 * which _AngleMode exposes to the property grid and serializer. ValueEquals compares it by enum
 * equality, and the static constructor registers the type through PARLibraryElement.initStatic.
 */
using PSerialization.Attributes;
namespace ParameterLibrary            
{
	using Misc.PropertyDescriptionCompanion;
	using Misc.Reflection;
	using Misc.Attributes;
	using Selmerix.Localization;
	using static RemoteClassLib.InspectionUpdateCommands;
	using SmartPropertyGridExtendedLib.Attributes;

using ParameterLib;



using InspectionManagerLib.Measurements;  using System.Linq;
using Misc.Copying;


	/// <summary>
	/// Unlike the other parameters, inheritance and saving are tied to an Angle container rather
	/// than an InspectionBase.
	/// </summary>
	[ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionManagerLib.Measurements.Angle))]
	[PSerializableIfContainedByAttribute(typeof(PARGroup), typeof(InspectionManagerLib.Measurements.Angle))]
	public class PAR_AI_WhichAngle : PARAtomSimpleValue< PARCOMPANION_AI_WhichAngle, RemoteClassLib.InspectionUpdateCommands.AngleMode >
	{
		protected override bool ValueEquals(RemoteClassLib.InspectionUpdateCommands.AngleMode rhs)
		{
			return _Value == rhs;
		}
		
		public PAR_AI_WhichAngle() 
		{       
        	// Angles are measured relative to the baseline unless set otherwise.
        	this._Value = AngleMode.RelativeToBaseline;
		}            

		/// <summary>
		/// Chaining to base(src) skips the parameterless constructor, so its RelativeToBaseline
		/// default is not assigned here.
		/// </summary>
		public PAR_AI_WhichAngle(PAR_AI_WhichAngle src)
			:base(src)
		{
		}
		
		/// <summary>
		/// Stored under "AngleMode", so that string, not the property name, must stay fixed for
		/// existing saved settings to load.
		/// </summary>
		[PSerializable]
		[LocalizedCategory(3789, 0, "@Setup", new object[] { })]
		[PSerializedAs("AngleMode")]
	    public RemoteClassLib.InspectionUpdateCommands.AngleMode _AngleMode
	    {
	        get { return this._Value; }
	        set { this._Value = value; }
	    }
	    static PAR_AI_WhichAngle()
	    {
	    	// The runtime runs this once, before the type is first used.
	    	PARLibraryElement.initStatic(typeof(PAR_AI_WhichAngle));
	    }
	}
}
