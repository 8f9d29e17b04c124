using System;
using Utils = MsgConnect.Utils;

namespace MsgConnect
{
	// -----------------------------------------------------------------------------

	/// <summary>
	/// MsgConnect message structure.
	/// </summary>
	/// <remarks>
	///	<para>
	///	<c>MCMessage</c> class is the main element of the MsgConnect protocol.
	/// The object of this class is a blank that could hold all the data 
	/// that will be sent in single MsgConnect message. 
	/// </para>
	/// <para>
	///	<c>MCMessage</c> object is used both for sending and receiving of messages. 
	/// When sender thread is building outgoing message it usually assignes
	/// few of its properties and sets up the block of data describing the
	/// contents of the message. When receiver thread is processing incoming 
	/// message it uses all the information that was set up in the sender thread.
	/// In addition to that a message receiver can change <c>Result</c>,
	///	<c>DataSize</c> and <c>Data</c> properties when it builds a reply
	/// to the message. 
	///	</para>	
	///	<para>
	///	<c>DataType</c> property defines the contents of the data block. 
	/// <c>Data</c> property points to memory block holding the actual data and
	/// <c>DataSize</c> holds the number of bytes in the memory block. 
	///	</para>	
	///	<para>
	///	<c>MsgCode</c> property is directly defined by the sender and is often
	///	known to the receiver to act upon it. Other properties of the message
	/// like <c>Param1</c>, <c>Param2</c> and <c>Result</c> could be used to
	/// exchange additional information about the message.
	///	</para>	
	///	<para>
	///	<c>MsgCode</c>, <c>Param1</c>, <c>Param2</c> and <c>Result</c> are 
	///	4-byte integers that could hold any data that is acceptable for 
	///	systems where messages will travel.  
	///	</para>	
	///	<para>
	/// When it is necessary to use the Reply/Notify communication using 
	/// <c>Messenger</c> methods <c>ReplyMessage</c> and <c>NotifyMessage</c>
	/// certain fields of the <c>MCMessage</c> should be preserved by
	/// the caller to these methods.
	///	</para>	
	///	<para>
	///	For more details, see <c>Messenger.SendMessage</c>, 
	/// <c>Messenger.ReplyMessage</c> and <c>Messenger.NotifyMessage</c>.
	///	</para>	
	///	</remarks>
	/// <see cref="Messenger"/>
	///
	public class MCMessage : ICloneable
	{	/// <summary>
		/// Convenience field that could be used to identify the message.
		/// </summary>
		/// <remarks>
		/// A new unique message ID value is assigned 
		/// (by <c>MCMessenger.SendMessage</c> method)
		/// to this field before it sent over the network. Then receiving end
		/// could get this number inside <c>MCMessage.onMessage</c> event handler
		/// to uniquely identify the message and, hence,
		/// bind it with any necessary data that was originated
		/// on the sending end. For example, 
		/// it is very useful to get all the statistical or profiling information about the route
		/// that this message has passed.
		/// </remarks>
		/// <see cref="Messenger.SendMessage"/>
		/// <see cref="Queue.OnMessage"/>
		/// <see cref="MCQueue.OnUnhandledMessage"/> 
		public long MsgID;
		/// <summary>
		/// Integer value describing action that should be
		/// taken by the receiver of the message. 
		/// </summary>
		/// <remarks>
		/// Message codes in the 0..999 range are expected to be used by MsgConnect internally. 
		/// MsgConnect messaging primitives along with the <c>Queue</c>'s and <c>MCQueue</c>'s
		/// event handler model allow to communicate effectively with the system 
		/// where internal control messages and user-defined messages can be distinguished.
		/// </remarks>
		/// <see cref="ssmNone"/>
		/// <see cref="ssmQueueStatus"/>
		/// <see cref="ssmQueueHandlers"/>
		/// <see cref="ssmSaveRoute"/> 
		public int MsgCode;		
		/// <summary>
		/// Indicates the mode of transaction.
		/// </summary>
		/// <remarks>
		/// See <c>MCTransactCmd</c> for the list of possible values for this property.
		/// </remarks>		
		/// <see cref="MCTransactCmd"/>
		public MCTransactCmd TransactCmd;
		/// <summary>
		/// TransactID is a short here, but MCMessageInfo.TransactID is an int; only this short is
		/// written to the stream header.
		/// </summary>
		public short TransactID;
		public sbyte Priority;
		/// <summary>
		/// Result of processing of the message by receiver.
		/// </summary>
		/// <remarks>
		/// <c>Result</c> has a sense for messages in the replied 
		/// two-way communication dialogs as well as in the
		/// not-replied dialogs with confirmation. It
		/// could hold any data defined by the sending and the receiving
		/// ends to communicate the status of the message's processing. 	
		/// 
		/// <c>MCERR__OK</c> is a standard constant that identifies 
		/// the succesful result of processing of the message. All other
		/// values could be set up by the programmers to explain the
		/// outcome of processing of the message. For example, during 
		/// the system testing phase many developers assign
		/// <c>MCERR__OK</c> value for the normal outcome and 
		/// use <c>MCERR__OK+1</c>, <c>MCERR__OK+2</c> as
		/// new constants to denote bad outcomes. 
		/// After the system has been tested new 
		/// global constants with good naming could be assigned for these bad outcomes.
		/// </remarks>			
		/// <see cref="Messenger.ReplyMessage"/> 
		/// <see cref="MCError"/> 		
		public int Result;	
		/// <summary>
		/// The first integer generic parameter for this message. 
		/// </summary>
		/// <remarks>
		/// Two parameters <c>Param1</c> and <c>Param2</c> along with
		/// <c>MsgCode</c> and <c>Result</c> allow to send four abstract values
		/// along with the message and the reply to it. For example,
		/// it is perfectly possible to assign <c>MsgCode = INT_MAX</c>
		/// or <c>MCERR__OK</c> so all four intergers will be used only
		/// to communicate the message state.
		/// <c>MsgCode = 'LIST'</c> 
		/// </remarks>
		public int Param1;
		public int Param2;
		public MCBinDataType DataType;
		public int DataSize;
		public byte[] Data;

		/// <summary>
		/// Creates an empty message.
		/// </summary>
		public MCMessage()
		{
			// MsgID is left alone here; MCMessageInfo(ref MCMessage) assigns it from
			// MCMessenger.GetMsgID().
			MsgCode = 0;
			TransactCmd = MCTransactCmd.itcNormal;
			Priority = 0;
			Result = 0;
			Param1 = 0;
			Param2 = 0;
			DataSize = 0;
			Data = null;
		}
		
		/// <summary>
		/// Returns the duplicate of the original message.
		/// </summary>
		public object Clone()
		{
			MCMessage newMessage = new MCMessage();
			// Data is copied rather than shared, so a receiver that rewrites Data in a reply does
			// not change the sender's copy.
			if (Data != null)
				newMessage.Data = (byte[])Data.Clone();
			else
				newMessage.Data = null;
			// DataSize is copied as it stands and is not checked against Data.Length; a null Data
			// with a non-zero DataSize stays that way.
			newMessage.DataSize = DataSize;
			newMessage.DataType = DataType;
			newMessage.MsgCode = MsgCode;
			newMessage.TransactCmd = TransactCmd;
            newMessage.TransactID = TransactID;
            newMessage.Priority = Priority;
			newMessage.MsgID = MsgID;
			newMessage.Param1 = Param1;
			newMessage.Param2 = Param2;
			newMessage.Result = Result;
			return newMessage;
		}

		/// <summary>
		/// Returns the possible upper measure of the message
		/// </summary>
		/// <remarks>		
		/// For the most programmers there is no need to
		/// know how much memory MCMessage contributes to
		/// the overall size of message. 
		/// This method is helpful to developers of MsgConnect drivers, and
		/// packers and transformers.
		/// </remarks>
		/// <returns>The size of header of the message in bytes.</returns>
		/// <see cref="MCMessageInfo.StreamBuffer"/>
		/// <see cref="MCMessageInfo.ReadFromStream"/>
		/// <see cref="MCMessageInfo.WriteToStream"/>
		public static int SizeOf()
		{
			// This is a fixed header size and not the size of Data; callers add DataSize
			// themselves.
			return 32;
		}	
	}
	// ---------------------------------------------------------------------------
	/// <summary>
	///	A convenient class that passes a message
	///	along with the parameter indicating if message has been handled.
	/// </summary>
	///<remarks>
	///	This class is created for generic event <c>MCMessageHandlerProc</c> 
	///	by the main structures of the MsgConnect core code.
	///	</remarks>
	///<see cref="MCMessageHandlerProc"/>
	///<see cref="MCMessage"/>
	public class MCHandleMessageEventArgs: EventArgs
	{
		public MCMessage Message;
		public bool Handled;

		/// <summary>
		///	Creates a message with reference to message and setting off
		///	<c>Handled</c> property.
		/// </summary>
		public MCHandleMessageEventArgs(ref MCMessage message)
		{
			// The ref only avoids a copy of the reference; handlers change the same MCMessage
			// object that the queue passes on.
			Message = message;
			Handled = false;
		}
	}
	// ---------------------------------------------------------------------------

	// ---------------------------------------------------------------------------
	/// <summary>
	///	A convenient class that passes an address and all the necessary 
	///	information about that address for one of the methods of
	///	custom routing address translation.
	/// </summary>
	///<remarks>
	///	This class is created for generic event <c>MCTranslateAddressProc</c> 
	///	by the main structures of the MsgConnect core code. This event could
	///	be attached to <c>onTranslateAddress</c> from of the <c>MCMessenger</c>
	///	component, <c>MCRouteTable</c> descendant or <c>MCRouteInfo</c> descendant.
	///	</remarks>
	///<see cref="MCTranslateAddressProc"/>
	///<see cref="MCMessenger.OnTranslateAddress"/>
	public class MCTranslateAddressEventArgs: EventArgs
	{
		public string Address;
		public string RouteTo;
		public bool UseDefaultRoutingTable;
		/// <summary>
		///	Initializes the structure to hold one address.
		///	</summary>
		///<remarks>
		///	The semantics of the option <c>UseDefaultRoutingTable</c>
		///	depends on the place where this structure is used. For example,
		///	if it is user from any routing translation level of <c>MCMessenger</c>
		///	then it could be modified to indicate that the default routing table
		///	should be used. If it is set up to <c>false</c> then no additional
		///	default processing will be done by MsgConnect.
		///	On the other hand, if the user is a <c>MCRouteTable</c> or a descendant
		///	of it then this option has no meaning because there is no default
		///	translation table for these types of objects. 
		///	</remarks>
		///<param name="addr">A source address.</param>
		public MCTranslateAddressEventArgs(string addr)
		{
			Address = addr;
			UseDefaultRoutingTable = false;
			// RouteTo starts as an empty string, not null, so handlers can test its length without
			// a null check.
			RouteTo = "";
		}
	}
	// ---------------------------------------------------------------------------
	public class  MCValidateCredentialsEventArgs: EventArgs
	{
		public MCMessage Message;
		public MCMessageCredentials Credentials;
		/// <summary>
		/// Credentials count as valid unless a handler sets Valid to false.
		/// </summary>
		public bool Valid = true;
		// --------
		public MCValidateCredentialsEventArgs(MCMessage message, MCMessageCredentials credentials)
		{
			Message = message;
			Credentials = credentials;
		}
	}
	// ---------------------------------------------------------------------------
	public class MCMessageCredentials : ICloneable
	{
		/// <summary>
		/// Both fields are fixed 16-byte buffers because WriteToStream always writes exactly 16
		/// bytes of each.
		/// </summary>
		public byte[] UserName = new byte[16];
		public byte[] Password = new byte[16];

		public MCMessageCredentials(string UserName, string Password)
		{
			// Values are cut to 16 characters before encoding, so CopyTo cannot overflow the
			// 16-byte buffers; shorter values leave zero padding at the end. A null argument
			// throws here.
			if (UserName.Length>16)
				UserName = UserName.Substring(0, 16);
			if (Password.Length>16)
				Password = Password.Substring(0, 16);
			// ASCII encoding replaces non-ASCII characters with '?', so two different names can
			// end up as the same bytes.
			byte[] bytes = System.Text.Encoding.ASCII.GetBytes(UserName);
			bytes.CopyTo(this.UserName, 0);
			bytes = System.Text.Encoding.ASCII.GetBytes(Password);
			bytes.CopyTo(this.Password, 0);
		}

		public MCMessageCredentials()
		{
		}

		public object Clone()
		{
			MCMessageCredentials n = new MCMessageCredentials();
			n.UserName = UserName == null ? null : (byte[]) UserName.Clone();
			n.Password = Password == null ? null : (byte[]) Password.Clone();
			return n;
		}
	}
	// ---------------------------------------------------------------------------
	/// <summary>
	/// MsgConnect message information record.
	/// </summary>
	/// <remarks>
	///	<para>
	/// Each message that flows from one Messenger to another has a 
	/// corresponding information record ( <c>MCMessageInfo</c> ) that consists of the header (<c>MCMessenger</c>
	/// object holding all the necessary control information like time, MsgID,
	/// etc) and the message itself. 
	/// On the MsgConnect API level the message is represented by
	/// the <c>MCMessage</c> class.
	///	</para>
	///	<para>
	///	On each MsgConnect operation that sends message (<c>SendMessage/ReplyMessage/NotifyMessage</c>)
	/// a new <c>MCMessageInfo</c> record is created and it holds all the headers and
	/// data generated by the sender and then the data is moved 
	/// from one queue to another 
	/// until the queueing framework delivers it to the appropriate incoming
	/// queue of the receiver. 
	/// </para>
	///	<para>
	///	Both fixed size <c>MCMessageInfo</c> records and the variable size data blocks live in
	/// the appropriate queues. <c>MCMessageInfo</c> records don't live by themselves, they are only 
	///	queued into the existing queues when SendMessage or ReplyMessage API calls are made. If one
	///	wants to analyze what's in the queue (for example, if one wants to cancel the message),
	///	the it is convenient to look into the MCMessenger object ( that 
	///	is the head of the queue with its fixed part) instead
	///	of using complex pointers.
	/// </para>
	///	<para>
	/// During the outgoing message's passage inside the sender's address space 
	/// <c>MCMessageInfo</c> records and associated <c>MCMessage</c> blocks travel from
	/// <c>Messenger.OutgoingQueue</c> queue into one of the local <c>MCBaseTransport.OutgoingQueue</c>
	/// queues or local <c>MCBaseTransport.Messenger.ReplyQueue</c>. After that the transport
	/// mechanism should process its outgoing queues by some means 
	/// (direct memory copy, serialization into MMF or TCP, etc) and then 
	/// move it into the incoming queue of the receiver. 
	/// Then these block that still looks like regular memory entity 
	/// moves inside the receiver address space from the <c>MCBaseTransport.IncomingQueue</c>
	/// into one of the queues that are local for the receiver: ether 
	/// <c>MCMessenger.IncomingQueue</c> or <c>MCMessenger.CompleteQueue</c>.
	/// </para>
	/// <para>
	/// Member <c>Message.Data</c> points to a malloc-allocated memory block of length
	/// <c>Message.DataSize</c> which is usually far beyound the length of MCMessage structure
	/// (32 bytes). This is the place where arbitrary data could be
	/// stored in contexts of start/use/stop being associated with
	/// single MsgConnect messages.
	/// </para>
	/// <para>
	/// Whenever possible MsgConnect tries to use its <c>MCMessageInfo.StreamBuffer</c> as an ondemand
	/// storage for headers and data. Only when it expands beyond the memory location that was 
	/// allocated it for it, MsgConnect resorts to reallocation of <c>MCMessageInfo.StreamBuffer</c>
	/// for the specific outgoing or incoming message.
	/// </para>
	/// </remarks>
	/// <see cref="MCMessage"/>
	/// <see cref="MCMessenger"/>
	public class MCMessageInfo: ICloneable
	{
		// internal fields
		public DateTime Time;
		public long OrigID;
		public bool IsSendMsg;
		public string DQueue;
		public MCMessageCredentials Credentials;
		public int MCError= 0;
		public MCMessageState State;
		public MCMessageState OldState = MCMessageState.imsNone;
		public MCMessage Message;
		public System.Threading.AutoResetEvent ReplyFlag;
		// internal read-only fields
		public MCBaseTransport Transport;
		public object UserData;
		// user-controlled fields
		public MCNotifyProc NotifyProc;
		public MCNotifyProc TimeoutProc;
		public MCErrorProc ErrorProc;
		public string SMessenger;
		public string DMessenger;
		public string URL;
		public uint StartTime;
		public uint Timeout;
		public object Track;
		public bool Sent;
		public uint ConnID;
		public uint ClientID; 
		public MCTransactCmd TransactCmd;
		public int TransactID;
		public string RecvPath;		
		public string RouteTo;
		public bool Intermed;
		public byte[] EncodedMsg;
		public int EncodedLen = 0;
		public int EncryptID = 0;
		public int CompressID = 0;
		public int SealID = 0;
		// --------
		public MCMessageInfo()
		{
			Message = new MCMessage();
			// Credentials are created empty, so WriteToStream can write them without a null check
			// on the object itself.
			Credentials = new MCMessageCredentials();
			RecvPath = "";
			RouteTo ="";
			NotifyProc = null;
			TimeoutProc = null;
			ErrorProc = null;
			Timeout = 0; /* no timeout */
			DQueue = "";
			State = MCMessageState.imsQueued;
			Intermed = false;
			Sent = false;
		}

		// -------
		public MCMessageInfo(ref MCMessage Msg)
		{
			// The fresh MsgID is written back into the caller's Msg before the clone, so the
			// original and the copy share the same ID.
			Message = new MCMessage();
			// gets a ew ID
			Message.MsgID = MCMessenger.GetMsgID();
			Time = DateTime.Now;
			// sets id to the message being copied
			Msg.MsgID = Message.MsgID;
			// Clone copies Data whole; the copy is then replaced with exactly DataSize bytes taken
			// from Msg.Data.
			Message = (MCMessage) Msg.Clone();
			Message.Data = null;
			// At most DataSize bytes of Msg.Data are copied; a shorter Msg.Data leaves zero padding.
			if (Message.DataSize > 0 && Msg.Data != null)
			{		
				Message.Data = new byte[Message.DataSize];
				Array.Copy(Msg.Data, 0, Message.Data, 0, Math.Min(Msg.Data.Length, Message.DataSize));
			}
			Credentials = new MCMessageCredentials();
			RecvPath = "";
			RouteTo ="";
			DQueue = "";
			NotifyProc = null;
			TimeoutProc = null;
			ErrorProc = null;
			Timeout = 0;
			EncodedLen = 0;
			EncryptID = 0;
			CompressID = 0;
			SealID = 0;
		}
		
		public object Clone()
		{
			// Only some fields are copied: routing, timeouts, callbacks other than NotifyProc,
			// transport and the encoding ids keep the defaults set by the parameterless
			// constructor.
			MCMessageInfo n = new MCMessageInfo();			
			n.Credentials = Credentials != null ? (MCMessageCredentials) Credentials.Clone() : null;
			n.DMessenger = DMessenger != null ? (string) DMessenger.Clone() : null;
			n.DQueue = DQueue != null ? (string) DQueue.Clone() : null;
			n.IsSendMsg = IsSendMsg;
			n.MCError = this.MCError;
			n.Message = (MCMessage) Message.Clone();
			n.SMessenger = SMessenger != null ? (string) SMessenger.Clone() : null;
			n.URL = URL != null ? (string) URL.Clone() : null;
			n.NotifyProc = NotifyProc;
			n.OrigID = OrigID;
			// ReplyFlag and UserData are shared with the source, not cloned, so setting the flag
			// on either one wakes the same waiter.
			n.ReplyFlag = ReplyFlag;
			n.State = State;
			n.Time = Time;
			n.UserData = UserData;
			return n;
		}
		
	
		// Saved Message Information format has the following format:
		// double save_date;		// 8 bytes
		// long orig_id;			// 8 bytes - original ID (with flags)
		// int per_direction;		// 4 bytes - non-zero for a sent message
		// char peer_address[32];	// 32 bytes - destination queue or peer name
		// char u_name[16];			// 16 bytes - sending user name
		// char u_pass[16];			// 16 bytes - sending user passwrod
		// int error;				// 4 bytes - last transport error
		// int state;				// 4 bytes - inserted, sent, delivered, received, completed message state
		// char transactcmd;			// 1 bytes - (sbyte) transaction command
		// short transactid;			// 2 bytes - transaction id
		// char priority;			// 1 bytes - (sbyte) priority
		// long msg_id;				// 8 bytes - unique 64-bit message ID
		// int msg_code;			// 4 bytes - user-defined code for the message
		// int result;				// 4 bytes - user-defined result for the message
		// int param1, param2 ;		// 8 bytes - auxilliary paarameters
		// int data_type;			// 4 bytes - data type for application processing
		// int data_size;			// 4 bytes - data size
		// ... dat itself ...
		public void ReadFromStream(System.IO.MemoryStream Stream)
		{
			// Field order and widths must match WriteToStream exactly; the stream should be placed
			// at the start of the header. The header is 140 bytes, and the data that follows is
			// not read here.
			System.IO.BinaryReader br = new System.IO.BinaryReader(Stream, System.Text.Encoding.Default);
			Time = Utils.ToDateTime(br.ReadDouble());
			OrigID = br.ReadInt64();
			if (br.ReadInt32() != 0)
				IsSendMsg = true;
			else
				IsSendMsg = false;
			// The queue name is a fixed 32-byte field cut at the first NUL. A name that fills all
			// 32 bytes has no NUL and reads back as empty.
			byte[] nameBytes = br.ReadBytes(32);
			DQueue = System.Text.Encoding.ASCII.GetString(nameBytes, 0, nameBytes.Length);
			if (DQueue.IndexOf('\0') == -1)
				DQueue="";
			else
				DQueue = DQueue.Substring(0, (DQueue.IndexOf('\0')));
			Credentials.UserName = br.ReadBytes(16);
			Credentials.Password = br.ReadBytes(16);			
			MCError = br.ReadInt32(); 
			State = (MCMessageState) br.ReadInt32();
			// TransactCmd is stored as one signed byte, so enum values outside -128..127 do not
			// survive the round trip.
			sbyte _transactcmd = br.ReadSByte();
			Message.TransactCmd = (MCTransactCmd) _transactcmd;
			Message.TransactID = br.ReadInt16();
			Message.Priority = br.ReadSByte();
			Message.MsgID = br.ReadInt64();
			Message.MsgCode = br.ReadInt32(); 
			Message.Result = br.ReadInt32();
			Message.Param1 = br.ReadInt32(); 
			Message.Param2 = br.ReadInt32();
			Message.DataType = (MCBinDataType) br.ReadInt32(); 
			Message.DataSize = br.ReadInt32(); 
			// The reader is not disposed, because that would close the caller's stream.
			br = null;
		}
		
		public void WriteToStream(System.IO.MemoryStream Stream)
		{
			System.IO.BinaryWriter bw = new System.IO.BinaryWriter(Stream, System.Text.Encoding.Default);
			bw.Write(Utils.FromDateTime(Time));
			bw.Write(OrigID);
			if (IsSendMsg)
				bw.Write((int) 1);
			else
				bw.Write((int) 0);
			// A name longer than 32 characters makes GetBytes throw, since the buffer is fixed at
			// 32 bytes; shorter names are padded with zeros so ReadFromStream finds the NUL.
			byte[] name = new byte[32];
			if (DQueue != null)
				System.Text.Encoding.ASCII.GetBytes(DQueue, 0, DQueue.Length, name, 0);
			bw.Write(name, 0, 32);
			// Missing credential buffers are replaced with zeros so that exactly 16 bytes are
			// always written; this changes the object as a side effect.
			if (Credentials.UserName == null)
				Credentials.UserName = new byte[16];
			// Buffers shorter than 16 bytes make this Write throw.
			bw.Write(Credentials.UserName, 0, 16);
			if (Credentials.Password == null)
				Credentials.Password = new byte[16];
			bw.Write(Credentials.Password, 0, 16);
			bw.Write(MCError);
			bw.Write((int) State);
			sbyte _transactcmd = (sbyte) Message.TransactCmd;
			bw.Write(_transactcmd);
			bw.Write(Message.TransactID);
			bw.Write(Message.Priority);
			bw.Write(Message.MsgID);
			bw.Write(Message.MsgCode);
			bw.Write(Message.Result);
			bw.Write(Message.Param1);
			bw.Write(Message.Param2);
			bw.Write((int) Message.DataType);
			bw.Write(Message.DataSize);
			// Flush comes before the writer is dropped so that everything reaches the
			// MemoryStream.
			bw.Flush();
			bw = null;
		}
	}// MCMessageInfo
}
