/*
 * An abstract parameter atom whose value is a tolerance interval with nominal, kept in the
 * abstract _InternalValue property. Saving and restoring state, the warnings option and the
 * parameter object are all forwarded to that value. The copy constructor rebuilds the value around
 * new projectors, chaining the apps range image onto the absolute range image. After
 * deserialization, _Limits builds a projector and pushes its min/max values into the value's
 * ranges; before serialization, it reads from the value.
 */
using Misc.Copying;
using Misc.Exceptions;
using Misc.StateManagement;
using Logging;
using InspectionManagerLib.Limits;
using Misc.Serialization;
using Misc.Intellispec;

namespace ParameterLibrary
{
  public abstract class PARAtom_ToleranceIntervalWithNominal2<TCompanion> : PARAtomWithLimits<TCompanion> where TCompanion : ToleranceIntervalWithNominal2_Companion, ICopyable<TCompanion>, new()
  {
    /// <summary>
    /// Abstract so that the subclass owns the storage; every override here goes through it, so it
    /// must be set before any of them runs.
    /// </summary>
    protected abstract ToleranceIntervalWithNominal2_WithRetroSpec _InternalValue { get; set; }


    #region IParameter Interface
    protected override object GetParamterObject()
    {
      return _InternalValue;
    }
    #endregion


    protected PARAtom_ToleranceIntervalWithNominal2() : base(){ }

    protected PARAtom_ToleranceIntervalWithNominal2(PARAtom_ToleranceIntervalWithNominal2<TCompanion> src)
      : base(src)
    {
      // _AppsRange._ImageInterval is projected to _AbsoluteRange._ImageInterval
      var _appsRange_image = new LimitsLib.Constraints2.IntervalProjector(new LimitsLib.Constraints2.Interval3(src._InternalValue._AppsRange._ImageInterval)); 
      var _absoluteRange_image = new LimitsLib.Constraints2.IntervalProjector(new LimitsLib.Constraints2.Interval3(src._InternalValue._AbsoluteRange._ImageInterval));
      // This chains the apps-range image projector to the absolute-range image projector, so the
      // apps image is projected onto the absolute image.
      _appsRange_image._ImageInterval._Projector = _absoluteRange_image;

      var _internalValue = new ToleranceIntervalWithNominal2_WithRetroSpec(src._InternalValue, _appsRange_image);
      _InternalValue = _internalValue;
    }


    #region PARAtomWithLimits Implementation
    public override void InitLimits(ref Logging.Log.LogEntryList msgs)
    {
      // Any earlier _Limits is replaced, and the new one takes its tolerance projector from the
      // current value.
      _Limits = MakeLimits();
      _Limits.UpdateToleranceProjector(_InternalValue);
    }
    #endregion PARAtomWithLimits Implementation


    #region ICanSaveState Interface
    public override SavedState saveState(SavedState.Mode mode)
    {
      return ((ICanSaveState)_InternalValue).saveState(mode);
    }

    public override void restoreState(SavedState state)
    {
      ((ICanSaveState)_InternalValue).restoreState(state);
    }
    #endregion ICanSaveState Interface


    protected override void OnWarningsOptionChanged(bool enabled)
    {
      ((INotifyWarningsOption)_InternalValue).Notify(enabled);
    }

    #region PARAtom Interface
    protected override void HandleSerializationState_stage2(SerializationHandler.State state)
    {
      switch (state)
      {
        // Any state other than the four handled below throws.
        default:
          throw new IllegalDefaultCase(state);

        case SerializationHandler.State.DESERALIZED:
          _Limits.OnPostDeserialization();

          // Deserialization constructs proper interval projector for the limits.
          LimitsLib.Constraints2.IntervalProjector projector = _Limits.MakeProjector(_InternalValue._NumericType);
          // The value receives the projector from the limits before its ranges are set from the
          // limits' absolute and apps min/max.
          _InternalValue.OnPostDeSerialization(projector);
          _InternalValue._AbsoluteRange.SetProjectedRange(_Limits._AbsoluteMin, _Limits._AbsoluteMax);
          _InternalValue._AppsRange.SetProjectedRange(_Limits._AppsMin, _Limits._AppsMax);
          break;

        case SerializationHandler.State.ABOUT_TO_SERIALIZE:
          _Limits.OnTolerancePreSerialization(_InternalValue);
          break;

        case SerializationHandler.State.SERIALIZED:
        // No work is needed after serialization or when there is no handler.
        case SerializationHandler.State.NOHANDLER:
          break;
      }// switch (state)
    }// HandleSerializationState_stage2()
    #endregion PARAtom Interface
  }
}
