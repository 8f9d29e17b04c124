/*
 * Declares a two-way mapping between unscaled and scaled decimals, with a test for whether a
 * scaled value maps back.
 */
using System;

namespace Misc.Math.ScaleMapping
{
    public interface IScaleMapping
    {
        //--------------------------------------------------------------------------
        decimal GetUnscaledToScaled(decimal unscaled);
        decimal GetScaledToUnscaled(decimal scaled);
        bool CanGetScaledToUnscaled(decimal scaled);
        bool IncludeInInvariantOutput { get; }
    }
}
