/*
 * Defines the Sort Images command button parameter, inheritable through PARGroup or InspectionBase
 * containment. _Button forwards to the inherited _InternalButton, and the static constructor
 * registers the type with initStatic.
 */
using PSerialization.Attributes;
using InspectionManagerLib;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_BMIDSortImages : PARAtom_Button<PARCOMPANION_BMIDSortImages>
    {
        [CommandButtonAppearance(4143, 1, "@Sort Images")]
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

        /// <summary>
        /// Sets no default of its own; all initial state comes from the base constructor.
        /// </summary>
        public PAR_BMIDSortImages()
            :base()
        {
        }

        public PAR_BMIDSortImages(PAR_BMIDSortImages src)
            :base(src)
        {
        }

        static PAR_BMIDSortImages()
        {
            initStatic(typeof(PAR_BMIDSortImages));
        }
    }
}
