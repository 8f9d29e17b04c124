/*
 * Applies remote light-meter corrections to the current part program's lighting zone intensities,
 * on a dedicated background thread. LightingAdjuster is a lazily created singleton that owns one
 * Lane_GUI_LightMeter and a worker thread; Startup creates the wait handles and starts the thread,
 * TriggerAdjustLighting wakes it, and ShutDown stops it and releases the handles. On each wake the
 * thread runs AdjustLighting unless Pause has been called, and Pause blocks until any running
 * adjustment has finished. AdjustLighting reads one correction per sensor, rescales the enabled
 * nonzero zones, pushes changed intensities to the lighting controllers, and queues a save when
 * any integer intensity actually changed.
 */
using System;
using System.Threading;

using Selmerix.Localization;

using ChromaPulseLib;
using InspectionManagerLib;
using InspectionManagerLib.Lighting;
using LaneConfigurationLib;
using Logging;
using Misc.Exceptions;
using Misc.Intellispec;
using Misc.Threads;
using RemoteClassLib;


namespace Lane_GUI
{
    /// <summary>
    /// Holds the holdoff flag and the adjustment logic; the nested LightingAdjuster decides when
    /// that logic runs.
    /// </summary>
    public class Lane_GUI_LightMeter
    {
        #region Singleton

        /// <summary>
        /// Serializes lighting adjustments onto one worker thread so callers only signal a request
        /// and never run the adjustment themselves.
        /// </summary>
        public class LightingAdjuster : IDisposable
        {
        #region Singleton Overrides

            /// <summary>
            /// Created on first call to Instance and kept for the life of the process.
            /// </summary>
            static LightingAdjuster s_instance;

            // Explicit static constructor to tell C# compiler
            // not to mark type as beforefieldinit
            static LightingAdjuster()
            {
            }

            private LightingAdjuster()
            {
            }
            
            /// <summary>
            /// Returns the single shared adjuster, creating it on first use; the worker thread is
            /// not started here, so Startup must still be called.
            /// </summary>
            public static LightingAdjuster Instance()
            {
                if (s_instance == null)
                    s_instance = new LightingAdjuster();

                return s_instance;
            }
        #endregion

        #region Fields

            /// <summary>
            /// The meter whose AdjustLighting the worker thread runs and whose holdoff flag the
            /// Get/Set methods read and write.
            /// </summary>
            readonly Lane_GUI_LightMeter m_lightMeter = new Lane_GUI_LightMeter(); 

            private Thread               m_adjustLightingThread;
            private EventWaitHandle      m_whTriggerAdjustLighting;   // Signalled when the lighting is to be adjusted.
            private EventWaitHandle      m_whShutDown;              // Allows the AdjustLightingThread to shutdown.
            private EventWaitHandle      m_whThreadIsWaiting;         // Signals us that the AdjustLightingThread is waiting, and we thus need to wait until completed.
            /// <summary>
            /// Read by the worker thread on each trigger; while true, triggers are consumed but no
            /// adjustment runs.
            /// </summary>
            private bool m_paused;
            private bool disposed = false;
        #endregion

        #region Methods

            //*******************************************
            // Start
            //*******************************************
            public void Startup()
            {
                // A second Startup while the thread exists does nothing, so handles and thread are
                // created only once per Startup/ShutDown cycle.
                if (m_adjustLightingThread == null)
                {
                    // Auto-reset, so several Set calls made before the thread wakes collapse into
                    // a single adjustment pass.
                    m_whTriggerAdjustLighting = new EventWaitHandle(false, EventResetMode.AutoReset);
                    // Manual-reset, so the waiting state stays visible to Pause until the thread
                    // itself resets it on waking.
                    m_whThreadIsWaiting = new EventWaitHandle(false, EventResetMode.ManualReset);
                    m_whShutDown = new EventWaitHandle(false, EventResetMode.ManualReset);
                    m_adjustLightingThread = new System.Threading.Thread(AdjustLightingThread);
                    m_adjustLightingThread.Start();
                }
            }

            //*******************************************
            // ShutDown
            //*******************************************
            public void ShutDown()
            {
                if (m_adjustLightingThread != null)
                {
                    // The handles are closed only after this call returns, so the thread is no
                    // longer waiting on them when they are released.
                    ThreadHelper.ShutDownThread(m_adjustLightingThread, m_whShutDown, 5000, 5000, true); // Don't go on until others are terminated.
                    m_whShutDown.Close();
                    m_whTriggerAdjustLighting.Close();
                    m_whThreadIsWaiting.Close();
                    // Nulling the thread and handles lets a later Startup build a fresh set.
                    m_adjustLightingThread = null;
                    m_whShutDown = null;
                    m_whTriggerAdjustLighting = null;
                    m_whThreadIsWaiting = null;
                }
            }

            //*******************************************
            // TriggerAdjustLighting
            //*******************************************
            public void TriggerAdjustLighting()
            {
                // Only signals the worker thread and returns at once; the handle exists only
                // between Startup and ShutDown, so this must be called inside that window.
                m_whTriggerAdjustLighting.Set();
            }

            //*******************************************
            // GetHoldoffProcessingLighting
            //*******************************************
            public bool GetHoldoffProcessingLighting()
            {
                // Reflects the meter's public flag, which SetHoldoffProcessingLighting sets and a
                // completed AdjustLighting clears.
                return m_lightMeter.HoldoffProcessingLighting;
            }

            //*******************************************
            // SetHoldoffProcessingLighting
            //*******************************************
            public void SetHoldoffProcessingLighting()
            {
                // Stays true until an AdjustLighting pass finishes with a part program loaded; a
                // pass that returns early for lack of a part program leaves it set.
                m_lightMeter.HoldoffProcessingLighting = true;
                TraceLine("LightMeter SetHoldoffProcessingLighting()");
            }

            //*******************************************
            // DoAdjustLighting
            //*******************************************
            private void DoAdjustLighting()
            {
                m_lightMeter.AdjustLighting();
            }

            //*******************************************
            // Pause
            //*******************************************
            public void Pause()
            {
                // The flag is set before waiting, so any trigger handled after this point is
                // skipped even if the thread is signalled again.
                m_paused = true;
                // The thread sets this handle only while idle, so the wait returns as soon as any
                // adjustment in progress completes; after 5000 ms it logs an internal error and
                // returns anyway, leaving the pause in effect.
                if (!m_whThreadIsWaiting.WaitOne(5000))
                {
                    Log.writeIntErr((NonLocalizableMsg)Msg.L("@Timeout waiting for lighting adjustment to complete"));
                }
            }

            //*******************************************
            // Resume
            //*******************************************
            public void Resume()
            {
                // Triggers that arrived while paused were consumed and are not replayed; a new
                // TriggerAdjustLighting is needed to adjust.
                m_paused = false;
            }

            //*****************************************************
            //  AdjustLightingThread
            //*****************************************************
            private void AdjustLightingThread()
            {
                Thread.CurrentThread.Name = "AdjustLightingThread";
                TraceLine("AdjustLightingThread started");
                // Builds the WaitAny array indices: shutdown gets 0 and trigger gets 1, giving a
                // count of 2.
                int iHandleArrayCnt = 0;
                int iShutDown = iHandleArrayCnt++;
                int iTriggerAdjustLighting = iHandleArrayCnt++;

                EventWaitHandle[] whHandleArray = new EventWaitHandle[iHandleArrayCnt];
                // Shutdown sits at index 0 because WaitAny reports the lowest signalled index, so
                // a pending shutdown wins over a pending trigger.
                whHandleArray[iShutDown] = m_whShutDown;
                whHandleArray[iTriggerAdjustLighting] = m_whTriggerAdjustLighting;


                try
                {
                    while (true)
                    {
                        // Marks the thread idle before blocking, which is what lets Pause return
                        // promptly.
                        m_whThreadIsWaiting.Set(); // Signal others that we are waiting for the next poke.
                        int iClosedHandle = EventWaitHandle.WaitAny(whHandleArray);
                        // Reset right after waking so Pause blocks for the full duration of the
                        // adjustment that follows.
                        m_whThreadIsWaiting.Reset(); // While adjusting, signal that we are not waiting.
                        if (iClosedHandle == iShutDown)
                            break;
                        else if (iClosedHandle == iTriggerAdjustLighting)
                        {
                            if (!m_paused)
                            {
                                DoAdjustLighting();
                            }
                        }   
                    }

                   TraceLine( "AdjustLightingThread exits normally");
                }
                catch (ThreadAbortException)
                {
                    TraceLine_Forced("AdjustLightingThread ABORTED!");
                }
                catch (Exception ex)
                {
                    TraceLine_Forced("AdjustLightingThread ERROR: " + ex.Message);
                    // Other exceptions end the thread after tracing; they are rethrown only when
                    // the default handler returns true.
                    if (DefaultExceptionHandler.Handle(ex))
                        throw;
                }
            }

            /// <summary>
            /// Closes whichever wait handles still exist when called from Dispose; from the
            /// finalizer only the disposed flag is set, and the worker thread is not stopped here.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (!this.disposed)
                {
                    if (disposing)
                    {
                        if (m_whTriggerAdjustLighting != null)
                            m_whTriggerAdjustLighting.Close();
                        if (m_whShutDown != null)
                            m_whShutDown.Close();
                        if (m_whThreadIsWaiting != null)
                            m_whThreadIsWaiting.Close();
                    }

                    this.disposed = true;
                }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            ~LightingAdjuster()
            {
                Dispose(false);
            }
        #endregion
        }
        #endregion

        #region Fields

            public bool HoldoffProcessingLighting;

            static private AutoLightingSaver   _AutoLightingSaver { get { return InspectionManager.Instance()._AutoLightingSaver; } }

        #endregion

        #region Methods

            //*****************************************************
            //  AdjustLighting
            //*****************************************************
            public void AdjustLighting()
            {
                // Without a loaded part program there are no intensities to adjust, so the pass
                // returns before clearing any remote flags.
                InspectionManager iManager = InspectionManager.Instance();

                if (iManager._CurrentPartProgram == null)
                    return;

                RemoteCommands.LightMeterAdjustment iLightMeterAdjustment;
                RemoteCommands.Instance().GetLightMeterAdjustment(out iLightMeterAdjustment);

                LaneConfiguration iLaneConfiguration = LaneConfiguration.Instance();

                bool anyChangeMade = false;

                // Sensors past the eighth keep adjustment 0 and are skipped like any sensor with
                // no correction, but their stock-change flag is still cleared.
                for (int sensorNum = 0; sensorNum < iLaneConfiguration.NumberOfSensors; sensorNum++)
                {
                    double adjustment = 0;
                    if (sensorNum == 0)
                        adjustment = iLightMeterAdjustment.Adjustment1;
                    else if (sensorNum == 1)
                        adjustment = iLightMeterAdjustment.Adjustment2;
                    else if (sensorNum == 2)
                        adjustment = iLightMeterAdjustment.Adjustment3;
                    else if (sensorNum == 3)
                        adjustment = iLightMeterAdjustment.Adjustment4;
                    else if (sensorNum == 4)
                        adjustment = iLightMeterAdjustment.Adjustment5;
                    else if (sensorNum == 5)
                        adjustment = iLightMeterAdjustment.Adjustment6;
                    else if (sensorNum == 6)
                        adjustment = iLightMeterAdjustment.Adjustment7;
                    else if (sensorNum == 7)
                        adjustment = iLightMeterAdjustment.Adjustment8;

                    // A value of 1 or -1 asks for a proportional nudge up or down; any other
                    // nonzero value is a direct multiplier.
                    if (adjustment != 0)
                    {
                        SensorPartProgram sensorPartProgram = iManager._CurrentPartProgram._SensorPartProgram[sensorNum];

                        // A missing enable table is replaced with a new one before it is indexed
                        // below, so the zone loops never read through null.
                        if (sensorPartProgram._LightMeterEnables == null)
                        {
                            sensorPartProgram._LightMeterEnables = new LightMeterEnables();
                        }

                        LightingIntensities intensities = sensorPartProgram._LightingIntensities;

                        // Once set, this stays true for the rest of the sensor and decides whether
                        // its intensities are sent to the controllers.
                        bool changeMade = false;

                        for (int arrayNum = 0; arrayNum < intensities.ArrayCount; arrayNum++)
                        {
                            double zoneValue;
                            double lowestZoneValue = 0;
                            double highestZoneValue = 0;
                            double sumZoneValues = 0;
                            int zoneValueCount = 0;

                            // First pass over one array: enabled zones with nonzero intensity
                            // contribute to the sum and count used for the mean; zero-valued zones
                            // are left out of both passes.
                            for (int zoneNum = 0; zoneNum < intensities.ZoneCount; zoneNum++)
                            {
                                if (sensorPartProgram._LightMeterEnables[arrayNum, zoneNum])
                                {
                                    zoneValue = intensities.GetPreciseValue(arrayNum, zoneNum);
                                    if (zoneValue != 0)
                                    {
                                        if (zoneValueCount == 0 || zoneValue < lowestZoneValue)
                                            lowestZoneValue = zoneValue;

                                        if (zoneValueCount == 0 || zoneValue > highestZoneValue)
                                            highestZoneValue = zoneValue;

                                        sumZoneValues += zoneValue;

                                        ++zoneValueCount;
                                    }
                                }
                            }

                            if (zoneValueCount > 0)
                            {
                                // The sum now holds the mean; for enabled zones at 40 and 60 it
                                // becomes 50.
                                sumZoneValues /= zoneValueCount;

                                for (int zoneNum = 0; zoneNum < intensities.ZoneCount; zoneNum++)
                                {
                                    if (sensorPartProgram._LightMeterEnables[arrayNum, zoneNum])
                                    {
                                        zoneValue = intensities.GetPreciseValue(arrayNum, zoneNum);
                                        if (zoneValue != 0)
                                        {
                                            int oldValue = intensities[arrayNum, zoneNum];

                                            // With mean 50, a zone at 40 becomes 40 + 40/50 = 40.8
                                            // and one at 60 becomes 61.2, so brighter zones move
                                            // more; a result of 98 or above is discarded and the
                                            // zone keeps its value.
                                            if (adjustment == 1)
                                            {
                                                double newValue = zoneValue + zoneValue / sumZoneValues;
                                                if (newValue < 98)
                                                {
                                                    TraceLine(TracingFlags.LightingQueue, "LightMeter (NewLI < 98) changed Sensor {0} Zone {1} from {2} to {3}.", sensorNum + 1, zoneNum + 1, zoneValue, newValue);
                                                    intensities.SetPreciseValue(arrayNum, zoneNum, newValue);
                                                    changeMade = true;
                                                }
                                            }
                                            else if (adjustment == -1)
                                            {
                                                // Same proportional step downward: with mean 50, 40
                                                // becomes 39.2; a result of 2 or below is discarded.
                                                double newValue = zoneValue - zoneValue / sumZoneValues;
                                                if (newValue > 2)
                                                {
                                                    TraceLine(TracingFlags.LightingQueue, "LightMeter (Adjustment == -1) changed Sensor {0} Zone {1} from {2} to {3}.", sensorNum + 1, zoneNum + 1, zoneValue, newValue);
                                                    intensities.SetPreciseValue(arrayNum, zoneNum, newValue);
                                                    changeMade = true;
                                                }
                                            }
                                            else
                                            {
                                                // The multiplier is narrowed to float before use;
                                                // the result is clamped to 2..98, so 40 × 1.1 gives
                                                // 44 and 95 × 1.1 gives 104.5, stored as 98.
                                                double newValue = zoneValue * (float)adjustment;

                                                if (newValue < 2)
                                                    newValue = 2;
                                                if (newValue > 98)
                                                    newValue = 98;

                                                TraceLine(TracingFlags.LightingQueue, "LightMeter (stock change) changed Sensor {0} Zone {1} from {2:0.0#} to {3:0.0#}.", sensorNum + 1, zoneNum + 1, zoneValue, newValue);
                                                intensities.SetPreciseValue(arrayNum, zoneNum, newValue);
                                                changeMade = true;
                                            }

                                            // A zone counts as really changed only when the
                                            // integer value read through the indexer differs
                                            // before and after, so a small precise-value step may
                                            // update the zone without triggering a save.
                                            if (changeMade)
                                            {
                                                int newZoneValue = intensities[arrayNum, zoneNum];
                                                if (oldValue != newZoneValue)
                                                {
                                                    anyChangeMade = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (changeMade)
                        {
                            // The edit session is opened with this sensor's four controller
                            // addresses and camera lighting, the whole intensity set is sent, and
                            // the session is closed before the next sensor.
                            SensorConfiguration sensorConfig = iLaneConfiguration.SensorConfiguration[sensorNum];
                            LightingController lightingController = new LightingController();
                            lightingController.OpenEditSession(sensorConfig.LCB1_IPAddress, sensorConfig.LCB2_IPAddress, sensorConfig.LCB3_IPAddress, sensorConfig.LCB4_IPAddress, sensorConfig.CameraLighting);
                            lightingController.UpdateLighting(intensities);
                            lightingController.CloseEditSession();
                        }

                        // The sensor's light-meter request is cleared whether or not any zone was
                        // changed, so a correction is consumed after one pass.
                        RemoteCommands.Instance().ClearLightMeter(sensorNum);
                    }


                    RemoteCommands.Instance().ClearStockChangeFlag(sensorNum);
                }

                // Cleared only after every sensor has been handled, so the holdoff lasts through
                // the whole pass.
                HoldoffProcessingLighting = false;

                // Saving is queued once per pass, and only when some zone's integer intensity
                // moved.
                if (anyChangeMade)
                {
                    _AutoLightingSaver.EnqueLightingToSave();
                }
            }

            //*******************************************
            // TraceLine
            //*******************************************
            private static void TraceLine(string fmt, params object[] args)
            {
                // Routes ordinary messages through the lighting-queue trace flag.
                TraceLine(TracingFlags.LightingQueue, fmt, args);
            }

            //*******************************************
            // TraceLine_Forced
            //*******************************************
            private static void TraceLine_Forced(string fmt, params object[] args)
            {
                // Passing ALL makes the check below pass whatever flags are enabled, so thread
                // start-up errors and aborts are always traced.
                TraceLine(TracingFlags.ALL, fmt, args);
            }

            //*******************************************
            // TraceLine
            //*******************************************
            private static void TraceLine(TracingFlags flags, string fmt, params object[] args)
            {
                // ALL is accepted explicitly so forced messages print even when that flag is not
                // reported as set.
                if (Tracing.FlagsSet(flags) || flags == TracingFlags.ALL)
                {
                    DebugOut.TraceLine("LightMeter", fmt, args);
                }
            }
        #endregion
    }
}
