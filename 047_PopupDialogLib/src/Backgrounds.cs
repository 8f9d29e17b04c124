using System;
using Misc.Colors;
using System.Drawing;
using Environment;
using Misc.GUI;

namespace PopupDialogLib
{
    /// <summary>
    /// A control that implements IBackground must return the handle of a
    /// device-independent bitmap containing the background to be used for 
    /// the requesting control.
    /// </summary>
    public interface IBackground
    {
        IntPtr GetBackgroundBitmap();
    }

    public interface IBackgroundEx : IBackground
    {
        /// <summary>
        /// Read alongside GetBackgroundBitmap, these give the offsets and whether the background is
        /// explicit.
        /// </summary>
        bool _IsExplicitBackground { get; }
        int _XOffsBackground { get; }
        int _YOffsBackground { get; }
        Point _EffectiveOffset { get; }
    }

    /// <summary>
    /// Indicates how to use the background of the parent control for a child.
    /// </summary>
    public enum BackgroundMode
    {
        /// <summary>
        /// Transparent is 0 and the default.
        /// </summary>
        Transparent,
        UseParentImage,
        Opaque,
    }

    public enum BackgroundStyle
    {
        /// <summary>
        /// SelmerixTransparent is 0 and the default.
        /// </summary>
        SelmerixTransparent,
        Windows3D
    }
}
