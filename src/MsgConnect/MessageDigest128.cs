/*
 * Holds a 128-bit digest as four 32-bit words; Size is 16, that is 4 words times 4 bytes.
 */
namespace MsgConnect
{
        public struct MessageDigest128
        {
                public const byte Size = 16;
                public uint A;
                public uint B;
                public uint C;
                public uint D;
        };
}
