/*
 * Holds working state for a keyed transform: a 44-entry uint key table, a 16-byte vector and a
 * 16-byte tail buffer with a count, and can produce an independent copy of it.
 */
using System.Security.Cryptography;
using MsgConnect;

namespace MsgConnect
{
  internal class AESContext128
  {
    public uint[] ExpandedKey;
    public byte[] Vector;
    public byte[] Tail;
    public uint TailLen;

    public AESContext128()
    {
      Tail = new byte[16];
      Vector = new byte[16];
      ExpandedKey = new uint[11 * 4];
      TailLen = 0;
    }

    public object Clone()
    {
      AESContext128 Result = new AESContext128();
      // Each array is cloned rather than shared, so changes to the copy's key, vector or tail
      // never reach this instance.
      Result.ExpandedKey = (uint[])(this.ExpandedKey.Clone());
      Result.Vector = (byte[])(this.Vector.Clone());
      Result.Tail = (byte[])(this.Tail.Clone());
      Result.TailLen = this.TailLen;
      return Result;
    }
  };
}
