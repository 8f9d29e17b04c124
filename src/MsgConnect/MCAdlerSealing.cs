/*
 * Adds and checks a 4-byte Adler-32 checksum for message payloads. Seal runs the checksum over the
 * data, starting from 1. It writes the checksum least significant byte first into a new buffer and
 * appends the original bytes after it. UnSeal removes those 4 bytes, runs the checksum again over
 * the rest, and reports Success only when the two values match. Empty or null input passes through
 * unchanged, with Success false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
namespace MsgConnect
{
    [ToolboxBitmap(typeof(MCAdlerSealing))]
    public class MCAdlerSealing : System.ComponentModel.Component
        ,MCBaseSealing
    {
        /// <summary>
        /// Modulus for both checksum halves; it is the largest prime below 65536, so each half fits
        /// in 16 bits.
        /// </summary>
        public static int ADLER_PRIME = 65521;
        /// <summary>
        /// Length of the checksum prefix that Seal adds and UnSeal removes.
        /// </summary>
        public static byte SizeOfInt32 = 4;
        public int GetID()
        {
            return 1;
        }
        /// <summary>
        /// Adds one byte to a running checksum. The low 16 bits hold the byte sum s1 and the high
        /// 16 bits hold the sum of sums s2. Starting from 1 with byte 0x41 (65): s1 = 1+65 = 66, s2
        /// = 0+66 = 66, and the result is (66&lt;&lt;16)+66 = 0x00420042.
        /// </summary>
        public static int Adler(int c, byte b)
        {
            int s1 = ((c & 0xFFFF) + ((int) b))%ADLER_PRIME;
            int s2 = (((c >> 16) & 0xFFFF) + s1)%ADLER_PRIME;
            return (s2 << 16) + s1;
        }

        /// <summary>
        /// Folds Adler over every byte of Buffer, starting from InitialAdler. UnSeal uses it with 1
        /// so that its result matches what Seal computes.
        /// </summary>
        public static int AdlerBuffer(int InitialAdler, byte[] Buffer)
        {
            int i;
            int Adler1;
            Adler1 = InitialAdler;
            for (i = 0; i < Buffer.Length; i++)
                Adler1 = Adler(Adler1, Buffer[i]);
            return Adler1;
        }

        public void Seal(string Remote, byte[] InData, int InDataSize,
            out byte[] OutData, out int OutDataSize, out bool Success)
        {
            int Adler1;
            int i;

            if ((InData == null) || (InDataSize == 0))
            {
                OutData = InData;
                OutDataSize = InDataSize;
                Success = false;
                return;
            }
            // The output is the 4 checksum bytes followed by an unchanged copy of the payload.
            OutDataSize = InDataSize + SizeOfInt32;
            OutData = new byte[OutDataSize];
            // Starts from 1, not 0, so the result matches AdlerBuffer(1, ...) in UnSeal.
            Adler1 = 1;
            for (i = 0; i < InDataSize; i++)
                Adler1 = Adler(Adler1, InData[i]);
            // Stores the checksum least significant byte first; for 0x00420042 the bytes are 42 00
            // 42 00.
            for (i = 0; i <= 3; i++)
                OutData[i] = (byte) ((Adler1 >> (i*8)) & 255);
            Array.Copy(InData, 0, OutData, SizeOfInt32, InDataSize);
            InData = null;
            Success = true;
        }

        public void UnSeal(string Remote, byte[] InData, int InDataSize,
            out byte[] OutData, out int OutDataSize, int TransformID,
            out bool Success)
        {
            int Adler1;
            int AAdler1 = 0;
            if ((InData == null) || (InDataSize == 0))
            {
                OutData = InData;
                OutDataSize = InDataSize;
                Success = false;
                return;
            }
            // The payload is everything after the 4-byte checksum prefix.
            OutDataSize = InDataSize - SizeOfInt32;
            OutData = new byte[OutDataSize];
            Array.Copy(InData, SizeOfInt32, OutData, 0, OutDataSize);
            Adler1 = AdlerBuffer(1, OutData);
            // Rebuilds the stored checksum from bytes 3 down to 0, the reverse of the order Seal
            // wrote them.
            AAdler1 = InData[3];
            AAdler1 = (AAdler1 << 8) | InData[2];
            AAdler1 = (AAdler1 << 8) | InData[1];
            AAdler1 = (AAdler1 << 8) | InData[0];
            Success = Adler1 == AAdler1;
            Array.Copy(InData, SizeOfInt32, OutData, 0, OutDataSize);
            InData = null;
        }
    }
}
