using System.Collections.Generic;
using LimitsLib.Constraints;
using Misc.TypeManipulation;

namespace ParameterLib.RetroSpec
{
  /// <summary>
  /// What of a RetroSpec parameter the chart hides.
  /// </summary>
  [System.Flags]
  public enum RetroSpecParameterHiding
  {
    None = 0,
    HideParameter = 1,
    HideLimitLine = 2,
  }

  /// <summary>
  /// How a bar of the RetroSpec chart is shown.
  /// </summary>
  public enum RetroBarStatus
  {
    Good,
    Error,
  }

  /// <summary>
  /// How a RetroSpec provider's parameter shows in the chart: what is hidden and the value
  /// range shown (double.NaN: from the values).
  /// </summary>
  public class RetroSpecParameterPresentation
  {
    public readonly RetroSpecParameterHiding Hiding;
    public readonly double DisplayMin;
    public readonly double DisplayMax;

    public static readonly RetroSpecParameterPresentation Default = new RetroSpecParameterPresentation(RetroSpecParameterHiding.None, double.NaN, double.NaN);

    public RetroSpecParameterPresentation(RetroSpecParameterHiding hiding, double displayMin, double displayMax)
    {
      Hiding = hiding;
      DisplayMin = displayMin;
      DisplayMax = displayMax;
    }
  }

  /// <summary>
  /// A parameter that supplies RetroSpec limits; its controller holds the default one.
  /// </summary>
  public interface IRetroSpecProvider
  {
    int RetroSpecProviderID { get; set; }
    RetroSpecParameterPresentation Presentation { get; }
    bool IsDefault { get; set; }
    RetroLimitsMode _RetroLimitMode { get; }
    void setRetroSpecController(IRetroSpecController controller);
  }

  /// <summary>
  /// An object whose properties hold RetroSpec providers; the controller looks for them in it.
  /// </summary>
  public interface IRetroSpecProviderContainer
  {
  }

  /// <summary>
  /// A parameter group whose members inherit their containment; the controller looks for RetroSpec
  /// providers in its properties.
  /// </summary>
  public interface IContainmentInheritanceContainer
  {
  }

  /// <summary>
  /// A RetroSpec provider of a tolerance interval with a nominal value.
  /// </summary>
  public interface IRetroSpecToleranceWithNominalProvider : IRetroSpecProvider
  {
  }

  public interface ICanDetachWarnings
  {
    bool WarningsDetached { get; }
  }

  /// <summary>
  /// OnSerialization and OnPostDeserialization are hooks around saving and loading the providers.
  /// </summary>
  public interface IRetroSpecController
  {
    List<IRetroSpecProvider> RetroSpecProviders { get; }
    int ProviderCount { get; }
    IRetroSpecProvider Default { get; set; }
    void OnSerialization();
    void OnPostDeserialization();
  }

  /// <summary>
  /// Range limits with reject and warning bounds on both sides; _LockWarningsToErrors ties the
  /// warning bounds to the reject bounds.
  /// </summary>
  public interface IRetroSpecGenericRangeLimitsProvider : IHasNumericType, IRetroSpecProvider, IBasicIntervalConstrained<decimal>
  {
    decimal RejectMin { get; set; }
    decimal RejectMax { get; set; }
    decimal WarningMin { get; set; }
    decimal WarningMax { get; set; }
    bool _LockWarningsToErrors { get; set; }
  }

  /// <summary>
  /// A plain min and max range; _LockWarningsToErrors ties warnings to errors.
  /// </summary>
  public interface IRetroSpecGenericRangeValueProvider : IHasNumericType, IRetroSpecProvider, IBasicIntervalConstrained<decimal>
  {
    decimal Min { get; set; }
    decimal Max { get; set; }
    bool _LockWarningsToErrors { get; set; }
  }

  /// <summary>
  /// Single-sided limit with a reject value and a warning value.
  /// </summary>
  public interface IRetroSpecGenericScalarLimitsProvider : IHasNumericType, IRetroSpecProvider, IBasicIntervalConstrained<decimal>
  {
    decimal Reject { get; set; }
    decimal Warning { get; set; }
    bool _LockWarningsToErrors { get; set; }
  }

  /// <summary>
  /// Provider holding a single decimal value.
  /// </summary>
  public interface IRetroSpecGenericScalarValueProvider : IHasNumericType, IRetroSpecProvider, IBasicIntervalConstrained<decimal>
  {
    decimal Value { get; set; }
  }
}
