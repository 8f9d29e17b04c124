namespace ChromaPulseLib
{
    /// <summary>
    /// The kind of a lighting array (LightArray.LightType), in the order of the array type
    /// choices of the preset editor and of LightingConstants' LightArray values (0 to 19).
    /// </summary>
    public enum LightTypes
    {
        OFF,        // none
        FILL,
        UPPER,
        MIDDLE,
        LOWER,
        BOTTOM,
        RING,
        BASE,
        NECK,
        SEAL,
        PREFORM,
        INSPECTION, // back
        DOME,       // upper ring
        STAIR,      // 4400 upper
        ANGLE,      // 4400 middle
        FLANGE,     // 4400 bottom
        PANEL,
        SPLITHALF,  // sidewall
        BASE_IV,
        NECK_ARC,   // IV neck
    }
}
