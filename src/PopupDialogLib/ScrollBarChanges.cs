/*
 * Numbers scroll bar change kinds and turns them into bits, Visibility 1 and ScrollAperture 2,
 * with All 3.
 */
namespace PopupDialogLib
{
    public enum ScrollBarChange
    {
        Visibility,
        ScrollAperture
    }

    public enum ScrollBarChanges
    {
        None = 0x00,
        Visibility = 0x01 << (int)ScrollBarChange.Visibility,
        ScrollAperture = 0x01 << (int)ScrollBarChange.ScrollAperture,
        All = Visibility + ScrollAperture
    }
}
