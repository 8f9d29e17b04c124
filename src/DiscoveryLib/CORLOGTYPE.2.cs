/*
 * Defines four unsigned type identifiers, numbered zero through three.
 */
namespace DiscoveryLib
{
  public enum CORLOGTYPE : uint
  {
    CORLOG_TYPEID_ERR = 0x00,
    CORLOG_TYPEID_FAT = 0x01,
    CORLOG_TYPEID_WRN = 0x02,
    CORLOG_TYPEID_INF = 0x03,
  }
}
