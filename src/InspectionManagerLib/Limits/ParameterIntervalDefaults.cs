/*
 * Extends the shared parameter limits with a serialized default interval, stored under the names
 * Min and Max.
 */
using PSerialization.Attributes;

namespace InspectionManagerLib.Limits
{
    public class ParameterIntervalDefaults : ParameterLimits
    {
        [PSerializedAs("Min"), PSerializable]
        public decimal _Min { get; set; }
        [PSerializedAs("Max"), PSerializable]
        public decimal _Max { get; set; }

        public ParameterIntervalDefaults(ParameterLimits limits, decimal min, decimal max)
            :
            base(limits)
        {
            _Min = min;
            _Max = max;
        }
        public ParameterIntervalDefaults(ParameterIntervalDefaults src) : base(src)
        {
            _Min = src._Min;
            _Max = src._Max;
        }
        /// <summary>
        /// Starts the interval at the copied apps range; MakeGarbage, its only caller, then
        /// overwrites both ends with fixed values.
        /// </summary>
        private ParameterIntervalDefaults(ParameterLimits baseSrc) : base(baseSrc)
        {
            _Min = _AppsMin;
            _Max = _AppsMax;
        }
        /// <summary>
        /// Hides the base MakeGarbage so a call through this type returns this type, built on the
        /// base's garbage limits.
        /// </summary>
        public static new ParameterIntervalDefaults MakeGarbage()
        {
            var src = ParameterLimits.MakeGarbage();
            var result = new ParameterIntervalDefaults(src);

            result._Min = -55555;
            result._Max = 55555;
            return result;
        }
    }
}
