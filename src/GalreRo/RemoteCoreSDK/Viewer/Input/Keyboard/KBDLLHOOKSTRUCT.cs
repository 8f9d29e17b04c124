/*
 * Holds a keyboard hook record. Only vkCode and flags can be read from outside, but the private
 * fields still keep their places in the sequential layout.
 */
namespace GalreRo.RemoteCoreSDK.Viewer.Input.Keyboard
{
	struct KBDLLHOOKSTRUCT
	{
		public int vkCode;
		int scanCode;
		public int flags;
		int time;
		int dwExtraInfo;
	};

}
