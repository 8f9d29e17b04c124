/*
 * A command button labelled "`Sort Images" in the "`ID" category, built on PARAtom_Button with
 * PARCOMPANION_ANC_SortImages.
 */
using System.ComponentModel;
using SmartPropertyGridExtendedLib.Attributes;


namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_ANC_SortImages : PARAtom_Button<PARCOMPANION_ANC_SortImages>
    {
	    /// <summary>
	    /// These two attributes are listed in the reverse order of the sibling buttons; C# attaches
	    /// both regardless of their order.
	    /// </summary>
	    [CommandButtonAppearanceAttribute("`Sort Images")]
	    [Category("`ID")]
        public override ButtonProperty _Button
        {
            get { return _InternalButton; }
            set { _InternalButton = value; } 
        }

        public PAR_ANC_SortImages() { }
        public PAR_ANC_SortImages(PAR_ANC_SortImages src) : base(src) { }
        static PAR_ANC_SortImages() { PARLibraryElement.initStatic(typeof(PAR_ANC_SortImages)); }
    }
}
