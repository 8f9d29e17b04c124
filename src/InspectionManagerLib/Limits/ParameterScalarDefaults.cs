/*
 * Extends the shared parameter limits with one serialized default value, stored under the name
 * Value.
 */
using PSerialization.Attributes;

namespace InspectionManagerLib.Limits
{
    public class ParameterScalarDefaults : ParameterLimits
    {
        [PSerializable, PSerializedAs("Value")]
        public decimal _Value { get; set; }

        public ParameterScalarDefaults(ParameterLimits limits, decimal  value)
            :
            base(limits)
        {
            _Value = value;
        }
        public ParameterScalarDefaults(ParameterScalarDefaults src) : base(src)
        {
            _Value = src._Value;
        }
        /// <summary>
        /// Leaves _Value at zero; MakeGarbage then sets it to a fixed value.
        /// </summary>
        private ParameterScalarDefaults(ParameterLimits baseSrc) : base(baseSrc)
        {
        }
        /// <summary>
        /// Builds on the base garbage limits and hides the base method so this type is returned.
        /// </summary>
        public static new ParameterScalarDefaults MakeGarbage()
        {
            var src = ParameterLimits.MakeGarbage();
            var result = new ParameterScalarDefaults(src);

            result._Value = 55555;
            return result;
        }
    }
}
