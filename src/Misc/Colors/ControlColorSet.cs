using System.Diagnostics;
using System.Drawing;

namespace Misc.Colors;

// ReSharper disable once InconsistentNaming
public class ControlColorSet
{
    /// <summary>
    /// Only the shared empty set uses this, with both colours null.
    /// </summary>
    private ControlColorSet()
    {
    }

    private ControlColorSet(Color? backColor, Color? foreColor)
    {
        this.BackColor_ = backColor;
        this.ForeColor_ = foreColor;
    }

    public ControlColorSet AddBackColor(Color backColor)
    {
        // Always builds a new set; the receiver keeps its colours.
        return new ControlColorSet(backColor, this.ForeColor_);
    }

    public ControlColorSet AddForeColor(Color foreColor)
    {
        return new ControlColorSet(this.BackColor_, foreColor);
    }

    // How to have a way to specify empty?  It's a problem because we sometimes need the empty to remove from the theme manager
    // and it would cause null exceptions.
    public static ControlColorSet Empty => s_empty;

    public ControlColorSet ChangeForeColor(Color? newForeColor_)
    {
        // Returns null instead of a set with no colours when both colours would end up null, so
        // callers must handle a null result.
        if (this.BackColor_ is null && newForeColor_ is null) return null;
        return new ControlColorSet(this.BackColor_, newForeColor_);
    }

    public ControlColorSet ChangeBackColor(Color? newBackColor_)
    {
        if (newBackColor_ is null && this.ForeColor_ is null) return null;
        return new ControlColorSet(newBackColor_, this.ForeColor_);
    }

    // ReSharper disable once InconsistentNaming
    public readonly Color? BackColor_;

    // ReSharper disable once InconsistentNaming
    public readonly Color? ForeColor_;

    // This is for case where the control doesn't have anything, but we need to return a not null result.
    // ReSharper disable once InconsistentNaming
    private static readonly ControlColorSet s_empty = new ControlColorSet();

    public static bool ChangedByForeColor(ControlColorSet? colorSet, Color? newForeColor_)
    {
        // A missing set counts as having no colours, so a null set with a null colour is no
        // change.
        if (colorSet is null && newForeColor_ is not null) return true;
        // Two null colours count as equal, so clearing an already unset colour is no change.
        if (colorSet is not null) return !Equals(colorSet.ForeColor_, newForeColor_);
        return false;
    }

    public static bool ChangedByBackColor(ControlColorSet? colorSet, Color? newBackColor_)
    {
        if (colorSet is null && newBackColor_ is not null) return true;
        if (colorSet is not null) return !Equals(colorSet.BackColor_, newBackColor_);
        return false;
    }

    // Apparently how to handle these cases, propose to change theme color when :
    // 1: ControlColorSet is null, and new color is not null -- implying it has no color preferences so replacing back & fore colors. (Maybe in the future maybe we simply add it.)
    // 2: Apparently we first check to see of the color will change and send null colors, if there is no change.
    public static ControlColorSet ChangeForeColor(ControlColorSet? colorSet, Color? newForeColor_)
    {
        Debug.Assert(newForeColor_ is not null);
        // With the asserted non-null colour, the instance call always returns a new set rather
        // than null.
        if (colorSet is not null) return colorSet.ChangeForeColor(newForeColor_);
        // Control was empty, and we had to provide a replacement color set.
        return new ControlColorSet(null, newForeColor_);
    }

    public static ControlColorSet ChangeBackColor(ControlColorSet? colorSet, Color? newBackColor_)
    {
        Debug.Assert(newBackColor_ is not null);
        if (colorSet is not null) return colorSet.ChangeBackColor(newBackColor_);
        // Control was empty, and we had to provide a replacement color set.
        return new ControlColorSet(newBackColor_, null);
    }

    public static bool operator ==(ControlColorSet? lhs, ControlColorSet? rhs)
    {
        // Catches two nulls as equal before the single-null checks below, which then mean unequal.
        if (ReferenceEquals(lhs, rhs)) return true;
        if (ReferenceEquals(null, rhs)) return false;
        if (ReferenceEquals(lhs, null)) return false;

        if (!ColorHelper.ColorsEqual(lhs.BackColor_, rhs.BackColor_)) return false;

        if (!ColorHelper.ColorsEqual(lhs.ForeColor_, rhs.ForeColor_)) return false;
        return true;
    }

    public static bool operator !=(ControlColorSet? lhs, ControlColorSet? rhs) => !(lhs == rhs);

    /// <summary>
    /// Any argument that is not a ControlColorSet becomes null here and compares unequal.
    /// </summary>
    public override bool Equals(object? oRhs) => this == oRhs as ControlColorSet;

    // Apparently correct in this case.  For better or worse.
    // ReSharper disable once NonReadonlyMemberInGetHashCode
    public override int GetHashCode()
        => (BackColor_ ?? Color.Empty).GetHashCode() | (ForeColor_ ?? Color.Empty).GetHashCode();
}
