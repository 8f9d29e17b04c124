using System.Linq;
using Misc.Editing;
using Selmerix.Localization;
using Misc.StateManagement;


namespace ParameterLibrary
{
    /// <summary>
    /// Main Functionality: Provides functionality through two interfaces: IAnyHasChangedProvider (explained here) and ICheckCanRestore (back to ICheckCanRestore).
    ///     IAnyHasChangedProvider
    ///         This interface is used by the EditChangeLog subsystem of the application which allows the user to track the changes made to parameters.
    ///         However, it's also used by the code which generates the ChangeLog attribute that indicates whether or not a parameter has been modified since
    ///         it was read from disk.
    ///     
    ///     ICheckCanRestore
    ///         This interface has only one member, CanRestore, which is intended for a mechanism that will allow the user to open an inspection repository,
    ///         modify some parameters, then optionally restore the parameters to their initial state. This requires the two methods
    ///         saveState and restoreState.
    /// </summary>
    public abstract class PARAtom_HiddenResult : PARAtom, IAnyHasChangedProvider, ICheckCanRestore
    {
        #region IAnyHasChangedProvider

        /// <summary>
        /// For internal use only. Do not call.
        /// </summary>
        /// <remarks>
        /// Used to track whether or not the parameter has been modified since its last read from disk.
        /// </remarks>
        void IAnyHasChangedProvider.setInitialState(IEditContext context) { SetInitialState(); }

        /// <summary>
        /// Reports a change only when the subclass says the hidden result was updated; the edit
        /// context is not used.
        /// </summary>
        bool IAnyHasChangedProvider.getIsCurrentStateDifferentFromInitialState(IEditContext context)
        {         
            // The baseline is whatever SetInitialState recorded in the subclass.
            return GetHasUpdatedHiddenResult();
        }

        /// <summary>
        /// Subclasses compare the current hidden result against the state recorded by
        /// SetInitialState.
        /// </summary>
        protected abstract bool GetHasUpdatedHiddenResult();
        /// <summary>
        /// Called through setInitialState to record the baseline that GetHasUpdatedHiddenResult
        /// compares against.
        /// </summary>
        protected abstract void SetInitialState();

        /// <summary>
        /// The name shown for this entry in the change log.
        /// </summary>
        LocalizableMsg IAnyHasChangedProvider.getChangeLogDisplayName() {  return ChangeLogDisplayName; }

        protected abstract Selmerix.Localization.LocalizableMsg ChangeLogDisplayName { get; }

        #endregion // IAnyHasChangedProvider
        #region ICheckCanRestore

        /// <summary>
        /// For internal use only. Do not call.
        /// </summary>
        /// <remarks>
        /// The saveState && restoreState work together, along with CanRestore, to create a 'Reset To Input' functionality.
        /// </remarks>
        public override SavedState saveState(SavedState.Mode mode) { return SavedState.Empty; }

        /// <summary>
        /// For internal use only. Do not call.
        /// </summary>
        /// <remarks>
        /// The saveState && restoreState work together, along with CanRestore, to create a 'Reset To Input' functionality.
        /// </remarks>
        public override void restoreState(SavedState state) { }

        /// <summary>
        /// For internal use only. Do not call.
        /// </summary>
        bool ICheckCanRestore.CanRestore { get { return SupportsUndo; } }
 
        /// <summary>
        /// False by default, so CanRestore is false; saveState returns SavedState.Empty and
        /// restoreState does nothing unless a subclass overrides them.
        /// </summary>
        protected virtual bool SupportsUndo { get { return false; } }

        #endregion // ICheckCanRestore
    }
}//ns
