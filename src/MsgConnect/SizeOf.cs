/*
 * Named integer sizes: Header is 20 and LongInt is 4, the width of a 32-bit integer.
 */
namespace MsgConnect
{
        public enum SizeOf : int
        {
                Header = 20,
                LongInt = 4,
        };
}
