/*
 * Stores a PerimeterType enum setting, defaulting to PERIMETERTYPE_EXTERNAL, paired with
 * PARCOMPANION_PerimeterType through the generic base. The property serialized as PerimeterType
 * reads and writes the base _Value directly. Attributes condition its serialization and
 * containment inheritance on PARGroup and InspectionBase.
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
   [ContainmentInheritable(typeof (PARGroup), new Type[1]
    {
      typeof (InspectionManagerLib.InspectionBase)
    })]
    [PSerializableIfContainedBy(typeof(PARGroup), new Type[1]
    {
      typeof (InspectionManagerLib.InspectionBase)
    })]
  public class PAR_PerimeterType : PARAtomSimpleValue<PARCOMPANION_PerimeterType, RemoteClassLib.InspectionUpdateCommands.PerimeterType>
  {

      // Compares enum values directly; true only when rhs is the stored member.
      protected override bool ValueEquals(RemoteClassLib.InspectionUpdateCommands.PerimeterType rhs)
      {
          return (_Value == rhs);
      }


      // Saved under PerimeterType and placed in the category given by the string below.
      [PSerializedAs("PerimeterType")]
      [Category("@UNDEFINED")]
      [PSerializable]
      public RemoteClassLib.InspectionUpdateCommands.PerimeterType _PerimeterType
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

      // The default applies only to this constructor; copies get their value through base(src).
      public PAR_PerimeterType()
      {
          this._Value = RemoteClassLib.InspectionUpdateCommands.PerimeterType.PERIMETERTYPE_EXTERNAL;
      }

      public PAR_PerimeterType(PAR_PerimeterType src) : base(src)
      {
      }

      // Registers the type with initStatic once, before the type is first used.
      static PAR_PerimeterType()
      {
            PARLibraryElement.initStatic(typeof(PAR_PerimeterType));
        }
    }
}
