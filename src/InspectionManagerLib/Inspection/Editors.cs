/*
 * Declares the contracts between inspections and their editing UI. An inspection category
 * registers its editors and can close the live ones, and each editor can be closed. A root editor
 * host reruns inspections, refreshes its display and picks inspections, colors, regions and image
 * positions through delegate callbacks. It also shows, hides and closes instructions.
 * EditorRefreshs values combine, so one UpdateEditor call can request several refresh kinds.
 */
using System.Drawing;
using System.Windows.Forms;
using Misc.GUI;
using PopupDialogLib;
using PropertyDescriptionCompanion;
using RegionOfInterestLib;
using RemoteClassLib;
using SmartPropertyGridExtendedLib;
using InspectionManagerLib.Regions;

namespace InspectionManagerLib.Inspection
{
  public interface IInspectionCategory : IGridRootObject, ICanGetViewRootTitle
  {
    InspectionBase Inspection { get; }
    void registerEditor(IInspectionEditor editor);
    void closeLiveEditors();
  }

  public interface IInspectionEditor : IUserDisplayable
  {
    void close();
  }

  public interface IInspectionRootEditor
  {
    InspectionResultsSet ReRunInspections();
    void RefreshAnyHasChangedState();
    void RefreshModifiedAppearance();
    void RefreshAllParameters();
    void RefreshAllStates();
    void UpdateEditor(EditorRefreshs refreshs);
    void SuspendRefreshs();
    void ResumeRefreshs();
    bool SaveImage(string FullPath);
    bool IsEditorActive();
    int GetRegionToDisplay();
    IInspectionResultsBase[] GetResultsFor(InspectionID[] inspectionIDs);
    void RefreshLayout();
    void BeginUpdate();
    void EndUpdate();
    /// <summary>
    /// filters is a params array, so callers may pass none, one or several ProviderCandidateFilter
    /// values; with none the method receives an empty array rather than null.
    /// </summary>
    void StartTreeInspectionSelect(InspectionBase.RootEditor.NotifyInspectionSelected InspectionChange, params ProviderCandidateFilter[] filters);
    void StopTreeInspectionSelect();
    /// <summary>
    /// providerIDs is also params, so a consumer can highlight any number of providers in one call.
    /// </summary>
    void ShowProviderInspectionNodes(bool highLight, InspectionID consumerID, params InspectionID[] providerIDs);
    Color ShowColorPickerDialog(Color originalColor, InspectionBase.RootEditor.NotifyColorPicked ColorPickerChanged);
    void SetupRegionChangedCallback(InspectionBase.RootEditor.NotifyRegionChanged RegionChanged);
    void SetupImagePositionSelected(bool Enabled, InspectionBase.RootEditor.NotifyImagePosition CenterOffsetChanged);
    void SetupImagePositionSelected2(bool Enabled, InspectionBase.RootEditor.NotifyImagePosition2 ImageOrROIClicked);
    FourPointRectangle GetDisplayRegion();
    void RequestImageAutoSave(string DefaultPath, bool Online, int Quantity, bool CenterImages, string DefaultRootName);
    void RequestDatasetLoad(string ImagePath);
    void RegisterRingRegionEditor(RingRegion Region, ImageBox ImageViewer, Size ImageDimensions, bool AllowResizing);
    void UnregisterRingRegionEditor();
    void RegisterPolygonRegionEditor(PolygonRegion Region, ImageBox ImageViewer, Size ImageDimensions);
    void UnregisterPolygonRegionEditor();
    void ShowInstructions(InstructionsDisplaySettings instructions);
    void HideInstructions();
    void CloseInstructions();
    /// <summary>
    /// This has the same signature as Control.FindForm, so a Control-derived implementer satisfies
    /// it with its inherited public method.
    /// </summary>
    Form FindForm();
  }

  /// <summary>
  /// What the inspection editor refreshes on UpdateEditor.
  /// </summary>
  [System.Flags]
  public enum EditorRefreshs
  {
    /// <summary>
    /// None requests no refresh; flags combine, for example Visibilities | Redraw is 33, and all
    /// six together give 63.
    /// </summary>
    None = 0,
    Visibilities = 1,
    EnabledStates = 2,
    Descriptions = 4,
    AnyHasChangedState = 8,
    ModifiedAppearance = 16,
    Redraw = 32,
  }

  public enum InstructionsResult
  {
    /// <summary>
    /// None is the zero value, so it is what a default InstructionsResult holds.
    /// </summary>
    None,
    Cancelled,
    Applied,
  }
}
