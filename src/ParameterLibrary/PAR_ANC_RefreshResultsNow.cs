/*
 * A boolean parameter in the "`ID" category that defaults to false; its value is held in the
 * inherited _Value and exposed through _RefreshResultsNow.
 */
using System.ComponentModel;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;


namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_ANC_RefreshResultsNow : PARAtomSimpleValue<PARCOMPANION_ANC_RefreshResultsNow, bool>
    {	
        /// <summary>
        /// Unlike _TemplateMaskEnabled, this property has no PSerializable attribute of its own,
        /// though the class is marked PSerializableIfContainedBy.
        /// </summary>
        [Category("`ID")]
        public bool _RefreshResultsNow
        {
            get { return (_Value); }
            set { _Value = value; }
        }
        
        public PAR_ANC_RefreshResultsNow() 
        {
            _Value = false;
        }
        
        public PAR_ANC_RefreshResultsNow(PAR_ANC_RefreshResultsNow src) : base(src) { }
        protected override bool ValueEquals(bool rhs) { return (_Value == rhs); }
        static PAR_ANC_RefreshResultsNow() { PARLibraryElement.initStatic(typeof(PAR_ANC_RefreshResultsNow)); }
    }
}
