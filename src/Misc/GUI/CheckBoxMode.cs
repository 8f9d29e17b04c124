namespace Misc.GUI {
	#region enum CheckBoxMode
	/// <summary>
	/// RadioButton makes the checkbox behave as part of an exclusive group.
	/// </summary>
	public enum CheckBoxMode {
		CheckBox,
		RadioButton,
		Transparent = CheckBox,  // name 051 uses
		// Names the callers use.
		Default = CheckBox, Square = CheckBox, Rounded = CheckBox,
	}
	#endregion
}
