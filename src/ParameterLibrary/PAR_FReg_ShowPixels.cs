/*
 * Wraps one bool as a parameter stored under ShowPixels, kept in the base class's _Value. Every
 * write through the serialized property also raises AssignedFromFile, so other code can tell an
 * assigned value from the untouched initial one. ValueEquals serves the base's comparisons.
 */
using PSerialization.Attributes;
using Misc.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_FReg_ShowPixels : PARAtomSimpleValue<PARCOMPANION_FReg_ShowPixels, bool>
    {
        public PAR_FReg_ShowPixels()
        {
        }

        public PAR_FReg_ShowPixels(PAR_FReg_ShowPixels src)
            : base(src)
        {
        }

        [PSerializable]
        [PSerializedAs("ShowPixels")]
        public bool _ShowPixels
        {
            get { return _Value; }
            // The flag rises on every set, including a set to the value already held, and nothing
            // shown here ever clears it.
            set { _Value = value; AssignedFromFile = true; }
        }

        /// <summary>Set once the value was read from a part program (or assigned); a copy starts without it.</summary>
        public bool AssignedFromFile = false;

        static PAR_FReg_ShowPixels()
        {
            PARLibraryElement.initStatic(typeof(PAR_FReg_ShowPixels));
        }

        /// <summary>
        /// Compares the held bool with rhs; the value of AssignedFromFile plays no part.
        /// </summary>
        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }
    }
}
