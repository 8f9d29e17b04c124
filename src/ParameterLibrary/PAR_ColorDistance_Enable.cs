/*
 * A boolean flag exposed as _ColorDistanceEnable, true by default; its containment and
 * serialization attributes name PARGroup and EnhancementsBase.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib.Enhancements;
using Selmerix.Localization;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(EnhancementsBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(EnhancementsBase))]
    public class PAR_ColorDistance_Enable : PARAtomSimpleValue<PARCOMPANION_ColorDistance_Enable, bool>
    {
        /// <summary>
        /// Serialized under "ColorDistanceEnable", the property name without its underscore.
        /// </summary>
        [PSerializable, PSerializedAs("ColorDistanceEnable")]
        public bool _ColorDistanceEnable
        {
            get { return (_Value); }
            set { _Value = value; } 
        }

        public PAR_ColorDistance_Enable()
        {
            _Value = true;
        }

        /// <summary>
        /// The copy constructor leaves _Value to the base; the true default is not reapplied on
        /// this path.
        /// </summary>
        public PAR_ColorDistance_Enable(PAR_ColorDistance_Enable src) : base(src) { }
        /// <summary>
        /// Equality for the base class is a plain bool comparison.
        /// </summary>
        protected override bool ValueEquals(bool rhs) { return (_Value == rhs); }
        static PAR_ColorDistance_Enable() { PARLibraryElement.initStatic(typeof(PAR_ColorDistance_Enable)); }
    }
}
