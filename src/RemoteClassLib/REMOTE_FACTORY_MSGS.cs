/*
 * Codes for deleting a remote object or creating each command class; values number from zero, so
 * order matters.
 */
namespace RemoteClassLib
{
    public enum REMOTE_FACTORY_MSGS
    {
        REMOTE_OBJECT_DELETE,
        REMOTECOMMANDS_CLASS_NEW,
        INSPECTIONEDITCOMMANDS_CLASS_NEW,
        STATISTICSCOMMANDS_CLASS_NEW,
        PARTTRACKERCOMMANDS_CLASS_NEW,
        IMAGECOMMANDS_CLASS_NEW,
        ALARMCOMMANDS_CLASS_NEW
    };
}
