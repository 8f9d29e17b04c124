/*
 * Names seven socket states numbered 0 to 6; a default-initialized value is issNotASocket.
 */
namespace MsgConnect
{
        public enum MCSocketState : int
        {
                issNotASocket = 0,
                issInitializing = 1,
                issInitialized = 2,
                issBound = 3,
                issConnected = 4,
                issListening = 5,
                issConnecting = 6,
        };
}
