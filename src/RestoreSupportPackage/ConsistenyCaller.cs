/*
 * Names the action that asks the panel control for a consistency check before leaving.
 */
namespace RestoreSupportPackage
{
    internal enum ConsistenyCaller { OK, Cancel, StartDiscovery, StartIntellispec }
}
