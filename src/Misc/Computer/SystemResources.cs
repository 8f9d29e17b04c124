// Added: the resources of the computer (drives, the default printer) that a program needs or has
// at its shut-down, which no file of the first commit declares; written from its callers in 028
// (the lane's reports printed on shut-down, LaneRemote).
using System;

namespace Misc.Computer
{
    [Serializable]
    public class SystemResources
    {
        public LetterDrives Drives;
        public bool DefaultPrinter;

        /// <summary>Adds the other's drives and printer need to these.</summary>
        public void Join(SystemResources rhs)
        {
            Drives.Join(rhs.Drives);
            DefaultPrinter |= rhs.DefaultPrinter;
        }

        public override string ToString()
        {
            return "Drives: " + Drives + (DefaultPrinter ? ", default printer" : "");
        }
    }
}
