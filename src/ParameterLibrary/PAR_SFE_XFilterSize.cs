/*
 * Stores the smoothing filter's X size as an XFilterSize enum paired with
 * PARCOMPANION_XFilterSize, defaulting to FilterWidth_9. The serialized property forwards to the
 * base _Value. The attributes name SmoothingFilterEnhancement as the containing type for
 * serialization and containment inheritance.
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
using static RemoteClassLib.InspectionUpdateCommands;


namespace ParameterLibrary
{
    [ContainmentInheritable(typeof (PARGroup), new Type[1]
    {
      typeof (InspectionManagerLib.Enhancements.SmoothingFilterEnhancement)
    })]
    [PSerializableIfContainedBy(typeof(PARGroup), new Type[1]
    {
      typeof (InspectionManagerLib.Enhancements.SmoothingFilterEnhancement)
    })]
  public class PAR_SFE_XFilterSize : PARAtomSimpleValue<PARCOMPANION_XFilterSize, RemoteClassLib.InspectionUpdateCommands.XFilterSize>
  {

      // Direct enum comparison; equal only for the same member.
      protected override bool ValueEquals(RemoteClassLib.InspectionUpdateCommands.XFilterSize  rhs)
      {
          return (_Value == rhs);
      }


      // Saved under XFilterSize; the property only reads and writes _Value.
      [PSerializedAs("XFilterSize")]
      [PSerializable]
      public RemoteClassLib.InspectionUpdateCommands.XFilterSize _XFilterSize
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

      // A new parameter starts at FilterWidth_9. Copies keep the source's size.
      public PAR_SFE_XFilterSize()
      {
          this._Value = RemoteClassLib.InspectionUpdateCommands.XFilterSize.FilterWidth_9;
      }

      public PAR_SFE_XFilterSize(PAR_SFE_XFilterSize src) : base(src)
      {
      }

      // Registers this type with initStatic, once, before first use.
      static PAR_SFE_XFilterSize()
      {
            PARLibraryElement.initStatic(typeof(PAR_SFE_XFilterSize));
        }
    }
}
