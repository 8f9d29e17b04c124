/*
 * Stores which code-reader read method an inspection uses, as a CodeReaderReadMethod enum value
 * paired with PARCOMPANION_CodeReadMethod. Reads and writes of the serialized property go straight
 * to the base _Value. Its attributes make serialization and containment inheritance depend on
 * PARGroup and InspectionBase.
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

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof (PARGroup), new Type[1]
    {
      typeof (InspectionManagerLib.InspectionBase)
    })]
    [PSerializableIfContainedBy(typeof(PARGroup), new Type[1]
    {
      typeof (InspectionManagerLib.InspectionBase)
    })]
  public class PAR_CodeReadMethod : PARAtomSimpleValue<PARCOMPANION_CodeReadMethod, RemoteClassLib.InspectionUpdateCommands.CodeReaderReadMethod>
  {

      // Enum equality compares the underlying values, so two fields are equal only for the same
      // member value.
      protected override bool ValueEquals(RemoteClassLib.InspectionUpdateCommands.CodeReaderReadMethod rhs)
      {
          return (_Value == rhs);
      }


      // Saved under CodeReadMethod. Unlike the barcode flags, no Category attribute is given here.
      [PSerializedAs("CodeReadMethod")]
      [PSerializable]
      public RemoteClassLib.InspectionUpdateCommands.CodeReaderReadMethod _CodeReadMethod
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

      // A fresh parameter starts at CodeReadMethod_Scanner. The copy constructor takes the
      // source's value instead.
      public PAR_CodeReadMethod()
      {
          this._Value = RemoteClassLib.InspectionUpdateCommands.CodeReaderReadMethod.CodeReadMethod_Scanner;
      }

      public PAR_CodeReadMethod(PAR_CodeReadMethod src) : base(src)
      {
      }

      // Passes this type to initStatic, once per type, before first use.
      static PAR_CodeReadMethod()
      {
            PARLibraryElement.initStatic(typeof(PAR_CodeReadMethod));
        }
    }
}
