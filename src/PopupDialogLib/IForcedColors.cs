using Misc.Colors;

namespace PopupDialogLib
{
    //------------------------------------------------------------------------
    // interface IForcedColors
    //------------------------------------------------------------------------
    public interface IForcedColors
    {
        /// <summary>
        /// The colour set a control is forced to use.
        /// </summary>
        ControlColorSet ForcedColors { get; set; }
    }

    //------------------------------------------------------------------------
    // interface ICanCheckForcedColors
    //------------------------------------------------------------------------
    public interface ICanCheckForcedColors
    {
        /// <summary>
        /// Implement this to do something besides just assume that the forced colors
        /// are always valid for the current forced setting. For example, the current
        /// forced value may be 0 again and the ForcedColors property may be set to some
        /// other global forced colors set.
        /// </summary>
        void CheckForcedColors();
    }
}
