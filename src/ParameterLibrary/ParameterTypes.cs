/*
 * Holds the fixed strings and small types that parameter classes share. Categories and ViewRoot
 * are string constants for titles, each beginning with @, and some titles appear in both classes
 * with the same text. The enums give option values, and the interfaces are contracts a parameter
 * can implement for enabled state, owner binding, logging adjusted limits, setting up limits,
 * staged serialization and buttons. None of these types hold state, and none require calls in a
 * set order.
 */
using Misc.Attributes;
using Misc.Serialization;
using InspectionManagerLib;

namespace ParameterLibrary
{
  /// <summary>
  /// Category titles for parameter grids; the leading @ is part of each string, so titles are
  /// matched with it.
  /// </summary>
  static class Categories
  {
    public const string ArcSegments = "@Arc Segments";
    public const string EdgeLocationSetup = "@Edge Location Setup";
    public const string InspectionSetup = "@Inspection Setup";
    public const string PolygonRegion = "@Polygon Region";
    public const string RectangleRegion = "@Rectangle Region";
    public const string RingRegion = "@Ring Region";
    public const string AdaptiveRegion = "@Adaptive Region";
    /// <summary>
    /// Same text as ViewRoot.CI_ContrastAnalysis. A title is only its string, so code that compares
    /// by value cannot tell which class a title came from.
    /// </summary>
    public const string CI_ContrastAnalysis = "@Contrast Analysis";
    public const string CenterlineSettings = "@Centerline Settings";
    /// <summary>
    /// Used for a parameter that is shown under its container's category instead of one of its own.
    /// </summary>
    public const string UsesContainerCategory = "@(This parameter does not use a category on its own)";
    public const string UNDEFINED = "@UNDEFINED";
  }

  /// <summary>
  /// With one member, GrayscaleAndColor is the only named value, and it is also the zero default of
  /// a field of this type.
  /// </summary>
  public enum TE_ApplyToData
  {
    GrayscaleAndColor,
  }

  /// <summary>
  /// Members are numbered in order, AlwaysFail as 0 and AlwaysPass as 1, so a zero-initialized
  /// field reads as AlwaysFail.
  /// </summary>
  public enum OverfillMode
  {
    AlwaysFail,
    AlwaysPass,
  }

  /// <summary>
  /// Circular is 0, so an unset field of this type reads as Circular, and LinearStriping is 1.
  /// </summary>
  public enum ExtractionTechnique
  {
    Circular,
    LinearStriping,
  }

  /// <summary>
  /// The stage argument lets serialization state be handled in several passes.
  /// </summary>
  interface IHandleStagedSerializationState
  {
    void HandleSerializationState(int stage, SerializationHandler.State state);
  }

  public interface IHasEnabled
  {
    /// <summary>
    /// Read-only here, so implementers decide how the flag is set.
    /// </summary>
    bool _Enabled { get; }
  }

  interface IHasInspectionOwner
  {
    /// <summary>
    /// Binds the implementer to the inspection it belongs to.
    /// </summary>
    void SetOwner(InspectionBase owner);
  }

  interface ILogAdjustedLimits
  {
    /// <summary>
    /// Takes the property name and the inspection, so a log entry can name both.
    /// </summary>
    void LogAdjustedLimits(string propertyName, InspectionBase inspection);
  }

  /// <summary>
  /// InitLimits adds any messages to the list passed by reference.
  /// </summary>
  interface IPARAtomWithLimits
  {
    void InitLimits(ref Logging.Log.LogEntryList msgs);
  }

  public interface IPARAtom_Button
  {
    /// <summary>
    /// Returns the caption text apart from the ButtonProperty that _Button exposes.
    /// </summary>
    string GetDisplayedButtonCaption();
    ButtonProperty _Button { get; }
  }

  /// <summary>
  /// The display names carry a leading backquote as part of the string.
  /// </summary>
  public enum NoDotResult
  {
    [EnumItemDisplayName("`Found Dot", new object[] { })]
    FoundDot,
    [EnumItemDisplayName("`No Dot", new object[] { })]
    FoundNoDot,
  }

  static class ViewRoot
  {
    public const string AdaptiveCorrectionSettings = "@Correction Settings";
    public const string AI_Settings = "@Setup";
    public const string AI_Orient1 = "@Orientation 1";
    public const string AI_Orient2 = "@Orientation 2";
    public const string CAI_Settings = "@Setup";
    public const string CAI_Orient1 = "@Neckring Angle";
    public const string CAI_Orient2 = "@Closure Angle";
    public const string Calibration = "@Calibration";
    public const string CenterOfMassSettings = "@Area Settings";
    public const string CenterlineDiagnostics = "@Diagnostics";
    public const string CenterlineRegionCommon = "@Search Settings";
    public const string CenterlineRegion1 = "@Region 1 Search Settings";
    public const string CenterlineRegion2 = "@Region 2 Search Settings";
    public const string CenterlineShapeCheck = "@Shape Check";
    public const string CenterlineMassCheck = "@Area Check";
    public const string CenterlineAngleOffet = "@Angle Check";
    public const string CenterlineEnhancedCenter = "@Enhance Center";
    public const string CI_ContrastAnalysis = "@Contrast Analysis";
    public const string CI_SegmentSettings = "@Segment Settings";
    public const string CI_AdvancedSettings = "@Advanced Settings";
    public const string DI_Settings = "@Setup";
    public const string DI_Measure1 = "@Extraction 1";
    public const string DI_Measure2 = "@Extraction 2";
    public const string DR_Settings = "@Settings";
    public const string DR_Region1 = "@Region 1";
    public const string DR_Region2 = "@Region 2";
    public const string FH_Reference = "@Reference";
    public const string FH_FillLevelTop = "@Fill Top";
    public const string FH_FillLevelBottom = "@Fill Bottom";
    public const string FH_EmptyFull = "@Empty / Full";
    public const string FH_Segmenting = "@Segmenting";
    public const string FinishSettings = "@Finish Settings";
    public const string FinishRegionCommon = "@Search Settings";
    public const string FinishCornerSettings = "@Corner Settings";
    public const string LR_PartSearch = "@Part Search";
    public const string LR_NeckringSearch = "@Neckring Search";
    public const string LE_Settings = "@Check Consistency";
    /// <summary>
    /// Same text as DR_Region1, just as LE_Region2 matches DR_Region2.
    /// </summary>
    public const string LE_Region1 = "@Region 1";
    public const string LE_Region2 = "@Region 2";
    public const string ME_Settings = "@Feature";
    public const string TemplateRegFilters = "@Filters";
    public const string TemplateRegTemplate = "@Template";
    public const string BMIDTemplate = "@BMID";
    public const string Distribution_DeltaE = "@Delta E";
    public const string Distribution_AutoLearn = "@Auto Learn";
    /// <summary>
    /// Same text as CenterlineDiagnostics.
    /// </summary>
    public const string Diagnostics = "@Diagnostics";
    /// <summary>
    /// Same text as Categories.EdgeLocationSetup.
    /// </summary>
    public const string EdgeLocationSetup = "@Edge Location Setup";
    public const string PowerSettings = "@Gamma Correction";
    public const string RejectLimits = "@Reject Limits";
    public const string TargetCircleSetup = "@Target Circle Setup";
  }
}
