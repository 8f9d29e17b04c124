/*
 * Compresses and decompresses message payloads with the zlib library through P/Invoke. Compress
 * sizes an output buffer from the input length, lets compress2 shrink the length to the real size
 * and copies the result into an exact-size array. Decompress retries with a buffer 8192 bytes
 * larger each time until uncompress no longer reports the buffer as too small. Empty or null
 * input, and a decompression failure, hand back the input with the success flag false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
namespace MsgConnect
{
    [ToolboxBitmap(typeof(MCZLibCompression))]
    public class MCZLibCompression : System.ComponentModel.Component
        , MCBaseCompression
    {
        /// <summary>
        /// Defaults to 0, which zlib treats as storing without compression until CompressionLevel
        /// is set.
        /// </summary>
        private int FCompressionLevel;

        // Debian's zlib, whose lengths (uLong) are 64-bit here.
        [DllImport("libz.so.1", EntryPoint="compress2")]
        static extern int compress2
              ([In,Out]
               byte[] dest, ref ulong destLen, byte[] source, 
               ulong sourceLen, int level);
        [DllImport("libz.so.1", EntryPoint = "uncompress")]
        static extern int uncompress
              ([In, Out]
               byte[] dest, ref ulong destLen, byte[] source, ulong sourceLen);

        public void Compress(string Remote, byte[] InData, int InDataSize,
            out byte[] OutData, out int OutDataSize, out bool Success)
        {
            ulong OutDataSizeAsUInt32;
            byte[] TmpOutData;
            if ((InDataSize == 0) || (InData == null))
            {
                OutData = InData;
                OutDataSize = InDataSize;
                Success = false;
                return;
            }
            Success = true;
            // Output capacity is the input length times 1.02 plus 12, so 1000 input bytes get a
            // 1032-byte buffer; compress2 then overwrites the length with the bytes actually
            // written.
            OutDataSizeAsUInt32 = (uint) Math.Round((double) InDataSize*1.02 + 12, 0);
            TmpOutData = new byte[OutDataSizeAsUInt32];
            compress2(TmpOutData, ref OutDataSizeAsUInt32, InData,
                (uint) InDataSize, CompressionLevel);
            OutData = new byte[OutDataSizeAsUInt32];
            Array.Copy(TmpOutData, OutData, (int)OutDataSizeAsUInt32);
            OutDataSize = (int) OutDataSizeAsUInt32;
        }

        public int CompressionLevel
        {
            get { return FCompressionLevel; }
            set
            {
                // Only zlib levels 0 to 9 are accepted; any other value throws MCError.
                if ((value < 0) || (value > 9))
                    throw new MCError
                        ("Compression level must be in range 0..9");
                if (FCompressionLevel != value)
                    FCompressionLevel = value;
            }
        }

        public void Decompress(string Remote, byte[] InData, int InDataSize,
            out byte[] OutData, out int OutDataSize, int TransformID,
            out bool success)
        {
            int Res;
            if ((InDataSize == 0) || (InData == null))
            {
                OutData = InData;
                OutDataSize = InDataSize;
                success = false;
                return;
            }
            byte[] TmpOutData;
            int TmpSize = 1;
            ulong TmpOutDataSizeAsUInt32;
            // Grows the buffer by 8192 bytes on each try while uncompress returns -5, zlib's
            // Z_BUF_ERROR. A 20000-byte result fails with 8192 and 16384 bytes and succeeds with
            // 24576.
            do
            {
                TmpOutData = null;
                TmpOutData = new byte[8192 * TmpSize];
                TmpOutDataSizeAsUInt32 = (uint) TmpOutData.Length;
                Res = uncompress(TmpOutData, ref TmpOutDataSizeAsUInt32, 
                    InData, (uint) InDataSize);
                TmpSize++;
            } while (Res == -5);
            // Any code other than 0 (Z_OK), such as corrupt data, returns the input unchanged with
            // success false.
            if (Res != 0)
            {
                OutData = InData;
                OutDataSize = InDataSize;
                success = false;
                return;
            }
            OutData = new byte[(int)TmpOutDataSizeAsUInt32];
            Array.Copy(TmpOutData, OutData, (int) TmpOutDataSizeAsUInt32);
            OutDataSize = (int) TmpOutDataSizeAsUInt32;
            success = true;
        }

        public int GetID()
        {
            return 1;
        }
    }
}
