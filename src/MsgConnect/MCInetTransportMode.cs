/*
 * Names three integer-backed internet transport modes, numbered 0 to 2.
 */
namespace MsgConnect
{
        public enum MCInetTransportMode : int
        {
                stmP2P = 0,
                stmServer = 1,
                stmClient = 2,
        };
}
