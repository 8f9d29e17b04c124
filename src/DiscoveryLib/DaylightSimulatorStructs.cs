using System;
using System.Runtime.InteropServices;

namespace DiscoveryLib
{
    public interface IHasGetFeatureValueByName
    {
        int GetFeatureValueByName(IntPtr hAcq, string featureName);
    }

    /// <summary>
    /// Explicit values make member order irrelevant; default(TriggerSource) is 0, which names
    /// neither member.
    /// </summary>
    public enum TriggerSource
    {
        /// <summary>
        /// Renumbering Software or Hardware changes the integer each member converts to when cast.
        /// </summary>
        Software = 2,
        Hardware = 1,
    }


/// <summary>
/// RGB vector with float single precision
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct floatrgb
    {
        /// <summary>
        /// red channel
        /// </summary>
        public float red;
        /// <summary>
        /// green channel
        /// </summary>
        public float green;
        /// <summary>
        /// blue channel
        /// </summary>
        public float blue;
    }

/// <summary>
/// RGB vector (int)
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct intrgb
    {
        /// <summary>
        /// red channel
        /// </summary>
        public int red;
        /// <summary>
        /// green channel
        /// </summary>
        public int green;
        /// <summary>
        /// blue channel
        /// </summary>
        public int blue;
    };
}
