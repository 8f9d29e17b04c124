/*
 * Defines a boolean parameter held in the inherited PARAtomSimpleValue slot and paired with
 * PARCOMPANION_ShowAlignment, exposed as _ShowAlignment and serialized as ShowAlignment.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using Selmerix.Localization;
using Misc.Attributes;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_ShowAlignment : PARAtomSimpleValue<PARCOMPANION_ShowAlignment, bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            return (_Value == rhs);
        }
        
        [PSerializable]
        [PSerializedAs("ShowAlignment")]
        [LocalizedCategory(1501, 0, "@Diagnostics")]
        public bool _ShowAlignment
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_ShowAlignment()
            : base()
        {
            // This is set through the property after base() runs, so a new instance reports true,
            // whereas PAR_AI_Flip180 starts false.
            _ShowAlignment = true;
        }

        public PAR_ShowAlignment(PAR_ShowAlignment src) : base(src) { }

        static PAR_ShowAlignment()
        {
            // Runs once for the type, before its first use.
            PARLibraryElement.initStatic(typeof(PAR_ShowAlignment));
        }
    }
}
