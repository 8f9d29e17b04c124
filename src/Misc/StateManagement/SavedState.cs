using System;
using System.Collections.Generic;
using System.Linq;

namespace Misc.StateManagement
{
    /// <summary>Stores saved states for classes.</summary>
    /// <remarks>Difference between SavedStates and BGSaveState classes: The MultiDHExpr class needs a unified data 
    /// structure for saving state. Rather than using BGSaveState directly, we will use this, which serves the same 
    /// purpose plus some other bookkeeping. BGSaveState has "extra" data because this structure supports inheritance
    /// from other structures and has other dependency information needed for save/restore operations.</remarks>
    #region SavedState
    public abstract class SavedState : Diagnostics.IHasInstanceID
    {
        /// <summary>Which state a signature is taken of (033's range parameters sign the current one).</summary>
        public enum SavedStateType { Current }

        public enum Mode
        {
            /// <summary>Store/Restore only saves/restores the state of the object instance and does not affect 
            /// inherited or child states.</summary>
            SelfOnly = 0,
            /// <summary>Store/Restore also saves/restores the state of derived and inherited states.</summary>
            IncludeDependents = 1,
            Full = IncludeDependents
        }

        private readonly Mode m_mode;

        /// <summary>
        /// Shared instance with no state, no inherited state and no children. SelfOnly is valid
        /// here only because childStates is null.
        /// </summary>
        private static readonly SavedState<object> m_empty = new SavedState<object>(default(object), default(SavedState), default(IEnumerable<SavedState>), Mode.SelfOnly);

        /// <summary>A SavedState with no state, no inherited state, no child states, and can only perform save-self or restore-self operations.</summary>
        public static SavedState<object> Empty { get { return m_empty; } }

        /// <summary>The state which is inherited in this saved state.</summary>
        public SavedState _InheritedState { get { return m_inheritedState; } }
        private readonly SavedState m_inheritedState;

        /// <summary>The child states which are inherited in this saved state.</summary>
        /// <remarks>If this has a list, it is a duplicate copy of the one given to the constructor, to prevent external modification.</remarks>
        public List<SavedState> _ChildStates
        {
            // Returns a fresh copy on each call, so changes to the returned list never reach this
            // object; null means no children were given.
            get
            {
                if (m_childStates == null)
                {
                    return null;
                }
                else
                {
                    return new List<SavedState>(m_childStates); // duplicate to prevent external modification.
                }
            }
        }
        private readonly List<SavedState> m_childStates;

        /// <summary>The mode of restore operations.  Defaults to SelfOnly which is the quickest & simplest way to use save & restore</summary>
        public Mode _Mode { get { return m_mode; } }

        /// <summary>Creates a new SavedState object.</summary>
        /// <param name="childStates">The child states, if any, of this SavedState object.</param>
        /// <param name="mode">The type of algorithm to use for save-this/restore-this operations.</param>
        /// <remarks>When restore this is eventually called on this SavedState object with mode=IncludeDependents, this SavedState object will be supplied to the restore-inherited and restore-child functions.</remarks>
        protected SavedState(SavedState inheritedState, IEnumerable<SavedState> childStates, Mode mode)
        {
            // SelfOnly requires childStates to be null. Even an empty collection is rejected.
            if (mode == Mode.SelfOnly && childStates != null)
            {
                throw new System.InvalidOperationException(string.Format("A mode {0} can only be used without children.", mode));
            }

            // NOTE: childStates is a collection which must be duplicated to prevent external modification from affecting this object.
            if (childStates != null)
            {
                // Copying the collection means later changes to the caller's collection do not
                // affect this state.
                this.m_childStates = new List<SavedState>(childStates);
            }

            this.m_inheritedState = inheritedState;
            this.m_mode = mode;
        }

        #region Diagnostics.IHasInstanceID members

        /// <summary>
        /// Starts at -1 so the first instance gets ID 0. The counter is kept separately from Tag's,
        /// so IDs repeat across the two hierarchies.
        /// </summary>
        private static int s_prevID = -1;

        private static int nextID()
        {
            return s_prevID = s_prevID + 1;
        }

        /// <summary>
        /// The increment here is not interlocked, unlike Tag.getNextID.
        /// </summary>
        private readonly int m_instanceID = nextID();

        /// <summary>Automatically generated unique serial number of this instance.</summary>
        int Diagnostics.IHasInstanceID.InstanceID { get { return m_instanceID; } }

        #endregion Diagnostics.IHasInstanceID members
    }
    #endregion

    #region SavedState<T>
    /// <summary>Stores the state of a type T object for later restoring.  By using an abstract base class, this allows for SavedStates to save any type T objects while still representing a single unified data structure.</summary>
    /// <remarks>State stored in a state is stored by reference.  If your operations replace references to be saved, you will need to call deep copy on the object before saving so that the state is not modified in the future.</remarks>
    #region _Constructors
    public class SavedState<T> : SavedState
    {
        #region _InstanceState

        /// <summary>The instance state which has been saved.</summary>
        public T _InstanceState { get { return m_instanceState; } }
        /// <summary>
        /// Held by reference; changes made later to a mutable T show up in the saved state.
        /// </summary>
        private T m_instanceState;

        #endregion _InstanceState

        #region _Constructors

        /// <summary>Creates a new SavedState object.</summary>
        /// <param name="instanceState">The state of this instance which is being saved.</param>
        /// <param name="childStates">The child states, if any, of this SavedState object.</param>
        public SavedState(T instanceState, SavedState inheritedState, IEnumerable<SavedState> childStates, SavedState.Mode mode)
            : base(inheritedState, childStates, mode)
        {
            this.m_instanceState = instanceState;
        }

        /// <summary>The shorter form 033's parameters use: no inherited state, the value alone by default.</summary>
        public SavedState(T value, SavedState.Mode mode = SavedState.Mode.SelfOnly, IEnumerable<SavedState> children = null)
            : this(value, null, children, mode)
        {
        }
        #endregion _Constructors

    }
    #endregion _Constructors

    #endregion
}
