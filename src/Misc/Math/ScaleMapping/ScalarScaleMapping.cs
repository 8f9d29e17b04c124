// Added: ScalarScaleMapping, which 028's snapshot sampling dialog gives its sliders and no file of the first
// commit declares: the slider's steps times one factor.
namespace Misc.Math.ScaleMapping
{
    /// <summary>Maps a slider value to the value times _ScaleFactor, e.g. 4 gives 20 with the factor 5.</summary>
    public class ScalarScaleMapping : IScaleMapping
    {
        public decimal _ScaleFactor { get; set; } = 1;

        public decimal GetUnscaledToScaled(decimal unscaled) { return unscaled * _ScaleFactor; }
        public decimal GetScaledToUnscaled(decimal scaled) { return scaled / _ScaleFactor; }
        public bool CanGetScaledToUnscaled(decimal scaled) { return _ScaleFactor != 0; }
        public bool IncludeInInvariantOutput { get { return false; } }
    }
}
