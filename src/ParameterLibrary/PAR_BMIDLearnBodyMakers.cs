/*
 * Defines the Learn Body Makers command button parameter for inspections. The overridden _Button
 * only reads and writes the inherited _InternalButton, so button state stays in PARAtom_Button. No
 * property here is marked PSerializable, and initStatic registers the type once.
 */
using PSerialization.Attributes;
using InspectionManagerLib;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_BMIDLearnBodyMakers : PARAtom_Button<PARCOMPANION_BMIDLearnBodyMakers>
    {
        [CommandButtonAppearance(6475, 1, "@Learn Body Makers")]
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

        public PAR_BMIDLearnBodyMakers()
            :base()
        {
        }

        public PAR_BMIDLearnBodyMakers(PAR_BMIDLearnBodyMakers src)
            :base(src)
        {
        }

        static PAR_BMIDLearnBodyMakers()
        {
            initStatic(typeof(PAR_BMIDLearnBodyMakers));
        }
    }
}
