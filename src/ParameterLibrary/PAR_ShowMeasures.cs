/*
 * A boolean parameter kept in the base's _Value and serialized under the name ShowMeasures, with
 * no storage of its own.
 */
using PSerialization.Attributes;
using Misc.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_ShowMeasures : PARAtomSimpleValue<PARCOMPANION_ShowMeasures, bool>
    {
        public PAR_ShowMeasures()
        {
        }

        public PAR_ShowMeasures(PAR_ShowMeasures src)
            : base(src)
        {
        }

        /// <summary>
        /// This reads and writes the base's _Value directly, so the serialized value and the value
        /// ValueEquals compares are always the same.
        /// </summary>
        [PSerializable]
        [PSerializedAs("ShowMeasures")]
        public bool _ShowMeasures
        {
            get { return _Value; }
            set { _Value = value; }
        }

        static PAR_ShowMeasures()
        {
            PARLibraryElement.initStatic(typeof(PAR_ShowMeasures));
        }

        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }
    }
}
