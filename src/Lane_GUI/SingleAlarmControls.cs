using PopupDialogLib;

namespace Lane_GUI
{
	/// <summary>
	///  Store controls for a single alarm.
	/// </summary>
	class SingleAlarmControls
	{
		/// <summary>
		/// Pairs the indicator light for one alarm with its clear button.
		/// </summary>
		public LEDV2				LED;
		public PTransTextButtonV2	ClearButton;
	}
}
