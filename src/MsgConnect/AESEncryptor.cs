using System;
using System.Security.Cryptography;

namespace MsgConnect
{
	/// <summary>
	/// AES on single 16-byte blocks for MCAESEncryption. A key record holds the key in its first
	/// words (4, 6 or 8 of them, little-endian), in an array of 44, 54 or 64 words, whose length
	/// tells the key size; the cipher itself is the framework's AES.
	/// </summary>
	internal class AESEncryptor
	{
		private static void ExpandKey(byte[] Key, int Length, out uint[] ExpandedKey)
		{
			ExpandedKey = new uint[Length];
			for (int i = 0; i < Key.Length / 4; i++)
				ExpandedKey[i] = Utils.BytesToUInt32(Key, i * 4);
		}

		private static byte[] Transform(byte[] Source, uint[] ExpandedKey, int KeySize, bool Encrypt)
		{
			byte[] Key = new byte[KeySize];
			Buffer.BlockCopy(ExpandedKey, 0, Key, 0, KeySize);
			using (Aes Cipher = Aes.Create())
			{
				Cipher.Mode = CipherMode.ECB;
				Cipher.Padding = PaddingMode.None;
				Cipher.Key = Key;
				using (ICryptoTransform Transformer = Encrypt ? Cipher.CreateEncryptor() : Cipher.CreateDecryptor())
					return Transformer.TransformFinalBlock(Source, 0, 16);
			}
		}

		public static void ExpandKeyForEncryption128(byte[] Key, out uint[] ExpandedKey) { ExpandKey(Key, 44, out ExpandedKey); }
		public static void ExpandKeyForEncryption192(byte[] Key, out uint[] ExpandedKey) { ExpandKey(Key, 54, out ExpandedKey); }
		public static void ExpandKeyForEncryption256(byte[] Key, out uint[] ExpandedKey) { ExpandKey(Key, 64, out ExpandedKey); }

		// The framework's decryptor takes the same key as its encryptor.
		public static void ExpandKeyForDecryption128(ref uint[] ExpandedKey) { }
		public static void ExpandKeyForDecryption192(ref uint[] ExpandedKey) { }
		public static void ExpandKeyForDecryption256(ref uint[] ExpandedKey) { }

		public static void Encrypt128(byte[] Source, uint[] Key, out byte[] Destination) { Destination = Transform(Source, Key, 16, true); }
		public static void Encrypt192(byte[] Source, uint[] Key, out byte[] Destination) { Destination = Transform(Source, Key, 24, true); }
		public static void Encrypt256(byte[] Source, uint[] Key, out byte[] Destination) { Destination = Transform(Source, Key, 32, true); }
		public static void Decrypt128(byte[] Source, uint[] Key, out byte[] Destination) { Destination = Transform(Source, Key, 16, false); }
		public static void Decrypt192(byte[] Source, uint[] Key, out byte[] Destination) { Destination = Transform(Source, Key, 24, false); }
		public static void Decrypt256(byte[] Source, uint[] Key, out byte[] Destination) { Destination = Transform(Source, Key, 32, false); }
	}
}
