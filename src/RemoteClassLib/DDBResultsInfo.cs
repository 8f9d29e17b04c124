/*
 * Carries one set of indicator results as public mutable fields, each starting at zero.
 */
using Misc;
using System.Windows.Forms;
using Misc.Math;


namespace RemoteClassLib
{
  public class DDBResultsInfo
  {

    public double _IndicatorValue = 0.0;
    public int _IndicatorIndex = 0;
    public int _FailedIndicatorsCount = 0;
    public double _InspectionSpecific1 = 0.0;
    public int _InspectionSpecific2 = 0;

  }

}
