/*
 * A boolean parameter in the "`Template Mask" category, true by default and held in the inherited
 * _Value; the class carries PSerializableIfContainedBy for PARGroup and InspectionBase.
 */
using System.ComponentModel;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;


namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_ANC_TemplateMaskEnabled : PARAtomSimpleValue<PARCOMPANION_ANC_TemplateMaskEnabled, bool>
    {	
        /// <summary>
        /// The PSerializedAs name is the property name without its leading underscore.
        /// </summary>
        [PSerializable, PSerializedAs("TemplateMaskEnabled")]
        [Category("`Template Mask")]
        public bool _TemplateMaskEnabled
        {
            get { return (_Value); }
            set { _Value = value; }
        }
        
        public PAR_ANC_TemplateMaskEnabled() 
        {
            // This default applies only to instances built with this constructor; the copy
            // constructor does not run this body.
            _Value = true;
        }
        
        public PAR_ANC_TemplateMaskEnabled(PAR_ANC_TemplateMaskEnabled src) : base(src) { }
        protected override bool ValueEquals(bool rhs) { return (_Value == rhs); }
        static PAR_ANC_TemplateMaskEnabled() { PARLibraryElement.initStatic(typeof(PAR_ANC_TemplateMaskEnabled)); }
    }
}
