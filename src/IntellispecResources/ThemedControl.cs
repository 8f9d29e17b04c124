namespace IntellispecResources
{
    /// <summary>
    /// This enum names custom control categories for used in the Intellispec software.
    /// These control categories are to be used when customizing the appearance of controls to meet Intellispec development standards.
    /// </summary>
    public enum ThemedControl
    {
        /// <summary>
        /// NumPadButton is the only styled control kind, so every theming lookup keyed by this enum
        /// targets numeric keypad buttons.
        /// </summary>
        NumPadButton,
        TextBox
    }
}
