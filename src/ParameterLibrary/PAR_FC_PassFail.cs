/*
 * Holds a pass/fail enum as a parameter that is inherited and serialized when held by a PARGroup
 * or an InspectionBase. The serialized _PassFail property reads and writes the base's _Value
 * directly, and equality compares against that value.
 */
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization.Attributes;
using InspectionManagerLib;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_FC_PassFail : PARAtomSimpleValue<PARCOMPANION_PassFail, RemoteClassLib.InspectionUpdateCommands.PassFail>
    {
        protected override bool ValueEquals(RemoteClassLib.InspectionUpdateCommands.PassFail rhs) { return _Value == rhs; }

        [PSerializable]
        [PSerializedAs("PassFail")]
        public RemoteClassLib.InspectionUpdateCommands.PassFail _PassFail
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_FC_PassFail()
            : base()
        {
            // A new instance starts at _Fail, while a copy keeps the source's value through the
            // base copy constructor.
            _Value = RemoteClassLib.InspectionUpdateCommands.PassFail._Fail;
        }

        public PAR_FC_PassFail(PAR_FC_PassFail src)
            : base( src )
        {
        }

        static PAR_FC_PassFail()
        {
            // Registers the type with PARLibraryElement on first use.
            PARLibraryElement.initStatic(typeof(PAR_FC_PassFail));
        }
    }
}
