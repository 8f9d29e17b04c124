using System;
using System.Net.Sockets;
using System.IO;
using GalreRo.RemoteCoreSDK.Viewer.Input;

namespace GalreRo.RemoteCoreSDK.Viewer
{
	/// <summary>
	/// Key and pointer input go through the inherited sender interfaces, so one core object carries
	/// both input and session control.
	/// </summary>
	public interface IViewerCore : IRFBKeyEventsSender, IRFBPointerEventsSender, IDisposable
	{
		bool WasStarted { get; }
		CoreEventsProvider EventsProvider { get; }

		/// <summary>
		/// Opens a Stream of data from a Server socket.
		/// In other words, the server and the client are connected via this socket.</br>
		/// It blocks until the Server receives a Stream.</br>
		/// See RFB protocol : 6.1 Initialisation Messages.
		/// </summary>
		/// <param name="host">A socket host to initiate the Server connection.</param>
		/// <param name="port">A socket port to initiate the Server connection.</param>
		/// <param name="sharedFlag">If it is true, the Server should allow other clients to use this desktop simultaneously;
		/// otherwise, the Server should make this client exclusive to use this desktop for itself only.</param>
		void Start(string host, ushort port, bool sharedFlag);
		/// <summary>
		/// Opens a Stream of data from a Server socket.
		/// In other words, the server and the client are connected via this socket.</br>
		/// It blocks until the Server receives a Stream.</br>
		/// See RFB protocol : 6.1 Initialisation Messages.
		/// </summary>
		/// <param name="stream">A Stream to initiate the Server connection.</param>
		/// <param name="sharedFlag">If it is true, the Server should allow other clients to use this desktop simultaneously;
		/// otherwise, the Server should make this client exclusive to use this desktop for itself only.</param>
		void Start(Stream stream, bool sharedFlag);
		/// <summary>
		/// Opens a Stream of data from a Server socket.
		/// In other words, the server and the client are connected via this socket.</br>
		/// It blocks until the Server receives a Stream.</br>
		/// See RFB protocol : 6.1 Initialisation Messages.
		/// </summary>
		/// <param name="socket">A socket to initiate the Server connection.</param>
		/// <param name="sharedFlag">If it is true, the Server should allow other clients to use this desktop simultaneously;
		/// otherwise, the Server should make this client exclusive to use this desktop for itself only.</param>
		void Start(Socket socket, bool sharedFlag);
		/// <summary>
		/// Stop ends the session; WaitTermination blocks until the session has finished.
		/// </summary>
		void Stop();
		void WaitTermination();

		string GetProtocolString();
		string GetRemoteDesktopName();
		/// <summary>
		/// StopUpdating and ResumeUpdating are meant as a pair around a pause in screen updates.
		/// </summary>
		void StopUpdating();
		void ResumeUpdating();
		void RefreshFrameBuffer();
		void SendCutTextEvent(string cutText);

		/// <summary>
		/// The settings below change how the server sends images, such as encoding, JPEG quality,
		/// compression and pixel depth.
		/// </summary>
		void SetPreferredEncoding(EncodingTypes encodingType);
		void AllowCopyRect(bool allow);
		void SetJpegQualityLevel(JpegQualityLevel newJpegQualityLevel);
		void SetCompressionLevel(CompressionLevel newCompressionLevel);
		void EnableCursorShapeUpdates(bool enabled);
		void IgnoreCursorShapeUpdates(bool ignored);
		/// <summary>
		/// Takes a delay in milliseconds applied to update requests.
		/// </summary>
		void DeferUpdateRequests(int milliseconds);
		void ForceFullUpdateRequests(bool forceUpdate);
		/// <summary>
		/// Changes the pixel depth; the bitmap buffer must be sized for the new depth.
		/// </summary>
		void SetPixelFormat(BppType newFormat);
		void SetTightSecurityEnabled(bool enabled);
	}
}
