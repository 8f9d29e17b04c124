/*
 * Names the two socket directions, with outgoing as 0 and incoming as 1.
 */
namespace MsgConnect
{
        public enum MCSocketDir : int
        {
                isdOutgoing = 0,
                isdIncoming = 1,
        };
}
