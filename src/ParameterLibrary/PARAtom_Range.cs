/*
 * Wraps a two-ended numeric range object as a parameter atom and exposes its ends as TNumericType.
 * It keeps the range's limits, change notifications and saved state in step with the atom. Derived
 * classes supply the storage through _InternalValue, and each path here that changes the range or
 * its limits ends by calling InternalValueModified. ReRegister moves the change-event subscription
 * to whatever object _InternalValue currently returns, so it runs after construction, after
 * copying and after deserialization. Saving and restoring are delegated to the range, and a
 * signature taken at save time is compared after a restore to detect and log a mismatch.
 */
using System;
using System.ComponentModel;
using LimitsLib.Constraints;
using StateManagement;
using Misc.Attributes;
using Misc.Copying;
using Misc.StateManagement;
using InspectionManagerLib.Limits;
using Misc.Math;
using RemoteClassLib;
using Logging;
using Misc.Text;
using static Misc.Text.Message;
using Selmerix.Localization;

namespace ParameterLibrary
{
    public abstract class PARAtom_Range<TCompanion, TNumericType> : PARAtomWithLimits<TCompanion>
        where TCompanion : ParameterCompanionBase, ICopyable<TCompanion>, new()
    {
        #region Support for PAR Value

        /// <summary>
        /// Backing range from the derived class; the accessors, limit and state members below
        /// dereference it without a null check, and only ReRegister tolerates null.
        /// </summary>
        abstract protected Range2 _InternalValue { get; set; }

        /// <summary>
        /// Hands the range object itself to the base class as the parameter's value.
        /// </summary>
        override protected object GetParamterObject()
        {
            return _InternalValue;
        }

        #endregion


        [Browsable(false)]
        [ShortHandProperty()]
        public TNumericType _Min
        {
            get
            {
                // Convert.ChangeType needs a TNumericType that Convert supports, such as int or
                // double; an unsupported type throws at run time.
                return (TNumericType)System.Convert.ChangeType(_InternalValue._PMin, typeof(TNumericType));
            }
            set
            {
                // Stores the new end as decimal in the range's minimum, then calls the
                // derived-class hook directly.
                _InternalValue._Min._Value = NumberType.ToDecimal(value);
                InternalValueModified();
            }
        }

        [ShortHandProperty()]
        [Browsable(false)]
        public TNumericType _Max
        {
            get
            {
                return (TNumericType)System.Convert.ChangeType(_InternalValue._PMax, typeof(TNumericType));
            }
            set
            {
                _InternalValue._Max._Value = NumberType.ToDecimal(value);
                InternalValueModified();
            }
        }

        /// <summary>
        /// Hook run after the range or its limits change; empty here, so derived classes override
        /// it to react.
        /// </summary>
        virtual protected void InternalValueModified() { }

        #region Value Changed Notification

        /// <summary>
        /// The range instance currently subscribed to, kept so the handler can be detached from it
        /// once _InternalValue returns a different object.
        /// </summary>
        private Range2 m_registeredInternalValue = null;
        private void ReRegister()
        {
            // Does nothing while _InternalValue is the instance already subscribed, so repeated
            // calls never attach the handler twice.
            if (!object.ReferenceEquals(m_registeredInternalValue, _InternalValue))
            {
                // Detaches from the old range first so it stops forwarding its changes to this
                // atom.
                if (m_registeredInternalValue != null)
                    m_registeredInternalValue._ProjectedValueChanged -= Event_ValueChanged;

                m_registeredInternalValue = _InternalValue;

                if (m_registeredInternalValue != null)
                    m_registeredInternalValue._ProjectedValueChanged += Event_ValueChanged;
            }
        }
        /// <summary>
        /// Forwards a change inside the range to this atom's own listeners, then to the
        /// derived-class hook.
        /// </summary>
        private void Event_ValueChanged(object sender, EventArgs e)
        {
            this.notify(this, EventArgs.Empty);
            InternalValueModified();
        }

        #endregion

        public PARAtom_Range()
        {
            // Subscribes to the range that _InternalValue returns at this point; a null result
            // leaves nothing subscribed until a later ReRegister.
            ReRegister();
        }

        public PARAtom_Range(PARAtom_Range<TCompanion, TNumericType> src)
            : base(src)
        {
            // Takes a copy of the source range through ICopyable instead of reusing the source
            // instance, then subscribes to the new object.
            this._InternalValue = ((ICopyable<Range2>)src._InternalValue).getCopy();
            ReRegister();
        }

        #region PARAtom Support

        override public void InitLimits(ref Logging.Log.LogEntryList msgs)
        {
            // Rebuilds the limits with MakeLimits and pushes them into the range so its bounds
            // follow them; msgs is not used here.
            this._Limits = MakeLimits();
            this._InternalValue.SetLimits(this._Limits);
            InternalValueModified();
        }


        #endregion

        #region Save/Restore State
        /// <summary>
        /// Signature of the range taken at the start of a save and compared with a fresh one in
        /// EndRestoreState.
        /// </summary>
        StateManagement.SignatureBuilder signatureSaved = new SignatureBuilder();

        protected override void BeginSaveState()
        {
            ((ICanSaveStateWithNotify)_InternalValue).BeginSave();

            // Cleared before adding so that only this save's entries take part in the later
            // comparison.
            this.signatureSaved.Clear();
            ((global::StateManagement.IHasStateSignature)this._InternalValue).AddSignature((int)SavedState.SavedStateType.Current, this.signatureSaved);

            base.BeginSaveState();
        }

        protected override void EndSaveState()
        {
            ((ICanSaveStateWithNotify)_InternalValue).EndSave();

            base.EndSaveState();
        }

        protected override void BeginRestoreState()
        {
            ((ICanSaveStateWithNotify)_InternalValue).BeginRestore();
            base.BeginRestoreState();

        }

        protected override void EndRestoreState()
        {
            ((ICanSaveStateWithNotify)_InternalValue).EndRestore();

            // Built the same way as in BeginSaveState so the two signatures are comparable.
            SignatureBuilder newSignature = new SignatureBuilder();
            ((global::StateManagement.IHasStateSignature)this._InternalValue).AddSignature((int)SavedState.SavedStateType.Current, newSignature);

            base.EndRestoreState();

            // A mismatch means the restored range differs from the state captured at save time;
            // the comparison goes to a file named from the type and current time, and an error
            // pointing at that file goes to the main log, but no exception is thrown, so the
            // restore still completes.
            if (false == SignatureBuilder.Equal(this.signatureSaved, newSignature))
            {
                string filename = string.Format("SignatureCompare_{0}-{1}.txt",
                    Misc.Reflection.Reflection.Name.get(this.GetType()), Misc.Text.TimeAndDate.writeNormal(DateTime.Now));
                filename = Misc.File.FileName.Condition_Encode(filename, '-');
                string filepath = string.Format(@"C:\Selmerix\Logs\{0}", filename);
                SignatureBuilder.ShowCompareToFile(3, this.signatureSaved,
                    newSignature, filepath, true);

                var msg1 = Msg.S(Str.Parameter_was_not_successfully_restored_Details_are_logged_.Dflt);

                Recorder msgs2 = new Recorder();
                msgs2.add(MsgType.Error, msg1);
                msgs2.add(Msg.L("@States before and after are not equal. The difference is logged to the file '{0}'."
                    , filepath));
                msgs2.writeToLog(ISpecLog.Main);
            }
        }

        override public SavedState saveState(SavedState.Mode mode)
        {
            // Returns only the range's state.
            return ((ICanSaveState)_InternalValue).saveState(mode);
        }

        override public void restoreState(SavedState state)
        {
            ((ICanSaveState)_InternalValue).restoreState(state);
        }
        #endregion


        protected override void HandleSerializationState_stage2(Misc.Serialization.SerializationHandler.State state)
        {
            // After deserialization the limits are made if none were read or otherwise finished,
            // then pushed into the range; before serialization the range's bounds are written back
            // into the limits so they are saved; the other two known stages do nothing and any
            // other value throws.
            switch (state)
            {
                case Misc.Serialization.SerializationHandler.State.PostDeserialization:
                    if (this._Limits == null)
                        this._Limits = MakeLimits();
                    else
                        this._Limits.OnPostDeserialization();

                    this._InternalValue.SetLimits(this._Limits);
                    InternalValueModified();

                    // The range object may have been replaced while deserializing, so the
                    // subscription is moved to the current instance.
                    ReRegister();
                    break;
                case Misc.Serialization.SerializationHandler.State.PreSerialization:
                    _InternalValue.ExtractLimits(this._Limits);
                    break;
                case Misc.Serialization.SerializationHandler.State.PreDeserialization:
                case Misc.Serialization.SerializationHandler.State.PreSerialization_copy:
                    break;
                default:
                    throw new Misc.Exceptions.IllegalDefaultCase(state);
            }
        }
    }
}
