/*
 * Names ten message states numbered 0 to 9; since imsNone is 9, a default-initialized value is
 * imsQueued, not imsNone.
 */
namespace MsgConnect
{
        public enum MCMessageState : int
        {
                imsQueued = 0,
                imsDispatching = 1,
                imsWaiting = 2,
                imsProcessing = 3,
                imsComplete = 4,
                imsFailed = 5,
                imsEmptyRequest = 6,
                imsEmptyReply = 7,
                imsExpired = 8,
                imsNone = 9,
        };
}
