/*
 * Handler signature: a sender plus MCHandleMessageEventArgs for one message event.
 */
using MsgConnect;

namespace MsgConnect
{
	public delegate void MCHandleMessageEvent(object Sender, MCHandleMessageEventArgs Args);
}
