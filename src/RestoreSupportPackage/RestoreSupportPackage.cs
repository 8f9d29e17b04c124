/*
 * Declares enums for restart targets, consistency states and the five wizard steps, each backed by
 * a plain integer value.
 */
using Environment;

using Microsoft.Win32;

using PopupDialogLib;

using SupportPackaging;

using System.Windows.Forms;

namespace RestoreSupportPackage
{
    enum RestartTarget
    {
        Discovery,
        Intellispec
    }

    enum SystemConsistencyStatus
    {
        NoAction,
        SystemFilesDeleted,
        SystemFilesUnpacked,
        AllFilesUnpacked,
    }

    enum WizardStep
    {
        BackupSystem = 0,
        SelectSupportFile = 1,
        StopApplication = 2,
        UnpackFile = 3,
        RestartSystem = 4,
    }

    public enum SupportWizardStep
    {
        /// <summary>
        /// Set to -1 so the members after it count from 0, which gives paneUnpack the value 3, the
        /// same as WizardStep.UnpackFile.
        /// </summary>
        NotSelected = -1,
        panelWarningAndSave,
        panelSelectSupportFile,
        panelStopApplication,
        paneUnpack,
        panelRestartSystem,
    }
}
