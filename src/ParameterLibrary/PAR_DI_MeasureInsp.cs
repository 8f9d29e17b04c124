/*
 * Holds a single DistanceMeasureInspection value as a parameter atom. The default constructor
 * starts the value at MaxGapOrOverlap, while the copy constructor leaves the value to the base.
 * _MeasureInspection is the attributed property that reads and writes that same value.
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



[PSerializableIfContainedByAttribute(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	[ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_DI_MeasureInsp : PARAtomSimpleValue< PARCOMPANION_DI_MeasureInsp , RemoteClassLib.InspectionUpdateCommands.DistanceMeasureInspection >
    {
        protected override bool ValueEquals(RemoteClassLib.InspectionUpdateCommands.DistanceMeasureInspection rhs)
        {
            // Equality here is plain == on the held value against rhs.
            return _Value == rhs;
        }                
        
        public PAR_DI_MeasureInsp() 
        {       
        		this._Value = DistanceMeasureInspection.MaxGapOrOverlap;
        }            
	
	public PAR_DI_MeasureInsp(PAR_DI_MeasureInsp src)
		:base(src)
	{
	}
	
    [PSerializable]
    [PSerializedAs("DistanceMeasureInspection")]
    [LocalizedCategory(3789, 0, "@Setup", new object[] { })]
    public RemoteClassLib.InspectionUpdateCommands.DistanceMeasureInspection _MeasureInspection
    {
        // Reads and writes go straight to the base _Value, so this property and _Value cannot
        // disagree.
        get { return this._Value; }
        set { this._Value = value; }
    }
	static PAR_DI_MeasureInsp()
	{
		// Passes this type to initStatic once, the first time the class is used.
		PARLibraryElement.initStatic(typeof(PAR_DI_MeasureInsp));
	}
	}
}
