/*
 * Lists the pixel formats that IViewerCore.SetPixelFormat accepts. Bpp32 is 0, so it is the
 * default value.
 */
namespace GalreRo.RemoteCoreSDK.Viewer
{
	public enum BppType
	{
		Bpp32 = 0,
		Bpp8 = 1,
		Bpp6 = 2,
	}
}
