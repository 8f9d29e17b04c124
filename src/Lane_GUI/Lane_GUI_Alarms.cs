/*
 * Keeps the lane's alarm records in memory, one per alarm value and source index, and raises and
 * clears them. Raising counts every trigger but marks the alarm raised only when its settings
 * enable it. Clearing keeps the trigger details and adds the clearing user and time. TimerUpdate
 * raises the statistics alarms the real-time process reports as tripped and traces raised system
 * errors unless BeginUpdate or SuspendLogSystemErrorAlarms holds that back. Each raise or clear
 * tells AlarmRaisedNotifier, and LaneAlarmState lets the alarm view read the raised state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LaneConfigurationLib;
using Misc.Enumerations;
using Misc.Intellispec;
using RemoteClassLib;

namespace Lane_GUI
{
    /// <summary>Whether one alarm is raised now.</summary>
    public class AlarmState
    {
        public bool AlarmIsTriggered;
    }

    /// <summary>The raised state of the lane's alarms, as the alarm view reads it.</summary>
    public class LaneAlarmState
    {
        private readonly Lane_GUI_Alarms m_alarms;

        public LaneAlarmState(Lane_GUI_Alarms alarms)
        {
            m_alarms = alarms;
        }

        /// <summary>
        /// Lane alarms are stored under source index 0.
        /// </summary>
        public AlarmState GetStateForAlarm(LaneAlarmType alarm)
        {
            return new AlarmState { AlarmIsTriggered = m_alarms.IsTriggered(alarm, 0) };
        }

        /// <summary>
        /// The sensor index comes first here but second in IsTriggered.
        /// </summary>
        public AlarmState GetStateForAlarm(int ndxSensor, SensorAlarmType alarm)
        {
            return new AlarmState { AlarmIsTriggered = m_alarms.IsTriggered(alarm, ndxSensor) };
        }
    }

    /// <summary>
    /// The lane's alarms: each raised alarm of the lane, a sensor, a rejector or a machine part
    /// (by its source's index) with its trigger record, raised and cleared as its settings in the
    /// lane's alarm configuration say.
    /// </summary>
    public class Lane_GUI_Alarms
    {
        /// <summary>
        /// Triggered means raised now. Info keeps the times and count of the latest raising, and
        /// after a clear also who cleared it and when.
        /// </summary>
        private class Record
        {
            public bool Triggered;
            public AlarmCommands.AlarmTriggerInfo Info;
        }

        private static readonly object s_lock = new object();
        private static Lane_GUI_Alarms s_instance;

        /// <summary>
        /// Built on first use under s_lock, so every caller shares one instance.
        /// </summary>
        public static Lane_GUI_Alarms Instance()
        {
            lock (s_lock)
            {
                if (s_instance == null) s_instance = new Lane_GUI_Alarms();
                return s_instance;
            }
        }

        /// <summary>
        /// The key pairs the boxed alarm value with its source index. Boxed enums compare equal
        /// only when both type and value match, so the same number in different alarm enums stays
        /// separate. Access is guarded by locking this dictionary.
        /// </summary>
        private readonly Dictionary<Tuple<Enum, int>, Record> m_records = new Dictionary<Tuple<Enum, int>, Record>();
        /// <summary>
        /// Nesting depth of BeginUpdate and EndUpdate; while it is above zero, TimerUpdate holds
        /// back the system error log.
        /// </summary>
        private int m_updateDepth;
        /// <summary>
        /// Nesting count of SuspendLogSystemErrorAlarms; it holds back the log the same way.
        /// </summary>
        private int m_suspendLog;
        /// <summary>
        /// Set when Raise raises an enabled system error and cleared only by LogSystemErrorAlarms,
        /// so a held-back log is written on a later TimerUpdate.
        /// </summary>
        private bool m_systemErrorsChanged;

        private Lane_GUI_Alarms()
        {
            AlarmState = new LaneAlarmState(this);
        }

        public LaneAlarmState AlarmState { get; private set; }

        /// <summary>Bit n: rejector n+1 did not confirm a reject.</summary>
        public int MissedRejectConfirmNumber { get; set; }

        /// <summary>Bit n: reject confirm sensor n+1 jammed.</summary>
        public int BlockedRejectConfirmNumber { get; set; }

        public void MissedRejectConfirmNumberClear() { MissedRejectConfirmNumber = 0; }

        public void BlockedRejectConfirmNumberClear() { BlockedRejectConfirmNumber = 0; }

        /// <summary>The system starts: what was raised before is cleared.</summary>
        public void Start()
        {
            // Every raised alarm is cleared, with the system startup user recorded as clearing it.
            ClearAll(a => true, (UserID)AlarmCommands.AlarmUserSystemStartup);
        }

        public void Cleanup()
        {
            // Drops the records and their trigger details altogether, without telling the
            // notifier.
            lock (m_records) m_records.Clear();
        }

        /// <summary>
        /// Raises the statistics alarms whose checks in the real-time process tripped since the last look (the count
        /// of its trips changed), then logs the system errors raised since the last log.
        /// </summary>
        public void TimerUpdate()
        {
            int trips = AlarmCommands.Instance().GetAlarms().AlarmCount;
            // Any change in the real-time process's alarm count, up or down, starts a walk over
            // all statistics alarms. m_rtTrips starts at 0, so the first nonzero count does too.
            if (trips != m_rtTrips)
            {
                m_rtTrips = trips;
                RaiseTrippedStatisticsAlarms();
            }
            // The flag stays set while either counter is above zero, so the log is written on the
            // first TimerUpdate after both return to zero.
            if (m_systemErrorsChanged && m_suspendLog == 0 && m_updateDepth == 0)
                LogSystemErrorAlarms("Alarms Raised");
        }

        private int m_rtTrips;
        /// <summary>
        /// The last trigger time seen per alarm and source index, used by Tripped.
        /// </summary>
        private readonly Dictionary<Tuple<Enum, int>, long> m_rtLastTriggered = new Dictionary<Tuple<Enum, int>, long>();

        private void RaiseTrippedStatisticsAlarms()
        {
            LaneConfiguration config = LaneConfiguration.Instance();
            foreach (LaneAlarmType alarm in LaneAlarmTypeHelpers.GetProperAlarms().Where(a => a.IsStatisticsBased()))
                if (Tripped(alarm, 0)) RaiseLaneAlarms(LaneAlarmTypeHelpers.ConvertFrom(alarm));
            // Sensor and machine part indexes run from 0 to the configured count minus one; the
            // machine part index is cast to MPJoseIndex.
            for (int i = 0; i < config.NumberOfSensors; i++)
                foreach (SensorAlarmType alarm in SensorAlarmTypeHelpers.GetProperAlarms().Where(a => a.IsStatisticsBased()))
                    if (Tripped(alarm, i)) RaiseSensorAlarms(SensorAlarmTypeHelpers.ConvertFrom(alarm), i);
            for (int i = 0; i < config.NumberOfMachineParts; i++)
                foreach (MachinePartAlarmType alarm in MachinePartAlarmTypeHelpers.GetProperAlarms().Where(a => a.IsStatisticsBased()))
                    if (Tripped(alarm, i)) RaiseMachinePartAlarms(MachinePartAlarmTypeHelpers.ConvertFrom(alarm), (MPJoseIndex)i);
        }

        /// <summary>
        /// Whether the real-time process's record of the alarm was triggered later than at the last look (its count of
        /// triggers starts again with a statistics reset, so the first trips after it would not count more).
        /// </summary>
        private bool Tripped(Enum alarm, int index)
        {
            long last = AlarmCommands.Instance().GetAlarmTriggerInfo(SourceOf(alarm), Convert.ToInt32(alarm), index)._TimeLastTriggered;
            var key = Tuple.Create(alarm, index);
            long seen;
            // A key seen for the first time compares against 0, so any positive trigger time
            // counts as a trip. The new time is stored before comparing, so each trip counts once:
            // seen 100 and last 150 gives true, and the next look at 150 gives false.
            m_rtLastTriggered.TryGetValue(key, out seen);
            m_rtLastTriggered[key] = last;
            return last > seen;
        }

        public void BeginUpdate() { m_updateDepth++; }

        /// <summary>
        /// Extra EndUpdate calls never drive the depth below zero.
        /// </summary>
        public void EndUpdate() { if (m_updateDepth > 0) m_updateDepth--; }

        public void SuspendLogSystemErrorAlarms() { m_suspendLog++; }

        public void ResumeLogSystemErrorAlarms() { if (m_suspendLog > 0) m_suspendLog--; }

        /// <summary>Writes the raised system errors to the trace with the reason.</summary>
        public void LogSystemErrorAlarms(string reason)
        {
            // Cleared first. The trace line lists each raised system error as Describe gives it,
            // joined by commas, or none.
            m_systemErrorsChanged = false;
            string raised = string.Join(", ", Raised().Where(IsSystemError).Select(k => Describe(k)).ToArray());
            DebugOut.TraceLine("Lane_GUI_Alarms", "{0}: system errors raised: {1}", reason, raised.Length > 0 ? raised : "none");
        }

        private static AlarmSettings SettingsFor(Enum alarm, int index)
        {
            AlarmConfiguration config = LaneConfiguration.Instance().AlarmConfiguration;
            // The enum's type picks the configuration. Sensor, rejector and machine part alarms
            // use the index to find their source, while any other alarm reads the lane's settings
            // and ignores its index.
            if (alarm is SensorAlarmType) return config.GetSensorAlarmConfiguration(index).GetSettingsForAlarm(alarm);
            if (alarm is RejectorAlarmType) return config.GetRejectorAlarmConfiguration(index).GetSettingsForAlarm(alarm);
            if (alarm is MachinePartAlarmType) return config.GetMachinePartAlarmConfiguration((MPJoseIndex)index).GetSettingsForAlarm(alarm);
            return config.GetSettingsForAlarm(alarm);
        }

        private static AlarmSourceType SourceOf(Enum alarm)
        {
            if (alarm is SensorAlarmType) return AlarmSourceType.Sensor;
            if (alarm is RejectorAlarmType) return AlarmSourceType.Rejector;
            if (alarm is MachinePartAlarmType) return AlarmSourceType.MachinePart;
            // Any alarm type not matched above counts as a lane alarm.
            return AlarmSourceType.Lane;
        }

        private static bool HasAttribute<T>(Enum alarm) where T : Attribute
        {
            return AlarmAttributes.Get<T>(alarm) != null;
        }

        private static bool IsSystemError(Tuple<Enum, int> key)
        {
            return HasAttribute<IsSystemErrorAlarmAttribute>(key.Item1);
        }

        private static string Describe(Tuple<Enum, int> key)
        {
            string name = EnumGUITools.EnumGetItemDisplayName(key.Item1);
            // Lane alarms show just their name; others add the one-based source index, so sensor
            // index 0 gives name (1).
            return key.Item1 is LaneAlarmType ? name : string.Format("{0} ({1})", name, key.Item2 + 1);
        }

        private List<Tuple<Enum, int>> Raised()
        {
            // Copies the raised keys under the lock. Callers can then go through the list and call
            // Clear, which takes the lock and changes records, without enumerating the dictionary
            // while it changes.
            lock (m_records) return m_records.Where(r => r.Value.Triggered).Select(r => r.Key).ToList();
        }

        /// <summary>Counts the alarm's trigger; an enabled alarm is raised (the alarm views are told).</summary>
        private void Raise(Enum alarm, int index)
        {
            // Alarm values below zero are ignored.
            if (Convert.ToInt32(alarm) < 0) return;
            long now = DateTime.Now.ToFileTime();
            lock (m_records)
            {
                Record record;
                var key = Tuple.Create(alarm, index);
                if (!m_records.TryGetValue(key, out record)) m_records.Add(key, record = new Record());
                // A new raising starts when the alarm is not raised now: its first time is reset
                // and its count restarts. Raised at t1, t2 and t3 without a clear gives first t1,
                // last t3 and count 3.
                if (!record.Triggered)
                {
                    record.Info._TimeFirstTriggered = now;
                    record.Info._TimesTriggered = 0;
                }
                record.Info._TimeLastTriggered = now;
                record.Info._TimesTriggered++;
                // Raising a disabled alarm still updates its count and times but leaves it not
                // raised.
                record.Triggered = SettingsFor(alarm, index).AlarmEnable;
                if (record.Triggered && IsSystemError(key)) m_systemErrorsChanged = true;
            }
            // The notifier is told outside the lock, after every call that got past the value
            // check, whether the alarm is enabled or not.
            AlarmRaisedNotifier.Instance().TriggerNotifyAll();
        }

        private void Clear(Enum alarm, int index, UserID user)
        {
            lock (m_records)
            {
                Record record;
                // An alarm that is not raised now is left as it is, and the notifier is not told.
                if (!m_records.TryGetValue(Tuple.Create(alarm, index), out record) || !record.Triggered) return;
                record.Triggered = false;
                record.Info._TimeCleared = DateTime.Now.ToFileTime();
                record.Info._ClearedBy_userID = (int)user;
            }
            AlarmRaisedNotifier.Instance().TriggerNotifyAll();
        }

        private void ClearAll(Func<Tuple<Enum, int>, bool> which, UserID user)
        {
            // The filter runs on a snapshot of the raised keys.
            foreach (var key in Raised().Where(which))
                Clear(key.Item1, key.Item2, user);
        }

        public bool IsTriggered(Enum alarm, int index)
        {
            Record record;
            // An alarm that was never raised reads as not triggered.
            lock (m_records) return m_records.TryGetValue(Tuple.Create(alarm, index), out record) && record.Triggered;
        }

        public void RaiseLaneAlarms(LaneAlarmTypes alarms)
        {
            foreach (LaneAlarmType alarm in LaneAlarmTypeHelpers.ToList(alarms)) Raise(alarm, 0);
        }

        public void RaiseSensorAlarms(SensorAlarmTypes alarms, int ndxSensor)
        {
            foreach (SensorAlarmType alarm in SensorAlarmTypeHelpers.ToList(alarms)) Raise(alarm, ndxSensor);
        }

        public void RaiseRejectorAlarms(RejectorAlarmTypes alarms, int ndxRejector)
        {
            foreach (RejectorAlarmType alarm in RejectorAlarmTypeHelpers.ToList(alarms)) Raise(alarm, ndxRejector);
        }

        public void RaiseMachinePartAlarms(MachinePartAlarmTypes alarms, MPJoseIndex ndxMachinePart)
        {
            foreach (MachinePartAlarmType alarm in MachinePartAlarmTypeHelpers.ToList(alarms)) Raise(alarm, (int)ndxMachinePart);
        }

        public void RaiseAlarms(LaneAlarmTypes laneAlarms, SensorAlarmTypes[] sensorAlarms,
            RejectorAlarmTypes[] rejectorAlarms, MachinePartAlarmTypes[] machinePartAlarms)
        {
            RaiseLaneAlarms(laneAlarms);
            // The array position is the source index; for example, sensorAlarms[2] raises alarms
            // for sensor index 2.
            for (int i = 0; i < sensorAlarms.Length; i++) RaiseSensorAlarms(sensorAlarms[i], i);
            for (int i = 0; i < rejectorAlarms.Length; i++) RaiseRejectorAlarms(rejectorAlarms[i], i);
            for (int i = 0; i < machinePartAlarms.Length; i++) RaiseMachinePartAlarms(machinePartAlarms[i], (MPJoseIndex)i);
        }

        public void ClearLaneAlarm(LaneAlarmType alarm, UserID user) { Clear(alarm, 0, user); }

        public void ClearLaneAlarm(LaneAlarmType alarm, int user) { Clear(alarm, 0, (UserID)user); }

        public void ClearSensorAlarm(int ndxSensor, SensorAlarmType alarm, UserID user) { Clear(alarm, ndxSensor, user); }

        public void ClearLaneAlarms(LaneAlarmTypes alarms, UserID user)
        {
            foreach (LaneAlarmType alarm in LaneAlarmTypeHelpers.ToList(alarms)) Clear(alarm, 0, user);
        }

        public void ClearSensorAlarms(int ndxSensor, SensorAlarmTypes alarms, UserID user)
        {
            foreach (SensorAlarmType alarm in SensorAlarmTypeHelpers.ToList(alarms)) Clear(alarm, ndxSensor, user);
        }

        public void ClearRejectorAlarms(int ndxRejector, RejectorAlarmTypes alarms, UserID user)
        {
            foreach (RejectorAlarmType alarm in RejectorAlarmTypeHelpers.ToList(alarms)) Clear(alarm, ndxRejector, user);
        }

        public void ClearAllAlarms(UserID user)
        {
            ClearAll(k => true, user);
        }

        public void ClearStatisticBasedAlarms(UserID user)
        {
            // Statistics-based alarms are those carrying IsStatisticsBasedAlarmAttribute.
            ClearAll(k => HasAttribute<IsStatisticsBasedAlarmAttribute>(k.Item1), user);
        }

        /// <summary>A new part program: its statistics start over.</summary>
        public void ChangePart()
        {
            ClearStatisticBasedAlarms((UserID)AlarmCommands.AlarmUserPartProgramChange);
        }

        /// <summary>Clears the raised alarms of the sources named whose settings (those of the filter) changed.</summary>
        public void ClearChangedAlarms(AlarmConfiguration pristine, AlarmConfiguration pending, AlarmSourceTypes sources,
            AlarmSettings.Filter filter, UserID user)
        {
            // Only raised alarms of the named sources are checked, comparing each one's settings
            // in the two configurations through the filter.
            ClearAll(k => AlarmSourceTypeHelpers.HasAlarm(sources, SourceOf(k.Item1))
                && SettingsIn(pristine, k).SettingsDiffer(SettingsIn(pending, k), filter), user);
        }

        private static AlarmSettings SettingsIn(AlarmConfiguration config, Tuple<Enum, int> key)
        {
            Enum alarm = key.Item1;
            if (alarm is SensorAlarmType) return config.GetSensorAlarmConfiguration(key.Item2).GetSettingsForAlarm(alarm);
            if (alarm is RejectorAlarmType) return config.GetRejectorAlarmConfiguration(key.Item2).GetSettingsForAlarm(alarm);
            if (alarm is MachinePartAlarmType) return config.GetMachinePartAlarmConfiguration((MPJoseIndex)key.Item2).GetSettingsForAlarm(alarm);
            return config.GetSettingsForAlarm(alarm);
        }

        /// <summary>The configuration changed: raised alarms that are now disabled are cleared.</summary>
        public void ReConfigureAlarms(UserID user)
        {
            EnsureConsistency(user);
        }

        public void EnsureConsistency(UserID user)
        {
            // Reads the current lane configuration, so it clears the raised alarms whose settings
            // are now disabled.
            ClearAll(k => !SettingsFor(k.Item1, k.Item2).AlarmEnable, user);
        }

        public bool AlarmIsEnabled(LaneAlarmType alarm)
        {
            return SettingsFor(alarm, 0).AlarmEnable;
        }

        public bool AlarmIsEnabled(int ndxSensor, SensorAlarmType alarm)
        {
            return SettingsFor(alarm, ndxSensor).AlarmEnable;
        }

        public AlarmTriggerInfo2 GetAlarmTriggerDetails(LaneAlarmType alarm)
        {
            return AlarmTriggerInfo2.ConvertFrom(TriggerInfo(alarm, 0));
        }

        public AlarmTriggerInfo2 GetAlarmTriggerDetails(int ndxSensor, SensorAlarmType alarm)
        {
            return AlarmTriggerInfo2.ConvertFrom(TriggerInfo(alarm, ndxSensor));
        }

        private AlarmCommands.AlarmTriggerInfo TriggerInfo(Enum alarm, int index)
        {
            Record record;
            // An alarm that was never raised gives default trigger details.
            lock (m_records) return m_records.TryGetValue(Tuple.Create(alarm, index), out record) ? record.Info : new AlarmCommands.AlarmTriggerInfo();
        }

        /// <summary>An alarm is raised that is not only counted.</summary>
        public bool IsInAlarm
        {
            // Uses each raised alarm's current trigger mode: one raised alarm that is not
            // count-only is enough.
            get { return Raised().Any(k => SettingsFor(k.Item1, k.Item2).TriggerMode != AlarmSettings.eTriggerMode.eCountOnly); }
        }

        /// <summary>Alarms are raised, each only counted.</summary>
        public bool OnlyCountOnlyAlarmsRaised
        {
            // For example, two raised alarms that are both count-only give true, and no raised
            // alarm gives false.
            get { return Raised().Count > 0 && !IsInAlarm; }
        }

        /// <summary>The name of the raised alarm that was raised first ("" when none is).</summary>
        public string GetOldestAlarmMessage()
        {
            // Ordered by the first trigger time of the current raising; OrderBy is stable, so ties
            // keep the order Raised returned.
            var oldest = Raised().OrderBy(k => TriggerInfo(k.Item1, k.Item2)._TimeFirstTriggered).FirstOrDefault();
            return oldest == null ? "" : Describe(oldest);
        }
    }
}
