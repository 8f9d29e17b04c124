/*
 * Defines tags bound to one grid property: an abstract base that holds the property, and value and
 * description kinds that each copy themselves in getCopy through their copy constructor. Both base
 * constructors reject a null argument, so GridProperty is set on every tag. Each static create
 * method takes a Property and returns its own tag type, the same shape as the Factory delegate.
 */
using VisualHint.SmartPropertyGrid;

using Misc.Tagging;
using Misc.Diagnostics;
using Misc.Reflection;

namespace SmartPropertyGridExtendedLib.Tagging
{
  public abstract class GridPropertyTag : Tag
  {
    private readonly VisualHint.SmartPropertyGrid.Property m_gridProperty;
    public VisualHint.SmartPropertyGrid.Property GridProperty { get { return m_gridProperty; } }

    /// <summary>
    /// Yields null when the property's Tag is not a PropertyGrid.TagInfo, because the cast uses as.
    /// </summary>
    public PropertyGrid.TagInfo TagInfo { get { return m_gridProperty.Tag as PropertyGrid.TagInfo; } }

    public delegate T Factory<T>(Property gridProperty) where T : GridPropertyTag;

    /// <summary>
    /// copy constructor
    /// </summary>
    /// <param name="src"></param>
    public GridPropertyTag(GridPropertyTag src)
    {
      ArgumentCheck.FailOnNullR(0, src);

      m_gridProperty = src.m_gridProperty;
    }

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="gridProperty"></param>
    public GridPropertyTag(Property gridProperty)
    {
      ArgumentCheck.FailOnNullR(0, gridProperty);

      m_gridProperty = gridProperty;
    }

    public override string ToString()
    {
      // Formats as the short type name, the property name in quotes, then the instance id in
      // parentheses, read through IHasInstanceID.
      return string.Format("{0} '{1}' ({2})", Misc.Reflection.Reflection.Name.get(GetType(), Misc.Reflection.Reflection.Name.Mode.Short), m_gridProperty.Name, ((IHasInstanceID)this).InstanceID);
    }
  }

  public class GridPropertyValueTag : GridPropertyTag
  {
    public GridPropertyValueTag(GridPropertyValueTag src)
      : base(src)
    {
    }

    public GridPropertyValueTag(Property gridProperty)
      : base(gridProperty)
    {
    }

    public static GridPropertyValueTag create(Property gridProperty)
    {
      return new GridPropertyValueTag(gridProperty);
    }

    /// <summary>
    /// Returns a copy of the same concrete type as this tag.
    /// </summary>
    protected override Tag getCopy()
    {
      return new GridPropertyValueTag(this);
    }
  }

  public class GridPropertyDescriptionTag : GridPropertyTag
  {
    public GridPropertyDescriptionTag(GridPropertyDescriptionTag src)
      : base(src)
    {
    }

    public GridPropertyDescriptionTag(Property gridProperty)
      : base(gridProperty)
    {
    }

    public static GridPropertyDescriptionTag create(Property gridProperty)
    {
      return new GridPropertyDescriptionTag(gridProperty);
    }

    protected override Tag getCopy()
    {
      return new GridPropertyDescriptionTag(this);
    }
  }
}
