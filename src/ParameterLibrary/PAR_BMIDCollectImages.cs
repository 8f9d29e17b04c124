/*
 * Declares a command button parameter labelled Collect Images for inspections, whose button state
 * lives in the inherited _InternalButton field. It inherits through PARGroup or InspectionBase
 * containment and registers itself through initStatic.
 */
using PSerialization.Attributes;
using InspectionManagerLib;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_BMIDCollectImages : PARAtom_Button<PARCOMPANION_BMIDCollectImages>
    {
        [CommandButtonAppearance(6476, 1, "@Collect Images")]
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

        public PAR_BMIDCollectImages()
            :base()
        {
        }

        public PAR_BMIDCollectImages(PAR_BMIDCollectImages src)
            :base(src)
        {
        }

        /// <summary>
        /// Runs once before the type is first used, so registration happens without any caller
        /// having to order it.
        /// </summary>
        static PAR_BMIDCollectImages()
        {
            initStatic(typeof(PAR_BMIDCollectImages));
        }
    }
}
