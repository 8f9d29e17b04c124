/*
 * Exposes read-only drawing settings for the grid: a line mode, a background mode, colours for the
 * normal, selected, unfocused, parent-selected and disabled states, separator and comments-gap
 * colours, a diagnostics-colour switch and the font. Implementers only supply values; the
 * interface defines no drawing behaviour.
 */
using System.Drawing;
using static SmartPropertyGridExtendedLib.PropertyGrid;

namespace SmartPropertyGridExtendedLib.Drawing
    {
    /// <summary>
    /// Colours, font and modes used for custom drawing of the grid. The alternating-background and
    /// gradient members take effect depending on _BackGroundMode.
    /// </summary>
    public interface IGridCustomDrawInfo
        {
        PropertyGrid.LineMode _LineMode { get; }
        /// <summary>
        /// BackGroundMode is written unqualified while the line above spells out PropertyGrid; the
        /// using static directive lets nested types of PropertyGrid be named either way.
        /// </summary>
        BackGroundMode _BackGroundMode { get; }
        Color _GradientStartColor { get; }
        Color _GradientEndColor { get; }
        Color _GradientModeSelectedBackColor { get; }
        Color _AlternatingBackgroundFirstColor { get; }
        Color _AlternatingBackgroundSecondColor { get; }
        Color _AlternatingBackgroundSelectedFirstColor { get; }
        Color _AlternatingBackgroundSelectedSecondColor { get; }
        Color _CommentsGapColor { get; }
        Color _SelectedForeColor { get; }
        Color _SelectedNotFocusedForeColor { get; }
        Color _ParentSelectedBackColor { get; }
        Color _ParentSelectedValueBackColor { get;}
        Color _SeparationLineColor { get; }
        bool _ShowDiagnosticsColors { get; }
        Color _BackColor { get; }
        Color _DisabledForeColor { get; }
        Color _SelectedBackColor { get; }
        Color _GridForeColor { get; }
        Font _Font { get; }
        }
    }
