/*
 * Design-time support for widget border labels. A type converter shows a WidgetBorderLabel as its
 * Name and turns it into an InstanceDescriptor for code generation. A list subclass supplies
 * WidgetBorderLabel as the item it creates. A collection editor creates, lists and writes back
 * those items. When the dialog commits, SetItems clears the edited list, re-adds the items, then
 * notifies the chart object and the design context.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Resources;

using SolvoTro.IxsaVex.Widgets;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.IxsaVex.Widgets {
    internal class WidgetBorderLabelConverter : ExpandableObjectConverter {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
            if (destinationType == typeof(WidgetBorderLabel)) return true;
            // An InstanceDescriptor lets a designer serializer emit code that recreates the label.
            if (destinationType == typeof(InstanceDescriptor)) return true;

            return base.CanConvertTo(context, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            if (sourceType == typeof(string)) return true;

            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
            // The display text is only the Name; no other property is included.
            if (destinationType == typeof(string) && value is WidgetBorderLabel) {
                WidgetBorderLabel bl = (WidgetBorderLabel)value;
                return bl.Name;
            } else if (destinationType == typeof(InstanceDescriptor) && value is WidgetBorderLabel) {
                System.Reflection.ConstructorInfo ci = null;

                // The descriptor uses the parameterless constructor with no arguments. Passing
                // false marks it incomplete, so the serializer writes the label's properties
                // separately.
                ci = typeof(WidgetBorderLabel).GetConstructor(System.Type.EmptyTypes);

                return new InstanceDescriptor(ci, new object[0], false);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    [CLSCompliant(true)]
    public class WidgetBorderLabelList : BorderLabelList {

        /// <summary>
        /// Constructs a new BorderLabelList
        /// </summary>
        public WidgetBorderLabelList() {
        }

        /// <summary>
        /// Constructs a new BorderLabelList with an already populated ICollection
        /// </summary>
        /// <param name="c">ICollection of BorderLabel objects</param>
        public WidgetBorderLabelList(ICollection c)
            : base(c) {
        }

        /// <summary>
        /// Makes WidgetBorderLabel the item type this list creates, instead of a plain BorderLabel.
        /// </summary>
        protected override BorderLabel CreateNewBorderLabel() {
            return new WidgetBorderLabel();
        }

    }

    public class WidgetBorderLabelListEditor : System.ComponentModel.Design.CollectionEditor {
        public WidgetBorderLabelListEditor(Type pType)
            : base(pType) {
        }

        protected override Type CreateCollectionItemType() {
            return typeof(WidgetBorderLabel);
        }

        protected override object CreateInstance(Type itemType) {

            if (itemType == typeof(WidgetBorderLabel))
                return new WidgetBorderLabel();
            // Any other requested item type yields null.
            return null;
        }

        protected override bool CanRemoveInstance(object value) {
            return true;
        }

        protected override bool CanSelectMultipleInstances() {
            // Only one item can be selected and edited at a time.
            return false;
        }

        protected override object SetItems(object editValue, object[] value) {

            WidgetBorderLabelList thecoll = (WidgetBorderLabelList)editValue;
            // Clearing first means the list ends up holding exactly the dialog's items, in its
            // order. Items removed in the dialog are gone.
            thecoll.RemoveRange(0, thecoll.Count);
            PropertyEventArgs es = new PropertyEventArgs();
            for (int i = 0; i < value.Length; i++) {
                WidgetBorderLabel ch = (WidgetBorderLabel)value[i];
                thecoll.Add(ch);
            }
            // The chart is notified once after all adds, with a null sender, rather than once per
            // item.
            thecoll.visualChartObject.PropertyChangedHandlerProxy(null, es);
            this.Context.OnComponentChanged();
            return editValue;
        }

        protected override object[] GetItems(object editValue) {
            // The edit value is cast to ArrayList, so a value of any other type throws
            // InvalidCastException.
            return ((System.Collections.ArrayList)editValue).ToArray();
        }

    }
}
