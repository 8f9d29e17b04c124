/*
 * Attribute that limits the AutoLearnMode values selectable for a property to those given. It
 * passes them to the base attribute in explicit mode after converting them with the inherited
 * convert helper; the firstMode parameter ensures at least one mode is listed.
 */
using Misc.Attributes; 
using Misc.Collections; 
using Misc.Exceptions; 
using Misc.GUI; 
using Misc.Serialization; 
using Misc.StateManagement; 
using PSerialization; 
using PSerialization.Attributes; 
using Selmerix.Localization; 
using RemoteClassLib; 
using SmartPropertyGridExtendedLib; 
using SmartPropertyGridExtendedLib.Attributes; 

namespace ParameterLibrary
{
    public class AutoLearnModeSelectableFromAttribute : EnumValuesSelectableFromAttribute
    {
        public AutoLearnModeSelectableFromAttribute(AutoLearnMode firstMode, params AutoLearnMode[] otherModes)
            : base(EnumMode.Explicit, convert(firstMode, otherModes))
        {
        }
    }
}
