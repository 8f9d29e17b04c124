/*
 * Wraps one FReg_CenterSelection value as a parameter, stored under CenterSelection, by reading
 * and writing the base class's _Value directly. The base compares values through ValueEquals. The
 * static constructor registers the type with PARLibraryElement before first use.
 */
using PSerialization.Attributes;
using Misc.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_FReg_CenterSelection : PARAtomSimpleValue<PARCOMPANION_FReg_CenterSelection, RemoteClassLib.InspectionUpdateCommands.FReg_CenterSelection>
    {
        public PAR_FReg_CenterSelection()
        {
        }

        public PAR_FReg_CenterSelection(PAR_FReg_CenterSelection src)
            : base(src)
        {
        }

        /// <summary>
        /// The serialized property and _Value are the same storage, so a loaded selection is the
        /// value that ValueEquals compares.
        /// </summary>
        [PSerializable]
        [PSerializedAs("CenterSelection")]
        public RemoteClassLib.InspectionUpdateCommands.FReg_CenterSelection _CenterSelection
        {
            get { return _Value; }
            set { _Value = value; }
        }

        static PAR_FReg_CenterSelection()
        {
            PARLibraryElement.initStatic(typeof(PAR_FReg_CenterSelection));
        }

        protected override bool ValueEquals(RemoteClassLib.InspectionUpdateCommands.FReg_CenterSelection rhs)
        {
            return _Value == rhs;
        }
    }
}
