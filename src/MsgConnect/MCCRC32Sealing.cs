using System;
using System.Drawing;
using System.ComponentModel;

using MsgConnect;

namespace MsgConnect
{
	/// <summary>
	/// Implements a component which makes up a CRC32 sealing algorithm.
	/// </summary>
	[ToolboxBitmap(typeof(MCCRC32Sealing))]
	public class MCCRC32Sealing : System.ComponentModel.Component, MCBaseSealing
	{
		/// <summary>
		/// The table is filled on first use by CRCBuffer. It is stored as int, so entries with the
		/// top bit set become negative.
		/// </summary>
		static private int[] Ccitt32Table = new int[256];
		static private bool CRCTableBuilt = false;
		static public uint CRC32_POLYNOMIAL = 0xEDB88320;
		public const byte SizeOfInt32 = 4;
		
		/// <summary>
		/// Constructure
		/// </summary>
		public MCCRC32Sealing ()
		{

		}

        /// <summary>
		/// Get the sealing method ID
		/// </summary>
		/// <returns></returns>
		public int GetID()
		{
			// This ID identifies the CRC32 sealing method and is the value GetID reports for it.
			return 3;
		}

		/// <summary>
		/// Builds the static CRC 32-bit lookup table
		/// </summary>
		static public void BuildCRCTable()
		{
			for (int i = 0; i <= 255; i++)
			{
				uint crc = (uint) i;
				for (int j = 8; j>0; j--) 
				{
					if ((crc & 1) != 0)
						crc = ((crc >> 1) ^ CRC32_POLYNOMIAL);
					else
						crc >>= 1;
				}
				Ccitt32Table[i] = (int) crc;
			}
			CRCTableBuilt = true;
		}

		/// <summary>
		/// Calculates the CRC for crc32 with a char
		/// </summary>
		/// <param name="crc">Initial CRC value</param>
		/// <param name="c">Character to update crc with</param>
		static public int crc32(int crc, byte c) 
		{
			// The right shift carries the sign bit, so the mask clears the top byte before the
			// table value is joined with XOR.
			return ((crc >> 8) & 0x00FFFFFF) ^ Ccitt32Table[((crc ^ c) & 0xFF)];
		}

		/// <summary>
		/// Calculates the CRC-32 value for InitialCRC and Buffer.
		/// </summary>
		/// <param name="InitialCRC">Initial CRC to update</param>
		/// <param name="Buffer">Byte buffer to calculate CRC for</param>
		static public int CRCBuffer(int InitialCRC, byte[] Buffer) 
		{
			int i;

			// The check and the build are not locked. Two threads may both build the table, and
			// both write the same values.
			if (!CRCTableBuilt) BuildCRCTable();
			int buffer = InitialCRC;
			for (i = 0; i < Buffer.Length; i++)
				buffer = crc32(buffer, Buffer[i]);
			return buffer;
		}

		/// <summary>
		/// Invokes on sealing action
		/// </summary>
		/// <param name="Remote"></param>
		/// <param name="InData"></param>
		/// <param name="InDataSize"></param>
		/// <param name="OutData"></param>
		/// <param name="OutDataSize"></param>
		/// <param name="Success"></param>
		public void Seal(string Remote, byte[] InData, int InDataSize, out byte[] OutData, out int OutDataSize, out bool Success)
		{
			int CRC;

			Success = true;

			// Skip trivial cases
			if ((InData == null) || (InDataSize == 0))
			{
				OutData = InData;
				OutDataSize = InDataSize;
				return;
			}

			// Set size of output data area
			OutDataSize = InDataSize + SizeOfInt32;
			OutData = new byte[OutDataSize];

			// The CRC starts at 1, covers the InDataSize bytes sent and is written little-endian in
			// the first 4 bytes, ahead of the payload.
			if (!CRCTableBuilt) BuildCRCTable();
			CRC = 1;
			for (int i = 0; i < InDataSize; i++)
				CRC = crc32(CRC, InData[i]);
			for (int i = 0; i < SizeOfInt32; i++)
				OutData[i] = (byte) ((CRC >> (i * 8)) & 0xFF);
			 
			// add data
			System.Array.Copy(InData, 0, OutData, SizeOfInt32, InDataSize);
			
			// clean
			InData = null;

			Success = true;
		}

		/// <summary>
		/// Invokes on unsealing action
		/// </summary>
		/// <param name="Remote"></param>
		/// <param name="InData"></param>
		/// <param name="InDataSize"></param>
		/// <param name="OutData"></param>
		/// <param name="OutDataSize"></param>
		/// <param name="TransformID"></param>
		/// <param name="Success"></param>
		public void UnSeal(string Remote, byte[] InData, int InDataSize, out byte[] OutData, out int OutDataSize, int TransformID, out bool Success)
		{
			int CRC;

			// Skip trivial cases
			if ((InData == null) || (InDataSize == 0))
			{
				OutData = InData;
				OutDataSize = InDataSize;
				Success = true;
				return;
			}

			// Input shorter than the 4-byte CRC fails, and so does a size larger than the array.
			if ((InDataSize < SizeOfInt32) || (InDataSize > InData.Length))
			{
				OutData = null;
				OutDataSize = 0;
				Success = false;
				return;
			}

			OutDataSize = InDataSize - SizeOfInt32;
			OutData = new byte[OutDataSize];
			System.Array.Copy(InData, SizeOfInt32, OutData, 0, OutDataSize);

			// self seal data
			CRC = MCCRC32Sealing.CRCBuffer(1, OutData);

			// check whether sealed
			int ReceivedCRC = InData[3];
			ReceivedCRC = (ReceivedCRC << 8) | InData[2];
			ReceivedCRC = (ReceivedCRC << 8) | InData[1];
			ReceivedCRC = (ReceivedCRC << 8) | InData[0];
			Success = (CRC == ReceivedCRC);
			System.Array.Copy(InData, 4, OutData, 0, OutDataSize);

			// clean
			InData = null;
		}
	}
}
