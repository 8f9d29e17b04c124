/*
 * Combinable flags for hiding interval pins: HideRightPin is 2, both together 3.
 */
using System;

namespace SmartPropertyGridExtendedLib.Attributes
    {
    [Flags]
    public enum IntervalAppearanceMode
        {
        Default = 0,
        HideLeftPin = 1,
        HideRightPin = HideLeftPin << 1
        }
    }
