using System;
using Misc.Intellispec;
using Misc.Diagnostics;
using Misc.Text;

namespace LaneConfigurationLib
{
    /// <summary>
    /// Contains the save state for the various types of forced reject configurations.
    /// </summary>
    public class ForcedRejectSaveState
    {
        /// <summary>
        /// The reject mode.
        /// </summary>
        public readonly RejectMode AppliesTo;

        /// <summary>
        /// Gets the reject frequency.
        /// </summary>
        public RejectFrequency _RejectFrequency { get; set; }
        /// <summary>
        /// Gets the reject count.
        /// </summary>
        public int _RejectCount { get; set; }
        /// <summary>
        /// Gets a value indicating whether this object has
        /// configuration for an interval between parts.
        /// </summary>
        public bool _UseIntervalBetweenParts { get; set; }
        /// <summary>
        /// Gets the interval between part.
        /// </summary>
        public int _IntervalBetweenParts { get; set; }

        // Machine part stuff
        private int m_machinePartsDefined;

        /// <summary>
        /// Gets the single MP values.
        /// </summary>
        public string _SingleMPValues { get; set; }

        /// <summary>
        /// Gets the MP value.
        /// </summary>
        public string GetMPValue(MPJoseIndex ndxMP)
        {
            // Invalid indices read as an empty value rather than throwing, in every build.
            if (!((MPIndex)ndxMP).IsValid)
            {
                return "";
            }
            // The index is converted to MPIndex before use as an array position, so the array is
            // ordered by MPIndex, not by MPJoseIndex.
            return _MPValue[(int)(MPIndex)ndxMP];
        }
        /// <summary>
        /// Sets the MP value.
        /// </summary>
        public void SetMPValue(MPJoseIndex ndxMP, string s)
        {
            if (((MPIndex)ndxMP).IsValid)
            {
                _MPValue[(int)(MPIndex)ndxMP] = s;
            }
            else
            {
                // An invalid index throws only in debug builds; otherwise the value is silently
                // dropped.
                if (RuntimeUtils.IsDebug)
                    throw new ArgumentOutOfRangeException($"Jose index {ndxMP} is out of range");
            }
        }
        internal string[] _MPValue { get; set; }

        /// <summary>
        /// Gets a value indicating whether to use the MP value.
        /// </summary>
        public bool GetUseMPValue(MPJoseIndex ndxMP)
        {
            // An invalid index reads as "not used" instead of throwing.
            return ((MPIndex)ndxMP).IsValid && _UseMPValue[(int)(MPIndex)ndxMP];
        }
        /// <summary>
        /// Sets whether to use the MP value.
        /// </summary>
        public void SetUseMPValue(MPJoseIndex ndxMP, bool use)
        {
            if (((MPIndex)ndxMP).IsValid)
            {
                _UseMPValue[(int)(MPIndex)ndxMP] = use;
            }
            else
            {
                if (RuntimeUtils.IsDebug)
                    throw new ArgumentOutOfRangeException($"Jose index {ndxMP} is out of range");
            }
        }
        internal bool[] _UseMPValue { get; set; }

        /// <summary>
        /// Returns the <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// The string that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return AppliesTo + ": " + _RejectFrequency;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ForcedRejectSaveState"/> class.
        /// </summary>
        /// <param name="appliesTo">the reject mode</param>
        /// <param name="MachinePartsDefined">The Machine Parts Controls For This State.</param>
        public ForcedRejectSaveState(RejectMode appliesTo, int MachinePartsDefined)
        {
            AppliesTo = appliesTo;
            m_machinePartsDefined = MachinePartsDefined;

            _RejectFrequency = RejectFrequency.RejectOne;
            _RejectCount = 1;
            _UseIntervalBetweenParts = false;
            // Single-machine-part states start from the formatted number 1 unless the caller
            // overrides it, as ForcedRejectConfiguration does with an empty string.
            _SingleMPValues = Number.Format(1);
            // Both arrays take the size given by the caller, so the MPIndex values used by the
            // accessors must stay below it.
            _MPValue = new string[m_machinePartsDefined];
            _UseMPValue = new bool[m_machinePartsDefined];
            for (int i = 0; i < m_machinePartsDefined; ++i)
            {
                _MPValue[i] = "";
                _UseMPValue[i] = false;
            }
        }
    }
}
