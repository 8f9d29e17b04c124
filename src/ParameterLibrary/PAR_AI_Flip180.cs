/*
 * Defines a boolean parameter kept in the value slot inherited from PARAtomSimpleValue and tied to
 * PARCOMPANION_Flip180 through the generic argument. _Flip180 exposes that slot under the
 * serialized name Flip180, and the static constructor registers the type through
 * PARLibraryElement.initStatic.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using System.ComponentModel;
using static RemoteClassLib.InspectionUpdateCommands;
using Misc.Attributes;
using Selmerix.Localization;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_AI_Flip180 : PARAtomSimpleValue<PARCOMPANION_Flip180, bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            return (_Value == rhs);
        }
        
        [PSerializable]
        [PSerializedAs("Flip180")]
        [Category("@UNDEFINED")]
        public bool _Flip180
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_AI_Flip180()
            : base()
        {
            // This runs after base(), so a freshly built instance always reports _Flip180 as
            // false.
            _Value = false;
        }

        public PAR_AI_Flip180(PAR_AI_Flip180 src) : base(src) { }

        static PAR_AI_Flip180()
        {
            PARLibraryElement.initStatic(typeof(PAR_AI_Flip180));
        }
    }
}
