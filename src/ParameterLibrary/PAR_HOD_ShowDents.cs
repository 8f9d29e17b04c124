/*
 * Holds one HOD_ShowDentsOptions choice as a parameter atom, defaulting to hodsdoShow, with the
 * value kept in the inherited _Value.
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
    public class PAR_HOD_ShowDents : PARAtomSimpleValue<PARCOMPANION_HOD_ShowDents, HOD_ShowDentsOptions>
    {
        /// <summary>
        /// Enum == compares underlying values, so this is true only when rhs holds the same numeric
        /// option as the stored one.
        /// </summary>
        protected override bool ValueEquals(HOD_ShowDentsOptions rhs)
        {
            return _Value == rhs;
        }

        [PSerializedAs("ShowDents")]
        [PSerializable]
        [Category("@Inspection Setup")]
        public HOD_ShowDentsOptions _ShowDents
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_HOD_ShowDents()
        {
            // Only the parameterless constructor sets this default. The copy constructor leaves
            // the value to the base constructor.
            _Value = HOD_ShowDentsOptions.hodsdoShow;
        } //-- PAR_HOD_ShowDents --//

	    public PAR_HOD_ShowDents (PAR_HOD_ShowDents src) : base(src)
	    {	
	    } //-- copy ctor --//

        static PAR_HOD_ShowDents()
        {
            initStatic(typeof(PAR_HOD_ShowDents));
        }
    } //-- class PAR_HOD_ShowDents --//
} //-- ParameterLibrary --//
