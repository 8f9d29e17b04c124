namespace Misc.Intellispec.ColorSchemes
{
    /// <summary>
    /// The color schemes of the controls (ControlColors gives each scheme's colors).
    /// </summary>
    public enum ColorScheme
    {
        Default = 0,
        DefaultMagenta,
        Standard,
        Bright,
        Dull,
        Basic3D,
        Basic3DPale,
        Basic3DMagenta,
        Basic3DMagentaPale,
        GreyGradient,
        GreyBrownGradient,
        SelmerixLightGreen,
        SelmerixLightBlueDialog,
        SelmerixGreenTextButton,
        SelmerixGreenGraphicsButton,
        PelbezoLightSilver,
        PelbezoLightSilverDialog,
        PelbezoSilverTextButton,
        PelbezoSilverGraphicsButton,
        Custom,
    }
}

namespace Misc.Intellispec.ColorSchemes
{
    /// <summary>The kinds of element a theme gives a color scheme.</summary>
    public enum ColorSchemeElement
    {
        Default = 0,
        Button,
        EditButton,
        Control,
        TreeViewItem,
        PieceOfEquipment,
    }
}
