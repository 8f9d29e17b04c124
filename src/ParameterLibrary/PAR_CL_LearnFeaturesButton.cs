/*
 * Defines a "Learn" command button parameter in the "Enhance Center" category, built on the
 * generic button base with its companion type. The button property is a pass-through to the
 * inherited _InternalButton field. Unlike the boolean parameters, it carries no serialization
 * attribute.
 */
using PSerialization.Attributes;
using PropertyGridDescriptionCompanion;
using SmartPropertyGridExtendedLib.Attributes;
using Misc.Attributes;
using IntellispecResources;
using InspectionManagerLib;


namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_CL_LearnFeaturesButton : PARAtom_Button<PARCOMPANION_CL_LearnFeaturesButton>
    {
        [CommandButtonAppearance(3383, 0, "@Learn")]
        [LocalizedCategory(5928, 1, "@Enhance Center")]
        public override ButtonProperty _Button
        {
            get { return _InternalButton; }
            set { _InternalButton = value; }
        }

        public PAR_CL_LearnFeaturesButton() : base() { }
        public PAR_CL_LearnFeaturesButton(PAR_CL_LearnFeaturesButton src) : base(src) {  }

        static PAR_CL_LearnFeaturesButton()
        {
            PARLibraryElement.initStatic(typeof(PAR_CL_LearnFeaturesButton));
        }

        /// <summary>
        /// Hands both cross-reference companions, named for pattern start and size, to the
        /// inherited description companion in the same order.
        /// </summary>
        public void SetArgumentCompanions(IPropertyDescriptionCrossReference companionPatternStart, IPropertyDescriptionCrossReference companionPatternSize)
        {
            _PropertyDescriptionCompanion.SetArgumentCompanions(companionPatternStart, companionPatternSize);
        }

    }
}
