/*
 * Event data carrying a CardinalRotation amount set through the constructor.
 */
using System;
using Misc;
using Misc.Enumerations;

namespace PopupDialogLib
{
    public class RotationEventArgs : EventArgs
    {
        public CardinalRotation _Amount;

        public RotationEventArgs(CardinalRotation amount)
        {
            _Amount = amount;
        }
    }
}
