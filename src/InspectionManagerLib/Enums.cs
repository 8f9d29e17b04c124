/*
 * Holds enumerations shared across the inspection manager, none of which carries logic. Only
 * CombinatorWarnings uses power-of-two values, so several of its warnings fit in one value.
 */
namespace InspectionManagerLib
{
  public enum CombinatorWarnings
  {
    None = 0,
    /// <summary>
    /// Values combine bitwise: InputIsAfter | HasTooFewInputs is 5, and a single warning is tested
    /// with a bitwise AND against the combined value.
    /// </summary>
    InputIsAfter = 1,
    InputDoesNotExist = 2,
    HasTooFewInputs = 4,
    HasTooManyInputs = 8,
    InputTypeMismatch = 16,
  }

  public enum EditorMode
  {
    Undefined_,
    SelectedOnly,
    SelectedAndDependents,
    EditTeach,
  }

  public enum EditorType
  {
    Undefined_,
    Template,
    User,
  }

  public enum FileNameMode
  {
    FileBaseName,
    FileFullName,
    FileFullPath,
  }

  /// <summary>
  /// The outcome of loading a part program file.
  /// </summary>
  public enum LoadState
  {
    Success,
    Loaded,
    Failed,
    FatalError,
  }

  public enum InEffect
  {
    Never,
    Always,
    OptionalCurrentlyActive,
    /// <summary>
    /// The aliases below share these values, so Inactive equals Never and the two optional aliases
    /// equal the two optional members.
    /// </summary>
    OptionalCurrentlyInactive,
      // Names the callers use.
      Inactive = Never, ActiveOptional = OptionalCurrentlyActive, InactiveOptional = OptionalCurrentlyInactive,
  }

  public enum InitializationType
  {
    EmptyList,
    FullList,
  }

  public enum PartProgramSave
  {
    Delayed,
    NotNeeded,
    Done,
    Failed,
    Discard,
    CancelSwitch,
  }

  public enum RetroSpecParameters
  {
    HasRetroSpecParameters,
    NoRetroSpecParameters,
  }

  enum SelectInImageT
  {
    None,
    CenterOffset,
    AngleOffset,
  }

  public enum UpdateMode
  {
    AtEnd,
    Defer,
  }

  public enum WhichImage
  {
    Camera,
    ROI,
  }
}
