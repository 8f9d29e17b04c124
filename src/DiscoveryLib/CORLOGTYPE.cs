/*
 * Four unsigned type identifiers, valued 0 through 3, in one uint-based enum.
 */
namespace DiscoveryLib
{
   public enum CORLOGTYPE: uint
   {
      CORLOG_TYPEID_ERR =   0,
      CORLOG_TYPEID_FAT =   1,        
      CORLOG_TYPEID_WRN =   2,       
      CORLOG_TYPEID_INF =   3,       
   };  
}
