// Added: frmLane's side of the actions it shares with System_Overview (ISharedCaller, and the handler
// that frmLane's cleanup detaches from Lane_GUI_System_SharedActions.DialogAction), written from their callers.
using System.Windows.Forms;

namespace Lane_GUI
{
    public partial class frmLane
    {
        IWin32Window ISharedCaller.Window
        {
            get { return this; }
        }

        int ISharedCaller.LaneID
        {
            get { return Misc.Intellispec.GlobalSettings.LaneID; }
        }

        /// <summary>A shared dialog counts as this lane's modal form while it is open.</summary>
        private void Event_SharedDialogAction(object sender, SharedDialogActionEventArgs e)
        {
            m_ModalFormIsOpen = e._WhichAction == SharedDialogAction.Opened;
        }
    }
}
