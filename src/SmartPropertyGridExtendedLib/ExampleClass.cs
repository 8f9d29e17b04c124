/*
 * Builds a sample grid root object whose four Inner properties carry marker attributes (Selected,
 * Focused, Disabled, SelectedCategory) next to Category and Description. Each Inner is created in
 * the constructor and shows as "(First, Second)". A nested converter lets each Inner expose First
 * and Second as child properties. The IGridRootObject members return fixed values, and the display
 * name and description methods forward to the matching properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using Misc.GUI;
using PropertyDescriptionCompanion;
using Selmerix.Localization;

namespace SmartPropertyGridExtendedLib {
  public class ExampleClass : IGridRootObject, ICanGetViewRootTitle
  {
    /// <summary>
    /// Creates every Inner up front so each property starts with a value instead of null.
    /// </summary>
    public ExampleClass()
    {
      Selected = new Inner();
      NotSelected = new Inner();
      SelectedNotFocused = new Inner();
      Disabled = new Inner();
    }

    [Category("First Category")]
    [Description("Selected")]
    [Selected]
    [Focused]
    public Inner Selected { get; set; }

    [Description("Not selected")]
    [Category("First Category")]
    public Inner NotSelected { get; set; }

    [Selected]
    [Category("First Category")]
    [Description("Selected but not focused")]
    public Inner SelectedNotFocused { get; set; }

    [Category("Second Category (selected)")]
    [Disabled]
    [SelectedCategory]
    [Description("Disabled")]
    public Inner Disabled { get; set; }

    #region ShowPropertiesConverter
    /// <summary>
    /// Reports that properties are supported and returns the value's own descriptors, ignoring the
    /// attributes filter, so an Inner lists First and Second as its children.
    /// </summary>
    private class ShowPropertiesConverter : TypeConverter
    {
      public override bool GetPropertiesSupported(ITypeDescriptorContext context)
      {
        return true;
      }

      public override PropertyDescriptorCollection GetProperties(
        ITypeDescriptorContext context,
        object value,
        Attribute[] attributes)
      {
        return TypeDescriptor.GetProperties(value);
      }
    }
    #endregion

    #region Inner class
    [TypeConverter(typeof(ShowPropertiesConverter))]
    public class Inner
    {
      [Browsable(true)]
      public int First { get; set; }

      [Browsable(true)]
      public int Second { get; set; }

      public override string ToString()
      {
        // For example, First 3 and Second 7 give "(3, 7)".
        return String.Format("({0}, {1})", First, Second);
      }
    }
    #endregion

    /// <summary>
    /// These are empty marker attributes; they hold no data, so only their presence on a property
    /// matters.
    /// </summary>
    public class SelectedCategoryAttribute : Attribute {}
    public class SelectedAttribute         : Attribute {}
    public class FocusedAttribute          : Attribute {}
    public class DisabledAttribute         : Attribute {}

    MsgF IGridRootObject.GridRootObjectCategoryTitle
    {
      get
      {
        return Msg.F("`Example");
      }
    }

    List<IUserDisplayable> IGridRootObject.UserDisplayableItems
    {
      get
      {
        // Returns a new, empty list on each call.
        return new List<IUserDisplayable>();
      }
    }

    string IGridRootObject.UniqueGridRootObjectKey
    {
      get { return "Example"; }
    }

    string IGridRootObject.ObjectDisplayName
    {
      get { return ((IGridRootObject)this).UniqueGridRootObjectKey; }
    }

    /// <summary>
    /// The context is ignored, so this always yields "Example" through ObjectDisplayName and the
    /// key.
    /// </summary>
    string IGridRootObject.GetObjectDisplayName(object context)
    {
      return ((IGridRootObject)this).ObjectDisplayName;
    }

    string IGridRootObject.GetObjectDescription(object context)
    {
      return ((IGridRootObject)this).ObjectDescription;
    }

    string IGridRootObject.ObjectDescription
    {
      get { return ""; }
    }

    /// <summary>
    /// Returns null for any key.
    /// </summary>
    MsgF ICanGetViewRootTitle.GetViewRootTitle(string candidateKey)
    {
      return null;
    }

    /// <summary>
    /// Returns the same list instance unchanged, keeping the caller's order.
    /// </summary>
    List<string> IGridRootObject.SortViewRoots(List<string> keys)
    {
      return keys;
    }
  }
}
