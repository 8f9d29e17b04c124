namespace DiscoveryLib
{
  /// <summary>
  /// Numbers device kinds explicitly; sensor configurations save these as integers, so existing
  /// values must keep their numbers.
  /// </summary>
  public enum DeviceTypes
  {
    PartTracker               = 1,
    LightingController        = 2,
    StepperController         = 4,
    BrinoRelController           = 5,
    HighFrequency             = 123,
    MonochromeCamera          = 200,
    ColorCamera               = 201,
    MultiCameraMaster         = 210,
    MultiCameraSlave          = 220,
  }
}
