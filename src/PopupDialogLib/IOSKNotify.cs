/*
 * Gets notice when an OSK popup attaches to or leaves a control.
 */
using System.Windows.Forms;

namespace PopupDialogLib
{
    public interface IOSKNotify
    {
        void OSKOpened(IOSKPopup popupAttached, Control ctrlAttachedTo);
        void OSKClosed(IOSKPopup popupRemoved, Control ctrlRemovedFrom, bool inputApplied);
    }
}
