/*
 * Sends one key press or release, where downFlag tells which.
 */
namespace GalreRo.RemoteCoreSDK.Viewer.Input
{
	public interface IRFBKeyEventsSender
	{
		void SendKeyboardEvent(bool downFlag, uint key);
	}
}
