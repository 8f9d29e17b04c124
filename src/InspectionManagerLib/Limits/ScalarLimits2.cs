/*
 * Holds a min/max pair of scalars on top of PriorityInterval and keeps them inside a two-level
 * IntervalProjector chain. SetLimits builds an interval from the Apps min/max, projects that
 * interval into the absolute min/max, and installs it as the image of this object's projector;
 * ExtractLimits reads the same four values back out of that chain. The trackbar overrides expose
 * only the AppsMin and AppsMax pins, which map to _Min and _Max. The nested WithRetroSpec class
 * views the pair as reject and warning limits. Which side is which, plus trackbar coloring,
 * barring, priority and pin locking, all follow its RetroLimitsMode, which both of its
 * constructors set.
 */
using System;

using Misc.Exceptions;
using Misc.TypeManipulation;

using ParameterLib;
using ParameterLib.RetroSpec;
using ParameterLibrary;
using Misc.Intellispec;
using LimitsLib.Constraints;
using Misc.GUI;

using LimitsLib.Constraints2;
using SmartPropertyGridExtendedLib;
using InspectionManagerLib.Interfaces;

namespace InspectionManagerLib.Limits
{
  /// <summary>
  /// Trackbar behaviour is fixed at this level: both pins are shown and used internally, the max
  /// pin may push the min pin, and max may not be set below min.
  /// </summary>
  public class ScalarLimits2 : PriorityInterval
  {
    private TrackBarPin m_selectedPin = TrackBarPin.NoPin;
    /// <summary>
    /// One barring object per instance, created with MaxMayNotBeLessThanMin and returned unchanged
    /// by _TrackbarBarringInfo.
    /// </summary>
    private readonly TrackbarPinBarringInfo m_trackbarPinBarringInfo = new TrackbarPinBarringInfo(TrackbarBarringMode.MaxMayNotBeLessThanMin);

    /// <summary>
    /// Starts with no priority side. Min and max are the defaults' _Low and _High in the given
    /// numeric type, and the projector comes from NewMaxIntervalProjector for that type; SetLimits
    /// later replaces that projector.
    /// </summary>
    public ScalarLimits2(
        Type numericType, 
        ParameterScalarLimitsDefaults defaults) : base(default(MinOrMax?),
          new Scalar(numericType, defaults._Low),
          new Scalar(numericType, defaults._High),
          IntervalProjector.NewMaxIntervalProjector(numericType))
    {
    }

    public ScalarLimits2(
      ScalarLimits2 src)
      : base(src)
    {
    }

    /// <summary>
    /// Typed view of the base _Projector: the cast throws if the projector is some other kind, and
    /// yields null when none is set.
    /// </summary>
    public IntervalProjector _Limits
    {
      get { return (IntervalProjector)_Projector; }
    }

    /// <summary>
    /// Requires a projector already in place, else AssertionFailedException. Builds the chain from
    /// the inside out: the Apps min/max become an interval whose own projector spans the absolute
    /// min/max, and that interval becomes the image of a new outer projector that replaces the old
    /// one. For example, absolute 0..100 with Apps 10..90 gives an outer projector over [10, 90],
    /// which is itself bounded by [0, 100].
    /// </summary>
    public virtual void SetLimits(ParameterLimits limits)
    {
      if(_Projector == null)
      {
        throw new AssertionFailedException("Property _Projector is null");
      }

      var appsMinScalar = new Scalar(_NumericType, limits._AppsMin);
      var appsMaxScalar = new Scalar(_NumericType, limits._AppsMax);

      var imageMinScalar = new Scalar(_NumericType, limits._AbsoluteMin);
      var imageMaxScalar = new Scalar(_NumericType, limits._AbsoluteMax);

      var imageInterval = new Interval3(appsMinScalar, appsMaxScalar);
      imageInterval._Projector = new IntervalProjector(imageMinScalar, imageMaxScalar);

      _Projector = new IntervalProjector(imageInterval);

      UpdatePriorityProjectors();
    }

    /// <summary>
    /// Inverse of SetLimits: the Apps values come from the outer projector's interval and the
    /// absolute values from that interval's own projector, so both casts assume the chain SetLimits
    /// builds. Only the projector bounds are written back; this object's own _Min and _Max are not
    /// copied into limits.
    /// </summary>
    public virtual void ExtractLimits(ParameterLimits limits)
    {
      var @this = (IntervalProjector)_Projector;
      var imageInterval = (IntervalProjector)@this._ImageInterval._Projector;

      limits._AbsoluteMin = (decimal)imageInterval._ImageInterval._Min;
      limits._AbsoluteMax = (decimal)imageInterval._ImageInterval._Max;
      limits._AppsMin = (decimal)@this._ImageInterval._Min;
      limits._AppsMax = (decimal)@this._ImageInterval._Max;
    }

    /// <summary>
    /// With warnings disabled the text is just the projected max, formatted for the numeric type
    /// and rounding; otherwise the base text is used.
    /// </summary>
    public override string ToString()
    {
      if(!WarningsOption._Enabled)
      {
        //Expected value is displayed 
        return Misc.Text.DefaultNumberFormatter._Instance.FormatDisplayString(GetProjectedMax(), _NumericType, _Rounding);
      }
      else
      {
        return base.ToString();
      }
    }

    /// <summary>
    /// Maps a pin to the scalar index used by GetScalar: AppsMin is 0 and AppsMax is 1. The value,
    /// target and transformed pins have no scalar here and raise ArgumentException; any other pin
    /// value raises IllegalDefaultCase.
    /// </summary>
    private int GetScalarIndex(Misc.GUI.TrackBarPin pin)
    {
      switch (pin)
      {
        case Misc.GUI.TrackBarPin.Value:
        case Misc.GUI.TrackBarPin.TargetValue:

        case Misc.GUI.TrackBarPin.TransformedMinLimit:
        case Misc.GUI.TrackBarPin.TransformedMaxLimit:

          throw new System.ArgumentException(string.Format("Cannot get index for pin {0}", pin));

        case Misc.GUI.TrackBarPin.AppsMin:
          return 0;
        case Misc.GUI.TrackBarPin.AppsMax:
          return 1;

        default:
          throw new IllegalDefaultCase(pin);
      }
    }

    /// <summary>
    /// Reports the projected min and max for the two Apps pins rather than the raw scalar values;
    /// other pins throw, following the same rule as GetScalarIndex.
    /// </summary>
    protected override decimal TrackbarGetValue(Misc.GUI.TrackBarPin pin)
    {
      switch (pin)
      {
        case Misc.GUI.TrackBarPin.Value:
        case Misc.GUI.TrackBarPin.TargetValue:

        case Misc.GUI.TrackBarPin.TransformedMinLimit:
        case Misc.GUI.TrackBarPin.TransformedMaxLimit:

          throw new System.ArgumentException(string.Format("Cannot get value for pin {0}", pin));

        case Misc.GUI.TrackBarPin.AppsMin:
          return GetProjectedMin();

        case Misc.GUI.TrackBarPin.AppsMax:
          return GetProjectedMax();

        default:
          throw new IllegalDefaultCase(pin);
      }
    }

    /// <summary>
    /// Writes the raw _Value of _Min or _Max. Because TrackbarGetValue reads projected values, the
    /// value read back can differ from the one written when projection moves it.
    /// </summary>
    protected override void TrackbarSetValue(Misc.GUI.TrackBarPin pin, decimal val)
    {
      switch (pin)
      {
        case Misc.GUI.TrackBarPin.Value:
        case Misc.GUI.TrackBarPin.TargetValue:

        case Misc.GUI.TrackBarPin.TransformedMinLimit:
        case Misc.GUI.TrackBarPin.TransformedMaxLimit:

          throw new System.ArgumentException(string.Format("Cannot get value for pin {0}", pin));

        case Misc.GUI.TrackBarPin.AppsMin:
          _Min._Value = val;
          break;

        case Misc.GUI.TrackBarPin.AppsMax:
          _Max._Value = val;
          break;

        default:
          throw new IllegalDefaultCase(pin);
      }
    }

    /// <summary>
    /// Builds the range for typing a value for a pin in three steps. It starts from _MinScalarValue
    /// and _MaxScalarValue, replaces them with the image range of the pin's scalar when that scalar
    /// has an IntervalProjector, then passes both ends through this interval's own projector if
    /// there is one. The outer projection comes last, so it has the final say; pins other than
    /// AppsMin and AppsMax throw from GetScalarIndex.
    /// </summary>
    protected override void Trackbar_GetDirectEntryRange(Misc.GUI.TrackBarPin pin, out decimal min, out decimal max)
    {
      var scalarIndex = GetScalarIndex(pin);
      var scalar = GetScalar(scalarIndex);

      var projector = scalar._Projector as LimitsLib.Constraints2.IntervalProjector;

      min = _MinScalarValue;
      max = _MaxScalarValue;

      if (projector != null)
      {
        projector.GetImageRange(out min, out max);
      }

      if (_Projector != null)
      {
        min = _Projector.GetProjectedValue(min);
        max = _Projector.GetProjectedValue(max);
      }
    }

    /// <summary>
    /// Trackbar bounds are the _PMin and _PMax of the Apps interval held by _Limits, so a projector
    /// must already be built, as by the constructor or SetLimits.
    /// </summary>
    protected override decimal GetTrackbarConstraintMin()
    {
      return _Limits._ImageInterval._PMin;
    }

    protected override decimal GetTrackbarConstraintMax()
    {
      return _Limits._ImageInterval._PMax;
    }

    /// <summary>
    /// The displayed and internal pin sets are both the min/max pair; WithRetroSpec narrows only
    /// the displayed set.
    /// </summary>
    protected override Misc.GUI.TrackbarPins _TrackbarDisplayedPins
    {
      get
      {
        return TrackbarPins.PinsForMinMax;
      }
    }

    protected override Misc.GUI.TrackbarPins _TrackbarInternalPins
    {
      get
      {
        return TrackbarPins.PinsForMinMax;
      }
    }

    /// <summary>
    /// Records the newly selected pin before letting the base handle the change.
    /// </summary>
    protected override void TrackbarOnSelectedPinChanged(Misc.GUI.TrackBarPin pin)
    {
      m_selectedPin = pin;

      base.TrackbarOnSelectedPinChanged(pin);
    }

    protected override Misc.GUI.TrackbarSymmetry _TrackbarPinMovementSymmetry
    {
      get
      {
        return TrackbarSymmetry.MaxCanPushMin;
      }
    }

    protected override Misc.GUI.TrackbarPinBarringInfo _TrackbarBarringInfo
    {
      get
      {
        return m_trackbarPinBarringInfo;
      }
    }

    /// <summary>
    /// Exposes the pair as retro spec reject and warning limits. In the reversed modes (Exclusive,
    /// AboveLimitGood), _Min is the reject limit and _Max the warning; in the other modes it is the
    /// other way round.
    /// </summary>
    public class WithRetroSpec : ScalarLimits2, 
      IRetroSpecGenericScalarLimitsProvider, 
      IHasNumericType,
      ICanVerifyRetroSpecResult, ParameterLib.IExposeAppsLimits, Misc.Intellispec.INotifyWarningsOption
    {
      /// <summary>
      /// Optional validity rule for retro spec values; when _IsRetroSpecValueValid is null,
      /// IsValidValue accepts any value of zero or more.
      /// </summary>
      public delegate bool ValidRetroSpecValue(decimal RetroSpecValue);

      public ValidRetroSpecValue _IsRetroSpecValueValid;

      private bool m_lockWarningsToErrors;
      /// <summary>
      /// UpdatePinMovementModes reads this virtual property, so a subclass override decides pin
      /// locking, while the interface property below reads and writes the field directly.
      /// </summary>
      protected virtual bool _LockWarningsToErrors
      {
        get { return m_lockWarningsToErrors; }
      }

      /// <summary>
      /// m_lockWarningsToErrors is copied before _RetroLimitMode is set, because that setter calls
      /// UpdatePinMovementModes, which then sees the copied lock flag.
      /// </summary>
      public WithRetroSpec(
          WithRetroSpec src)
          : base(src)
      {
        _IsRetroSpecValueValid = src._IsRetroSpecValueValid;
        AllowAdjustAppsLimits = src.AllowAdjustAppsLimits;
        m_lockWarningsToErrors = src.m_lockWarningsToErrors;
        _RetroLimitMode = src._RetroLimitMode;
      }

      /// <summary>
      /// Setting _RetroLimitMode here configures trackbar coloring, barring, priority and pin
      /// movement for the chosen mode.
      /// </summary>
      public WithRetroSpec(
          ParameterScalarLimitsDefaults defaults,
          RetroLimitsMode limitsMode,
          Type numericType)
          : base(numericType, defaults)
      {
        _RetroLimitMode = limitsMode;
      }

      /// <summary>
      /// Reject limit: _Min in the reversed modes, _Max otherwise, and the setter writes _Value on
      /// that same scalar. For example, in Exclusive mode, setting _Reject to 5 sets _Min to 5.
      /// </summary>
      [System.ComponentModel.Browsable(false)]
      public decimal _Reject
      {
        get
        {
          return _ReversedLimits ? _Min : _Max;
        }

        set
        {
          if (_ReversedLimits)
          {
            _Min._Value = value;
          }
          else
          {
            _Max._Value = value;
          }
        }
      }

      /// <summary>
      /// Warning limit: always the opposite scalar from _Reject, so in Inclusive mode _Warning is
      /// _Min and _Reject is _Max.
      /// </summary>
      [System.ComponentModel.Browsable(false)]
      public decimal _Warning
      {
        get
        {
          if (!_ReversedLimits)
          {
            return _Min._Value;
          }
          else
          {
            return _Max._Value;
          }
        }

        set
        {
          if (_ReversedLimits)
          {
            _Max._Value = value;
          }
          else
          {
            _Min._Value = value;
          }
        }
      }

      decimal IRetroSpecGenericScalarLimitsProvider.Reject
      {
        get
        {
          return _Reject;
        }

        set
        {
          _Reject = value;
        }
      }

      decimal IRetroSpecGenericScalarLimitsProvider.Warning
      {
        get
        {
          return _Warning;
        }

        set
        {
          _Warning = value;
        }
      }

      protected virtual void OnLockWarningsToErrorsChanged()
      {
        UpdatePinMovementModes();
      }

      bool IRetroSpecGenericScalarLimitsProvider._LockWarningsToErrors
      {
        get
        {
          return m_lockWarningsToErrors;
        }

        // OnLockWarningsToErrorsChanged runs only when the value actually changes, so assigning
        // the same value again recomputes nothing.
        set
        {
          bool changed = m_lockWarningsToErrors != value;

          m_lockWarningsToErrors = value;

          if (changed)
          {
            OnLockWarningsToErrorsChanged();
          }
        }
      }

      /// <summary>
      /// True only when the controller's Default is this very instance. The setter does nothing
      /// without a controller; assigning false never clears the default, and only true makes this
      /// instance the default.
      /// </summary>
      [ReadOnlyIfTrue]
      public bool IsDefault
      {
        get
        {
          return m_controller != null && object.ReferenceEquals(m_controller.Default, this);
        }

        set
        {
          if (m_controller == null) return;

          if (value && m_controller != null)
          {
            m_controller.Default = this;
          }
        }
      }
      int IRetroSpecProvider.RetroSpecProviderID { get; set; }

      RetroSpecParameterPresentation IRetroSpecProvider.Presentation
      {
        get { return RetroSpecParameterPresentation.Default; }
      }

      /// <summary>
      /// Stores the controller that IsDefault consults.
      /// </summary>
      void IRetroSpecProvider.setRetroSpecController(IRetroSpecController controller)
      {
        m_controller = controller;
      }

      private IRetroSpecController m_controller;

      /// <summary>
      /// When warnings are locked to errors, the mode picks which pin may not push its neighbour on
      /// either side. Inclusive and BelowLimitGood use MinNotAllowedToAfflictMax, while Exclusive
      /// and AboveLimitGood use MaxNotAllowedToAfflictMin. When not locked, both sides get None,
      /// and an unknown mode throws IllegalDefaultCase.
      /// </summary>
      private void UpdatePinMovementModes()
      {
        var qualifyingEdgeLimits = this as IHasTrackbarSupport;

        bool pinsAreFree = true;
        switch (_RetroLimitMode)
        {
          case RetroLimitsMode.Inclusive:
            if (_LockWarningsToErrors)
            {
              qualifyingEdgeLimits._PinsKeepingDistanceWhenPushedByLeftNeighbor = TrackbarPins.MinNotAllowedToAfflictMax;
              qualifyingEdgeLimits._PinsKeepingDistanceWhenPushedByRightNeighbor = TrackbarPins.MinNotAllowedToAfflictMax;

              pinsAreFree = false;
            }
            break;

          case RetroLimitsMode.Exclusive:
            if (_LockWarningsToErrors)
            {
              qualifyingEdgeLimits._PinsKeepingDistanceWhenPushedByLeftNeighbor = TrackbarPins.MaxNotAllowedToAfflictMin;
              qualifyingEdgeLimits._PinsKeepingDistanceWhenPushedByRightNeighbor = TrackbarPins.MaxNotAllowedToAfflictMin;

              pinsAreFree = false;
            }
            break;

          case RetroLimitsMode.AboveLimitGood:
            if (_LockWarningsToErrors)
            {
              qualifyingEdgeLimits._PinsKeepingDistanceWhenPushedByLeftNeighbor = TrackbarPins.MaxNotAllowedToAfflictMin;
              qualifyingEdgeLimits._PinsKeepingDistanceWhenPushedByRightNeighbor = TrackbarPins.MaxNotAllowedToAfflictMin;

              pinsAreFree = false;
            }
            break;

          case RetroLimitsMode.BelowLimitGood:
            if (_LockWarningsToErrors)
            {
              qualifyingEdgeLimits._PinsKeepingDistanceWhenPushedByLeftNeighbor = TrackbarPins.MinNotAllowedToAfflictMax;
              qualifyingEdgeLimits._PinsKeepingDistanceWhenPushedByRightNeighbor = TrackbarPins.MinNotAllowedToAfflictMax;

              pinsAreFree = false;
            }
            break;

          default:
            throw new IllegalDefaultCase(_RetroLimitMode);
        }

        if (pinsAreFree)
        {
          qualifyingEdgeLimits._PinsKeepingDistanceWhenPushedByLeftNeighbor = TrackbarPins.None;
          qualifyingEdgeLimits._PinsKeepingDistanceWhenPushedByRightNeighbor = TrackbarPins.None;
        }
      }

      private RetroLimitsMode m_limitsMode;

      [System.ComponentModel.Browsable(false)]
      public RetroLimitsMode _RetroLimitMode
      {
        get
        {
          return m_limitsMode;
        }

        // Each mode sets fence coloring, global barring mode, the imprinted pin and _Priority
        // together. In all four modes both the imprinted pin and the priority fall on the warning
        // scalar: Min for Inclusive and BelowLimitGood, Max for Exclusive and AboveLimitGood.
        set
        {
          m_limitsMode = value;

          var qualifyingEdgeLimits = this as IHasTrackbarSupport;

          switch (value)
          {
            case RetroLimitsMode.Inclusive:
              qualifyingEdgeLimits._FenceColoring = TrackbarFenceColoring.MinWarningMaxError;
              qualifyingEdgeLimits._BarringInfo.SetGlobalBarringMode(TrackbarBarringMode.MaxMayNotBeLessThanMin);
              qualifyingEdgeLimits._PinsImprintedWhenPushedByNeighbor = TrackbarPins.MinImprintedOntoNeighborWhenPushed;

              _Priority = MinOrMax.Min;

              break;
            case RetroLimitsMode.Exclusive:
              qualifyingEdgeLimits._FenceColoring = TrackbarFenceColoring.MinErrorMaxWarning;
              qualifyingEdgeLimits._BarringInfo.SetGlobalBarringMode(TrackbarBarringMode.MinMayNotBeGreaterThanMax);
              qualifyingEdgeLimits._PinsImprintedWhenPushedByNeighbor = TrackbarPins.MaxImprintedOntoNeighborWhenPushed;

              _Priority = MinOrMax.Max;

              break;
            case RetroLimitsMode.AboveLimitGood:
              qualifyingEdgeLimits._FenceColoring = TrackbarFenceColoring.MinErrorMaxGood;
              qualifyingEdgeLimits._BarringInfo.SetGlobalBarringMode(TrackbarBarringMode.MinMayNotBeGreaterThanOrEqualMax);
              qualifyingEdgeLimits._PinsImprintedWhenPushedByNeighbor = TrackbarPins.MaxImprintedOntoNeighborWhenPushed;

              _Priority = MinOrMax.Max;

              break;
            case RetroLimitsMode.BelowLimitGood:
              qualifyingEdgeLimits._FenceColoring = TrackbarFenceColoring.MinGoodMaxError;
              qualifyingEdgeLimits._BarringInfo.SetGlobalBarringMode(TrackbarBarringMode.MinMayNotBeGreaterThanMaxUnlessEqualMax);
              qualifyingEdgeLimits._PinsImprintedWhenPushedByNeighbor = TrackbarPins.MinImprintedOntoNeighborWhenPushed;

              _Priority = MinOrMax.Min;

              break;
            default:
              throw new IllegalDefaultCase(value);
          }

          // Pin movement depends on both the mode and the lock flag, so it is recomputed after
          // every mode change.
          UpdatePinMovementModes();
        }
      }

      /// <summary>
      /// Carried through SetLimits and ExtractLimits as the limits' _AllowAutoAdjust flag.
      /// </summary>
      [System.ComponentModel.Browsable(false)]
      public bool AllowAdjustAppsLimits
      {
        get;
        set;
      }

      private bool _ReversedLimits
      {
        get 
        {
          return _RetroLimitMode == RetroLimitsMode.AboveLimitGood 
            || _RetroLimitMode == RetroLimitsMode.Exclusive;
        }
      }

      /// <summary>
      /// The base call comes first and throws if no projector exists; in that case the flag is left
      /// unchanged.
      /// </summary>
      public override void SetLimits(ParameterLimits limits)
      {
        base.SetLimits(limits);

        AllowAdjustAppsLimits = limits._AllowAutoAdjust;
      }

      public override void ExtractLimits(ParameterLimits limits)
      {
        base.ExtractLimits(limits);

        limits._AllowAutoAdjust = AllowAdjustAppsLimits;
      }

      /// <summary>
      /// Checks that a proposed Apps range lies inside the current Apps interval of _Limits, bounds
      /// included. An inverted pair throws ArgumentException, while equal ends are allowed; with
      /// that interval at 10..90, (10, 90) passes and (5, 50) fails.
      /// </summary>
      bool ParameterLib.IExposeAppsLimits.IsInAllowedRange(decimal appsMin, decimal appsMax)
      {
        if (appsMin > appsMax)
        {
          var errorMsg = string.Format("Apps Min ({0}) > Apps Max ({1})", appsMin, appsMax);
          throw new ArgumentException(errorMsg);
        }

        return appsMin >= _Limits._ImageInterval._Min && appsMax <= _Limits._ImageInterval._Max;
      }

      /// <summary>
      /// Writes the Apps interval directly; no range check is done here.
      /// </summary>
      void ParameterLib.IExposeAppsLimits.SetAppsRange(decimal appsMin, decimal appsMax)
      {
        _Limits._ImageInterval.SetMinMaxValues(appsMin, appsMax);
      }

      /// <summary>
      /// ConstraintMin and ConstraintMax read and write single ends of that same Apps interval.
      /// </summary>
      decimal IBasicIntervalConstrained<decimal>.ConstraintMin
      {
        get
        {
          return _Limits._ImageInterval._Min._Value;
        }

        set
        {
          _Limits._ImageInterval._Min._Value = value;
        }
      }

      decimal IBasicIntervalConstrained<decimal>.ConstraintMax
      {
        get
        {
          return _Limits._ImageInterval._Max._Value;
        }

        set
        {
          _Limits._ImageInterval._Max._Value = value;
        }
      }

      /// <summary>
      /// With warnings disabled, only the reject pin is shown: Min in the reversed modes, Max
      /// otherwise, matching _Reject.
      /// </summary>
      protected override Misc.GUI.TrackbarPins _TrackbarDisplayedPins
      {
        get
        {
          if(WarningsOption._Enabled)
          {
            return base._TrackbarDisplayedPins;
          }

          if(_ReversedLimits)
          {
            return TrackbarPins.Min;
          }
          else
          {
            return TrackbarPins.Max;            
          }
        }
      }

      void INotifyWarningsOption.Notify(bool enabled)
      {
      }

      /// <summary>
      /// With warnings disabled, reversed modes show the projected min here, while the base shows
      /// the projected max, so the text always follows the reject side.
      /// </summary>
      public override string ToString()
      {
        if (!WarningsOption._Enabled && _ReversedLimits)
        {
          //Expected value is displayed 
          return Misc.Text.DefaultNumberFormatter._Instance.FormatDisplayString(GetProjectedMin(), _NumericType, _Rounding);
        }
        else
        {
          return base.ToString();
        }
      }

      /// <summary>
      /// Uses _IsRetroSpecValueValid when it is set; otherwise accepts zero and above, so -1 is
      /// rejected and 0 is accepted.
      /// </summary>
      public bool IsValidValue(decimal retroSpecValue)
      {
        bool valid = true;
        if(_IsRetroSpecValueValid != null)
        {
          valid = _IsRetroSpecValueValid(retroSpecValue);
        }
        else
        {
          valid = retroSpecValue >= 0;
        }

        return valid;
      }
    }
  }
}
