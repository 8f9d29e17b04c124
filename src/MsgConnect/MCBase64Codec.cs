/*
 * Encodes a byte array as standard Base64 text with '=' padding. Shft tracks the position inside
 * each 3-byte group. Each input byte emits the sextet that it completes, using bits carried over
 * from the previous byte in cPrvChr. After the last byte, a partial group is flushed with
 * zero-filled low bits and padding.
 */
using System;
using System.Text;
namespace MsgConnect
{
    public abstract class MCBase64Codec
    {
        /// <summary>
        /// Only the first Len bytes of pInput are encoded, and Len of 0 returns an empty string.
        /// For "Man" (77, 97, 110) the three cases emit 19, 22, 5 and 46, which gives "TWFu".
        /// </summary>
        public static string Encode(Byte[] pInput, int Len)
        {
            char[] Base64Set = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/".ToCharArray();
            int j;
            StringBuilder Result = new StringBuilder();
            char cCurChr;
            char cPrvChr=(char)0;
            int Shft = 0;

            for (j = 0; j < Len; j++)
            {
                cCurChr = (char)pInput[j];
                switch (Shft)
                {
                    case 0:
                        Result.Append(Base64Set[((cCurChr & 0xFC) >> 2)]);
                        break;
                    case 1:
                        // The two masked fields occupy disjoint bits, so ^ combines them the same
                        // way | would.
                        Result.Append(Base64Set[((cPrvChr & 0x03) << 4) ^ ((cCurChr & 0xF0) >> 4)]);
                        break;
                    case 2:
                        Result.Append(Base64Set[((cPrvChr & 0x0F) << 2) ^ ((cCurChr & 0xC0) >> 6)]);
                        Result.Append(Base64Set[cCurChr & 0x3F]);
                        // Set to -1 so that the increment below restarts the group at 0.
                        Shft = -1;
                        break;
                }
                Shft++;
                cPrvChr = cCurChr;
            }

            // Shft 1 means one byte is left over: its low 2 bits make a third sextet, followed by
            // "==". Shft 2 means two bytes are left: the low 4 bits of the second make the last
            // sextet, followed by one "=".
            switch (Shft)
            {
                case 1:
                    Result.Append(Base64Set[((cPrvChr & 0x03) << 4)]);
                    Result.Append('=');
                    Result.Append('=');
                    break;
                case 2:
                    Result.Append(Base64Set[((cPrvChr & 0x0F) << 2)]);
                    Result.Append('=');
                    break;
            }

            return Result.ToString();
        }
    }
}
