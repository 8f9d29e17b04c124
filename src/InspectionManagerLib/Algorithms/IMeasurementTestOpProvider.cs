/*
 * Exposes an algorithm measurement test together with its settable upper and lower limits.
 */
using RemoteClassLib;

namespace InspectionManagerLib.Algorithms
{
  public interface IMeasurementTestOpProvider
  {
    InspectionUpdateCommands.AlgorithmMeasurementTest _Test { get; }
    double _UpperLimit { get; set; }
    double _LowerLimit { get; set; }
  }
}
