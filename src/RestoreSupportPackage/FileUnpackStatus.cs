/*
 * Lists the states a file passes through while a package is unpacked, each with a localized
 * display name, and marks the completed, cancelled and failed states with the appearance used to
 * show them.
 */
using Misc.Attributes;


namespace RestoreSupportPackage
{
    internal enum FileUnpackStatus
    {
        [EnumItemDisplayName(5575, 1, "@Pending")]
        Pending,
        [EnumItemDisplayName(5576, 1, "@Unpacking")]
        Unpacking,
        [Appearance(AppearanceValue.OperationCompleted)]
        [EnumItemDisplayName(5577, 1, "@Unpacked")]
        Unpacked,
        [Appearance(AppearanceValue.OperationCancelled)]    
        [EnumItemDisplayName(1603, 0, "@Cancelled")]
        Cancelled,
        [EnumItemDisplayName(1234, 2, "@Failed")]
        [Appearance(AppearanceValue.OperationFailed)]
        Failed

    }
}
