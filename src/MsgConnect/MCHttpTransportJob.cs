/*
 * Carries each message as a single HTTP exchange over a socket. A message being dispatched goes
 * out as a POST whose body is the outgoing stream; anything else is sent as a 200 reply that also
 * carries X-Request-Time. Receiving has two phases: ReceiveData gathers header bytes until the
 * blank line, ParseHeaders reads them, and then exactly Content-Length body bytes go into the
 * entry's incoming stream. Sending also has two phases, tracked by FSendingStage: the header is
 * built once and sent until complete, then the body streams out in chunks. IsRequestNeeded decides
 * when an outgoing connection should poll the server.
 */
using System;
using System.Text;

namespace MsgConnect
{
	/// <summary>
	///		MCHttpTransportJob sends and receives messages wrapped in HTTP requests and replies.
	/// </summary>
	internal class MCHttpTransportJob: MCInetTransportJob
	{
		private const string HTTPReplyFormatString1 = "HTTP/1.1 200 OK\r\n";
		private const string HTTPReplyFormatString2 = "Content-Type: application/octet-stream\r\n";
		/// <summary>
		/// The peer reads this value back in ParseHeaders into FServerRequestTime.
		/// </summary>
		private const string HTTPReplyFormatString5 = "Content-Length: {0}\r\nX-Request-Time: {1}\r\n\r\n";
		private const string HTTPPostFormatString1 = "POST {0} HTTP/1.1\r\nHost: {1}\r\nUser-Agent: MsgConnect\r\n";
		private const string HTTPPostFormatString2 = "Content-Length: {0}\r\nPragma: no-cache\r\nCache-Control: no-cache\r\nContent-Type: application/octet-stream\r\n\r\n";

		protected int              FAlreadyReceived;
		/// <summary>
		/// Number of header bytes already buffered in FIncomingBuffer across ReceiveData calls;
		/// zero means a new header starts.
		/// </summary>
		protected int              FHeaderRead;
		/// <summary>
		/// Size of the built header and how much of it has gone out; both return to zero once the
		/// header is fully sent.
		/// </summary>
		protected int              FHeaderSize;
		protected int              FHeaderSent;
		protected HttpSendingStage FSendingStage;
		/// <summary>
		/// Tick count of the last poll decision, compared with wrap-around handling in
		/// IsRequestNeeded.
		/// </summary>
		protected uint             FLastRequestTime;

		public MCHttpTransportJob()
		{
			this.FAlreadyReceived = -1;
			this.FHeaderRead = 0;
			this.FHeaderSize = 0;
			this.FHeaderSent = 0;
			this.FSendingStage = HttpSendingStage.ssHeader;
		}

		~MCHttpTransportJob()
		{
			
		}

		protected internal override bool InitializeConnection()
		{
			if (base.InitializeConnection())
			{
				// Sending restarts at the header, and polling uses a 1000 ms interval until a
				// reply's X-Request-Time replaces it.
				this.FSendingStage = HttpSendingStage.ssHeader;
				this.FLastRequestTime = (uint) System.Environment.TickCount;
				this.FServerRequestTime = 1000;
				return true;
			}
			return false;
		}

		protected override void UpdateConnectionContext()
		{
			if (this.Entry.Info != null)
				((MCHttpConnectionEntry) this.Entry).URL = this.Entry.Info.URL;
		}

		protected override void SetTransporterAddress(ref MCInetConnectionEntry Ent, ref MCSocket Transp)
		{
			MCHttpConnectionEntry httpEntry = (MCHttpConnectionEntry) Ent;
			// With a proxy the socket connects to the proxy endpoint; otherwise host and port come
			// from the entry's remote address, and the socket is left unchanged if that cannot be
			// parsed.
			if (httpEntry.UseProxy)
			{
				Transp.RemoteAddress = httpEntry.ProxyIP.Address.ToString();
				Transp.RemotePort = httpEntry.ProxyIP.Port;
				return;
			}

			uint secondPart = 0;
			uint firstPart = 0;
			int port = 0;
			string host = "";
			if (MCInetTransportJob.ParseRemoteAddr(Ent.RemoteAddress, out firstPart, out secondPart, out host, out port))
			{
				Transp.RemoteAddress = host;
				Transp.RemotePort = port;
			}
		}

		protected override bool PostConnectionStep()
		{
			return true;
		}

		protected override bool IsRequestNeeded()
		{
			// Only the connecting side polls; an incoming socket never asks for a request.
			if (this.FTransporter.Direction == MCSocketDir.isdIncoming)
				return false;

			uint now = (uint) System.Environment.TickCount;
			long sinceReceive, sinceRequest;

			// The tick count is treated as unsigned, so an interval that crosses a wrap is still
			// measured; for example last = uint.MaxValue - 100 and now = 50 gives 150.
			if (now > this.FLastRequestTime)
				sinceRequest = now - this.FLastRequestTime;
			else
				sinceRequest = uint.MaxValue - this.FLastRequestTime + now;

			if (now > this.FLastMsgRecvTime)
				sinceReceive = now - this.FLastMsgRecvTime;
			else
				sinceReceive = (long) uint.MaxValue - this.FLastMsgRecvTime + now;

			// The shorter of the two elapsed times is used, so a recently received message delays
			// the next poll just as a recent request does.
			if (sinceReceive < sinceRequest)
				sinceRequest = sinceReceive;

			// Once the interval has passed, the timer restarts either way, but no request is
			// needed while a send is running or a message is waiting for delivery.
			if (sinceRequest > this.FServerRequestTime)
			{
				bool needed = true;
				lock (this.Entry)
				{
					if (this.IsSending || this.GetMessageForDelivery() != null)
						needed = false;
				}
				this.FLastRequestTime = now;
				return needed;
			}
			return false;
		}

		protected override void ChangeLastSendTime(MCMessageState state)
		{
			// Empty requests and replies do not move FLastMsgSendTime; the activity time is reset
			// to the later of the last real send and the last real receive.
			if (state != MCMessageState.imsEmptyRequest && state != MCMessageState.imsEmptyReply)
			{
				this.FActivityTime = System.Environment.TickCount;
				this.FLastMsgSendTime = this.FActivityTime;
				return;
			}
			this.FActivityTime = Math.Max(this.FLastMsgSendTime, this.FLastMsgRecvTime);
		}

		protected override void ChangeLastRecvTime(MCMessageState state)
		{
			// Same rule for receives: only non-empty messages move FLastMsgRecvTime.
			if (state != MCMessageState.imsEmptyRequest && state != MCMessageState.imsEmptyReply)
			{
				this.FActivityTime = System.Environment.TickCount;
				this.FLastMsgRecvTime = this.FActivityTime;
				return;
			}
			this.FActivityTime = Math.Max(this.FLastMsgSendTime, this.FLastMsgRecvTime);
		}

		/// <summary>
		/// Walks the header block line by line, splitting each line at its first space into an
		/// upper-cased token and the rest; for example "Content-Length: 42" sets ContentLength to
		/// 42. It returns false only when a POST line or a status line cannot be parsed; an
		/// int.Parse failure on Content-Length or X-Request-Time throws to the caller.
		/// </summary>
		protected bool ParseHeaders(ref string Headers, out string URL, out string Host, out int HttpCode, out bool POST, out int ContentLength)
		{
			int lineStart = 0;
			int lineEnd = Headers.IndexOf("\r\n");
			int headersEnd = Headers.IndexOf("\r\n\r\n");

			URL = "";
			Host = "";
			HttpCode = 0;
			POST = false;
			ContentLength = 0;

			// lineStart equals headersEnd + 2 exactly at the empty line that ends the headers,
			// which stops the loop.
			while (lineStart >= 0 && lineStart != headersEnd + 2)
			{
				int space = Headers.IndexOf(" ", lineStart);
				string token = Headers.Substring(lineStart, space - lineStart).Trim();
				string rest = Headers.Substring(space + 1, lineEnd - space - 1);
				token = token.ToUpper();

				if (token.CompareTo("POST") == 0)
				{
					try
					{
						int urlEnd = rest.IndexOf(" ");
						if (urlEnd > 0)
							URL = rest.Substring(0, urlEnd);
						else
							URL = rest;
					}
					catch (Exception)
					{
						URL = "/";
						return false;
					}
					POST = true;
				}
				else if (token.CompareTo("HOST:") == 0)
				{
					Host = rest.Trim();
				}
				else if (token.CompareTo("CONTENT-LENGTH:") == 0)
				{
					ContentLength = int.Parse(rest);
				}
				else if (token.CompareTo("X-REQUEST-TIME:") == 0)
				{
					// A peer's X-Request-Time replaces the polling interval that IsRequestNeeded
					// uses.
					this.FServerRequestTime = int.Parse(rest);
				}
				else if (token.CompareTo("HTTP/1.1") == 0 || token.CompareTo("HTTP/1.0") == 0)
				{
					try
					{
						// The status is the first three characters after the version, so "200 OK"
						// gives 200.
						HttpCode = int.Parse(rest.Substring(0, 3));
					}
					catch (Exception)
					{
						HttpCode = 400;
						return false;
					}
				}

				lineStart = lineEnd + 2;
				lineEnd = Headers.IndexOf("\r\n", lineStart);
			}
			return true;
		}

		protected override bool ReceiveData()
		{
			int received = 0;
			int toReceive = 0;
			bool isPost = false;
			int httpCode = 0;

			try
			{
				lock (this.Entry)
				{
					// Header phase: new bytes are appended after FHeaderRead until CRLF CRLF
					// appears.
					if (!this.IsReceiving)
					{
						if (this.FHeaderRead == 0)
							Array.Clear(this.FIncomingBuffer, 0, this.FIncomingBuffer.Length);

						// A full buffer that still holds no header terminator fails the read.
						if (this.FHeaderRead == this.FIncomingBufferSize)
							return false;

						if (this.FTransporter.Receive(this.FIncomingBuffer, this.FHeaderRead, this.FIncomingBufferSize - this.FHeaderRead, out received) != 0)
						{
							this.FHeaderRead = 0;
							return false;
						}

						if (received <= 0)
							return false;

						this.FblInSessionTransferred += received;
						this.FblInMsgTransferred += received;
						this.FblInSecTransferred += received;

						string headers = Encoding.Default.GetString(this.FIncomingBuffer, 0, this.FHeaderRead + received);
						int headersEnd = headers.IndexOf("\r\n\r\n");
						if (headersEnd > 0)
						{
							// Bytes read past the terminator belong to the body and are pushed
							// back into the socket, so the body phase reads them again; for
							// example 120 bytes buffered with the terminator at index 100 gives
							// 120 - 4 - 100 = 16.
							int extra = this.FHeaderRead + received - 4 - headersEnd;
							if (extra != 0)
								((MCStdSocket) this.FTransporter).ReturnData(this.FIncomingBuffer, headersEnd + 4, extra);

							string url = null;
							string host = null;
							int contentLength = 0;
							if (!this.ParseHeaders(ref headers, out url, out host, out httpCode, out isPost, out contentLength))
							{
								this.Entry.MsgSize = 0;
								this.FIncomingBuffer = new byte[this.FIncomingBufferSize];
								return false;
							}

							// A POST has no status line and passes; a reply is accepted only when
							// it carries 200.
							if (!isPost && httpCode != 200)
							{
								this.FHeaderRead = 0;
								this.Entry.MsgSize = 0;
								this.FIncomingBuffer = new byte[this.FIncomingBufferSize];
								return false;
							}

							this.Entry.MsgSize = contentLength;
							// Sizes outside 0 to the owner's MaxMsgSize are refused.
							if (contentLength < 0 || contentLength > this.FOwner.MaxMsgSize)
							{
								this.Entry.MsgSize = 0;
								return false;
							}

							// A fresh incoming stream is created, and IsReceiving switches the
							// next call to the body phase.
							this.Entry.IncomingStream = new TDirectMemoryStream();
							this.IsReceiving = true;
							this.FHeaderRead = 0;
						}
						else
						{
							this.FHeaderRead += received;
						}
						// True means progress, even when only part of the header has arrived.
						return true;
					}

					this.FHeaderRead = 0;
					// Body phase: reads only the bytes still missing, and never more than
					// FblToRecv per call.
					toReceive = (int) (this.Entry.MsgSize - this.Entry.IncomingStream.Length);
					if (toReceive > this.FblToRecv)
						toReceive = this.FblToRecv;

					byte[] buffer = this.FIncomingBuffer;
					if (this.FTransporter.Receive(buffer, 0, toReceive, out received) == 0)
					{
						// A zero-byte read counts as a failure only while bytes are still
						// expected.
						if (received <= 0 && toReceive > 0)
							return false;
						this.FblInSessionTransferred += received;
						this.FblInMsgTransferred += received;
						this.FblInSecTransferred += received;
						this.Entry.IncomingStream.Write(buffer, 0, received);
					}
					else
						return false;
					return true;
				}
			}
			catch (Exception)
			{
			}
			// Exceptions from parsing or from the socket end up here as false.
			return false;
		}

		/// <summary>
		/// Writes the ASCII 200 reply header to the start of Buffer and returns its byte count;
		/// Owner must be an MCHTTPTransport for the cast to succeed.
		/// </summary>
		private int ServerBuildHTTPHeader(ref byte[] Buffer, MCHttpConnectionEntry Entry)
		{
			string header = HTTPReplyFormatString1 + HTTPReplyFormatString2 +
				string.Format(HTTPReplyFormatString5, Entry.ContentLength, ((MCHTTPTransport) this.Owner).RequestTime);
			ASCIIEncoding encoding = new ASCIIEncoding();
			return encoding.GetBytes(header, 0, header.Length, Buffer, 0);
		}

		private int ClientBuildHTTPHeader(ref byte[] Buffer, MCHttpConnectionEntry Entry)
		{
			uint secondPart = 0;
			uint firstPart = 0;
			int port = 0;
			string host = "";
			MCInetTransportJob.ParseRemoteAddr(Entry.RemoteAddress, out firstPart, out secondPart, out host, out port);

			string url = (Entry.URL == null || Entry.URL.Equals("")) ? "/" : Entry.URL;
			string header = string.Format(HTTPPostFormatString1, "http://" + host + ":" + port + url, host) +
				string.Format(HTTPPostFormatString2, Entry.ContentLength);
			ASCIIEncoding encoding = new ASCIIEncoding();
			return encoding.GetBytes(header, 0, header.Length, Buffer, 0);
		}

		protected override bool SendData()
		{
			int toSend, sent;
			bool result = false;
			try
			{
				if (this.IsSending)
				{
					lock (this.FEntry)
					{
						// Header stage: the header is built only on the first call, when
						// FHeaderSent is 0, so a partial send resumes from FHeaderSent on the next
						// call.
						if (this.FSendingStage == HttpSendingStage.ssHeader)
						{
							if (this.FHeaderSent == 0)
							{
								((MCHttpConnectionEntry) this.FEntry).ContentLength = (int) this.FEntry.OutgoingStream.Length;
								// Content-Length is the whole outgoing stream; a message in the
								// dispatching state becomes a client POST, and anything else
								// becomes a server reply.
								if (this.FEntry.Info.OldState == MCMessageState.imsDispatching)
									this.FHeaderSize = this.ClientBuildHTTPHeader(ref this.FOutgoingBuffer, (MCHttpConnectionEntry) this.FEntry);
								else
									this.FHeaderSize = this.ServerBuildHTTPHeader(ref this.FOutgoingBuffer, (MCHttpConnectionEntry) this.FEntry);
							}

							toSend = this.FHeaderSize - this.FHeaderSent;
							if (this.FTransporter.Send(this.FOutgoingBuffer, this.FHeaderSent, toSend, out sent) == 0)
							{
								this.FblOutSessionTransferred += sent;
								this.FblOutMsgTransferred += sent;
								this.FblOutSecTransferred += sent;
								this.FHeaderSent += sent;
								if (this.FHeaderSent == this.FHeaderSize)
								{
									this.FSendingStage = HttpSendingStage.ssBody;
									this.FHeaderSize = 0;
									this.FHeaderSent = 0;
								}
								result = true;
							}
							else
								result = false;
						}
						else
						{
							// Body stage: sends the rest of the stream, capped at FblToSend per
							// call.
							if (this.FEntry.OutgoingStream.Length - this.FEntry.OutgoingStream.Position < this.FblToSend)
								toSend = (int) this.FEntry.OutgoingStream.Length - (int) this.FEntry.OutgoingStream.Position;
							else
								toSend = this.FblToSend;

							this.FEntry.FOutgoingStream.Read(this.FOutgoingBuffer, 0, toSend);
							if (this.FTransporter.Send(this.FOutgoingBuffer, 0, toSend, out sent) == 0)
							{
								this.FblOutSessionTransferred += sent;
								this.FblOutMsgTransferred += sent;
								this.FblOutSecTransferred += sent;
								// Read moved the stream forward by toSend, so it is moved back by
								// what the socket did not take; toSend 1000 with sent 600 leaves
								// Position 600 past where it started.
								this.FEntry.OutgoingStream.Position = this.FEntry.OutgoingStream.Position - toSend + sent;
								// After the whole body is out, the stage returns to the header for
								// the next message.
								if (this.FEntry.OutgoingStream.Position == this.FEntry.OutgoingStream.Length)
									this.FSendingStage = HttpSendingStage.ssHeader;
								result = true;
							}
							else
								result = false;
						}
					}
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Which part of the HTTP message SendData is writing at the moment.
		/// </summary>
		protected enum HttpSendingStage
		{
			ssHeader = 0,
			ssBody = 1
		}
	}
}
