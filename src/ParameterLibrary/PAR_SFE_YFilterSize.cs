/*
 * Stores the smoothing filter's Y size as a YFilterSize enum paired with PARCOMPANION_YFilterSize,
 * defaulting to FilterHeight_9. The property serialized as YFilterSize forwards to the base
 * _Value. It mirrors the X-size parameter, with SmoothingFilterEnhancement named as the containing
 * type in both attributes.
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
  public class PAR_SFE_YFilterSize : PARAtomSimpleValue<PARCOMPANION_YFilterSize,  RemoteClassLib.InspectionUpdateCommands.YFilterSize>
  {

      // True only when rhs is the stored YFilterSize member.
      protected override bool ValueEquals(RemoteClassLib.InspectionUpdateCommands.YFilterSize rhs)
      {
          return (_Value == rhs);
      }


      // Saved under YFilterSize; reads and writes go straight to _Value.
      [PSerializedAs("YFilterSize")]
      [PSerializable]
      public RemoteClassLib.InspectionUpdateCommands.YFilterSize _YFilterSize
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

      // A new parameter starts at FilterHeight_9. The copy constructor takes the source's value
      // through base(src).
      public PAR_SFE_YFilterSize()
      {
          this._Value = RemoteClassLib.InspectionUpdateCommands.YFilterSize.FilterHeight_9;
      }

      public PAR_SFE_YFilterSize(PAR_SFE_YFilterSize src) : base(src)
      {
      }

      // Calls initStatic with this type once per type, before the type is first used.
      static PAR_SFE_YFilterSize()
      {
            PARLibraryElement.initStatic(typeof(PAR_SFE_YFilterSize));
        }
    }
}
