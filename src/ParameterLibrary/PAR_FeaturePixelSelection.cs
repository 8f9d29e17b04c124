/*
 * Wraps one FeaturePixelSelection value as a parameter stored under FeaturePixelSelection, kept in
 * the base class's _Value. A write through the serialized property also raises AssignedFromFile,
 * which separates assigned values from the initial one. The base compares values through
 * ValueEquals, and the static constructor registers the type before first use.
 */
using PSerialization.Attributes;
using Misc.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_FeaturePixelSelection : PARAtomSimpleValue<PARCOMPANION_FeaturePixelSelection, RemoteClassLib.InspectionUpdateCommands.FeaturePixelSelection>
    {
        public PAR_FeaturePixelSelection()
        {
        }

        public PAR_FeaturePixelSelection(PAR_FeaturePixelSelection src)
            : base(src)
        {
        }

        [PSerializable]
        [PSerializedAs("FeaturePixelSelection")]
        public RemoteClassLib.InspectionUpdateCommands.FeaturePixelSelection _FeaturePixelSelection
        {
            get { return _Value; }
            // Only writes through this property raise the flag; code that sets _Value directly
            // leaves it as it was.
            set { _Value = value; AssignedFromFile = true; }
        }

        /// <summary>Set once the value was read from a part program (or assigned); a copy starts without it.</summary>
        public bool AssignedFromFile = false;

        static PAR_FeaturePixelSelection()
        {
            PARLibraryElement.initStatic(typeof(PAR_FeaturePixelSelection));
        }

        /// <summary>
        /// Equality covers only the selection, not whether it came from a file.
        /// </summary>
        protected override bool ValueEquals(RemoteClassLib.InspectionUpdateCommands.FeaturePixelSelection rhs)
        {
            return _Value == rhs;
        }
    }
}
