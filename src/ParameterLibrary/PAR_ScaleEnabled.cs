/*
 * Boolean library parameter that, unlike its sibling flags, defaults to false. It stores its value
 * in the base _Value and serializes it as ScaleEnabled. Serialization and inheritance are tied to
 * containment in PARGroup or InspectionBase. The static constructor registers the type with
 * PARLibraryElement.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_ScaleEnabled : PARAtomSimpleValue<PARCOMPANION_ScaleEnabled, bool>
    {
        /// <summary>
        /// Plain boolean comparison against the stored value.
        /// </summary>
        protected override bool ValueEquals(bool rhs)
        {
            return this._Value == rhs;
        }

        [PSerializable]
        [PSerializedAs("ScaleEnabled")]
        public bool _ScaleEnabled
        {
            get { return this._Value; }
            set { this._Value = value; }
        }

        public PAR_ScaleEnabled()
        {
            this._Value = false;
        }

        public PAR_ScaleEnabled(PAR_ScaleEnabled src)
            : base(src)
        {

        }

        static PAR_ScaleEnabled()
        {
            PARLibraryElement.initStatic(typeof(PAR_ScaleEnabled));
        }
    }
}
