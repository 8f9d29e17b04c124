/*
 * Wraps a range value that subclasses supply through _InternalValue as a parameter with limits,
 * and exposes its minimum and maximum as TNumericType. ReRegister keeps this object subscribed to
 * the current range's _ProjectedValueChanged and forwards it through notify; it runs in both
 * constructors and after deserialization. Save and restore calls go to the range; a state
 * signature is taken when saving starts and compared with a fresh one after restoring, and a
 * mismatch is written to a comparison file and the main log. During serialization, limits are
 * attached to the range after reading and taken back out of it before writing.
 */
using System;
using System.ComponentModel;
using Misc;
using Misc.Attributes;
using Misc.Copying;
using Misc.Exceptions;
using Misc.StateManagement;
using Logging;
using Selmerix.Localization;
using InspectionManagerLib.Limits;
using Misc.Serialization;
using Misc.Text;
using static Misc.Text.Message;
using LimitsLib.Constraints2;
using PSerialization.Attributes;
using System.IO;
using Misc.Reflection;

namespace ParameterLibrary
{
    public abstract class PARAtom_RangeWithRetroSpec<TCompanion, TNumericType> : PARAtomWithLimits<TCompanion>
        where TCompanion : ParameterCompanionBase, ICopyable<TCompanion>, new()
    {
        #region PUBLIC PROPERTIES

        // ReSharper disable InconsistentNaming
        protected abstract Range2.WithRetroSpec _InternalValue { get; set; }


        protected override object GetParamterObject()
        {
            return _InternalValue;
        }

        [Browsable(false)]
        [ShortHandProperty]
        public TNumericType _Min
        {
            // Reads _PMin but writes through _Min._Value; the getter converts with
            // Convert.ChangeType, and the setter converts the value to decimal first.
            get { return (TNumericType) Convert.ChangeType(_InternalValue._PMin, typeof(TNumericType)); }
            set { _InternalValue._Min._Value = Misc.Math.NumberType.ToDecimal(value); }
        }

        [Browsable(false)]
        [ShortHandProperty]
        public TNumericType _Max
        {
            get { return (TNumericType)Convert.ChangeType(_InternalValue._PMax, typeof(TNumericType)); }
            set { _InternalValue._Max._Value = Misc.Math.NumberType.ToDecimal(value); }
        }
        /// <summary>
        /// Filled in BeginSaveState and compared against in EndRestoreState, so the comparison is
        /// always against the most recent save.
        /// </summary>
        StateManagement.SignatureBuilder signatureSaved = new StateManagement.SignatureBuilder();
        
        #endregion PUBLIC PROPERTIES

        /// <summary>
        /// Subscribes to whatever instance the subclass getter returns at this point; if that is
        /// null, nothing is subscribed until a later ReRegister call.
        /// </summary>
        public PARAtom_RangeWithRetroSpec()
        {
            ReRegister();
        }

        public PARAtom_RangeWithRetroSpec
        (PARAtom_RangeWithRetroSpec<TCompanion, TNumericType> src)
            : base(src)
        {
            // Copies the range through ICopyable<Range2> and casts the result back, so the copy
            // gets its own range and its own event subscription instead of sharing the source's.
            _InternalValue = (Range2.WithRetroSpec)((ICopyable<Range2>)src._InternalValue).getCopy();
            ReRegister();
        }

        #region WHO'S ON FIRST
        /// <summary>
        /// The instance this object is currently subscribed to; it is kept separately so the
        /// handler can be removed from the old range after _InternalValue is replaced.
        /// </summary>
        private Range2.WithRetroSpec m_registeredInternalValue;
        /// <summary>
        /// Does nothing when the same instance is still returned. Otherwise it unsubscribes from
        /// the old range before subscribing to the new one: if A is registered and the getter now
        /// returns B, A loses the handler and B gains it, so events are not raised twice.
        /// </summary>
        private void ReRegister()
        {
            if (!object.ReferenceEquals(m_registeredInternalValue, _InternalValue))
            {
                if (!object.ReferenceEquals(m_registeredInternalValue, null))
                {
                    m_registeredInternalValue._ProjectedValueChanged -= Event_ValueChanged;
                }
                m_registeredInternalValue = _InternalValue;
                if (!object.ReferenceEquals(m_registeredInternalValue, null))
                {
                    m_registeredInternalValue._ProjectedValueChanged += Event_ValueChanged;
                }
            }
        }

        /// <summary>
        /// Re-raises the range's change as this parameter's own notification, with this object as
        /// the sender.
        /// </summary>
        private void Event_ValueChanged(object sender, EventArgs e)
        {
            notify(this, EventArgs.Empty);
        }

        #endregion WHO'S ON FIRST


        /// <summary>
        /// Builds fresh limits every time and pushes them into the range, replacing any limits it
        /// held before.
        /// </summary>
        public override void InitLimits(ref Logging.Log.LogEntryList msgs)
        {
            _Limits = MakeLimits();
            _InternalValue.SetLimits(_Limits);
        }


        /// <summary>
        /// The range enters save mode before its signature is taken, and the base class is told
        /// last.
        /// </summary>
        protected override void BeginSaveState()
        {
            ((ICanSaveStateWithNotify)_InternalValue).BeginSave();
            signatureSaved.Clear();
            ((global::StateManagement.IHasStateSignature)_InternalValue).AddSignature(0, signatureSaved);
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
        /// <summary>
        /// The restored range's signature is taken before the base class finishes restoring, and
        /// the comparison is done afterwards.
        /// </summary>
        protected override void EndRestoreState()
        {
            ((ICanSaveStateWithNotify)_InternalValue).EndRestore();
            StateManagement.SignatureBuilder sigRestoredStudy = new StateManagement.SignatureBuilder();
            ((global::StateManagement.IHasStateSignature)_InternalValue).AddSignature(0, sigRestoredStudy);

            base.EndRestoreState();
            // On a mismatch, the file name is made from the type name and the current time, then
            // encoded before the comparison is written.
            if (!StateManagement.SignatureBuilder.Equal(signatureSaved, sigRestoredStudy))
            {
                string fileName = string.Format("SignatureCompare_{0}-{1}.txt",
                    Reflection.Name.get(GetType()), Misc.Text.TimeAndDate.writeNormal(DateTime.Now));
                fileName = Misc.File.FileName.Condition_Encode(fileName, '-');
                string pathname = @"C:\Selmerix\Logs\" + fileName;

                StateManagement.SignatureBuilder.ShowCompareToFile(3, signatureSaved, sigRestoredStudy,
                    pathname, true);

                MsgS msg1 =
                    Msg.S(
                        Str.
                            Parameter_was_not_successfully_restored_Details_are_logged_
                            .Dflt);
                Recorder msgRecorder = new Recorder();
                msgRecorder.add(MsgType.FOOTNOTE, msg1);
                msgRecorder.add(Msg.L(@"@States before and after are not equal. The difference is logged to the file '{0}'.", pathname));
                msgRecorder.writeToLog(ISpecLog.Main);


            }
        }

        public override SavedState saveState(SavedState.Mode mode)
        {
            return ((ICanSaveState)_InternalValue).saveState(mode);
        }
        public override void restoreState(SavedState state)
        {
            ((ICanSaveState)_InternalValue).restoreState(state);
        }
        /// <summary>
        /// READ_POST_APPEND creates limits when none were read and otherwise completes the
        /// deserialized ones. Either way it attaches them to the range and re-subscribes.
        /// WRITE_POST_TRUNCATE copies the range's limits back into _Limits. The two READ_PRE states
        /// do nothing, and any other state throws.
        /// </summary>
        protected override void HandleSerializationState_stage2(SerializationHandler.State state)
        {
            switch (state)
            {
                case SerializationHandler.State.READ_POST_APPEND:
                    {
                        if (ReferenceEquals(_Limits, null))
                        {
                            _Limits = MakeLimits();
                        }
                        else
                        {
                            _Limits.OnPostDeserialization();
                        }
                        _InternalValue.SetLimits(_Limits);
                        ReRegister();
                        break;
                    }
                case SerializationHandler.State.WRITE_POST_TRUNCATE:
                    {
                        _InternalValue.ExtractLimits(_Limits);
                        break;
                    }
                default:
                    throw new IllegalDefaultCase(state);
                case SerializationHandler.State.READ_PRE_ALTER:
                case SerializationHandler.State.READ_PRE_APPEND:
                    break;
            }
        }

        // ReSharper restore InconsistentNaming
    }
}
