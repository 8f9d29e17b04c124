/*
 * Callback that takes user data and the message by ref, so a handler may replace the caller's
 * message.
 */
namespace MsgConnect
{
        public delegate void MCNotifyProc(object UserData, ref MCMessage Message);
}
