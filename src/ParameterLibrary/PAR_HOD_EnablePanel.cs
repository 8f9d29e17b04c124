/*
 * Holds one bool switch as a parameter atom whose value sits in the inherited _Value. Unlike
 * EnableFlange and EnableWall, it defaults to on.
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
    public class PAR_HOD_EnablePanel : PARAtomSimpleValue<PARCOMPANION_HOD_EnablePanel, bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }

        [Category("@Inspection Setup")]
        [PSerializedAs("EnablePanel")]
        [PSerializable]
        public bool _EnablePanel
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_HOD_EnablePanel()
        {
            _Value = true;
        } //-- PAR_HOD_EnablePanel --//

	    /// <summary>
	    /// Has no body of its own, so the copy's state comes wholly from the base constructor given
	    /// src.
	    /// </summary>
	    public PAR_HOD_EnablePanel (PAR_HOD_EnablePanel src) : base(src)
	    {	
	    } //-- copy ctor --//

        static PAR_HOD_EnablePanel()
        {
            initStatic(typeof(PAR_HOD_EnablePanel));
        }
    } //-- class PAR_HOD_EnablePanel --//
} //-- ParameterLibrary --//
