/*
 * Declares a scroll bar contract: a Kind, a ScrollPosition within a ScrollableCount, calls to show
 * or enable it, and a ScrollPositionChanged event for listeners.
 */
using System;
using System.Windows.Forms;
using Misc;
using Misc.Colors;
using Misc.GUI;

namespace PopupDialogLib
{
    public interface IScrollBar
    {
        ScrollBarKind Kind { get; }
        event EventHandler ScrollPositionChanged;
        /// <summary>
        /// ScrollPosition is read together with ScrollableCount.
        /// </summary>
        int ScrollableCount { get; set; }
        int ScrollPosition { get; set; }
        void Show(bool visible);
        void Enable(bool enabled);
    }
}
