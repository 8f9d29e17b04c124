namespace DiscoveryLib
{
  /// <summary>
  /// Outcome of reading a feature: success, error or not supported.
  /// </summary>
  public enum GetFeatureValueStatus
  {
    Success,
    Error,
    FeatureNotSupported,
  }
}
