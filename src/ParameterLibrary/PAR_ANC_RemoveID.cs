/*
 * A command button labelled "`Remove ID" in the "`ID" category, parameterized by
 * PARCOMPANION_ANC_RemoveID.
 */
using System.ComponentModel;
using SmartPropertyGridExtendedLib.Attributes;


namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_ANC_RemoveID : PARAtom_Button<PARCOMPANION_ANC_RemoveID>
    {
	    [Category("`ID")]
        [CommandButtonAppearanceAttribute("`Remove ID")]
        public override ButtonProperty _Button
        {
            get { return _InternalButton; }
            set { _InternalButton = value; } 
        }

        public PAR_ANC_RemoveID() { }
        public PAR_ANC_RemoveID(PAR_ANC_RemoveID src) : base(src) { }
        /// <summary>
        /// Static constructor: registers the type with PARLibraryElement.initStatic once, before
        /// the first instance is built or a static member is used.
        /// </summary>
        static PAR_ANC_RemoveID() { PARLibraryElement.initStatic(typeof(PAR_ANC_RemoveID)); }

    }
}
