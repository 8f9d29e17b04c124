using System;
using System.Collections.Generic;
using Misc.Intellispec;

namespace Misc.Intellispec {
	/// <summary>
	/// This is for properties that were previously marked for "LoggedAlarmKind" so that they aren't logged 
	/// through the standard MsgHistory logging method
	/// </summary>
	public class IsSystemErrorAlarmAttribute : Attribute { public bool _HasIndividualSetting; }
	public class IsStatisticsBasedAlarmAttribute : Attribute { }

	/// <summary>
	/// This is a system-level alarm being tracked by the Logging Server
	/// </summary>
	public class LoggedAlarmKindAttribute : Attribute {
		public readonly Logging.StateParam.AlarmState.Kind _AlarmKind;

		/// <summary>
		/// Constructor for a logged alarm
		/// </summary>
		/// <param name="alarmKind">The kind of alarm this is</param>
		public LoggedAlarmKindAttribute( Logging.StateParam.AlarmState.Kind alarmKind ) {
			_AlarmKind = alarmKind;
		}
	}

	/// <summary>
	/// AlarmSourceTypes is a bit mask over AlarmSourceType values.
	/// </summary>
	public static class AlarmSourceTypeHelpers {
		public static Boolean HasAlarm( AlarmSourceTypes alarms, AlarmSourceType alarm ) {
			// Tests bit number (Int32)alarm. For example, alarm 3 checks mask 8. Shift counts wrap
			// modulo 32.
			var checkAlarm = (AlarmSourceTypes)( 1 << (Int32)alarm );
			return ( checkAlarm & alarms ) == checkAlarm;
		}
		public static AlarmSourceTypes ConvertFrom( AlarmSourceType alarm ) {
			// Sets bit (Int32)alarm, the bit HasAlarm tests. For example, alarm 3 gives mask 8.
			return (AlarmSourceTypes)( 1 << (Int32)alarm );
		}
		/// <summary>
		/// Lists every enum value that HasAlarm reports as set in the mask, in Enum.GetValues
		/// order.
		/// </summary>
		public static List<AlarmSourceType> ToList( AlarmSourceTypes alarms ) {
			var toReturn = new List<AlarmSourceType>();
			foreach( AlarmSourceType tmp in Enum.GetValues( typeof( AlarmSourceType ) ) ) {
				if( HasAlarm( alarms, tmp ) ) {
					toReturn.Add( tmp );
				}
			}
			return toReturn;
		}
	}
	public class AlarmSource {
		public AlarmSourceType Type;
		public Int32 Index;
	}

	/// <summary>An alarm source with its name and lane, as the alarm configuration lists them.</summary>
	public class AlarmSourceEx : AlarmSource {
		public String Name;
		public Int32 LaneID;
		public String Source { get { return Name; } }
		public AlarmSourceEx( AlarmSourceType type, String name, Int32 laneID, Int32 index ) {
			Type = type;
			Name = name;
			LaneID = laneID;
			Index = index;
		}
		public override String ToString() {
			return Name;
		}
		// The same source (type, lane and index), however often the alarm configuration lists it anew.
		public override bool Equals( object obj ) {
			AlarmSourceEx rhs = obj as AlarmSourceEx;
			return rhs != null && rhs.Type == Type && rhs.LaneID == LaneID && rhs.Index == Index;
		}
		public override int GetHashCode() {
			return ((int)Type << 24) ^ (LaneID << 16) ^ Index;
		}
		public static bool operator ==( AlarmSourceEx lhs, AlarmSourceEx rhs ) {
			return ReferenceEquals( lhs, null ) ? ReferenceEquals( rhs, null ) : lhs.Equals( rhs );
		}
		public static bool operator !=( AlarmSourceEx lhs, AlarmSourceEx rhs ) {
			return !(lhs == rhs);
		}
	}
}
