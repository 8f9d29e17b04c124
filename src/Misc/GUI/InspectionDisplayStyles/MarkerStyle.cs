using System;
using System.Windows.Forms;

using Misc.Intellispec;

using U8  = System.Byte;
using U16 = System.UInt16;
using U32 = System.UInt32;
using I64 = System.Int64;

namespace Misc.GUI.InspectionDisplayStyles
{
    /// <summary>
    /// Plus is the zero member, so an unset MarkerStyle reads as Plus, not Empty.
    /// </summary>
    public enum MarkerStyle { Plus, Cross, HLine, VLine, HLineOpen, VLineOpen, Empty, ArrowHead1, Arrow, Circle, Dot1, None }
    /// <summary>Flags of a display style.</summary>
    [Flags]
    public enum StyleFlags : U32
    {
        None = 0,
        /// <summary>The style's values are taken from the style it is drawn under.</summary>
        Inherited = 1,
        ShowOutline = 2,
        IS_COSMITIC = 4,
    }

    /// <summary>Colour, line width and flags of a drawn result; sent to the real-time process as is.</summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct StyleBase
    {
        public U32 Color;
        public int LineWidth;
        public StyleFlags Flags;

        public StyleBase(System.Drawing.Color color, int lineWidth)
        {
            Color = (U32)color.ToArgb();
            LineWidth = lineWidth;
            Flags = StyleFlags.ShowOutline;
        }

        public static StyleBase InheritedStyle { get { return new StyleBase { Flags = StyleFlags.Inherited }; } }

        public void SetColor(System.Drawing.Color color) { Color = (U32)color.ToArgb(); Flags &= ~StyleFlags.Inherited; }
        public void SetLineWidth(int lineWidth) { LineWidth = lineWidth; Flags &= ~StyleFlags.Inherited; }
    }

    /// <summary>A marker: its shape and size, drawn in its base style.</summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct MarkerSpec
    {
        public StyleBase BaseStyle;
        public MarkerStyle Shape;
        public int Size;

        public static MarkerSpec InheritedStyle { get { return new MarkerSpec { BaseStyle = StyleBase.InheritedStyle }; } }
    }

    /// <summary>A line with the markers at its two ends.</summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct LineStyle
    {
        public StyleBase BaseStyle;
        public MarkerSpec EndCap1;
        public MarkerSpec EndCap2;

        public static LineStyle InheritedStyle { get { return new LineStyle { BaseStyle = StyleBase.InheritedStyle }; } }
        public static LineStyle Thin { get { var s = new LineStyle(); s.BaseStyle.LineWidth = 1; return s; } }
        public static LineStyle Medium { get { var s = new LineStyle(); s.BaseStyle.LineWidth = 2; return s; } }
    }

    /// <summary>A closed outline (a contour or a chain of edge points).</summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct LoopStyle
    {
        public StyleBase BaseStyle;

        public static LoopStyle InheritedStyle { get { return new LoopStyle { BaseStyle = StyleBase.InheritedStyle }; } }
    }

    /// <summary>The fixture lines that show a registration's position and angle.</summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct FixtureStyle
    {
        public StyleBase BaseStyle;
        public LineStyle Line;
        public int LineLength;

        public static FixtureStyle InheritedStyle { get { return new FixtureStyle { BaseStyle = StyleBase.InheritedStyle }; } }
    }
}
