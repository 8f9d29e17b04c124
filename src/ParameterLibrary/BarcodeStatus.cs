using Misc.Attributes;

namespace ParameterLibrary
{
    /// <summary>
    /// The status of a barcode read, as PAR_BarcodeStatus lists it (1 and 2 are errors, 3 is good;
    /// after the barcode result codes BR_NoCode and BR_WrongCode).
    /// </summary>
    public enum BarcodeStatus
    {
        [EnumItemDisplayName("`No Code")]
        NoCode = 1,
        [EnumItemDisplayName("`Wrong Code")]
        WrongCode = 2,
        [EnumItemDisplayName("`Good")]
        Good = 3,
    }
}
