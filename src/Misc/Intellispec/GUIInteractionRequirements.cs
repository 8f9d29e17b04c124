// Added: the requirements a GUI action checks before it runs (Lane_GUI's main window and defect recording
// configuration combine them as flags and report the ones that are missing).
using System;

namespace Misc.Intellispec
{
    [Flags]
    public enum GUIInteractionRequirements
    {
        none = 0,
        loginActive = 1,
        hasOptimizePermissions = 2,
        isNotEditing = 4,
        PartProgram = 8,
        userpermission = 16,
        offlineonly = 32
    }
}
