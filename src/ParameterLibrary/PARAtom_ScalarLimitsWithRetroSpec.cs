/*
 * Wraps a ScalarLimits2.WithRetroSpec, which the derived class holds through _InternalValue, and
 * exposes it as typed shorthand high, low, reject and warning values. Change events from the
 * wrapped value are forwarded as this parameter's own. The shared ParameterLimits are pushed into
 * the value on init and after deserialization, and pulled back out before serialization. Saving
 * and restoring state are delegated to the wrapped value. After a restore, the state signature
 * taken at the last save is compared with a fresh one, and an error plus a diff file are logged
 * when they differ.
 */
using System;
using System.ComponentModel;

using Logging;

using Selmerix.Localization;

using Misc.Reflection;

using InspectionManagerLib;
using InspectionManagerLib.Limits;

using Misc.Attributes;

using Misc.Copying;

using Misc.Serialization;

using PSerialization.Attributes;

using Misc.StateManagement;

using Misc.PropertyDescriptionCompanion;

namespace ParameterLibrary  {
  public abstract class PARAtom_ScalarLimitsWithRetroSpec<TCompanion, TNumeric>: PARAtomWithLimits<TCompanion> where TCompanion: ParameterCompanionBase, ICopyable<TCompanion>, new ()  {
    /// <summary>
    /// The instance currently subscribed to, kept so the handler can be removed from it when
    /// _InternalValue is replaced.
    /// </summary>
    InspectionManagerLib.Limits.ScalarLimits2.WithRetroSpec m_registeredInternalValue;

    protected abstract InspectionManagerLib.Limits.ScalarLimits2.WithRetroSpec _InternalValue { get; set; }

    protected override Object GetParamterObject () { return _InternalValue; } //For Validation

    protected override void OnWarningsOptionChanged(bool enabled) {
      ((Misc.Intellispec.INotifyWarningsOption)_InternalValue).Notify (enabled); //This will in turn Notify effectedLimits which is the appropriate response because _InternalValue's limits may have changed
    }

    #region ShorthandProperties
    /// <summary>
    /// Getters convert with Convert.ChangeType. When TNumeric is an integer type, a fractional
    /// decimal is rounded to the nearest integer with ties to even, so 2.5 becomes 2 and 3.5
    /// becomes 4. Setters convert the typed value back to decimal.
    /// </summary>
    [Browsable ( false)]
    [ShortHandProperty]
    public TNumeric _High {
      get { return (TNumeric)Convert.ChangeType ( _InternalValue._PMax, typeof ( TNumeric ) ); }
      set { _InternalValue._Max._Value = Misc.Math.NumberType.ToDecimal<TNumeric>(value); }
    }

    [ShortHandProperty]
    [Browsable ( false)]
    public TNumeric _Low {
      get { return (TNumeric)Convert.ChangeType ( _InternalValue._PMin, typeof ( TNumeric ) ); }
      set { _InternalValue._Min._Value = Misc.Math.NumberType.ToDecimal<TNumeric>(value); }
    }

    [Browsable ( false)]
    [ShortHandProperty]
    public TNumeric _Reject {
      get { return (TNumeric)Convert.ChangeType ( _InternalValue._Reject, typeof ( TNumeric ) ); }
      set { _InternalValue._Reject = Misc.Math.NumberType.ToDecimal<TNumeric>(value); }
    }

    [Browsable ( false)]
    [ShortHandProperty]
    public TNumeric _Warning {
      get { return (TNumeric)Convert.ChangeType ( _InternalValue._Warning, typeof ( TNumeric ) ); }
      set { _InternalValue._Warning = Misc.Math.NumberType.ToDecimal<TNumeric>(value); }
    }
    #endregion ShorthandProperties

    
    /// <summary>
    /// Filled by saveState and compared in EndRestoreState, so the check after a restore is only
    /// meaningful if saveState ran first.
    /// </summary>
    StateManagement.SignatureBuilder signatureSaved = new StateManagement.SignatureBuilder ( );

    protected PARAtom_ScalarLimitsWithRetroSpec()
      : base() {
      // ReRegister tolerates a null _InternalValue, in which case nothing is subscribed yet.
      ReRegister ();
    }

    protected PARAtom_ScalarLimitsWithRetroSpec (PARAtom_ScalarLimitsWithRetroSpec<TCompanion, TNumeric> src) 
      : base(src) {

      // The copy gets its own deep copy of the value and then subscribes to that new instance
      // rather than to the source's.
      _InternalValue = new InspectionManagerLib.Limits.ScalarLimits2.WithRetroSpec ( src._InternalValue);
      ReRegister ();
    }

    private void ReRegister () {
      // Compares by reference, so repeated calls with the same instance neither unsubscribe nor
      // subscribe twice.
      if ( !ReferenceEquals(m_registeredInternalValue,_InternalValue) ) {        
        if ( m_registeredInternalValue != null ) m_registeredInternalValue._ProjectedValueChanged -= Event_ValueChanged;
        m_registeredInternalValue = _InternalValue;
        if ( m_registeredInternalValue != null ) m_registeredInternalValue._ProjectedValueChanged += Event_ValueChanged;
      }      
    }

    /// <summary>
    /// Re-raises the value's change as a notification from this parameter, with empty arguments.
    /// </summary>
    private void Event_ValueChanged ( object sender, EventArgs e ) { 
      notify ( this, EventArgs.Empty );
      
    }

    #region ILogAdjustedLimits & BackingField
    /// <summary>
    /// Replaces any existing limits with fresh ones built from the defaults and the limits file,
    /// then applies them to the wrapped value.
    /// </summary>
    public override void InitLimits (ref Log.LogEntryList msgs ) {
      _Limits = MakeLimits ( );

      _InternalValue.SetLimits ( _Limits );
    }
    #endregion ILogAdjustedLimits & BackingField

    #region IUniopExtensions
    public override SavedState saveState ( SavedState.Mode mode ) {
      // Cleared first so the signature describes only the state being saved now.
      signatureSaved.Clear();
      ((global::StateManagement.IHasStateSignature)_InternalValue).AddSignature( 0, signatureSaved );
      return ((ICanSaveState)_InternalValue).saveState( mode );
    }

    public override void restoreState ( SavedState state ) {
      ((ICanSaveState)_InternalValue).restoreState( state );
    }
    #endregion
    #region CommandPattern
    /// <summary>
    /// The wrapped value is put into restore mode before the base class begins its own restore.
    /// </summary>
    protected override void BeginRestoreState () {
      ((ICanSaveStateWithNotify)_InternalValue).BeginRestore( );
      base.BeginRestoreState ( );
    }

    /// <summary>
    /// EndRestore runs before the new signature is taken, so the comparison sees the fully restored
    /// value.
    /// </summary>
    protected override void EndRestoreState () {
      ((ICanSaveStateWithNotify)_InternalValue).EndRestore( );
      StateManagement.SignatureBuilder sig2 = new StateManagement.SignatureBuilder ( );

      ((global::StateManagement.IHasStateSignature)_InternalValue).AddSignature(0, sig2 );

      base.EndRestoreState ( );

      if (!StateManagement.SignatureBuilder.Equal ( signatureSaved, sig2 ) ) {
        // The file name combines the parameter's type name with the current time, which keeps
        // separate mismatches in separate files.
        string file = "SignatureCompare_" + Misc.Reflection.Reflection.Name.get(this.GetType()) + "-" + Misc.Text.TimeAndDate.writeNormal ( DateTime.Now ) + ".txt";
        file = Misc.File.FileName.Condition_Encode( file, '-' );
        var filePath = @"C:\Selmerix\Logs\" + file;
        StateManagement.SignatureBuilder.ShowCompareToFile ( 3, signatureSaved, sig2,  filePath, true );

        // The error message and the path of the diff file are recorded together and written to the
        // main log.
        var mF = Msg.S ( Str.Parameter_was_not_successfully_restored_Details_are_logged_.Dflt );
        var recorder = new Misc.Text.Message.Recorder ( );
        recorder.add ( Misc.Text.MsgType.Error, mF );
        recorder.add ( Msg.L ( "@States before and after are not equal. The difference is logged to the file '{0}'.", filePath ) );
        recorder.writeToLog ( ISpecLog.Main );
      }
    }
    #endregion

    #region ISerializable

    /// <summary>
    /// On AFTER, the deserialized limits are finished, pushed into the wrapped value and
    /// resubscribed, since deserialization may have replaced the instance. On BEFORE, the value's
    /// current limits are copied into _Limits so the serialized AppsLimits match. DURING and NONE
    /// need nothing, and any other state throws.
    /// </summary>
    protected override void HandleSerializationState_stage2 ( SerializationHandler.State state ) {
      switch ( state ) {

        case SerializationHandler.State.AFTER:
          _Limits.OnPostDeserialization ( );
          _InternalValue.SetLimits ( _Limits );
          ReRegister ();
          break;
        case SerializationHandler.State.BEFORE:
          _InternalValue.ExtractLimits ( _Limits );
          break;

        case SerializationHandler.State.DURING:
        case SerializationHandler.State.NONE:
          break;
        default: throw new Misc.Exceptions.IllegalDefaultCase ( state );
      }
    }
    #endregion
  }//End of class PARAtom_ScalarLimitsWithRetroSpec
}//End of namespace ParameterLibrary
