using Misc.Attributes;

namespace ParameterLib
{
    /// <summary>
    /// Use this attribute to explicitly specify some selectable limits modes
    /// </summary>
    public class RetroLimitsSelectableFromAttribute : EnumValuesSelectableFromAttribute
    {
        /// <summary>
        /// Must be at least one Retro Limits Mode
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="firstSelectable"></param>
        /// <param name="otherSelectables"></param>
        public RetroLimitsSelectableFromAttribute(EnumMode mode, RetroLimitsMode firstSelectable, params RetroLimitsMode[] otherSelectables) :
            base(mode, EnumValuesSelectableFromAttribute.convert(firstSelectable, otherSelectables))
        {}

    }


}
