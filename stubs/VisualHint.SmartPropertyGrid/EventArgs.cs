// Stand-in for VisualHint Smart PropertyGrid.NET (not served): the grid's event data, as the callers make and read it.
using System;
using System.Windows.Forms;

namespace VisualHint.SmartPropertyGrid
{
    /// <summary>
    /// Event data for the grid's events: each class holds the enumerator of the row concerned and,
    /// by kind, values set once in its constructor. ValueValidationEventArgs takes its Message from
    /// the validators' shared static Message when the value was refused, otherwise from the
    /// exception if one is given.
    /// </summary>
    public class PropertyEventArgs : EventArgs
    {
        public PropertyEventArgs(PropertyEnumerator propEnum) { PropertyEnum = propEnum; }
        public PropertyEnumerator PropertyEnum { get; private set; }
    }

    public class PropertyChangedEventArgs : PropertyEventArgs
    {
        public PropertyChangedEventArgs(PropertyEnumerator propEnum) : base(propEnum) { }
        public PropertyChangedEventArgs(PropertyEnumerator propEnum, object additionalValueKey) : base(propEnum) { AdditionalValueKey = additionalValueKey; }
        public object AdditionalValueKey { get; private set; }
    }

    public class PropertySelectedEventArgs : PropertyEventArgs
    {
        public PropertySelectedEventArgs(PropertyEnumerator propEnum, PropertyEnumerator previous) : base(propEnum) { PreviousSelectedPropertyEnum = previous; }
        public PropertyEnumerator PreviousSelectedPropertyEnum { get; private set; }
    }

    public class PropertyEnabledEventArgs : PropertyEventArgs
    {
        public PropertyEnabledEventArgs(PropertyEnumerator propEnum, bool enabled) : base(propEnum) { Enabled = enabled; }
        public bool Enabled { get; private set; }
    }

    public class PropertyExpandedEventArgs : PropertyEventArgs
    {
        public PropertyExpandedEventArgs(PropertyEnumerator propEnum, bool expanded) : base(propEnum) { Expanded = expanded; }
        public bool Expanded { get; private set; }
    }

    public class InPlaceCtrlVisibleEventArgs : PropertyEventArgs
    {
        public InPlaceCtrlVisibleEventArgs(PropertyEnumerator propEnum, Control inPlaceCtrl) : base(propEnum) { InPlaceCtrl = inPlaceCtrl; }
        public Control InPlaceCtrl { get; private set; }
    }

    /// <summary>A value a control commits: Value is the text typed (ValueIsText) or the value itself.</summary>
    public class CommitChangesEventArgs : PropertyEventArgs
    {
        public CommitChangesEventArgs(PropertyEnumerator propEnum, object value, bool valueIsText) : base(propEnum)
        {
            Value = value; ValueIsText = valueIsText;
        }
        public object Value { get; private set; }
        public bool ValueIsText { get; private set; }
    }

    /// <summary>
    /// The outcome of a commit: ValueValidationResult says whether the value was refused, Message why
    /// (the validator's message or the exception's).
    /// </summary>
    public class ValueValidationEventArgs : PropertyEventArgs
    {
        public ValueValidationEventArgs(PropertyEnumerator propEnum, PropertyEnumerator invalidPropEnum, object value, PropertyValue.ValueValidationResult result)
            : this(propEnum, invalidPropEnum, value, result, null) { }

        public ValueValidationEventArgs(PropertyEnumerator propEnum, PropertyEnumerator invalidPropEnum, object value, PropertyValue.ValueValidationResult result, Exception exception)
            : base(propEnum)
        {
            InvalidPropertyEnum = invalidPropEnum; Value = value; ValueValidationResult = result; Exception = exception;
            if (result == PropertyValue.ValueValidationResult.ValueNotValid)
                Message = PropertyValidatorBase.Message;
            else if (exception != null)
                Message = exception.Message;
        }

        public PropertyEnumerator InvalidPropertyEnum { get; private set; }
        public object Value { get; private set; }
        public PropertyValue.ValueValidationResult ValueValidationResult { get; private set; }
        public Exception Exception { get; private set; }
        public string Message { get; private set; }
    }
}
