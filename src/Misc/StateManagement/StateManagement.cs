/*
 * Interfaces for objects that save and restore snapshots of their state, optionally wrapped in
 * begin/end save and restore notifications. Related interfaces report whether a restore is
 * possible, or get and set a modified flag.
 */
namespace Misc.StateManagement
{
    public interface ICanSaveState
    {
        SavedState saveState(SavedState.Mode mode);
        void restoreState(SavedState state);
    }

    public interface ICanSaveStateWithNotify : ICanSaveState
    {
        void BeginSave();
        void EndSave();

        void BeginRestore();
        void EndRestore();
    }


    public interface ICheckCanRestore
    {
        bool CanRestore { get; }
    }

    public interface IHasModifiedState
    {
        bool IsModified { get; set; }
    }
}
