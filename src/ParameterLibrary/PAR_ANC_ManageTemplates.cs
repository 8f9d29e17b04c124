/*
 * A command button shown as "`Edit Templates" in the "`ID" category; only the caption and the
 * companion type argument set it apart from the other ID buttons.
 */
using System.ComponentModel;
using SmartPropertyGridExtendedLib.Attributes;


namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_ANC_ManageTemplates : PARAtom_Button<PARCOMPANION_ANC_ManageTemplates>
    {
	    [Category("`ID")]
        [CommandButtonAppearanceAttribute("`Edit Templates")]
        public override ButtonProperty _Button
        {
            get { return _InternalButton; }
            set { _InternalButton = value; } 
        }

        /// <summary>
        /// No setup beyond the base constructor.
        /// </summary>
        public PAR_ANC_ManageTemplates() { }
        public PAR_ANC_ManageTemplates(PAR_ANC_ManageTemplates src) : base(src) { }
        static PAR_ANC_ManageTemplates() { PARLibraryElement.initStatic(typeof(PAR_ANC_ManageTemplates)); }
    }
}
