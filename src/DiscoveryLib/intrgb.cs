/*
 * Packed red, green, blue ints; member order fixes the memory layout.
 */
using System.Runtime.InteropServices;

namespace DiscoveryLib
{
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct intrgb
  {
    public int red;
    public int green;
    public int blue;
  }
}
