// Added: the handlers that frmLane's designer wires to the lane's traffic light (go online or offline)
// and to "Shutdown this Lane", which no file of the first commit declares; written from the lane's own
// GoOnline/GoOffline/CanGoOnline/LaneDialogs and its shut-down (PrepareShutDown, ShutDown), as
// System_Overview's traffic lights do it for each lane.
using System;
using Logging;
using Misc.Exceptions;
using PopupDialogLib;
using Selmerix.Localization;

namespace Lane_GUI
{
    public partial class frmLane
    {
        /// <summary>
        /// Returns true to let the traffic light change state and false to veto the change. Going
        /// offline is always allowed, and so is going online when a handled exception occurs.
        /// </summary>
        private bool Event_trafficLight1_ConfirmGoOnOrOffLine(object sender, bool goingOnline)
        {
            try
            {
                if (goingOnline)
                {
                    GoOnlineVetoReason reason = CanGoOnline();
                    if (reason != GoOnlineVetoReason.NoVeto)
                    {
                        Log.writeIntWrn(Msg.L("@Go Online (TrafficLight) was vetoed. Reason: " + reason));
                        return false;
                    }
                    return LaneDialogs.CheckRejectsAndWarnBeforeGoOnline() && LaneDialogs.CheckSimProblemAndWarnBeforeGoOnline();
                }
                return true;
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
                return true;
            }
        }

        private void Event_trafficLight1_GoOnline(object sender, EventArgs e)
        {
            try
            {
                GoOnline();
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        private void Event_trafficLight1_GoOffline(object sender, EventArgs e)
        {
            try
            {
                GoOffline();
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>The traffic light is pressed by a user who may not change the lane's state.</summary>
        private void Event_trafficLight1_PermissionNeeded(object sender, EventArgs e)
        {
            try
            {
                PMessageBox.Show(Msg.S(Str.You_don_t_have_permission_to_use_this_function_.Dflt), Msg.F(Str.Permission_Required.Dflt));
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>Shuts this lane down as System_Overview does: prepare (the RT process ends), then exit.</summary>
        private void Event_tsmiExitSystem_Click(object sender, EventArgs e)
        {
            try
            {
                PrepareShutDown();
                ShutDown();
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }
    }
}
