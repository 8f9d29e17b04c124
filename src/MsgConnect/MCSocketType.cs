/*
 * Names two socket types, with stream as 0 and datagram as 1.
 */
namespace MsgConnect
{
        public enum MCSocketType : int
        {
                istStream = 0,
                istDatagram = 1,
        };
}
