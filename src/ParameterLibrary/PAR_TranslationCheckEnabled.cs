/*
 * Boolean library parameter that defaults to true. It stores its value in the base _Value and
 * serializes it as TranslationCheckEnabled. Serialization and inheritance are tied to containment
 * in PARGroup or InspectionBase. The static constructor registers the type with PARLibraryElement
 * once, before first use.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_TranslationCheckEnabled : PARAtomSimpleValue<PARCOMPANION_TranslationCheckEnabled, bool>
    {
        /// <summary>
        /// Plain boolean comparison against the stored value.
        /// </summary>
        protected override bool ValueEquals(bool rhs)
        {
            return this._Value == rhs;
        }

        [PSerializable]
        [PSerializedAs("TranslationCheckEnabled")]
        public bool _TranslationCheckEnabled
        {
            get { return this._Value; }
            set { this._Value = value; }
        }

        public PAR_TranslationCheckEnabled()
        {
            this._Value = true;
        }

        /// <summary>
        /// Leaves copying of the value to the base copy constructor.
        /// </summary>
        public PAR_TranslationCheckEnabled(PAR_TranslationCheckEnabled src)
            : base(src)
        {

        }

        static PAR_TranslationCheckEnabled()
        {
            PARLibraryElement.initStatic(typeof(PAR_TranslationCheckEnabled));
        }
    }
}
