/*
 * Seals a message by putting a 16-byte MD5 digest of it in front, and unseals by removing that
 * prefix and comparing it with a new digest of the remaining bytes. Seal and UnSeal use the
 * platform MD5 class. The static HashMD5Stream computes MD5 itself over a stream range, reading
 * 4096-byte chunks and running its own padding and 64-step compression. HashMD5 wraps a byte array
 * in a stream and passes it to HashMD5Stream. No instance state is kept, so each call stands
 * alone.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;
using MsgConnect;

namespace MsgConnect
{
  /// <summary>
  /// As a Component with a toolbox bitmap, the class can be placed on a designer surface.
  /// </summary>
  [ToolboxBitmap(typeof(MCMD5Sealing))]
  public class MCMD5Sealing : System.ComponentModel.Component, MCBaseSealing, MCBaseTransformer
  {
    /// <summary>
    /// Count 0 means the whole stream from position 0. Any other Count hashes that many bytes from
    /// the current position, reduced to what remains, and the stream is left positioned after the
    /// bytes read.
    /// </summary>
    public static MessageDigest128 HashMD5Stream(Stream Stream, long Count)
    {
      uint h0 = 0, h1 = 0, h2 = 0, h3 = 0;
      // 4096 bytes of data plus 64 spare bytes: the worst final chunk of 4095 bytes grows to 4096
      // with the 0x80 marker, is padded to 4152, and reaches exactly 4160 with the 8-byte length.
      byte[] buff = new byte[4160];
      uint[] M = new uint[16];
      
      if (Count == 0)
      {
        Stream.Position = 0;
        Count = Stream.Length;
      }
      else
      {
        // Example: length 100, position 90, Count 50 gives Count 10.
        Count = Math.Min(Stream.Length - Stream.Position, Count);
      }
      
      {
        int rb, i;
        long fpos;
        bool last;
        MessageDigest128 Result = new MessageDigest128();

        last = false;

        // initialize variables
        h0 = 0x67452301;
        h1 = 0xefcdab89;
        h2 = 0x98badcfe;
        h3 = 0x10325476;

        // fpos keeps the byte length of the hashed range for the length trailer; Count is
        // decremented as chunks are read.
        fpos = Count;

        do
        {
          // After a full 4096-byte read that uses up Count, the next pass asks for 0 bytes, so rb
          // is 0 and the final block holds only padding. A 4096-byte input therefore produces 65
          // blocks.
          rb = Stream.Read(buff, 0, Math.Min(4096, (int)Count));
          Count -= rb;

          // Any read shorter than a full chunk is taken as the end, and the data is padded to a
          // whole number of 64-byte blocks.
          if (rb < 4096)
          {
            // this is last block
            buff[rb] = 0x80;
            rb += 1;
            // Zero-fill until 8 bytes short of a 64-byte boundary, leaving room for the length.
            while ((rb % 64) != 56)
              buff[rb++] = 0;

            // The trailer holds the length in bits. For a 3-byte input, rb goes 3, then 4 after
            // the marker, then 56 after the zeros; fpos becomes 24, and rb ends at 64, one block.
            fpos *= 8;
            // append bits length
            {
              // BinaryWriter writes the long as 8 little-endian bytes, the byte order MD5 requires
              // for the length; they are copied straight into buff at rb.
              var BitsCntStream = new MemoryStream(8);
              var Wr = new BinaryWriter(BitsCntStream);
              Wr.Write(fpos);
              Wr.Flush();
              BitsCntStream.Position = 0;
              BitsCntStream.Read(buff, rb, 8);
              BitsCntStream.Close();
              BitsCntStream = null;
              Wr = null;
            }

            rb += 8;

            last = true;
          }

          // rb is always a multiple of 64 here: either 4096, or a padded final chunk. The != test
          // depends on that.
          for (i = 0; i != rb; i += 64)
          {
            uint A, B, C, D;
            for (int j = 0; j < 16; j++)
            {
              // Splits the 64-byte block at offset i into sixteen 32-bit words using
              // Utils.BytesToUInt32.
              M[j] = Utils.BytesToUInt32(buff, i + j * 4);
            }

            // Saves the chaining values so they can be added back after the 64 steps.
            A = h0;
            B = h1;
            C = h2;
            D = h3;
            // Round 1: for each step, add a mix of the other three values, (x&y)|(~x&z), plus a
            // message word and a constant. Then rotate by 7, 12, 17 or 22 bits and add the next
            // value, with the words taken in order 0 to 15.
            h0 += ((h1 & h2) | (~h1 & h3)) + M[0] + 0xd76aa478; h0 = ((h0 << 7) | (h0 >> 25)) + h1;
            h3 += ((h0 & h1) | (~h0 & h2)) + M[1] + 0xe8c7b756; h3 = ((h3 << 12) | (h3 >> 20)) + h0;
            h2 += ((h3 & h0) | (~h3 & h1)) + M[2] + 0x242070db; h2 = ((h2 << 17) | (h2 >> 15)) + h3;
            h1 += ((h2 & h3) | (~h2 & h0)) + M[3] + 0xc1bdceee; h1 = ((h1 << 22) | (h1 >> 10)) + h2;
            h0 += ((h1 & h2) | (~h1 & h3)) + M[4] + 0xf57c0faf; h0 = ((h0 << 7) | (h0 >> 25)) + h1;
            h3 += ((h0 & h1) | (~h0 & h2)) + M[5] + 0x4787c62a; h3 = ((h3 << 12) | (h3 >> 20)) + h0;
            h2 += ((h3 & h0) | (~h3 & h1)) + M[6] + 0xa8304613; h2 = ((h2 << 17) | (h2 >> 15)) + h3;
            h1 += ((h2 & h3) | (~h2 & h0)) + M[7] + 0xfd469501; h1 = ((h1 << 22) | (h1 >> 10)) + h2;
            h0 += ((h1 & h2) | (~h1 & h3)) + M[8] + 0x698098d8; h0 = ((h0 << 7) | (h0 >> 25)) + h1;
            h3 += ((h0 & h1) | (~h0 & h2)) + M[9] + 0x8b44f7af; h3 = ((h3 << 12) | (h3 >> 20)) + h0;
            h2 += ((h3 & h0) | (~h3 & h1)) + M[10] + 0xffff5bb1; h2 = ((h2 << 17) | (h2 >> 15)) + h3;
            h1 += ((h2 & h3) | (~h2 & h0)) + M[11] + 0x895cd7be; h1 = ((h1 << 22) | (h1 >> 10)) + h2;
            h0 += ((h1 & h2) | (~h1 & h3)) + M[12] + 0x6b901122; h0 = ((h0 << 7) | (h0 >> 25)) + h1;
            h3 += ((h0 & h1) | (~h0 & h2)) + M[13] + 0xfd987193; h3 = ((h3 << 12) | (h3 >> 20)) + h0;
            h2 += ((h3 & h0) | (~h3 & h1)) + M[14] + 0xa679438e; h2 = ((h2 << 17) | (h2 >> 15)) + h3;
            h1 += ((h2 & h3) | (~h2 & h0)) + M[15] + 0x49b40821; h1 = ((h1 << 22) | (h1 >> 10)) + h2;
            // Round 2 uses (x&z)|(y&~z), rotations 5, 9, 14 and 20, and the word index stepping by
            // 5 mod 16.
            h0 += ((h1 & h3) | (h2 & ~h3)) + M[1] + 0xf61e2562; h0 = ((h0 << 5) | (h0 >> 27)) + h1;
            h3 += ((h0 & h2) | (h1 & ~h2)) + M[6] + 0xc040b340; h3 = ((h3 << 9) | (h3 >> 23)) + h0;
            h2 += ((h3 & h1) | (h0 & ~h1)) + M[11] + 0x265e5a51; h2 = ((h2 << 14) | (h2 >> 18)) + h3;
            h1 += ((h2 & h0) | (h3 & ~h0)) + M[0] + 0xe9b6c7aa; h1 = ((h1 << 20) | (h1 >> 12)) + h2;
            h0 += ((h1 & h3) | (h2 & ~h3)) + M[5] + 0xd62f105d; h0 = ((h0 << 5) | (h0 >> 27)) + h1;
            h3 += ((h0 & h2) | (h1 & ~h2)) + M[10] + 0x02441453; h3 = ((h3 << 9) | (h3 >> 23)) + h0;
            h2 += ((h3 & h1) | (h0 & ~h1)) + M[15] + 0xd8a1e681; h2 = ((h2 << 14) | (h2 >> 18)) + h3;
            h1 += ((h2 & h0) | (h3 & ~h0)) + M[4] + 0xe7d3fbc8; h1 = ((h1 << 20) | (h1 >> 12)) + h2;
            h0 += ((h1 & h3) | (h2 & ~h3)) + M[9] + 0x21e1cde6; h0 = ((h0 << 5) | (h0 >> 27)) + h1;
            h3 += ((h0 & h2) | (h1 & ~h2)) + M[14] + 0xc33707d6; h3 = ((h3 << 9) | (h3 >> 23)) + h0;
            h2 += ((h3 & h1) | (h0 & ~h1)) + M[3] + 0xf4d50d87; h2 = ((h2 << 14) | (h2 >> 18)) + h3;
            h1 += ((h2 & h0) | (h3 & ~h0)) + M[8] + 0x455a14ed; h1 = ((h1 << 20) | (h1 >> 12)) + h2;
            h0 += ((h1 & h3) | (h2 & ~h3)) + M[13] + 0xa9e3e905; h0 = ((h0 << 5) | (h0 >> 27)) + h1;
            h3 += ((h0 & h2) | (h1 & ~h2)) + M[2] + 0xfcefa3f8; h3 = ((h3 << 9) | (h3 >> 23)) + h0;
            h2 += ((h3 & h1) | (h0 & ~h1)) + M[7] + 0x676f02d9; h2 = ((h2 << 14) | (h2 >> 18)) + h3;
            h1 += ((h2 & h0) | (h3 & ~h0)) + M[12] + 0x8d2a4c8a; h1 = ((h1 << 20) | (h1 >> 12)) + h2;
            // Round 3 uses x^y^z, rotations 4, 11, 16 and 23, and the word index stepping by 3 mod
            // 16.
            h0 += (h1 ^ h2 ^ h3) + M[5] + 0xfffa3942; h0 = h1 + ((h0 << 4) | (h0 >> 28));
            h3 += (h0 ^ h1 ^ h2) + M[8] + 0x8771f681; h3 = h0 + ((h3 << 11) | (h3 >> 21));
            h2 += (h3 ^ h0 ^ h1) + M[11] + 0x6d9d6122; h2 = h3 + ((h2 << 16) | (h2 >> 16));
            h1 += (h2 ^ h3 ^ h0) + M[14] + 0xfde5380c; h1 = h2 + ((h1 << 23) | (h1 >> 9));
            h0 += (h1 ^ h2 ^ h3) + M[1] + 0xa4beea44; h0 = h1 + ((h0 << 4) | (h0 >> 28));
            h3 += (h0 ^ h1 ^ h2) + M[4] + 0x4bdecfa9; h3 = h0 + ((h3 << 11) | (h3 >> 21));
            h2 += (h3 ^ h0 ^ h1) + M[7] + 0xf6bb4b60; h2 = h3 + ((h2 << 16) | (h2 >> 16));
            h1 += (h2 ^ h3 ^ h0) + M[10] + 0xbebfbc70; h1 = h2 + ((h1 << 23) | (h1 >> 9));
            h0 += (h1 ^ h2 ^ h3) + M[13] + 0x289b7ec6; h0 = h1 + ((h0 << 4) | (h0 >> 28));
            h3 += (h0 ^ h1 ^ h2) + M[0] + 0xeaa127fa; h3 = h0 + ((h3 << 11) | (h3 >> 21));
            h2 += (h3 ^ h0 ^ h1) + M[3] + 0xd4ef3085; h2 = h3 + ((h2 << 16) | (h2 >> 16));
            h1 += (h2 ^ h3 ^ h0) + M[6] + 0x04881d05; h1 = h2 + ((h1 << 23) | (h1 >> 9));
            h0 += (h1 ^ h2 ^ h3) + M[9] + 0xd9d4d039; h0 = h1 + ((h0 << 4) | (h0 >> 28));
            h3 += (h0 ^ h1 ^ h2) + M[12] + 0xe6db99e5; h3 = h0 + ((h3 << 11) | (h3 >> 21));
            h2 += (h3 ^ h0 ^ h1) + M[15] + 0x1fa27cf8; h2 = h3 + ((h2 << 16) | (h2 >> 16));
            h1 += (h2 ^ h3 ^ h0) + M[2] + 0xc4ac5665; h1 = h2 + ((h1 << 23) | (h1 >> 9));
            // Round 4 uses y^(x|~z), rotations 6, 10, 15 and 21, and the word index stepping by 7
            // mod 16.
            h0 += (h2 ^ (h1 | ~h3)) + M[0] + 0xf4292244; h0 = h1 + ((h0 << 6) | (h0 >> 26));
            h3 += (h1 ^ (h0 | ~h2)) + M[7] + 0x432aff97; h3 = h0 + ((h3 << 10) | (h3 >> 22));
            h2 += (h0 ^ (h3 | ~h1)) + M[14] + 0xab9423a7; h2 = h3 + ((h2 << 15) | (h2 >> 17));
            h1 += (h3 ^ (h2 | ~h0)) + M[5] + 0xfc93a039; h1 = h2 + ((h1 << 21) | (h1 >> 11));
            h0 += (h2 ^ (h1 | ~h3)) + M[12] + 0x655b59c3; h0 = h1 + ((h0 << 6) | (h0 >> 26));
            h3 += (h1 ^ (h0 | ~h2)) + M[3] + 0x8f0ccc92; h3 = h0 + ((h3 << 10) | (h3 >> 22));
            h2 += (h0 ^ (h3 | ~h1)) + M[10] + 0xffeff47d; h2 = h3 + ((h2 << 15) | (h2 >> 17));
            h1 += (h3 ^ (h2 | ~h0)) + M[1] + 0x85845dd1; h1 = h2 + ((h1 << 21) | (h1 >> 11));
            h0 += (h2 ^ (h1 | ~h3)) + M[8] + 0x6fa87e4f; h0 = h1 + ((h0 << 6) | (h0 >> 26));
            h3 += (h1 ^ (h0 | ~h2)) + M[15] + 0xfe2ce6e0; h3 = h0 + ((h3 << 10) | (h3 >> 22));
            h2 += (h0 ^ (h3 | ~h1)) + M[6] + 0xa3014314; h2 = h3 + ((h2 << 15) | (h2 >> 17));
            h1 += (h3 ^ (h2 | ~h0)) + M[13] + 0x4e0811a1; h1 = h2 + ((h1 << 21) | (h1 >> 11));
            h0 += (h2 ^ (h1 | ~h3)) + M[4] + 0xf7537e82; h0 = h1 + ((h0 << 6) | (h0 >> 26));
            h3 += (h1 ^ (h0 | ~h2)) + M[11] + 0xbd3af235; h3 = h0 + ((h3 << 10) | (h3 >> 22));
            h2 += (h0 ^ (h3 | ~h1)) + M[2] + 0x2ad7d2bb; h2 = h3 + ((h2 << 15) | (h2 >> 17));
            h1 += (h3 ^ (h2 | ~h0)) + M[9] + 0xeb86d391; h1 = h2 + ((h1 << 21) | (h1 >> 11));
            // Adds back the saved values, so each block updates the running state instead of
            // replacing it. Unsigned arithmetic wraps modulo 2^32.
            h0 += A;
            h1 += B;
            h2 += C;
            h3 += D;
          }
        }
        while (!last) ;

        // The four 32-bit state words, in order, make up the 128-bit digest.
        Result.A = h0;
        Result.B = h1;
        Result.C = h2;
        Result.D = h3;
        return Result;
      }

    }

    /// <summary>
    /// Size 0 hashes the whole buffer, because the stream starts at 0 and HashMD5Stream treats 0 as
    /// "everything"; any other Size hashes that many leading bytes, capped at the buffer length.
    /// </summary>
    public static MessageDigest128 HashMD5(byte[] Buffer, int Size)
    {
      MemoryStream Stream = new MemoryStream(Buffer);
      try
      {
        Stream.Position = 0;
        return HashMD5Stream(Stream, Size);
      }
      finally
      {
        Stream.Close();
        Stream = null;
      }
    }

    /// <summary>
    /// Success is always true. Null or zero-size input is returned as it is, with no digest added.
    /// </summary>
    public void Seal(string Remote, byte[] InData, int InDataSize, out byte[] OutData, out int OutDataSize, out bool Success)
    {
      Success = true;
      if ((InData == null) || (InDataSize == 0))
      {
        OutData = InData;
        OutDataSize = InDataSize;
        return;
      }

      // Example: 10 input bytes give 26 output bytes, with digest bytes 0 to 15 and the data from
      // 16 on.
      OutDataSize = InDataSize + 16;
      OutData = new byte[OutDataSize];

      {
        MD5 MD5 = MD5.Create();
        // Only the first InDataSize bytes are hashed and copied, so InData may be larger than the
        // message.
        MD5.TransformFinalBlock(InData, 0, InDataSize);
        Array.Copy(MD5.Hash, 0, OutData, 0, 16);
        Array.Copy(InData, 0, OutData, 16, InDataSize);

        InData = null;
      }
    }

    /// <summary>
    /// Expects the layout Seal produces. Null or empty input passes through with success true.
    /// </summary>
    public void UnSeal(string Remote, byte[] InData, int InDataSize, out byte[] OutData, out int OutDataSize, int TransformID, out bool success)
    {
      if ((InData == null) || (InDataSize == 0))
      {
        OutData = InData;
        OutDataSize = InDataSize;
        success = true;
        return;
      }

      // Input too short to hold a digest, or a size beyond the array, fails with null output.
      if ((InDataSize < 16) || (InDataSize > InData.Length))
      {
        OutData = null;
        OutDataSize = 0;
        success = false;
        return;
      }

      OutDataSize = InDataSize - 16;
      OutData = new byte[OutDataSize];

      // The body is hashed from its own copy, starting after the 16-byte prefix.
      byte[] MessageBody = new byte[OutDataSize];

      Array.Copy(InData, 16, MessageBody, 0, OutDataSize);

      MD5 MD5 = MD5.Create();

      MD5.TransformFinalBlock(MessageBody, 0, OutDataSize);

      success = true;
      // Any mismatching byte against the stored prefix fails the check.
      for (int i = 0; i < 16; i++)
      {
        if (MD5.Hash[i] != InData[i])
        {
          success = false;
          break;
        }
      }

      // The body is copied even when the digest does not match, so callers must check success
      // before using OutData.
      Array.Copy(InData, 16, OutData, 0, OutDataSize);
    }

    /// <summary>
    /// Always returns the constant 2.
    /// </summary>
    public int GetID()
    {
      return 2;
    }
  }
}
