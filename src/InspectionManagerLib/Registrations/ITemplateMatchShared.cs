/*
 * Exposes a seed ID getter and a shared template selection list.
 */
using ParameterLibrary;

namespace InspectionManagerLib.Registrations
{
  public interface ITemplateMatchShared
  {
    int GetSeedID();
    PAR_TemplateSelectionList _TemplateSelectionList { get; }
  }
}
