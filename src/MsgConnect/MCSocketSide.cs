/*
 * Names the two socket sides, with client as 0 and server as 1.
 */
namespace MsgConnect
{
        public enum MCSocketSide : int
        {
                issClient = 0,
                issServer = 1,
        };
}
