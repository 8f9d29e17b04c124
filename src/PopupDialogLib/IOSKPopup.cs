/*
 * An OSK popup that reports the size it needs.
 */
using System.Drawing;

namespace PopupDialogLib
{
    public interface IOSKPopup
    {
        Size GetSizeNeeded();
    }
}
