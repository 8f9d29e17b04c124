/*
 * Encrypts and decrypts message payloads with AES in 16-byte blocks, each block handled on its own
 * with an expanded key picked per remote party. SetKey expands a 16, 24 or 32 byte key into an
 * encryption schedule and a decryption schedule derived from it. It stores them in a record for a
 * named remote or in the default record. Encrypt and Decrypt look up the remote's record and fall
 * back to the defaults when there is none. The encrypted form is an 8-byte header of two Int32
 * values, the total encrypted size and then the plain size, followed by the zero-padded blocks.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;

namespace MsgConnect
{
    /// <summary>
    /// MCAESEncryption is an encryption component based on AES with 128, 192, or 256 bit keys.
    /// Keys can be set for a particular remote party or as default keys. The synchronization of the
    /// encryption keys between the parties is not a part of the MsgConnect protocol and therefore
    /// must be implemented by the user. SetKey requires 16, 24, or 32 bytes of key data for the
    /// corresponding encryption level.
    /// </summary>
    [ToolboxBitmap(typeof(MCAESEncryption))]
    public class MCAESEncryption : Component, MCBaseEncryption, MCBaseTransformer
    {
        /// <summary>
        /// Key pair used whenever FindKeyRecord finds no record for the remote, including a null or
        /// empty remote name; it starts with empty schedules until SetKey is called without a
        /// remote.
        /// </summary>
        private MCAESKeyRecord FDefaultKeys;
        /// <summary>
        /// MCAESKeyRecord entries, at most one per remote name, because SetKey reuses an existing
        /// record before adding a new one.
        /// </summary>
        private ArrayList FKeys;

        /// <summary>
        /// AES block size in bytes; TAESBuffer sets how many bytes Decrypt reads per block,
        /// FixBuffer drives the block and padding arithmetic.
        /// </summary>
        const uint TAESBuffer = 16;  // 128 bits (fixed), or 16 bytes
        const uint FixBuffer = 16;   // 128 bits (fixed), or 16 bytes

        public MCAESEncryption(IContainer container): this()
        {
            container.Add(this);
        }

        public MCAESEncryption()
        {
            FDefaultKeys = new MCAESKeyRecord();
            InitKeyRecord(FDefaultKeys);

            FKeys = new ArrayList();
        }
        
        ~MCAESEncryption()
        {
            // Empties only the per-remote list; the default keys stay in FDefaultKeys.
            ClearKeys();
            FKeys = null;
        }

        /// <summary>
        /// The Decrypt method implements decryption. It accepts a block
        /// of data in InData of length InDataSize. InData contains an 8 byte header
        /// with the encrypted and the decrypted size, followed by the encrypted data
        /// padded to a multiple of 16 bytes. OutData receives a newly allocated buffer
        /// with the decrypted data, OutDataSize the size of the decrypted data.
        /// You can check the success variable for success.
        /// </summary>
        public void Decrypt(String Remote, byte[] InData, int InDataSize, out byte[] OutData, out int OutDataSize, int TransformID, out bool success)
        {
            // constants:
            const int ids = 2*sizeof(int);  // 8 bytes

            // Outputs are cleared first so every early failure returns a null buffer and a zero
            // size.
            OutData = null;
            OutDataSize = 0;

            // Make sure this is a header followed by whole blocks:
            if (InDataSize % TAESBuffer != ids || InData == null)
            {
                // Reached when the size is not 8 plus a multiple of 16: 40 passes because 40 % 16
                // is 8, while 32 or 36 fail.
                success = false;
                return;
            }

            MCAESKeyRecord Keys = FindKeyRecord(Remote);
            if(Keys == null)
                Keys = FDefaultKeys;

            // The stream spans exactly InDataSize bytes, so its Length drives the end-of-data
            // check below; the reader consumes the 8-byte header before the block loop starts.
            MemoryStream IStream = new MemoryStream(InData, 0, InDataSize, true, true);

            BinaryReader Reader = new BinaryReader((Stream)IStream);
            // The first header field is the total encrypted size including the header, as Encrypt
            // writes it, and it must equal the received size.
            int BinaryDataSize = Reader.ReadInt32();
            // For some reason the data size doesnot correpsond;
            if (BinaryDataSize != InDataSize)
            {
                success = false;
                return;
            }
           
            OutDataSize = Reader.ReadInt32();
            // Integer division drops the 8 header bytes, so 40 bytes give 2 blocks.
            int Blocks = (int)(InDataSize / FixBuffer);
            // The plain size must need exactly Blocks blocks: with 2 blocks it must be 17 to 32,
            // so a header claiming 16 or 33 is rejected.
            if (OutDataSize < 0 || OutDataSize > Blocks * (int)FixBuffer || OutDataSize <= (Blocks - 1) * (int)FixBuffer)
            {
                OutDataSize = 0;
                success = false;
                return;
            }
            OutData = new byte[OutDataSize];
            if (OutData == null)
                throw new MCError(MCError.NotEnoughMemory);

            MemoryStream OStream = new MemoryStream();
            BinaryWriter Writer = new BinaryWriter((Stream)OStream);

            byte[] Source = new byte[FixBuffer], Destination = new byte[FixBuffer];
            // Amount stays 16 unless fewer bytes remain; in that case Source is zeroed first so
            // the short read is zero-padded.
            int Amount = (int)TAESBuffer;
            for (int I = 0; I <= (int)(InDataSize / FixBuffer) - 1; I++)
            {
                // Copy FixBuffer at most, or less if stream end:
                if (IStream.Length - IStream.Position < FixBuffer)
                {
                    Amount = (int)(IStream.Length - IStream.Position);
                    Array.Clear(Source, 0, Source.Length);
                }
                Array.Copy(Reader.ReadBytes(Amount), 0, Source, 0, Amount);
                // The length of the expanded schedule selects the 128, 192 or 256-bit routine;
                // SetKey produces the matching length for each key size.
                switch (Keys.DecKey.Length)
                {
                    case 44:
                        AESEncryptor.Decrypt128(Source, Keys.DecKey, out Destination);
                        break;
                    case 54:
                        AESEncryptor.Decrypt192(Source, Keys.DecKey, out Destination);
                        break;
                    case 64:
                        AESEncryptor.Decrypt256(Source, Keys.DecKey, out Destination);
                        break;
                }

                // On the last block only the bytes of the plain size that fall in it are kept: for
                // OutDataSize 20, 20 & 15 is 4, so 16 + 4 bytes are written in all; a result of 0
                // means the last block is full.
                if (I == (int)(InDataSize / FixBuffer) - 1)
                {
                    // Time to cut off the last buffer, it may be rounded to 128 bits
                    int BufSize = (int)(OutDataSize & (FixBuffer - 1));
                    if (BufSize == 0)
                        BufSize = (int)FixBuffer;
                    Writer.Write(Destination, 0, BufSize);
                }
                else
                {
                    Writer.Write(Destination, 0, (int)FixBuffer);
                }
            }		/* for */
            // Seek to the beginning and copy to the data structure suppllied by the caller:
            OStream.Position = 0;
            // OStream now holds exactly OutDataSize bytes, so this read fills OutData completely.
            OStream.Read(OutData, 0, (int)(OStream.Length));

            success = true;
        }



        /// <summary>
        /// The Encrypt method implements the encryption. It accepts
        /// a block of data in InData with length InDataSize, that it 
        /// returns as a newly allocated block in OutData with the appropriate length OutDataSize. 
        /// The data is padded before encryption to match a 16 byte block length (128 bit). 
        /// The OutDataSize will give a multiple of 16 bytes plus an 8 byte header with the 
        /// encrypted and the decrypted block size. If there is no data, InData is returned 
        /// unchanged and the Success flag is false. The Success flag indicates success.
        /// </summary>
        public void Encrypt(String Remote, byte[] InData, int InDataSize, out byte[] OutData, out int OutDataSize, out bool Success)
        {
            // Header size: two Int32 values, the total output size and the plain input size.
            const int ids = sizeof(int)*2;  // 8 bytes

            //
            // First allocate the buffers:
            //
            byte[] Source1 = new byte[FixBuffer], Destination1 = new byte[FixBuffer];

            // Check for zero length data:
            if (InDataSize == 0 || InData == null)
            {
                // Empty or null input comes back as the same reference with Success false, so
                // callers must check Success before treating OutData as ciphertext.
                OutData = InData;
                OutDataSize = InDataSize;
                Success = false;
                return;
            }

            Success = true;

            MCAESKeyRecord Keys = FindKeyRecord(Remote);
            if (Keys == null)
                Keys = FDefaultKeys;

            // Determine size of buffer to accomodate data plus header:
            OutDataSize = InDataSize & ~(int)(FixBuffer - 1);			// Strip last 4 bits = 16 bytes
            // Size is rounded up to whole blocks plus the header: 20 bytes give 16, then 32
            // because 4 bytes remain, then 40; 32 bytes give 32, then 40.
            if ((InDataSize & (FixBuffer - 1)) != 0)	// If last 4 bits are not clear,
                OutDataSize = OutDataSize + (int)FixBuffer;		// Add 1 more block
            OutDataSize = OutDataSize + ids; // Add 8 bytes for data size nfo

            OutData = new byte[OutDataSize];
            // Check the allocation:
            if (OutData == null)
                throw new MCError(MCError.NotEnoughMemory);

            int SourceOffset = 0;

            MemoryStream Stream = new MemoryStream();
            BinaryWriter Writer = new BinaryWriter((Stream)Stream);

            // Header order matches what Decrypt reads: the total size first, then the plain size.
            Writer.Write(OutDataSize);
            Writer.Write(InDataSize);

            // The loop runs OutDataSize / 16 times, which equals the block count because the 8
            // header bytes vanish in the division: 40 / 16 is 2.
            for (int BlockIdx = 0; BlockIdx <= (int)(OutDataSize / FixBuffer) - 1; BlockIdx++)
            {
                // Create input. If last block copy less than 16 bytes,
                // otherwise copy exactly 16 and update SourceOffset:
                if (BlockIdx == (int)(OutDataSize / FixBuffer) - 1)
                {
                    // The last block is zeroed and then gets only the remaining bytes, 4 for a
                    // 20-byte input, or a full 16 when the input is a multiple of 16.
                    Array.Clear(Source1, 0, Source1.Length);
                    int CopySize = (int)(InDataSize & (FixBuffer - 1));
                    if (CopySize == 0)
                        CopySize = (int)FixBuffer;
                    Array.Copy(InData, SourceOffset, Source1, 0, CopySize);
                }
                else
                {
                    Array.Copy(InData, SourceOffset, Source1, 0, (int)FixBuffer);
                }

                // Encrypt:
                switch (Keys.EncKey.Length)
                {
                    case 44:
                        AESEncryptor.Encrypt128(Source1, Keys.EncKey, out Destination1);
                        break;
                    case 54:
                        AESEncryptor.Encrypt192(Source1, Keys.EncKey, out Destination1);
                        break;
                    case 64:
                        AESEncryptor.Encrypt256(Source1, Keys.EncKey, out Destination1);
                        break;
                }
                Writer.Write(Destination1, 0, 16);
                SourceOffset += 16;
            }  // for
            // The stream now holds the header plus every block, exactly OutDataSize bytes; the
            // read length expression reduces to that value, 16 * 2 + 8 = 40 in the example.
            Stream.Position = 0;

            BinaryReader Reader = new BinaryReader(Stream);
            Reader.Read(OutData, 0, 16 * ((OutDataSize / 16 - 1) + 1) + 8);

            Stream.Close();
        }

        protected void InitKeyRecord(MCAESKeyRecord Keys)
        {
            // Gives a record empty encryption and decryption schedules until SetKey fills them.
            Keys.EncKey = new UInt32[0];
            Keys.DecKey = new UInt32[0];
        }

        public void ClearKeys()
        {
            FKeys.Clear();
        }

        public MCAESKeyRecord FindKeyRecord(String Remote)
        {
            // Linear search by string comparison; a null Remote matches no record and yields null,
            // which Encrypt and Decrypt treat as a request for the default keys.
            for (int i = 0; i < FKeys.Count; i++)
                if (((MCAESKeyRecord)FKeys[i]).Remote.CompareTo(Remote) == 0)
                    return (MCAESKeyRecord)FKeys[i];
            return null;
        }

        public int GetID()
        {
            return (int)unchecked(MCEncryptions1_9.MCE_AES);
        }

        public void SetKey(String Remote, byte[] Value)
        {
            MCAESKeyRecord Key;
            // A non-empty remote gets its own record, created and appended on first use; a null or
            // empty remote writes the default keys instead.
            if (Remote != null && Remote.Length > 0)
            {
                Key = FindKeyRecord(Remote);
                if (Key == null)
                {
                    Key = new MCAESKeyRecord();
                    InitKeyRecord(Key);
                    Key.Remote = Remote;
                    FKeys.Add(Key);
                }
            }
            else
            {
                Key = FDefaultKeys;
            }

            if (Value.Length == 16)
            {	
                AESEncryptor.ExpandKeyForEncryption128(Value, out Key.EncKey);
                // The decryption schedule starts as a copy of the encryption schedule and is
                // converted in place, so EncKey keeps the encryption schedule.
                Key.DecKey = (uint[])Key.EncKey.Clone();
                AESEncryptor.ExpandKeyForDecryption128(ref Key.DecKey);
            }
            else if (Value.Length == 24)
            {
                AESEncryptor.ExpandKeyForEncryption192(Value, out Key.EncKey);
                Key.DecKey = (uint[])Key.EncKey.Clone();
                AESEncryptor.ExpandKeyForDecryption192(ref Key.DecKey);
            }
            else if (Value.Length == 32)
            {
                AESEncryptor.ExpandKeyForEncryption256(Value, out Key.EncKey);
                Key.DecKey = (uint[])Key.EncKey.Clone();
                AESEncryptor.ExpandKeyForDecryption256(ref Key.DecKey);
            }
            else
                throw new MCError(MCError.InvalidEncryptionKey);
        }
    }
}
