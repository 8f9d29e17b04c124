/*
 * Declares one seven-value enumeration describing how an item relates to a pair.
 */
using System.Windows.Forms;
using JalronexTimingLib;
using Misc;
using MyThread;
using RemoteSpecLib;
using ErrorLogging;

namespace RTThreadTiming
{
    /// <summary>
    /// Values take 0 to 6 in declaration order, so a default or zero value reads as NotOfPair.
    /// </summary>
    public enum PairInfo {NotOfPair, IsFirst, IsSecond, IsFirst_SecondMissing,  
                     IsSecond_FirstMissing, WrongType, OutOfRange};
}
