/*
 * Holds the byte size of the shared-memory frame used by the MMF transport.
 */
namespace MsgConnect
{
    public class MCMMFConst
    {
        public const int MMF_FRAME_SIZE = 4096;
    }
}
