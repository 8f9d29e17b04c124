/*
 * Keeps one PatternReportMode setting as a parameter atom, storing it in the base class's _Value
 * and exposing it as _ReportingMode, which is serialized under the name "ReportingMode".
 * Attributes make serialization and containment inheritance depend on PARGroup and InspectionBase
 * containers, and the static constructor hands this type to initStatic.
 */
using ParameterChangeLogging;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using Selmerix.Localization;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary
{
 //==============================================================================
 // PAR_PatternReportingMode
 //------------------------------------------------------------------------------
 /// <summary>
 /// This class represents a PatternReportMode specification.
 /// </summary>
 //------------------------------------------------------------------------------
 [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
 [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
 //------------------------------------------------------------------------------
 public class PAR_PatternReportingMode : PARAtomSimpleValue<PARCOMPANION_PatternReportingMode, PatternReportMode>
 {
  //============================================================
  #region read/write properties serialized by the base class
  [PSerializable]
        [PSerializedAs("ReportingMode")]
        public PatternReportMode _ReportingMode
        {
            // Both accessors forward to _Value, so the serialized property and the stored value
            // never diverge.
            get { return _Value; }
            set { _Value = value; }
        }
  #endregion read/write properties serialized by the base class
  //============================================================
  #region protected methods
  protected override bool ValueEquals(PatternReportMode rhs)
        {
            // Equality is == between the stored and the given PatternReportMode, with nothing
            // looser.
            return _Value == rhs;
        }
  #endregion protected methods
  //============================================================
  #region constructor
  public PAR_PatternReportingMode()
  {
            // Default-constructed parameters hold default(PatternReportMode); the copy constructor
            // makes no assignment and relies on the base class for the value.
            _Value = default(PatternReportMode);
  }
  //------------------------------------------------------------
  public PAR_PatternReportingMode(PAR_PatternReportingMode src)
            : base(src)
        {
        }
  #endregion constructor
  //============================================================
  #region LibrarianElement overrides
  static PAR_PatternReportingMode()
        {
            // Passes this class's own type, not the generic base type, to the shared setup; it
            // runs once before first use.
            initStatic(typeof(PAR_PatternReportingMode));
        }
  #endregion LibrarianElement overrides
  //============================================================
    }
}
