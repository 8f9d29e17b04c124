/*
 * Declares the enums shared by snapshot sampling: a category, a quality grade whose None value is
 * skipped when images are counted, and combinable permission flags.
 */
using System;

namespace SnapshotSampling
{
    public enum Category 
    {
        Lane,
        Sensor,
        Group,
    }

    public enum QualityT
    {
        None,
        Good,
        Warning,
        Bad,
    }

    [Flags]
    public enum SnapshotPermissions
    {
        None = 0,
        Download = 1 << 0,
        OpenFolder = 1 << 1,
        DeleteSnapshot = 1 << 2,
        All = Download | OpenFolder | DeleteSnapshot,
    }
}
