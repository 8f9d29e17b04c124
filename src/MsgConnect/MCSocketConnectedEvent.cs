/*
 * Event handler signature that receives the sender and the socket-connected arguments.
 */
namespace MsgConnect
{
        public delegate void MCSocketConnectedEvent(object Sender, MCSocketConnectedEventArgs Args);
}
