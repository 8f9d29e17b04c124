/*
 * Contract for a control that owns scroll bars: it reports each bar's visibility and scroll
 * aperture, lets bars attach and detach, and raises events when its aperture, visibility or
 * enabled state changes.
 */
using System;

namespace PopupDialogLib
{
    public interface IHasScrollBars
    {
        event EventHandler<ScrollApertureUpdateEventArgs> ScrollApertureChanged;

        void NotifyOwnerScrollBarApertureChanged(ScrollBarKind whichSB, ScrollBarChanges whichChanges);

        event EventHandler OwnerVisibleChanged;

        event EventHandler OwnerEnabledChanged;

        bool IsScrollBarVisible(ScrollBarKind which);

        IScrollAperture ScrollAperture(ScrollBarKind which);

        bool Visible { get; }

        bool Enabled { get; }

        void AttachScrollBar(IScrollBar scrollBar);
        
        bool IsAttached(ScrollBarKind kind);
        void DetachAllScrollbars();

    }
}
