/*
 * Stores a yes/no switch for showing the enhanced region of interest as a parameter that is
 * inherited and serialized when held by a PARGroup or an InspectionBase. The serialized property
 * is a direct pass-through to the base's _Value, and equality compares against that one value.
 */
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;
using InspectionManagerLib;
using RemoteClassLib;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_CodeRead_ShowEnhancedROI : PARAtomSimpleValue<PARCOMPANION_CodeRead_ShowEnhancedROI, bool>
    {
        protected override bool ValueEquals(bool rhs) { return _Value == rhs; }

        [PSerializedAs("ShowEnhancedROI")]
        [PSerializable]
        public bool _ShowEnhancedROI
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_CodeRead_ShowEnhancedROI()
            : base()
        {
            // A new instance starts with the switch off, while a copy takes the source's state
            // through the base copy constructor.
            _Value = false;
        }

        public PAR_CodeRead_ShowEnhancedROI(PAR_CodeRead_ShowEnhancedROI src)
            : base( src )
        {
        }

        static PAR_CodeRead_ShowEnhancedROI()
        {
            // Registers the type with PARLibraryElement on first use.
            PARLibraryElement.initStatic(typeof(PAR_CodeRead_ShowEnhancedROI));
        }
    }
}
