/*
 * Drives lighting control boards over TCP, turning per-zone intensities into ASCII frames of delay
 * and dwell values for each board output. OpenEditSession must run first: it connects each board
 * whose address is nonzero, restores that board's last dwells and delays, stores the
 * CameraLightingModule and builds the board-to-strobe map. SetDelays and UpdateLighting then use
 * that module to route each array zone to a board's dwell or delay array at the zone's output
 * number. UpdateLighting sends every connected board's full frame and waits for a reply. Errors go
 * to DefaultExceptionHandler and are rethrown only when it returns true.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Timers;
using System.Xml.Serialization;
using Misc.Exceptions;
using Misc.Intellispec;

namespace ChromaPulseLib
{
	/// <summary>
	/// Interfaces to Lighting Control Board(s) using TCP/IP protocol
	///  - supports up to 4 devices
	/// </summary>
	public class LightingController
	{
		private const int RECV_BUF_SIZE = 1024;
		/// <summary>
		/// Each entry supplies the first 8 header bytes of a frame, and a board's strobe number
		/// picks the entry by index. Every string must therefore have at least 8 characters.
		/// </summary>
		private string[] _Commands = { "SFireSt1", "SFireSt2", "SFireSt3", "SFireSt4" };
		private TcpClient[] _TcpClients;
		private bool[] _IsConnected;
		/// <summary>
		/// Holds one outgoing frame at a time and is reused by every board: 12 header bytes, then
		/// 10 ASCII bytes per output.
		/// </summary>
		private byte[] _Buffer;
		private CameraLightingModule _CameraLighting;

		/// <summary>
		/// Receives the board's reply; the bytes read into it are never examined.
		/// </summary>
		private byte[] _recvBuffer = new Byte[RECV_BUF_SIZE];

		/// <summary>
		/// These four dwell arrays and the four delay arrays below belong to boards 0 to 3 and are
		/// indexed by output number. They keep their values between calls, so an output with no
		/// mapped zone keeps its previous value.
		/// </summary>
		private int[] _Dwells0;
		private int[] _Dwells1;
		private int[] _Dwells2;
		private int[] _Dwells3;

		private int[] _Delays0;
		private int[] _Delays1;
		private int[] _Delays2;
		private int[] _Delays3;

		private uint[] _LCB_Addresses;

		/// <summary>
		/// Holds, for each board index, which entry of _Commands heads that board's frames.
		/// </summary>
		private int[] _StrobeNumbers;

		public LightingController()
		{
			_TcpClients = new TcpClient[LightingConstants.MaximumBoards];
			_IsConnected = new bool[LightingConstants.MaximumBoards];
			for (int i = 0; i < LightingConstants.MaximumBoards; ++i)
			{
				// These clients are placeholders; OpenDevice replaces a board's client before
				// connecting it.
				_TcpClients[i] = new TcpClient();
				_TcpClients[i].NoDelay = true;	// Disable Nagle algorithm
				_IsConnected[i] = false;
			}

			// Create buffer for sending to LCB.
			_Buffer = new Byte[8 + 4 + 16 * 10];		// 12 byte header plus 10 bytes for each of 16 outputs
			_Dwells0 = new int [LightingConstants.MaximumOutputs];
			_Dwells1 = new int [LightingConstants.MaximumOutputs];
			_Dwells2 = new int [LightingConstants.MaximumOutputs];
			_Dwells3 = new int [LightingConstants.MaximumOutputs];

			_Delays0 = new int [LightingConstants.MaximumOutputs];
			_Delays1 = new int [LightingConstants.MaximumOutputs];
			_Delays2 = new int [LightingConstants.MaximumOutputs];
			_Delays3 = new int [LightingConstants.MaximumOutputs];

			_LCB_Addresses = new uint [LightingConstants.MaximumBoards];

			_StrobeNumbers = new int [LightingConstants.MaximumBoards];
		}

		public void
		OpenEditSession (
			uint						LCB1_IPAddress,
			uint						LCB2_IPAddress,
			uint						LCB3_IPAddress,
			uint						LCB4_IPAddress,
			CameraLightingModule		CameraLighting)
		{
			// All failures here, including a null CameraLighting, are only traced, so the session
			// can end up partly set up.
			try
			{
				// An address of 0 marks the slot as unused; only the connection flag is cleared,
				// and the stored address and arrays are left as they were.
				if (LCB1_IPAddress != 0)
				{
					OpenDevice (0, LCB1_IPAddress);

					_LCB_Addresses[0] = LCB1_IPAddress;

					LastIntensities.GetLastDwells (LCB1_IPAddress, _Dwells0);

					LastDelays.GetLastDelays (LCB1_IPAddress, _Delays0);
				}
				else
				{
					_IsConnected[0] = false;
				}

				if (LCB2_IPAddress != 0)
				{
					OpenDevice (1, LCB2_IPAddress);

					_LCB_Addresses[1] = LCB2_IPAddress;

					LastIntensities.GetLastDwells (LCB2_IPAddress, _Dwells1);

					LastDelays.GetLastDelays (LCB2_IPAddress, _Delays1);
				}
				else
				{
					_IsConnected[1] = false;
				}

				if (LCB3_IPAddress != 0)
				{
					OpenDevice (2, LCB3_IPAddress);

					_LCB_Addresses[2] = LCB3_IPAddress;

					LastIntensities.GetLastDwells (LCB3_IPAddress, _Dwells2);

					LastDelays.GetLastDelays (LCB3_IPAddress, _Delays2);
				}
				else
				{
					_IsConnected[2] = false;
				}

				if (LCB4_IPAddress != 0)
				{
					OpenDevice (3, LCB4_IPAddress);

					_LCB_Addresses[3] = LCB4_IPAddress;

					LastIntensities.GetLastDwells (LCB4_IPAddress, _Dwells3);

					LastDelays.GetLastDelays (LCB4_IPAddress, _Delays3);
				}
				else
				{
					_IsConnected[3] = false;
				}

				_CameraLighting = CameraLighting;

				// Rebuilds the strobe map from scratch. If several zones share a board, the last
				// zone visited sets that board's strobe number. Boards with no mapped zone fall
				// back to strobe 0.
				for (int i = 0; i < LightingConstants.MaximumBoards; ++i)
				{
					_StrobeNumbers[i] = 0;
				}
				for (int i = 0; i < LightingConstants.MaximumArrays; ++i)
				{
					for (int j = 0; j < _CameraLighting.Arrays[i].NumberOfActiveZones; ++j)
					{
						if (_CameraLighting.Arrays[i].ZoneBoardNumber[j] != -1)
						{
							_StrobeNumbers[_CameraLighting.Arrays[i].ZoneBoardNumber[j]] = _CameraLighting.Arrays[i].ZoneStrobeNumber[j];
						}
					}
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine (" ------------   OpenEditSessions exc: " + ex.Message);
			}
		}
		/// <summary>
		/// Swaps in a new lighting module and rebuilds the strobe map the same way as
		/// OpenEditSession, without touching any connection.
		/// </summary>
		public void
		UpdateEditSession (CameraLightingModule CameraLighting)
		{
			try
			{
				_CameraLighting = CameraLighting;

				for (int i = 0; i < LightingConstants.MaximumBoards; ++i)
				{
					_StrobeNumbers[i] = 0;
				}
				for (int i = 0; i < LightingConstants.MaximumArrays; ++i)
				{
					for (int j = 0; j < _CameraLighting.Arrays[i].NumberOfActiveZones; ++j)
					{
						if (_CameraLighting.Arrays[i].ZoneBoardNumber[j] != -1)
						{
							_StrobeNumbers[_CameraLighting.Arrays[i].ZoneBoardNumber[j]] = _CameraLighting.Arrays[i].ZoneStrobeNumber[j];
						}
					}
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(" ------------   UpdateEditSessions exc: " + ex.Message);
			}
		}

		/// <remarks>Closes all open LCB ports</remarks>
		public void CloseEditSession ()
		{
			// Only boards flagged as connected are closed. The flag is cleared only when closing
			// throws and the handler does not rethrow.
			for (int i = 0; i < LightingConstants.MaximumBoards; ++i)
			{
				if (_IsConnected[i])
				{
					try
					{
						// The network stream is closed before the client that owns it.
						_TcpClients[i].GetStream().Close();
						_TcpClients[i].Close();
					}
					catch (Exception ex)
					{
						if (DefaultExceptionHandler.Handle (ex))
						{
							throw;
						}
						_IsConnected[i] = false;
					}
				}
			}
			Thread.Sleep (100);
		}


		/// <summary>
		/// Only stores delays in the per-board arrays and saves them. Nothing is sent here; the new
		/// delays reach a board on the next UpdateLighting. Requires OpenEditSession to have set
		/// _CameraLighting.
		/// </summary>
		public void SetDelays(LightingDelays Delays)
		{
			for (int i = 0; i < LightingConstants.MaximumArrays; ++i)
			{
				for (int j = 0; j < _CameraLighting.Arrays[i].NumberOfActiveZones; ++j)
				{
					if (_CameraLighting.Arrays[i].ZoneBoardNumber[j] != -1)
					{
						switch(_CameraLighting.Arrays[i].ZoneBoardNumber[j])
						{
							case 0:
								_Delays0[_CameraLighting.Arrays[i].ZoneOutputNumber[j]] = Delays[i, j];
								break;

							case 1:
								_Delays1[_CameraLighting.Arrays[i].ZoneOutputNumber[j]] = Delays[i, j];
								break;
							
							case 2:
								_Delays2[_CameraLighting.Arrays[i].ZoneOutputNumber[j]] = Delays[i, j];
								break;

							case 3:
								_Delays3[_CameraLighting.Arrays[i].ZoneOutputNumber[j]] = Delays[i, j];
								break;
						}
					}
				}
			}

			// record delays for restoring next time this LCB is used
			if (_IsConnected[0])
			{
				LastDelays.SetLastDelays (_LCB_Addresses[0], _Delays0);
			}
			if (_IsConnected[1])
			{
				LastDelays.SetLastDelays (_LCB_Addresses[1], _Delays1);
			}
			if (_IsConnected[2])
			{
				LastDelays.SetLastDelays (_LCB_Addresses[2], _Delays2);
			}
			if (_IsConnected[3])
			{
				LastDelays.SetLastDelays (_LCB_Addresses[3], _Delays3);
			}
		}

		// Intensities indexed by array then zone
		public void
		UpdateLighting (LightingIntensities Intensities)
		{
			// The first pass computes dwells for every mapped zone. The second pass sends each
			// connected board's frame and records its dwells. A zone with board number -1 is
			// skipped.
			for (int i = 0; i < LightingConstants.MaximumArrays; ++i)
			{
				for (int j = 0; j < _CameraLighting.Arrays[i].NumberOfActiveZones; ++j)
				{
					if (_CameraLighting.Arrays[i].ZoneBoardNumber[j] != -1)
					{
						switch(_CameraLighting.Arrays[i].ZoneBoardNumber[j])
						{
							case 0:
								_Dwells0[_CameraLighting.Arrays[i].ZoneOutputNumber[j]] = CalculateDwell (i, j, Intensities);
								break;

							case 1:
								_Dwells1[_CameraLighting.Arrays[i].ZoneOutputNumber[j]] = CalculateDwell (i, j, Intensities);
								break;
							
							case 2:
								_Dwells2[_CameraLighting.Arrays[i].ZoneOutputNumber[j]] = CalculateDwell (i, j, Intensities);
								break;

							case 3:
								_Dwells3[_CameraLighting.Arrays[i].ZoneOutputNumber[j]] = CalculateDwell (i, j, Intensities);
								break;
						}
					}
				}
			}

			if (_IsConnected[0])
			{
				SendDataToController (0, _Dwells0, _Delays0);
				LastIntensities.SetLastDwells (_LCB_Addresses[0], _Dwells0);
			}

			if (_IsConnected[1])
			{
				SendDataToController (1, _Dwells1, _Delays1);
				LastIntensities.SetLastDwells (_LCB_Addresses[1], _Dwells1);
			}

			if (_IsConnected[2])
			{
				SendDataToController (2, _Dwells2, _Delays2);
				LastIntensities.SetLastDwells (_LCB_Addresses[2], _Dwells2);
			}

			if (_IsConnected[3])
			{
				SendDataToController (3, _Dwells3, _Delays3);
				LastIntensities.SetLastDwells (_LCB_Addresses[3], _Dwells3);
			}
		}

		/// <summary>
		/// Open TCP connection to the lighting control board
		/// </summary>
		private void
		OpenDevice (
			int			BoardNumber,
			uint		IPAddress)
		{
			try
			{
				// Open ethernet port
				_TcpClients[BoardNumber] = new TcpClient();
				_TcpClients[BoardNumber].NoDelay = true;	// Disable Nagle algorithm
				// The address is passed as the uint form IPEndPoint accepts; the port is fixed.
				IPEndPoint	hostEP = new IPEndPoint (IPAddress, 3828);
				_TcpClients[BoardNumber].Connect (hostEP);
				_IsConnected[BoardNumber] = true;
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle (ex))
				{
					throw;
				}
				// A failed connect that the handler does not rethrow leaves the board flagged
				// disconnected. UpdateLighting and SetDelays then skip that board.
				_IsConnected[BoardNumber] = false;
			}
		}

		/// <summary>
		/// This method does all the actual sending of pulse times and delays to the lighting controller
		/// and waits for its response.
		/// </summary>
		private void
		SendDataToController (
			int			DeviceNumber,
			int[]		Dwells,
			int[]		Delays)
		{
			if (_IsConnected[DeviceNumber])
			{
				int	offset = 12;
				TraceLine (TracingFlags.LIB_LIGHTING, "Device: {0}  Strobe: {1}  Dwell: {2}", DeviceNumber, _StrobeNumbers[DeviceNumber], Dwells[DeviceNumber]);

				try
				{
					// Because the sequence of commands saved in each CP-32 ROM may be different, the caller
					// needs to tell us which command to send here
					for (int i = 0; i < 8; ++i)
					{
						// Example: strobe number 2 selects "SFireSt3", and its 8 characters become
						// bytes 0 to 7.
						_Buffer[i] = (byte)_Commands[_StrobeNumbers[DeviceNumber]][i];
					}

					// Maximum Dwell Time for all strobes - 4 bytes in ASCII
					_Buffer[ 8] = (byte)'0';
					_Buffer[ 9] = (byte)'1';
					_Buffer[10] = (byte)'7';
					_Buffer[11] = (byte)'2';

					// For each of the 16 outputs: delay then dwell, 5 ASCII digits each.
					// All 16 outputs are loaded regardless of how many are actually used.
					for (int i = 0; i < LightingConstants.MaximumOutputs; ++i)
					{
						// Each output takes 10 bytes. The delay field is "00" plus three digits,
						// and the dwell field is "00" plus three digits. For example, delay 45 and
						// dwell 250 give "00045" then "00250". Only the hundreds, tens and ones
						// digits of each value are written.
						_Buffer[offset++] = (byte)'0';
						_Buffer[offset++] = (byte)'0';
						_Buffer[offset] = (byte)'0';
						_Buffer[offset++] += (byte)(Delays[i] / 100);
						_Buffer[offset] = (byte)'0';
						_Buffer[offset++] += (byte)(Delays[i] % 100 / 10);
						_Buffer[offset] = (byte)'0';
						_Buffer[offset++] += (byte)(Delays[i] %  10);
						_Buffer[offset++] = (byte)'0';
						_Buffer[offset++] = (byte)'0';

						_Buffer[offset] = (byte)'0';
						_Buffer[offset++] += (byte)(Dwells[i] / 100);
						_Buffer[offset] = (byte)'0';
						_Buffer[offset++] += (byte)(Dwells[i] % 100 / 10);
						_Buffer[offset] = (byte)'0';
						_Buffer[offset++] += (byte)(Dwells[i] %  10);
					}

					String	Log_Buffer = "";
					for (int i = 0; i < offset; ++i)
					{
						Log_Buffer += (char)_Buffer[i];
					}
				}
				catch (Exception ex)
				{
					if (DefaultExceptionHandler.Handle (ex))
					{
						throw;
					}
					return;
				}

				try
				{
					// Send data over TCP/IP
					_TcpClients[DeviceNumber].GetStream().Write(_Buffer, 0, offset);
					// Wait until response has been received and read
					// Use Asynchronous read with timeout because simulator (netcat) was
					// blocked forever on the Read method.
					IAsyncResult asyncResult = _TcpClients[DeviceNumber].GetStream().BeginRead(_recvBuffer, 0, RECV_BUF_SIZE, null, null);
					// The read is allowed 1000 ms. A timeout raises an exception that the catch
					// below passes to the handler; if the handler does not rethrow, the call
					// returns as though it had succeeded.
					bool waitStatus = asyncResult.AsyncWaitHandle.WaitOne(1000, true);
					if (!waitStatus)
						throw new System.SystemException("Did not receive a response from Lighting controller within " + 1000 + " ms");
					// EndRead completes the pending read so that later writes on this stream start
					// from a clean state.
					_TcpClients[DeviceNumber].GetStream().EndRead(asyncResult);
				}
				catch(Exception ex)
				{
					if (DefaultExceptionHandler.Handle (ex))
					{
						throw;
					}
				}
			}
		}

		/// <summary>
		/// Calculates pulse time in 1uS increments; taking into account calibration and normalization factors
		/// </summary>
		private int
		CalculateDwell (
			int				ArrayNumber,
			int				ZoneNumber,
			LightingIntensities Intensities)
		{
			float color = 1;
			int dwell;

			
			// NormalizationLocal is filled from Normalization the first time it is found null, and
			// later calls use that copy. Its Value decides whether the zone's calibrated color
			// factor is applied; without normalization the factor stays 1.
			if (_CameraLighting.Calibration.NormalizationLocal == null)
			{
				_CameraLighting.Calibration.NormalizationLocal = _CameraLighting.Calibration.Normalization;
			}

			// Adjust intensity according to calibrated spectral response if normalization is checked
			if (_CameraLighting.Calibration.NormalizationLocal.Value)
			{
				color = _CameraLighting.Calibration.GetColor(_CameraLighting.Arrays[ArrayNumber].ZoneColor[ZoneNumber]);
			}

			// Intensity is a percentage of MaxPulse that is scaled by the color factor, truncated,
			// then multiplied by the array's TimeBase. Example: intensity 50, MaxPulse 200, color
			// 1, TimeBase 2 gives (int)(0.5 × 200) × 2 = 200. Intensity 150 would give 600, which
			// the clip below cuts to 200 × 2 = 400.
			dwell =  ((int)((Intensities[ArrayNumber, ZoneNumber] / 100.0F) * _CameraLighting.Calibration.MaxPulse * color)) *
					 _CameraLighting.Arrays[ArrayNumber].TimeBase;

			// Clip on max control value
			if (dwell > _CameraLighting.Calibration.MaxPulse * _CameraLighting.Arrays[ArrayNumber].TimeBase)
				dwell = _CameraLighting.Calibration.MaxPulse * _CameraLighting.Arrays[ArrayNumber].TimeBase;

			return dwell;
		}

		/// <summary>
		/// This overload gates output on the LIB_USB flag; SendDataToController instead passes
		/// LIB_LIGHTING explicitly.
		/// </summary>
		private void TraceLine(string fmt, params object[] args)
		{
			TraceLine(TracingFlags.LIB_USB, fmt, args);
		}

		/// <summary>
		/// LIB_ALL always passes the check below, so this overload traces regardless of which flags
		/// are set.
		/// </summary>
		private void TraceLine_Forced(string fmt, params object[] args)
		{
			TraceLine(TracingFlags.LIB_ALL, fmt, args);
		}

		private void TraceLine(TracingFlags flags, string fmt, params object[] args)
		{
			// The message is written only when the given flags are enabled, or when the caller
			// passes LIB_ALL.
			if (Tracing.FlagsSet(flags) || flags == TracingFlags.LIB_ALL)
				DebugOut.TraceLine("LightingController", fmt, args);
		}
	}
}
