using System;
using System.ComponentModel;
using Misc.StateManagement;
using Logging;

namespace ParameterLibrary
{
    /// <summary>
    /// Base of every parameter (PAR_*): its defaults, its state for undo and its reaction to the
    /// warnings option. PARAtom2 adds the companion that describes it to the property grid.
    /// </summary>
    public abstract class PARAtom : PARLibraryElement, ICanSaveStateWithNotify
    {
        protected PARAtom() { }

        /// <summary>The inspection that holds the parameter; its camera size sets some limits.</summary>
        [Browsable(false)]
        public InspectionManagerLib.InspectionBase _Owner { get; set; }

        /// <summary>Raised when the parameter changes; its owner's callbacks listen to it.</summary>
        public event EventHandler Notify;

        /// <summary>The same event, under the name the inspections attach their handlers to.</summary>
        public event EventHandler Callback { add { Notify += value; } remove { Notify -= value; } }

        protected void notify(object sender, EventArgs e)
        {
            var handler = Notify;
            if (handler != null)
                handler(sender, e);
        }

        /// <summary>Sets the parameter's default values.</summary>
        public virtual void CreateDefaults(ref Log.LogEntryList msgs) { }

        /// <summary>Creates members that a loaded part program did not hold.</summary>
        public virtual void CreateMissingFieldsOrProperties() { }

        protected virtual void OnWarningsOptionChanged(bool enabled) { }

        protected virtual void BeginSaveState() { }
        protected virtual void EndSaveState() { }
        protected virtual void BeginRestoreState() { }
        protected virtual void EndRestoreState() { }

        public virtual SavedState saveState(SavedState.Mode mode) { return SavedState.Empty; }
        public virtual void restoreState(SavedState state) { }

        void ICanSaveStateWithNotify.BeginSave() { BeginSaveState(); }
        void ICanSaveStateWithNotify.EndSave() { EndSaveState(); }
        void ICanSaveStateWithNotify.BeginRestore() { BeginRestoreState(); }
        void ICanSaveStateWithNotify.EndRestore() { EndRestoreState(); }
    }
}
