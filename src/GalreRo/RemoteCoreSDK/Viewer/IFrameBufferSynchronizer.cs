/*
 * Defines one method that receives a raw buffer pointer to synchronize the frame buffer with.
 */
using System;

namespace GalreRo.RemoteCoreSDK.Viewer
{
	public interface IFrameBufferSynchronizer
	{
		void Synchronize(IntPtr buffer);
	}
}
