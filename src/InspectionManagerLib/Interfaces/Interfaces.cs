/*
 * Declares capability interfaces for inspections: applying auto-learned results per part program,
 * checking a decimal RetroSpec value, and selecting among several RetroSpec providers.
 */
using Misc.Intellispec;
using ParameterLib.RetroSpec;

namespace InspectionManagerLib.Interfaces
{
  public interface IAutoLearnableInspection
  {
    void ApplyAutoLearnedResults(PartProgramID partProgramID);
    void NotifyLearnedResultsSaved(PartProgramID partProgramID);
  }

  public interface ICanVerifyRetroSpecResult
  {
    bool IsValidValue(decimal retroSpecValue);
  }

  public interface IMultiRetroSpecParameterInspection
  {
    void Select(IRetroSpecProvider provider);
    int RetroSpecIDForSelected { get; }
    void NotifyRealTimeOfSelection();
    string SelectionString { get; }
  }
}
