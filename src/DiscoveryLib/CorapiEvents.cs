// The Sapera server event names that Camera.RegisterServerEvents and its callback use, over the
// event constants of Corapi.
namespace DiscoveryLib
{
    public enum corServerEvents
    {
        COR_SERVER_EVENT_CONNECTING = Corapi.CORMAN_VAL_EVENT_TYPE_SERVER_NEW,
        COR_SERVER_EVENT_DISCONNECTED = Corapi.CORMAN_VAL_EVENT_TYPE_SERVER_DISCONNECTED,
        COR_SERVER_EVENT_CONNECTED = Corapi.CORMAN_VAL_EVENT_TYPE_SERVER_CONNECTED,
    }

    public enum corEventConstants
    {
        COR_EVENT_INFO_TYPE = Corapi.COREVENTINFO_PRM_EVENT_TYPE,
    }

    public enum corServerInfoTypes
    {
        COR_EVENT_INFO_NAME = Corapi.COREVENTINFO_PRM_SERVER_INDEX,
    }
}
