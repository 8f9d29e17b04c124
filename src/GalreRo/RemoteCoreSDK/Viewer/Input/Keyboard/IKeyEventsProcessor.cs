/*
 * Takes key events as a virtual key plus extra data, and character events separately.
 */
namespace GalreRo.RemoteCoreSDK.Viewer.Input.Keyboard
{
	public interface IKeyEventsProcessor
	{
		void ProcessKeyEvent(ushort virtKey, uint addKeyData);
		void ProcessCharEvent(char charCode);
	}

}
