/*
 * Callback given user data, the message by reference and an error code.
 */
using MsgConnect;

namespace MsgConnect
{
	public delegate void MCErrorProc(object UserData, ref MCMessage Message, int ErrorCode);
}
