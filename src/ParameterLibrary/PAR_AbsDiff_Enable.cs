/*
 * Boolean parameter that exposes its value for serialization under the name AbsDiffEnable and
 * defaults to true for new instances. It may be serialized when contained by a PARGroup or an
 * EnhancementsBase.
 */
using ParameterLibrary;
using InspectionManagerLib.Enhancements;
using SmartPropertyGridExtendedLib.Attributes;
using Misc;
using PSerialization.Attributes;
using PSerialization;


namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(EnhancementsBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(EnhancementsBase))]
    public class PAR_AbsDiff_Enable : PARAtomSimpleValue<PARCOMPANION_AbsDiff_Enable, bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }

        [PSerializable]
        [PSerializedAs("AbsDiffEnable")]
        public bool _AbsDiffEnable
        {
            get { return _Value; }
            set { _Value = value; }
        }

        #region Constructors

        public PAR_AbsDiff_Enable()
            : base()
        {
            // Only the parameterless constructor sets this default; the copy constructor does not.
            _Value = true;
        }

        public PAR_AbsDiff_Enable(PAR_AbsDiff_Enable src)
            : base(src)
        {

        }

        static PAR_AbsDiff_Enable()
        {
            // Registers the type with PARLibraryElement once, before first use.
            PARLibraryElement.initStatic(typeof(PAR_AbsDiff_Enable));
        }

        #endregion
    }
}
