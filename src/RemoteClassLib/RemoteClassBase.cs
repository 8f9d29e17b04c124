/*
 * Lets a GUI-side object drive a matching object in a separate process over MsgConnect and receive
 * its callbacks. Each instance builds a localhost socket destination from its lane number, asks
 * the remote factory for an object id once, and then sends or posts messages addressed to that id.
 * Outgoing overloads pack ints, bools, strings, string arrays, raw structs, file batches or
 * bitmaps into the message body. Synchronous sends read the result code and any reply bytes back
 * from the same message. Incoming callbacks arrive on a queue named after the concrete class and
 * are passed on to attached views. Views must detach before Cleanup, which then disposes the
 * queue.
 */
namespace RemoteClassLib
{
	using System;
	using System.Runtime.InteropServices;
	using System.Drawing;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.IO;


	using Logging;
	using Misc.Diagnostics;
	using Misc.Imaging;
	using MsgConnect;
	using ModelViewLib;

	using Selmerix.Localization;

	using Misc.Exceptions;

	/// <summary>
	/// Subclasses supply CallbackMessageHandler and call CreateRemoteObject before sending. Every
	/// send and post here skips the transport while the object id is -1.
	/// </summary>
	public abstract class RemoteClassBase : IDisposable
	{
		/// <summary>
		/// Wired to the message queue in the constructor. It runs for each message posted to this
		/// class's queue and is expected to pass the unpacked data to NotifyViews.
		/// </summary>
		public abstract void CallbackMessageHandler(object Sender, MCHandleMessageEventArgs Args);

		/// <summary>
		/// Takes the delegates still subscribed to _views and logs one internal error per delegate
		/// as type.method, using "(unknown)" for a missing target or method. A static handler has
		/// no Target, so its type shows as "(unknown)". A null or empty list does nothing.
		/// </summary>
		protected void CheckViewsAttached(Delegate[] invokationList)
		{
			if (invokationList != null && invokationList.Length > 0)
			{
				List<string> names = new List<string>();
				foreach (Delegate d in invokationList)
				{
					string typeName = (d != null && d.Target != null) ? d.Target.GetType().Name : null;
					string methodName = (d != null && d.Method != null) ? d.Method.Name : null;
					names.Add(typeName + "." + methodName);
					Log.writeIntErr(Msg.L("@View still attached: {0}.{1}", typeName ?? "(unknown)", methodName ?? "(unknown)"));
				}

				// Only builds whose define reports "DEBUG" turn leftover views into an exception.
				// Other builds just log and carry on to Dispose.
				if (RuntimeUtils.BuildDefine() == "DEBUG")
				{
					throw new InvalidOperationException("Some views are still attached");
				}
			}
		}

		/// <summary>
		/// Suffix used instead of an object id to address the remote factory in CreateRemoteObject.
		/// </summary>
		protected const string REMOTE_FACTORY = "RemoteFactory";

		/// <summary>
		/// One messenger shared by every instance and subclass. Each queue and every send and post
		/// goes through it.
		/// </summary>
		protected static readonly MCMessenger _messenger = Messenger.Instance()._messenger;

		/// <summary>
		/// Created per instance and disposed in Dispose(true). Its handler list holds the single
		/// handler added in the constructor.
		/// </summary>
		public MCQueue _messageQueue = new MCQueue();

		/// <summary>
		/// -1 means no remote object yet. CreateRemoteObject replaces it with the factory's reply,
		/// and methods that take an objectID of -1 build the message but never send it.
		/// </summary>
		protected int _objectID = -1;

		/// <summary>
		/// Fixed per lane; object ids or the factory suffix are appended to it in Destination and
		/// CreateRemoteObject.
		/// </summary>
		protected readonly string DESTINATION;

		public RemoteClassBase(int laneNum)
		{
			DESTINATION = string.Format("Socket:127.0.0.1:{0}|", 6000 + 2*laneNum);

			// The real-time process posts its callbacks to the queue named after the class.
			_messageQueue.QueueName = GetType().Name;
			// The queue must be bound to the shared messenger before the handler is added; the
			// handler forwards every message to the subclass's CallbackMessageHandler.
			_messageQueue.Messenger = _messenger;
			MCMessageHandler handler = new MCMessageHandler();
			handler.OnMessage += CallbackMessageHandler;
			_messageQueue.Handlers.Add(handler);
		}

		/// <summary>
		/// The views that CallbackMessageHandler hands the unpacked callback data to.
		/// </summary>
		private event UpdateEventHandler _views;

		/// <summary>
		/// Adds the view's Update method to the multicast event. Attaching the same view twice adds
		/// it twice, so it is then called twice per notification.
		/// </summary>
		public void Attach(IView view)
		{
			_views += view.Update;
		}

		/// <summary>
		/// Removes one subscription of the view's Update. A view that was never attached is ignored
		/// by the event removal.
		/// </summary>
		public void Detach(IView view)
		{
			_views -= view.Update;
		}

		protected void NotifyViews(object data)
		{
			// The event is read into a local before the null check, so a Detach between the check
			// and the call cannot leave a null delegate to be invoked.
			UpdateEventHandler views = _views;
			if (views != null) views(data);
		}

		/// <summary>
		/// At shutdown: every view should have detached by now.
		/// </summary>
		public void Cleanup()
		{
			UpdateEventHandler views = _views;
			// Views are checked before disposal, so in a DEBUG build a leftover view throws and
			// Dispose is not reached.
			CheckViewsAttached(views != null ? views.GetInvocationList() : null);
			Dispose();
		}

		public int ObjectID
		{
			get { return _objectID; }
		}

		private string Destination(int objectID)
		{
			return DESTINATION + objectID;
		}

		/// <summary>
		/// Synchronous send with two ints. The message is passed by ref, so msg.Result holds the
		/// remote reply afterwards. When objectID is -1 the result returned is whatever
		/// CreateMessageSimple put there.
		/// </summary>
		public int SendMessage(int objectID, int msgCode, int param1)
		{
			var msg = MCMessenger.CreateMessageSimple(msgCode, param1, 0);
			if (objectID != -1) _messenger.SendMessage(Destination(objectID), ref msg, null);
			return msg.Result;
		}

		public int SendMessage(int objectID, int msgCode, int param1, int param2)
		{
			var msg = MCMessenger.CreateMessageSimple(msgCode, param1, param2);
			if (objectID != -1) _messenger.SendMessage(Destination(objectID), ref msg, null);
			return msg.Result;
		}

		public string SendMessageReturnStr(int objectID, int msgCode, int param1)
		{
			var msg = MCMessenger.CreateMessageSimple(msgCode, param1, 0);

			// Marks the message as a struct/class payload so the reply can carry bytes back. The
			// reply body is decoded as UTF-16, two bytes per character.
			msg.DataType = MCBinDataType.MCDT_STRUCT_CLASS;
			if (objectID != -1) _messenger.SendMessage(Destination(objectID), ref msg, null);
			return System.Text.Encoding.Unicode.GetString(msg.Data);
		}

		/// <summary>
		/// Post variants hand the message over by value and return nothing, so no result or reply
		/// data is available to the caller.
		/// </summary>
		public void PostMessage(int objectID, int msgCode, int param1)
		{
			var msg = MCMessenger.CreateMessageSimple(msgCode, param1, 0);
			if (objectID != -1) _messenger.PostMessage(Destination(objectID), msg, null);
		}

		public void PostMessage(int objectID, int msgCode, int param1, int param2)
		{
			var msg = MCMessenger.CreateMessageSimple(msgCode, param1, param2);
			if (objectID != -1) _messenger.PostMessage(Destination(objectID), msg, null);
		}

		public int SendMessage(int objectID, int msgCode, bool param1)
		{
			// The bool is sent as 1 or 0 in param1.
			int p = param1 ? 1 : 0;
			MCMessage msg = MCMessenger.CreateMessageSimple(msgCode, p, 0);
			if (objectID != -1) _messenger.SendMessage(Destination(objectID), ref msg, null);
			return msg.Result;
		}

		// Create this remote instance.
		public int CreateRemoteObject(REMOTE_FACTORY_MSGS msgCode)
		{
			// The factory is asked only while the id is still -1. Later calls return the cached id
			// without sending anything, so a subclass can call this more than once.
			if (_objectID == -1)
			{
				MCMessage msg = MCMessenger.CreateMessageSimple((int) msgCode, 0, 0);
				// Addressed to "<lane prefix>RemoteFactory" rather than to an object id. The
				// reply's Result becomes the object id and is also returned.
				_messenger.SendMessage(DESTINATION + REMOTE_FACTORY, ref msg, null);
				return _objectID = msg.Result;
			}

			return _objectID;
		}

		public bool DeleteRemoteObject_dontUse(int objectID)
		{
			// Always throws, whatever id is given; remote objects are never deleted from this
			// side.
			throw new NotSupportedException("Deleting a non-transient remote object from the GUI is not supported");
		}

		// Send a message with data
		public int SendMessage<T>(int objectID, int msgCode, IntPtr pData)
		{
			return SendMessage(objectID, msgCode, pData, typeof (T));
		}

		/// <summary>
		/// Copies exactly Marshal.SizeOf(dataType) bytes from pData into a managed array, so pData
		/// must point at an instance with that marshalled layout. The generic overloads pass
		/// typeof(T) here.
		/// </summary>
		public int SendMessage(int objectID, int msgCode, IntPtr pData, Type dataType)
		{
			var bytes = new byte[Marshal.SizeOf(dataType)];
			Marshal.Copy(pData, bytes, 0, Marshal.SizeOf(dataType));

			MCMessage msg = new MCMessage();
			msg.MsgCode = msgCode;
			msg.Data = bytes;
			msg.DataSize = bytes.Length;

			if (objectID != -1) _messenger.SendMessage(Destination(objectID), ref msg, null);

			return msg.Result;
		}

		/// <summary>
		/// In-out struct call: the struct's bytes go out, and after the send msg.Data is copied
		/// back over the same memory at pData. The reply must therefore be at least
		/// SizeOf(dataType) bytes long.
		/// </summary>
		public int SendMessageInOut(int objectID, int msgCode, IntPtr pData, Type dataType, int param1, int param2)
		{
			var bytes = new byte[Marshal.SizeOf(dataType)];
			Marshal.Copy(pData, bytes, 0, Marshal.SizeOf(dataType));
			MCMessage msg = new MCMessage();
			msg.MsgCode = msgCode;
			msg.Param1 = param1;
			msg.Param2 = param2;

			msg.DataType = MCBinDataType.MCDT_STRUCT_CLASS;
			msg.Data = bytes;
			msg.DataSize = bytes.Length;

			if (objectID != -1) _messenger.SendMessage(Destination(objectID), ref msg, null);
			// Runs even when objectID is -1, in which case the bytes copied back are the ones just
			// sent.
			Marshal.Copy(msg.Data, 0, pData, Marshal.SizeOf(dataType));

			return msg.Result;
		}

		/// <summary>
		/// Same in-out exchange for a managed array: the caller's array reference is replaced by
		/// whatever Data the reply carries.
		/// </summary>
		public int SendMessageInOut(int objectID, int msgCode, ref byte[] data, int param1, int param2)
		{
			var msg = new MCMessage
				          {
					          MsgCode = msgCode,
					          Param1 = param1,
					          Param2 = param2,
					          DataType = MCBinDataType.MCDT_STRUCT_CLASS,
					          Data = data,
					          DataSize = data.Length

				          };
			if (objectID != -1) _messenger.SendMessage(Destination(objectID), ref msg, null);
			data = msg.Data;

			return msg.Result;
		}

		/// <summary>
		/// Sends the array as an MCDT_ARRAY payload of its full length. The string-array overloads
		/// use param2 to pass the offset just past the last string.
		/// </summary>
		public int SendMessage(int objectID, int msgCode, byte[] data, int param1, int param2)
		{
			MCMessage msg = new MCMessage();
			msg.MsgCode = msgCode;
			msg.Data = data;
			msg.DataSize = data.Length;
			msg.Param1 = param1;
			msg.Param2 = param2;
			msg.DataType = MCBinDataType.MCDT_ARRAY;
			if (objectID != -1) _messenger.SendMessage(Destination(objectID), ref msg, null);
			return msg.Result;
		}

		public void PostMessage(int objectID, int msgCode, byte[] data, int param1, int param2)
		{
			MCMessage msg = new MCMessage();
			msg.MsgCode = msgCode;
			msg.Data = data;
			msg.DataSize = data.Length;
			msg.Param1 = param1;
			msg.Param2 = param2;
			msg.DataType = MCBinDataType.MCDT_ARRAY;
			if (objectID != -1) _messenger.PostMessage(Destination(objectID), msg, null);
		}

		/// <summary>
		/// Post form of a raw struct; the struct bytes are copied first, so pData may change after
		/// the call returns.
		/// </summary>
		public void PostMessage(int objectID, int msgCode, IntPtr pData, Type dataType, int param1, int param2)
		{
			var bytes = new byte[Marshal.SizeOf(dataType)];
			Marshal.Copy(pData, bytes, 0, Marshal.SizeOf(dataType));
			var msg = new MCMessage
				          {
					          MsgCode = msgCode,
					          Param1 = param1,
					          Param2 = param2,
					          DataType = MCBinDataType.MCDT_ARRAY,
					          Data = bytes,
					          DataSize = bytes.Length
				          };
			if (objectID != -1) _messenger.PostMessage(Destination(objectID), msg, null);
		}

		public int SendMessage<T>(int objectID, int msgCode, IntPtr pData, int param1)
		{
			return SendMessage(objectID, msgCode, pData, typeof (T), param1);
		}

		public int SendMessage(int objectID, int msgCode, IntPtr pData, Type type, int param1)
		{
			var bytes = new byte[Marshal.SizeOf(type)];
			Marshal.Copy(pData, bytes, 0, Marshal.SizeOf(type));
			MCMessage msg = new MCMessage();
			msg.MsgCode = msgCode;
			msg.Data = bytes;
			msg.DataSize = bytes.Length;
			msg.Param1 = param1;

			if (objectID != -1) _messenger.SendMessage(Destination(objectID), ref msg, null);
			return msg.Result;
		}

		public int SendMessage(int objectID, int msgCode, IntPtr pData, Type type, int param1, int param2)
		{
			var bytes = new byte[Marshal.SizeOf(type)];
			Marshal.Copy(pData, bytes, 0, Marshal.SizeOf(type));
			MCMessage msg = new MCMessage();
			msg.MsgCode = msgCode;
			msg.Data = bytes;
			msg.DataSize = bytes.Length;
			msg.Param1 = param1;
			msg.Param2 = param2;

			if (objectID != -1) _messenger.SendMessage(Destination(objectID), ref msg, null);
			return msg.Result;
		}

		/// <summary>
		/// Like the struct sends, but the byte count comes from the caller rather than a marshalled
		/// type, so variable-length blocks can be sent.
		/// </summary>
		public int SendSizedMessage(int objectID, int msgCode, IntPtr pData, int sizeData_bytes, int param1)
		{
			byte[] bytes = new byte[sizeData_bytes];
			Marshal.Copy(pData, bytes, 0, sizeData_bytes);
			MCMessage msg = new MCMessage();
			msg.MsgCode = msgCode;
			msg.Data = bytes;
			msg.DataSize = bytes.Length;
			msg.Param1 = param1;
			if (objectID != -1) _messenger.SendMessage(Destination(objectID), ref msg, null);
			return msg.Result;
		}

		/// <summary>
		/// Copies sizeData_bytes of the reply back to pData, so the reply must be at least that
		/// long.
		/// </summary>
		public int SendSizedMessageInOut(int objectID, int msgCode, IntPtr pData, int sizeData_bytes, int param1, int param2)
		{
			byte[] bytes = new byte[sizeData_bytes];
			Marshal.Copy(pData, bytes, 0, sizeData_bytes);
			MCMessage msg = new MCMessage();
			msg.MsgCode = msgCode;
			msg.Param1 = param1;
			msg.Param2 = param2;

			msg.DataType = MCBinDataType.MCDT_STRUCT_CLASS;
			msg.Data = bytes;
			msg.DataSize = bytes.Length;

			if (objectID != -1) _messenger.SendMessage(Destination(objectID), ref msg, null);
			Marshal.Copy(msg.Data, 0, pData, sizeData_bytes);

			return msg.Result;
		}

		public int SendMessage<T>(int objectID, int msgCode, IntPtr pData, int param1, int param2)
		{
			var bytes = new byte[Marshal.SizeOf(typeof (T))];
			Marshal.Copy(pData, bytes, 0, Marshal.SizeOf(typeof (T)));
			MCMessage msg = new MCMessage();
			msg.MsgCode = msgCode;
			msg.Data = bytes;
			msg.DataSize = bytes.Length;
			msg.Param1 = param1;
			msg.Param2 = param2;

			if (objectID != -1) _messenger.SendMessage(Destination(objectID), ref msg, null);
			return msg.Result;
		}

		/// <summary>
		/// Sends a struct and decodes the reply as a T. RawDataToObject requires the reply to be
		/// exactly SizeOf(T) bytes, or it throws ArraySizeMismatchException.
		/// </summary>
		public T SendMessage<T>(int objectID, int msgCode, IntPtr pData, MCBinDataType dt) where T : struct
		{
			var bytes = new byte[Marshal.SizeOf(typeof (T))];
			Marshal.Copy(pData, bytes, 0, Marshal.SizeOf(typeof (T)));

			MCMessage msg = new MCMessage
				                {
					                MsgCode = msgCode,
					                Data = bytes,
					                DataSize = bytes.Length,
					                DataType = dt
				                };

			if (objectID != -1) _messenger.SendMessage(Destination(objectID), ref msg, null);
			return RawDataToObject<T>(ref msg.Data);
		}

		/// <summary>
		/// Sends two ints with no body and unpacks the reply body into returnValue, which must be
		/// exactly SizeOf(T) bytes.
		/// </summary>
		public int SendMessage<T>(int objectID, int msgCode, int param1, out T returnValue) where T : struct
		{
			var msg = MCMessenger.CreateMessageSimple(msgCode, param1, 0);
			msg.DataType = MCBinDataType.MCDT_STRUCT_CLASS;
			if (objectID != -1) _messenger.SendMessage(Destination(objectID), ref msg, null);
			RawDataToObject(ref msg.Data, out returnValue);
			return msg.Result;
		}

		/// <summary>
		/// Reads a reply into caller memory at ptr. The reply may be shorter than the type, in
		/// which case only DataSize bytes are written and the rest of the target is left as it was.
		/// </summary>
		public int SendGetVariableSizeMessage(int objectID, int msgCode, IntPtr ptr, Type type, int param1, int param2)
		{
			var msg = MCMessenger.CreateMessageSimple(msgCode, param1, param2);
			msg.DataType = MCBinDataType.MCDT_STRUCT_CLASS;
			if (objectID != -1) _messenger.SendMessage(Destination(objectID), ref msg, null);
			int s = Marshal.SizeOf(type);
			// A reply longer than the target type would overrun ptr, so it is rejected before any
			// copy.
			if (msg.DataSize > s) throw new ArraySizeMismatchException(msg.DataSize, s);
			Marshal.Copy(msg.Data, 0, ptr, msg.DataSize);
			return msg.Result;
		}

#pragma warning disable 0169 // Hide "not used" warnings in this block.

		/// <summary>
		/// Splits a reply into a fixed part and a trailing variable part. The first SizeOf(type)
		/// bytes go to ptr, and the rest goes into a newly allocated HGlobal block that the caller
		/// owns and must free with Marshal.FreeHGlobal. For example, a 16-byte type and a 40-byte
		/// reply give 16 bytes at ptr and a 24-byte block.
		/// </summary>
		protected int SendGetWithAllocatedDynamicSize(int objectID, int msgCode, byte[] customInputData, IntPtr ptr,
		                                              Type type, out IntPtr ptrDynamicData, out int nDynamicSize, int param1,
		                                              int param2)
		{
			var msg = MCMessenger.CreateMessageSimple(msgCode, param1, param2);
			msg.Data = customInputData;
			msg.DataSize = (customInputData != null) ? customInputData.Length : 0;
			msg.DataType = MCBinDataType.MCDT_STRUCT_CLASS;

			if (objectID != -1) _messenger.SendMessage(Destination(objectID), ref msg, null);
			int s = Marshal.SizeOf(type);

			// A reply shorter than the fixed part copies nothing at all, and both outs come back
			// as zero.
			if (msg.DataSize >= s)
			{
				Marshal.Copy(msg.Data, 0, ptr, s);

				nDynamicSize = msg.DataSize - s;

				// Allocate space for dynamic data at end
				if (nDynamicSize < 0) nDynamicSize = 0;

				// No block is allocated when the reply is exactly the fixed size, so callers must
				// handle IntPtr.Zero.
				ptrDynamicData = (nDynamicSize > 0) ? Marshal.AllocHGlobal(nDynamicSize) : IntPtr.Zero;

				if (ptrDynamicData != IntPtr.Zero)
				{
					Marshal.Copy(msg.Data, s, ptrDynamicData, nDynamicSize);
				}
			}
			else
			{
				ptrDynamicData = IntPtr.Zero;
				nDynamicSize = 0;
			}

			return msg.Result;
		}

#pragma warning restore 0169 // Restore "not used" warnings for this block.

		public int SendMessage<T>(int objectID, int msgCode, int param1, int param2, out T returnValue) where T : struct
		{
			var msg = MCMessenger.CreateMessageSimple(msgCode, param1, param2);
			msg.DataType = MCBinDataType.MCDT_STRUCT_CLASS;
			if (objectID != -1) _messenger.SendMessage(Destination(objectID), ref msg, null);
			RawDataToObject(ref msg.Data, out returnValue);
			return msg.Result;
		}

		public int SendMessage(int objectID, int msgCode, int param1, int param2, out byte[] returnValue)
		{
			var msg = MCMessenger.CreateMessageSimple(msgCode, param1, param2);
			msg.DataType = MCBinDataType.MCDT_STRUCT_CLASS;
			if (objectID != -1) _messenger.SendMessage(Destination(objectID), ref msg, null);
			returnValue = msg.Data;
			return msg.Result;
		}

		public int SendMessage(int objectID, int msgCode, String value, System.Text.Encoding encoding, int param1, int param2)
		{
			byte[] bytes = encoding.GetBytes(value + '\0');
			MCMessage msg = new MCMessage();
			msg.MsgCode = msgCode;
			msg.DataType = MCBinDataType.MCDT_ARRAY;
			msg.Data = bytes;
			msg.DataSize = bytes.Length;
			msg.Param1 = param1;
			msg.Param2 = param2;

			if (objectID != -1) _messenger.SendMessage(Destination(objectID), ref msg, null);
			return msg.Result;
		}

		/// <summary>
		/// Packs strings back to back, each followed by two zero bytes. ndxEnd is the offset just
		/// past the last terminator, which can be less than the returned array's length.
		/// </summary>
		private static byte[] StringArrayToBytes(System.Text.Encoding encoding, string[] values, out int ndxEnd)
		{
			int nMaxLength = 0;
			for (int i = 0; i < values.Length; ++i)
			{
				// GetMaxByteCount is an upper bound, so the buffer can have zero padding past
				// ndxEnd; the +2 reserves room for each terminator.
				nMaxLength += encoding.GetMaxByteCount(values[i].Length) + 2;
			}

			byte[] bytes = new byte[nMaxLength];
			int ndx = 0;
			for (int i = 0; i < values.Length; ++i)
			{
				int actualBytesUsed = encoding.GetBytes(values[i], 0, values[i].Length, bytes, ndx);
				// The terminator bytes are never written; they are zero because a new array starts
				// zeroed. For example, "ab" in UTF-16 takes 4 bytes, so ndx moves from 0 to 6.
				ndx += actualBytesUsed + 2; // skip past null terminator. Allow for two bytes per null terminator, to accommodate Unicode.
			}

			ndxEnd = ndx;
			return bytes;
		}

		/// <summary>
		/// The whole buffer is sent, and ndxEnd travels in param2 so the receiver knows where the
		/// packed strings end.
		/// </summary>
		public int SendMessage(int objectID, int msgCode, string[] values, System.Text.Encoding encoding, int param1)
		{
			int ndxEnd;
			byte[] bytes = StringArrayToBytes(encoding, values, out ndxEnd);
			// Resolves to the byte[] overload, with ndxEnd as param2.
			return SendMessage(objectID, msgCode, bytes, param1, ndxEnd);
		}

		public void PostMessage(int objectID, int msgCode, string[] values, System.Text.Encoding encoding, int param1)
		{
			int ndxEnd;
			byte[] bytes = StringArrayToBytes(encoding, values, out ndxEnd);
			PostMessage(objectID, msgCode, bytes, param1, ndxEnd);
		}


		/// <summary>
		/// Convenience form: UTF-16 encoding and param1 of 0.
		/// </summary>
		public int SendMessage(int objectID, int msgCode, params string[] values)
		{
			return SendMessage(objectID, msgCode, values, System.Text.Encoding.Unicode, 0);
		}

		public void PostMessage(int objectID, int msgCode, params string[] values)
		{
			PostMessage(objectID, msgCode, values, System.Text.Encoding.Unicode, 0);
		}

		public int SendMessage(int objectID, int msgCode, String value, System.Text.Encoding encoding)
		{
			return SendMessage(objectID, msgCode, value, encoding, 0, 0);
		}

		public int SendMessage(int objectID, int msgCode, String value)
		{
			return SendMessage(objectID, msgCode, value, System.Text.Encoding.Unicode, 0, 0);
		}

		public int SendMessage(int objectID, int msgCode, String value, int param1, int param2)
		{
			return SendMessage(objectID, msgCode, value, System.Text.Encoding.Unicode, param1, param2);
		}

		/// <summary>
		/// Serialises the batch with the given encoding and sends it as a plain byte array.
		/// </summary>
		public int SendMessage(int objectID, int msgCode, FileBatch fileBatch, System.Text.Encoding encoding, int param1, int param2)
		{
			byte[] bytes = fileBatch.GetBytes(encoding);
			return SendMessage(objectID, msgCode, bytes, param1, param2);
		}

		public void PostMessage(int objectID, int msgCode, FileBatch fileBatch, System.Text.Encoding encoding, int param1, int param2)
		{
			byte[] bytes = fileBatch.GetBytes(encoding);
			PostMessage(objectID, msgCode, bytes, param1, param2);
		}

		/// <summary>
		/// Collects file names grouped by directory and serialises them into one binary block. The
		/// block holds a header, a section of directory entries, a section of per-directory file
		/// lists and a closing footer, with offsets tying the sections together.
		/// </summary>
		public class FileBatch
		{
			private class FileSetInfo
			{
				public readonly string DirectoryName;
				/// <summary>
				/// A set, so adding the same file name twice to one directory keeps one entry;
				/// names are compared case-sensitively with the default comparer.
				/// </summary>
				public readonly HashSet<string> Files = new HashSet<string>();
				public int IndexFirstByteDirectoryHeader;
				public int IndexFirstByteFilesHeader;

				public FileSetInfo(string sDirectoryName)
				{
					DirectoryName = sDirectoryName;
				}
			}

			private Dictionary<string, FileSetInfo> m_filesByDirectory = new Dictionary<string, FileSetInfo>();

			/// <summary>
			/// Creates the directory entry on first use, so directories are stored once per
			/// distinct key string.
			/// </summary>
			public void Add(string sDirectory, string sFile)
			{
				if (!m_filesByDirectory.ContainsKey(sDirectory))
				{
					m_filesByDirectory.Add(sDirectory, new FileSetInfo(sDirectory));
				}

				m_filesByDirectory[sDirectory].Files.Add(sFile);
			}

			public int CountFiles()
			{
				int nCount = 0;

				foreach (KeyValuePair<string, FileSetInfo> pair in m_filesByDirectory)
				{
					nCount += pair.Value.Files.Count;
				}

				return nCount;
			}

			/// <summary>
			/// Joins each directory with each of its files using Path.Combine; the order follows
			/// dictionary and set enumeration.
			/// </summary>
			public List<string> ListFiles()
			{
				List<string> list = new List<string>();

				foreach (KeyValuePair<string, FileSetInfo> pair in m_filesByDirectory)
				{
					foreach (string sFile in pair.Value.Files)
					{
						list.Add(Path.Combine(pair.Value.DirectoryName, sFile));
					}
				}

				return list;
			}

			/// <summary>
			/// Returns the exact size GetBytes fills. For example, one directory "d" with file
			/// "f.txt" in UTF-16 needs 12 + 12 + 8 + 2 + 2 + 8 + 10 + 2 + 4 = 60 bytes.
			/// </summary>
			private int CountBytes(System.Text.Encoding encoding)
			{
				int nSizeFileBatchHeader = Marshal.SizeOf(typeof (FileBatchHeader));
				int nDirectoryHeader_size = Marshal.SizeOf(typeof (FileBatchDirectoryHeader));
				int nDirectoryFilesHeader_size = Marshal.SizeOf(typeof (FileBatchDirectoryFilesHeader));
				int nFileHeader_size = Marshal.SizeOf(typeof (FileBatchFileHeader));
				int nSizeEndMagic = Marshal.SizeOf(typeof (FileBatchFileFooter));

				// SIZE OF ALL HEADERS AND TEXT
				int nCountBytes = 0;
				nCountBytes += nSizeFileBatchHeader;

				// Terminators take the encoding's width for one '\0', matching the zeros GetBytes
				// writes.
				int nSizeNullTerminatorInBytes = encoding.GetByteCount("\0");

				foreach (var dr in m_filesByDirectory)
				{
					nCountBytes += nDirectoryHeader_size;
					nCountBytes += nDirectoryFilesHeader_size;
					nCountBytes += encoding.GetByteCount(dr.Key);
					nCountBytes += nSizeNullTerminatorInBytes;

					foreach (var fl in dr.Value.Files)
					{
						nCountBytes += nFileHeader_size;
						nCountBytes += encoding.GetByteCount(fl);
						nCountBytes += nSizeNullTerminatorInBytes;
					}
				}

				// The footer is counted once, after all directories.
				nCountBytes += nSizeEndMagic;
				return nCountBytes;
			}

			/// <summary>
			/// Constant data length structure. This is the first thing in the binary block, and is followed by the directory data.
			/// </summary>
			[StructLayout(LayoutKind.Sequential, Pack = 1)]
			private struct FileBatchHeader
			{
				public const int MAGIC = 1115667092;
				/// <summary>
				/// Written first and followed by the total byte count, so a reader can check both
				/// the start and the length of the block.
				/// </summary>
				public int Magic;
				public int ByteCount;
				public uint DirectoryCount;
			}

			/// <summary>
			/// Constant data length structure. This, followed by the directory name string, is the layout of a directory entry. There is a directory entry for 
			/// every distinct source directory. 
			/// </summary>
			[StructLayout(LayoutKind.Sequential, Pack = 1)]
			private struct FileBatchDirectoryHeader
			{
				/// <summary>
				/// Written as 0 first and then patched by GetBytes to the offset of this
				/// directory's file-list header. It is the first field, so the patch writes at the
				/// entry's start offset.
				/// </summary>
				public int IndexFirstByteFilesHeader;
				public uint CharacterCount;
				public uint FileCount;
			}

			/// <summary>
			/// Constant data length structure. It is followed by the first directory.
			/// </summary>
			[StructLayout(LayoutKind.Sequential, Pack = 1)]
			private struct FileBatchDirectoryFilesHeader
			{
				public int IndexFirstByteDirectoryHeader;
				public uint FileCount;
			}

			/// <summary>
			/// Constant data length structure. This, followed by the file name string, is the layout of a file entry. There is a file entry for 
			/// every file of a source directory. 
			/// </summary>
			[StructLayout(LayoutKind.Sequential, Pack = 1)]
			private struct FileBatchFileHeader
			{
				/// <summary>
				/// Counts UTF-16 characters of the name, not encoded bytes.
				/// </summary>
				public uint CharacterCount;
				public int IndexFirstByteDirectoryHeader;
			}

			/// <summary>
			/// Constant data length structure. It comes after all of the ordered pair data. It is an ending way to gage whether the correct amount of data was sent.
			/// </summary>
			[StructLayout(LayoutKind.Sequential, Pack = 1)]
			private struct FileBatchFileFooter
			{
				public const int MAGIC = 2016267826;

				public int EndMagic;
			}

			/// <summary>
			/// NOTES: 
			/// For various sizes of strings, length of zero is a valid input! (Specifically for looking at the last directory
			/// when doing client-server transfers.
			/// </summary>
			public unsafe byte[] GetBytes(System.Text.Encoding encoding)
			{
				int nCountBytes = CountBytes(encoding);

				byte[] buffer = new byte[nCountBytes];

				int offset = 0;

				// The terminators are written as literal zero bytes, so an encoding whose '\0' is
				// not all zeros would give a block that does not match CountBytes.
				byte[] b = encoding.GetBytes("\0");
				for (int i = 0; i < b.Length; i++)
				{
					if (b[i] != 0)
					{
						throw new AssertionFailedException(@"Assumed the null terminator bytes to be all zero.");
					}
				}

				int nNullLength = b.Length;

				{
					FileBatchHeader header;
					header.Magic = FileBatchHeader.MAGIC;
					header.ByteCount = nCountBytes;
					// Each directory counts once here, because the dictionary keys are distinct.
					header.DirectoryCount = (uint) m_filesByDirectory.Keys.Count;

					ObjectToBytes<FileBatchHeader>((IntPtr) (&header), buffer, ref offset);
				}

				foreach (var dr in m_filesByDirectory)
				{
					// Remembers where this directory entry starts, so the second pass can point
					// back to it and patch it.
					dr.Value.IndexFirstByteDirectoryHeader = offset;

					FileBatchDirectoryHeader dirHeader;
					dirHeader.CharacterCount = (uint) dr.Key.Length;
					dirHeader.FileCount = (uint) dr.Value.Files.Count;
					dirHeader.IndexFirstByteFilesHeader = 0;
					// For "d" with UTF-16, the 12-byte header sits at offset 12, the name at 24-25
					// and the terminator at 26-27, leaving the offset at 28.
					ObjectToBytes<FileBatchDirectoryHeader>((IntPtr) (&dirHeader), buffer, ref offset);

					int nByteCountDirectory = encoding.GetBytes(dr.Key, 0, dr.Key.Length, buffer, offset);
					offset += nByteCountDirectory;

					for (int i = 0; i < nNullLength; i++)
					{
						buffer[offset++] = 0;
					}
				}

				foreach (var dr in m_filesByDirectory)
				{
					int indexDirHeader = offset;
					int idxDir = dr.Value.IndexFirstByteDirectoryHeader;

					// The file-list section for this directory starts at the current offset, for
					// example 28 in the one-directory case.
					dr.Value.IndexFirstByteFilesHeader = indexDirHeader;

					FileBatchDirectoryFilesHeader fileHeader;
					fileHeader.FileCount = (uint) dr.Value.Files.Count;
					fileHeader.IndexFirstByteDirectoryHeader = idxDir;
					ObjectToBytes<FileBatchDirectoryFilesHeader>((IntPtr) (&fileHeader), buffer, ref offset);

					// Go back and fill in the first header index
					{
						// Writes that offset into the first int of the directory entry written in
						// the first pass, using a separate index so the running offset is not
						// moved.
						int j = idxDir;
						ObjectToBytes<int>((IntPtr) (&indexDirHeader), buffer, ref j);
					}

					foreach (var fl in dr.Value.Files)
					{
						FileBatchFileHeader fileHeader2;
						// Each file entry also records its directory's start offset, so a reader
						// can find a file's directory without scanning.
						fileHeader2.CharacterCount = (uint) fl.Length;
						fileHeader2.IndexFirstByteDirectoryHeader = idxDir;
						ObjectToBytes<FileBatchFileHeader>((IntPtr) (&fileHeader2), buffer, ref offset);

						int nByteCountFile = encoding.GetBytes(fl, 0, fl.Length, buffer, offset);
						offset += nByteCountFile;

						for (int i = 0; i < nNullLength; i++)
						{
							buffer[offset++] = 0;
						}
					}
				}

				{
					FileBatchFileFooter ender;
					ender.EndMagic = FileBatchFileFooter.MAGIC;

					// In the one-directory example the footer lands at offset 56, which fills the
					// 60-byte buffer exactly.
					ObjectToBytes<FileBatchFileFooter>((IntPtr) (&ender), buffer, ref offset);
				}
				return buffer;
			}
		}

		/// <summary>
		/// Builds an image body laid out as: an int equal to sizeHeaderData, then the caller's
		/// header bytes, then an ImageInfo describing the locked bitmap, then the raw pixel rows.
		/// </summary>
		protected static unsafe byte[] CreateRemoteImageData(IntPtr pHeaderData, int sizeHeaderData, Bitmap bmp)
		{
			// The raw image data
			System.Drawing.Imaging.BitmapData bmd = bmp.LockBits(
				new Rectangle(0, 0, bmp.Width, bmp.Height),
				System.Drawing.Imaging.ImageLockMode.ReadOnly,
				bmp.PixelFormat);

			// Descriptive data about the format of the image
			var imageInfo = ImageInfo.For(bmd);
			int nSizeImageInfo = Marshal.SizeOf(imageInfo);

			// Pixel bytes are counted with stride, which includes any row padding. For example, a
			// stride of 300 and 10 rows give 3000 bytes.
			int nImageDataByteSize = bmd.Stride*bmd.Height;

			// This is the total extra byte count the user specified as header data,
			// plus 4, which is a constant 4-byte "magic number", plus the byte count 
			// required to describe the image format, plus the image data in bytes.
			int nTotalByteCount = 4 + sizeHeaderData + nSizeImageInfo + nImageDataByteSize;

			// For example, an 8-byte header gives 4 + 8 + SizeOf(ImageInfo) + 3000 bytes for the
			// image above.
			byte[] bytesReturned = new byte[nTotalByteCount];
			int bytesUsedInCurrentPass = 0;

			// Write "magic number".
			ObjectToBytes<int>(new IntPtr(&sizeHeaderData), bytesReturned, ref bytesUsedInCurrentPass);

			// Write user header.
			Marshal.Copy(pHeaderData, bytesReturned, bytesUsedInCurrentPass, sizeHeaderData);
			// The header is copied from unmanaged memory at pHeaderData, so that memory must hold
			// at least sizeHeaderData bytes.
			bytesUsedInCurrentPass += sizeHeaderData;

			// Write image format descriptive data.
			ObjectToBytes<ImageInfo>(new IntPtr(&imageInfo), bytesReturned, ref bytesUsedInCurrentPass);

			// Write image data.
			Marshal.Copy(bmd.Scan0, bytesReturned, bytesUsedInCurrentPass, nImageDataByteSize);

			// The bits are unlocked only after the pixel copy, while Scan0 is still valid.
			bmp.UnlockBits(bmd);
			return bytesReturned;
		}

		/// <summary>
		/// The header length comes from Marshal.SizeOf(T), so pHeaderData must point at a T. The
		/// packed body goes out as an array message.
		/// </summary>
		protected int SendRemoteImageData<T>(int objectID, int msgCode, IntPtr pHeaderData, Bitmap bmp, int param1, int param2)
		{
			var bytesReturned = CreateRemoteImageData(pHeaderData, Marshal.SizeOf(typeof (T)), bmp);

			return SendMessage(objectID, msgCode, bytesReturned, param1, param2);
		}


		/// <summary>
		/// Sends a T's bytes and decodes the reply as a V, which must be exactly SizeOf(V) bytes.
		/// </summary>
		public int SendMessage<T, V>(int objectID, int msgCode, IntPtr pData, int param1, int param2, out V returnValue)
			where V : struct
		{
			var bytes = new byte[Marshal.SizeOf(typeof (T))];
			Marshal.Copy(pData, bytes, 0, Marshal.SizeOf(typeof (T)));
			MCMessage msg = new MCMessage();
			msg.MsgCode = msgCode;
			msg.Data = bytes;
			msg.DataSize = bytes.Length;
			msg.Param1 = param1;
			msg.Param2 = param2;
			msg.DataType = MCBinDataType.MCDT_STRUCT_CLASS;

			if (objectID != -1) _messenger.SendMessage(Destination(objectID), ref msg, null);
			RawDataToObject(ref msg.Data, out returnValue);
			return msg.Result;
		}

		#region StructMarshalling
		/// <summary>
		/// Converts a byte array to an instance of an arbitrary object.  Trickery is used to convert Foobar -> byte[] -> Foobar.   
		/// So we get the side effect of using native serialization for free!
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="rawData"></param>
		/// <param name="returnValue"></param>
		public void RawDataToObject<T>(ref byte[] rawData, out T returnValue) where T : struct
		{
			object var1 = null;

			int size = Marshal.SizeOf(typeof (T));

			// Needs an exact size match, not just enough bytes, so a reply with extra or missing
			// bytes throws rather than being partly decoded.
			if (size != rawData.Length)
			{
				throw new ArraySizeMismatchException(size, rawData.Length);
			}

			// Pinning keeps the array from moving while PtrToStructure reads through its address.
			// The handle is freed in finally even if marshalling throws.
			GCHandle handleData = GCHandle.Alloc(rawData, GCHandleType.Pinned);

			try
			{
				IntPtr varPtr = handleData.AddrOfPinnedObject();
				var1 = Marshal.PtrToStructure(varPtr, typeof (T));
			}
			finally
			{
				handleData.Free();
			}

			returnValue = (T) var1;
		}

		/// <summary>
		/// Copies the raw bytes of an instance of an arbitrary struct from one buffer to another, if the source is large enough.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="rawData"></param>
		/// <param name="returnValue"></param>
		public unsafe void RawDataToObject<T>(byte* rawData, int SourceSize, byte* returnValue) where T : struct
		{
			// Copies SizeOf(T) bytes between two native buffers. A source smaller than that is
			// ignored silently, leaving the destination unchanged.
			int size = Marshal.SizeOf(typeof (T));

			if (size > SourceSize) return;

			byte* writer = returnValue;
			byte* reader = rawData;
			byte* end = reader + size;
			while (reader != end)
			{
				*writer++ = *reader++;
			}
		}

		/// <summary>
		/// Copies the SizeOf(T) bytes at pObject into target from ndxStart and moves ndxStart past
		/// them, so repeated calls append. A target too short throws IndexOutOfRangeException from
		/// the array indexer.
		/// </summary>
		public static unsafe void ObjectToBytes<T>(IntPtr pObject, byte[] target, ref int ndxStart) where T : struct
		{
			int size = Marshal.SizeOf(typeof (T));
			byte* reader = (byte*) pObject.ToPointer();

			for (int i = 0; i < size; ++i)
			{
				target[ndxStart + i] = reader[i];
			}

			ndxStart += size;
		}

		/// <summary>
		/// Returning form of the exact-size decode above: the length must match SizeOf(T), and the
		/// array is pinned while it is read.
		/// </summary>
		public T RawDataToObject<T>(ref byte[] rawData) where T : struct
		{
			object var1 = null;

			int size = Marshal.SizeOf(typeof (T));

			if (size != rawData.Length)
			{
				throw new ArraySizeMismatchException(size, rawData.Length);
			}

			GCHandle handleData = GCHandle.Alloc(rawData, GCHandleType.Pinned);

			try
			{
				IntPtr varPtr = handleData.AddrOfPinnedObject();
				var1 = Marshal.PtrToStructure(varPtr, typeof (T));
			}
			finally
			{
				handleData.Free();
			}

			return (T) var1;
		}

		/// <summary>
		/// Copies only when there is room for every character plus a terminator. For example, with
		/// destSize 8, "abc" fills indexes 0-2 and a '\0' goes at index 3. A string of 8 or more
		/// characters leaves dest untouched.
		/// </summary>
		public static unsafe void CopyStringToFixedArray(string source, char* dest, int destSize)
		{
			if (destSize > source.Length)
			{
				Marshal.Copy(source.ToCharArray(), 0, (IntPtr) dest, source.Length);
				dest[source.Length] = '\0';
			}
		}

		#endregion

		#region Dispose

		private bool disposed = false;

		/// <summary>
		/// Guarded by disposed, so repeated calls do nothing. The managed queue is disposed only on
		/// the explicit path, not from the finalizer.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				if (disposing)
				{
					if (_messageQueue != null) _messageQueue.Dispose();
				}

				disposed = true;
			}
		}

		public void Dispose()
		{
			// Finalization is suppressed after cleanup because the finalizer would only repeat
			// Dispose(false).
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		#region Destructors

		/// <summary>
		/// Runs only if Dispose was never called. It passes false, so the queue is not touched from
		/// the finalizer thread.
		/// </summary>
		~RemoteClassBase()
		{
			Dispose(false);
		}

		#endregion
	}
}
