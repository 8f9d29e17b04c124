/*
 * Exposes the optimize command as a button parameter atom. _Button only forwards to
 * _InternalButton while carrying the localized category and button-caption attributes. The
 * parameterless and copy constructors add nothing to the base.
 */
using InspectionManagerLib;
using InspectionManagerLib.Limits;
using Misc;
using Misc.Attributes;
using Misc.Copying;
using Misc.Editing;
using Misc.PropertyDescriptionCompanion;
using ParameterLib;
using ParameterLibrary;
using Selmerix.Localization;
using PSerialization.Attributes;
using Str = Selmerix.Localization.Str;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_CIOptimizeButton : PARAtom_Button<PARCOMPANION_CI_OptimizeButton>
    {
        /// <summary>
        /// The category and caption are given as numeric IDs with fallback text. The override
        /// exists to attach them to the inherited button.
        /// </summary>
        [LocalizedCategory(3745, 0, "@Advanced Settings")]
        [CommandButtonAppearance(3807, 0, "@Optimize")]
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

        public PAR_CIOptimizeButton()
        {

        }
        public PAR_CIOptimizeButton(PAR_CIOptimizeButton src) : base(src)
        {

        }

        static PAR_CIOptimizeButton()
        {
            initStatic(typeof(PAR_CIOptimizeButton));
        }
    }
}
