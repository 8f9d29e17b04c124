/*
 * Holds the boolean Adapting Target Size parameter, which starts false and is exposed for
 * serialization and the property grid under Target Circle Setup through _AdaptingTargetSize.
 */
using ParameterLibrary;
using PSerialization.Attributes;
using Misc.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_AdaptingTargetSize
        :
        PARAtomSimpleValue
            <
                PARCOMPANION_AdaptingTargetSize,
                bool
            >
    {
        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }

        /// <summary>
        /// Reads and writes the base class's _Value directly, so the serialized key
        /// "AdaptingTargetSize" and the grid entry stand for one stored value.
        /// </summary>
        [OptionalViewRoot("@Target Circle Setup")]
        [PSerializedAs("AdaptingTargetSize")]
        [LocalizedCategory(3737, 0, "@Target Circle Setup")]
        [PSerializable]
        public bool _AdaptingTargetSize 
        { 
            get { return _Value;  }
            set { _Value = value; }
        }

        static PAR_AdaptingTargetSize()
        {
            // Hands this type to PARLibraryElement.initStatic once, before the type is first used.
            PARLibraryElement.initStatic(typeof(PAR_AdaptingTargetSize));
        }
        public PAR_AdaptingTargetSize()
        {
            _Value = false;
        }
        public PAR_AdaptingTargetSize(PAR_AdaptingTargetSize src) : base(src)
        {
        }
    }
}
