/*
 * A property-grid command button labelled "`Add Template" under the "`ID" category; all of its
 * button state lives in the inherited _InternalButton, which the overridden _Button exposes.
 */
using System.ComponentModel;
using SmartPropertyGridExtendedLib.Attributes;


namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_ANC_AddTemplate : PARAtom_Button<PARCOMPANION_ANC_AddTemplate>
    {
	    [Category("`ID")]
        [CommandButtonAppearanceAttribute("`Add Template")]
        public override ButtonProperty _Button
        {
            get { return _InternalButton; }
            set { _InternalButton = value; } 
        }

        public PAR_ANC_AddTemplate() { }
        public PAR_ANC_AddTemplate(PAR_ANC_AddTemplate src) : base(src) { }
        /// <summary>
        /// Runs once, before the type is first used, to register this class with PARLibraryElement.
        /// </summary>
        static PAR_ANC_AddTemplate() { PARLibraryElement.initStatic(typeof(PAR_ANC_AddTemplate)); }
    }
}
