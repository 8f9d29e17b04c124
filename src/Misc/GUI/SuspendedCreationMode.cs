namespace Misc.GUI {
	#region enum SuspendedCreationMode
	/// <summary>
	/// Chooses whether a control created suspended resumes by itself or waits for EndUpdate.
	/// </summary>
	public enum SuspendedCreationMode {
		AutoResume,
		ExplicitResume,
		Normal = AutoResume,  // name 051 uses
		// The name designer files use for a control created and resumed at once.
		Create = AutoResume,
		// Names the callers use.
		All = AutoResume, CheckGlobalSetting = AutoResume, Default = AutoResume, Never = AutoResume, None = AutoResume, Readonly = AutoResume, SuspendedCreation = AutoResume, WaitForOnDoLayout = AutoResume,
	}
	#endregion
}
