/*
 * Stores a boolean barcode setting serialized as IgnoreNoCode and paired with
 * PARCOMPANION_BarcodeIgnoreNoCode through the generic base. The public property only forwards to
 * the base _Value, so the serialized value is the one ValueEquals compares. Its attributes make
 * serialization and containment inheritance conditional on PARGroup and InspectionBase.
 */
using Misc.Reflection;
using PSerialization.Attributes;
using Selmerix.Localization;
using System;
using ParameterLib;
using PSerialization;
using InspectionManagerLib;
using InspectionManagerLib.Enhancements;
using ParameterLibrary;
using SmartPropertyGridExtendedLib.Attributes;
using System.ComponentModel;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), new Type[1]
    {
      typeof (InspectionManagerLib.InspectionBase)
    })]
    [ContainmentInheritable(typeof (PARGroup), new Type[1]
    {
      typeof (InspectionManagerLib.InspectionBase)
    })]
  public class PAR_BarcodeIgnoreNoCode : PARAtomSimpleValue<PARCOMPANION_BarcodeIgnoreNoCode, bool>
  {

      // Plain bool comparison: true only when rhs matches the stored value.
      protected override bool ValueEquals(bool rhs)
      {
          return (_Value == rhs);
      }


      [PSerializedAs("IgnoreNoCode")]
      [Category("@Inspection Setup")]
      [PSerializable]
      public bool _IgnoreNoCode
      {
          get
          {
              return _Value;
          }
          set
          {
              _Value = value;
          }
      }

      // A new parameter starts as false. The copy constructor instead takes its value through
      // base(src).
      public PAR_BarcodeIgnoreNoCode()
      {
          this._Value = false;
      }

      public PAR_BarcodeIgnoreNoCode(PAR_BarcodeIgnoreNoCode src) : base(src)
      {
      }

      // Runs once per type before first use, registering this type by passing its own Type to
      // initStatic.
      static PAR_BarcodeIgnoreNoCode()
      {
            PARLibraryElement.initStatic(typeof(PAR_BarcodeIgnoreNoCode));
        }
    }
}
