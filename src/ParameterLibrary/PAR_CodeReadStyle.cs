/*
 * Wraps a single CodeReaderReadStyle value as a parameter atom whose storage is the base class's
 * _Value, published for serialization as "CodeReadStyle" through _CodeReadStyle. Attributes make
 * serialization and containment inheritance depend on being inside a PARGroup or InspectionBase,
 * and the static constructor passes the type to initStatic.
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
 // PAR_CodeReadStyle
 //------------------------------------------------------------------------------
 /// <summary>
 /// This class represents a CodeReaderReadStyle specification.
 /// </summary>
 //------------------------------------------------------------------------------
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_CodeReadStyle : PARAtomSimpleValue<PARCOMPANION_CodeReadStyle, CodeReaderReadStyle>
    {
  //============================================================
  #region read/write properties serialized by the base class
  [PSerializable]
  [PSerializedAs("CodeReadStyle")]
        public CodeReaderReadStyle _CodeReadStyle
        {
            // Reads and writes go straight to _Value; this property itself does no validation or
            // change notification.
            get { return _Value; }
            set { _Value = value; }
        }
  #endregion read/write properties serialized by the base class
  //============================================================
  #region protected methods
  protected override bool ValueEquals(CodeReaderReadStyle rhs)
        {
            // Exact equality via == against the current value.
            return _Value == rhs;
        }
  #endregion protected methods
  //============================================================
  #region constructor
  public PAR_CodeReadStyle()
  {
            // A new parameter starts at default(CodeReaderReadStyle); copies take their value from
            // the source through the base constructor.
            _Value = default(CodeReaderReadStyle);
  }
  //------------------------------------------------------------
  public PAR_CodeReadStyle(PAR_CodeReadStyle src)
            : base(src)
        {
        }
  #endregion constructor
  //============================================================
  #region LibrarianElement overrides
  static PAR_CodeReadStyle()
        {
            // The runtime executes this once, before the type is first used.
            initStatic(typeof(PAR_CodeReadStyle));
        }
  #endregion LibrarianElement overrides
  //============================================================
    }
}
