/*
 * Holds one HOD_CircleDefectsOptions setting as a parameter atom. The value is kept in the
 * inherited _Value, and this class adds an equality test, a serializable property over that field,
 * a default and per-type static setup.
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
    public class PAR_HOD_CircleDefects : PARAtomSimpleValue<PARCOMPANION_HOD_CircleDefects, HOD_CircleDefectsOptions>
    {
        protected override bool ValueEquals(HOD_CircleDefectsOptions rhs)
        {
            return _Value == rhs;
        }

        [Category("@Inspection Setup")]
        [PSerializable]
        [PSerializedAs("CircleDefects")]
        public HOD_CircleDefectsOptions _CircleDefects
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_HOD_CircleDefects()
        {
            _Value = HOD_CircleDefectsOptions.hodcd81Points_1mm;
        } //-- PAR_HOD_CircleDefects --//

	    public PAR_HOD_CircleDefects (PAR_HOD_CircleDefects src) : base(src)
	    {	
	    } //-- copy ctor --//

        /// <summary>
        /// Runs once per type before the type is first used, and passes this exact type to
        /// initStatic.
        /// </summary>
        static PAR_HOD_CircleDefects()
        {
            initStatic(typeof(PAR_HOD_CircleDefects));
        }
    } //-- class PAR_HOD_CircleDefects --//
} //-- ParameterLibrary --//
