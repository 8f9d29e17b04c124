/*
 * Holds one on/off clipping parameter on top of the generic PARAtomSimpleValue base, which keeps
 * the value in _Value. The _ClippingEnabled property only forwards to _Value and is saved under
 * the name ClippingEnabled rather than the property name. A new instance starts enabled.
 */
using PSerialization.Attributes;
using System.ComponentModel;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib;


namespace ParameterLibrary
{
    /// <summary>
    /// On/off setting for clipping; it is inherited and saved only when contained by a PARGroup or
    /// an InspectionBase.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_ANC_ClippingEnabled : PARAtomSimpleValue<PARCOMPANION_ANC_ClippingEnabled, bool>
    {
        static PAR_ANC_ClippingEnabled()
        {
            // The runtime runs a static constructor once, before the type is first used, so this
            // registration happens before any instance exists.
            PARLibraryElement.initStatic(typeof(PAR_ANC_ClippingEnabled));
        }

        [Category("`Clipping")]
        [PSerializable]
        [PSerializedAs("ClippingEnabled")]
        public bool _ClippingEnabled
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
        /// Gives the base a plain bool comparison of the stored flag against rhs.
        /// </summary>
        protected override bool ValueEquals(bool rhs) { return _Value == rhs; }

        /// <summary>
        /// Defaults to on.
        /// </summary>
        public PAR_ANC_ClippingEnabled()
        {
            _Value = true;
        }

        public PAR_ANC_ClippingEnabled(PAR_ANC_ClippingEnabled src)
            : base(src)
        {
        }

    }

}
