using System;

namespace GalreRo.RemoteCoreSDK.Viewer
{
	/// <summary>
	/// Internal contract for session events; IViewerCore exposes the concrete CoreEventsProvider
	/// rather than this interface.
	/// </summary>
	interface ICoreEventsProvider
	{
		event EventHandler Bell;
		event EventHandler<CutTextEventArgs> CutText;
		event EventHandler Established;
		/// <summary>
		/// Both Established and Connected exist; handlers should not assume one implies the other.
		/// </summary>
		event EventHandler Connected;
		event EventHandler<DisconnectedEventArgs> Disconnected;
		event EventHandler<AuthErrorEventArgs> AuthError;
		event EventHandler<ErrorEventArgs> Error;
		event EventHandler<FrameBufferUpdatedEventArgs> FrameBufferUpdated;

		/// <summary>
		/// If <code>IsAdvancedFbUpdateEventMode == false</code> then <code>FrameBufferUpdatedAdvanced</code> event is never raised</br>
		/// if <code>IsAdvancedFbUpdateEventMode == true</code> then <code>FrameBufferUpdated</code> event is never raised
		/// <remarks>
		/// Default value <code>false</code>
		/// </remarks>
		/// </summary>
		bool IsAdvancedFbUpdateEventMode { set; get; }

		/// <summary>
		/// Raised instead of FrameBufferUpdated only while IsAdvancedFbUpdateEventMode is true.
		/// </summary>
		event EventHandler<FrameBufferUpdatedAdvancedEventArgs> FrameBufferUpdatedAdvanced;

		event EventHandler<FrameBufferSizeChangedEventArgs> FrameBufferSizeChanged;
		event EventHandler<RequestPasswordEventArgs> RequestPassword;
	}
}
