/*
 * A command button captioned "`Review Images" in the "`ID" category; like the sibling buttons it
 * keeps no fields of its own and forwards _Button to _InternalButton.
 */
using System.ComponentModel;
using SmartPropertyGridExtendedLib.Attributes;


namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_ANC_ReviewImages : PARAtom_Button<PARCOMPANION_ANC_ReviewImages>
    {
	    [Category("`ID")]
        [CommandButtonAppearanceAttribute("`Review Images")]
        public override ButtonProperty _Button
        {
            get { return _InternalButton; }
            set { _InternalButton = value; } 
        }

        public PAR_ANC_ReviewImages() { }
        /// <summary>
        /// Copy constructor; duplicates through the base class only.
        /// </summary>
        public PAR_ANC_ReviewImages(PAR_ANC_ReviewImages src) : base(src) { }
        static PAR_ANC_ReviewImages() { PARLibraryElement.initStatic(typeof(PAR_ANC_ReviewImages)); }
    }
}
