/*
 * Defines a command button parameter whose caption reads Send to Set B. Button state passes
 * straight through _Button to the inherited _InternalButton. The static constructor registers the
 * type with initStatic before first use, and containment by PARGroup or InspectionBase makes it
 * inheritable.
 */
using InspectionManagerLib;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization.Attributes;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_BMIDLoadSortedImages : PARAtom_Button<PARCOMPANION_BMIDLoadSortedImages>
    {
        [CommandButtonAppearance(6531, 1, "@Send to Set B")]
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

        public PAR_BMIDLoadSortedImages()
            :base()
        {
        }

        public PAR_BMIDLoadSortedImages(PAR_BMIDLoadSortedImages src)
            :base(src)
        {
        }

        static PAR_BMIDLoadSortedImages()
        {
            initStatic(typeof(PAR_BMIDLoadSortedImages));
        }
    }
}
