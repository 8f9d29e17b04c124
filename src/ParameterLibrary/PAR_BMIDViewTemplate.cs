/*
 * Defines a command button parameter captioned View Seed for inspections. _Button forwards to the
 * inherited _InternalButton, and the class has no serialized property of its own. The static
 * constructor calls initStatic once, so the type is registered before any instance is made.
 */
using PSerialization.Attributes;
using InspectionManagerLib;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_BMIDViewTemplate : PARAtom_Button<PARCOMPANION_BMIDViewTemplate>
    {
        [CommandButtonAppearance(6090, 1, "@View Seed")]
        public override ButtonProperty _Button 
        {
            get
            {
                return _InternalButton;
            }
            set
            {
                _InternalButton = value;
            }
        }

        public PAR_BMIDViewTemplate()
            :base()
        {
        }

        public PAR_BMIDViewTemplate(PAR_BMIDViewTemplate src)
            :base(src)
        {
        }

        static PAR_BMIDViewTemplate()
        {
            initStatic(typeof(PAR_BMIDViewTemplate));
        }
    }
}
