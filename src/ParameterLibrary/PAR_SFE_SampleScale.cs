/*
 * Stores the smoothing-filter sample scale as a SampleScale enum paired with
 * PARCOMPANION_SampleScale, defaulting to Sampling_1_1. The property serialized as SampleScale
 * forwards to the base _Value. The attributes name SmoothingFilterEnhancement as the containing
 * type for serialization and containment inheritance.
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
  public class PAR_SFE_SampleScale : PARAtomSimpleValue<PARCOMPANION_SampleScale, RemoteClassLib.InspectionUpdateCommands.SampleScale>
  {

      // True only when rhs is the same SampleScale member as the stored value.
      protected override bool ValueEquals(RemoteClassLib.InspectionUpdateCommands.SampleScale rhs)
      {
          return (_Value == rhs);
      }


      // Attribute order does not matter here; the property is saved under SampleScale.
      [PSerializable]
      [PSerializedAs("SampleScale")]
      public RemoteClassLib.InspectionUpdateCommands.SampleScale _SampleScale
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

      // A new parameter starts at Sampling_1_1. Copies take their value through base(src).
      public PAR_SFE_SampleScale()
      {
          this._Value =  RemoteClassLib.InspectionUpdateCommands.SampleScale.Sampling_1_1;
      }

      public PAR_SFE_SampleScale(PAR_SFE_SampleScale src) : base(src)
      {
      }

      // Passes this type to initStatic once, before the type is first used.
      static PAR_SFE_SampleScale()
      {
            PARLibraryElement.initStatic(typeof(PAR_SFE_SampleScale));
        }
    }
}
