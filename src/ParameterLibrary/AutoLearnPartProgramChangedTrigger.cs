/*
 * Holds two persisted settings for an auto-learn trigger: an on/off flag and the target it applies
 * to. Both are written through their PSerializedAs names and can also be snapshotted and restored
 * through ICanSaveState, where saveState and restoreState must agree on the child order.
 */
#region Using Directives

using System.Collections.Generic;
using InspectionManagerLib;
using Misc.StateManagement;
using PSerialization;
using PSerialization.Attributes;
using RemoteClassLib;

#endregion

namespace ParameterLibrary
{
    public class AutoLearnPartProgramChangedTrigger : ICanSaveState
    {
        #region Fields

        [PSerializable]
        [PSerializedAs("Enabled")]
        public bool _Enabled { get; set; }

        [PSerializable]
        [PSerializedAs("Target")]
        public AutoLearnTriggerTarget _Target { get; set; }
        #endregion

        #region Construction

        /// <summary>
        /// Defaults are disabled and applying to all teach volumes.
        /// </summary>
        public AutoLearnPartProgramChangedTrigger()
        {
            _Enabled = false;
            _Target = AutoLearnTriggerTarget.ApplyToAllTeachVolumes;
        }

        /// <summary>
        /// Both members are a bool and an enum, so assignment copies them fully and the new object
        /// shares nothing with src.
        /// </summary>
        public AutoLearnPartProgramChangedTrigger(AutoLearnPartProgramChangedTrigger src)
        {
            _Enabled = src._Enabled;
            _Target = src._Target;
        }

        #endregion

        #region ICanSaveState Members
        /// <summary>
        /// Writes Enabled first and then Target as child states; the outer state carries no
        /// instance value of its own. restoreState reads children by position, so any change to
        /// this order must be mirrored there.
        /// </summary>
        SavedState ICanSaveState.saveState(SavedState.Mode mode)
        {
            var cs = new List<SavedState>();

            cs.Add(new SavedState<bool>(_Enabled, null, null, mode));
            cs.Add(new SavedState<AutoLearnTriggerTarget>(_Target, null, null, mode));

            return new SavedState<AutoLearnPartProgramChangedTrigger>(null, null, cs, mode);
        }

        /// <summary>
        /// Expects at least two children in saveState's order; a shorter list or a child of another
        /// generic type makes the index or the cast throw.
        /// </summary>
        void ICanSaveState.restoreState(SavedState saved)
        {
            int childStateIndex = 0;
            _Enabled = ((SavedState<bool>) saved._ChildStates[childStateIndex++])._InstanceState;
            _Target = ((SavedState<AutoLearnTriggerTarget>) saved._ChildStates[childStateIndex++])._InstanceState;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Nothing to recreate, since there are no reference-typed members.
        /// </summary>
        public void CreateMissingFieldsOrProperties()
        {
        }

        /// <summary>
        /// Returns an empty string, so the object shows as blank text wherever ToString is used.
        /// </summary>
        public override string ToString()
        {
            return string.Empty;
        }
        #endregion
    }
}
