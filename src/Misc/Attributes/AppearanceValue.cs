using Misc.Attributes;

namespace Misc.Attributes {
	#region enum AppearanceValue
	/// <summary>
	/// A value for a standard entity appearance.
	/// 
	/// INTERNAL NOTICE: 
	/// - The first two colors MUST BE GoodResult and WarningResult - by earlier design choice!!
	/// </summary>
	public enum AppearanceValue {
		/// <summary>
		/// GoodResult and WarningResult must remain right after Default. Reordering changes their
		/// numeric values.
		/// </summary>
		Default,
		GoodResult,
		WarningResult,
		FailResult,
		UndefinedResult,
		RejectEnabled,
		RejectDisabled,
		RejectNotApplicable,
		OperationCompleted,
		OperationCancelled,
		OperationFailed,
		SensorDisabled,
		AlarmDisabled,
		AlarmCritical,
	}
	#endregion
}
