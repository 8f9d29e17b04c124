/*
 * Lists camera kinds; AnyCamera is zero, the default value.
 */
namespace TreeDesignHandling
{
  public enum CameraType
  {
    AnyCamera,
    GrayScale,
    Color,
  }
}
