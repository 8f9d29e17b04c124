/*
 * Names the two appearance styles a grid can be drawn in.
 */
namespace PopupDialogLib
{
    public enum AppearanceSyle
    {
        SelmerixTransparentGrid,
        WindowsStyleGrid
    }
}
