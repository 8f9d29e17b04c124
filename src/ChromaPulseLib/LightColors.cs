namespace ChromaPulseLib
{
    /// <summary>
    /// The colour of a zone (LightArray.ZoneColor), numbered as LightingConstants' LightColor values.
    /// </summary>
    public enum LightColors
    {
        RED = LightingConstants.LightColorRed,
        GREEN = LightingConstants.LightColorGreen,
        BLUE = LightingConstants.LightColorBlue,
    }
}
