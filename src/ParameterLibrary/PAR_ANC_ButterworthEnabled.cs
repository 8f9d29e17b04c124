/*
 * Defines a boolean parameter that switches the Butterworth filter on or off, exposing the base
 * class's _Value through a property that is serialized as ButterworthEnabled and shown under a
 * property-grid category.
 */
using PSerialization.Attributes;
using System.ComponentModel;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib;


namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_ANC_ButterworthEnabled : PARAtomSimpleValue<PARCOMPANION_ANC_ButterworthEnabled, bool>
    {
        /// <summary>
        /// Runs once before the class is first used, so PARLibraryElement has registered this type
        /// before any instance exists.
        /// </summary>
        static PAR_ANC_ButterworthEnabled()
        {
            PARLibraryElement.initStatic(typeof(PAR_ANC_ButterworthEnabled));
        }

        [PSerializedAs("ButterworthEnabled")]
        [Category("`Butterworth Filter")]
        [PSerializable]
        public bool _ButterworthEnabled
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }

        /// <summary>
        /// Equality is a plain comparison of the stored flag.
        /// </summary>
        protected override bool ValueEquals(bool rhs) { return _Value == rhs; }

        /// <summary>
        /// New instances start disabled.
        /// </summary>
        public PAR_ANC_ButterworthEnabled()
        {
            _Value = false;
        }

        public PAR_ANC_ButterworthEnabled(PAR_ANC_ButterworthEnabled src)
            : base(src)
        {
        }

    }

}
