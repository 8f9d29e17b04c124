/*
 * Base for parameters whose value is bounded by a ParameterLimits pair: an absolute range taken
 * from a limits file and an application range kept inside it. Derived classes supply the default
 * bounds and the file name. MakeLimits combines these into limits, and
 * CreateMissingFieldsOrProperties fills them in only when they are absent. LogAdjustedLimits
 * reports when the file changed the range. The limits are serialized under the name AppsLimits.
 */
using System.ComponentModel;

using Logging;

using Selmerix.Localization;

using PSerialization.Attributes;
using Misc.Serialization;

using Misc.StateManagement;

using Misc.Copying;

using Misc.File;

using Misc.PropertyDescriptionCompanion;

using InspectionManagerLib.Limits;

namespace ParameterLibrary {
  public abstract class PARAtomWithLimits<TCompanion>: PARAtom2<TCompanion> , ILogAdjustedLimits, IPARAtomWithLimits where TCompanion: ParameterCompanionBase, ICopyable<TCompanion>, new () {

    #region ILogAdjustedLimits & BackingField
    /// <summary>
    /// Null until it is copied from a source, filled by CreateMissingFieldsOrProperties, or set by
    /// a derived InitLimits.
    /// </summary>
    ParameterLimits m_limits;
    protected abstract decimal _DefaultAbsoluteMin { get; }
    protected abstract decimal _DefaultAbsoluteMax { get; }
    protected abstract FileName _LimitsFileName { get; }
    public abstract void InitLimits ( ref Log.LogEntryList msgs );
    #endregion ILogAdjustedLimits & BackingField

    /// <summary>
    /// Unless a derived class overrides these, the application range starts equal to the absolute
    /// range.
    /// </summary>
    protected virtual decimal _DefaultAppsMin { get  { return _DefaultAbsoluteMin; } }
    protected virtual decimal _DefaultAppsMax { get { return _DefaultAbsoluteMax; } } 


    protected virtual bool _DefaultAllowAutoAdjustLimits { get { return true; } }

    [Browsable ( false)]
    [PSerializable]
    [PSerializedAs ( "AppsLimits")]
    protected ParameterLimits _Limits { get { return m_limits; } set { m_limits = value; } }


    protected PARAtomWithLimits()
      : base() {
    }


    protected PARAtomWithLimits (PARAtomWithLimits<TCompanion> src) 
      : base(src) {

      // Copied through the ParameterLimits copy constructor so that the copy and the source do not
      // share one limits object; a null source stays null.
      _Limits = (src._Limits == null) ? null : new ParameterLimits ( src._Limits );      
    }

    protected ParameterLimits MakeLimits () {
      decimal defaultAbsMin, defaultAbsMax;
      {
        defaultAbsMin = _DefaultAbsoluteMin;
        defaultAbsMax = _DefaultAbsoluteMax;
        bool allowAutoAdjustLimits = _DefaultAllowAutoAdjustLimits;
        // The defaults are passed by ref, so the call can replace them with values from the limits
        // file before the limits are built.
        var limits = ParameterLimits.ReadOrWriteDefault ( _LimitsFileName, ref defaultAbsMin, ref defaultAbsMax, ref allowAutoAdjustLimits ); // Don't bother adjusting minMsg and maxMsg because they are initialized in Init()    
        // Clamps the default application range into the absolute range. For example, a default
        // apps max of 100 with an absolute max of 80 from the file gives an apps max of 80, and an
        // apps min of 5 with an absolute min of 10 becomes 10.
        decimal appsMax = _DefaultAppsMax; if ( appsMax > limits._AbsoluteMax ) appsMax = limits._AbsoluteMax;
        decimal appsMin = _DefaultAppsMin; if ( appsMin < limits._AbsoluteMin ) appsMin = limits._AbsoluteMin;
        limits._AppsMax = appsMax; limits._AppsMin = appsMin;
        return limits;
      }
    }

    public override void CreateMissingFieldsOrProperties ( ) {
      // Only fills in missing limits, so limits already loaded by deserialization are kept.
      if ( _Limits == null ) _Limits = MakeLimits ();
      base.CreateMissingFieldsOrProperties ( );
    }

    #region ILogAdjustedLimits
    public virtual void LogAdjustedLimits ( string propertyName, InspectionManagerLib.InspectionBase inspection ) {
      // Reads _Limits directly, so it must already have been set; nothing is logged unless the
      // limits file adjusted the range.
      if ( _Limits._AdjustedByLimitsFile ) {
        Log.writeDiagnostic ( Msg.L ( "@Editable range of parameter '{0}' of inspection {1} has been changed.", propertyName, inspection ) );
        Log.writeDiagnostic ( Msg.L ( "@New range [absolute min .. (apps min .. apps max) .. absolute max]: {0}", _Limits ) );
      }
    }
    #endregion ILogAdjustedLimits

  }//End of class PARAtomWithLimits
}//End of namespace
