/*
 * Holds the session events of a viewer core and raises them through protected On methods that a
 * subclass calls. Each On method hands its event field and args to one of two private Raise
 * helpers. These call the handlers synchronously on the calling thread, with the provider as
 * sender, and skip the call when nothing is subscribed. IsAdvancedFbUpdateEventMode is only stored
 * here; a subclass reads it to pick which frame buffer event to raise.
 */
using System;

namespace GalreRo.RemoteCoreSDK.Viewer
{
	/// <summary>
	/// The session events of a viewer core. The core raises them on its own thread through the
	/// protected On... methods.
	/// </summary>
	public class CoreEventsProvider : ICoreEventsProvider
	{
		public event EventHandler Bell;
		public event EventHandler<CutTextEventArgs> CutText;
		public event EventHandler Established;
		public event EventHandler Connected;
		public event EventHandler<DisconnectedEventArgs> Disconnected;
		public event EventHandler<AuthErrorEventArgs> AuthError;
		public event EventHandler<ErrorEventArgs> Error;
		public event EventHandler<FrameBufferUpdatedEventArgs> FrameBufferUpdated;
		public event EventHandler<FrameBufferUpdatedAdvancedEventArgs> FrameBufferUpdatedAdvanced;
		public event EventHandler<FrameBufferSizeChangedEventArgs> FrameBufferSizeChanged;
		public event EventHandler<RequestPasswordEventArgs> RequestPassword;

		public bool IsAdvancedFbUpdateEventMode { set; get; }

		protected void OnBell() { Raise(Bell, EventArgs.Empty); }
		protected void OnCutText(CutTextEventArgs e) { Raise(CutText, e); }
		protected void OnEstablished() { Raise(Established, EventArgs.Empty); }
		protected void OnConnected() { Raise(Connected, EventArgs.Empty); }
		protected void OnDisconnected(DisconnectedEventArgs e) { Raise(Disconnected, e); }
		protected void OnAuthError(AuthErrorEventArgs e) { Raise(AuthError, e); }
		protected void OnError(ErrorEventArgs e) { Raise(Error, e); }
		protected void OnFrameBufferUpdated(FrameBufferUpdatedEventArgs e) { Raise(FrameBufferUpdated, e); }
		protected void OnFrameBufferUpdatedAdvanced(FrameBufferUpdatedAdvancedEventArgs e) { Raise(FrameBufferUpdatedAdvanced, e); }
		protected void OnFrameBufferSizeChanged(FrameBufferSizeChangedEventArgs e) { Raise(FrameBufferSizeChanged, e); }
		protected void OnRequestPassword(RequestPasswordEventArgs e) { Raise(RequestPassword, e); }

		/// <summary>
		/// The event field is read once when it is passed in, so the null check and the call use
		/// the same delegate; an event nobody subscribed to is null and is skipped.
		/// </summary>
		private void Raise(EventHandler handler, EventArgs e)
		{
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// This is the twin of the helper above for EventHandler&lt;T&gt;, so each typed args
		/// object reaches its handlers without a cast.
		/// </summary>
		private void Raise<T>(EventHandler<T> handler, T e) where T : EventArgs
		{
			if (handler != null)
			{
				handler(this, e);
			}
		}
	}
}
