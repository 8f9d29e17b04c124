/*
 * Sets the suspended-creation mode and exposes BeginUpdate, EndUpdate and whether an EndUpdate is
 * still pending.
 */
namespace Misc.GUI {
	#region ICanCreateSuspended
	public interface ICanCreateSuspended {
		SuspendedCreationMode _CreateSuspended { get; set; }
		bool _CreateSuspended_EndUpdatePending { get; }
		void BeginUpdate();
		void EndUpdate();
	}
	#endregion
}
