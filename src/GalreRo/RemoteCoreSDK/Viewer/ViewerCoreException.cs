/*
 * Exception type for viewer core errors, with an optional inner exception.
 */
using System;

namespace GalreRo.RemoteCoreSDK.Viewer
{
	public class ViewerCoreException : Exception
	{
		public ViewerCoreException(string message)
			: base(message)
		{
		}

		public ViewerCoreException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
