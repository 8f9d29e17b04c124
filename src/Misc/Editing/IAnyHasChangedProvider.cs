using Selmerix.Localization;

namespace Misc.Editing {
	#region interface IAnyHasChangedProvider
	/// <summary>
	/// Implemented by controls that manage dirty-state.
	/// </summary>
	public interface IAnyHasChangedProvider {
		/// <summary>
		/// Call setInitialState before the check, so there is a baseline to compare against.
		/// </summary>
		void setInitialState(IEditContext context);
		bool getIsCurrentStateDifferentFromInitialState(IEditContext context);
		/// <summary>
		/// The name shown for this control in the change log.
		/// </summary>
		LocalizableMsg getChangeLogDisplayName();
	}
	#endregion
}
