/*
 * Defines log column identifiers as bit values; each member except None and All has its own single
 * bit, so columns can be combined into one value.
 */
using System;

namespace LogReading
{
    public enum LogColumns
    {
        None         = 0x00000,
        Tag          = 0x00001, //          1
        RowMarkup    = 0x00002, //          2
        LogMarkup    = 0x00004, //          4
        Line         = 0x00008, //          8
        ParseErrorDetail=0x0010,//         16
        DateTime     = 0x00020, //         32
        Weekday      = 0x00040, //         64
        Date         = 0x00080, //        128
        Time         = 0x00100, //        256
        LogType      = 0x00200, //        512
        /// <summary>
        /// The values jump from 0x200 to 0x800, so bit 0x400 (1024) has no member.
        /// </summary>
        Lane         = 0x00800, //       2048
        Message      = 0x01000, //       4096
        User         = 0x02000, //       8192
        Online       = 0x04000, //      16384
        PartProgram  = 0x08000, //      32768
        AlarmOverall = 0x10000, //      65536
        AlarmDetail  = 0x20000, //     131072

        /// <summary>
        /// 0x3FBFF has bits 0 to 9 and 11 to 17 set, which is exactly every defined member, and
        /// leaves the unassigned 0x400 bit clear.
        /// </summary>
        All          = 0x3FBFF,
    }
}
