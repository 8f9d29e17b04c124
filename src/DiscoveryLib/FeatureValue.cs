namespace DiscoveryLib
{
  /// <summary>
  /// Gives three pixel formats fixed integer codes, written in hexadecimal.
  /// </summary>
  public enum FeatureValue
  {
    UYVY = 0x210001F,
    RGB_32BIT = 0x2200017,
    BAYER_RAW8 = 0x1080009,
  }
}
