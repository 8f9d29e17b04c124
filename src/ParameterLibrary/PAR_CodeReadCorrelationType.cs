/*
 * Wraps a code-reader correlation type enum as a parameter that is inherited and serialized when
 * held by a PARGroup or an InspectionBase. The value lives in the base's _Value, and the
 * serialized property only passes reads and writes through to it. A new instance starts at
 * _Default, while a copy gets its state from the base copy constructor.
 */
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization.Attributes;
using InspectionManagerLib;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_CodeReadCorrelationType : PARAtomSimpleValue<PARCOMPANION_CodeReadCorrelationType, RemoteClassLib.InspectionUpdateCommands.CodeReaderCorrelationType>
    {
        protected override bool ValueEquals(RemoteClassLib.InspectionUpdateCommands.CodeReaderCorrelationType rhs) { return _Value == rhs; }

        [PSerializedAs("CodeReadCorrelationType")]
        [PSerializable]
        public RemoteClassLib.InspectionUpdateCommands.CodeReaderCorrelationType _CodeReadCorrelationType
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_CodeReadCorrelationType()
            : base()
        {
            _Value = RemoteClassLib.InspectionUpdateCommands.CodeReaderCorrelationType._Default;
        }

        public PAR_CodeReadCorrelationType(PAR_CodeReadCorrelationType src)
            : base( src )
        {
        }

        static PAR_CodeReadCorrelationType()
        {
            // Registers the type with PARLibraryElement the first time the class is used.
            PARLibraryElement.initStatic(typeof(PAR_CodeReadCorrelationType));
        }
    }
}
