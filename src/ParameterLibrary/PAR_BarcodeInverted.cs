/*
 * Stores a boolean barcode setting serialized as BarcodeInverted and paired with
 * PARCOMPANION_BarcodeIverted through the generic base. The property forwards to the base _Value,
 * so serialization and ValueEquals act on one stored value. Its attributes tie serialization and
 * containment inheritance to PARGroup and InspectionBase.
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
  public class PAR_BarcodeInverted : PARAtomSimpleValue<PARCOMPANION_BarcodeIverted, bool>
  {

      // True only when rhs equals the stored bool.
      protected override bool ValueEquals(bool rhs)
      {
          return (_Value == rhs);
      }


      // The serialized name differs from the property name, so saved data uses BarcodeInverted.
      [PSerializedAs("BarcodeInverted")]
      [Category("@Inspection Setup")]
      [PSerializable]
      public bool _BarcodeInverted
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

      // Defaults to false for a new parameter. Copies keep the source value via base(src).
      public PAR_BarcodeInverted()
      {
          this._Value = false;
      }

      public PAR_BarcodeInverted(PAR_BarcodeInverted src) : base(src)
      {
      }

      // Registers the type with initStatic once, before the type is first used.
      static PAR_BarcodeInverted()
      {
            PARLibraryElement.initStatic(typeof(PAR_BarcodeInverted));
        }
    }
}
