using System;
using System.Runtime.InteropServices;

namespace RemoteClassLib
{
    public unsafe static partial class InspectionUpdateCommands
    {
        /// <summary>
        /// A learn of an inspection: what is to be learned, the progress the real-time process
        /// reports while it learns, and the learned data (the inspection's data block, at most
        /// LEARN_DATA_SIZE bytes).
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct InspectionUpdateLearn
        {
            [Flags]
            public enum FlagsT { None = 0, CircleSize = 1, CircleCenterStrength = 2 }

            public int InspectionID;
            public FlagsT Flags;
            public int ProgressCurrent;
            public int ProgressTotal;
            public const int LEARN_DATA_SIZE = 100000;
            public fixed byte Data[LEARN_DATA_SIZE];
        }
    }
}
