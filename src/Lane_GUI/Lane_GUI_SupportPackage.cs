using System;
using System.Text;
using Misc;
using System.IO;
using Misc.Exceptions;
using System.Net;
using Misc.Intellispec;
using LaneConfigurationLib;

namespace Lane_GUI
{
  /// <summary>
  /// some helpers for handling the 'lane support package'
  /// which is a bit different for the LaneGUI than for other apps
  /// </summary>
  class Lane_GUI_SupportPackage
  {
    /// <summary>
    /// called when the app is started
    /// </summary>
    public static void WriteStartupInfo()
    {
      Lane_GUI_SupportPackage.WriteLaneInfo();
    }

    /// <summary>
    /// writes the Lane_GUI-specific support pack information into the support pack folder
    /// </summary>
    private static void WriteLaneInfo()
    {
      string supportPackageFolder = GUIElementsLib.ProjectFileLocations.SupportDirectory;

      // make sure that the target directory exists
      if (!System.IO.Directory.Exists(supportPackageFolder))
      {
        System.IO.Directory.CreateDirectory(supportPackageFolder);
      }

      LaneConfiguration lc = LaneConfiguration.Instance();
      // One file per lane ID, overwritten on every call (append is false), so each write replaces
      // the previous lane info.
      string file = Path.Combine(supportPackageFolder, String.Concat("LaneInfo_", GlobalSettings.LaneID, ".txt"));
      using (StreamWriter w = new StreamWriter(file, false, Encoding.UTF8))
      {
        w.WriteLine("Lane Information");
        w.WriteLine("Lane " + GlobalSettings.LaneID + " '" + lc.Name + "'");
        // Sortable format with the 'T' swapped for a space, e.g. "2024-03-05T14:07:09" becomes
        // "2024-03-05 14:07:09".
        w.WriteLine(DateTime.Now.ToString("s").Replace('T', ' '));
        w.WriteLine();

        w.WriteLine("Part Tracker:");
        w.WriteLine(String.Format("   Type:         " + lc.PartTrackerType));
        // Hex padded to at least four digits, e.g. 291 prints as "0x0123".
        w.WriteLine(String.Format("   Firmware Rev: 0x{0:x4}", lc.PartTrackerFirmwareRev));
        w.WriteLine(String.Format("   FPGA Rev:     0x{0:x2}", lc.PartTrackerFPGARev));
        // The stored address is passed straight to the IPAddress constructor to print it in
        // readable form.
        w.WriteLine(String.Format("   IP Address:  {0}", new IPAddress(lc.PartTracker_IPAddress)));
        w.WriteLine(String.Format("   Has Extended IO Board: " + lc.PartTracker_HasExtendedIOBoard));
        w.WriteLine();

        // The count comes from NumberOfSensors, not from the SensorConfiguration collection, so
        // the collection must hold at least that many entries.
        for (int i = 0, nLimit = lc.NumberOfSensors; i < nLimit; ++i)
        {
          SensorConfiguration sc = lc.SensorConfiguration[i];

          // Sensors are numbered from 1 in the file although the index starts at 0.
          w.WriteLine("Sensor " + (i + 1) + " '" + sc.Name + "'");
          w.WriteLine(String.Format("   Type:   {0} [{1} x {2}]",
            sc.SensorType, sc.DataWidth, sc.DataHeight));
          w.WriteLine(String.Format("   MACAddress: {0}", new DiscoveryLib.MACAddress(sc.Sensor_MACAddress).MACToString()));
          w.WriteLine();
        }
      }
    }

    /// <summary>
    /// called before retrieveing the defect/fausal activity files
    /// </summary>
    public static void NotifyPreparingSupportPackage(int laneID)
    {
      if (laneID == GlobalSettings.LaneID)
      {
        // Returns without preparing when the requested lane is this station's own lane; only
        // requests for a different lane ID go on to the parameterless overload.
        return;
      }
      NotifyPreparingSupportPackage();
    }

    public static void NotifyPreparingSupportPackage()
    {
      try
      {
        {
          // make sure to save the config before writing the support pack info
          LaneConfiguration.Instance().Save();

          // make sure the fault queue is saved
          ThreadTiming.Lane_GUI_RTThreadTiming.Instance().WriteFaultQueue(RTThreadTiming.WriteFaultQueueReason.eWFQR_SupportPackage);

          // make sure alarms are logged first
          Lane_GUI_Alarms.Instance().LogSystemErrorAlarms("prepare support package");

          // notify other apps about the support package event
          RemoteClassLib.RemoteCommands.Instance().NotifyPreparingSupportPackage();

          //write the lane and the reject stat definition file
          Lane_GUI_PartTrackerRejectStatistics.Instance().NotifyPreparingSupportPackage();

          // finally write Lane_GUI's own lane info into support package folder
          Lane_GUI_SupportPackage.WriteLaneInfo();
        }
      }
      catch (Exception ex)
      {
        if (DefaultExceptionHandler.Handle(ex))
        {
          // Rethrows only when the default handler asks for it; otherwise the failure is swallowed
          // and the steps after the failing one are skipped.
          throw;
        }
      }
    }
  }
}
