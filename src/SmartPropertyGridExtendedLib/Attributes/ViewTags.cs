using System;
using System.Collections.Generic;
using System.Linq;

using VisualHint.SmartPropertyGrid;

namespace SmartPropertyGridExtendedLib.Attributes
{
  public class OptionalViewRootAttribute : Attribute
  {
    public readonly string _Key;
    public OptionalViewRootAttribute(string key)
    {
      _Key = key;
    }
  }
}

namespace SmartPropertyGridExtendedLib
{
  /// <summary>
  /// general info about the presence of property in an optional view
  /// </summary>
  public class ViewItemInfo
  {
    /// <summary>
    /// Links back to the tag info of the property this entry belongs to.
    /// </summary>
    internal readonly ViewTagInfo _Owner;
    public bool _Available { get; set; }
    public int? _SlaveParentPropertyID { get; private set; }

    internal ViewItemInfo(ViewTagInfo owner)
    {
      _Available = false;
      _Owner = owner;
      _SlaveParentPropertyID = null;
    }

    internal ViewItemInfo(ViewTagInfo owner, int slaveParentPropertyID)
    {
      _Available = false;
      _Owner = owner;
      _SlaveParentPropertyID = slaveParentPropertyID;
    }
  }

  public class ExternalViewInfo
  {
    public int _SortingID { get; set; }
  }

  /// <summary>
  /// The optional views a property belongs to, each with its item info.
  /// </summary>
  /// <remarks>
  /// Theoretically a property can be added to more than one optional view
  /// </remarks>
  internal class ViewTagInfo
  {
    #region property back reference

    private readonly VisualHint.SmartPropertyGrid.Property m_property;
    public VisualHint.SmartPropertyGrid.Property _Property { get { return m_property; } }

    #endregion

    #region stuff

    private List<XPG_View> m_views = new List<XPG_View>();

    /// <summary>
    /// Every item may contain user info for the optional view.
    /// </summary>
    private List<ViewItemInfo> m_items = new List<ViewItemInfo>();

    #endregion

    /// <summary>
    /// This belongs to a property:
    /// Initialize with the property.
    /// </summary>
    /// <param name="property"></param>
    public ViewTagInfo(Property property)
    {
      m_property = property;
    }

    /// <summary>
    /// search add view structure associated with the property
    /// </summary>
    /// <param name="view"></param>
    /// <returns></returns>
    public ViewItemInfo InfoForView(XPG_View view)
    {
      for (int i = 0; i < m_views.Count; i++)
      {
        // Reference identity is used, so equal but distinct view objects count as different views.
        if ((object)m_views[i] == (object)view)
          return m_items[i];
      }
      return null;
    }

    /// <summary>
    /// search add view structure associated with the property
    /// </summary>
    /// <param name="view"></param>
    /// <returns></returns>
    public int ViewIndex(XPG_View view)
    {
      for (int i = 0; i < m_views.Count; i++)
      {
        if ((object)m_views[i] == (object)view)
          return i;
      }
      return -1;
    }

    /// <summary>
    /// add a new view to ourselves if not yet present
    /// </summary>
    /// <param name="view"></param>
    public void AddView(XPG_View view)
    {
      // Adding the same view twice throws InvalidOperationException rather than creating a second
      // entry.
      int i = ViewIndex(view);
      if (i >= 0)
        throw new InvalidOperationException(
          string.Format("The property {0} is already associated with the same view", m_property.Name)
        );

      m_views.Add(view);
      m_items.Add(view.NewItemInfo(this));
    }

    /// <summary>
    /// removes the passed view from ourselves if present
    /// </summary>
    public void RemoveView(XPG_View view)
    {
      int iOfView = ViewIndex(view);
      if (iOfView < 0)
        return;

      m_views.RemoveAt(iOfView);
      m_items.RemoveAt(iOfView);
    }

    public bool IsViewAvailableByPriority(XPG_View view)
    {
      int lprio = -1;
      int lprioV = -1;
      for (int iView = 0; iView < m_views.Count; iView++)
      {
        if (
            m_items[iView]._Available
          && m_views[iView]._ViewPriority > lprio
          )
        {
          lprio = m_views[iView]._ViewPriority;
          lprioV = iView;
        }
      }

      if (lprioV >= 0)
      {
        if ((object)view == (object)m_views[lprioV])
          return true;
      }
      return false;
    }
  }
}
