/*
 * Holds one BarcodeReportMode value as a parameter atom: the value lives in the base class's
 * _Value, and _ReportingMode exposes it for serialization under the name "ReportingMode". The
 * class attributes tie containment inheritance and conditional serialization to PARGroup and
 * InspectionBase containers, and the static constructor hands the type to initStatic for
 * class-wide setup.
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
 // PAR_BarcodeReportingMode
 //------------------------------------------------------------------------------
 /// <summary>
 /// This class represents a BarcodeReportMode specification.
 /// </summary>
 //------------------------------------------------------------------------------
 [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
 [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
 //------------------------------------------------------------------------------
    public class PAR_BarcodeReportingMode : PARAtomSimpleValue<PARCOMPANION_BarcodeReportingMode, BarcodeReportMode>
    {
  //============================================================
  #region read/write properties serialized by the base class
  [PSerializable]
        [PSerializedAs("ReportingMode")]
        public BarcodeReportMode _ReportingMode
        {
            // A pure pass-through to _Value, so setting the serialized property and setting the
            // value are the same operation.
            get { return _Value; }
            set { _Value = value; }
        }
  #endregion read/write properties serialized by the base class
  //============================================================
  #region protected methods
  protected override bool ValueEquals(BarcodeReportMode rhs)
        {
            // Decides equality with plain == against the stored value, with no tolerance.
            return _Value == rhs;
        }
  #endregion protected methods
  //============================================================
  #region constructor
  public PAR_BarcodeReportingMode()
  {
            // Starts a new parameter from the type's default value; the copy constructor skips
            // this and leaves the value to the base copy.
            _Value = default(BarcodeReportMode);
  }
  //------------------------------------------------------------
  public PAR_BarcodeReportingMode(PAR_BarcodeReportingMode src)
            : base(src)
        {
        }
  #endregion constructor
  //============================================================
  #region LibrarianElement overrides
  static PAR_BarcodeReportingMode()
        {
            // Runs once, before the type is first used, and passes this exact type to the shared
            // setup.
            initStatic(typeof(PAR_BarcodeReportingMode));
        }
  #endregion LibrarianElement overrides
  //============================================================
    }
}
