/*
 * Declares a contract for adjusting apps min and max limits, and four RetroSpec limit modes.
 */
namespace ParameterLib
{
  public interface IExposeAppsLimits
  {
    bool AllowAdjustAppsLimits { get; }
    bool IsInAllowedRange(decimal appsMin, decimal appsMax);
    void SetAppsRange(decimal appsMin, decimal appsMax);
  }

  public enum RetroLimitsMode
  {
    Inclusive,
    Exclusive,
    AboveLimitGood,
    BelowLimitGood,
  }
}
