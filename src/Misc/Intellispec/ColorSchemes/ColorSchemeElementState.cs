/*
 * Numbers the element states 0 to 7, so Normal is the value an unset state holds.
 */
namespace Misc.Intellispec.ColorSchemes
{
    ///================================================================================
    public enum ColorSchemeElementState
    {
        Normal = 0,
        Disabled,
        Highlight,
        NavigationLink,
        Error,
        Good,
        GroupOutlineNormal,
        GroupOutlineDisabled
    }
}
