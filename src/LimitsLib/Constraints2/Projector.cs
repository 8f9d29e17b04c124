/*
 * Defines the abstract base that maps an unprojected value onto an allowed image and adds shared
 * copying, undo, state-saving and signature plumbing on top of what subclasses implement.
 * Subclasses supply projection, copying, undo text, save and restore, and signature elements
 * through abstract members. Explicit interface implementations wrap those members to add the save
 * guard, the whole-string undo range and the instance ID. Subclasses raise the image-change event
 * through OnProjectedImageIntervalChanged, and each instance takes a sequential ID from a static
 * counter when it is constructed.
 */
using System;

using Misc.Diagnostics;
using Misc.Undo;
using Misc.StateManagement;
using Misc.Math;
using Misc.Reflection;


namespace LimitsLib.Constraints2
{
    ///<summary>
    ///A Projector maps an unprojected value onto its image, a range of allowed values.
    ///Projectors can be used to define constraints.
    ///Projectors support copying, undo, state saving and state signatures.
    ///</summary>
    public abstract class Projector : Misc.StateManagement.ICanSaveState, StateManagement.IHasStateSignature, Misc.Diagnostics.IHasInstanceID, IValueRestorable
    {
        //==============================================================
        #region Events

        public event EventHandler _ImageChanged
        {
            // Synchronized on an instance accessor locks on this object, so concurrent add and
            // remove calls on one projector run one at a time.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add 
            { 
                _ImageChangedEvent += value; 
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove 
            { 
                _ImageChangedEvent -= value; 
            }
        }
        private event EventHandler _ImageChangedEvent;
        protected virtual void OnProjectedImageIntervalChanged(EventArgs args)
        {
            // With no subscribers nothing is called; otherwise every handler gets this projector
            // as sender and the caller's args unchanged.
            if (_ImageChangedEvent != null)
                _ImageChangedEvent(this, args);
        }
        #endregion //Events

        //==============================================================
        #region Copying and Supporting methods
        public static Projector CreateCopy(Projector src)
        {
            if (src == null)
                return null;

            // A null source yields null; otherwise the runtime type's override decides how deep
            // the copy goes.
            return src.CreateCopy();
        }

        //---------------------
        protected void ReportSave(Misc.StateManagement.SavedState state, string whoSaved, int baseCallLevel)
        {
        }
        protected void ReportRestore(Misc.StateManagement.SavedState state, string whoRestores, int baseCallLevel)
        {
        }
        #endregion //Copying and Supporting methods

        //==============================================================
        #region Behavior: Abstract Methods

        public abstract decimal GetProjectedValue(decimal unprojected);

        public abstract bool ImageEquals(Projector rhs);

        public abstract bool ImageContains(decimal val);

        public abstract Projector CreateCopy();

        /// <summary>
        /// Set the overall rounding of the projector's image.
        /// </summary>
        public abstract void SetOverallRounding(RoundingInfo? rounding_);
        #endregion //Behavior: Abstract Methods

        //==============================================================
        #region IValueRestorable Members

        string IValueRestorable.WriteValue()
        {
            return UndoSupport_WriteValue();
        }

        bool IValueRestorable.TryParseValue(string s)
        {
            // The whole string is handed over as the range 0 to Length, so the subclass sees
            // exactly the text WriteValue produced.
            bool success = UndoSupport_TryParseValueAndRestore(s, 0, s.Length);
            return success;
        }

        protected abstract string UndoSupport_WriteValue();

        protected abstract bool UndoSupport_TryParseValueAndRestore(string s, int ndxStart, int ndxEnd);
        #endregion //IValueRestorable Members


        //==============================================================
        #region ICanSaveState Members

        ///<summary>True while the state is being saved</summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool _InsideSaveState { get; private set; }

        protected abstract SavedState SaveState(SavedState.Mode mode, int baseCallLevel);

        protected abstract void RestoreState(SavedState state, int baseCallLevel);

        SavedState ICanSaveState.saveState(SavedState.Mode mode)
        {
            // A save that reaches this same instance again while it is still saving throws instead
            // of recursing.
            if (_InsideSaveState)
                throw new InvalidOperationException("Already saving state");

            _InsideSaveState = true;
            // The flag is cleared even if SaveState throws, so later saves on this instance still
            // work.
            try
            {
                // Nesting depth passed to the subclass starts at 0 at this entry point.
                return SaveState(mode, 0);
            }
            finally
            {
                // Clearing in finally keeps one failed save from blocking every later save of this
                // instance.
                _InsideSaveState = false;
            }
        }

        void ICanSaveState.restoreState(SavedState state)
        {
            RestoreState(state, 0);
        }

        #endregion //ICanSaveState Members

        //=================================================================
        #region IHasStateSignature Members

        protected abstract void AddSignature(int level, StateManagement.SignatureBuilder sigBuild);

        void StateManagement.IHasStateSignature.AddSignature(int level, StateManagement.SignatureBuilder sigBuild)
        {
            AddSignature(level, sigBuild);
            // The instance ID is appended after the subclass elements, so two projectors with
            // identical images still produce different signatures.
            sigBuild.addElement(level, "InstanceID", m_instanceID);
        }

        #endregion //IHasStateSignature Members

        //==============================================================
        #region Instance Tracking
#pragma warning disable 0414
        static int s_prevInstanceID = -1;
#pragma warning restore 0414
        /// <summary>
        /// The counter starts at -1, so the first projector gets ID 0, the next 1, and so on.
        /// </summary>
        static int nextInstanceID()
        {
            s_prevInstanceID = s_prevInstanceID + 1;
            return s_prevInstanceID;
        }
        /// <summary>
        /// This field initializer runs on every construction before any constructor body, so each
        /// instance holds its ID from the start and never changes it.
        /// </summary>
        readonly int m_instanceID = nextInstanceID();
        int IHasInstanceID.InstanceID
        {
            get { return m_instanceID; }
        }

        #endregion //Instance Tracking
    }//end class Projector


}//end namespace
