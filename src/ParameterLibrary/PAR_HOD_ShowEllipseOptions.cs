/*
 * Holds one HOD_ShowEllipseOptions choice as a parameter atom, starting at hodseoCrossHairs.
 * Unlike the Inspection Setup parameters, its property is grouped through LocalizedCategory.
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
    public class PAR_HOD_ShowEllipseOptions : PARAtomSimpleValue<PARCOMPANION_HOD_ShowEllipseOptions, HOD_ShowEllipseOptions>
    {
        protected override bool ValueEquals(HOD_ShowEllipseOptions rhs)
        {
            return _Value == rhs;
        }

        [LocalizedCategory(3745, 0, "@Advanced Settings")]
        [PSerializable]
        [PSerializedAs("ShowEllipseOptions")]
        public HOD_ShowEllipseOptions _ShowEllipseOptions
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_HOD_ShowEllipseOptions()
        {
            _Value = HOD_ShowEllipseOptions.hodseoCrossHairs;
        } //-- PAR_HOD_ShowEllipseOptions --//

	    public PAR_HOD_ShowEllipseOptions (PAR_HOD_ShowEllipseOptions src) : base(src)
	    {	
	    } //-- copy ctor --//

        /// <summary>
        /// Runs once before the type is first used and hands initStatic this concrete type.
        /// </summary>
        static PAR_HOD_ShowEllipseOptions()
        {
            initStatic(typeof(PAR_HOD_ShowEllipseOptions));
        }
    } //-- class PAR_HOD_ShowEllipseOptions --//
} //-- ParameterLibrary --//
