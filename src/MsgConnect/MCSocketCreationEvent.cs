/*
 * Event handler signature that receives the sender and the socket-creation arguments.
 */
namespace MsgConnect
{
        public delegate void MCSocketCreationEvent(object Sender, MCSocketCreationEventArgs Args);
}
