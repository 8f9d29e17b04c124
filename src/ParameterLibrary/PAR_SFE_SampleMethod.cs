/*
 * Stores the smoothing-filter sample method as a SampleMethod enum paired with
 * PARCOMPANION_SampleMethod, defaulting to Average. The serialized property forwards to the base
 * _Value. Unlike the inspection-level parameters, its attributes name SmoothingFilterEnhancement
 * as the containing type.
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
    /// <summary>
    /// Serialization is conditioned on a PARGroup contained by SmoothingFilterEnhancement, not by
    /// InspectionBase.
    /// </summary>
    [PSerializableIfContainedBy(typeof(PARGroup), new Type[1]
    {
      typeof (InspectionManagerLib.Enhancements.SmoothingFilterEnhancement)
    })]
    [ContainmentInheritable(typeof (PARGroup), new Type[1]
    {
      typeof (InspectionManagerLib.Enhancements.SmoothingFilterEnhancement)
    })]
  public class PAR_SFE_SampleMethod : PARAtomSimpleValue<PARCOMPANION_SampleMethod, RemoteClassLib.InspectionUpdateCommands.SampleMethod>
  {

      // Direct enum comparison; true only for the same member value.
      protected override bool ValueEquals(RemoteClassLib.InspectionUpdateCommands.SampleMethod  rhs)
      {
          return (_Value == rhs);
      }


      [PSerializedAs("SampleMethod")]
      [PSerializable]
      public RemoteClassLib.InspectionUpdateCommands.SampleMethod _SampleMethod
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

      // A fresh parameter starts at Average. Copies use base(src).
      public PAR_SFE_SampleMethod()
      {
          this._Value = RemoteClassLib.InspectionUpdateCommands.SampleMethod.Average;
      }

      public PAR_SFE_SampleMethod(PAR_SFE_SampleMethod src) : base(src)
      {
      }

      // Registers this type through initStatic, once per type, before first use.
      static PAR_SFE_SampleMethod()
      {
            PARLibraryElement.initStatic(typeof(PAR_SFE_SampleMethod));
        }
    }
}
