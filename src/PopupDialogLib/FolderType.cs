/*
 * Names the folder kinds a caller can request: nine FT_ entries, numbered 0 to 8, followed by
 * further names.
 */
using Environment;

namespace PopupDialogLib
{
    /// <summary>
    /// Values are sequential from 0.
    /// </summary>
    public enum FolderType
    {
        FT_ImageFiles,
        FT_PartProgramFiles,
        FT_UserAccounts,
        FT_SupportConfigFiles,
        FT_SystemLogs,
        FT_LaneImages,
        FT_SensorImages,
        FT_Generic,
        FT_ZipFiles,
        // Names the callers use.
        Auto,
        /// <summary>
        /// LogFiles is 10, after Auto at 9; these later names take values of their own rather than
        /// aliasing an FT_ entry.
        /// </summary>
        LogFiles,
        LanguagePack__Path,
        Lane,
        Camera,
        FileExportOrImport,
        Data,
        Bitmaps,
        TimingLogs,
        Timing,

    }
}
