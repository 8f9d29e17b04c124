/*
 * Flags for range marks: Start 1, Stop 2, both 3.
 */
using System;

namespace TreeViewLib
{
    [Flags]
    public enum RangeMark
    {
        None = 0x00,
        Start = 0x01,
        Stop = 0x02
    }
}
