namespace PopupDialogLib
{
    /// <summary>
    /// Which dimensions an auto-sized label may change.
    /// </summary>
    public enum TransLabelAutoSizeDirection
    {
        Both,
        HeightOnly
    }
}
