/*
 * Holds one bool switch as a parameter atom. The flag lives in the inherited _Value, and this
 * class adds the comparison, a property view and a default of off.
 */
using System.ComponentModel;
using PSerialization.Attributes;
using RemoteClassLib;
using static RemoteClassLib.InspectionUpdateCommands;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof (PARGroup), typeof (InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_HOD_EnableFlange : PARAtomSimpleValue<PARCOMPANION_HOD_EnableFlange, bool>
    {
        /// <summary>
        /// Plain value equality on the bool, serving as this type's override of the base
        /// comparison.
        /// </summary>
        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }

        [Category("@Inspection Setup")]
        [PSerializedAs("EnableFlange")]
        [PSerializable]
        public bool _EnableFlange
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_HOD_EnableFlange()
        {
            // New instances start with the flag off. The copy constructor below leaves the value
            // to the base constructor it is given src.
            _Value = false;
        } //-- PAR_HOD_EnableFlange --//

	    public PAR_HOD_EnableFlange (PAR_HOD_EnableFlange src) : base(src)
	    {	
	    } //-- copy ctor --//

        static PAR_HOD_EnableFlange()
        {
            initStatic(typeof(PAR_HOD_EnableFlange));
        }
    } //-- class PAR_HOD_EnableFlange --//
} //-- ParameterLibrary --//
