using System.Runtime.InteropServices;

namespace DiscoveryLib
{
  /// <summary>
  /// POD Plain Old Data type struct used for rectifying unmanaged 
  /// memory as managed data. DO NOT CHANGE, order of members matters.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct floatrgb
  {
    /// <summary>
    /// With Pack = 1, three 4-byte floats give a 12-byte layout with no padding.
    /// </summary>
    public float red;
    public float green;
    public float blue;
  }
}
