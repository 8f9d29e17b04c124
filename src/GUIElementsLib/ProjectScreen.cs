/*
 * Holds the fixed screen size, 1920 by 1200, as compile-time constants.
 */
namespace GUIElementsLib
{
  public class ProjectScreen
  {
    public const int Width = 1920;
    public const int Height = 1200;
  }
}
