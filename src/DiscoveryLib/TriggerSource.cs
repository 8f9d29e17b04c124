namespace DiscoveryLib
{
  /// <summary>
  /// Maps software and hardware triggers to codes 2 and 1.
  /// </summary>
  public enum TriggerSource
  {
    Software = 0x2,
    Hardware = 0x1,
  }
}
