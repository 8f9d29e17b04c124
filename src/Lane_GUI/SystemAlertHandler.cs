/*
 * Offers static entry points for a test alert and for simulating a condition by index; both return
 * with no effect.
 */
using System;
using Misc;
using System.Windows.Forms;
using PopupDialogLib;
using Misc.Intellispec;
using Misc.Exceptions;
using RemoteClassLib;

namespace Lane_GUI
{
    public static class SystemAlertHandler
    {
        public static void makeTestAlert()
        {
        }

        public static void simulateCondition(int ndx)
        {
        }
    }
}
