/*
 * Extends the shared parameter limits with serialized default low and high values, stored under
 * Low and High.
 */
using PSerialization.Attributes;

namespace InspectionManagerLib.Limits
{
    public class ParameterScalarLimitsDefaults : ParameterLimits
    {
        [PSerializedAs("High"), PSerializable]
        public decimal _High { get; set; }
        [PSerializable, PSerializedAs("Low")]
        public decimal _Low { get; set; }

        /// <summary>
        /// The arguments come low first, then high, while the fields are assigned in the other
        /// order; no ordering check is made.
        /// </summary>
        public ParameterScalarLimitsDefaults(ParameterLimits limits, decimal low, decimal high)
            :
            base(limits)
        {
            _High = high;
            _Low = low;
        }
        public ParameterScalarLimitsDefaults(ParameterScalarLimitsDefaults src) : base(src)
        {
            _High = src._High;
            _Low = src._Low;
        }
        /// <summary>
        /// Only MakeGarbage calls this; it sets fixed values with _Low below _High.
        /// </summary>
        private ParameterScalarLimitsDefaults(ParameterLimits baseSrc) : base(baseSrc)
        {
            _High = 55555;
            _Low = 44444;
        }
        public static new ParameterScalarLimitsDefaults MakeGarbage()
        {
            var src = ParameterLimits.MakeGarbage();
            return new ParameterScalarLimitsDefaults(src);
        }
    }
}
