/*
 * Names two SOCKS authentication choices, with none as 0 and usercode as 1.
 */
namespace MsgConnect
{
        public enum MCSocksAuthentication : int
        {
                saNoAuthentication = 0,
                saUsercode = 1,
        };
}
