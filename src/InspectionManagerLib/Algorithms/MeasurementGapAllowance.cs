/*
 * Represents an integer interval whose bounds come from a Defaults object and which holds a
 * projector built from parameter limits. The constructor sets the bounds and the projector.
 * EnsureConstraint fills in a fallback projector when none is present. Verify checks that the
 * bounds are ordered. State saving, restoring and signature building all defer to the base class,
 * and the signature also records the projector.
 */
using System.Drawing.Design;
using InspectionManagerLib.Limits;
using LimitsLib.Constraints2;
using Misc.Exceptions;
using Misc.StateManagement;
using RemoteClassLib;

namespace InspectionManagerLib.Algorithms
  {
  public class MeasurementGapAllowance : IntervalProjectedInterval
    {
    #region Constructors & Factories

      #region Copy Constructor
    public MeasurementGapAllowance(MeasurementGapAllowance src) : base(src) { }
      #endregion

      #region Constructors
    /// <summary>
    /// Both bounds are built as int-typed scalars from the decimal defaults. The projector is made
    /// only after the base constructor has run.
    /// </summary>
    public MeasurementGapAllowance(Defaults defaults) : 
      base(new Scalar(typeof(int), defaults._Min), new Scalar(typeof(int), defaults._Max))
      {
      _Projector = defaults.MakeProjector(_NumericType);
      }
      #endregion // Constructors

    /// <summary>
    /// Replaces only a null projector, using limits from ParameterLimits.MakeGarbage. An existing
    /// projector is kept as it is.
    /// </summary>
    public void EnsureConstraint()
      {
      if (_Projector == null)
        {
        ParameterLimits pLimits = ParameterLimits.MakeGarbage();
        _Projector = pLimits.MakeProjector(_NumericType);
        }
      }
    #endregion // Constructors & Factories

    #region Debug

    #region Verification
    /// <summary>
    /// A code of -1 means the check passed. Code 0 marks a minimum above the maximum, so min 5 and
    /// max 3 throw with index 0, while equal bounds pass.
    /// </summary>
    public void Verify()
      {
      int verificationCode = -1;
      if (_Min._PValue > _Max._PValue) verificationCode = 0;

      if (verificationCode >= 0) throw new PostConditionFailed("Verification failed for index {0}", verificationCode);
      }
    #endregion // Verification

    #region State - save & restore

    /// <summary>
    /// Raises the call level by one before handing off, so the base sees this override as one level
    /// deeper.
    /// </summary>
    protected override SavedState SaveState(SavedState.Mode mode, int baseCallLevel)
      {
      return base.SaveState(mode, baseCallLevel + 1);
      }


    protected override void RestoreState(SavedState state, int baseCallLevel)
      {
      base.RestoreState(state, baseCallLevel + 1);
      }
    #endregion // State - save & restore

    #region Signature
    /// <summary>
    /// The projector is appended after all of the base class's signature elements.
    /// </summary>
    protected override void AddSignature(int level, StateManagement.SignatureBuilder sigBuild)
      {
      base.AddSignature(level, sigBuild);
      sigBuild.addElement(level, "_Projector", _Projector);
      }
    #endregion // Signature
    #endregion // Debug

    #region Defaults

    public class Defaults : ParameterLimits
      {
      #region Public data (Settings)
      public decimal _Min;
      public decimal _Max;
      #endregion // Public data (Settings)

      #region Constructors, Factories and Initialization
      private Defaults(ParameterLimits limits) : base(limits) { }
      public Defaults(Defaults src) : base(src)
        {
        _Min = src._Min;
        _Max = src._Max;
        }

      public static Defaults MakeGarbage()
        {
        // The range -22222 to 22222 has min below max, so a MeasurementGapAllowance built from
        // these defaults passes Verify.
        return new Defaults(ParameterLimits.MakeGarbage()) { _Min = -22222M, _Max = 22222M };
        }
      #endregion // Constructors, Factories and Initialization
      }
    #endregion // Defaults
    }
  }
