namespace LaneConfigurationLib
{
    /// <summary>
    /// One pocket of the PDX wheel (PocketDelays): its default delay from the even spread over a
    /// revolution, the window [MinDelay, MaxDelay] its delay may move in, and the correction
    /// applied to it.
    /// </summary>
    public class PocketDelay
    {
        public int PocketIndex;
        /// <summary>The exact (unrounded) position of the pocket, in encoder ticks.</summary>
        public double CenteredDelay;
        public ushort DefaultDelay;
        public ushort AssignedDelay;
        public ushort MinDelay;
        public ushort MaxDelay;
        public int Correction;

        /// <summary>The smallest correction that keeps the delay in its window.</summary>
        public int MinCorrection { get { return MinDelay - DefaultDelay; } }
        /// <summary>The largest correction that keeps the delay in its window.</summary>
        public int MaxCorrection { get { return MaxDelay - DefaultDelay; } }

        public PocketDelay Copy()
        {
            return (PocketDelay)MemberwiseClone();
        }
    }
}
