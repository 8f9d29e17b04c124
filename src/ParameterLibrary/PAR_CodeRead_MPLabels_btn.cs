/*
 * Exposes a command button parameter that is inherited when held by a PARGroup or an
 * InspectionBase. Unlike the value parameters, it carries no PSerializableIfContainedBy attribute.
 * _Button reads and writes the base's _InternalButton, and the attribute on it gives the caption
 * shown on the button.
 */
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization.Attributes;
using ModelViewLib;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_CodeRead_MPLabels_btn : PARAtom_Button<PARCOMPANION_CodeRead_MPLabels_btn>
    {
        [CommandButtonAppearance("`Edit Labels")]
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

        public PAR_CodeRead_MPLabels_btn()
            : base()
        {
        }

        public PAR_CodeRead_MPLabels_btn(PAR_CodeRead_MPLabels_btn src)
            : base( src )
        {
        }

        static PAR_CodeRead_MPLabels_btn()
        {
            // Registers the type with PARLibraryElement on first use.
            PARLibraryElement.initStatic(typeof(PAR_CodeRead_MPLabels_btn));
        }
    }
}
