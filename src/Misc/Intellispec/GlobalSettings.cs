using System;
using System.Drawing;
using System.Windows.Forms;
using Misc.EventHandling;
using Misc.Intellispec;

namespace Misc.Intellispec
{
    /// <summary>
    /// Settings of the running program that every part reads: the lane it runs for (set from the
    /// command line at start), the number of lanes, the online state and the main window.
    /// </summary>
    public static class GlobalSettings
    {
        /// <summary>This program's lane, 1 based (0: the system, not a lane).</summary>
        public static int LaneID = 0;
        /// <summary>The lane whose screen is active, 1 based (0: the system overview); each change notifies the listeners.</summary>
        public static int ActiveLaneID
        {
            get { return s_activeLaneID; }
            set
            {
                if (s_activeLaneID == value) return;
                s_activeLaneID = value;
                s_activeLaneListeners.NotifyAll(null, EventArgs.Empty);
            }
        }
        static int s_activeLaneID = 0;
        static readonly WeakReferenceListeners s_activeLaneListeners = new WeakReferenceListeners();

        public static void AddActiveLaneListener(IWeakReferenceListener listener)
        {
            s_activeLaneListeners.Add(listener);
        }
        /// <summary>Number of lanes of the system.</summary>
        public static int LaneCount = 1;
        /// <summary>Number of lanes the discovery configuration holds.</summary>
        public static int DiscoveryLaneCount = 1;
        /// <summary>True when the lane runs on its own, without System_Overview.</summary>
        public static bool IsLaneOnly = false;
        /// <summary>True while the program starts up.</summary>
        public static bool _IsStartup = true;
        /// <summary>When this program started.</summary>
        public static readonly DateTime StartupTime = DateTime.Now;
        /// <summary>The last heart beat time of the previous run.</summary>
        public static DateTime PreviousLastHeartBeatTime = DateTime.MinValue;
        /// <summary>The system's serial number ("" when not set).</summary>
        public static string _SerialNumber = "";
        /// <summary>The MAC address of the lane's part tracker.</summary>
        public static byte[] PartTrackerMAC = new byte[6];
        public static bool BiometricLoginAvailable = false;
        /// <summary>The program's main window, the owner of its message boxes.</summary>
        public static Form MainControl = null;
        public static StandardMPIndices StandardMachinePartIndices = StandardMPIndices.Default;
        public static InvalidImageDisplaySettings InvalidImageDisplaySettings =
            new InvalidImageDisplaySettings(false, false, Color.Black);

        public static string GetMachineName()
        {
            return System.Environment.MachineName;
        }

        static bool s_isOnLine = false;
        static readonly WeakReferenceListeners s_isOnLineListeners = new WeakReferenceListeners();

        /// <summary>
        /// True while the lane is online; each change notifies the listeners.
        /// </summary>
        public static bool IsOnLine
        {
            get { return s_isOnLine; }
            set
            {
                if (s_isOnLine == value) return;
                s_isOnLine = value;
                s_isOnLineListeners.NotifyAll(null, EventArgs.Empty);
            }
        }

        public static void AddIsOnLineListener(IWeakReferenceListener listener)
        {
            s_isOnLineListeners.Add(listener);
        }
    }
}
