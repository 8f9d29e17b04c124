/*
 * Writes log entries for changes to rejector enabled/disabled state, per sensor and for the whole
 * lane. LogRejectorChange handles a single sensor: it builds full previous and current lists from
 * the configured sensors, so every other sensor shows no change, and passes them to
 * LogRejectorChanges. LogRejectorChanges compares the two lists entry by entry, collects one
 * message per changed sensor plus a lane-level message, then writes them to the log together. Both
 * methods send exceptions to DefaultExceptionHandler and rethrow only when it returns true.
 */
using System;
using System.Collections.Generic;
using LaneConfigurationLib;
using InspectionManagerLib;
using Selmerix.Localization;
using Misc.Text;
using static Misc.Text.Message;
using Misc.Exceptions;
using Misc.Diagnostics;

using Name = Selmerix.Localization.Name;
using Str = Selmerix.Localization.Str;

using L = LaneConfigurationLib.LaneConfiguration;
using lc = LaneConfigurationLib;

namespace Lane_GUI {

  public static class LaneChangeLogging {

    public static void LogRejectorChange (
      SensorID sensorID,
      bool enabledPrev,
      bool enabledNow)
    {
      try {
        if (!sensorID.isProperSensor ()) {
          throw new ArgumentException (string.Format (
            "SensorID {0} is not a proper sensor.", sensorID));
        }

        // The index must fall below the configured sensor count, so it can address both lists
        // built below.
        int sensorCount = L.Instance ().NumberOfSensors;
        int index = sensorID.ToIndex ();
        if (index >= sensorCount) {
          throw new ArgumentException (string.Format (
            "SensorID {0} does not correspond to a configured sensor (sensor count={1}).", sensorID, sensorCount));
        }

        // Both lists start from the current configuration (enabled unless DisableRejecter is set),
        // so only the given sensor can differ between them.
        List<bool> enabled_prev = new List<bool> (sensorCount);
        List<bool> enabled_now = new List<bool> (sensorCount);
        for (int i = 0; i < sensorCount; i++) {
          bool enabled = !L.Instance ().SensorConfiguration [i].DisableRejecter;
          enabled_now.Add (enabled);
          enabled_prev.Add (enabled);
        }
        enabled_now [sensorID.ToIndex ()] = enabledNow;
        enabled_prev [sensorID.ToIndex ()] = enabledPrev;
        LogRejectorChanges (enabled_prev, enabled_now);
      } catch (Exception e) {
        // Any exception is swallowed unless the default handler asks for a rethrow.
        if (DefaultExceptionHandler.Handle (e)) throw;
      } finally {}
    }

    /// <summary>
    /// Log changes to 'Rejecting' attributes of either the entire Lane or individual sensors.
    /// </summary>
    public static void LogRejectorChanges (
      List<bool> enabledPrevSensors,
      List<bool> enabledNowSensors)
    {
      try {
        int sensorCount = L.Instance ().NumberOfSensors;

        ArgumentCheck.FailOnNullR (0, enabledPrevSensors);
        ArgumentCheck.FailOnNullR (1, enabledNowSensors);

        if (enabledPrevSensors.Count != enabledNowSensors.Count) {
          throw new ArgumentException (string.Format (
            "Arguments don't have the same length. {0} != {1}",
            enabledPrevSensors.Count,
            enabledNowSensors.Count));
        }
        // Each list must hold exactly one entry per configured sensor, in sensor index order.
        if (enabledPrevSensors.Count != sensorCount) {
          throw new ArgumentException (string.Format (
            "Arguments don't have the same length as the number of sensor {0} != {1}",
            enabledPrevSensors.Count,
            sensorCount));
        }

        MsgF msgDisabled = Msg.F (Str.Disabled.Rejector);
        MsgF msgEnabled = Msg.F (Str.Enabled.Rejector);

        // The lane counts as rejecting when at least one sensor is enabled, so these flags stay
        // false only if every sensor is disabled.
        bool enabledNow_laneLevel = false;
        bool enabledPrev_laneLevel = false;

        Recorder msg = new Recorder ();
        for (int index = 0; index < sensorCount; index++) {
          // Tech Note: code is more readable where °disabled° and °enabled° clearly identify state.
          //  without introducing °enabled° and °disabled°, complex boolean expressions get created
          //  that are difficult to decipher.  So states are captured on the order of °enabled or disabled°
          //  vs °disabled or enabled°, i.e., the state word comes first, then the old or new.
          bool disabledNow = !enabledNowSensors[index];
          bool disabledPrev = !enabledPrevSensors[index];

          if (!disabledNow) {
            enabledNow_laneLevel = true;
          }
          if (!disabledPrev) {
            enabledPrev_laneLevel = true;
          }

          // Example: prev [true, false], now [false, false] logs sensor 0 as changed from enabled
          // to disabled. The lane flag goes from true to false, so the lane message is added too.
          bool state_changed = disabledPrev != disabledNow;
          if (state_changed) {
            MsgF nowMsg = disabledNow ? msgDisabled : msgEnabled;
            MsgF prevMsg = disabledPrev ? msgDisabled : msgEnabled;
            Name name = (Name) L.Instance ().SensorConfiguration [index].Name;
            SensorID id = SensorID.FromIndex (index);

            var sensorMsg = Msg.S (Str.Rejecting_for_sensor_R0_id_eq_R1_changed_from_R2_to_R3_.Dflt, name, id.ID, prevMsg, nowMsg);
            msg.add (MsgType.Log, sensorMsg);
          }
        }

        // A lane message is added only when the any-sensor-enabled state flips, not on every
        // sensor change.
        bool laneStateChanged = enabledNow_laneLevel != enabledPrev_laneLevel;
        if (laneStateChanged) {
          MsgF nowMsg = enabledNow_laneLevel ? msgEnabled : msgDisabled;
          MsgF prevMsg = enabledPrev_laneLevel ? msgEnabled : msgDisabled;
          var laneMsg = Msg.S (Str.Lane_reject_changed_from_R0_to_R1_.Dflt, prevMsg, nowMsg);
          msg.add (MsgType.Log, laneMsg);
        }
        // Messages are written together only after the loop finishes, so an exception earlier in
        // the method leaves none of them logged.
        msg.writeToLog ();
      } catch (Exception e) {
        if (DefaultExceptionHandler.Handle (e)) throw;
      } finally {}
    }
  }
}
