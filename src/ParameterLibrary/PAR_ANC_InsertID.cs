/*
 * A command button captioned "`Insert ID" in the "`ID" category, carrying the same
 * ContainmentInheritable types as the other ID buttons here.
 */
using System.ComponentModel;
using SmartPropertyGridExtendedLib.Attributes;


namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_ANC_InsertID : PARAtom_Button<PARCOMPANION_ANC_InsertID>
    {	
	    [Category("`ID")]
        [CommandButtonAppearanceAttribute("`Insert ID")]
        public override ButtonProperty _Button
        {
            get { return _InternalButton; }
            set { _InternalButton = value; } 
        }

        public PAR_ANC_InsertID() { }
        /// <summary>
        /// Copy constructor; any state taken from src comes from the base constructor, since this
        /// body adds nothing.
        /// </summary>
        public PAR_ANC_InsertID(PAR_ANC_InsertID src) : base(src) { }
        static PAR_ANC_InsertID() { PARLibraryElement.initStatic(typeof(PAR_ANC_InsertID)); }
    }
}
