// Added: the owner that the actions shared by Lane_GUI and System_Overview (Lane_GUI_System_SharedActions,
// the manuals menu) are called for; frmLane and FormSystemOverview implement it. Written from its callers.
using System.Windows.Forms;

namespace Lane_GUI
{
    public interface ISharedCaller
    {
        /// <summary>The window that the shared dialogs are owned by.</summary>
        IWin32Window Window { get; }

        /// <summary>The caller's lane (1-based).</summary>
        int LaneID { get; }
    }
}
