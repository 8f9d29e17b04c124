using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.ComponentModel;

using VisualHint.SmartPropertyGrid;

using static SmartPropertyGridExtendedLib.ExampleClass;

using Misc.Reflection;
using Misc.Attributes;
using Misc.Attributes.AttributeHandling;
using Misc.Collections.Generic;

namespace SmartPropertyGridExtendedLib.Utilities
{
  /*
  Enumerate properties in widget
  */
  public static class Helpers
  {

    /// <summary>
    /// A category row carries a CategoryTag whose label is used in place of the grid property name,
    /// so category segments in a path read as the user sees them.
    /// </summary>
    private static string getPropertyName(Property p)
    {
			PropertyGrid.CategoryTag catTag = p.Tag as PropertyGrid.CategoryTag;
			if (catTag != null)
			{
				return (string)(catTag.Label);
			}
			return p.Name;
		}

    /*
    Dotted path of a property including its parents
  */
    public static string getPropertyPath(PropertyEnumerator p)
    {
      StringBuilder b = new StringBuilder();

      // add the property or category
      b.Append(getPropertyName(p.Property));

      // add the parents (may be categories)
      while (p.HasParent)
      {
        p = p.Parent;
        b.Insert(0, getPropertyName(p.Property) + ".");
      }

      // done
      return b.ToString();
    }

    /*
    Show position of a category (property) in final tree
  */
    public static string getNodePath(PropertyEnumerator p)
    {
      // The bracketed strings are diagnostic text, never real paths, so callers can print the
      // result without null checks.
      if (null == p)
        return "(null)";
      if (null == p.Property)
        return "(no prop)";
      if (null == p.Property.Tag || !(p.Property.Tag is PropertyGrid.TagInfo))
        return string.Format("(category: {0})", p.Property.Name);

      // Only TagInfo-tagged rows map to a node in the property tree; its path, not the grid path,
      // is returned.
      Misc.Reflection.PropertyItem ni = ((PropertyGrid.TagInfo)p.Property.Tag).Node.Property;
      if (null == ni)
        return "(no node prop)";

      return ni.getPath();
    }

    public static bool isFocused(this VisualHint.SmartPropertyGrid.PropertyEnumerator p)
    {
      // safety check... a category has no value which leads to a nullref exception

      if (null == p)
        return false;
      if (null == p.Property)
        return false;
      if (null == p.Property.ParentGrid)
        return false;

      // handle the case of the property grid used as a dynamic graphical designer

      VisualHint.SmartPropertyGrid.PropertyGrid pg = p.Property.ParentGrid;
      // Null when the grid is not this library's PropertyGrid subclass; design-mode handling then
      // never applies.
      PropertyGrid ourPG = pg as PropertyGrid;

      bool result = pg.Focused;
      // Only ContainsFocus decides the outcome, so focus on any child control such as an in-place
      // editor also counts.
      result = pg.ContainsFocus;

      // In design mode focus comes from a FocusedAttribute on the property descriptor, not from
      // the keyboard; a category (no value) is never focused there.
      if (null != ourPG && ourPG.IsInDesignMode)
      {
        if (null == p || null == p.Property || null == p.Property.Value)
          return false;
        result = !(null == Misc.Attributes.AttributeHandling.AttributeFinder.findUnique<FocusedAttribute>(p.Property.Value.PropertyDescriptor));
      }

      return result;
    }

    public static bool isSelected(VisualHint.SmartPropertyGrid.PropertyEnumerator p)
    {
      // safety check... a category has no value which leads to a nullref exception

      if (null == p)
        return false;
      if (null == p.Property)
        return false;
      if (null == p.Property.ParentGrid)
        return false;

      // handle the case of the property grid used as a dynamic graphical designer

      VisualHint.SmartPropertyGrid.PropertyGrid pg = p.Property.ParentGrid;
      PropertyGrid ourPG = pg as PropertyGrid;

      // A category has no value in design mode, so its selection is decided by its children via
      // isCategoryDesignSelected.
      if (null != ourPG && null == p.Property.Value && ourPG.IsInDesignMode)
        return isCategoryDesignSelected(p);

      if (null == pg.SelectedPropertyEnumerator)
        return false;
      if (null == pg.SelectedPropertyEnumerator.Property)
        return false;

      bool result = pg.SelectedPropertyEnumerator.Property.Id == p.Property.Id;

      // In design mode the SelectedAttribute overrides the Id comparison made above, so the grid's
      // real selection is ignored.
      if (null != ourPG && ourPG.IsInDesignMode)
      {
        VisualHint.SmartPropertyGrid.PropertyValue val = p.Property.Value;
        if (null == val)
          return false;

        result = !(null == Misc.Attributes.AttributeHandling.AttributeFinder.findUnique<SelectedAttribute>(val.PropertyDescriptor));
      }

      return result;
    }

    public static bool isCategoryDesignSelected(VisualHint.SmartPropertyGrid.PropertyEnumerator p)
    {
      PropertySiblingEnumerator pge = p.Children.GetSiblingEnumerator();
      while (pge != pge.RightBound)
      {
        VisualHint.SmartPropertyGrid.PropertyValue val = pge.Property.Value;
        // Advanced before the test so the early return cannot leave the loop without moving.
        pge.MoveNext();

        if (null != val)
        {
          bool selected = 
            !(
              null == Misc.Attributes.AttributeHandling.AttributeFinder.findUnique<SelectedCategoryAttribute>
                (val.PropertyDescriptor)
            )
          ;
          if (selected)
            return true;
        }
      }

      return false;
    }

    public static bool isDisabled(PropertyEnumerator p)
    {
      // safety check... a category has no value which leads to a nullref exception

      if (null == p)
        return false;
      if (null == p.Property)
        return false;
      if (null == p.Property.ParentGrid)
        return false;

      // handle the case of the property grid used as a dynamic graphical designer

      VisualHint.SmartPropertyGrid.PropertyGrid pg = p.Property.ParentGrid;
      PropertyGrid ourPG = pg as PropertyGrid;

      // Outside design mode the grid's own Enabled flag decides; in design mode only
      // DisabledAttribute counts and categories are never disabled.
      bool result = !p.Property.Enabled;

      if (null != ourPG && ourPG.IsInDesignMode)
      {
        VisualHint.SmartPropertyGrid.PropertyValue val = p.Property.Value;
        if (null == val)
          return false;

        result = !(null == Misc.Attributes.AttributeHandling.AttributeFinder.findUnique<DisabledAttribute>(val.PropertyDescriptor));
      }

      return result;
    }

    public static bool isParentSelected(PropertyEnumerator p)
    {
      while (p.HasParent)
      {
        p = p.Parent;
        if (isSelected(p))
          return true;
      }

      return false;
    }

    public static bool hasValue(this PropertyEnumerator p)
    {
      return
           (null != p)
        && (null != p.Property)
        && (null != p.Property.Value)
      ;
    }

    public static void FindPropertyDisplayPositions(VisualHint.SmartPropertyGrid.PropertyGrid pg)
    {
      PropertyEnumerator pe = pg.FirstDisplayedProperty;
      int pp = 0;
      while (pe != pe.RightBound)
      {
        Property p = pe.Property;
        p.DisplayedAtPosition = pp++;

        pe.MoveNext();
      }
    }

    public static List<IGridRootObject> FindGridRootObjects(VisualHint.SmartPropertyGrid.PropertyGrid pg)
    {
      List<IGridRootObject> roots = new List<IGridRootObject>();

      // collect the GridRootObject's in the prop grid
      VisualHint.SmartPropertyGrid.PropertyEnumerator pe = pg.FirstProperty;
      while (pe != pe.RightBound)
      {
        object tag = pe.Property.Tag;

        // for a slave tag use the tag of its master property

        XPG_SlaveTag slaveTag = tag as XPG_SlaveTag;
        if (null != slaveTag)
        {
          Property masterProperty = slaveTag._MasterProperty;
          if (null != masterProperty)
            tag = masterProperty.Tag;
        }

        // look for GridRootObject's

        PropertyGrid.RootObjectCategoryTag rocTag = tag as PropertyGrid.RootObjectCategoryTag;
        if (null != rocTag)
          roots.Add(rocTag.RootObject);

        pe.MoveNext();
      }

      return roots;
    }

    public static List<int> FindPropertyIDsInOrder(VisualHint.SmartPropertyGrid.PropertyGrid pg, List<int> candidates, System.Func<Property, bool> add)
    {
      List<int> ids = new List<int>();

      PropertyEnumerator pe = pg.FirstProperty;
      while (pe != pe.RightBound)
      {
        Property current = pe.Property;
        int id = current.Id;

        for (int i = 0; i < candidates.Count; i++)
        {
          if (id == candidates[i])
            if (add(current))
              ids.Add(id);
        }

        pe.MoveNext();
      }

      // done

      return ids;
    }

    private static int CountVisible(PropertyEnumerator propE)
    {
      int count = 0;
      while (propE != propE.RightBound)
      {
        if (IsVisible(propE))
        {
          count++;
        }

        propE.MoveNext();
      }
      return count;
    }

    private static bool IsVisible(PropertyEnumerator propE)
    {
      if (IsPadding(propE))
        return false;
      return null != propE.Property && propE.Property.Visible;
    }

    private static bool IsPadding(PropertyEnumerator propE)
    {
      XPG_SlaveTag tag = null != propE.Property ? propE.Property.Tag as XPG_SlaveTag : null;
      return null != tag && tag._IsPadding;
    }

    private static void MoveFirstVisible(PropertyEnumerator propE)
    {
      propE.MoveFirst();
      while (propE != propE.RightBound)
      {
        if (IsVisible(propE))
          break;
        propE.MoveNext();
      }
    }

    private static void MoveNextVisible(PropertyEnumerator propE)
    {
      while (propE != propE.RightBound)
      {
        propE.MoveNext();

        if (IsVisible(propE))
          break;
      }
    }

    private static bool HasOneVisible(PropertyEnumerator propE)
    {
      while (propE != propE.RightBound)
      {
        if (IsVisible(propE))
        {
          return true;
        }

        propE.MoveNext();
      }

      return false;
    }

    private static bool MustShow(PropertyEnumerator propE)
    {
      if (null != propE.Property.Value)
        return true;

      XPG_SlaveTag tag = propE.Property.Tag as XPG_SlaveTag;
      if (null != tag && tag._DontHideWhenMovingTopLeft)
        return true;

      return false;
    }

    /*
    Helper of FindTopLeftCorner: In the left bottom corner we will
    draw the "Expand" button. We want to move it as far right as possible
    For this we traverse the hierarchy
    - until we come across decending first children that have one or more siblings.
      Children are siblings, if than parent is not shown
    - always after having MoveFirst()ed the sibling collection
       because this will skip padding properties
  */
    private static PropertySiblingEnumerator FindTLC_Recurse(PropertySiblingEnumerator propSE)
    {
      // Descends one level per pass while the current level holds a single visible row that may be
      // hidden; ends at the first level that must be shown or has no visible children.
      for (; ; )
      {
        // count siblings (plus this)
        int siblingCount = CountVisible(propSE);

        // Select the first one; in general this _can_ be any of the siblings of this one
        MoveFirstVisible(propSE);

        // we found properties with more than one sibling; note this does not include this->propE
        if (siblingCount > 1)
        {
          return propSE;
        }

        if (MustShow(propSE))
        {
          return propSE;
        }

        if (propSE.Property.CanBeDisabledManually)
        {
          return propSE;
        }

        // continue searching in the children; select this one as a substitute in case we do not find more
        PropertySiblingEnumerator propChildSE = propSE.Children.GetSiblingEnumerator();
        int childCount = CountVisible(propChildSE);
        MoveFirstVisible(propChildSE);
        // No visible children below: this single row is the deepest usable level.
        if (childCount == 0)
          return propSE;

        // go into next level
        propSE = propChildSE;
      }
    }

    /*
    The top left corner can be empty or somewhere in the middle depending on the content
    Figure out where the top left corner is
  */
    public static void FindTopLeftCorner(VisualHint.SmartPropertyGrid.PropertyGrid pg, out int x, out int y)
    {
      string selfName = pg.FirstProperty.Property.DisplayName;

      // Take the siblings (as a container) of the first one as starting point

      PropertySiblingEnumerator pse = pg.FirstProperty.GetSiblingEnumerator();
      // Skips padding and hidden rows; if none is visible the enumerator sits on the right bound
      // and its Property is null.
      MoveFirstVisible(pse);
      if (null == pse.Property)
      {
        // this would be an empty property grid
        x = y = 0;
        return;
      }

      // recursion does the magic return the siblings

      PropertySiblingEnumerator tlce = FindTLC_Recurse(pse);

      // the depth determines how far to the right we need to begin drawing the
      // caret or expanding button

      int ial = tlce.Depth;
      x = ial;
      y = ial;

      // caret or expand button?
      MoveFirstVisible(tlce);
      bool showCaret = MustShow(tlce);
      // A row the user can disable gets a caret and is only expanded while enabled, so its
      // children stay reachable.
      if (tlce.Property.CanBeDisabledManually)
      {
        showCaret = true;
        if (tlce.Property.Enabled)
          tlce.Property.ParentGrid.ExpandProperty(tlce, true);
      }
      else if (!showCaret)
      {
        // A hidden category row is expanded and pinned open, since without a caret the user could
        // not reopen it. Only an XPG_SlaveTag can carry the pin flag.
        tlce.Property.ParentGrid.ExpandProperty(tlce, true);

        XPG_SlaveTag stag = tlce.Property.Tag as XPG_SlaveTag;
        if (null != stag)
          stag._PreventCollapse = true;
      }

      // shift 1 to the right if there is at least one visible child
      // but no siblings (property with children, no siblings) (aka empty category test)

      bool hasVisChildren = HasOneVisible(tlce.Children);

      // if we find siblings here, the siblings test above failed
      // this cannot happen, since that test runs recursively
      // we keep the variable to be able to distinguish children and siblings
      bool hasSils = false;

      PropertySiblingEnumerator visSE = tlce;
      MoveFirstVisible(visSE);
      // Starts from the second visible row, so only siblings of the first count.
      MoveNextVisible(visSE);
      while (visSE != visSE.RightBound)
      {
        if (IsVisible(visSE))
        {
          hasSils = true;
          break;
        }

        visSE.MoveNext();
      }

      // E.g. depth 2 with visible children and no siblings, no caret: x = 3, y = 3.
      bool shiftOneRight = hasVisChildren && !hasSils;
      if (shiftOneRight)
        x++;

      if (!showCaret)
        y++;

      // done
    }

    /*
    Find the underlying object of a property in the grid. E. g. for primitive values
    we get the primitive value and not the object property
  */
    public static object GetUnderlyingObject<T>(PropertyEnumerator propE)
    {
      if (null == propE) return null;

      Property property = propE.Property;
      if (null == property) return null;

      PropertyValue value = property.Value;
      if (null == value) return null; // category

      // Slave rows borrow the master's TagInfo so they resolve to the same tree node.
      PropertyGrid.TagInfo tag = property.Tag as PropertyGrid.TagInfo;
      if (null == tag)
      {
        XPG_SlaveTag slaveTag = property.Tag as XPG_SlaveTag;
        if (null != slaveTag)
        {
          if (null != slaveTag._MasterProperty)
            tag = slaveTag._MasterProperty.Tag as PropertyGrid.TagInfo;
        }
      }

      object val = null;
      if (null == tag)
      {
        val = value.GetValue();
      }
      else
      {
        PropertyTree.Node node = tag.Node;
        // The replacement node is preferred; if its value is not a T, the original node's value is
        // used when that one is.
        if (null != node.ReplacedNode_)
          node = node.ReplacedNode_;

        val = node.Property.getValue();
        if (!(val is T))
        {
          object nodeVal = tag.Node.Property.getValue();
          if (nodeVal is T)
            val = nodeVal;
        }
      }

      return val;
    }

    public static bool IsPropertyReadOnlyButEditable(PropertyEnumerator propE)
    {
      Property prop = propE.Property;
      // A disabled property yields false even when it would otherwise qualify.
      if (!prop.Enabled) // we have to wait for the user to enable writes
        return false;

      PropertyValue val = propE.Property.Value;
      if (null == val)
        return false;
      if (!val.IsReadOnly(propE))
        return false;

      Type propCompType = val.PropertyDescriptor.ComponentType;
      if (null == propCompType)
        return false;

      PropertyInfo propInfo = propCompType.GetProperty(prop.Name);
      if (null == propInfo)
        return false;

      MethodInfo setMethod = propInfo.GetSetMethod(true);
      if (null == setMethod)
        return false;

      if (!setMethod.IsPublic)
      {
        ReadOnlyAttribute roAttr = val.PropertyDescriptor.Attributes.FindSingleOfBase<ReadOnlyAttribute>();
        if (null != roAttr && roAttr.IsReadOnly)
          return true;
      }

      return false;
    }

    public static string GetCategoryDisplayName(CategoryAttribute catAttr)
    {
      LocalizedCategoryAttribute locCatAttr = catAttr as LocalizedCategoryAttribute;
      // A plain category's leading "@" or "`" is not shown, as a localized category's is not
      // ("@Centerline Settings" shows "Centerline Settings").
      if (null == locCatAttr)
      {
        string name = catAttr.Category;
        if ((name.StartsWith("@") || name.StartsWith("`")) && Environment.SeriesV.Localization.MarkUntranslated.Off)
          return name.Substring(1);
        return name;
      }

      return locCatAttr.GetDisplayString();
    }

  }

}
