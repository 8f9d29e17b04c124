/*
 * Holds a downsize-level setting as a simple serializable value that defaults to MAX50K, and uses
 * PARCOMPANION_TM_DownsizeLevel for its display metadata.
 */
using PSerialization;
using PSerialization.Attributes;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;

using Selmerix.Localization;
using SmartPropertyGridExtendedLib.Attributes;
using RemoteClassLib;
using InspectionManagerLib;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary {
  /// <summary>
  /// The setting is inheritable and serialized only when a PARGroup or InspectionBase contains it.
  /// </summary>
  [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
  [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
  public class PAR_TM_DownsizeLevel : PARAtomSimpleValue<PARCOMPANION_TM_DownsizeLevel, DownsizeLevel> {

    // =========== Overridden virtual methods: ==========================

    protected override bool ValueEquals(DownsizeLevel rhs) {
      // Equality is a direct == comparison of the stored value.
      return (_Value == rhs);
    }

    // =========== Publics: ==========================
    [PSerializable]
    [PSerializedAs("DownsizeLevel")]
    public DownsizeLevel _DownsizeLevel {
      // Serialized under the name "DownsizeLevel", and get and set pass straight through to
      // _Value.
      get { return _Value; }
      set { _Value = value; }
    }

    public PAR_TM_DownsizeLevel() {
      _Value = DownsizeLevel.MAX50K;
    }

    // For copying. //////////////////////////
    public PAR_TM_DownsizeLevel(PAR_TM_DownsizeLevel src)
      : base(src) {
    }
    ///////////////////////////////////////////

    static PAR_TM_DownsizeLevel() {
      // Hands this type to the library's static initialization once, before its first use.
      PARLibraryElement.initStatic(typeof(PAR_TM_DownsizeLevel));
    }

  }
}
