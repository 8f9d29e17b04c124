/*
 * Hosts a custom trackbar, and an optional text box on its left, as the in-place editor for one
 * property grid row. Setting the owner enumerator stores a clone, shares it with both children,
 * loads the property value into the center pin and lays the children out. Later pin moves go to
 * OnTrackBarValueChanged: with a text box, the formatted value is only shown there and the text
 * box commits it; without one, the value is written straight to the property and the grid is
 * notified.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Misc.GUI;
using VisualHint.SmartPropertyGrid;

namespace CustomTrackbar
{
   /// <summary>
   /// In-place control of PropertyTrackBarCustomFeel: a CustomTrackBar for the value, with a text
   /// box for typed input when editable. A moved pin commits the value to the property.
   /// </summary>
   public class PropInPlaceCustomTrackBar : Control, IInPlaceControl
   {
      readonly CustomTrackBar _trackbar = new CustomTrackBar();
      readonly PropInPlaceTextbox _edit;
      PropertyEnumerator _ownerPropertyEnum;
      bool _insideOwnerPropertyEnumerator;

      public PropInPlaceCustomTrackBar(bool editable)
      {
         _trackbar.Parent = this;
         _trackbar.ValueChanged += OnTrackBarValueChanged;
         if (editable)
            _edit = new PropInPlaceTextbox(true) { Parent = this };
      }

      public CustomTrackBar TrackBar { get { return _trackbar; } }

      public PropertyEnumerator OwnerPropertyEnumerator
      {
         get { return _ownerPropertyEnum; }
         set
         {
            // While set, OnTrackBarValueChanged ignores events, so loading the initial value never
            // writes back to the property; the finally block clears it even if a step throws.
            _insideOwnerPropertyEnumerator = true;
            try
            {
               _ownerPropertyEnum = (PropertyEnumerator)value.Clone();
               _trackbar.OwnerPropertyEnumerator = _ownerPropertyEnum;
               // The property value is always loaded into the center pin.
               _trackbar.SetValue(TrackBarPin.PinCenter, _ownerPropertyEnum.Property.Value.GetValue());
               if (_edit != null)
                  _edit.OwnerPropertyEnumerator = _ownerPropertyEnum;
               RepositionChildren();
            }
            finally
            {
               _insideOwnerPropertyEnumerator = false;
            }
         }
      }

      void OnTrackBarValueChanged(object sender, ValueChangedEventArgs e)
      {
         if (_insideOwnerPropertyEnumerator || _ownerPropertyEnum == null)
            return;
         PropertyValue pv = _ownerPropertyEnum.Property.Value;
         // The pin's value must match the property's underlying type before it is formatted or
         // committed.
         object value = Convert.ChangeType(_trackbar.GetValue(e.Pin), pv.UnderlyingType);
         if (_edit != null)
            _edit.Text = pv.GetDisplayString(value);
         else
            CommitValue(value);
      }

      void CommitValue(object value)
      {
         PropertyValue pv = _ownerPropertyEnum.Property.Value;
         PropertyEnumerator failer;
         // The grid is notified only when SetValueFromInPlaceCtrl returns a non-error code.
         if (!PropertyValue.IsErrorCode(pv.SetValueFromInPlaceCtrl(value, out failer, null)))
            _ownerPropertyEnum.Property.ParentGrid.NotifyPropertyChanged(new VisualHint.SmartPropertyGrid.PropertyChangedEventArgs(_ownerPropertyEnum));
      }

      public bool RealtimeChange { get; set; }
      public TextBox TextBox { get { return _edit; } }
      public void OnF4() { }
      public bool OnParentKeyDown(KeyEventArgs e) { return false; }
      public bool GoToNextPropertyOnTab(bool forward) { return true; }
      public bool ScrollValueOnDoubleClick(bool forward, ScrollValueOnDoubleClickSource source) { return false; }
      public Control GetDropDownContainer() { return null; }

      public void RepositionChildren()
      {
         int editWidth = 0;
         // The text box width is the trackbar's widest text plus the grid margin on both sides.
         // With a widest text of 30 and a margin of 3, the text box gets 36 pixels and the
         // trackbar gets Width - 36. That width clamps at zero on a narrower control.
         if (_edit != null && _ownerPropertyEnum != null)
            using (Graphics g = CreateGraphics())
               editWidth = _trackbar.GetMaxWidth(g, Font) + 2 * _ownerPropertyEnum.Property.ParentGrid.GlobalTextMargin;
         if (_edit != null)
            _edit.Bounds = new Rectangle(0, 0, editWidth, Height);
         _trackbar.Bounds = new Rectangle(editWidth, 0, Math.Max(0, Width - editWidth), Height);
      }

      protected override void OnSizeChanged(EventArgs e)
      {
         base.OnSizeChanged(e);
         RepositionChildren();
      }

      public PropertyValue.ValueValidationResult CommitChanges(bool final)
      {
         // Without a text box, pin moves are already committed, so there is nothing left to
         // validate.
         return _edit != null ? _edit.CommitChanges(final) : PropertyValue.ValueValidationResult.Valid;
      }
   }
}
