namespace PopupDialogLib
{
    /// <summary>
    /// A container control interface for listening to the scroll bar.
    /// </summary>
    public interface IScrollAperture
    {
        ScrollAperture ScrollAperture { get; }

        /// <summary>
        /// firstDisplayedIndex is the first item shown after the scroll.
        /// </summary>
        void ScrollTo(int firstDisplayedIndex);
    }
}
