/*
 * Keeps tracing flags, per-flag verbosity and a bitmask of silenced sensors in static fields
 * mirrored in the local-machine registry. Reads are lazy: getters call ReadFromRegistry, which
 * reloads only when a named per-lane auto-reset event is signaled. That event is created signaled,
 * so the first read loads. Writes update the fields and then persist every value at once.
 * Verbosity is kept as two bit planes over the flags: one plane holds the Medium bit and the other
 * the High bit.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using Misc.Enumerations;
using Misc.Exceptions;
using System.Threading;
using Misc.Intellispec;
using System.Linq;
using Misc.GUI;
using System.Windows.Forms;

namespace Misc.Intellispec
{
    public static class Tracing
    {
        static TracingFlags s_flags = 0;
        /// <summary>
        /// Together with the next field this encodes verbosity per flag. Extreme (3) sets the flag
        /// in both planes, Medium only here, High only in the second plane, and Low in neither.
        /// </summary>
        static TracingFlags s_verbosityBit0 = 0;
        static TracingFlags s_verbosityBit1 = 0;
        /// <summary>
        /// Bit n set means sensor n is silenced; the value is stored under a per-lane subkey.
        /// </summary>
        static int s_sensorsSilenced = 0;
        static EventWaitHandle s_whFlagsUpdated;

        public static TracingFlags Flags
        {
            get
            {
                // Rereads the registry first when the update event is signaled, so the value may
                // differ from what was last set in this process.
                ReadFromRegistry();
                return s_flags;
            }
            set
            {
                SetFlags(value);
            }
        }

        private static void SetVerbosity(TracingFlags flag, Verbosity verbosity)
        {
            // Splits the two-bit verbosity value into the plane bits it sets.
            bool bit0 = ((verbosity & Verbosity.Medium) != 0);
            bool bit1 = ((verbosity & Verbosity.High) != 0);

            {
                TracingFlags newv0 = s_verbosityBit0;
                if (bit0)
                    newv0 |= flag;
                else
                    newv0 &= ~flag;
                s_verbosityBit0 = newv0;
            }
            {
                TracingFlags newv1 = s_verbosityBit1;
                if (bit1)
                    newv1 |= flag;
                else
                    newv1 &= ~flag;
                s_verbosityBit1 = newv1;
            }
        }
        public static Verbosity GetVerbosity(TracingFlags flag)
        {
            ReadFromRegistry();

            // Reverses the split. A flag in the first plane only gives 1 (Medium), and in both
            // planes gives 3 (Extreme). For a multi-bit argument, any overlapping bit counts.
            bool bit0 = ((flag & s_verbosityBit0) != 0);
            bool bit1 = ((flag & s_verbosityBit1) != 0);

            int all = 0;
            if (bit0)
                all |= 1;
            if (bit1)
                all |= 2;

            return (Verbosity)all;
        }
        /// <summary>
        /// Changes memory only; the value is persisted by the next WriteToRegistry, and a reload
        /// before that replaces it. Sensor 3, for example, uses mask 8.
        /// </summary>
        public static void SetSensorSilenced(int ndxSensor, bool silenced)
        {
            int bs = 1 << ndxSensor;
            if (silenced)
                s_sensorsSilenced |= bs;
            else
                s_sensorsSilenced &= ~bs;

        }
        public static bool IsSensorSilenced(int ndxSensor)
        {
            ReadFromRegistry();
            int bs = 1 << ndxSensor;
            return (s_sensorsSilenced & bs) != 0;
        }

        /// <summary>
        /// True when any of the given bits is set, not all of them.
        /// </summary>
        public static bool FlagsSet(TracingFlags flags)
        {                       
            return (Flags & flags) != 0;
        }

        /// <summary>
        /// Persisting writes verbosity and silenced sensors too, not only the flags.
        /// </summary>
        private static void SetFlags(TracingFlags flags)
        {
            s_flags = flags;
            WriteToRegistry();
        }

        /// <summary>
        /// Flags and both verbosity planes are written as 64-bit values, and the sensor mask as a
        /// 32-bit value under "Lane " plus the lane ID.
        /// </summary>
        public static void WriteToRegistry()
        {
            using (RegistryKey rootKey = Microsoft.Win32.Registry.LocalMachine
                .CreateSubKey(@"SOFTWARE\Selmerix Technology Inc.\Intellispec\TracingFlags"))
            {
                rootKey.SetValue("Value1", (long)s_flags, RegistryValueKind.QWord);
                rootKey.SetValue("Verbosity1_0", (long)s_verbosityBit0, RegistryValueKind.QWord);
                rootKey.SetValue("Verbosity1_1", (long)s_verbosityBit1, RegistryValueKind.QWord);
                using (RegistryKey laneKey = rootKey.CreateSubKey("Lane " + GlobalSettings.LaneID))
                {
                    laneKey.SetValue("SensorsSilenced", s_sensorsSilenced, RegistryValueKind.DWord);
                }
            }            
        }
        /// <summary>
        /// Editable snapshot of one flag's enabled state and verbosity, used by ReadSettings and
        /// WriteSettings.
        /// </summary>
        public class FlagSetting
        {
            public TracingFlags Flag { get; private set; }
            public bool Enabled { get; set; }
            public Verbosity Verbosity { get;set; }

            public FlagSetting(TracingFlags flag)
            {
                this.Flag = flag;
            }
        }
        public enum Verbosity
        {
            Low = 0,
            Medium = 0x01,
            High = 0x02,
            Extreme = 0x03
        }

        /// <summary>
        /// The first reload consumes the auto-reset signal, so the per-item calls below read the
        /// same loaded values unless the event is signaled again.
        /// </summary>
        public static void ReadSettings(IEnumerable<FlagSetting> settings)
        {
            ReadFromRegistry();
            foreach (FlagSetting setting in settings)
            {
                setting.Enabled = FlagsSet(setting.Flag);
                setting.Verbosity = GetVerbosity(setting.Flag);
            }
        }

        public static List<FlagSetting> ReadAllFlagSettings()
        {
            // Builds one setting per displayable TracingFlags value.
            List<TracingFlags> displayableItems = EnumGUITools.ListDisplayableItems<TracingFlags>();
            List<FlagSetting> settings = new List<FlagSetting>(displayableItems.Count);
            foreach (TracingFlags flag in displayableItems)
            {
                settings.Add(new FlagSetting(flag));
            }
            ReadSettings(settings);
            return settings;

        }

        /// <summary>
        /// Only the bits of the listed flags change; all other flags and verbosity bits are kept.
        /// The current registry contents are not reread first.
        /// </summary>
        public static void WriteSettings(IEnumerable<FlagSetting> settings)
        {
            foreach (FlagSetting setting in settings)
            {
                if (setting.Enabled)
                    s_flags |= setting.Flag;
                else
                    s_flags &= ~setting.Flag;

                SetVerbosity(setting.Flag, setting.Verbosity);
            }

            WriteToRegistry();
        }

        private static void ReadFromRegistry()
        {
            // Any failure, including creating the named event, is swallowed and leaves the
            // previous in-memory values.
            try
            {
                if (s_whFlagsUpdated == null)
                {
                    // Created signaled so the first WaitOne succeeds and loads the registry. The
                    // name includes the lane ID, so each lane has its own event shared under that
                    // name across processes.
                    s_whFlagsUpdated = new EventWaitHandle(true, EventResetMode.AutoReset,
                        "GUITracingFlags" + GlobalSettings.LaneID);
                    DebugOut.TraceLine("Tracing",
                        "Tracing flags update event created for : Lane " + GlobalSettings.LaneID);
                }

                // A zero timeout polls without blocking, and the auto-reset consumes the signal,
                // so one signal causes one reload.
                if (s_whFlagsUpdated.WaitOne(0))
                {
                    long flagValue = 0;
                    string regpath = @"SOFTWARE\Selmerix Technology Inc.\Intellispec\TracingFlags";
                    // The locals default to the current values, so a missing key keeps verbosity
                    // and sensors. The flags, however, fall back to 0 because flagValue starts at
                    // 0.
                    TracingFlags flagsV0 = s_verbosityBit0;
                    TracingFlags flagsV1 = s_verbosityBit1;
                    int sensorsSilenced = s_sensorsSilenced;

                    using (RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regpath))
                    {
                        if (key != null)
                        {
                            try
                            {
                                flagValue = (long)key.GetValue("Value1", 0L);
                                // For series versions before V5_6, one bit is cleared from the
                                // loaded flags.
                                if (SeriesVersion.Version < SeriesVersion.V5_6)
                                    flagValue &= ~0x200000L;
                                flagsV0 = (TracingFlags)key.GetValue("Verbosity1_0", 0L);
                                flagsV1 = (TracingFlags)key.GetValue("Verbosity1_1", 0L);
                                using (RegistryKey laneKey = key.OpenSubKey("Lane " + GlobalSettings.LaneID))
                                {
                                    if (laneKey != null)
                                        sensorsSilenced = (int)laneKey.GetValue("SensorsSilenced", 0);
                                }
                            }
                            catch (Exception e)
                            {
                                // Values already read into locals before an exception are still
                                // committed below.
                                if (DefaultExceptionHandler.Handle(e))
                                    throw;
                            }
                        }
                    }

                    // All four fields are assigned together after reading finishes.
                    s_flags = (TracingFlags)flagValue;
                    s_verbosityBit0 = flagsV0;
                    s_verbosityBit1 = flagsV1;
                    s_sensorsSilenced = sensorsSilenced;
                }
            }
            catch (Exception)
            {
            }

        }
    }
}
