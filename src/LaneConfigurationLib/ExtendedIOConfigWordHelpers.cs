/*
 * Reads and rewrites two bit groups of a 16-bit extended I/O configuration word: a static group
 * under mask 0x0006 and a dynamic group under mask 0x0039, which do not overlap. The Apply methods
 * clear their mask, then OR in the masked new bits, so bits outside the mask keep their value.
 */
namespace LaneConfigurationLib
{
    public static class ExtendedIOConfigWordHelpers
    {
        private const int StaticBitsMask = 0x0006;
        private const int DynamicBitsMask = 0x0039;

        public static ushort GetStaticBits(ushort xioConfigWord) =>
            (ushort)(xioConfigWord & StaticBitsMask);

        public static ushort ApplyStaticBits(ushort xioConfigWord, ushort bits) =>
            (ushort)((xioConfigWord & ~StaticBitsMask) |
                (bits & StaticBitsMask));

        public static ushort GetDynamicBits(ushort xioConfigWord) =>
            (ushort)(xioConfigWord & DynamicBitsMask);

        public static ushort ApplyDynamicBits(ushort xioConfigWord, ushort bits) =>
            (ushort)((xioConfigWord & ~DynamicBitsMask) |
                (bits & DynamicBitsMask));

        /// <summary>
        /// Clears the bits given, then sets them again only when enable is true; e.g. word 0x0007
        /// with bits 0x0002 and enable false gives 0x0005.
        /// </summary>
        public static ushort Apply(ushort xioConfigWord, ExtendedIOConfigWordBits bits, bool enable)
        {
            int value = xioConfigWord & ~(ushort)bits;
            if (enable) value |= (ushort)bits;
            return (ushort)value;
        }
    }
}
