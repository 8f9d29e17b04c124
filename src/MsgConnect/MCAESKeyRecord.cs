/*
 * Groups a remote's name string with its two uint key arrays, EncKey and DecKey.
 */
using MsgConnect;


namespace MsgConnect
{
  public class MCAESKeyRecord
  {
    public string Remote;
    public uint[] EncKey;
    public uint[] DecKey;
  }
}
