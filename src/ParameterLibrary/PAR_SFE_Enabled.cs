/*
 * Stores whether the smoothing filter is enabled as a bool paired with
 * PARCOMPANION_SmoothingFilterEnabled. The property, serialized as EnableSmoothingFilter, forwards
 * to the base _Value. Its attributes condition serialization and containment inheritance on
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
    [PSerializableIfContainedBy(typeof(PARGroup), new Type[1]
    {
      typeof (InspectionManagerLib.InspectionBase)
    })]
    [ContainmentInheritable(typeof (PARGroup), new Type[1]
    {
      typeof (InspectionManagerLib.InspectionBase)
    })]
  public class PAR_SFE_Enabled : PARAtomSimpleValue<PARCOMPANION_SmoothingFilterEnabled, bool>
  {

      // True only when rhs equals the stored flag.
      protected override bool ValueEquals(bool rhs)
      {
          return (_Value == rhs);
      }


      // The saved name EnableSmoothingFilter differs from both the class and property names.
      [PSerializedAs("EnableSmoothingFilter")]
      [PSerializable]
      public bool _SmoothingFilterEnabled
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

      // A new parameter starts disabled (false). Copies take the source's flag.
      public PAR_SFE_Enabled()
      {
          this._Value = false;
      }

      public PAR_SFE_Enabled(PAR_SFE_Enabled src) : base(src)
      {
      }

      // Calls initStatic with this type, once, before first use.
      static PAR_SFE_Enabled()
      {
            PARLibraryElement.initStatic(typeof(PAR_SFE_Enabled));
        }
    }
}
