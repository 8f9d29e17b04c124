using System;
using System.Net.Sockets;
using System.Xml;
using Misc;
using Misc.Intellispec;
using static Environment.SeriesV;
using Misc.Exceptions;

namespace DiscoveryLib
{
	/// <summary>
	/// Class representing only the MAC address of a device
	/// </summary>
	public class MACAddress
	{
		#region constants
		/// <summary>
		/// Always six bytes. Every loop and the string form assume this length.
		/// </summary>
		private const		int	NumberOfElements					= 6;
		private const string	m_cfg_XML_Element					= "element";
		#endregion

		#region variables
		private	readonly	byte[]	m_Address;
		#endregion

		public byte[] Address { get { return m_Address; } }

		#region methods

		/// <summary>
		/// Initializing constructor.
		/// </summary>
		public MACAddress()
		{
			m_Address = new byte[NumberOfElements];
			Clear();
		}

		/// <summary>
		/// Initializing copy constructor.
		/// </summary>
		public MACAddress(byte[] macAddr)
		{
			m_Address = new byte[NumberOfElements];
			// A source shorter than six bytes leaves the remaining bytes zero; a longer one makes
			// Array.Copy throw.
			System.Array.Copy(macAddr, m_Address, macAddr.Length);
		}
		
		/// <summary>
		/// Copy constructor.
		/// </summary>
		public MACAddress(MACAddress src)
			: this(src.m_Address)
		{
		}

        /// <summary>Constructor that takes a number instead of an array.</summary>
        public MACAddress(long address)
            : this(ToBytes(address))
        {
        }

        /// <summary>
        /// Big-endian, keeping only the low 48 bits: 0x001122334455 gives 00-11-22-33-44-55, and
        /// the top two bytes of the long are dropped.
        /// </summary>
        public static byte[] ToBytes(long address)
        {
            byte[] bytes = new byte[NumberOfElements];
            for (int i = 0; i < bytes.Length; ++i)
            {
                bytes[bytes.Length - 1 - i] = (byte)(address & 0xFF);
                address >>= 8;
            }
            return bytes;
        }

        /// <summary>
        /// Inverse of ToBytes: 00-11-22-33-44-55 gives 0x001122334455. The shift is skipped after
        /// the last byte so that byte lands in bits 0-7.
        /// </summary>
        public static long ToInt64(byte[] bytes)
        {
            long address = 0;
            for (int i = 0; i < bytes.Length; ++i)
            {
                address |= bytes[i];
                if (i < (bytes.Length - 1))
                    address <<= 8;
            }
            return address;
        }

        ///<summary>Convert the MAC address to a 64-bit number</summary>
        public long ToInt64()
        {
            return ToInt64(m_Address);
        }

        ///<summary>Create a MAC address from a string.</summary>
        public static MACAddress macFromString(string sMac)
        {
            MACAddress Mac = new MACAddress();

            // A null string throws here, outside the try. Fewer than 17 characters returns an
            // all-zero address. Bytes are read as two hex digits every three characters, so any
            // separator works, and a pair that fails to parse stays 0.
            if (sMac.Length > 16)
            {
                try
                {
                    int j = 0;
                    byte[] baMac = new byte[6];

                    for (int i = 0; i < NumberOfElements; i++)
                    {
                        byte.TryParse(sMac.Substring(j, 2), System.Globalization.NumberStyles.HexNumber, null, out baMac[i]);
                        j = j + 3;
                    }
                    Mac = new MACAddress(baMac);
                }
                catch (Exception exc)
                {
                    DebugOut.TraceLine("Exception in macFromString: " + exc.Message);
                }
            }

            return Mac;
        }

		/// <summary>
		/// Load a MAC address from a reader
		/// </summary>
		/// <param name="LS_Reader"></param>
		/// <returns></returns>
		public bool Load(XmlTextReader LS_Reader)
		{
            try
			{
				int iCurrElement =0;

				bool bXMLElement = false;
				string ParentNode = LS_Reader.Name;

				while(LS_Reader.Read())
				{
					switch(LS_Reader.NodeType)
					{
						case XmlNodeType.Element:
							if(LS_Reader.Name == m_cfg_XML_Element)
							{
								bXMLElement = true;
							}
							break;
						case XmlNodeType.EndElement:
							if(LS_Reader.Name == m_cfg_XML_Element)
							{
								bXMLElement = false;
							}
							else
							{
								if (ParentNode == LS_Reader.Name)
									return (iCurrElement == NumberOfElements);
								else
								{
									DebugOut.TraceLine("MACAddress.Load -- invalid configuration file, <{0}> does not match </{1}>", ParentNode, LS_Reader.Name);
									return false;
								}
							}
							break;
						case XmlNodeType.Text:
							// A seventh element indexes past the six bytes and goes to the
							// exception handler.
							if (bXMLElement)
								m_Address[iCurrElement++] = (byte)int.Parse(LS_Reader.Value);
							else
							{
								// assumes it's been saved with MACToString
								string str = LS_Reader.Value;
								int len = str.Length;
								if (17 == len)
								{
									// XX-XX-XX-XX-XX-XX
									for (iCurrElement = 0; iCurrElement < NumberOfElements; iCurrElement++)
									{
										int index = iCurrElement * ("??-".Length);
										string sub = str.Substring(index, 2);
										int res;
										bool ok = Int32.TryParse(sub, System.Globalization.NumberStyles.HexNumber, null, out res);
										m_Address[iCurrElement] = ok ? (byte)res : (byte)0;
									}
								}
								else
								{
									DebugOut.TraceLine("MACAddress.Load -- invalid address value \"{0}\"", str);
									// An address of the wrong length leaves iCurrElement at 0, so
									// the parent's end element then yields false.
									m_Address[0] = m_Address[1] = m_Address[2] = m_Address[3] = m_Address[4] = m_Address[5] = 0;
								}
							}
							break;
						case XmlNodeType.Attribute:
							break;
					}
				}
				return true;
			}
			catch (Exception exc)
			{
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
			}
			return false;
		}

		/// <summary>
		/// Save a MAC address, either as elements or as a single string
		/// </summary>
		/// <param name="LS_Writer"></param>
		/// <param name="Name"></param>
		/// <returns></returns>
		public bool Save(XmlTextWriter LS_Writer, string Name)
		{
            try
			{
				// The legacy format writes six decimal element children; otherwise a single hex
				// string is written, as MACToString formats it.
				if (Environment.SeriesV.Compatibility.UseLegacyAddressFormats.On)
				{
					LS_Writer.WriteStartElement(Name);
					for (int iElem = 0; iElem<NumberOfElements; iElem++)
					{
						LS_Writer.WriteElementString(m_cfg_XML_Element, m_Address[iElem].ToString());
					}
					LS_Writer.WriteEndElement();
				}
				else
				{
					LS_Writer.WriteElementString(Name, MACToString());
				}
				return true;			
			}
			catch (Exception exc)
			{
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
			}
			return false;
		}

        public string MACToString()
        {
            return String.Format("{0:X2}-{1:X2}-{2:X2}-{3:X2}-{4:X2}-{5:X2}",
                m_Address[0],
                m_Address[1],
                m_Address[2],
                m_Address[3],
                m_Address[4],
                m_Address[5]);
        }

        public override string ToString()
		{
            return MACToString();
		}


		/// <summary>
		/// Compares this MAC address with another one.
		/// </summary>
		/// <param name="B">Address to compare with</param>
		/// <returns>True if addresses are equal. False if addresses are not equal</returns>
		public bool Compare(MACAddress B)
		{
			// B must not be null; a null B throws instead of returning false.
			bool AddressesEqual = true;
			
			for (int i=0; i<NumberOfElements; i++)
			{
				AddressesEqual &= (m_Address[i] == B.Address[i]);
			}

			return AddressesEqual;
		}

		/// <summary>
		/// Equal when both are null, when both are the same object, or when all six bytes match;
		/// null against non-null is unequal.
		/// </summary>
		public static bool operator ==(MACAddress x, MACAddress y) 
		{
			if (ReferenceEquals(x, y)) return true;
			if (ReferenceEquals(x, null)) return false;
			if (ReferenceEquals(null, y)) return false;

			bool AddressesEqual = true;

			for (int i = 0; i < NumberOfElements; i++)
			{
				AddressesEqual &= (x.Address[i] == y.Address[i]);
			}

			return AddressesEqual;
		}
		public static bool operator !=(MACAddress x, MACAddress y) { return !(x == y); }
		public override bool Equals(object obj)
		{
			var other = obj as MACAddress;
			if (other == null) return false;
			return (this == other);
		}
		public override int GetHashCode()
		{
			return ToInt64().GetHashCode();
		}


		/// <summary>
		/// Copies an MACAddress class to this class.
		/// Array indexes of From must have same number of elements
		/// </summary>
		public void Copy(MACAddress From)
		{
			for (int iAddr =0; iAddr < NumberOfElements; iAddr++)
			{
				m_Address[iAddr] = From.Address[iAddr];
			}
		}

		/// <summary>
		/// Copies an array of bytes to this class.
		/// Array index of From must have same number of elements
		/// </summary>
		public void Copy(byte[] From)
		{
			// From must hold at least six bytes; extra bytes are ignored.
			for (int iAddr =0; iAddr < NumberOfElements; iAddr++)
			{
				m_Address[iAddr] = From[iAddr];
			}
		}
		/// <summary>
		/// Clears MACAddresses
		/// </summary>
		public void Clear()
		{
			for (int iType =0; iType < NumberOfElements; iType++)
			{
				m_Address[iType] = 0;
			}
		}

		/// <summary>
		/// Test to see if the addres is 0's
		/// </summary>
		/// <returns></returns>
		public bool IsNull()
		{
			// True only when all six bytes are zero, as after Clear.
			bool	Null = true;

			for (int iType =0; iType < NumberOfElements; iType++)
			{
				Null &= (m_Address[iType] == 0);
			}
			return Null;
		}

		#endregion methods
	}
}
