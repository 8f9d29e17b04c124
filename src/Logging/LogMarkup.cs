using System;

namespace Logging
{
    /// <summary>
    /// A stretch of the log between a begin_markup and an end_markup line, named by its value.
    /// Each value is a bit number of LogMarkups.
    /// </summary>
    public enum LogMarkup
    {
        System,
        Status,
        Spam,
        Closing,
        Device_Close_Down,
        SystemHasBeenRestored,
        LaneSystemHasBeenRestored,
        FirstStartAfterDataTransfer,
        SystemExitByUser,
        MachineExitByUser,
        ImportantStart,
    }

    [Flags]
    public enum LogMarkups
    {
        None = 0,
    }
}
