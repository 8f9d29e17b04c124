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
        // Names the callers use.
        AlphaBackground = Opaque,
        WhiteOpaque = Opaque,
        ucTransPopup = Opaque,
        Form = Opaque,
        FollowsParentBackcolor = Transparent,
        Bitmap = UseParentImage,
        Parent = Transparent,
        Automatic = Opaque,
        Gradient = Opaque,
        OwnerDraw = Opaque,
        Image = UseParentImage,
        TransparentPane = Transparent,
        ParentSolidColor = Opaque,
        ShadeImage = UseParentImage,
        Standard = Opaque,
        Rainbow = Opaque,
        BackgroundImage = UseParentImage,
        TransparentBar = Transparent,
        Transparent29 = Transparent,
        Transparent0 = Transparent,
        Solid = Opaque,
        OpaqueItem = Opaque,
        ParentsHighestLevel = Transparent,
        Gray = Opaque,
        ParentBackColor = Transparent,
        STANDARD = Opaque,
        ParentImage = UseParentImage,
        StretchToFit = Transparent,
        TransparentGradientFilled = Opaque,
        White = Opaque,
        Images = UseParentImage,
        OPAQUE = Opaque,
        Default = Opaque,
        LightColor = Opaque,
        TransBackgroundColors = Transparent,
        TransBackgroundImages = UseParentImage,
        Blended = Opaque,
        Color3D = Opaque,
        Panel = Opaque,
        Flat = Opaque,
        Shaded = Opaque,
        ImageStretched = UseParentImage,

    }

    public enum BackgroundStyle
    {
        /// <summary>
        /// SelmerixTransparent is 0 and the default.
        /// </summary>
        SelmerixTransparent,
        Windows3D,
        // Names the callers use.
        Panel,

    }
}
