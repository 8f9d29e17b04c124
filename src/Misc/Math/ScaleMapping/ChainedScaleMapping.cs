using System.Collections.Generic;

namespace Misc.Math.ScaleMapping
{
    /// <summary>
    /// Scale mappings applied one after the other; for invariant output only those that are
    /// included in it.
    /// </summary>
    public class ChainedScaleMapping
    {
        private readonly List<IScaleMapping> m_mappings = new List<IScaleMapping>();

        public ChainedScaleMapping() { }

        public ChainedScaleMapping(ChainedScaleMapping src)
        {
            m_mappings.AddRange(src.m_mappings);
        }

        public decimal GetUnscaledToScaled(decimal unscaled, bool isInvariant)
        {
            decimal value = unscaled;
            foreach (IScaleMapping mapping in m_mappings)
            {
                if (!isInvariant || mapping.IncludeInInvariantOutput)
                    value = mapping.GetUnscaledToScaled(value);
            }
            return value;
        }
    }
}
