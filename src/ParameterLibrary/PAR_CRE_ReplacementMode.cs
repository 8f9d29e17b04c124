/*
 * Stores which color-replacement mode applies, as an enhancement parameter whose default is to
 * replace the whole scene.
 */
using PSerialization;
using PSerialization.Attributes;

using static RemoteClassLib.InspectionUpdateCommands;

using InspectionManagerLib.Enhancements;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    /// <summary>
    /// Unlike the enable flag, containment inheritance here names only the enhancements base and
    /// not PARGroup. Serialization still depends on being contained by either a PARGroup or an
    /// enhancements object.
    /// </summary>
    [ContainmentInheritableAttribute(typeof(InspectionManagerLib.Enhancements.EnhancementsBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(EnhancementsBase))]
    public class PAR_CRE_ReplacementMode : PARAtomSimpleValue<PARCOMPANION_CRE_ReplacementMode,ColorReplacementMode>
    {
        /// <summary>
        /// The serialized key is the string "ColorReplacementMode", not the property name.
        /// </summary>
        [PSerializable]
        [PSerializedAs("ColorReplacementMode")]
        public ColorReplacementMode _ColorReplacementMode { get { return _Value; } set { _Value = value; } }

       

        ////////////////////////////////////
        #region Constructors

        public PAR_CRE_ReplacementMode() { _Value = ColorReplacementMode.ReplaceWholeScene; }
        public PAR_CRE_ReplacementMode(PAR_CRE_ReplacementMode src) : base(src) { }

        static PAR_CRE_ReplacementMode() { initStatic(typeof(PAR_CRE_ReplacementMode)); }

        /// <summary>
        /// Compares the stored mode with the given value by equality on the mode value.
        /// </summary>
        protected override bool ValueEquals(ColorReplacementMode rhs) {
            return _Value == rhs;
        }
        #endregion

    }
}
