/*
 * Holds one bool display flag as a parameter atom, off by default. It is grouped under the
 * advanced settings category rather than inspection setup.
 */
using Misc.Attributes;
using PSerialization.Attributes;
using RemoteClassLib;
using static RemoteClassLib.InspectionUpdateCommands;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof (PARGroup), typeof (InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_HOD_ShowSelectedOvals : PARAtomSimpleValue<PARCOMPANION_HOD_ShowSelectedOvals, bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }

        [LocalizedCategory(3745, 0, "@Advanced Settings")]
        [PSerializable]
        [PSerializedAs("ShowSelectedOvals")]
        public bool _ShowSelectedOvals
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_HOD_ShowSelectedOvals()
        {
            _Value = false;
        } //-- PAR_HOD_ShowSelectedOvals --//

	    public PAR_HOD_ShowSelectedOvals (PAR_HOD_ShowSelectedOvals src) : base(src)
	    {	
	    } //-- copy ctor --//

        /// <summary>
        /// Each class in this family has its own static constructor, so initStatic is called once
        /// per concrete parameter type.
        /// </summary>
        static PAR_HOD_ShowSelectedOvals()
        {
            initStatic(typeof(PAR_HOD_ShowSelectedOvals));
        }
    } //-- class PAR_HOD_ShowSelectedOvals --//
} //-- ParameterLibrary --//
