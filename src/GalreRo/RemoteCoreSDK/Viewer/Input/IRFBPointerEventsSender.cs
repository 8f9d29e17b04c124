/*
 * Sends a pointer event made of a button mask byte and x, y coordinates.
 */
namespace GalreRo.RemoteCoreSDK.Viewer.Input
{
	public interface IRFBPointerEventsSender
	{
		void SendPointerEvent(byte buttonMask, int x, int y);
	}
}
