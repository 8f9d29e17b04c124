/*
 * SOCKS versions whose integer values equal the version numbers, 4 and 5.
 */
namespace MsgConnect
{
        public enum MCSocksVersion : int
        {
                mcSocksV4 = 4,
                mcSocksV5 = 5,
        };
}
