/*
 * Holds one bool switch, off by default, as a parameter atom. The value is the inherited _Value,
 * exposed through _EnableWall and compared by ValueEquals.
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
    public class PAR_HOD_EnableWall : PARAtomSimpleValue<PARCOMPANION_HOD_EnableWall, bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }

        [PSerializedAs("EnableWall")]
        [Category("@Inspection Setup")]
        [PSerializable]
        public bool _EnableWall
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_HOD_EnableWall()
        {
            _Value = false;
        } //-- PAR_HOD_EnableWall --//

	    public PAR_HOD_EnableWall (PAR_HOD_EnableWall src) : base(src)
	    {	
	    } //-- copy ctor --//

        /// <summary>
        /// Static constructors run once per type, so each parameter class makes its own initStatic
        /// call with its own type.
        /// </summary>
        static PAR_HOD_EnableWall()
        {
            initStatic(typeof(PAR_HOD_EnableWall));
        }
    } //-- class PAR_HOD_EnableWall --//
} //-- ParameterLibrary --//
