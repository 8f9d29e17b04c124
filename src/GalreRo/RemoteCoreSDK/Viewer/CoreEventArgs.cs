using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace GalreRo.RemoteCoreSDK.Viewer
{
	/// <summary>
	/// Arguments of the session events of CoreEventsProvider (written from the callers in
	/// OverviewControlsLib.VncControl and the core in the implementation).
	/// </summary>
	public class CutTextEventArgs : EventArgs
	{
		public CutTextEventArgs(string cutText)
		{
			CutText = cutText;
		}

		public string CutText { get; private set; }
	}

	public class DisconnectedEventArgs : EventArgs
	{
		public DisconnectedEventArgs(string message)
		{
			Message = message;
		}

		public string Message { get; private set; }
	}

	public class AuthErrorEventArgs : EventArgs
	{
		public AuthErrorEventArgs(AuthErrorType errorType, string message)
		{
			ErrorType = errorType;
			Message = message;
		}

		public AuthErrorType ErrorType { get; private set; }
		public string Message { get; private set; }
	}

	public class ErrorEventArgs : EventArgs
	{
		public ErrorEventArgs(string message)
		{
			Message = message;
		}

		public string Message { get; private set; }
	}

	/// <summary>
	/// Update holds the pixels of the updated rectangle only; X and Y place it on the remote screen.
	/// </summary>
	public class FrameBufferUpdatedEventArgs : EventArgs
	{
		public FrameBufferUpdatedEventArgs(Image update, int x, int y)
		{
			Update = update;
			X = x;
			Y = y;
		}

		public Image Update { get; private set; }
		public int X { get; private set; }
		public int Y { get; private set; }
	}

	/// <summary>
	/// The Synchronizer copies the updated rectangle into a buffer laid out as the whole remote
	/// screen, 32 bits per pixel.
	/// </summary>
	public class FrameBufferUpdatedAdvancedEventArgs : EventArgs
	{
		public FrameBufferUpdatedAdvancedEventArgs(Rectangle updatedRectangle, IFrameBufferSynchronizer synchronizer)
		{
			UpdatedRectangle = updatedRectangle;
			Synchronizer = synchronizer;
		}

		public Rectangle UpdatedRectangle { get; private set; }
		public IFrameBufferSynchronizer Synchronizer { get; private set; }
	}

	public class FrameBufferSizeChangedEventArgs : EventArgs
	{
		public FrameBufferSizeChangedEventArgs(int width, int height, PixelFormat currentPixelFormat)
		{
			Width = width;
			Height = height;
			CurrentPixelFormat = currentPixelFormat;
		}

		public int Width { get; private set; }
		public int Height { get; private set; }
		public PixelFormat CurrentPixelFormat { get; private set; }
	}

	/// <summary>
	/// A handler sets Password; left null, the authentication is cancelled.
	/// </summary>
	public class RequestPasswordEventArgs : EventArgs
	{
		public string Password { get; set; }
	}
}
