/*
 * Extends the shared parameter limits with serialized default outer and inner ranges, stored under
 * OuterMin, OuterMax, InnerMin and InnerMax.
 */
using PSerialization.Attributes;

namespace InspectionManagerLib.Limits
{
    public class ParameterRangeLimitsDefaults : ParameterLimits
    {
        [PSerializable, PSerializedAs("OuterMin")]
        public decimal _OuterMin { get; set; }
        [PSerializedAs("OuterMax"), PSerializable]
        public decimal _OuterMax { get; set; }
        [PSerializedAs("InnerMin"), PSerializable]
        public decimal _InnerMin { get; set; }
        [PSerializable, PSerializedAs("InnerMax")]
        public decimal _InnerMax { get; set; }

        /// <summary>
        /// Stores all four bounds as given, without checking their order or that the inner range
        /// lies inside the outer one.
        /// </summary>
        public ParameterRangeLimitsDefaults(ParameterLimits limits, decimal outerMin, decimal outerMax, decimal innerMin, decimal innerMax)
            :
            base(limits)
        {
            _OuterMin = outerMin;
            _OuterMax = outerMax;
            _InnerMin = innerMin;
            _InnerMax = innerMax;
        }
        public ParameterRangeLimitsDefaults(ParameterRangeLimitsDefaults src) : base(src)
        {
            _OuterMin = src._OuterMin;
            _OuterMax = src._OuterMax;
            _InnerMin = src._InnerMin;
            _InnerMax = src._InnerMax;
        }
        /// <summary>
        /// Used only by MakeGarbage; it fills the four bounds with fixed values, the inner pair
        /// lying within the outer pair.
        /// </summary>
        private ParameterRangeLimitsDefaults(ParameterLimits baseSrc) : base(baseSrc)
        {
            _OuterMin = -55555;
            _OuterMax = 55555;
            _InnerMin = -44444;
            _InnerMax = 44444;
        }
        /// <summary>
        /// Hides the base MakeGarbage so callers through this type get this type.
        /// </summary>
        public static new ParameterRangeLimitsDefaults MakeGarbage()
        {
            var src = ParameterLimits.MakeGarbage();
            return new ParameterRangeLimitsDefaults(src);
        }
    }
}
