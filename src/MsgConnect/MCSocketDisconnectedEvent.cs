/*
 * Event handler signature that receives the sender and the socket-disconnected arguments.
 */
namespace MsgConnect
{
        public delegate void MCSocketDisconnectedEvent(object Sender, MCSocketDisconnectedEventArgs Args);
}
