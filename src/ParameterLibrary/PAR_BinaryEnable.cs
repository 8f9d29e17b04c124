/*
 * A boolean enable flag, true by default, whose attributes name PARGroup and BinaryEnhancement; it
 * also exposes a description obtained through its companion's cross-reference.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib.Enhancements;
using Selmerix.Localization;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(BinaryEnhancement))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(BinaryEnhancement))]
    public class PAR_BinaryEnable : PARAtomSimpleValue<PARCOMPANION_BinaryEnable, bool>
    {
        /// <summary>
        /// Stored under "EnableBinary", a name that differs from the property name _BinaryEnable.
        /// </summary>
        [PSerializable, PSerializedAs("EnableBinary")]
        public bool _BinaryEnable
        {
            get { return (_Value); }
            set { _Value = value; } 
        }

        public PAR_BinaryEnable()
        {
            _Value = true;
        }

        public PAR_BinaryEnable(PAR_BinaryEnable src) : base(src) { }
        protected override bool ValueEquals(bool rhs) { return (_Value == rhs); }
        static PAR_BinaryEnable() { PARLibraryElement.initStatic(typeof(PAR_BinaryEnable)); }

        public Literal GetDescription()
        {
            // Asks the companion's _CrossReference for a property description, passing an empty
            // string as the argument, and casts the result to Literal.
            return (Literal)_PropertyDescriptionCompanion._CrossReference.GetPropertyDescription("");
        }



    }
}
