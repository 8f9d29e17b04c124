/*
 * Holds one boolean parameter that defaults to false and exposes it as a serialized property
 * stored under the name "EnableClipping". The property reads and writes the base class's _Value
 * directly. Its attributes name PARGroup and InspectionBase as the containers.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization;
using InspectionManagerLib;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_ClippingEnabled : PARAtomSimpleValue<PARCOMPANION_ClippingEnabled, bool>
    {
        /// <summary>
        /// Compares the stored bool with rhs by plain ==.
        /// </summary>
        protected override bool ValueEquals(bool rhs)
        {
            return this._Value == rhs;
        }

        [PSerializable]
        [PSerializedAs("EnableClipping")]
        public bool _ClippingEnabled
        {
            get { return this._Value; }
            set { this._Value = value; }
        }


        /// <summary>
        /// Runs once, before the type is first used, and registers this concrete type through
        /// initStatic.
        /// </summary>
        static PAR_ClippingEnabled()
        {
            PARLibraryElement.initStatic(typeof(PAR_ClippingEnabled));
        }

        public PAR_ClippingEnabled()
            : base()
        {
            this._Value = false;
        }

        /// <summary>
        /// Sets no value here, so the copy of _Value is left to the base constructor.
        /// </summary>
        public PAR_ClippingEnabled(PAR_ClippingEnabled src)
            : base(src)
        {
        }
    }
}
