/*
 * A command button labelled "`Collect Images" in the "`ID" grid category, built on PARAtom_Button
 * with PARCOMPANION_ANC_CollectImages as its type argument.
 */
using System.ComponentModel;
using SmartPropertyGridExtendedLib.Attributes;


namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_ANC_CollectImages : PARAtom_Button<PARCOMPANION_ANC_CollectImages>
    {	
	    /// <summary>
	    /// _Button is overridden to attach these grid attributes; reads and writes go straight to
	    /// the inherited _InternalButton.
	    /// </summary>
	    [Category("`ID")]
        [CommandButtonAppearanceAttribute("`Collect Images")]
        public override ButtonProperty _Button
        {
            get { return _InternalButton; }
            set { _InternalButton = value; } 
        }

        public PAR_ANC_CollectImages() { }
        public PAR_ANC_CollectImages(PAR_ANC_CollectImages src) : base(src) { }
        static PAR_ANC_CollectImages() { PARLibraryElement.initStatic(typeof(PAR_ANC_CollectImages)); }
    }
}
