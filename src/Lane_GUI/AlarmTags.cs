/*
 * Wraps each of four alarm enum types in a tag object whose _AlarmTypeObject returns the stored
 * value as a plain Enum, so code holding an AlarmTagBase reads the alarm kind without knowing its
 * enum type. Each subclass fixes its value in a readonly field set only by its constructor.
 */
using System;

using Misc.Intellispec;

namespace Lane_GUI
{
	abstract class AlarmTagBase
	{
		/// <summary>
		/// Returns the subclass's enum value boxed as Enum; callers can check its runtime type to
		/// recover the specific enum.
		/// </summary>
		public abstract Enum _AlarmTypeObject	{ get; }
	}

	class SensorAlarmTag : AlarmTagBase
	{
		public readonly SensorAlarmType _AlarmType;
		public override Enum _AlarmTypeObject	{ get  { return _AlarmType; }}

		public SensorAlarmTag(SensorAlarmType alarmType)
		{
			_AlarmType	= alarmType;
		}
	}

	class LaneAlarmTag : AlarmTagBase
	{
		public readonly LaneAlarmType _AlarmType;
		public override Enum _AlarmTypeObject	{ get  { return _AlarmType; }}

		public LaneAlarmTag(LaneAlarmType alarmType)
		{
			_AlarmType	= alarmType;
		}
	}

	class RejectorAlarmTag : AlarmTagBase
	{
		public readonly RejectorAlarmType _AlarmType;
		public override Enum _AlarmTypeObject	{ get  { return _AlarmType; }}

		public RejectorAlarmTag(RejectorAlarmType alarmType)
		{
			_AlarmType	= alarmType;
		}
	}

	class MachinePartAlarmTag : AlarmTagBase
	{
		public readonly MachinePartAlarmType _AlarmType;
		public override Enum _AlarmTypeObject	{ get  { return _AlarmType; }}

		public MachinePartAlarmTag(MachinePartAlarmType alarmType)
		{
			_AlarmType	= alarmType;
		}
	}
}
