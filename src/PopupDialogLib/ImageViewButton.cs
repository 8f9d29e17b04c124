/*
 * Numbers the image viewer buttons and maps each to a flag bit by shifting 1 by its number.
 */
using System;

namespace PopupDialogLib
{
    public enum ImageViewButton
    {
        OK,
        RotateCW,
        ZoomOut,
        ZoomIn,
        RotateCCW
    }

    [Flags]
    public enum ImageViewButtons
    {
        None            = 0x00,
        OK              = 0x01 << (int)ImageViewButton.OK,
        RotateCW        = 0x01 << (int)ImageViewButton.RotateCW,
        ZoomOut         = 0x01 << (int)ImageViewButton.ZoomOut,
        ZoomIn          = 0x01 << (int)ImageViewButton.ZoomIn,
        RotateCCW       = 0x01 << (int)ImageViewButton.RotateCCW,

        /// <summary>
        /// Default is OK, RotateCW, ZoomOut and ZoomIn, value 15, leaving out RotateCCW (16); All
        /// is 31, and InteractiveMask is every button but OK, 30.
        /// </summary>
        Default         = OK | RotateCW | ZoomOut | ZoomIn,
        All             = OK | RotateCW | ZoomOut | ZoomIn | RotateCCW,
        Zoom            = ZoomOut | ZoomIn,
        Rotate          = RotateCW | RotateCCW,
        InteractiveMask = RotateCW | ZoomOut | ZoomIn | RotateCCW
    }
}
