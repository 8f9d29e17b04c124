/*
 * Names five transaction commands numbered 0 to 4; a default-initialized value is itcNormal.
 */
namespace MsgConnect
{
        public enum MCTransactCmd : int
        {
                itcNormal = 0,
                itcTransactionPart = 1,
                itcTransactionStart = 2,
                itcTransactionCommit = 3,
                itcTransactionRollback = 4,
        };
}
