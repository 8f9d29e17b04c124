namespace Misc.GUI {
	#region enum ControlSeparationMode
	/// <summary>
	/// Sets how a moved control behaves around other controls.
	/// </summary>
	public enum ControlSeparationMode {
		/// <summary>
		/// The control can be moved anywhere without consideration of other controls. This is the default mode.
		/// </summary>
		Free, 
		/// <summary>
		/// Controls will preferentially assume adjacent locations if possible. They will only separate from other controls if separation is necessary to avoid overlapping.
		/// </summary>
		Attract,
		/// <summary>
		/// Controls will not approach another control, closer than the .RepelThresholdDistance value
		/// </summary>
		Repel,
		/// <summary>
		/// The separators that Lane_GUI's chart menu bars name: a fixed gap (Gap_pix) before the control, the control keeping its height.
		/// </summary>
		MatchHeight,
		MatchCenter,
		MinGap,
	}
	#endregion
}
