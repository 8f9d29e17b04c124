namespace IntellispecResources
{
    /// <summary>
    /// This enum names custom color categories for controls used in the Intellispec software.
    ///  -They are to be used when customizing the appearance of controls to meet Intellispec development standards.
    /// </summary>
    public enum ThemedColor
    {
        /// <summary>
        /// The foreground color for the button
        /// </summary>
        ForeColor,
        /// <summary>
        /// The background color for the button
        /// </summary>
        BackColor,
        FG = ForeColor
    }
}
